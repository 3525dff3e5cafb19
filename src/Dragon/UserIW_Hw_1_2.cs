/*
 * Declares protobuf-net message contracts, mostly request and response pairs, whose field numbers
 * and wire formats must match the peer's schema. Each class keeps fields it does not declare in a
 * lazily created extension object, so they survive a decode and re-encode. Fields marked
 * IsRequired are written even when they hold their default. Optional fields carrying DefaultValue
 * are left off the wire when they equal it. Repeated fields are get-only lists that the serializer
 * fills in place. UserBuildTechInfoRes nests OneBuildTech and BuildTechWorkingMsg.
 */
#pragma warning disable CS1591, CS0612
namespace Dragon
{

		    /// <summary>
		    /// Response with a required result message at field 1 and a repeated Soldier list at
		    /// field 2.
		    /// </summary>
		    [global::ProtoBuf.ProtoContract(Name=@"UserWallSoldierChangeRes")]
		    [global::System.Serializable]
			public class UserWallSoldierChangeRes : global::ProtoBuf.IExtensible
			{
				
		
					/// <summary>
					/// DataFormat.Default on a message-typed member encodes it as a length-prefixed
					/// nested message.
					/// </summary>
					private global::Dragon.Result _result;
					[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
					public global::Dragon.Result result
					{
						get { return _result; }
						set { _result = value; }
					}
				/// <summary>
				/// There is no setter, so decoding into an existing instance appends to this list
				/// instead of replacing it. An empty list writes nothing for field 2.
				/// </summary>
				private readonly global::System.Collections.Generic.List<global::Dragon.Soldier> _soldiers = new global::System.Collections.Generic.List<global::Dragon.Soldier>();
				[global::ProtoBuf.ProtoMember(2, Name=@"soldiers", DataFormat = global::ProtoBuf.DataFormat.Default)]
				public global::System.Collections.Generic.List<global::Dragon.Soldier> soldiers
				{
					get { return _soldiers; }
				}
			
				/// <summary>
				/// Holds unknown fields read from the wire. Extensible creates it only when
				/// createIfMissing is true, so it stays null for messages without extra data.
				/// </summary>
				private global::ProtoBuf.IExtension extensionObject;
				/// <summary>
				/// Explicit interface implementation: callers reach it only through an IExtensible
				/// reference, which is how protobuf-net uses it.
				/// </summary>
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		  }
	
		    /// <summary>
		    /// Declares no fields, so its encoded form is empty apart from any extension data.
		    /// </summary>
		    [global::ProtoBuf.ProtoContract(Name=@"UserBuildTechnfoReq")]
		    [global::System.Serializable]
			public class UserBuildTechnfoReq : global::ProtoBuf.IExtensible
			{
				
		
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		  }
	
		    /// <summary>
		    /// Pairs a tech type with a tech id. It appears as the element type of
		    /// UserBuildTechInfoRes.oneSkillInfo.
		    /// </summary>
		    [global::ProtoBuf.ProtoContract(Name=@"OneBuildTech")]
		    [global::System.Serializable]
			public class OneBuildTech : global::ProtoBuf.IExtensible
			{
				
		
					private int _techType;
					/// <summary>
					/// TwosComplement writes a plain varint. For example, techType 300 encodes as
					/// the bytes 0xAC 0x02 after its tag, while any negative value takes 10 bytes.
					/// </summary>
					[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"techType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					public int techType
					{
						get { return _techType; }
						set { _techType = value; }
					}
					private int _techID;
					/// <summary>
					/// Required field 2; it is written even when it is 0.
					/// </summary>
					[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"techID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					public int techID
					{
						get { return _techID; }
						set { _techID = value; }
					}
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		  }
	
		    /// <summary>
		    /// Nested as field 3 of UserBuildTechInfoRes. Both ints are required, so zeros are
		    /// still written.
		    /// </summary>
		    [global::ProtoBuf.ProtoContract(Name=@"BuildTechWorkingMsg")]
		    [global::System.Serializable]
			public class BuildTechWorkingMsg : global::ProtoBuf.IExtensible
			{
				
		
					private int _upID;
					[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"upID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					public int upID
					{
						get { return _upID; }
						set { _upID = value; }
					}
					/// <summary>
					/// Required int at field 2; like upID, it is encoded as a varint.
					/// </summary>
					private int _upTime;
					[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"upTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					public int upTime
					{
						get { return _upTime; }
						set { _upTime = value; }
					}
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		  }
	
		    /// <summary>
		    /// Response combining a required result, a repeated list of OneBuildTech entries, and a
		    /// required nested BuildTechWorkingMsg.
		    /// </summary>
		    [global::ProtoBuf.ProtoContract(Name=@"UserBuildTechInfoRes")]
		    [global::System.Serializable]
			public class UserBuildTechInfoRes : global::ProtoBuf.IExtensible
			{
				/// <summary>
				/// Explicit parameterless constructor; the field initializers, including the
				/// oneSkillInfo list, still run before its empty body.
				/// </summary>
				public UserBuildTechInfoRes() {}
				
		
					private global::Dragon.Result _result;
					[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
					public global::Dragon.Result result
					{
						get { return _result; }
						set { _result = value; }
					}
				/// <summary>
				/// Get-only repeated field; the serializer adds each decoded OneBuildTech entry to
				/// this same list.
				/// </summary>
				private readonly global::System.Collections.Generic.List<global::Dragon.OneBuildTech> _oneSkillInfo = new global::System.Collections.Generic.List<global::Dragon.OneBuildTech>();
				[global::ProtoBuf.ProtoMember(2, Name=@"oneSkillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
				public global::System.Collections.Generic.List<global::Dragon.OneBuildTech> oneSkillInfo
				{
					get { return _oneSkillInfo; }
				}
			
					/// <summary>
					/// Reference-typed field that stays null until assigned or decoded, even though
					/// it is marked required.
					/// </summary>
					private global::Dragon.BuildTechWorkingMsg _working;
					[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"working", DataFormat = global::ProtoBuf.DataFormat.Default)]
					public global::Dragon.BuildTechWorkingMsg working
					{
						get { return _working; }
						set { _working = value; }
					}
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		  }
	
		    /// <summary>
		    /// Request with three required ints at fields 1 to 3. Every one is written, including
		    /// zeros.
		    /// </summary>
		    [global::ProtoBuf.ProtoContract(Name=@"UserBuildTechUpgradeReq")]
		    [global::System.Serializable]
			public class UserBuildTechUpgradeReq : global::ProtoBuf.IExtensible
			{
				
		
					private int _oper;
					[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					public int oper
					{
						get { return _oper; }
						set { _oper = value; }
					}
					private int _type;
					[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					public int type
					{
						get { return _type; }
						set { _type = value; }
					}
					private int _ctl;
					[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ctl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					public int ctl
					{
						get { return _ctl; }
						set { _ctl = value; }
					}
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		  }
	
		    /// <summary>
		    /// Response where only result is required. The other seven fields are optional with
		    /// DefaultValue, so a field equal to its default is not sent.
		    /// </summary>
		    [global::ProtoBuf.ProtoContract(Name=@"UserBuildTechUpgradeRes")]
		    [global::System.Serializable]
			public class UserBuildTechUpgradeRes : global::ProtoBuf.IExtensible
			{
				
		
					private global::Dragon.Result _result;
					[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
					public global::Dragon.Result result
					{
						get { return _result; }
						set { _result = value; }
					}
					/// <summary>
					/// If oper is 0, it is not written. A reader then leaves it at 0, so an absent
					/// field and a sent 0 look the same.
					/// </summary>
					private int _oper = default(int);
					[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					[global::System.ComponentModel.DefaultValue(default(int))]
					public int oper
					{
						get { return _oper; }
						set { _oper = value; }
					}
					/// <summary>
					/// Optional nested message; while null, nothing is written for field 3.
					/// </summary>
					private global::Dragon.ResourceData _cost = null;
					[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
					[global::System.ComponentModel.DefaultValue(null)]
					public global::Dragon.ResourceData cost
					{
						get { return _cost; }
						set { _cost = value; }
					}
					/// <summary>
					/// The underscore in the name carries through to the wire name last_time used
					/// by protobuf-net.
					/// </summary>
					private int _last_time = default(int);
					[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"last_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					[global::System.ComponentModel.DefaultValue(default(int))]
					public int last_time
					{
						get { return _last_time; }
						set { _last_time = value; }
					}
					/// <summary>
					/// Fields 5 to 7 share the names of OneBuildTech's members and
					/// UserBuildTechCompleteRes's, but they use this message's own field numbers.
					/// </summary>
					private int _techType = default(int);
					[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"techType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					[global::System.ComponentModel.DefaultValue(default(int))]
					public int techType
					{
						get { return _techType; }
						set { _techType = value; }
					}
					private int _techID = default(int);
					[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"techID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					[global::System.ComponentModel.DefaultValue(default(int))]
					public int techID
					{
						get { return _techID; }
						set { _techID = value; }
					}
					private int _battle = default(int);
					[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"battle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					[global::System.ComponentModel.DefaultValue(default(int))]
					public int battle
					{
						get { return _battle; }
						set { _battle = value; }
					}
					/// <summary>
					/// Field 8 has no counterpart in UserBuildTechUpgradeSpeedRes, which stops at
					/// field 7.
					/// </summary>
					private int _ctl = default(int);
					[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ctl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					[global::System.ComponentModel.DefaultValue(default(int))]
					public int ctl
					{
						get { return _ctl; }
						set { _ctl = value; }
					}
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		  }
	
		    /// <summary>
		    /// Request with a required oper and an optional nested Item. The Item is omitted from
		    /// the payload while it is null.
		    /// </summary>
		    [global::ProtoBuf.ProtoContract(Name=@"UserBuildTechUpgradeSpeedReq")]
		    [global::System.Serializable]
			public class UserBuildTechUpgradeSpeedReq : global::ProtoBuf.IExtensible
			{
				
		
					private int _oper;
					[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					public int oper
					{
						get { return _oper; }
						set { _oper = value; }
					}
					/// <summary>
					/// Optional Item message at field 2; while null, nothing is written for it.
					/// </summary>
					private global::Dragon.Item _item = null;
					[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
					[global::System.ComponentModel.DefaultValue(null)]
					public global::Dragon.Item item
					{
						get { return _item; }
						set { _item = value; }
					}
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		  }
	
		    /// <summary>
		    /// Same field numbers, names and optional defaults as UserBuildTechUpgradeRes for
		    /// fields 1 to 7, without the ctl field.
		    /// </summary>
		    [global::ProtoBuf.ProtoContract(Name=@"UserBuildTechUpgradeSpeedRes")]
		    [global::System.Serializable]
			public class UserBuildTechUpgradeSpeedRes : global::ProtoBuf.IExtensible
			{
				
		
					private global::Dragon.Result _result;
					[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
					public global::Dragon.Result result
					{
						get { return _result; }
						set { _result = value; }
					}
					private int _oper = default(int);
					[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					[global::System.ComponentModel.DefaultValue(default(int))]
					public int oper
					{
						get { return _oper; }
						set { _oper = value; }
					}
					/// <summary>
					/// Optional ResourceData at field 3, skipped on the wire while null.
					/// </summary>
					private global::Dragon.ResourceData _cost = null;
					[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
					[global::System.ComponentModel.DefaultValue(null)]
					public global::Dragon.ResourceData cost
					{
						get { return _cost; }
						set { _cost = value; }
					}
					/// <summary>
					/// Optional int; a value of 0 is not written and reads back as 0.
					/// </summary>
					private int _last_time = default(int);
					[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"last_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					[global::System.ComponentModel.DefaultValue(default(int))]
					public int last_time
					{
						get { return _last_time; }
						set { _last_time = value; }
					}
					private int _techType = default(int);
					[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"techType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					[global::System.ComponentModel.DefaultValue(default(int))]
					public int techType
					{
						get { return _techType; }
						set { _techType = value; }
					}
					private int _techID = default(int);
					[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"techID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					[global::System.ComponentModel.DefaultValue(default(int))]
					public int techID
					{
						get { return _techID; }
						set { _techID = value; }
					}
					private int _battle = default(int);
					[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"battle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					[global::System.ComponentModel.DefaultValue(default(int))]
					public int battle
					{
						get { return _battle; }
						set { _battle = value; }
					}
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		  }
	
		    /// <summary>
		    /// Declares no fields, so serializing it yields an empty payload apart from extension
		    /// data.
		    /// </summary>
		    [global::ProtoBuf.ProtoContract(Name=@"UserBuildTechCancelUpdateReq")]
		    [global::System.Serializable]
			public class UserBuildTechCancelUpdateReq : global::ProtoBuf.IExtensible
			{
				
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		  }
	
		    /// <summary>
		    /// Response with a required result and an optional ResourceData at field 2.
		    /// </summary>
		    [global::ProtoBuf.ProtoContract(Name=@"UserBuildTechCancelUpdateRes")]
		    [global::System.Serializable]
			public class UserBuildTechCancelUpdateRes : global::ProtoBuf.IExtensible
			{
				
		
					private global::Dragon.Result _result;
					[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
					public global::Dragon.Result result
					{
						get { return _result; }
						set { _result = value; }
					}
					/// <summary>
					/// Optional; a null value is not serialized, and a reader that finds no field 2
					/// leaves it null.
					/// </summary>
					private global::Dragon.ResourceData _add = null;
					[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
					[global::System.ComponentModel.DefaultValue(null)]
					public global::Dragon.ResourceData add
					{
						get { return _add; }
						set { _add = value; }
					}
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		  }
	
		    /// <summary>
		    /// Carries techType, techID and battle at field numbers 2 to 4, whereas
		    /// UserBuildTechUpgradeRes uses 5 to 7. Bytes must therefore be decoded with the
		    /// matching contract.
		    /// </summary>
		    [global::ProtoBuf.ProtoContract(Name=@"UserBuildTechCompleteRes")]
		    [global::System.Serializable]
			public class UserBuildTechCompleteRes : global::ProtoBuf.IExtensible
			{
				
		
					private global::Dragon.Result _result;
					[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
					public global::Dragon.Result result
					{
						get { return _result; }
						set { _result = value; }
					}
					/// <summary>
					/// Optional with default 0; zero is omitted from the encoded output.
					/// </summary>
					private int _techType = default(int);
					[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"techType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					[global::System.ComponentModel.DefaultValue(default(int))]
					public int techType
					{
						get { return _techType; }
						set { _techType = value; }
					}
					private int _techID = default(int);
					[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"techID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					[global::System.ComponentModel.DefaultValue(default(int))]
					public int techID
					{
						get { return _techID; }
						set { _techID = value; }
					}
					/// <summary>
					/// Optional int at field 4; a 0 is not written.
					/// </summary>
					private int _battle = default(int);
					[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"battle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					[global::System.ComponentModel.DefaultValue(default(int))]
					public int battle
					{
						get { return _battle; }
						set { _battle = value; }
					}
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		  }
	
}

#pragma warning restore CS1591, CS0612

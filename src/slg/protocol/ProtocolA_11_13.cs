/*
 * Declares four small protobuf-net message contracts. Each declared int field is required and
 * varint-encoded, and each class keeps undeclared wire fields in a lazily created extension object
 * for re-encoding.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

		    /// <summary>
		    /// Message with one required configId at field 1; a value of 0 is still written.
		    /// </summary>
		    [global::ProtoBuf.ProtoContract(Name=@"MapMonsterGridDTO")]
		    [global::System.Serializable]
			public class MapMonsterGridDTO : global::ProtoBuf.IExtensible
			{
				
		
					private int _configId;
					[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"configId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					public int configId
					{
						get { return _configId; }
						set { _configId = value; }
					}
				/// <summary>
				/// Stays null until the serializer meets an unknown field or a caller asks with
				/// createIfMissing true.
				/// </summary>
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		  }
	
		    /// <summary>
		    /// Declares no fields, so its encoded body is empty apart from any extension data.
		    /// </summary>
		    [global::ProtoBuf.ProtoContract(Name=@"AgeUpRequest")]
		    [global::System.Serializable]
			public class AgeUpRequest : global::ProtoBuf.IExtensible
			{
				
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		  }
	
		    /// <summary>
		    /// Response with one required int, diamondReward, at field 1.
		    /// </summary>
		    [global::ProtoBuf.ProtoContract(Name=@"AgeUpResponse")]
		    [global::System.Serializable]
			public class AgeUpResponse : global::ProtoBuf.IExtensible
			{
				
		
					private int _diamondReward;
					/// <summary>
					/// TwosComplement encodes as a varint. For example, 150 becomes the bytes 0x96
					/// 0x01 after the tag, and a negative value takes 10 bytes.
					/// </summary>
					[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"diamondReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					public int diamondReward
					{
						get { return _diamondReward; }
						set { _diamondReward = value; }
					}
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		  }
	
		    /// <summary>
		    /// Message with one required int, activeEnd, at field 1, written even when it is 0.
		    /// </summary>
		    [global::ProtoBuf.ProtoContract(Name=@"VipActiveInfoPush")]
		    [global::System.Serializable]
			public class VipActiveInfoPush : global::ProtoBuf.IExtensible
			{
				
		
					private int _activeEnd;
					[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"activeEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					public int activeEnd
					{
						get { return _activeEnd; }
						set { _activeEnd = value; }
					}
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		  }
	
}

#pragma warning restore CS1591, CS0612

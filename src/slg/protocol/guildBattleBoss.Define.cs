/*
 * Defines protobuf-net message contracts for soldier training: TrainCampDTO carries one camp's
 * state, while TrainingDiamondRequest and TrainingDiamondResponse form a request and reply pair
 * built on soldierType, num and bid. Each class keeps wire fields it does not declare in an
 * extension object, so they survive a decode and re-encode. Required int fields are written even
 * when zero. Only soldier and the request's upgradeType may be absent on the wire.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

namespace slg.protocol
{
[Serializable, ProtoContract(Name="TrainCampDTO")]
public class TrainCampDTO : IExtensible
{
	private int _bid;
	[ProtoMember(1, IsRequired = true, Name="bid", DataFormat = DataFormat.TwosComplement)]
	public int bid
	{
		get { return _bid; }
		set { _bid = value; }
	}
	/// <summary>
	/// Optional nested message: it stays null when field 2 is missing from the input, and a null
	/// value is left out on write.
	/// </summary>
	private SoldierDTO _soldier = null;
	[ProtoMember(2, IsRequired = false, Name="soldier", DataFormat = DataFormat.Default)]
	[System.ComponentModel.DefaultValue(null)]
	public SoldierDTO soldier
	{
		get { return _soldier; }
		set { _soldier = value; }
	}
	private int _startTime;
	[ProtoMember(3, IsRequired = true, Name="startTime", DataFormat = DataFormat.TwosComplement)]
	public int startTime
	{
		get { return _startTime; }
		set { _startTime = value; }
	}
	private int _endTime;
	[ProtoMember(4, IsRequired = true, Name="endTime", DataFormat = DataFormat.TwosComplement)]
	public int endTime
	{
		get { return _endTime; }
		set { _endTime = value; }
	}
	private int _upgradeType;
	[ProtoMember(5, IsRequired = true, Name="upgradeType", DataFormat = DataFormat.TwosComplement)]
	public int upgradeType
	{
		get { return _upgradeType; }
		set { _upgradeType = value; }
	}
	/// <summary>
	/// Holds fields not declared in this class; the extension object is created on demand only when
	/// createIfMissing is true.
	/// </summary>
	private ProtoBuf.IExtension extensionObject;
	ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}


[Serializable, ProtoContract(Name="TrainingDiamondRequest")]
public class TrainingDiamondRequest : IExtensible
{
	private int _soldierType;
	[ProtoMember(1, IsRequired = true, Name="soldierType", DataFormat = DataFormat.TwosComplement)]
	public int soldierType
	{
		get { return _soldierType; }
		set { _soldierType = value; }
	}
	private int _num;
	[ProtoMember(2, IsRequired = true, Name="num", DataFormat = DataFormat.TwosComplement)]
	public int num
	{
		get { return _num; }
		set { _num = value; }
	}
	private int _bid;
	[ProtoMember(3, IsRequired = true, Name="bid", DataFormat = DataFormat.TwosComplement)]
	public int bid
	{
		get { return _bid; }
		set { _bid = value; }
	}
	/// <summary>
	/// The nullable backing field lets the request tell "not sent" apart from an explicit 0, while
	/// the public getter returns 0 in both cases.
	/// </summary>
	private int? _upgradeType;
	[ProtoMember(4, IsRequired = false, Name="upgradeType", DataFormat = DataFormat.TwosComplement)]
	public int upgradeType
	{
		get { return _upgradeType ?? default(int); }
		set { _upgradeType = value; }
	}
	[XmlIgnore]
	[System.ComponentModel.Browsable(false)]
	public bool upgradeTypeSpecified
	{
		get { return _upgradeType != null; }
		set
		{
			// State changes only on a real toggle: setting true while null stores 0 (the getter's
			// default), and setting false while set clears it to null; any other assignment keeps
			// the current value.
			if (value == (_upgradeType == null)) _upgradeType = value ? this.upgradeType : null;
		}
	}
	/// <summary>
	/// protobuf-net finds this method and ResetupgradeType by their name pattern, so field 4 is
	/// written only when a value was set.
	/// </summary>
	private bool ShouldSerializeupgradeType() { return upgradeTypeSpecified; }

	private void ResetupgradeType() { upgradeTypeSpecified = false; }

	private ProtoBuf.IExtension extensionObject;
	ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}


/// <summary>
/// The reply reuses the request's first three field numbers and names but carries no upgradeType.
/// </summary>
[Serializable, ProtoContract(Name="TrainingDiamondResponse")]
public class TrainingDiamondResponse : IExtensible
{
	private int _soldierType;
	[ProtoMember(1, IsRequired = true, Name="soldierType", DataFormat = DataFormat.TwosComplement)]
	public int soldierType
	{
		get { return _soldierType; }
		set { _soldierType = value; }
	}
	private int _num;
	[ProtoMember(2, IsRequired = true, Name="num", DataFormat = DataFormat.TwosComplement)]
	public int num
	{
		get { return _num; }
		set { _num = value; }
	}
	private int _bid;
	[ProtoMember(3, IsRequired = true, Name="bid", DataFormat = DataFormat.TwosComplement)]
	public int bid
	{
		get { return _bid; }
		set { _bid = value; }
	}
	private ProtoBuf.IExtension extensionObject;
	ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}

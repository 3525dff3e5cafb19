/*
 * Declares the protobuf-net message contracts exchanged for mail, VIP and market requests and
 * responses, each a plain property bag whose attributes fix its field tags and wire formats.
 * Serialization runs entirely through the ProtoBuf library, which reads the attributes. No method
 * here calls another. Nested contracts (MailInfo inside UserMailListRes, MarketUserInfo inside
 * UserMarketInfoRes and UserAddMakectObjListReq, AllianceUserMarketInfo inside
 * AllianceUserListMakectInfoRes) travel as repeated embedded messages. Every type keeps an
 * extension slot, so fields it does not declare survive a read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
	/// <summary>
	/// One mail entry, carried in the list of UserMailListRes. The tag numbers in the ProtoMember
	/// attributes, not the property names or the declaration order, identify each field on the
	/// wire. Renumbering a tag breaks compatibility with peers that still use the old number.
	/// </summary>
	[Serializable, ProtoContract(Name="MailInfo")]
	public class MailInfo : IExtensible
	{
		private string _sMailID;
		private string _sName;
		private string _sDescribe;
		private string _sContent;
		/// <summary>
		/// Initialized here because the arg property has no setter. protobuf-net fills repeated
		/// fields by adding to the existing instance, so removing this initializer would leave
		/// nothing to add into.
		/// </summary>
		private List<string> _arg = new List<string>();
		private string _sSenderName;
		private int _nSenderIcon;
		private int _nSendTime;
		private string _sSendTime;
		private ResourceData _tReward;
		private int _nRead;
		private int _nGive;
		/// <summary>
		/// Starts at 0 to match the DefaultValue on nType, so a message that omits tag 12 reads
		/// back as 0.
		/// </summary>
		private int _nType = 0;
		private MailRankList _tRank = null;
		private IExtension extensionObject;

		/// <summary>
		/// IsRequired=true makes protobuf-net write the field even when it holds its default value,
		/// so a 0 or empty value still appears on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="sMailID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string sMailID
		{
			get { return this._sMailID; }
			set { this._sMailID = value; }
		}

		[ProtoMember(2, IsRequired=true, Name="sName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string sName
		{
			get { return this._sName; }
			set { this._sName = value; }
		}

		[ProtoMember(3, IsRequired=true, Name="sDescribe", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string sDescribe
		{
			get { return this._sDescribe; }
			set { this._sDescribe = value; }
		}

		[ProtoMember(4, IsRequired=true, Name="sContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string sContent
		{
			get { return this._sContent; }
			set { this._sContent = value; }
		}

		/// <summary>
		/// Tag 14 sits between tags 4 and 5 in the source, but the wire order follows the tag
		/// numbers. Tags 1 to 15 need a single key byte, so this key is (14 &lt;&lt; 3) | 2 = 114.
		/// An empty list writes nothing at all.
		/// </summary>
		[ProtoMember(14, Name="arg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> arg
		{
			get { return this._arg; }
		}

		[ProtoMember(5, IsRequired=true, Name="sSenderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string sSenderName
		{
			get { return this._sSenderName; }
			set { this._sSenderName = value; }
		}

		/// <summary>
		/// TwosComplement writes the int as a plain varint: 300 becomes bytes AC 02 after its key.
		/// A negative value is sign-extended to 64 bits and always takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="nSenderIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nSenderIcon
		{
			get { return this._nSenderIcon; }
			set { this._nSenderIcon = value; }
		}

		[ProtoMember(7, IsRequired=true, Name="nSendTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nSendTime
		{
			get { return this._nSendTime; }
			set { this._nSendTime = value; }
		}

		[ProtoMember(8, IsRequired=true, Name="sSendTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string sSendTime
		{
			get { return this._sSendTime; }
			set { this._sSendTime = value; }
		}

		/// <summary>
		/// Optional with a null default, so a mail without this field leaves tReward null after
		/// reading; readers must check for null before use.
		/// </summary>
		[ProtoMember(9, IsRequired=false, Name="tReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ResourceData tReward
		{
			get { return this._tReward; }
			set { this._tReward = value; }
		}

		[ProtoMember(10, IsRequired=true, Name="nRead", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nRead
		{
			get { return this._nRead; }
			set { this._nRead = value; }
		}

		[ProtoMember(11, IsRequired=true, Name="nGive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nGive
		{
			get { return this._nGive; }
			set { this._nGive = value; }
		}

		/// <summary>
		/// With IsRequired=false and a default of 0, a value of 0 is skipped when writing. The
		/// reader cannot tell an explicit 0 from an absent field.
		/// </summary>
		[ProtoMember(12, IsRequired=false, Name="nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nType
		{
			get { return this._nType; }
			set { this._nType = value; }
		}

		[global::ProtoBuf.ProtoMember(13, IsRequired=false, Name="tRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public MailRankList tRank
		{
			get { return this._tRank; }
			set { this._tRank = value; }
		}

		/// <summary>
		/// Hands protobuf-net the storage for unknown fields. The library creates it on first need
		/// only when createIfMissing is true, and reuses the same instance on later calls.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Response carrying a result plus any number of MailInfo entries, each written as its own
	/// length-delimited tag-2 record.
	/// </summary>
	[Serializable, ProtoContract(Name="UserMailListRes")]
	public class UserMailListRes : IExtensible
	{
		private Result _result;
		private List<MailInfo> _list = new List<MailInfo>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return this._result; }
			set { this._result = value; }
		}

		/// <summary>
		/// Getter only: deserialization appends to this list. Merging into an object that already
		/// holds entries adds to them rather than replacing them.
		/// </summary>
		[ProtoMember(2, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<MailInfo> list
		{
			get { return this._list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Request naming a single mail by its id string under tag 1.
	/// </summary>
	[Serializable, ProtoContract(Name="UserReadMailReq")]
	public class UserReadMailReq : IExtensible
	{
		private string _sMailID;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="sMailID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string sMailID
		{
			get { return this._sMailID; }
			set { this._sMailID = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Response pairing a result with one mail id under tag 2.
	/// </summary>
	[Serializable, ProtoContract(Name="UserReadMailRes")]
	public class UserReadMailRes : IExtensible
	{
		private Result _result;
		private string _sMailID;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return this._result; }
			set { this._result = value; }
		}

		[ProtoMember(2, IsRequired=true, Name="sMailID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string sMailID
		{
			get { return this._sMailID; }
			set { this._sMailID = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Request with a repeated id field under tag 1. Each id is written as its own tag-1 entry, so
	/// three ids produce three keyed records.
	/// </summary>
	[Serializable, ProtoContract(Name="UserGiveMailRewardReq")]
	public class UserGiveMailRewardReq : IExtensible
	{
		private List<string> _sMailID = new List<string>();
		private IExtension extensionObject;

		[ProtoMember(1, Name="sMailID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> sMailID
		{
			get { return this._sMailID; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Response for the reward request. Its id list uses tag 2, not tag 1, because tag 1 already
	/// holds result.
	/// </summary>
	[Serializable, ProtoContract(Name="UserGiveMailRewardRes")]
	public class UserGiveMailRewardRes : IExtensible
	{
		private Result _result;
		private List<string> _sMailID = new List<string>();
		private ResourceData _tReward = null;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return this._result; }
			set { this._result = value; }
		}

		[ProtoMember(2, Name="sMailID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> sMailID
		{
			get { return this._sMailID; }
		}

		/// <summary>
		/// Optional tag 3 with a null default; when it is null nothing is written, and a reader
		/// leaves the property null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="tReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ResourceData tReward
		{
			get { return this._tReward; }
			set { this._tReward = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same layout as UserGiveMailRewardReq, a repeated tag-1 id list, but a separate contract
	/// name, so the two cannot be told apart from the bytes alone.
	/// </summary>
	[Serializable, ProtoContract(Name="UserDelMailReq")]
	public class UserDelMailReq : IExtensible
	{
		private List<string> _sMailID = new List<string>();
		private IExtension extensionObject;

		[ProtoMember(1, Name="sMailID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> sMailID
		{
			get { return this._sMailID; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Mirrors UserGiveMailRewardRes without the reward: result at tag 1 and the id list at tag 2.
	/// </summary>
	[Serializable, ProtoContract(Name="UserDelMailRes")]
	public class UserDelMailRes : IExtensible
	{
		private Result _result;
		private List<string> _sMailID = new List<string>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return this._result; }
			set { this._result = value; }
		}

		[ProtoMember(2, Name="sMailID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> sMailID
		{
			get { return this._sMailID; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A message with no fields. With no extension data it serializes to zero bytes, so the message
	/// type alone carries the meaning.
	/// </summary>
	[Serializable, ProtoContract(Name="UserVipInfoReq")]
	public class UserVipInfoReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Every int field here is required, so all five are written even when 0. A zero-filled
	/// response still takes one key byte plus one value byte per field.
	/// </summary>
	[Serializable, ProtoContract(Name="UserVipInfoRes")]
	public class UserVipInfoRes : IExtensible
	{
		private Result _result;
		private int _exp;
		private int _lv;
		private int _time;
		private int _show;
		private int _sign;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return this._result; }
			set { this._result = value; }
		}

		[ProtoMember(2, IsRequired=true, Name="exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int exp
		{
			get { return this._exp; }
			set { this._exp = value; }
		}

		[ProtoMember(3, IsRequired=true, Name="lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int lv
		{
			get { return this._lv; }
			set { this._lv = value; }
		}

		[ProtoMember(4, IsRequired=true, Name="time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int time
		{
			get { return this._time; }
			set { this._time = value; }
		}

		[ProtoMember(5, IsRequired=true, Name="show", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int show
		{
			get { return this._show; }
			set { this._show = value; }
		}

		[ProtoMember(6, IsRequired=true, Name="sign", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sign
		{
			get { return this._sign; }
			set { this._sign = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Result-only response; its only declared field is tag 1.
	/// </summary>
	[Serializable, ProtoContract(Name="UserVipEndRes")]
	public class UserVipEndRes : IExtensible
	{
		private Result _result;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return this._result; }
			set { this._result = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Result plus a single required int at tag 2, written as a varint like the other counters.
	/// </summary>
	[Serializable, ProtoContract(Name="UserVipActiveRes")]
	public class UserVipActiveRes : IExtensible
	{
		private Result _result;
		private int _time;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return this._result; }
			set { this._result = value; }
		}

		[ProtoMember(2, IsRequired=true, Name="time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int time
		{
			get { return this._time; }
			set { this._time = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same first four tag meanings as UserVipInfoRes for result, exp and lv. sign moves to tag 4
	/// here and add takes tag 5, so tags are not shared across the two types.
	/// </summary>
	[Serializable, ProtoContract(Name="UserVipAddExpRes")]
	public class UserVipAddExpRes : IExtensible
	{
		private Result _result;
		private int _exp;
		private int _lv;
		private int _sign;
		private int _add;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return this._result; }
			set { this._result = value; }
		}

		[ProtoMember(2, IsRequired=true, Name="exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int exp
		{
			get { return this._exp; }
			set { this._exp = value; }
		}

		[ProtoMember(3, IsRequired=true, Name="lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int lv
		{
			get { return this._lv; }
			set { this._lv = value; }
		}

		[ProtoMember(4, IsRequired=true, Name="sign", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sign
		{
			get { return this._sign; }
			set { this._sign = value; }
		}

		[ProtoMember(5, IsRequired=true, Name="add", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int add
		{
			get { return this._add; }
			set { this._add = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Result-only response with the same layout as UserVipEndRes.
	/// </summary>
	[Serializable, ProtoContract(Name="StartVipGuideRes")]
	public class StartVipGuideRes : IExtensible
	{
		private Result _result;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return this._result; }
			set { this._result = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Field-less request. It serializes to an empty payload unless extension data is present.
	/// </summary>
	[Serializable, ProtoContract(Name="UserMarketInfoReq")]
	public class UserMarketInfoReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The first four tags are required. Tags 5 to 10 are optional with defaults that match their
	/// initializers, so any field still at its default is left off the wire and reads back as that
	/// default.
	/// </summary>
	[Serializable, ProtoContract(Name="MarketUserInfo")]
	public class MarketUserInfo : IExtensible
	{
		private int _pos;
		/// <summary>
		/// A long written as a varint. Positive ids take one to nine bytes depending on size, and
		/// negative ones always take ten.
		/// </summary>
		private long _uid;
		private int _icon;
		private int _level;
		private int _x = 0;
		private int _y = 0;
		/// <summary>
		/// Initialized to an empty string so a message without tag 7 reads back as "" rather than
		/// null. An empty name is also not written.
		/// </summary>
		private string _name = "";
		private int _trader = 0;
		private int _endtime = 0;
		private int _event = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pos
		{
			get { return this._pos; }
			set { this._pos = value; }
		}

		[ProtoMember(2, IsRequired=true, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long uid
		{
			get { return this._uid; }
			set { this._uid = value; }
		}

		[ProtoMember(3, IsRequired=true, Name="icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int icon
		{
			get { return this._icon; }
			set { this._icon = value; }
		}

		[ProtoMember(4, IsRequired=true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return this._level; }
			set { this._level = value; }
		}

		[ProtoMember(5, IsRequired=false, Name="x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int x
		{
			get { return this._x; }
			set { this._x = value; }
		}

		[ProtoMember(6, IsRequired=false, Name="y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int y
		{
			get { return this._y; }
			set { this._y = value; }
		}

		[ProtoMember(7, IsRequired=false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return this._name; }
			set { this._name = value; }
		}

		[ProtoMember(8, IsRequired=false, Name="trader", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int trader
		{
			get { return this._trader; }
			set { this._trader = value; }
		}

		[ProtoMember(9, IsRequired=false, Name="endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int endtime
		{
			get { return this._endtime; }
			set { this._endtime = value; }
		}

		/// <summary>
		/// The @ escapes the C# keyword; on the wire the field is tag 10 named "event".
		/// </summary>
		[ProtoMember(10, IsRequired=false, Name="event", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int @event
		{
			get { return this._event; }
			set { this._event = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Response combining required counters and times with two repeated lists. The repeated lists
	/// are getter-only and fill by appending during reads.
	/// </summary>
	[Serializable, ProtoContract(Name="UserMarketInfoRes")]
	public class UserMarketInfoRes : IExtensible
	{
		private Result _result;
		private int _nCount;
		private int _nBeginTime;
		private int _nEndTime;
		private int _nTrader;
		private List<int> _tTraderList = new List<int>();
		private List<MarketUserInfo> _tUserList = new List<MarketUserInfo>();
		private int _nRefreshTime;
		private int _ncurpos;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return this._result; }
			set { this._result = value; }
		}

		[ProtoMember(2, IsRequired=true, Name="nCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nCount
		{
			get { return this._nCount; }
			set { this._nCount = value; }
		}

		[ProtoMember(3, IsRequired=true, Name="nBeginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nBeginTime
		{
			get { return this._nBeginTime; }
			set { this._nBeginTime = value; }
		}

		[ProtoMember(4, IsRequired=true, Name="nEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nEndTime
		{
			get { return this._nEndTime; }
			set { this._nEndTime = value; }
		}

		[ProtoMember(5, IsRequired=true, Name="nTrader", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nTrader
		{
			get { return this._nTrader; }
			set { this._nTrader = value; }
		}

		/// <summary>
		/// Not marked packed, so each int gets its own tag-6 key: the list [1, 2] writes as 30 01
		/// 30 02.
		/// </summary>
		[ProtoMember(6, Name="tTraderList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> tTraderList
		{
			get { return this._tTraderList; }
		}

		/// <summary>
		/// Each MarketUserInfo is a length-delimited tag-7 record. The order of the list is kept on
		/// the wire.
		/// </summary>
		[ProtoMember(7, Name="tUserList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<MarketUserInfo> tUserList
		{
			get { return this._tUserList; }
		}

		[ProtoMember(8, IsRequired=true, Name="nRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nRefreshTime
		{
			get { return this._nRefreshTime; }
			set { this._nRefreshTime = value; }
		}

		[ProtoMember(9, IsRequired=true, Name="ncurpos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ncurpos
		{
			get { return this._ncurpos; }
			set { this._ncurpos = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Another field-less request, sent as an empty payload.
	/// </summary>
	[Serializable, ProtoContract(Name="AllianceUserListMakectInfoReq")]
	public class AllianceUserListMakectInfoReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Unlike MarketUserInfo, name, x and y are required here and have no initializers, so an unset
	/// name stays null. Only trader is optional.
	/// </summary>
	[Serializable, ProtoContract(Name="AllianceUserMarketInfo")]
	public class AllianceUserMarketInfo : IExtensible
	{
		private long _uid;
		private int _icon;
		private string _name;
		private int _x;
		private int _y;
		private int _lv;
		/// <summary>
		/// Starts at 0 to match its DefaultValue; a trader of 0 is not written and reads back as 0.
		/// </summary>
		private int _trader = 0;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long uid
		{
			get { return this._uid; }
			set { this._uid = value; }
		}

		[ProtoMember(2, IsRequired=true, Name="icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int icon
		{
			get { return this._icon; }
			set { this._icon = value; }
		}

		[ProtoMember(3, IsRequired=true, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return this._name; }
			set { this._name = value; }
		}

		[ProtoMember(4, IsRequired=true, Name="x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int x
		{
			get { return this._x; }
			set { this._x = value; }
		}

		[ProtoMember(5, IsRequired=true, Name="y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int y
		{
			get { return this._y; }
			set { this._y = value; }
		}

		[ProtoMember(6, IsRequired=true, Name="lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int lv
		{
			get { return this._lv; }
			set { this._lv = value; }
		}

		[ProtoMember(7, IsRequired=false, Name="trader", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int trader
		{
			get { return this._trader; }
			set { this._trader = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Result plus a repeated list of AllianceUserMarketInfo under tag 2, appended into the
	/// existing list on read.
	/// </summary>
	[Serializable, ProtoContract(Name="AllianceUserListMakectInfoRes")]
	public class AllianceUserListMakectInfoRes : IExtensible
	{
		private Result _result;
		private List<AllianceUserMarketInfo> _list = new List<AllianceUserMarketInfo>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return this._result; }
			set { this._result = value; }
		}

		[ProtoMember(2, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<AllianceUserMarketInfo> list
		{
			get { return this._list; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Request that reuses MarketUserInfo, the same record type found in UserMarketInfoRes. Its
	/// entries therefore follow the same required and optional rules.
	/// </summary>
	[Serializable, ProtoContract(Name="UserAddMakectObjListReq")]
	public class UserAddMakectObjListReq : IExtensible
	{
		private List<MarketUserInfo> _list = new List<MarketUserInfo>();
		private IExtension extensionObject;

		[ProtoMember(1, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<MarketUserInfo> list
		{
			get { return this._list; }
		}
		/// <summary>
		/// The same extension slot as the other contracts, keeping unknown tags from newer peers
		/// intact for re-serialization.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

/*
 * Defines the login message a client sends as a protobuf-net contract with sixteen optional
 * members: account and token strings, integer selectors, a nested HardwareInfo at tag 3 and a
 * nested EventInfo at tag 16. Strings start empty and carry a matching DefaultValue of "",
 * integers default to zero, and the two nested messages start null, so a freshly built request
 * serializes only what the caller set. Unknown tags read from the wire are held in
 * extensionObject.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Dragon
{
	[Serializable]
	[ProtoContract(Name = "LoginRequest")]
	public class LoginRequest : IExtensible
	{
		/// <summary>
		/// The empty initializer must match the DefaultValue attribute: protobuf-net skips a field
		/// equal to its declared default when writing, and a reader that doesn't receive it keeps
		/// the initializer, so both sides agree on "".
		/// </summary>
		private string _openid = string.Empty;

		private int _os;

		/// <summary>
		/// Null by default; when null the tag-3 submessage is left out, and when set the
		/// HardwareInfo's own fields are serialized inside it.
		/// </summary>
		private HardwareInfo _hardware;

		private int _platform;

		private string _access_token = string.Empty;

		private string _pf = string.Empty;

		private string _pfkey = string.Empty;

		private string _pay_token = string.Empty;

		private int _action;

		private int _zoneid;

		private int _is_wxvip;

		private int _type;

		private string _client_version = string.Empty;

		private string _language = string.Empty;

		private string _deviceid = string.Empty;

		private EventInfo _eventinfo;

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "openid", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string openid
		{
			get
			{
				return _openid;
			}
			set
			{
				_openid = value;
			}
		}

		/// <summary>
		/// Zero here is indistinguishable from absent: with IsRequired false and DefaultValue(0),
		/// an explicit 0 is not written, so a receiver sees the same result either way.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "os", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int os
		{
			get
			{
				return _os;
			}
			set
			{
				_os = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "hardware", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public HardwareInfo hardware
		{
			get
			{
				return _hardware;
			}
			set
			{
				_hardware = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "platform", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int platform
		{
			get
			{
				return _platform;
			}
			set
			{
				_platform = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "access_token", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string access_token
		{
			get
			{
				return _access_token;
			}
			set
			{
				_access_token = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "pf", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string pf
		{
			get
			{
				return _pf;
			}
			set
			{
				_pf = value;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "pfkey", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string pfkey
		{
			get
			{
				return _pfkey;
			}
			set
			{
				_pfkey = value;
			}
		}

		[ProtoMember(8, IsRequired = false, Name = "pay_token", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string pay_token
		{
			get
			{
				return _pay_token;
			}
			set
			{
				_pay_token = value;
			}
		}

		[ProtoMember(9, IsRequired = false, Name = "action", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int action
		{
			get
			{
				return _action;
			}
			set
			{
				_action = value;
			}
		}

		[ProtoMember(10, IsRequired = false, Name = "zoneid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int zoneid
		{
			get
			{
				return _zoneid;
			}
			set
			{
				_zoneid = value;
			}
		}

		[ProtoMember(11, IsRequired = false, Name = "is_wxvip", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int is_wxvip
		{
			get
			{
				return _is_wxvip;
			}
			set
			{
				_is_wxvip = value;
			}
		}

		[ProtoMember(12, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		[ProtoMember(13, IsRequired = false, Name = "client_version", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string client_version
		{
			get
			{
				return _client_version;
			}
			set
			{
				_client_version = value;
			}
		}

		[ProtoMember(14, IsRequired = false, Name = "language", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string language
		{
			get
			{
				return _language;
			}
			set
			{
				_language = value;
			}
		}

		[ProtoMember(15, IsRequired = false, Name = "deviceid", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string deviceid
		{
			get
			{
				return _deviceid;
			}
			set
			{
				_deviceid = value;
			}
		}

		/// <summary>
		/// Like hardware, written as a nested message at tag 16 only when non-null; a null value
		/// adds nothing to the payload.
		/// </summary>
		[ProtoMember(16, IsRequired = false, Name = "eventinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public EventInfo eventinfo
		{
			get
			{
				return _eventinfo;
			}
			set
			{
				_eventinfo = value;
			}
		}

		/// <summary>
		/// Explicit IExtensible hook protobuf-net calls to store or fetch unknown tags; with
		/// createIfMissing true it allocates the store on first use.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

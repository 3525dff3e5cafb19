/*
 * Describes the client device and build as a protobuf-net message of sixteen required members,
 * tags 1 to 16, mixing strings and varint integers. LoginRequest embeds it at its tag 3, so the
 * whole object travels as a nested length-delimited submessage of the login. Every member is a
 * plain get/set over a backing field with no validation, so ranges and formats are whatever the
 * caller assigns.
 */
using ProtoBuf;
using System;

namespace Dragon
{
	[Serializable]
	[ProtoContract(Name = "HardwareInfo")]
	public class HardwareInfo : IExtensible
	{
		private string _ClientVersion;

		private string _SystemSoftware;

		private string _SystemHardware;

		private string _TelecomOper;

		private string _Network;

		private int _ScreenWidth;

		private int _ScreenHight;

		private string _Density;

		private int _RegChannel;

		private string _UUID;

		private string _CpuHardware;

		private int _Memory;

		private string _GLRender;

		private string _GLVersion;

		private string _DeviceId;

		private string _LoginChannel;

		/// <summary>
		/// Starts null and is filled lazily through the extension call below when protobuf-net
		/// meets tags this class doesn't declare, so those unknown fields are carried back out on
		/// reserialization.
		/// </summary>
		private IExtension extensionObject;

		/// <summary>
		/// Tag numbers, not property names, identify fields on the wire; renumbering or reusing a
		/// tag breaks decoding by peers that use the old layout.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = "ClientVersion", DataFormat = DataFormat.Default)]
		public string ClientVersion
		{
			get
			{
				return _ClientVersion;
			}
			set
			{
				_ClientVersion = value;
			}
		}

		[ProtoMember(2, IsRequired = true, Name = "SystemSoftware", DataFormat = DataFormat.Default)]
		public string SystemSoftware
		{
			get
			{
				return _SystemSoftware;
			}
			set
			{
				_SystemSoftware = value;
			}
		}

		[ProtoMember(3, IsRequired = true, Name = "SystemHardware", DataFormat = DataFormat.Default)]
		public string SystemHardware
		{
			get
			{
				return _SystemHardware;
			}
			set
			{
				_SystemHardware = value;
			}
		}

		[ProtoMember(4, IsRequired = true, Name = "TelecomOper", DataFormat = DataFormat.Default)]
		public string TelecomOper
		{
			get
			{
				return _TelecomOper;
			}
			set
			{
				_TelecomOper = value;
			}
		}

		[ProtoMember(5, IsRequired = true, Name = "Network", DataFormat = DataFormat.Default)]
		public string Network
		{
			get
			{
				return _Network;
			}
			set
			{
				_Network = value;
			}
		}

		/// <summary>
		/// TwosComplement writes a plain varint: small non-negative sizes take one or two bytes,
		/// while any negative value costs ten bytes.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name = "ScreenWidth", DataFormat = DataFormat.TwosComplement)]
		public int ScreenWidth
		{
			get
			{
				return _ScreenWidth;
			}
			set
			{
				_ScreenWidth = value;
			}
		}

		[ProtoMember(7, IsRequired = true, Name = "ScreenHight", DataFormat = DataFormat.TwosComplement)]
		public int ScreenHight
		{
			get
			{
				return _ScreenHight;
			}
			set
			{
				_ScreenHight = value;
			}
		}

		[ProtoMember(8, IsRequired = true, Name = "Density", DataFormat = DataFormat.Default)]
		public string Density
		{
			get
			{
				return _Density;
			}
			set
			{
				_Density = value;
			}
		}

		/// <summary>
		/// Because IsRequired is set, integers such as this are written even when zero, unlike
		/// LoginRequest's optional members.
		/// </summary>
		[ProtoMember(9, IsRequired = true, Name = "RegChannel", DataFormat = DataFormat.TwosComplement)]
		public int RegChannel
		{
			get
			{
				return _RegChannel;
			}
			set
			{
				_RegChannel = value;
			}
		}

		[ProtoMember(10, IsRequired = true, Name = "UUID", DataFormat = DataFormat.Default)]
		public string UUID
		{
			get
			{
				return _UUID;
			}
			set
			{
				_UUID = value;
			}
		}

		[ProtoMember(11, IsRequired = true, Name = "CpuHardware", DataFormat = DataFormat.Default)]
		public string CpuHardware
		{
			get
			{
				return _CpuHardware;
			}
			set
			{
				_CpuHardware = value;
			}
		}

		[ProtoMember(12, IsRequired = true, Name = "Memory", DataFormat = DataFormat.TwosComplement)]
		public int Memory
		{
			get
			{
				return _Memory;
			}
			set
			{
				_Memory = value;
			}
		}

		[ProtoMember(13, IsRequired = true, Name = "GLRender", DataFormat = DataFormat.Default)]
		public string GLRender
		{
			get
			{
				return _GLRender;
			}
			set
			{
				_GLRender = value;
			}
		}

		[ProtoMember(14, IsRequired = true, Name = "GLVersion", DataFormat = DataFormat.Default)]
		public string GLVersion
		{
			get
			{
				return _GLVersion;
			}
			set
			{
				_GLVersion = value;
			}
		}

		[ProtoMember(15, IsRequired = true, Name = "DeviceId", DataFormat = DataFormat.Default)]
		public string DeviceId
		{
			get
			{
				return _DeviceId;
			}
			set
			{
				_DeviceId = value;
			}
		}

		[ProtoMember(16, IsRequired = true, Name = "LoginChannel", DataFormat = DataFormat.Default)]
		public string LoginChannel
		{
			get
			{
				return _LoginChannel;
			}
			set
			{
				_LoginChannel = value;
			}
		}

		/// <summary>
		/// Explicit interface implementation, so it is reachable only through an IExtensible
		/// reference; passing false returns the existing store, or null if none was made, without
		/// allocating.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

/*
 * Carries a protobuf-net message with a flag at tag 1 and an integer end time at tag 2, both
 * marked required so they are written even at default values.
 */
using ProtoBuf;
using System;

namespace Dragon
{
	[Serializable]
	[ProtoContract(Name = "DemondQueueInfo")]
	public class DemondQueueInfo : IExtensible
	{
		private bool _hasactive;

		private int _endTime;

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name = "hasactive", DataFormat = DataFormat.Default)]
		public bool hasactive
		{
			get
			{
				return _hasactive;
			}
			set
			{
				_hasactive = value;
			}
		}

		[ProtoMember(2, IsRequired = true, Name = "endTime", DataFormat = DataFormat.TwosComplement)]
		public int endTime
		{
			get
			{
				return _endTime;
			}
			set
			{
				_endTime = value;
			}
		}

		/// <summary>
		/// Lets protobuf-net keep unrecognised tags so they survive a round trip.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

// Stand-in for the Crc32 HashAlgorithm class the client carried (CRC-32 of a file); hands on to System.IO.Hashing.
using System.Security.Cryptography;

public class Crc32 : HashAlgorithm
{
	private readonly System.IO.Hashing.Crc32 crc = new System.IO.Hashing.Crc32();

	public Crc32()
	{
		HashSizeValue = 32;
	}

	public override void Initialize()
	{
		crc.Reset();
	}

	protected override void HashCore(byte[] array, int ibStart, int cbSize)
	{
		crc.Append(new System.ReadOnlySpan<byte>(array, ibStart, cbSize));
	}

	// The hash bytes are big-endian, so their hex string reads as the usual CRC-32 number.
	protected override byte[] HashFinal()
	{
		uint v = crc.GetCurrentHashAsUInt32();
		crc.Reset();
		return new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
	}
}

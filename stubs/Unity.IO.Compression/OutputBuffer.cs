// Stand-in for Unity.IO.Compression.OutputBuffer: deflate output over a byte[] with a position; bits go in LSB first.
namespace Unity.IO.Compression
{
	public class OutputBuffer
	{
		private byte[] byteBuffer;
		private int pos;
		private uint bitBuf;
		private int bitCount;

		public OutputBuffer(byte[] output)
		{
			byteBuffer = output;
		}

		public int BytesWritten { get { return pos; } }

		public int FreeBytes { get { return byteBuffer.Length - pos; } }

		public int BitsInBuffer { get { return bitCount; } }

		// Whole bytes leave the bit buffer at once, so fewer than 8 bits stay in it.
		public void WriteBits(int n, uint bits)
		{
			bitBuf |= (bits & (n >= 32 ? uint.MaxValue : (1u << n) - 1)) << bitCount;
			bitCount += n;
			while (bitCount >= 8)
			{
				byteBuffer[pos++] = (byte)bitBuf;
				bitBuf >>= 8;
				bitCount -= 8;
			}
		}

		public void FlushBits()
		{
			if (bitCount > 0) byteBuffer[pos++] = (byte)bitBuf;
			bitBuf = 0;
			bitCount = 0;
		}

		public void WriteUInt16(ushort value)
		{
			WriteBits(16, value);
		}

		public void WriteBytes(byte[] byteArray, int offset, int count)
		{
			if (bitCount == 0)
			{
				System.Array.Copy(byteArray, offset, byteBuffer, pos, count);
				pos += count;
				return;
			}
			for (int i = 0; i < count; i++) WriteBits(8, byteArray[offset + i]);
		}
	}
}

// Stand-in for Unity.IO.Compression.DeflateInput: the unread window (Buffer, StartIndex, Count) of the encoder's input.
namespace Unity.IO.Compression
{
	public class DeflateInput
	{
		public byte[] Buffer { get; set; }
		public int Count { get; set; }
		public int StartIndex { get; set; }

		public void ConsumeBytes(int n)
		{
			StartIndex += n;
			Count -= n;
		}
	}
}

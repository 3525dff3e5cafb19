// Stand-in for Unity.IO.Compression.DeflateStream (raw deflate, no header); hands on to System.IO.Compression.DeflateStream.
using System.IO;

namespace Unity.IO.Compression
{
	public class DeflateStream : System.IO.Compression.DeflateStream
	{
		public DeflateStream(Stream stream, CompressionMode mode)
			: base(stream, mode == CompressionMode.Compress ? System.IO.Compression.CompressionMode.Compress : System.IO.Compression.CompressionMode.Decompress)
		{
		}
	}
}

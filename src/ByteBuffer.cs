using System;

/// <summary>
/// Growable read buffer of the socket: bytes are written at the writer index and read big-endian
/// at the reader index; a mark lets a half-read packet be put back.
/// </summary>
public class ByteBuffer
{
	private byte[] data;
	private int readerIndex;
	private int writerIndex;
	private int markedReaderIndex;
	private int markedWriterIndex;

	public ByteBuffer(int capacity)
	{
		data = new byte[capacity > 0 ? capacity : 1024];
	}

	public int ReadableBytes()
	{
		return writerIndex - readerIndex;
	}

	public void WriteBytes(byte[] src, int count)
	{
		if (writerIndex + count > data.Length)
		{
			byte[] bigger = new byte[Math.Max(data.Length * 2, writerIndex + count)];
			Array.Copy(data, bigger, writerIndex);
			data = bigger;
		}
		Array.Copy(src, 0, data, writerIndex, count);
		writerIndex += count;
	}

	public ushort ReadUshort()
	{
		ushort value = (ushort)((data[readerIndex] << 8) | data[readerIndex + 1]);
		readerIndex += 2;
		return value;
	}

	public void ReadBytes(byte[] dst, int offset, int count)
	{
		Array.Copy(data, readerIndex, dst, offset, count);
		readerIndex += count;
	}

	public void MarkReaderIndex()
	{
		markedReaderIndex = readerIndex;
	}

	public void ResetReaderIndex()
	{
		readerIndex = markedReaderIndex;
	}

	public void MarkWriterIndex()
	{
		markedWriterIndex = writerIndex;
	}

	/// <summary>Moves the unread bytes to the front and drops the ones already read.</summary>
	public void DiscardReadBytes()
	{
		if (readerIndex == 0) return;
		int readable = writerIndex - readerIndex;
		Array.Copy(data, readerIndex, data, 0, readable);
		markedReaderIndex = Math.Max(0, markedReaderIndex - readerIndex);
		markedWriterIndex = Math.Max(0, markedWriterIndex - readerIndex);
		writerIndex = readable;
		readerIndex = 0;
	}

	public void Clear()
	{
		readerIndex = writerIndex = markedReaderIndex = markedWriterIndex = 0;
	}
}

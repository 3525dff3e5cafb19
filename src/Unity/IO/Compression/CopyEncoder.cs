/*
 * Writes DEFLATE stored (uncompressed) blocks. GetBlock writes the 3-bit header and aligns output
 * to a byte. It then writes the length and its one's complement, copies that many input bytes and
 * marks them consumed. Block size is limited by free output space and capped at 65531 (65536 minus
 * PaddingSize).
 */
using System;

namespace Unity.IO.Compression
{
    internal class CopyEncoder
    {
        private const int PaddingSize = 5;
        private const int MaxUncompressedBlockSize = 65536;

        public void GetBlock(DeflateInput input, OutputBuffer output, bool isFinal)
        {
            int a = 0;

            if (input != null)
            {
                a = Math.Min(input.Count, output.FreeBytes - PaddingSize - output.BitsInBuffer);
                if (a > MaxUncompressedBlockSize - PaddingSize)
                {
                    a = MaxUncompressedBlockSize - PaddingSize;
                }
            }
            // Output this block as uncompressed (or final) block.
            if (isFinal)
            {
                // A value of 1 in 3 bits sets BFINAL=1 with BTYPE=00 (stored). The else branch
                // differs only in the final flag.
                output.WriteBits(3, 1);
            }
            else
            {
                output.WriteBits(3, 0);
            }
            // The LEN field of a stored block must start on a byte boundary, so pending bits are
            // flushed first.
            output.FlushBits();
            WriteLenNLen((ushort)a, output);
            // With null input or a=0, an empty stored block is still written.
            if (input != null && a > 0)
                {
                    output.WriteBytes(input.Buffer, input.StartIndex, a);
                    input.ConsumeBytes(a);
                }
           
        }
        private void WriteLenNLen(ushort len, OutputBuffer output)
        {
            output.WriteUInt16(len);
            // NLEN is the one's complement of LEN; for example, len 5 (0x0005) gives 0xFFFA.
            ushort negLen = (ushort)~len;
            output.WriteUInt16(negLen);
        }

    }
}

/*
 * Computes lowercase hexadecimal digests: MD5, CRC32 and SHA1 of a file's contents, plus MD5 of an
 * in-memory byte array. Each file overload opens the file read-only, hashes the whole stream, then
 * writes each digest byte as two hex characters. A missing file yields an empty string rather than
 * an exception. CRC32 follows the same pattern through the Crc32 type. All results share one hex
 * format, so file and byte-array MD5 strings can be compared directly.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;


/// <summary>
/// A Util for HashCoding
/// </summary>
public sealed class HashUtils
{
    /// <summary>
    /// To generate MD5 code of a file
    /// </summary>
    public static string MD5(string fileName)
    {
        // Stays empty unless the file exists, so an empty result marks a missing file.
        string hash = string.Empty;
        if (File.Exists(fileName))
        {
            using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
                byte[] hashBytes = md5.ComputeHash(file);
                md5.Clear();
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    // "x2" writes each byte as two lowercase hex digits, so byte 10 becomes "0a"
                    // and the 16-byte MD5 digest becomes 32 characters.
                    sb.Append(hashBytes[i].ToString("x2"));
                }
                hash = sb.ToString();
            }
        }
        return hash;
    }

    /// <summary>
    /// Hashes a byte array in memory and produces the same hex format as the file overload.
    /// </summary>
    public static string MD5(Byte[] data)
    {
        StringBuilder sb = new StringBuilder();

        Byte[] hashBytes;
        // The using block disposes the provider once the digest has been taken.
        using (var md5 = new MD5CryptoServiceProvider()) {
            hashBytes = md5.ComputeHash(data);
        }
        foreach (Byte hash in hashBytes)
            sb.Append(hash.ToString("x2").ToLower());

        return sb.ToString();
    }

    /// <summary>
    /// To generate CRC32 code of a file
    /// </summary>
    public static string CRC32(string fileName)
    {
        string hash = string.Empty;
        if (File.Exists(fileName))
        {
            using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                Crc32 cr32 = new Crc32();
                byte[] hashBytes = cr32.ComputeHash(file);
                cr32.Clear();
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    sb.Append(hashBytes[i].ToString("x2"));
                }
                hash = sb.ToString();
            }
        }
        return hash;
    }
    /// <summary>
    /// To generate SHA1 code of a file
    /// </summary>
    public static string SHA1(string fileName)
    {
        string hash = string.Empty;
        if (File.Exists(fileName))
        {
            using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                // SHA1 gives a 20-byte digest, which becomes 40 hex characters.
                System.Security.Cryptography.SHA1 sha1 = System.Security.Cryptography.SHA1.Create();
                byte[] hashBytes = sha1.ComputeHash(file);
                sha1.Clear();
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    sb.Append(hashBytes[i].ToString("x2"));
                }
                hash = sb.ToString();
            }
        }
        return hash;
    }
}

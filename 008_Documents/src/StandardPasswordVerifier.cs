using System;
using System.Security.Cryptography;

/// <summary>
/// The key of RC4 encryption (MS-OFFCRYPTO 2.3.6, the FILEPASS RC4 header): each block of the
/// stream is decrypted with its own RC4 key, the MD5 of the 40-bit base key and the block number.
/// </summary>
internal class StandardPasswordVerifier
{
	public static ICryptoTransform CreateBlockDecryptor(byte[] key, int block)
	{
		byte[] data = new byte[9];
		Array.Copy(key, 0, data, 0, 5);
		BitConverter.GetBytes(block).CopyTo(data, 5);
		using (MD5 md5 = MD5.Create())
		{
			return new AesCipher().CreateDecryptor(md5.ComputeHash(data), new byte[1]);
		}
	}
}

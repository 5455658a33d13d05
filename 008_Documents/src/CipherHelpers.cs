using System;
using System.Security.Cryptography;

/// <summary>The empty array of a type.</summary>
internal static class EmptyArray<T>
{
	public static readonly T[] Empty = new T[0];
}

/// <summary>Copying, resizing and comparing byte arrays for the key derivation.</summary>
internal static class ByteArrayUtil
{
	/// <summary>Copies count bytes from source at sourceIndex to target at targetIndex.</summary>
	public static void a(byte[] source, int sourceIndex, int count, byte[] target, int targetIndex)
	{
		Array.Copy(source, sourceIndex, target, targetIndex, count);
	}

	/// <summary>The first length bytes of source, padded with pad when source is shorter.</summary>
	public static byte[] a(byte[] source, int length, byte pad)
	{
		byte[] result = new byte[length];
		for (int i = 0; i < length; i++)
		{
			result[i] = i < source.Length ? source[i] : pad;
		}
		return result;
	}

	/// <summary>True when the first count bytes of both arrays are equal.</summary>
	public static bool a(byte[] first, byte[] second, int count)
	{
		if (first.Length < count || second.Length < count)
		{
			return false;
		}
		for (int i = 0; i < count; i++)
		{
			if (first[i] != second[i])
			{
				return false;
			}
		}
		return true;
	}
}

/// <summary>The cipher the password verifier decrypts the verifier with (AesCipher: RC4).</summary>
internal interface ISymmetricCipher : IDisposable
{
	int KeySize { get; set; }

	byte[] Key { get; set; }

	ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV);
}

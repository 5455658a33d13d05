using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Salt and password hash of the workbook's file-sharing protection: the iterated SHA-512 of
/// ECMA-376 (hash of salt and UTF-16LE password, then spinCount rounds over the previous hash and
/// the round number as a little-endian 32-bit integer).
/// </summary>
internal static class CryptoUtilities
{
    private const int SaltSize = 16;

    public static byte[] GenerateSalt()
    {
        byte[] salt = new byte[SaltSize];
        using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
        {
            generator.GetBytes(salt);
        }
        return salt;
    }

    public static byte[] HashPassword(string password, byte[] salt, uint spinCount)
    {
        using (SHA512 sha = SHA512.Create())
        {
            byte[] passwordBytes = Encoding.Unicode.GetBytes(password);
            byte[] buffer = new byte[salt.Length + passwordBytes.Length];
            Buffer.BlockCopy(salt, 0, buffer, 0, salt.Length);
            Buffer.BlockCopy(passwordBytes, 0, buffer, salt.Length, passwordBytes.Length);
            byte[] hash = sha.ComputeHash(buffer);
            byte[] round = new byte[hash.Length + 4];
            for (uint i = 0; i < spinCount; i++)
            {
                Buffer.BlockCopy(hash, 0, round, 0, hash.Length);
                round[hash.Length] = (byte)i;
                round[hash.Length + 1] = (byte)(i >> 8);
                round[hash.Length + 2] = (byte)(i >> 16);
                round[hash.Length + 3] = (byte)(i >> 24);
                hash = sha.ComputeHash(round);
            }
            return hash;
        }
    }
}

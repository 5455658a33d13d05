using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Salt and password hash of workbook protection (ECMA-376): SHA-512 over the salt and the
/// UTF-16LE password, then spinCount rounds over the previous hash followed by the 32-bit
/// little-endian round number (the order OOXML protection uses; agile encryption puts the round
/// number first).
/// </summary>
internal static class CryptoUtilities
{
    public static byte[] GenerateSalt()
    {
        byte[] salt = new byte[16];
        using (RandomNumberGenerator random = RandomNumberGenerator.Create())
        {
            random.GetBytes(salt);
        }
        return salt;
    }

    public static byte[] HashPassword(string password, byte[] salt, uint spinCount)
    {
        using (HashAlgorithm hash = new SHA512Managed())
        {
            byte[] value = hash.ComputeHash(PasswordKeyEncryptor.Concat(salt, Encoding.Unicode.GetBytes(password)));
            for (uint i = 0; i < spinCount; i++)
            {
                value = hash.ComputeHash(PasswordKeyEncryptor.Concat(value, BitConverter.GetBytes(i)));
            }
            return value;
        }
    }
}

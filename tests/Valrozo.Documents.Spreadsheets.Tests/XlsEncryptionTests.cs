/*
 * Checks the RC4 CryptoAPI path of the BIFF8 reader against msoffcrypto-tool's key derivation.
 * Python encrypts a fixed verifier, its hash and a data stream using the password and a fixed
 * salt. The test builds the matching encryption header around that output, parses it with
 * EncryptionInfo3, and drives PasswordVerifier and its stream over it. The 128-bit and 40-bit key
 * sizes run through the same steps.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Valrozo.Documents.Spreadsheets.Formats;
using Xunit;

/// <summary>
/// The RC4 CryptoAPI key of an encrypted BIFF8 workbook: the FILEPASS header's verifier and
/// the stream blocks, made by msoffcrypto-tool's key derivation.
/// </summary>
public class XlsEncryptionTests
{
    /// <summary>
    /// The script uses salt bytes 0 to 15 and verifier bytes 100 to 115. It prints two hex strings
    /// separated by a space. The first is the verifier and its SHA-1 encrypted in one continuous
    /// cipher stream, 16 plus 20 bytes. The second is 3000 bytes of i % 251 run through the block
    /// cipher with 1024-byte blocks.
    /// </summary>
    private const string Script = "import io,sys; from hashlib import sha1; from cryptography.hazmat.backends import default_backend as b; from cryptography.hazmat.primitives.ciphers import Cipher,algorithms as a; from msoffcrypto.method.rc4_cryptoapi import _makekey as k, DocumentRC4CryptoAPI as D; n=int(sys.argv[1]); s=bytes(range(16)); v=bytes(range(100,116)); e=Cipher(a.ARC4(k('secret',s,n,0)),mode=None,backend=b()).encryptor(); print((e.update(v)+e.update(sha1(v).digest())).hex(), D.decrypt('secret',s,n,io.BytesIO(bytes(i%251 for i in range(3000))),blocksize=1024).read().hex())";

    private static byte[] Hex(string text)
    {
        // Each byte takes two hex digits, and an odd trailing digit is ignored.
        return Enumerable.Range(0, text.Length / 2).Select(i => Convert.ToByte(text.Substring(i * 2, 2), 16)).ToArray();
    }

    [Theory]
    [InlineData(128)]
    [InlineData(40)]
    public void VerifiesPasswordAndDecryptsBlocks(int keySize)
    {
        ProcessStartInfo info = new ProcessStartInfo("/usr/bin/python3", "-c \"" + Script + "\" " + keySize) { UseShellExecute = false, RedirectStandardOutput = true };
        string[] output;
        using (Process process = Process.Start(info))
        {
            // Standard output is read to the end before waiting. Splitting on the space separates
            // the verifier hex from the stream hex.
            output = process.StandardOutput.ReadToEnd().Trim().Split(' ');
            process.WaitForExit();
        }
        MemoryStream header = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(header);
        writer.Write((ushort)4);
        writer.Write((ushort)2);
        writer.Write(0x04);
        writer.Write(0);
        // keySize is the only value here that changes between the two cases.
        foreach (int value in new[] { 0x04, 0, 0x6801, 0x8004, keySize, 1, 0, 0 })
        {
            writer.Write(value);
        }
        writer.Write(Encoding.Unicode.GetBytes("Microsoft Base Cryptographic Provider v1.0\0"));
        writer.Write(16);
        // Salt length 16 and bytes 0 to 15 must match the script's salt.
        writer.Write(Enumerable.Range(0, 16).Select(i => (byte)i).ToArray());
        byte[] verifier = Hex(output[0]);
        // The first 16 bytes are the encrypted verifier. They are followed by the hash size 20 and
        // the 20 encrypted hash bytes.
        writer.Write(verifier, 0, 16);
        writer.Write(20);
        writer.Write(verifier, 16, 20);
        byte[] bytes = header.ToArray();
        EncryptionInfo3 settings = new EncryptionInfo3(new RecordReader(bytes, 0L, bytes.Length));

        Assert.False(new PasswordVerifier(settings).VerifyPassword("wrong"));
        PasswordVerifier password = new PasswordVerifier(settings);
        Assert.True(password.VerifyPassword("secret"));
        byte[] encrypted = Hex(output[1]);
        byte[] plain = new byte[encrypted.Length];
        // The 3000 bytes cross block boundaries at 1024 and 2048. Since 251 does not divide 1024,
        // each block starts at a different point of the pattern, so every block's key is checked.
        password.CreateStream().TransformChunk(encrypted, 0, encrypted.Length, plain, 0);
        Assert.Equal(Enumerable.Range(0, 3000).Select(i => (byte)(i % 251)), plain);
    }
}

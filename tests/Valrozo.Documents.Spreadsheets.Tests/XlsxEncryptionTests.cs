using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using Xunit;

/// <summary>
/// An agile-encrypted package (.xlsx; Data/encrypted.xlsx, password "secret", SHA-512 and
/// AES-256 as Office writes them): the decrypted package equals python3-msoffcrypto-tool's.
/// </summary>
public class XlsxEncryptionTests
{
    [Fact]
    public void DecryptsPackageAndRejectsWrongPassword()
    {
        string path = Path.Combine("Data", "encrypted.xlsx");
        string plain = Path.Combine(Path.GetTempPath(), "valrozo-decrypted.xlsx");
        using (Process process = Process.Start(new ProcessStartInfo("msoffcrypto-tool", "-p secret \"" + path + "\" \"" + plain + "\"") { UseShellExecute = false }))
        {
            process.WaitForExit();
        }
        EncryptedDocument document = new EncryptedDocument();
        using (FileStream stream = File.OpenRead(path))
        {
            document.Load(stream);
        }
        Assert.Equal(File.ReadAllBytes(plain), document.Decrypt("secret"));
        Assert.Throws<CryptographicException>(() => document.Decrypt("wrong"));
    }
}

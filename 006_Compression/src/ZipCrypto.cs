using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ICSharpCode.SharpZipLib.Encryption;

/// <summary>
/// Traditional PKZIP encryption (ZipCrypto) over SharpZipLib's key schedule. The 12-byte header
/// ends with the check byte, the high byte of the check value (the CRC-32's upper 16 bits or
/// the DOS time).
/// </summary>
internal class ZipCryptoEngine
{
	private ICryptoTransform transform;

	/// <summary>
	/// Starts encrypting; header receives the encrypted header to write before the data.
	/// </summary>
	public ZipCryptoEngine(string password, long checkValue, out byte[] header)
	{
		byte[] key = PkzipClassic.GenerateKeys(Encoding.Default.GetBytes(password));
		this.transform = new PkzipClassicManaged().CreateEncryptor(key, null);
		header = new byte[12];
		new RNGCryptoServiceProvider().GetBytes(header);
		header[11] = (byte)(checkValue >> 8);
		this.a(header, 0, header.Length);
	}

	/// <summary>
	/// Starts decrypting by reading the header from the stream and checking its check byte.
	/// </summary>
	public ZipCryptoEngine(Stream stream, string password, long checkValue)
	{
		byte[] key = PkzipClassic.GenerateKeys(Encoding.Default.GetBytes(password));
		this.transform = new PkzipClassicManaged().CreateDecryptor(key, null);
		byte[] header = new byte[12];
		int read = 0;
		while (read < header.Length)
		{
			int n = stream.Read(header, read, header.Length - read);
			if (n == 0)
				throw new DecryptionException("Unexpected end of stream while reading the encryption header.");
			read += n;
		}
		this.b(header, 0, header.Length);
		if (header[11] != (byte)(checkValue >> 8))
			throw new DecryptionException("The password does not match the encryption header.");
	}

	/// <summary>Encrypts in place.</summary>
	public void a(byte[] buffer, int offset, int count)
	{
		this.transform.TransformBlock(buffer, offset, count, buffer, offset);
	}

	/// <summary>Decrypts in place.</summary>
	public void b(byte[] buffer, int offset, int count)
	{
		this.transform.TransformBlock(buffer, offset, count, buffer, offset);
	}
}

/// <summary>
/// The PBKDF2 (HMAC-SHA1, 1000 rounds) key stream of WinZip AES; each call continues it.
/// </summary>
internal class PasswordKeyDerivation
{
	private Rfc2898DeriveBytes derive;

	public PasswordKeyDerivation(string password, byte[] salt)
	{
		this.derive = new Rfc2898DeriveBytes(password, salt, 1000);
	}

	public byte[] b(int count)
	{
		return this.derive.GetBytes(count);
	}
}

/// <summary>
/// AES in the counter mode of WinZip: the little-endian block counter starts at 1 and its
/// encryption is XORed over the data in place.
/// </summary>
internal sealed class AesCtrTransform : IDisposable
{
	private ICryptoTransform encryptor;
	private byte[] counter;
	private byte[] keyStream;
	private int used;

	public AesCtrTransform(byte[] key, int blockSize)
	{
		AesManaged aes = new AesManaged();
		aes.Mode = CipherMode.ECB;
		aes.Padding = PaddingMode.None;
		aes.KeySize = key.Length * 8;
		aes.Key = key;
		this.encryptor = aes.CreateEncryptor();
		this.counter = new byte[blockSize];
		this.keyStream = new byte[blockSize];
		this.used = blockSize;
	}

	public void a(byte[] buffer, int offset, int count)
	{
		for (int index = offset; index < offset + count; index++)
		{
			if (this.used == this.keyStream.Length)
			{
				for (int k = 0; k < this.counter.Length && ++this.counter[k] == 0; k++)
				{
				}
				this.encryptor.TransformBlock(this.counter, 0, this.counter.Length, this.keyStream, 0);
				this.used = 0;
			}
			buffer[index] ^= this.keyStream[this.used++];
		}
	}

	public void Dispose()
	{
		this.encryptor.Dispose();
	}
}

/// <summary>
/// Reads an inner stream but holds back its last bytes, the authentication code that follows
/// AES-encrypted data, until the end is reached.
/// </summary>
internal class CtrCipherStream : Stream
{
	private Stream inner;
	private byte[] held = new byte[0];
	private int heldCount;

	public CtrCipherStream(Stream inner)
	{
		this.inner = inner;
	}

	/// <summary>Sets how many trailing bytes are held back.</summary>
	public void a(int count)
	{
		this.held = new byte[count];
		this.heldCount = 0;
	}

	/// <summary>The count of trailing bytes held back.</summary>
	public int c()
	{
		return this.held.Length;
	}

	/// <summary>Copies the trailing bytes held back so far.</summary>
	public void a(byte[] buffer, int offset)
	{
		Buffer.BlockCopy(this.held, 0, buffer, offset, this.heldCount);
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		byte[] data = new byte[count + this.held.Length];
		Buffer.BlockCopy(this.held, 0, data, 0, this.heldCount);
		int total = this.heldCount;
		while (total < data.Length)
		{
			int n = this.inner.Read(data, total, data.Length - total);
			if (n == 0)
				break;
			total += n;
		}
		int give = Math.Max(0, total - this.held.Length);
		Buffer.BlockCopy(data, 0, buffer, offset, give);
		this.heldCount = total - give;
		Buffer.BlockCopy(data, give, this.held, 0, this.heldCount);
		return give;
	}

	public override void Flush() { }
	public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
	public override void SetLength(long value) { throw new NotSupportedException(); }
	public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
	public override bool CanRead { get { return true; } }
	public override bool CanSeek { get { return false; } }
	public override bool CanWrite { get { return false; } }
	public override long Length { get { throw new NotSupportedException(); } }
	public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
}

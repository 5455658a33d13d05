/*
 * Parses and writes two FILEPASS encryption headers, and supplies the RC4 key stream used with
 * them. Each header reads its fields from a RecordReader in a fixed order in ReadBody and writes
 * them back in the same order in Render, so the two methods must change together. AesCipher puts
 * an RC4 transform behind SymmetricAlgorithm. The key schedule runs once for each transform
 * created, and the transform then keeps its place in the key stream across calls.
 */
using System;
using System.Security.Cryptography;

/// <summary>
/// The RC4 encryption header of a FILEPASS record (version 1.1): salt, encrypted verifier and
/// encrypted verifier hash, 16 bytes each.
/// </summary>
internal class Rc4EncryptionInfo : SizedRecord
{
	/// <summary>
	/// FieldId numbers follow the read order in ReadBody: the version first, then three 16-byte
	/// arrays, which take 48 bytes after the version.
	/// </summary>
	[FieldId(0UL)]
	public PairRange Version;
	[FieldId(1UL)]
	public ByteArrayValue Salt;
	[FieldId(2UL)]
	public ByteArrayValue EncryptedVerifier;
	[FieldId(3UL)]
	public ByteArrayValue EncryptedVerifierHash;

	public Rc4EncryptionInfo(RecordReader reader)
		: base(reader)
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		this.Version = new PairRange(reader);
		this.Salt = new ByteArrayValue(reader, 16UL);
		this.EncryptedVerifier = new ByteArrayValue(reader, 16UL);
		this.EncryptedVerifierHash = new ByteArrayValue(reader, 16UL);
	}

	/// <summary>
	/// Writes the fields in the same order ReadBody reads them, so a header that is read and then
	/// rendered keeps its byte layout.
	/// </summary>
	public override void Render(RecordStreamWriter writer)
	{
		this.Version.Render(writer);
		writer.WriteRecord(this.Salt);
		writer.WriteRecord(this.EncryptedVerifier);
		writer.WriteRecord(this.EncryptedVerifierHash);
	}
}

/// <summary>
/// The RC4 CryptoAPI encryption header of a FILEPASS record (versions 2.2, 3.2, 4.2): version,
/// flags, header size, the encryption header (d) and the verifier with its SHA-1 hash (e).
/// </summary>
internal class EncryptionInfo3 : SizedRecord
{
	[FieldId(0UL)]
	public PairRange a;
	[FieldId(1UL)]
	public EncryptionFlags b;
	[FieldId(2UL)]
	public UInt32Field c;
	[FieldId(3UL)]
	public FilePassRecord d;
	[FieldId(4UL)]
	public VerifierBlock e;

	public EncryptionInfo3(RecordReader reader)
		: base(reader)
	{
	}

	/// <summary>
	/// Fields are read in declaration order, so the verifier block e starts right after the bytes
	/// that the FilePassRecord d consumes.
	/// </summary>
	public override void ReadBody(RecordReader reader)
	{
		this.a = new PairRange(reader);
		this.b = new EncryptionFlags(reader);
		this.c = new UInt32Field(reader);
		this.d = new FilePassRecord(reader);
		this.e = new VerifierBlock(reader, 0);
	}

	public override void Render(RecordStreamWriter writer)
	{
		this.a.Render(writer);
		this.b.Render(writer);
		// c is written through writer.Write, while every other field renders itself.
		writer.Write(this.c);
		this.d.Render(writer);
		this.e.Render(writer);
	}
}

/// <summary>
/// The RC4 stream cipher of the CryptoAPI encryption headers (algorithm id 0x6801), as a
/// SymmetricAlgorithm: encrypting and decrypting are the same key stream.
/// </summary>
internal class AesCipher : SymmetricAlgorithm, ISymmetricCipher
{
	public AesCipher()
	{
		// Keys may be 40 to 2048 bits in steps of 8. The block size is 8 bits, one byte, because
		// the transform works byte by byte.
		this.LegalKeySizesValue = new KeySizes[] { new KeySizes(40, 2048, 8) };
		this.LegalBlockSizesValue = new KeySizes[] { new KeySizes(8, 8, 0) };
		this.BlockSizeValue = 8;
		this.KeySizeValue = 128;
	}

	/// <summary>
	/// The IV is ignored. Both directions build the same transform, because XOR with the same key
	/// stream undoes itself.
	/// </summary>
	public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
	{
		return new Rc4Transform(rgbKey);
	}

	public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
	{
		return new Rc4Transform(rgbKey);
	}

	public override void GenerateIV()
	{
		this.IVValue = new byte[1];
	}

	/// <summary>
	/// With the default size of 128 bits, this fills 16 random bytes.
	/// </summary>
	public override void GenerateKey()
	{
		this.KeyValue = new byte[this.KeySizeValue / 8];
		new RNGCryptoServiceProvider().GetBytes(this.KeyValue);
	}

	private class Rc4Transform : ICryptoTransform
	{
		private readonly byte[] state = new byte[256];
		private int i;
		private int j;

		/// <summary>
		/// Key schedule: start from the identity permutation, then for each n add state[n] and the
		/// key byte at n mod key length to k, and swap. For key {1, 2}, n=0 gives k=1 and swaps
		/// state[0] with state[1]; n=1 gives k=1+0+2=3 and swaps state[1] with state[3]. An empty
		/// key makes n % key.Length throw DivideByZeroException.
		/// </summary>
		public Rc4Transform(byte[] key)
		{
			for (int n = 0; n < 256; n++)
			{
				this.state[n] = (byte)n;
			}
			for (int n = 0, k = 0; n < 256; n++)
			{
				k = (k + this.state[n] + key[n % key.Length]) & 0xFF;
				byte swap = this.state[n];
				this.state[n] = this.state[k];
				this.state[k] = swap;
			}
		}

		/// <summary>
		/// False because each transform carries state, i and j forward; only a new transform starts
		/// the key stream again.
		/// </summary>
		public bool CanReuseTransform { get { return false; } }
		public bool CanTransformMultipleBlocks { get { return true; } }
		public int InputBlockSize { get { return 1; } }
		public int OutputBlockSize { get { return 1; } }

		/// <summary>
		/// For each byte: advance i, add state[i] to j, swap the two entries, and XOR the input
		/// with state[(state[i] + state[j]) mod 256]. Because i and j persist, calls in a row
		/// continue one key stream.
		/// </summary>
		public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
		{
			for (int n = 0; n < inputCount; n++)
			{
				this.i = (this.i + 1) & 0xFF;
				this.j = (this.j + this.state[this.i]) & 0xFF;
				byte swap = this.state[this.i];
				this.state[this.i] = this.state[this.j];
				this.state[this.j] = swap;
				outputBuffer[outputOffset + n] = (byte)(inputBuffer[inputOffset + n] ^ this.state[(this.state[this.i] + this.state[this.j]) & 0xFF]);
			}
			return inputCount;
		}

		/// <summary>
		/// Goes through TransformBlock, so the final block also advances the shared state.
		/// </summary>
		public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
		{
			byte[] output = new byte[inputCount];
			this.TransformBlock(inputBuffer, inputOffset, inputCount, output, 0);
			return output;
		}

		public void Dispose()
		{
		}
	}
}

/*
 * Reads and writes an encryption header made of a flags field, seven UInt32Field values and a
 * Unicode verifier, and turns its algorithm ids into .NET crypto objects. GetHashAlgorithm maps
 * the hash id to SHA-1. GetCipher combines three flag bits with the key id to return either a
 * Rijndael instance in ECB mode without padding or an AesCipher. Every other combination throws
 * NotSupportedException. Each call creates a new algorithm object that the caller owns.
 */
using System;
using System.Security.Cryptography;

/// <summary>
/// Encryption header record that selects the hash and cipher algorithms.
/// </summary>
internal class FilePassRecord : SizedRecord
{
	#region Fields ------------------------------------------------------------
	[FieldId(2UL)]
	public UInt32Field KeyAlgorithmId;
	[FieldId(3UL)]
	public UInt32Field HashAlgorithmId;
	[FieldId(8UL)]
	public UnicodeStringValue Verifier;
	[FieldId(0UL)]
	public EncryptionFlags Version;
	[FieldId(4UL)]
	public UInt32Field SaltSize;
	[FieldId(5UL)]
	public UInt32Field SaltData;
	[FieldId(6UL)]
	public UInt32Field IterationCount;
	[FieldId(7UL)]
	public UInt32Field Reserved;
	[FieldId(1UL)]
	public UInt32Field Options;
	#endregion

	#region Constructors ------------------------------------------------------

	public FilePassRecord(RecordReader stream) : base(stream)
	{
	}

	#endregion

	#region Internal Methods --------------------------------------------------

	/// <summary>
	/// Read order follows FieldIds 0 to 8, not the order in which the fields are declared.
	/// </summary>
	public override void ReadBody(RecordReader stream)
	{
		this.Version = new EncryptionFlags(stream);
		this.Options = new UInt32Field(stream);
		KeyAlgorithmId = new UInt32Field(stream);
		HashAlgorithmId = new UInt32Field(stream);
		SaltSize = new UInt32Field(stream);
		SaltData = new UInt32Field(stream);
		IterationCount = new UInt32Field(stream);
		Reserved = new UInt32Field(stream);
		this.Verifier = new UnicodeStringValue(stream);
	}

	public override void Render(RecordStreamWriter writer)
	{
		this.Version.Render(writer);
		writer.Write(Options);
		writer.Write(KeyAlgorithmId);
		writer.Write(HashAlgorithmId);
		writer.Write(SaltSize);
		writer.Write(SaltData);
		writer.Write(IterationCount);
		writer.Write(Reserved);
		writer.Write(Verifier);
	}

	/// <summary>
	/// The hash algorithm (a) and the key size in bits (e: the field read as SaltSize is the
	/// header's KeySize), as the password verifier spells them.
	/// </summary>
	public HashAlgorithm a()
	{
		return this.GetHashAlgorithm();
	}

	public UInt32Field e
	{
		get { return this.SaltSize; }
	}

	public HashAlgorithm GetHashAlgorithm()
	{
		// Ids 0 and 0x00008004 both give a new SHA1Managed; any other id throws
		// NotSupportedException.
		switch (this.HashAlgorithmId.Value().Value)
		{
			case 0:
			case 0x00008004:
				return new SHA1Managed();
			default:
				throw new NotSupportedException();
		}
	}

	public SymmetricAlgorithm GetCipher()
	{
		// With flag bits 2 and 5 set and bit 4 clear, the key id picks the Rijndael key size: 0 or
		// 26126 gives 128 bits, 26127 gives 192, and 26128 gives 256. With no padding, input must
		// come in whole 16-byte blocks, the default Rijndael block size.
		if (this.Version.FlagBit2.Value() == 1
			&& this.Version.FlagBit5.Value() == 1
			&& this.Version.FlagBit4.Value() == 0)
		{
			switch (this.KeyAlgorithmId.Value().Value)
			{
				case 0U:
				case 26126:
					return new RijndaelManaged
					{
						KeySize = 128,
						Mode = CipherMode.ECB,
						Padding = PaddingMode.None
					};
				case 26127:
					return new RijndaelManaged
					{
						KeySize = 192,
						Mode = CipherMode.ECB,
						Padding = PaddingMode.None
					};
				case 26128:
					return new RijndaelManaged
					{
						KeySize = 256,
						Mode = CipherMode.ECB,
						Padding = PaddingMode.None
					};
				default:
					throw new NotSupportedException();
			}
		}

		// With bit 2 set and bits 5 and 4 clear, only key id 0 or 26625 is accepted, and it yields
		// an AesCipher. A flag set that matches neither branch ends in NotSupportedException.
		if (this.Version.FlagBit2.Value() == 1
			&& this.Version.FlagBit5.Value() == 0
			&& this.Version.FlagBit4.Value() == 0)
		{
			uint algorithmId = this.KeyAlgorithmId.Value().Value;
			if (algorithmId == 0U || algorithmId == 26625U)
			{
				return new AesCipher();
			}
			throw new NotSupportedException();
		}
		throw new NotSupportedException();
	}
	#endregion
}

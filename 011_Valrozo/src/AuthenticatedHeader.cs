/// <summary>
/// FILEPASS (0x002F) [MS-XLS 2.4.117]: how the workbook stream is encrypted. With RC4 (version 1.1)
/// it carries the salt, the encrypted verifier and the encrypted verifier hash; with XOR
/// obfuscation a key and a verifier.
/// </summary>
internal class AuthenticatedHeader : RecordBase2
{
	private bool xor;
	private ushort majorVersion;
	private ushort minorVersion;
	private ushort xorKey;
	private ushort xorVerifier;
	private KeyBundle keys;
	private byte[] other;

	public AuthenticatedHeader()
	{
		this.z(47);
	}

	/// <summary>Whether the stream is XOR-obfuscated rather than RC4-encrypted.</summary>
	internal void a(bool value)
	{
		this.xor = value;
	}

	internal bool IsXor
	{
		get { return this.xor; }
	}

	internal void b(ushort value)
	{
		this.majorVersion = value;
	}

	internal void a(ushort value)
	{
		this.minorVersion = value;
	}

	internal ushort MajorVersion
	{
		get { return this.majorVersion; }
	}

	/// <summary>Starts new, empty key data.</summary>
	internal void b()
	{
		this.keys = new KeyBundle();
	}

	internal KeyBundle a()
	{
		return this.keys;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		int start = offset;
		accessor.WriteUInt16(offset, (ushort)(this.xor ? 0 : 1));
		offset += 2;
		if (this.xor)
		{
			accessor.WriteUInt16(offset, this.xorKey);
			accessor.WriteUInt16(offset + 2, this.xorVerifier);
			offset += 4;
		}
		else
		{
			accessor.WriteUInt16(offset, this.majorVersion);
			accessor.WriteUInt16(offset + 2, this.minorVersion);
			offset += 4;
			if (this.keys != null)
			{
				accessor.WriteByteRange(offset, this.keys.a(), 0, 16);
				accessor.WriteByteRange(offset + 16, this.keys.b(), 0, 16);
				accessor.WriteByteRange(offset + 32, this.keys.c(), 0, 16);
				offset += 48;
			}
			else if (this.other != null)
			{
				accessor.WriteByteRange(offset, this.other, 0, this.other.Length);
				offset += this.other.Length;
			}
		}
		this.dataSize = offset - start;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.xor = accessor.ReadUInt16(offset) == 0;
		if (this.xor)
		{
			this.xorKey = accessor.ReadUInt16(offset + 2);
			this.xorVerifier = accessor.ReadUInt16(offset + 4);
			return;
		}
		this.majorVersion = accessor.ReadUInt16(offset + 2);
		this.minorVersion = accessor.ReadUInt16(offset + 4);
		if (this.majorVersion == 1 && this.minorVersion == 1 && length >= 54)
		{
			this.keys = new KeyBundle();
			accessor.WriteBytes(offset + 6, this.keys.a(), 0, 16);
			accessor.WriteBytes(offset + 22, this.keys.b(), 0, 16);
			accessor.WriteBytes(offset + 38, this.keys.c(), 0, 16);
		}
		else
		{
			this.other = new byte[length - 6];
			accessor.WriteBytes(offset + 6, this.other, 0, this.other.Length);
		}
	}
}

/// <summary>
/// The RC4 key data of FILEPASS: the salt, the encrypted verifier and the encrypted verifier hash.
/// </summary>
internal class KeyBundle
{
	private readonly byte[] salt = new byte[16];
	private readonly byte[] verifier = new byte[16];
	private readonly byte[] verifierHash = new byte[16];

	internal byte[] a()
	{
		return this.salt;
	}

	internal byte[] b()
	{
		return this.verifier;
	}

	internal byte[] c()
	{
		return this.verifierHash;
	}
}

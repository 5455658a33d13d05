/// <summary>
/// Encryption information: provider name, salt, verifier and verifier hash.
/// </summary>
internal class EncryptionInfoBlock : SizedRecord
{
	#region Fields ------------------------------------------------------------
	/// <summary>
	/// Read and written in FieldId order: a length-prefixed UTF-16 name, then three PairRanges of
	/// two BitFields each.
	/// </summary>
	[FieldId(0UL)]
	public UnicodeString ProviderName;
	[FieldId(1UL)]
	public PairRange Salt;
	[FieldId(2UL)]
	public PairRange EncryptedVerifier;
	[FieldId(3UL)]
	public PairRange VerifierHash;
	#endregion

	#region Constructors -------------------------------------------------------
	public EncryptionInfoBlock(RecordReader s) : base(s)
	{
	}
	#endregion

	#region Internal Methods ---------------------------------------------------

	/// <summary>
	/// Reads strictly in sequence with no count or length of its own. Where the name ends is
	/// decided by the UnicodeString's own length prefix.
	/// </summary>
	public override void ReadBody(RecordReader stream)
	{
		this.ProviderName = new UnicodeString(stream);
		this.Salt = new PairRange(stream);
		this.EncryptedVerifier = new PairRange(stream);
		this.VerifierHash = new PairRange(stream);
	}

	/// <summary>
	/// Mirrors ReadBody field for field, so a block read and rendered unchanged produces the same
	/// field sequence.
	/// </summary>
	public override void Render(RecordStreamWriter writer)
	{
		this.ProviderName.Render(writer);
		this.Salt.Render(writer);
		this.EncryptedVerifier.Render(writer);
		this.VerifierHash.Render(writer);
	}

	#endregion
}

/// <summary>
/// A pair of bit fields.
/// </summary>
internal class PairRange : SizedRecord
{
	#region Fields ------------------------------------------------------------
	[FieldId(0UL)]
	public BitField First;
	[FieldId(1UL)]
	public BitField Last;
	#endregion

	#region Constructors ------------------------------------------------------
	public PairRange(RecordReader s) : base(s)
	{
	}
	#endregion

	#region Internal Methods --------------------------------------------------

	/// <summary>
	/// First, then Last, one BitField each. PairRange has no length of its own and also serves as
	/// EntryListRecord's trailer.
	/// </summary>
	public override void ReadBody(RecordReader stream)
	{
		this.First = new BitField(stream);
		this.Last = new BitField(stream);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.First);
		writer.Write(this.Last);
	}
	#endregion
}

/// <summary>
/// A length followed by a Unicode string.
/// </summary>
internal class LengthPrefixedText : SizedRecord
{
	#region Fields ------------------------------------------------------------
	[FieldId(1UL)]
	public UnicodeString Text;
	[FieldId(0UL)]
	public UInt32Field Length;
	#endregion

	#region Constructors ------------------------------------------------------
	public LengthPrefixedText(RecordReader s) : base(s)
	{
	}
	#endregion

	#region Internal Methods --------------------------------------------------
	/// <summary>
	/// Two lengths come one after the other: this UInt32Field, then the UnicodeString's own prefix.
	/// Only the second one decides how many text bytes are read.
	/// </summary>
	public override void ReadBody(RecordReader stream)
	{
		this.Length = new UInt32Field(stream);
		this.Text = new UnicodeString(stream);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.Length);
		this.Text.Render(writer);
	}
	#endregion
}

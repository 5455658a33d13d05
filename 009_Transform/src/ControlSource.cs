/// <summary>
/// The text token the decoder scanned last: its kind, and its characters or its length.
/// </summary>
internal struct ControlSource
{
	private RtfDecoder decoder;

	internal ControlSource(RtfDecoder decoder)
	{
		this.decoder = decoder;
	}

	public EncodingKind Kind()
	{
		return this.decoder.GetEncodingKind();
	}

	/// <summary>
	/// Length of a run of spaces, white space or non-breaking spaces.
	/// </summary>
	public int Code()
	{
		return this.decoder.GetConsumed();
	}

	public char[] Chars()
	{
		return this.decoder.GetCharBuffer();
	}

	public int Offset()
	{
		return this.decoder.GetCharStart();
	}

	public int Length()
	{
		return this.decoder.GetConsumed();
	}
}

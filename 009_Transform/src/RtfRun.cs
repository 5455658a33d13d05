/// <summary>
/// One run of the RTF input as the reader tokenised it: its kind, its length in bytes, its value
/// (the character, or the parameter of a control word), the control word id, and flags: the run is
/// skipped (Unicode fallback), a lead byte is pending, or the word came right after a '{'.
/// </summary>
internal struct RtfRun
{
	private RtfTokenKind kind;

	private int length;

	private int value;

	private short keyword;

	private bool skip;

	private bool lead;

	private bool groupStart;

	/// <summary>
	/// A control word run.
	/// </summary>
	public void SetControlWord(short id, int parameter, int count, bool skipped, bool afterGroupStart)
	{
		this.kind = RtfTokenKind.g;
		this.keyword = id;
		this.value = parameter;
		this.length = count;
		this.skip = skipped;
		this.lead = false;
		this.groupStart = afterGroupStart;
	}

	/// <summary>
	/// A text, character, binary or invalid run.
	/// </summary>
	public void Set(RtfTokenKind runKind, int count, int ch, bool skipped, bool leadPending)
	{
		this.kind = runKind;
		this.keyword = 0;
		this.value = ch;
		this.length = count;
		this.skip = skipped;
		this.lead = leadPending;
		this.groupStart = false;
	}

	/// <summary>
	/// A group start or end, a line break or the end of input.
	/// </summary>
	public void Set(RtfTokenKind runKind, int count, int ch)
	{
		this.Set(runKind, count, ch, false, false);
	}

	public void Clear()
	{
		this.Set(RtfTokenKind.Value0, 0, 0, false, false);
	}

	public RtfTokenKind GetKind()
	{
		return this.kind;
	}

	public int GetLength()
	{
		return this.length;
	}

	public int GetValue()
	{
		return this.value;
	}

	public short GetKeyword()
	{
		return this.keyword;
	}

	/// <summary>
	/// The run is skipped: it is the fallback of a \u character.
	/// </summary>
	public bool IsSkipped()
	{
		return this.skip;
	}

	/// <summary>
	/// The run holds bytes of the current code page: text, a \'xx character or NUL bytes.
	/// </summary>
	public bool IsCodePageText()
	{
		return this.kind == RtfTokenKind.j || this.kind == RtfTokenKind.e || this.kind == RtfTokenKind.l;
	}

	/// <summary>
	/// The run holds one Unicode character.
	/// </summary>
	public bool IsUnicodeChar()
	{
		return this.kind == RtfTokenKind.k;
	}

	public bool IsLeadPending()
	{
		return this.lead;
	}

	public bool IsAfterGroupStart()
	{
		return this.groupStart;
	}
}

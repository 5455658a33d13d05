/// <summary>
/// Compares the text of a link with its URL while the text arrives (the HTML to text writer): when
/// they are the same, the URL is not written again after the text.
/// </summary>
internal sealed class OutputBuffer : ITextSink
{
	private string url;

	private int matched;

	private bool active;

	/// <summary>
	/// Starts comparing with url.
	/// </summary>
	public void Start(string url)
	{
		this.url = url;
		this.matched = 0;
		this.active = true;
	}

	/// <summary>
	/// The text read so far still matches the URL.
	/// </summary>
	public bool IsMatching()
	{
		return this.active;
	}

	public void Reset()
	{
		this.url = null;
		this.matched = 0;
		this.active = false;
	}

	/// <summary>
	/// The whole text was the URL.
	/// </summary>
	public bool IsWholeUrl()
	{
		return this.active && this.url != null && this.matched == this.url.Length;
	}

	private void Match(char ch)
	{
		if (this.active && this.matched < this.url.Length && this.url[this.matched] == ch)
		{
			this.matched++;
			return;
		}
		this.active = false;
	}

	void ITextSink.Advance(int codePoint)
	{
		if (codePoint > 0xFFFF)
		{
			this.active = false;
			return;
		}
		this.Match((char)codePoint);
	}

	void ITextSink.AppendChars(char[] buffer, int offset, int count)
	{
		for (int i = 0; i < count && this.active; i++)
		{
			this.Match(buffer[offset + i]);
		}
	}

	bool ITextSink.Release()
	{
		return this.active;
	}
}

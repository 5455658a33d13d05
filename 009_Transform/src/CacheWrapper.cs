/// <summary>
/// Forwards every lookup and read to one EncapsulatedHtmlWriter, so all state lives in the core
/// and is shared by anything holding the same instance.
/// </summary>
internal class CacheWrapper : TagCallbackContext
{
	private EncapsulatedHtmlWriter core;

	public CacheWrapper(EncapsulatedHtmlWriter A_0)
	{
		this.core = A_0;
	}

	internal override Record GetRecord(int A_0)
	{
		return this.core.GetAttributeRecord(A_0);
	}

	internal override string GetText(int A_0)
	{
		return this.core.GetAttributeName(A_0);
	}

	internal override Slot GetEntry(int A_0)
	{
		return this.core.GetAttributeSlot(A_0);
	}

	internal override string GetLabel(int A_0)
	{
		return this.core.GetAttributeValue(A_0);
	}

	internal override string ReadName()
	{
		// Values above 6 are answered from the fixed HtmlNames table; values 6 and below are read
		// from the document stream.
		if ((byte)this.GetTagName() > 6)
		{
			ByteSource p2 = this.GetParts();
			if (p2.g())
			{
				return HtmlNames.Entries[(byte)this.GetTagName()].Name;
			}
			// Empty string means no name, not a failure.
			return string.Empty;
		}
		ByteSource p = this.GetParts();
		if (!p.h())
		{
			return string.Empty;
		}
		HtmlToken.ChunkReader f = this.core.CurrentToken.GetNameReader();
		// int.MaxValue puts no length cap on the name read.
		return f.GetText(int.MaxValue);
	}

	internal override int ReadChars(int A_0, char[] A_1, int A_2, int A_3)
	{
		return this.core.ReadAttributeValue(A_0, A_1, A_2, A_3);
	}

	internal override void SetFlags(int A_0, bool A_1, bool A_2)
	{
		this.core.WriteTagAttribute(A_0, A_1, A_2);
	}

	internal override void SetEnabled(bool A_0)
	{
		this.core.WriteCurrentTag(A_0);
	}
}

/// <summary>
/// Two cursor structs read a TokenScanner at its current position: TreeCursor reads EntryArray at
/// CurrentEntry, and NodeCursor reads FrameArray at CurrentFrame. Each getter indexes by the
/// position held in the scanner at the moment of the call, and neither cursor changes that
/// position. The only write is Apply. The accessor methods wrap the same scanner in new accessor
/// structs rather than copying data out.
/// </summary>
internal struct TreeCursor
{
	private TokenScanner scanner;

	internal TreeCursor(TokenScanner scanner)
	{
		this.scanner = scanner;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int Index()
	{
		return scanner.CurrentEntry;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsOpen()
	{
		return scanner.EntryArray[scanner.CurrentEntry].IsStringTag();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsClosed()
	{
		return scanner.EntryArray[scanner.CurrentEntry].IsCompound();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsMarked()
	{
		return scanner.EntryArray[scanner.CurrentEntry].IsMarked();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsReady()
	{
		return scanner.EntryArray[scanner.CurrentEntry].IsTerminal();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsDone()
	{
		return scanner.EntryArray[scanner.CurrentEntry].IsAttributeSet();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsEmpty()
	{
		return scanner.EntryArray[scanner.CurrentEntry].IsQuoted();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public NameRef Token()
	{
		return scanner.EntryArray[scanner.CurrentEntry].Name;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public char Character()
	{
		// The raw Padding value is cast to char, so it is read as a UTF-16 code unit.
		return (char)scanner.EntryArray[scanner.CurrentEntry].Padding;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsNotLeading()
	{
		// This is true when the current entry's value span is non-empty, which is the condition
		// under which Children has values to expose.
		return !scanner.EntryArray[scanner.CurrentEntry].ValueSpan.IsEmpty();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public TokenScanner.ValueAccessor Children()
	{
		return new TokenScanner.ValueAccessor(scanner);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsNotTrailing()
	{
		return !scanner.EntryArray[scanner.CurrentEntry].NameSpan.IsEmpty();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public TokenScanner.NameAccessor Siblings()
	{
		return new TokenScanner.NameAccessor(scanner);
	}

	/// <summary>
	/// Because SetAttributes is called on the array element itself, it acts on the stored entry in
	/// place, even if entries are structs.
	/// </summary>
	public void Apply(TokenScanner.EntryAttributes attributes)
	{
		scanner.EntryArray[scanner.CurrentEntry].SetAttributes(attributes);
	}
}
/// <summary>
/// NodeCursor mirrors TreeCursor for frames, reading FrameArray at CurrentFrame.
/// </summary>
internal struct NodeCursor
{
	private TokenScanner scanner;

	internal NodeCursor(TokenScanner scanner)
	{
		this.scanner = scanner;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int Index()
	{
		return scanner.CurrentFrame;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsPresent()
	{
		return scanner.FrameArray[scanner.CurrentFrame].IsActive();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public FrameTag Scope()
	{
		return scanner.FrameArray[scanner.CurrentFrame].Tag;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsNotBlocked()
	{
		return !scanner.FrameArray[scanner.CurrentFrame].NameSpan.IsEmpty();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public TokenScanner.PrimaryAccessor Left()
	{
		return new TokenScanner.PrimaryAccessor(scanner);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsNotTerminal()
	{
		return !scanner.FrameArray[scanner.CurrentFrame].ValueSpan.IsEmpty();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public TokenScanner.DetailAccessor Right()
	{
		return new TokenScanner.DetailAccessor(scanner);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public Annotation Expression()
	{
		return scanner.FrameArray[scanner.CurrentFrame].Info;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool HasNextSibling()
	{
		if (scanner.FrameArray[scanner.CurrentFrame].Extra != 0)
		{
			return false;
		}
		// This test runs before index CurrentFrame + 1 is read, so the read never reaches
		// FrameEnd.
		if (scanner.FrameEnd == scanner.CurrentFrame + 1)
		{
			return true;
		}
		return scanner.FrameArray[scanner.CurrentFrame + 1].Extra == FrameExtra.d;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public FrameExtra Kind()
	{
		return scanner.FrameArray[scanner.CurrentFrame].Extra;
	}
}

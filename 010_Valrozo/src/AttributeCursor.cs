/// <summary>
/// View of the current entry in an HtmlToken; a null state marks the end of the sequence.
/// </summary>
internal struct AttributeCursor
{
	/// <summary>
	/// The token whose Entries and CurrentIndex each accessor reads at call time. When it is null,
	/// any accessor that indexes Entries throws NullReferenceException, so check IsEnd first.
	/// </summary>
	private HtmlToken state;

	internal AttributeCursor(HtmlToken state)
	{
		this.state = state;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public bool IsEnd()
	{
		return state == null;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public int Index()
	{
		return state.CurrentIndex;
	}

	/// <summary>
	/// Kind returns the entry's Flags field and Category returns its Kind field. SetCategory writes
	/// that same Kind field.
	/// </summary>
	[global::System.Runtime.CompilerServices.SpecialName]
	public HtmlToken.EntryFlags Kind()
	{
		return state.Entries[state.CurrentIndex].Flags;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public HtmlToken.EntryKind Category()
	{
		return state.Entries[state.CurrentIndex].Kind;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public bool IsTerminal()
	{
		return state.Entries[state.CurrentIndex].IsTerminal();
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public bool IsOptional()
	{
		return state.Entries[state.CurrentIndex].IsOptional();
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public bool IsRepeated()
	{
		return state.Entries[state.CurrentIndex].IsRepeated();
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public bool IsLocked()
	{
		return state.Entries[state.CurrentIndex].IsLocked();
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public bool IsHidden()
	{
		return state.Entries[state.CurrentIndex].IsHidden();
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public bool IsSpecial()
	{
		return state.Entries[state.CurrentIndex].IsSpecial();
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public FrameTag Token()
	{
		return state.Entries[state.CurrentIndex].Name;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public char Symbol()
	{
		// Casts the stored QuoteChar value to char.
		return (char)state.Entries[state.CurrentIndex].QuoteChar;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public bool HasNoPrefix()
	{
		// True when the entry's NameCursor is not empty. HasNoSuffix applies the same test to
		// ValueCursor.
		return !state.Entries[state.CurrentIndex].NameCursor.IsEmpty();
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public HtmlToken.NodeWalker Walker()
	{
		// Walker and ReaderView are built from the whole token, not from a copy of the current
		// entry.
		return new HtmlToken.NodeWalker(state);
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public bool HasNoSuffix()
	{
		return !state.Entries[state.CurrentIndex].ValueCursor.IsEmpty();
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public HtmlToken.AttributeValue ReaderView()
	{
		return new HtmlToken.AttributeValue(state);
	}

	public void SetCategory(HtmlToken.EntryKind value)
	{
		// Writes into the token's entry in place, so other views over the same token see the
		// change.
		state.Entries[state.CurrentIndex].Kind = value;
	}
}

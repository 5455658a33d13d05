/*
 * Builds tag records inside a TokenScanner while tag text is scanned. Entries go into EntryArray
 * and frames into FrameArray, with EntryStart/EntryEnd and FrameStart/FrameEnd bounding the live
 * ones. Calls move the byte WriteState through the state constants: BeginTag or BeginElement opens
 * a tag, EnsureElementCapacity and EnsureAttributeCapacity start a slot, and the span methods end
 * spans at the scanner's current token end run. AddElement or NextAttribute then commit the slot,
 * and ParseTag and FinishTag close whatever is still open. Names in spans are resolved against
 * name tables grouped by hash.
 */
using System;

internal class ElementParser : ChunkWriter
{
	/// <summary>
	/// WriteState values. FinishTag treats every state at or above StateOpen as inside a tag, and
	/// Flush resets the scanner for any state at or above StateEnd.
	/// </summary>
	protected const byte StateOpen = 43;

	protected const byte StateTagName = 23;

	protected const byte StateEnd = 6;

	protected const byte StateAttrValueQuoted = 45;

	protected const byte StateAttrNameEnd = 47;

	protected const byte StateAttrValue = 27;

	protected const byte StateCloseTag = 25;

	protected const byte StateBogus = 20;

	protected const byte StateAttrQuote = 44;

	protected const byte StateAttrValueUnquoted = 46;

	protected const byte StateDoctype = 26;

	protected const byte StateComment = 24;

	/// <summary>
	/// The scanner is created here and read back through GetReader, so Tree and the base reader are
	/// one object. Compact mode ignores both limit arguments, starting with one slot per array and
	/// limits of 5. Otherwise both arrays start with 16 slots and grow up to the given limits.
	/// </summary>
	public ElementParser(char[] buffer, int elementLimit, int attributeLimit, int capacity, bool compact) : base(new TokenScanner(), buffer, capacity, compact)
	{
		this.Tree = (TokenScanner)base.GetReader();
		int num = 16;
		int num2 = 16;
		if (compact)
		{
			num = 1;
			num2 = 1;
			this.ElementLimit = 5;
			this.AttributeLimit = 5;
		}
		else
		{
			this.ElementLimit = elementLimit;
			this.AttributeLimit = attributeLimit;
		}
		this.Tree.EntryArray = new TokenScanner.EntryRecord[num];
		this.Tree.FrameArray = new TokenScanner.FrameRecord[num2];
	}

	public void Restart()
	{
		this.EnsureAttributeCapacity();
		this.OpenAttribute(0, 0);
	}

	public bool HasRoomForElements()
	{
		return this.Tree.EntryEnd - this.Tree.EntryStart < this.ElementLimit;
	}

	public bool HasRoomForAttributes()
	{
		return this.Tree.FrameEnd - this.Tree.FrameStart < this.AttributeLimit;
	}

	/// <summary>
	/// Closes the slot left open when a tag ends. An entry begun by EnsureElementCapacity
	/// (StateAttrQuote) is finished through StartAttribute, and one begun by EndTagName
	/// (StateAttrValueUnquoted) through EndAttributeName. Either path leaves a state that the next
	/// check commits with AddElement.
	/// </summary>
	public void ParseTag()
	{
		if (this.WriteState != StateBogus)
		{
			if (this.WriteState == StateAttrQuote)
			{
				this.Tree.EntryArray[this.Tree.EntryEnd].ValueSpan.EndRun = ((ParseSource)this.Tree).TokenRange.EndRun;
			}
			else if (this.WriteState == StateAttrValueUnquoted)
			{
				this.Tree.EntryArray[this.Tree.EntryEnd].NameSpan.EndRun = ((ParseSource)this.Tree).TokenRange.EndRun;
			}
		}
		if (this.WriteState == StateAttrQuote)
		{
			this.StartAttribute(0, 0);
		}
		else if (this.WriteState == StateAttrValueUnquoted)
		{
			this.EndAttributeName();
		}
		if (this.WriteState == StateAttrValueQuoted || this.WriteState == StateAttrNameEnd)
		{
			this.AddElement();
		}
		this.WriteState = StateOpen;
		this.Tree.State |= (TokenScanner.ScanState)6;
		this.Finished = true;
	}

	/// <summary>
	/// Commits the entry at EntryEnd and advances EntryEnd. The next slot is cleared only if it
	/// lies inside the array; when the array is full, EnsureElementCapacity grows it before that
	/// slot is used.
	/// </summary>
	public void AddElement()
	{
		this.Tree.EntryArray[this.Tree.EntryEnd].Flags |= (TokenScanner.EntryFlags)6;
		this.Tree.EntryEnd++;
		if (this.Tree.EntryEnd < this.Tree.EntryArray.Length)
		{
			this.Tree.EntryArray[this.Tree.EntryEnd].Flags = TokenScanner.EntryFlags.None;
			this.Tree.EntryArray[this.Tree.EntryEnd].Attributes = TokenScanner.EntryAttributes.Plain;
		}
		// Wrapped becomes Locked and Inline becomes Nested. Any other mode keeps its bits and
		// gains bit 128.
		if (this.Tree.Kind == TokenScanner.ValueMode.Wrapped)
		{
			this.Tree.Kind = TokenScanner.ValueMode.Locked;
		}
		else if (this.Tree.Kind == TokenScanner.ValueMode.Inline)
		{
			this.Tree.Kind = TokenScanner.ValueMode.Nested;
		}
		else
		{
			this.Tree.Kind |= (TokenScanner.ValueMode)128;
		}
		this.WriteState = StateOpen;
	}

	public void StartAttribute(int length, short group)
	{
		this.Tree.EntryArray[this.Tree.EntryEnd].ValueSpan.EndRun = ((ParseSource)this.Tree).TokenRange.EndRun;
		this.Tree.EntryArray[this.Tree.EntryEnd].Attributes |= (TokenScanner.EntryAttributes.Extent | TokenScanner.EntryAttributes.Tail);
		if (this.Tree.EntryArray[this.Tree.EntryEnd].IsStringTag())
		{
			this.Tree.EntryArray[this.Tree.EntryEnd].Name = this.ResolveElement(length, group, this.Tree.EntryArray[this.Tree.EntryEnd].ValueSpan);
		}
		this.WriteState = StateAttrValueQuoted;
	}

	public void EndAttributeName()
	{
		this.Tree.EntryArray[this.Tree.EntryEnd].NameSpan.EndRun = ((ParseSource)this.Tree).TokenRange.EndRun;
		this.Tree.EntryArray[this.Tree.EntryEnd].Attributes |= (TokenScanner.EntryAttributes.Reach | TokenScanner.EntryAttributes.Block);
		this.WriteState = StateAttrNameEnd;
	}

	/// <summary>
	/// Closes any open slot through ParseTag, then sets StateEnd and moves the reader cursor to the
	/// start of the token range. A later Flush therefore resets the scanner.
	/// </summary>
	public void FinishTag()
	{
		if (this.WriteState >= StateOpen)
		{
			this.ParseTag();
		}
		this.Finished = true;
		this.WriteState = StateEnd;
		this.Reader.ReadCursor.MoveToStart(this.Reader.TokenRange);
	}

	public void CloseAttribute()
	{
		this.Tree.FrameArray[this.Tree.FrameEnd].ValueSpan.EndRun = ((ParseSource)this.Tree).TokenRange.EndRun;
		this.WriteState = StateAttrValue;
	}

	public void OpenAttribute(int length, short group)
	{
		this.Tree.FrameArray[this.Tree.FrameEnd].NameSpan.EndRun = ((ParseSource)this.Tree).TokenRange.EndRun;
		this.Tree.FrameArray[this.Tree.FrameEnd].Tag = this.ResolveValue(length, group, this.Tree.FrameArray[this.Tree.FrameEnd].NameSpan);
		this.WriteState = StateCloseTag;
	}

	/// <summary>
	/// Commits the current frame. Unlike AddElement it prepares no next slot, so
	/// EnsureAttributeCapacity has to run before another frame is filled.
	/// </summary>
	public void NextAttribute()
	{
		this.Tree.FrameEnd++;
	}

	/// <summary>
	/// Walks the saved runs backward from just before TokenRange.EndRun to the nearest run with a
	/// nonzero origin. If that run's flags equal the given flags, it is rewritten as Origin.a with
	/// its other fields kept. Either way the search stops at that run.
	/// </summary>
	public void ReportAttribute(ElementFlags flags)
	{
		int index = this.Reader.TokenRange.EndRun;
		ParseSource.SavedToken token;
		do
		{
			index--;
			token = this.Reader.Runs[index];
			if ((uint)token.GetOrigin() != 0U)
			{
				if ((uint)flags == token.GetFlags())
				{
					this.Reader.Runs[index].Set(Origin.a, token.GetEncodingKind(), token.GetFlags(), token.GetLength(), token.GetValue());
				}
				return;
			}
		}
		while (index > 0);
	}

	/// <summary>
	/// The index byte for group gives the first table entry of that group, with 0 meaning none.
	/// Entries of one group lie next to each other, so the loop walks forward while Hash equals
	/// group. A match needs equal length and equal text at span.HeadOffset, and its table index is
	/// returned. Names longer than 26 skip the lookup and give NameRef.cz.
	/// </summary>
	public NameRef ResolveElement(int length, short group, ParseSource.BufferPosition span)
	{
		if (length <= 26)
		{
			int num = (byte)CssPropertyNames.Names.GetIndex()[(int)group];
			if (num > 0)
			{
				do
				{
					string name = CssPropertyNames.Names.GetEntries()[num].Name;
					if (name.Length == length && this.Reader.MatchText(span.HeadOffset, name, 0))
					{
						return (NameRef)num;
					}
					num++;
				}
				while (CssPropertyNames.Names.GetEntries()[num].Hash == group);
			}
		}
		return NameRef.cz;
	}

	public FrameTag ResolveValue(int length, short group, ParseSource.BufferPosition span)
	{
		if (length <= 14)
		{
			int num = (byte)HtmlNames.HashIndex[(int)group];
			if (num > 0)
			{
				do
				{
					string text = HtmlNames.Entries[num].Name;
					if (text.Length == length)
					{
						// A span over several runs is compared with MatchesFolded. A single-run
						// span compares its folded first character, then the rest through
						// MatchText from offset 1, which a one-character name skips.
						if (span.EndRun != span.HeadRun + 1)
						{
							if (this.Reader.MatchesFolded(ref span, text))
							{
								return (FrameTag)num;
							}
						}
						else if (text[0] == CharClass.Fold(this.Reader.Chars[span.HeadOffset]) && (length == 1 || this.Reader.MatchText(span.HeadOffset + 1, text, 1)))
						{
							return (FrameTag)num;
						}
					}
					num++;
				}
				while (HtmlNames.Entries[num].Hash == group);
			}
		}
		return FrameTag.fg;
	}

	public Node CastNode(Node node)
	{
		return (Node)base.SetReadMode((NodeBase)node);
	}

	public void MarkClosed()
	{
		this.Tree.EntryArray[this.Tree.EntryEnd].SetMarked(true);
	}

	/// <summary>
	/// An empty range needs no run and counts as success. False means EnsureCapacity(1) could not
	/// make room. Zero flags emit with Origin.a and any other flags with Origin.r.
	/// </summary>
	public bool TryAddFlag(ElementFlags flags, int start, int end)
	{
		if (end == start)
		{
			return true;
		}
		if (!this.EnsureCapacity(1))
		{
			return false;
		}
		this.Emit(((uint)flags == 0U) ? Origin.a : Origin.r, (EncodingKind)((flags == ElementFlags.ao) ? 134217728 : 805306368), (uint)flags, start, end, 0);
		return true;
	}

	public override void Flush()
	{
		if (this.WriteState >= StateEnd)
		{
			this.Tree.Reset();
		}
		base.Flush();
	}

	public void AppendChar(char value)
	{
		this.Tree.EntryArray[this.Tree.EntryEnd].SetQuoted(true);
		this.Tree.EntryArray[this.Tree.EntryEnd].Padding = (byte)value;
	}

	public void SetHandler(FrameExtra extra, bool previous)
	{
		int num = this.Tree.FrameEnd;
		if (previous)
		{
			num--;
		}
		this.Tree.FrameArray[num].Extra = extra;
	}

	public void BeginTag(int position)
	{
		this.WriteState = StateOpen;
		if ((byte)this.Tree.NodeKind == 0)
		{
			this.Tree.NodeKind = (NodeBase)5;
		}
		this.Tree.State = TokenScanner.ScanState.Named;
		this.Tree.Kind = TokenScanner.ValueMode.Empty;
		((ParseSource)this.Tree).TokenRange.HeadOffset = position;
		this.LastPosition = position;
	}

	/// <summary>
	/// A full array doubles until its length reaches half the limit, then jumps straight to
	/// ElementLimit. With a limit of 100, a 16-slot array grows to 32, then 64, then 100. The slot
	/// at EntryEnd is then reset, and its value span starts at the token end run and LastPosition.
	/// </summary>
	public void EnsureElementCapacity()
	{
		if (this.Tree.EntryEnd == this.Tree.EntryArray.Length)
		{
			int size;
			if (this.ElementLimit / 2 <= this.Tree.EntryArray.Length)
			{
				size = this.ElementLimit;
			}
			else
			{
				size = this.Tree.EntryArray.Length * 2;
			}
			TokenScanner.EntryRecord[] array = new TokenScanner.EntryRecord[size];
			Array.Copy(this.Tree.EntryArray, 0, array, 0, this.Tree.EntryEnd);
			this.Tree.EntryArray = array;
		}
		if ((byte)this.Tree.Kind == 0)
		{
			this.Tree.Kind = TokenScanner.ValueMode.Wrapped;
		}
		this.Tree.EntryArray[this.Tree.EntryEnd].Name = NameRef.cz;
		this.Tree.EntryArray[this.Tree.EntryEnd].Flags = TokenScanner.EntryFlags.Text;
		this.Tree.EntryArray[this.Tree.EntryEnd].Attributes = TokenScanner.EntryAttributes.Pair;
		this.Tree.EntryArray[this.Tree.EntryEnd].Padding = 0;
		this.Tree.EntryArray[this.Tree.EntryEnd].ValueSpan.Start(((ParseSource)this.Tree).TokenRange.EndRun, this.LastPosition);
		this.Tree.EntryArray[this.Tree.EntryEnd].NameSpan.Clear();
		this.WriteState = StateAttrQuote;
	}

	public void EndTagName()
	{
		this.Tree.EntryArray[this.Tree.EntryEnd].NameSpan.Start(((ParseSource)this.Tree).TokenRange.EndRun, this.LastPosition);
		this.Tree.EntryArray[this.Tree.EntryEnd].Attributes |= (TokenScanner.EntryAttributes.Reach | TokenScanner.EntryAttributes.Hop);
		this.WriteState = StateAttrValueUnquoted;
	}

	public void BeginElement(int position, Node node)
	{
		this.WriteState = StateTagName;
		this.Tree.NodeKind = (NodeBase)node;
		((ParseSource)this.Tree).TokenRange.HeadOffset = position;
		this.LastPosition = position;
	}

	public void SetAnnotation(Annotation annotation)
	{
		this.Tree.FrameArray[this.Tree.FrameEnd].ValueSpan.Start(((ParseSource)this.Tree).TokenRange.EndRun, this.LastPosition);
		this.Tree.FrameArray[this.Tree.FrameEnd].Info = annotation;
		this.WriteState = StateDoctype;
	}

	/// <summary>
	/// Uses the same growth rule for frames. In compact mode with limit 5 and one slot, 5 / 2 = 2
	/// is not at most 1, so the array becomes 2 slots and then 5.
	/// </summary>
	public void EnsureAttributeCapacity()
	{
		if (this.Tree.FrameEnd == this.Tree.FrameArray.Length)
		{
			int size;
			if (this.AttributeLimit / 2 <= this.Tree.FrameArray.Length)
			{
				size = this.AttributeLimit;
			}
			else
			{
				size = this.Tree.FrameArray.Length * 2;
			}
			TokenScanner.FrameRecord[] array = new TokenScanner.FrameRecord[size];
			Array.Copy(this.Tree.FrameArray, 0, array, 0, this.Tree.FrameEnd);
			this.Tree.FrameArray = array;
		}
		this.Tree.FrameArray[this.Tree.FrameEnd].Tag = FrameTag.fg;
		this.Tree.FrameArray[this.Tree.FrameEnd].NameSpan.Start(((ParseSource)this.Tree).TokenRange.EndRun, this.LastPosition);
		this.Tree.FrameArray[this.Tree.FrameEnd].ValueSpan.Clear();
		this.WriteState = StateComment;
	}

	public bool IsPending()
	{
		return this.WriteState >= 10 && this.WriteState != 10;
	}

	public new TokenScanner GetReader()
	{
		return this.Tree;
	}

	/// <summary>
	/// The scanner the base class also reads through; every record array and span written here
	/// lives in it.
	/// </summary>
	protected TokenScanner Tree;

	protected int ElementLimit;

	protected int AttributeLimit;
}

/*
 * Gives a lightweight view of one entry in a FormatTreeBuilder, identified by its index into the
 * builder's Entries. It reads that entry's kind, tag, flags, mask, items and node, and can change
 * its flags and mask. The Write and Transfer methods add properties to the builder's shared
 * Properties. String and array operands passed in by the caller get their reference count raised
 * first, while text and char slices are interned through the builder before being stored.
 */
using System;
using Valrozo.Documents.Transform;

internal struct ChannelHandle
{
	private FormatTreeBuilder writer;

	private int index;

	/// <summary>
	/// Sentinel built by the static constructor with a null writer and index -1; IsNull checks only
	/// the writer.
	/// </summary>
	public static readonly ChannelHandle Empty;

	internal ChannelHandle(FormatTreeBuilder A_0, int A_1)
	{
		this.writer = A_0;
		this.index = A_1;
	}

	public bool IsNull()
	{
		return this.writer == null;
	}

	public ElementKind Key()
	{
		if (!this.IsNull())
		{
			return this.writer.Entries[this.index].Kind;
		}
		// A null handle reports kind o, and in Value tag g, instead of reading Entries.
		return ElementKind.o;
	}

	public FrameTag Value()
	{
		if (!this.IsNull())
		{
			return this.writer.Entries[this.index].Tag;
		}
		return FrameTag.g;
	}

	public ChannelHandle Previous()
	{
		// From index 2 this yields index 1; from index 1 or below it yields Empty.
		if (this.index > 1)
		{
			return new ChannelHandle(this.writer, this.index - 1);
		}
		return ChannelHandle.Empty;
	}

	public ChannelHandle Next()
	{
		// The last entry, at Count - 1, has no successor, so Empty is returned there.
		if (this.index != this.writer.Count - 1)
		{
			return new ChannelHandle(this.writer, this.index + 1);
		}
		return ChannelHandle.Empty;
	}

	public PairBitSet Attributes()
	{
		return this.writer.Entries[this.index].Flags;
	}

	public void SetAttributes(PairBitSet A_0)
	{
		this.writer.Entries[this.index].Flags = A_0;
	}

	public Constraint Metadata()
	{
		return this.writer.Entries[this.index].Mask;
	}

	public void SetMetadata(Constraint A_0)
	{
		this.writer.Entries[this.index].Mask = A_0;
	}

	public CharRange[] Items()
	{
		return this.writer.Entries[this.index].Items;
	}

	public FormatNode Span()
	{
		return new FormatNode(this.writer.Store, this.writer.Entries[this.index].Node);
	}

	public void WriteValue(RtfCommandKind A_0, Opcode A_1, Operand A_2)
	{
		// String and multi operands are shared references, so their count is raised before the
		// property list holds the operand as well.
		if (A_2.IsString())
		{
			this.writer.GetStringRef(A_2).AddRef();
		}
		else if (A_2.IsMulti())
		{
			this.writer.GetArrayRef(A_2).AddRef();
		}
		this.writer.Properties.Add((byte)A_0, A_1, A_2);
	}

	public void WriteDescriptor(RtfCommandKind A_0, Opcode A_1, StringRef A_2)
	{
		A_2.AddRef();
		this.writer.Properties.Add((byte)A_0, A_1, A_2.ToNode());
	}

	public void WriteString(RtfCommandKind A_0, Opcode A_1, string A_2)
	{
		// The text is interned and its node form is stored; unlike WriteDescriptor, no AddRef is
		// called on the result here.
		StringRef er = this.writer.InternString(false, A_2);
		this.writer.Properties.Add((byte)A_0, A_1, er.ToNode());
	}

	public void WriteSlice(RtfCommandKind A_0, Opcode A_1, CharSegment A_2)
	{
		StringRef er = this.writer.InternChars(false, A_2);
		this.writer.Properties.Add((byte)A_0, A_1, er.ToNode());
	}

	public void WriteChars(RtfCommandKind A_0, Opcode A_1, char[] A_2, int A_3, int A_4)
	{
		StringRef er = this.writer.InternChars(false, new CharSegment(A_2, A_3, A_4));
		this.writer.Properties.Add((byte)A_0, A_1, er.ToNode());
	}

	public void WriteFormat(RtfCommandKind A_0, Opcode A_1, ArrayRef A_2)
	{
		A_2.AddRef();
		this.writer.Properties.Add((byte)A_0, A_1, A_2.AsNode());
	}

	public void WriteOut(RtfCommandKind A_0, Opcode A_1, out NodeWriter A_2)
	{
		// The list is created and registered as a property first; the caller fills it afterwards
		// through the returned NodeWriter.
		ArrayRef co = this.writer.CreateList(false, out A_2);
		this.writer.Properties.Add((byte)A_0, A_1, co.AsNode());
	}

	/// <summary>
	/// Applies a stored style at precedence A_0.
	/// </summary>
	public void ApplyStyle(int A_0, int A_1)
	{
		// Passes both values unchanged to Properties.Transfer, the same call WriteRef makes with a
		// slot cursor's index.
		this.writer.Properties.Transfer(A_0, A_1);
	}

	public void WriteRef(int A_0, SlotCursor A_1)
	{
		this.writer.Properties.Transfer(A_0, A_1.Index());
	}

	static ChannelHandle()
	{
		ChannelHandle.Empty = new ChannelHandle(null, -1);
	}
}

/*
 * Formula token that refers to a defined name through a one-based index into the document's name
 * list. It is built from a row index, from a name looked up in the document (or first in the
 * worksheet's collection from GetThemeColors), or read from a binary buffer. It serializes as five
 * bytes with the index after the first byte. When a parser gives access to the document, it
 * formats as that name's display name.
 */
using System;
using System.Drawing;
using System.Globalization;

internal class ElementReference : FormulaToken, IRowFormatter
{
	/// <summary>
	/// One-based: the name at position 0 is stored as 1, and 0 means unset, which both format
	/// methods reject.
	/// </summary>
	private ushort nameIndex;

	/// <summary>
	/// Returns one descriptor for each of the three name token variants, in NameValue, Name,
	/// NameArray order.
	/// </summary>
	internal static CellDescriptor[] GetVariants()
	{
		CellDescriptor[] descriptors = new CellDescriptor[3];
		descriptors[0] = new CellDescriptor(TokenKind3.NameValue);
		descriptors[1] = new CellDescriptor(TokenKind3.Name);
		descriptors[2] = new CellDescriptor(TokenKind3.NameArray);
		return descriptors;
	}

	public ElementReference()
	{
	}

	/// <summary>
	/// Stores the index one-based, so rowIndex 4 stores 5.
	/// </summary>
	public ElementReference(int rowIndex)
	{
		this.nameIndex = (ushort)(rowIndex + 1);
	}

	public ElementReference(string cellContents, Document2 address)
	{
		CellFormula row;
		row = address.GetNames().GetByKey(cellContents);
		if (row == null)
		{
			throw new ArgumentNullException(string.Concat("Name '", cellContents, "' not found."));
		}
		this.nameIndex = (ushort)(row.GetIndex() + 1);
	}

	public ElementReference(BinaryAccessor rowWriter, int offset1, SerializationContext properties) : base(rowWriter, offset1, properties)
	{
	}

	/// <summary>
	/// The worksheet's collection is searched before the document's names, so a name there takes
	/// precedence over a document name with the same key.
	/// </summary>
	public ElementReference(string cellContents, Document2 structure, Worksheet context)
	{
		CellFormula nam;
		if (context.GetThemeColors().ContainsName(cellContents))
		{
			nam = context.GetThemeColors().d(cellContents);
		}
		else if (structure.GetNames().GetByKey(cellContents) != null)
		{
			nam = structure.GetNames().GetByKey(cellContents);
		}
		else
		{
			throw new ArgumentException(string.Concat("Name '", cellContents, "' not found."), cellContents);
		}
		this.nameIndex = (ushort)(nam.GetIndex() + 1);
	}

	/// <summary>
	/// Converts back to the zero-based position to fetch the name and returns its range; the sheet
	/// argument is not used.
	/// </summary>
	public CellRange Resolve(Document2 metadata, Worksheet sheet)
	{
		CellFormula nam;
		if (metadata == null)
		{
			throw new ArgumentNullException("metadata");
		}
		nam = metadata.GetNames().NotifyEntries(this.Index - 1);
		return nam.GetRange();
	}

	public Rectangle GetBounds()
	{
		throw new NotSupportedException();
	}

	/// <summary>
	/// Fixed at five bytes; Read relies on this when it advances the offset.
	/// </summary>
	public override int GetSize(SerializationContext context)
	{
		return 5;
	}

	/// <summary>
	/// Maps 1, 2 and 3 to Name, NameValue and NameArray, which is a different order from
	/// GetVariants; any other code throws.
	/// </summary>
	public static TokenKind3 FromCode(int stackIndex)
	{
		switch (stackIndex)
		{
			case 1:
				return TokenKind3.Name;
			case 2:
				return TokenKind3.NameValue;
			case 3:
				return TokenKind3.NameArray;
		}
		throw new ArgumentOutOfRangeException("stackIndex");
	}

	public override void Read(BinaryAccessor reader, ref int offset, SerializationContext context)
	{
		// Reads the two-byte index at offset, then advances by the size minus one, which is four.
		this.nameIndex = reader.ReadUInt16(offset);
		offset = offset + (this.GetSize(context) - 1);
	}

	public override byte[] Serialize(SerializationContext context)
	{
		byte[] numArray = base.Serialize(context);
		// Writes the index into bytes 1 and 2 of the base buffer, in the machine byte order that
		// BitConverter uses.
		BitConverter.GetBytes(this.nameIndex).CopyTo(numArray, 1);
		return numArray;
	}

	public override string GetText()
	{
		return string.Concat("Name[", this.nameIndex.ToString(), "]");
	}

	public override string FormatText(ExcelReferenceParser parser, int row, int column, bool flag)
	{
		if (parser == null)
		{
			return this.ToString();
		}
		// Both bounds are checked before the lookup: an index past the name count, or zero,
		// throws.
		if (parser.GetDocument().GetNames().Count <= this.nameIndex - 1)
		{
			throw new InvalidStateException();
		}
		if (this.nameIndex < 1)
		{
			throw new InvalidStateException();
		}
		return parser.GetDocument().GetNames().NotifyEntries(this.nameIndex - 1).GetDisplayName();
	}

	public override string FormatTextCulture(ExcelReferenceParser parser, int row, int column, bool flag, NumberFormatInfo formatInfo, bool useCulture)
	{
		ItemCollection names;
		if (parser == null)
		{
			return this.ToString();
		}
		names = parser.GetDocument().GetNames();
		if (names.Count <= this.nameIndex - 1)
		{
			throw new InvalidStateException();
		}
		if (this.nameIndex < 1)
		{
			throw new InvalidStateException();
		}
		return names.NotifyEntries(this.nameIndex - 1).GetDisplayName();
	}

	public ushort Index
	{
		get
		{
			return this.nameIndex;
		}
		set
		{
			this.nameIndex = value;
		}
	}
}

using System;

/// <summary>
/// External name token (ptgNameX): the EXTERNSHEET index of the workbook the name belongs to, then the
/// 1-based index of the name in that workbook's names (2 bytes, 2 reserved).
/// </summary>
internal class Segment : FormulaToken
{
	private ushort sheetId;

	private ushort nameIndex;

	internal static CellDescriptor[] a()
	{
		return new CellDescriptor[] { new CellDescriptor(TokenKind3.NameX), new CellDescriptor(TokenKind3.NameXValue), new CellDescriptor(TokenKind3.NameXArray) };
	}

	public Segment()
	{
	}

	public Segment(int sheetId, int nameIndex)
	{
		this.SetKind(TokenKind3.NameX);
		this.sheetId = (ushort)sheetId;
		this.nameIndex = (ushort)nameIndex;
	}

	/// <summary>An add-in function name of the workbook: the name is registered as an external one.</summary>
	public Segment(string name, Document2 document)
	{
		this.SetKind(TokenKind3.NameX);
		int index;
		int count;
		if (!document.GetParser().a(name, document, out index, out count))
		{
			throw new ArgumentException(name);
		}
		this.sheetId = (ushort)index;
		this.nameIndex = (ushort)count;
	}

	public Segment(BinaryAccessor data, int offset, SerializationContext context)
		: base(data, offset, context)
	{
	}

	public override int GetSize(SerializationContext context)
	{
		return 7;
	}

	public override void Read(BinaryAccessor data, ref int offset, SerializationContext context)
	{
		this.sheetId = data.ReadUInt16(offset);
		this.nameIndex = data.ReadUInt16(offset + 2);
		offset += 6;
	}

	public override byte[] Serialize(SerializationContext context)
	{
		byte[] bytes = base.Serialize(context);
		BitConverter.GetBytes(this.sheetId).CopyTo(bytes, 1);
		BitConverter.GetBytes(this.nameIndex).CopyTo(bytes, 3);
		return bytes;
	}

	/// <summary>The name, looked up through the EXTERNSHEET entry and its SUPBOOK.</summary>
	public override string FormatText(ExcelReferenceParser parser, int row, int column, bool r1c1)
	{
		Document2 document = parser == null ? null : parser.GetDocument();
		if (document != null)
		{
			RecordTable.Record[] references = document.e4().Records();
			if (references != null && this.sheetId < references.Length)
			{
				CacheNode node = document.GetSupBooks()[references[this.sheetId].Major()];
				ItemCollection4 names = node == null ? null : node.GetNames();
				if (names != null && this.nameIndex >= 1 && this.nameIndex <= names.Count)
				{
					return names[this.nameIndex - 1].GetTargetProxy();
				}
			}
		}
		return this.nameIndex.ToString();
	}

	public ushort GetSheetId()
	{
		return this.sheetId;
	}

	public void SetSheetId(ushort value)
	{
		this.sheetId = value;
	}

	public ushort SheetIndex() { return this.GetSheetId(); }
	public int gf() { return this.GetSheetId(); }

	public ushort GetRow()
	{
		return this.nameIndex;
	}

	public ushort Row() { return this.GetRow(); }
	public int d() { return this.GetRow(); }

	public void SetColumn(ushort value)
	{
		this.nameIndex = value;
	}

	public void b(ushort value) { this.SetColumn(value); }
}

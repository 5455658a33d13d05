using System.Collections;
using System.IO;

/// <summary>
/// The page setup of a sheet (<see cref="PageSetup"/>) with the records of a worksheet's print and outline options
/// that stand before it in the sheet's substream ([MS-XLS] 2.1.7.20.5): PRINTHEADERS, PRINTGRIDLINES, GRIDSET, GUTS,
/// DEFAULTROWHEIGHT, WSBOOL and the page breaks. A chart sheet writes none of them.
/// </summary>
internal partial class CellBuilder : PageSetup
{
	private WordRecord printHeaders;
	private IndexRecord printGridlines;
	private WordRecord2 gridSet;
	private QuadWordRecord guts;
	private WordPairRecord defaultRowHeight;
	private WsBoolRecord options;
	private RangeTableRecord columnBreaks;

	public CellBuilder(OwnerContext owner, object target)
		: base(owner, target)
	{
		this.printHeaders = (WordRecord)RecordFactory2.Create((RecordKind2)0x002A);
		this.printGridlines = (IndexRecord)RecordFactory2.Create((RecordKind2)0x002B);
		this.gridSet = (WordRecord2)RecordFactory2.Create((RecordKind2)0x0082);
		this.gridSet.Value(1);
		this.guts = (QuadWordRecord)RecordFactory2.Create((RecordKind2)0x0080);
		this.defaultRowHeight = (WordPairRecord)RecordFactory2.Create((RecordKind2)0x0225);
		this.options = (WsBoolRecord)RecordFactory2.Create((RecordKind2)0x0081);
	}

	/// <summary>The page setup read from a sheet's kept records, from <paramref name="index"/> on.</summary>
	public CellBuilder(OwnerContext owner, object target, IList records, int index)
		: this(owner, target)
	{
		this.FindItemBefore(records, index);
	}

	internal override bool ApplyItem(RecordBase2 item)
	{
		switch ((int)item.GetKind())
		{
			case 0x002A:
				this.printHeaders = (WordRecord)item;
				return true;
			case 0x002B:
				this.printGridlines = (IndexRecord)item;
				return true;
			case 0x0082:
				this.gridSet = (WordRecord2)item;
				return true;
			case 0x0080:
				this.guts = (QuadWordRecord)item;
				return true;
			case 0x0225:
				this.defaultRowHeight = (WordPairRecord)item;
				return true;
			case 0x0081:
				this.options = (WsBoolRecord)item;
				return true;
			case 0x001B:
				this.GetItems().LoadFrom((RangeListRecord)item);
				return true;
			case 0x001A:
				this.columnBreaks = (RangeTableRecord)item;
				for (int i = 0; this.ai() != null && i < this.columnBreaks.Entries().Length; i++)
				{
					this.b6().Add(new CellRangeObject(this.Owner(), this.ai(), this.columnBreaks.Entries()[i]));
				}
				return true;
		}
		return base.ApplyItem(item);
	}

	/// <summary>The records of a worksheet before its page setup, in their order.</summary>
	private IList SheetRecords()
	{
		ArrayList records = new ArrayList();
		if (this.ai() == null)
		{
			return records;
		}
		records.Add(this.printHeaders);
		records.Add(this.printGridlines);
		records.Add(this.gridSet);
		records.Add(this.guts);
		records.Add(this.defaultRowHeight);
		records.Add(this.options);
		return records;
	}

	internal override int WriteTo(BinaryWriter writer, BinaryAccessor buffer, IStreamWriter cipher, int position)
	{
		int result = 0;
		foreach (RecordBase2 record in this.SheetRecords())
		{
			result += record.WriteTo(writer, buffer, cipher, position + result);
		}
		if (this.ai() != null && this.GetItems().Count > 0)
		{
			result += this.GetItems().WriteTo(writer, buffer, cipher, position + result);
		}
		if (this.ai() != null && this.ColumnBreaks() != null)
		{
			result += this.ColumnBreaks().WriteTo(writer, buffer, cipher, position + result);
		}
		return result;
	}

	public override int SetContext(SerializationContext context)
	{
		int result = base.SetContext(context);
		foreach (RecordBase2 record in this.SheetRecords())
		{
			result += record.GetSize(context) + 4;
		}
		if (this.ai() != null && this.GetItems().Count > 0)
		{
			result += this.GetItems().SetContext(context) + 4;
		}
		if (this.ai() != null && this.ColumnBreaks() != null)
		{
			result += this.ColumnBreaks().GetSize(context) + 4;
		}
		return result;
	}

	internal override void WriteExtras(ItemCollection2 items)
	{
		foreach (RecordBase2 record in this.SheetRecords())
		{
			items.AddItem(record);
		}
		if (this.ai() != null && this.GetItems().Count > 0)
		{
			this.GetItems().SaveTo(items);
		}
		if (this.ai() != null && this.ColumnBreaks() != null)
		{
			items.AddItem(this.ColumnBreaks());
		}
	}

	/// <summary>VERTICALPAGEBREAKS: the breaks of the sheet's list (read ones and added ones), or the record as read.</summary>
	private RangeTableRecord ColumnBreaks()
	{
		PageBreakList list = this.b6();
		if (list.Count == 0)
		{
			return this.columnBreaks;
		}
		RangeTableRecord.RangeEntry[] entries = new RangeTableRecord.RangeEntry[list.Count];
		for (int i = 0; i < entries.Length; i++)
		{
			entries[i] = list.a(i).Anchor;
		}
		this.columnBreaks = this.columnBreaks ?? (RangeTableRecord)RecordFactory2.Create(0x001A);
		this.columnBreaks.Entries(entries);
		return this.columnBreaks;
	}

	/// <summary>A copy for another sheet.</summary>
	internal CellBuilder CloneFor(object sheet)
	{
		CellBuilder copy = (CellBuilder)this.MemberwiseClone();
		copy.SetTarget(sheet);
		copy.GetTargetProxy();
		copy.PrintOptions = (ConfigRecord)this.PrintOptions.Clone();
		copy.HeaderTexts = (string[])this.HeaderTexts.Clone();
		copy.FooterTexts = (string[])this.FooterTexts.Clone();
		copy.printHeaders = (WordRecord)this.printHeaders.Clone();
		copy.printGridlines = (IndexRecord)this.printGridlines.Clone();
		copy.gridSet = (WordRecord2)this.gridSet.Clone();
		copy.guts = (QuadWordRecord)this.guts.Clone();
		copy.defaultRowHeight = (WordPairRecord)this.defaultRowHeight.Clone();
		copy.options = (WsBoolRecord)this.options.Clone();
		return copy;
	}

	internal CellBuilder a(object sheet) { return this.CloneFor(sheet); }

	#region Default row height (DEFAULTROWHEIGHT)

	/// <summary>The default row height, in twips.</summary>
	internal int GetCurrentIndex()
	{
		return this.defaultRowHeight.GetSecondWord();
	}

	internal void SetCurrentIndex(int value)
	{
		this.defaultRowHeight.SetSecondWord((ushort)value);
	}

	/// <summary>Whether the default row height was set apart from the default font (fUnsynced).</summary>
	internal void SetIndexDirty(bool value)
	{
		ushort flags = this.defaultRowHeight.GetFirstWord();
		this.defaultRowHeight.SetFirstWord(value ? (ushort)(flags | 1) : (ushort)(flags & ~1));
	}

	#endregion

	#region Options (WSBOOL, PRINTGRIDLINES)

	internal bool SummaryRowsBelow()
	{
		return this.options.GetOption(6);
	}

	internal bool SummaryColumnsRight()
	{
		return this.options.GetOption(7);
	}

	internal bool FitsToPage()
	{
		return this.options.GetOption(8);
	}

	internal bool PrintsGridLines()
	{
		return this.printGridlines.Value() != 0;
	}

	internal void SetGridlines(bool value)
	{
		this.printGridlines.Value(value ? (ushort)1 : (ushort)0);
		this.NotifyChanged();
	}

	#endregion

	#region Printing (SETUP)

	/// <summary>The number of pages across and down that the sheet is fitted to (iFitWidth, iFitHeight).</summary>
	internal int GetFitWidth()
	{
		return this.PrintOptions.Word6;
	}

	internal void SetFitWidth(int value)
	{
		this.PrintOptions.Word6 = (ushort)value;
		this.NotifyChanged();
	}

	internal int GetFitHeight()
	{
		return this.PrintOptions.Word8;
	}

	internal void SetFitHeight(int value)
	{
		this.PrintOptions.Word8 = (ushort)value;
		this.NotifyChanged();
	}

	/// <summary>Draft quality (fDraft).</summary>
	internal bool IsDraft()
	{
		return this.PrintOptions.Flag4;
	}

	/// <summary>Black and white (fNoColor).</summary>
	internal void SetBlackAndWhite(bool value)
	{
		this.PrintOptions.Flag3 = value;
		this.NotifyChanged();
	}

	#endregion
}

/*
 * Models one section as three record parts: a StyleSettings record, a list of item records and a
 * ControlHeader. Kind, Mode and Title are read through the settings, Number through the header,
 * and Name translates Number through the document's number-format table. ReadItems fills these
 * parts from a flat record list, and WriteTo emits them in that same order. Convert returns a copy
 * whose record parts are replaced.
 */
using System;
using System.Collections;

internal class Section : IValueConverter, ISectionState
{
	private ArrayList items;

	private bool isDirty;

	private Document2 document;

	private PageInfo pageInfo;

	private StyleSettings settings;

	private ControlHeader header;

	internal Section(Document2 document) : base()
	{
		this.items = new ArrayList();
		// Default settings and header records are created before the document check, so every
		// constructed section has both, even when ReadItems never replaces them.
		this.settings = (StyleSettings)RecordFactory2.Create(RecordKind2.ei);
		this.header = (ControlHeader)RecordFactory2.Create(RecordKind2.ej);
		if (document == null)
		{
			string str = Module.Decode("<\ufe2b\ufe28\uff2f\uff32\ufe30\ufe28º»¿ü¸v", 13);
			throw new ArgumentNullException(str);
		}
		else
		{
			this.document = document;
			this.Mode = CellFlags2.Strike;
			return;
		}
	}

	public Section(Document2 document, PageInfo pageInfo) : this(document)
	{
		// Copies two values from pageInfo into the settings record, narrowing the second to
		// ushort. pageInfo must not be null.
		this.settings.a(pageInfo.h());
		this.settings.b((ushort)pageInfo.i());
		this.pageInfo = pageInfo;
	}

	public object Convert(object value)
	{
		// MemberwiseClone leaves document and pageInfo shared with the original. Only settings,
		// header and items are replaced, through DeepCopyHelper.
		Section copy = (Section)this.MemberwiseClone();
		copy.settings = (StyleSettings)DeepCopyHelper.CloneOrNull((ICloneable)this.settings);
		copy.header = (ControlHeader)DeepCopyHelper.CloneOrNull((ICloneable)this.header);
		copy.items = DeepCopyHelper.DeepCloneArrayList(this.items);
		return copy;
	}

	/// <summary>
	/// Consumes records starting at index and returns the index of the first record it did not
	/// take. Example: index 3 with a settings count of 2 reads settings at 3 and items at 4 and 5.
	/// It returns 7 if record 6 is a header, else 6.
	/// </summary>
	public int ReadItems(IList records, int index)
	{
		if (records == null)
		{
			throw new ArgumentNullException(Module.Decode("<\ufe2b\ufe28\uff2f\uff32\ufe30\ufe28º»¿ü¸v", 9));
		}
		if (index < 0 || index > records.Count - 1)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("<\ufe2b\ufe28\uff2f\uff32\ufe30\ufe28º»¿ü¸v", 9), index, Module.Decode("<\ufe2b\ufe28\uff2f\uff32\ufe30\ufe28º»¿ü¸v", 9));
		}
		RecordBase2 record = (RecordBase2)records[index];
		record.b(RecordKind2.ei);
		this.settings = (StyleSettings)record;
		index++;
		int count = this.settings.g();
		for (int i = 0; i < count; i++)
		{
			record = (RecordBase2)records[index];
			record.b(RecordKind2.ek);
			this.items.Add(record);
			index++;
		}
		// The header is optional. When the next record is not of kind ej, the constructor's
		// default header is kept and index does not advance.
		record = (RecordBase2)records[index];
		if (record.ek() == RecordKind2.ej)
		{
			this.header = (ControlHeader)record;
			index++;
		}
		return index;
	}

	public void WriteTo(ItemCollection2 target)
	{
		if (target == null)
		{
			string str = Module.Decode("<\ufe2b\ufe28\uff2f\uff32\ufe30\ufe28º»¿ü¸v", 13);
			throw new ArgumentNullException(str);
		}
		// Writes settings, then items, then header, which is the order ReadItems consumes them in.
		target.AddItem(this.settings);
		target.CopyFromList(this.items);
		target.AddItem(this.header);
	}

	public TextAlign Kind
	{
		get
		{
			return this.settings.b();
		}
		set
		{
			this.settings.a(value);
		}
	}

	public PageInfo PageInfo
	{
		get
		{
			return this.pageInfo;
		}
	}

	public bool IsDirty
	{
		get
		{
			return this.isDirty;
		}
		set
		{
			this.isDirty = value;
		}
	}

	public string Title
	{
		get
		{
			return this.settings.h();
		}
	}

	public string Name
	{
		get
		{
			// Looks up the number-format entry for Number. A missing entry yields null instead of
			// an exception.
			SymbolEntry entry = this.document.GetNumberFormats().a(this.Number);
			string result;
			if (entry == null)
			{
				result = null;
			}
			else
			{
				result = entry.Key();
			}
			return result;
		}
		set
		{
			// Stores value's position in the number-format table. A negative result from IndexOf
			// makes the Number setter throw.
			this.Number = this.document.GetNumberFormats().IndexOf(value);
		}
	}

	public int Number
	{
		get
		{
			return this.header.GetOffset10();
		}
		set
		{
			// Number is kept as a ushort in the header, so negative values are rejected before the
			// cast.
			if (value < 0)
			{
				string str = Module.Decode("<\ufe2b\ufe28\uff2f\uff32\ufe30\ufe28º»¿ü¸v", 14);
				throw new ArgumentOutOfRangeException(str);
			}
			else
			{
				this.header.SetOffset10((ushort)value);
				return;
			}
		}
	}

	public CellFlags2 Mode
	{
		get
		{
			return this.settings.a();
		}
		set
		{
			this.settings.a(value);
		}
	}
}

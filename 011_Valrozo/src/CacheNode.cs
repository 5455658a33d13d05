using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// A workbook that formulas refer to (SUPBOOK, [MS-XLS] 2.4.271): the own workbook, an add-in, or an external
/// file with its sheet names and the names defined in it (EXTERNNAME). The records that follow a SUPBOOK and
/// hold cached values (XCT, CRN) are kept as they were read.
/// </summary>
internal class CacheNode : ProxyWrapper, IValueConverter
{
	/// <summary>The sheet names of an external workbook.</summary>
	internal class SheetNames : List<string>
	{
		internal int a(string name)
		{
			return this.IndexOf(name);
		}

		internal void b(string name)
		{
			if (!this.Contains(name))
			{
				this.Add(name);
			}
		}
	}

	private int index;
	private string fileName;
	private bool selfReference;
	private bool unnamed;
	private int sheetCount;
	private SheetNames sheetNames = new SheetNames();
	private ItemCollection4 names;
	private ArrayList cachedRecords = new ArrayList();

	internal CacheNode(OwnerContext owner, ColumnCollection parent)
		: base(owner, parent)
	{
		this.names = new ItemCollection4(owner, this);
	}

	public object Convert(object parent)
	{
		CacheNode copy = new CacheNode(this.Owner(), (ColumnCollection)parent);
		copy.fileName = this.fileName;
		copy.selfReference = this.selfReference;
		copy.unnamed = this.unnamed;
		copy.sheetCount = this.sheetCount;
		copy.sheetNames.AddRange(this.sheetNames);
		copy.names = (ItemCollection4)this.names.Convert(copy);
		copy.cachedRecords = DeepCopyHelper.TransformArrayList(this.cachedRecords, copy);
		return copy;
	}

	internal int ItemCount() { return this.index; }
	internal int ac() { return this.index; }

	internal void SetIndex(int value)
	{
		this.index = value;
	}

	internal string GetFileName() { return this.fileName; }
	internal string ae() { return this.fileName; }

	internal void SetFileName(string value)
	{
		this.fileName = value;
	}

	internal string GetShortName()
	{
		return this.fileName == null ? null : Path.GetFileName(this.fileName);
	}

	internal bool IsSelfReference() { return this.selfReference; }
	internal bool aa() { return this.selfReference; }

	internal void SetSelfReference(bool value)
	{
		this.selfReference = value;
	}

	/// <summary>Marks the reference as one to a workbook not yet saved under a name.</summary>
	internal void a(bool value)
	{
		this.unnamed = value;
	}

	/// <summary>Whether the workbook is a file of its own (neither the own workbook nor an add-in).</summary>
	internal bool IsExternal()
	{
		return !this.selfReference && this.sheetCount > 0;
	}

	internal bool q() { return !this.selfReference; }

	internal int GetSheetCount() { return this.sheetCount; }

	internal void SetSheetCount(int value)
	{
		this.sheetCount = value;
	}

	internal void SetSheetCount(ushort value)
	{
		this.sheetCount = value;
	}

	internal SheetNames ag() { return this.sheetNames; }

	internal void SetSheetNames(List<string> value)
	{
		this.sheetNames.Clear();
		if (value != null)
		{
			this.sheetNames.AddRange(value);
		}
	}

	internal void SetDefinedNames(string[] value)
	{
		if (value == null)
		{
			return;
		}
		for (int i = 0; i < value.Length; i++)
		{
			this.names.RegisterName(value[i]);
		}
	}

	internal ItemCollection4 GetNames() { return this.names; }

	/// <summary>The sheet of this workbook that a sheet index of a formula names (0-based).</summary>
	internal int a(int sheet)
	{
		return this.selfReference || sheet < this.sheetNames.Count ? sheet : -1;
	}

	private StringTableSection CreateRecord()
	{
		StringTableSection record = (StringTableSection)RecordFactory2.Create(RecordKind2.Code430);
		record.SetCount((ushort)this.sheetCount);
		if (this.selfReference)
		{
			record.SetFinalized(true);
		}
		else if (this.sheetCount == 0 && this.sheetNames.Count == 0)
		{
			record.SetDirty(true);
		}
		else
		{
			record.SetSourceName(this.fileName ?? string.Empty);
			record.SetStrings(new List<string>(this.sheetNames));
		}
		return record;
	}

	private void Take(StringTableSection record)
	{
		this.sheetCount = record.GetCount();
		this.selfReference = record.IsFinalized();
		if (!this.selfReference && !record.IsDirty())
		{
			this.fileName = record.GetSourceName();
			this.SetSheetNames(record.GetStrings());
		}
	}

	private void TakeFollowing(RecordBase2 record)
	{
		if (record.GetKind() == RecordKind2.Code35)
		{
			this.names.Add((RecordPacket)record);
		}
		else
		{
			this.cachedRecords.Add(record);
		}
	}

	private static bool Follows(RecordKind2 kind)
	{
		return kind == RecordKind2.Code35 || kind == RecordKind2.Code89 || kind == RecordKind2.Code90;
	}

	/// <summary>Reads a SUPBOOK and the records that follow it from a record list; returns the index after them.</summary>
	internal int Load(RecordBase2[] records, int start)
	{
		this.Take((StringTableSection)records[start]);
		start++;
		while (start < records.Length && CacheNode.Follows(records[start].GetKind()))
		{
			this.TakeFollowing(records[start]);
			start++;
		}
		return start;
	}

	/// <summary>Reads a SUPBOOK and the records that follow it from a record stream.</summary>
	internal void Load(RecordReader reader, IBlockWriter writer)
	{
		this.Take((StringTableSection)reader.ReadEntryWith(writer));
		while (CacheNode.Follows(reader.PeekRecord()))
		{
			this.TakeFollowing(reader.ReadEntryWith(writer));
		}
	}

	/// <summary>Adds the SUPBOOK and the records that follow it for saving.</summary>
	internal void Serialize(ItemCollection2 records)
	{
		records.AddItem((IArchiveWriter)this.CreateRecord());
		this.names.Serialize(records);
		records.CopyFromList(this.cachedRecords);
	}
}

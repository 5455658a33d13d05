using System;
using System.Collections;

/// <summary>
/// The pivot tables of a worksheet, each kept as the group of records it was read as: SXVIEW
/// ([MS-XLS] 2.4.313) and the pivot-table records that follow it.
/// </summary>
internal class ColumnMap : ObservableList
{
	/// <summary>The ids of the records a pivot table is made of.</summary>
	private static readonly int[] PivotRecords =
	{
		0x00B0, 0x00B1, 0x00B2, 0x00B4, 0x00B5, 0x00B6, 0x00C5, 0x00CA, 0x00CD, 0x00CF, 0x00D0, 0x00D1, 0x00D2, 0x00D5, 0x00DC,
		0x00E3, 0x00F1, 0x00F2, 0x00F6, 0x00F7, 0x00F8, 0x00F9, 0x0100, 0x0122, 0x01BB
	};

	internal ColumnMap(OwnerContext owner, Worksheet sheet)
		: base(owner, sheet)
	{
	}

	private static bool IsPivotRecord(RecordBase2 record)
	{
		return Array.IndexOf(ColumnMap.PivotRecords, (int)record.ek()) >= 0;
	}

	/// <summary>Takes the pivot tables whose records start at <paramref name="index"/>.</summary>
	internal void a(IList records, int index)
	{
		ArrayList table = null;
		while (index < records.Count && ColumnMap.IsPivotRecord((RecordBase2)records[index]))
		{
			RecordBase2 record = (RecordBase2)records[index];
			if (record.ek() == RecordKind2.eh || table == null)
			{
				table = new ArrayList();
				this.List.Add(table);
			}
			table.Add(record);
			index++;
		}
	}

	/// <summary>Adds the records of every pivot table for saving.</summary>
	internal void a(ItemCollection2 records)
	{
		for (int i = 0; i < this.Count; i++)
		{
			records.CopyFromList((IList)this.InnerList[i]);
		}
	}
}

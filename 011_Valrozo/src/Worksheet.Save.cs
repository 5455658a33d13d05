using System;
using System.Collections;

/// <summary>
/// The pieces of writing a worksheet's substream ([MS-XLS] 2.1.7.20.5) that <see cref="SaveRecords"/> calls by
/// short names, and the records the sheet keeps as read to write them back in their place: the protection block,
/// the window records (WINDOW2, PLV, SCL), CODENAME, CELLWATCH and SHEETEXT.
/// </summary>
internal partial class Worksheet
{
	private const int ProtectId = 0x0012;
	private const int PasswordId = 0x0013;
	private const int ScenarioProtectId = 0x00DD;
	private const int ObjectProtectId = 0x0063;
	private const int Window2Id = 0x023E;
	private const int PageLayoutViewId = 0x088B;
	private const int ZoomId = 0x00A0;
	private const int CodeNameId = 0x01BA;
	private const int CellWatchId = 0x086C;
	private const int SheetExtId = 0x0862;
	private const int EofId = 0x000A;

	static Worksheet()
	{
		Worksheet.handlerTable = new RecordKind2[]
		{
			(RecordKind2)ProtectId, (RecordKind2)PasswordId, (RecordKind2)ScenarioProtectId, (RecordKind2)ObjectProtectId,
			(RecordKind2)Window2Id, (RecordKind2)PageLayoutViewId, (RecordKind2)ZoomId,
			(RecordKind2)CodeNameId, (RecordKind2)CellWatchId, (RecordKind2)SheetExtId
		};
	}

	/// <summary>The records of <paramref name="kinds"/> the sheet kept as read, in their order.</summary>
	private ArrayList Kept(params int[] kinds)
	{
		ArrayList result = new ArrayList();
		if (this.entries == null)
		{
			return result;
		}
		foreach (RecordBase2 record in this.entries)
		{
			if (Array.IndexOf(kinds, (int)record.ek()) >= 0)
			{
				result.Add(record);
			}
		}
		return result;
	}

	private void AddKept(ItemCollection2 records, params int[] kinds)
	{
		records.CopyFromList(this.Kept(kinds));
	}

	/// <summary>
	/// The records of a sheet whose parts were not built: its BOF, the records kept as read, its EOF (the sheet
	/// reader keeps neither the BOF nor the EOF).
	/// </summary>
	internal void b(ItemCollection2 records)
	{
		records.AddItem(this.GetBof());
		records.CopyFromList((IList)base.keptRecords);
		records.AddItem((IArchiveWriter)RecordFactory2.Create((RecordKind2)EofId));
	}

	/// <summary>The protection block: the records read, or PROTECT (and PASSWORD) for a sheet protected since.</summary>
	internal void t(ItemCollection2 records)
	{
		ArrayList kept = this.Kept(ProtectId, ScenarioProtectId, ObjectProtectId, PasswordId);
		if (kept.Count > 0)
		{
			records.CopyFromList(kept);
			return;
		}
		if (!this.IsSheetProtected())
		{
			return;
		}
		RecordBase2 protect = RecordFactory2.Create((RecordKind2)ProtectId);
		protect.b(new byte[] { 1, 0 });
		records.AddItem(protect);
		if (this.hb())
		{
			UInt16Field password = (UInt16Field)RecordFactory2.Create((RecordKind2)PasswordId);
			password.Value(this.sheetPasswordHash);
			records.AddItem(password);
		}
	}

	/// <summary>WINDOW2: the window options the sheet keeps.</summary>
	internal void w(ItemCollection2 records)
	{
		records.AddItem(this.GetWindow());
	}

	/// <summary>PLV, as read.</summary>
	internal void x(ItemCollection2 records)
	{
		this.AddKept(records, PageLayoutViewId);
	}

	/// <summary>SCL, the zoom, as read.</summary>
	internal void s(ItemCollection2 records)
	{
		this.AddKept(records, ZoomId);
	}

	/// <summary>CODENAME, as read.</summary>
	internal void u(ItemCollection2 records)
	{
		this.AddKept(records, CodeNameId);
	}

	/// <summary>CELLWATCH, as read.</summary>
	internal void r(ItemCollection2 records)
	{
		this.AddKept(records, CellWatchId);
	}

	/// <summary>SHEETEXT (the tab colour), as read.</summary>
	internal void v(ItemCollection2 records)
	{
		this.AddKept(records, SheetExtId);
	}

	/// <summary>The split of the window's columns (PANE x), 0 when none.</summary>
	internal int ch()
	{
		this.Refresh();
		return this.Comments == null ? 0 : this.Comments.GetOffset0();
	}

	/// <summary>The standard column width, in characters (DEFCOLWIDTH).</summary>
	internal double bo()
	{
		return this.zoomFactor;
	}

	/// <summary>The default row height, in points (DEFAULTROWHEIGHT).</summary>
	internal double cp()
	{
		return this.Header.GetCurrentIndex() / 20d;
	}

	/// <summary>Column widths or row heights changed.</summary>
	internal void go()
	{
		this.MarkModified();
	}
}

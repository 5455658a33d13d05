using System;

/// <summary>
/// The members of <see cref="Worksheet"/> that the public worksheet (<see cref="Valrozo.Documents.Xls.XlsWorksheet"/>)
/// calls under short names, and the sheet's protection password they set.
/// </summary>
internal partial class Worksheet
{
	/// <summary>The sheet is protected (PROTECT, [MS-XLS] 2.4.207).</summary>
	private bool sheetProtected;

	/// <summary>The password verifier of the protection (PASSWORD, [MS-XLS] 2.4.191), 0 for none.</summary>
	private ushort sheetPasswordHash;

	internal void h(int row, int column) { this.SetBlank(row, column); }
	internal void f(int row, int column, bool value) { this.SetBoolean(row, column, value); }
	internal void f(int row, int column, string value) { this.SetErrorValue(row, column, value); }
	internal void c(int column, double width) { this.ApplyColumnWidth(column, width); }
	internal void v(int column, int pixels) { this.ApplyColumnWidthPixels(column, pixels); }
	internal void b(int column, CellView style) { this.SetColumnStyle(column, style); }
	internal void a(int row, CellView style) { this.SetRowStyle(row, style); }

	/// <summary>A formula in a cell.</summary>
	internal void b(int row, int column, string formula)
	{
		((CellRange2)this.GetRangeByPoint(row, column)).SetFormula(formula);
	}

	/// <summary>Whether a row is shown: a row without a ROW record is.</summary>
	internal bool i(int row)
	{
		BinaryTableReader record = this.GetSnapshot(row - 1, false);
		return record == null || !((CellHandle)record).IsHidden();
	}

	/// <summary>Selects the sheet's tab, or clears the selection.</summary>
	internal void a9() { this.i(true); }
	internal void ba() { this.i(false); }

	/// <summary>The kind of sheet (BOUNDSHEET dt): 0, a worksheet; chart sheets are <see cref="ChartSeries"/>.</summary>
	internal int b9() { return 0; }

	/// <summary>Takes the protection of a sheet read from the PROTECT (fLock) and PASSWORD records it keeps.</summary>
	internal void ReadProtection()
	{
		foreach (RecordBase2 record in this.Kept(ProtectId, PasswordId))
		{
			if ((int)record.ek() == ProtectId)
			{
				this.sheetProtected = record.a4()[0] != 0;
			}
			else
			{
				this.sheetPasswordHash = ((UInt16Field)record).Value();
			}
		}
	}

	/// <summary>Drops the protection records read: the protection set since is saved.</summary>
	private void DropKeptProtection()
	{
		foreach (RecordBase2 record in this.Kept(ProtectId, ScenarioProtectId, ObjectProtectId, PasswordId))
		{
			this.entries.Remove(record);
		}
	}

	/// <summary>Protects the sheet, with a password when one is given.</summary>
	internal void h(string password)
	{
		this.DropKeptProtection();
		this.sheetProtected = true;
		this.sheetPasswordHash = string.IsNullOrEmpty(password) ? (ushort)0 : Document2.HashPassword(password);
	}

	/// <summary>Removes the protection; the password must match the one it was set with.</summary>
	internal void j(string password)
	{
		if (this.sheetPasswordHash != 0 && (string.IsNullOrEmpty(password) || Document2.HashPassword(password) != this.sheetPasswordHash))
		{
			throw new ArgumentException(Module.Decode("", 6));
		}
		this.DropKeptProtection();
		this.sheetProtected = false;
		this.sheetPasswordHash = 0;
	}

	/// <summary>Whether the sheet is protected with a password.</summary>
	internal bool hb() { return this.sheetPasswordHash != 0; }

	internal bool IsSheetProtected() { return this.sheetProtected; }
}

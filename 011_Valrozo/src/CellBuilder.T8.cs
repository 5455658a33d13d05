/// <summary>The print options of a sheet under the names the public page setup (<see cref="Valrozo.Documents.Xls.XlsPageSetup"/>) calls them by.</summary>
internal partial class CellBuilder
{
	/// <summary>Pages down the sheet is fitted to.</summary>
	internal int ag() { return this.GetFitHeight(); }

	internal void c(int value) { this.SetFitHeight(value); }

	/// <summary>Pages across the sheet is fitted to.</summary>
	internal int aj() { return this.GetFitWidth(); }

	internal void b(int value) { this.SetFitWidth(value); }

	/// <summary>Whether the gridlines are printed (PRINTGRIDLINES).</summary>
	internal bool al() { return this.PrintsGridLines(); }

	internal void a(bool value) { this.SetGridlines(value); }

	/// <summary>Whether the row and column headings are printed (PRINTHEADERS).</summary>
	internal bool ak() { return this.printHeaders.Word != 0; }

	internal void f(bool value)
	{
		this.printHeaders.Word = value ? (ushort)1 : (ushort)0;
		this.NotifyChanged();
	}

	/// <summary>The paper size (SETUP iPaperSize).</summary>
	internal PaperSizeKind cj() { return this.GetPaperSize(); }
}

/// <summary>
/// The print options the XLSX and SpreadsheetML 2003 readers set on a worksheet's page setup: centred on the page
/// horizontally and vertically (HCENTER, VCENTER), headings and gridlines printed (PRINTHEADERS, PRINTGRIDLINES), the
/// number of the first page (SETUP iPageStart, fUsePage), automatic page breaks shown, fit to page and where outline summaries stand (WSBOOL).
/// </summary>
internal partial class CellBuilder
{
	internal void SetFirstOption(bool value) { this.z(value); }

	internal void SetSecondOption(bool value) { this.aa(value); }

	internal void SetThirdOption(bool value)
	{
		this.printHeaders.Word = value ? (ushort)1 : (ushort)0;
		this.NotifyChanged();
	}

	internal void SetFourthOption(bool value) { this.SetGridlines(value); }

	/// <summary>Centred horizontally.</summary>
	internal void z(bool value)
	{
		this.Landscape = value;
		this.NotifyChanged();
	}

	/// <summary>Centred vertically.</summary>
	internal void aa(bool value)
	{
		this.Grayscale = value;
		this.NotifyChanged();
	}

	/// <summary>Whether the pages are numbered from 1 (else from the first page number set).</summary>
	internal void x(bool automatic)
	{
		this.PrintOptions.Flag7 = !automatic;
		this.NotifyChanged();
	}

	/// <summary>The number of the first page.</summary>
	internal void u(int first)
	{
		this.PrintOptions.Word4 = (short)first;
		this.NotifyChanged();
	}

	/// <summary>Whether automatic page breaks show (WSBOOL fShowAutoBreaks).</summary>
	internal void c(bool value)
	{
		this.options.SetOption(0, value);
		this.NotifyChanged();
	}

	/// <summary>Whether the sheet is fitted to pages (WSBOOL fFitToPage).</summary>
	internal void b(bool value)
	{
		this.options.SetOption(8, value);
		this.NotifyChanged();
	}

	/// <summary>Whether outline summary rows stand below their detail (WSBOOL fRowSumsBelow); the flag element of the
	/// sheet properties that the XLSX reader reads with a single attribute.</summary>
	internal void d(bool value) { this.SetSummaryRowsBelow(value); }

	/// <summary>Whether outline summary rows stand below their detail (WSBOOL fRowSumsBelow).</summary>
	internal void SetSummaryRowsBelow(bool value)
	{
		this.options.SetOption(6, value);
		this.NotifyChanged();
	}

	/// <summary>Whether outline summary columns stand right of their detail (WSBOOL fColSumsRight).</summary>
	internal void SetSummaryColumnsRight(bool value)
	{
		this.options.SetOption(7, value);
		this.NotifyChanged();
	}

	/// <summary>The relationship id of the printer settings part the page setup refers to, kept as read.</summary>
	private string printerSettings;

	internal void b(string relationId)
	{
		this.printerSettings = relationId;
	}
}

using System.Text.RegularExpressions;

/// <summary>The print options of a sheet under the names the public page setup (<see cref="Valrozo.Documents.Xls.XlsPageSetup"/>) calls them by.</summary>
internal partial class CellBuilder
{
	/// <summary>Pages down the sheet is fitted to.</summary>

	internal void c(int value) { this.SetFitHeight(value); }

	/// <summary>Pages across the sheet is fitted to.</summary>

	internal void b(int value) { this.SetFitWidth(value); }

	/// <summary>Whether the gridlines are printed (PRINTGRIDLINES).</summary>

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

	#region Print area and titles (the built-in names Print_Area and Print_Titles of the sheet)

	/// <summary>The codes of the built-in names ([MS-XLS] 2.5.141 Lbl, fBuiltin): 6 Print_Area, 7 Print_Titles.</summary>
	private const int PrintAreaCode = 6;
	private const int PrintTitlesCode = 7;

	private static readonly Regex ColumnSpan = new Regex(@"^(?:.*!)?\$?[A-Za-z]+:\$?[A-Za-z]+$");

	private EntryCollection2 SheetNames()
	{
		Worksheet sheet = ((ProxyWrapper)this).GetAs(typeof(Worksheet)) as Worksheet;
		return sheet == null ? null : (EntryCollection2)sheet.GetThemeColors();
	}

	/// <summary>The formula text of a built-in name of the sheet, without '=', or null.</summary>
	private string GetBuiltInName(int code)
	{
		EntryCollection2 names = this.SheetNames();
		CellFormula name = names == null ? null : names[MetadataRecord.KeyNames[code]];
		if (name == null || !name.IsBuiltIn())
		{
			return null;
		}
		string formula = name.GetFormula();
		return formula != null && formula.StartsWith("=") ? formula.Substring(1) : formula;
	}

	/// <summary>Replaces a built-in name of the sheet; an empty text removes it.</summary>
	private void SetBuiltInName(int code, string value)
	{
		EntryCollection2 names = this.SheetNames();
		if (names == null)
		{
			return;
		}
		string key = MetadataRecord.KeyNames[code];
		names.Remove(key);
		if (!string.IsNullOrEmpty(value))
		{
			names.FindPath(key, value).SetBuiltIn(true);
		}
		this.NotifyChanged();
	}

	/// <summary>The areas of Print_Titles: the columns (a column span such as $A:$B) or the rows.</summary>
	private string GetTitles(bool columns)
	{
		string titles = this.GetBuiltInName(PrintTitlesCode);
		if (titles == null)
		{
			return null;
		}
		foreach (string part in titles.Split(','))
		{
			if (ColumnSpan.IsMatch(part.Trim()) == columns)
			{
				return part.Trim();
			}
		}
		return null;
	}

	private void SetTitles(bool columns, string value)
	{
		string other = this.GetTitles(!columns);
		string titles = string.IsNullOrEmpty(value) ? other : (string.IsNullOrEmpty(other) ? value : (columns ? value + "," + other : other + "," + value));
		this.SetBuiltInName(PrintTitlesCode, titles);
	}

	/// <summary>The print area.</summary>
	internal string ao() { return this.GetBuiltInName(PrintAreaCode); }

	internal void d(string value) { this.SetBuiltInName(PrintAreaCode, value); }

	/// <summary>The columns printed on every page.</summary>
	internal string ab() { return this.GetTitles(true); }

	internal void a(string value) { this.SetTitles(true, value); }

	/// <summary>The rows printed on every page.</summary>
	internal string u() { return this.GetTitles(false); }

	internal void h(string value) { this.SetTitles(false, value); }

	#endregion
}

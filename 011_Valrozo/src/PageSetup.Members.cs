/// <summary>The page breaks a sheet's page setup holds, and its sheet, under the names the callers use.</summary>
internal partial class PageSetup
{
	/// <summary>The horizontal page breaks (HORIZONTALPAGEBREAKS, [MS-XLS] 2.4.122).</summary>
	private ItemCollection6 rowBreaks;

	/// <summary>The printer settings (PLS, [MS-XLS] 2.4.201), kept as read.</summary>
	internal ChildSettings Settings;

	/// <summary>The vertical page breaks (VERTICALPAGEBREAKS, [MS-XLS] 2.4.350).</summary>
	private PageBreakList columnBreaks;

	internal ItemCollection6 GetItems()
	{
		if (this.rowBreaks == null)
		{
			this.rowBreaks = new ItemCollection6(this.Owner(), this);
		}
		return this.rowBreaks;
	}

	internal PageBreakList b6()
	{
		if (this.columnBreaks == null)
		{
			this.columnBreaks = new PageBreakList(this.Owner(), this.Sheet);
		}
		return this.columnBreaks;
	}

	/// <summary>The worksheet whose pages these are.</summary>
	internal Worksheet ai()
	{
		return this.Sheet as Worksheet;
	}
}

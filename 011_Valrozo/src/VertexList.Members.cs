using System.Collections;

/// <summary>The members of the cell format (XF) list (<see cref="VertexList"/>) that its callers use under other names.</summary>
internal partial class VertexList
{
	internal CellFormat5 a(int index) { return this[index]; }
	internal CellFormat5 GetAt(int index) { return this[index]; }
	internal CellFormat5 GetItem(int index) { return this[index]; }
	internal CellFormat5 GetFormat(int index) { return this[index]; }
	internal CellFormat5 Find(int index) { return this[index]; }

	/// <summary>The registered format equal to <paramref name="format"/>, or <paramref name="format"/> appended.</summary>
	internal CellFormat5 Intern(CellFormat5 format) { return this.Canonicalize(format); }

	internal int a(CellFormat5 format, Hashtable parentMap) { return this.IndexOf(format, parentMap); }

	/// <summary>
	/// The cell formats every workbook starts with ([MS-XLS] 2.4.353): XF 0 the Normal style, XF 1-14 the outline-level
	/// styles (fonts 1 and 2 for the first two pairs), XF 15 the default cell format, XF 16-20 the Comma, Comma [0],
	/// Currency, Currency [0] and Percent styles with their number formats.
	/// </summary>
	internal void PopulateDefaults(Document2 document)
	{
		int[] numberFormats = new int[] { 43, 41, 44, 42, 9 };
		for (int i = 0; i < VertexList.Reserved; i++)
		{
			CellFormat5 format = new CellFormat5(this, document);
			bool style = i != 15;
			format.SetStyle(style);
			if (!style)
			{
				format.SetParentIndex(0);
			}
			else if (i >= 1 && i <= 14)
			{
				format.SetFontIndex(i <= 2 ? 1 : (i <= 4 ? 2 : 0));
				format.Expanded(true);
				format.Enabled(true);
				format.Locked(true);
				format.Checked(true);
				format.Selectable(true);
			}
			else if (i >= 16)
			{
				format.SetFontIndex(1);
				format.Level(numberFormats[i - 16]);
				format.Focused(true);
				format.Enabled(true);
				format.Locked(true);
				format.Checked(true);
				format.Selectable(true);
			}
			this.Append(format);
		}
	}
}

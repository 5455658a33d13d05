using System.Drawing;

/// <summary>Members of <see cref="Document2"/> the sheets call and no piece holds.</summary>
internal partial class Document2
{
	/// <summary>The cells of <paramref name="source"/> on one sheet moved to <paramref name="target"/>: the formulas of every sheet follow.</summary>
	internal void MoveReferences(int sourceSheet, Rectangle source, int targetSheet, Rectangle target)
	{
		NodeCollection2 sheets = this.GetWorksheets();
		for (int i = 0; i < sheets.Count; i++)
		{
			Worksheet sheet = sheets.a(i);
			if (sheet != null)
			{
				sheet.GridCoreAccess().DrawOverlay(i, sourceSheet, source, targetSheet, target);
			}
		}
	}

	/// <summary>The workbook's colour palette (<see cref="GetColor"/>), which the workbook holds itself.</summary>
	internal Document2 GetPalette()
	{
		return this;
	}

	/// <summary>Whether the workbook is an XML (OOXML) one, whose validation lists may refer to other sheets.</summary>
	internal bool fe()
	{
		return this.GetFormat() == SerializationContext.Long;
	}
}

using System.Collections;
using System.Collections.Generic;

/// <summary>The members of the style collection (<see cref="ComponentCollection"/>) that its callers use under other names.</summary>
internal partial class ComponentCollection
{
	internal CellView GetStyle(string name) { return this.GetItem(name); }
	internal CellView GetStyle(int index) { return this.GetItem(index); }
	internal CellView GetByName(string name) { return this.GetItem(name); }
	internal CellView e(string name) { return this.GetItem(name); }
	internal CellView b(string name) { return this.Add(name); }
	internal bool Contains(string name) { return this.ContainsStyle(name); }
	internal CellStyle3 Find(int index) { return this.FindByIndex(index); }
	internal CellView Find(string name) { return this.GetItem(name); }
	internal static bool a(CellView first, CellView second) { return ComponentCollection.AreEqual(first, second); }

	/// <summary>The cell format (XF) at <paramref name="index"/> of the workbook the styles belong to.</summary>
	internal CellFormat5 GetFormat(int index) { return this.document.GetCellFormats()[index]; }
	internal CellView CreateStyle(string name) { return this.Add(name); }
	internal void AddStyle(CellView style) { this.Add(style); }
	internal void InsertStyle(int index, CellView style) { this.AddAt(index, style); }
	internal void RemoveStyle(string name) { this.Remove(name); }
	internal void a(FlagSet record) { this.Add(record); }

	internal Hashtable a(Document2 source, Sizing mode, out Dictionary<int, int> indexMap, out Dictionary<int, int> formatMap)
	{
		return this.Merge(source, mode, out indexMap, out formatMap);
	}

	/// <summary>The built-in styles every workbook starts with (STYLE records): Normal, Comma, Comma [0], Currency, Currency [0], Percent.</summary>
	internal void PopulateDefaults(Document2 document)
	{
		int[] formats = new int[] { 0, 16, 17, 18, 19, 20 };
		int[] ids = new int[] { 0, 3, 6, 4, 7, 5 };
		for (int i = 0; i < formats.Length; i++)
		{
			FlagSet record = (FlagSet)RecordFactory2.Create(RecordKind2.fj);
			record.a((ushort)formats[i]);
			record.a(true);
			record.b((byte)ids[i]);
			record.a((byte)0xFF);
			this.Add(record);
		}
	}
}

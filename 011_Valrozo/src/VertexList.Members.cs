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
	internal CellFormat5 b(CellFormat5 format) { return this.Canonicalize(format); }
	internal CellFormat5 Intern(CellFormat5 format) { return this.Canonicalize(format); }

	internal int a(CellFormat5 format, Hashtable parentMap) { return this.IndexOf(format, parentMap); }
}

using System.Collections;

internal partial class DisplayOptions2
{
	/// <summary>The number of strings in the table.</summary>
	internal int GetCount() { return this.TotalCount; }

	/// <summary>Points the worksheets' string cells at the table read from a package, through the index map.</summary>
	internal void Load(IDictionary indexMap) { this.SaveItems(indexMap); }

	/// <summary>Makes room for the use counts of the strings read.</summary>
}

using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The number format table's lookups under the names its callers use.
/// </summary>
internal partial class SymbolTable
{
	/// <summary>The number format with the given index (FORMAT ifmt), or null.</summary>
	public SymbolEntry GetByIndex(int index)
	{
		if (!this.entries.Exist(index))
			return null;
		return this.entries.GetValueAt(this.entries.Find(index));
	}

	internal SymbolEntry a(int index) { return this.GetByIndex(index); }
	internal SymbolEntry GetFormat(int index) { return this.GetByIndex(index); }
	internal void a(int index, string name) { this.Add(index, name); }
	internal Dictionary<int, int> a(IDictionary keys, SymbolTable source) { return this.MapKeysToIndex(keys, source); }
	internal Dictionary<int, int> a(SymbolTable source) { return this.MapIdToIndex(source); }
}

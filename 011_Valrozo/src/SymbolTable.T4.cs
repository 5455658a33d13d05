using System.Collections;
using System.Collections.Generic;

/// <summary>The members of the number format table that the cell formats and ranges call (T4).</summary>
internal partial class SymbolTable
{
	/// <summary>The number format with that FORMAT index, or null.</summary>
	internal SymbolEntry GetByIndex(int index)
	{
		int position = this.entries.Find(index);
		return position < 0 ? null : this.entries.GetValueAt(position);
	}

	internal SymbolEntry a(int index) { return this.GetByIndex(index); }
	internal SymbolEntry GetFormat(int index) { return this.GetByIndex(index); }

	/// <summary>The index of the format code, added when the table lacks it.</summary>
	internal int c(string name) { return this.IndexOf(name); }

	internal Dictionary<int, int> a(IDictionary keys, SymbolTable source) { return this.MapKeysToIndex(keys, source); }
	internal Dictionary<int, int> a(SymbolTable source) { return this.MapIdToIndex(source); }
}

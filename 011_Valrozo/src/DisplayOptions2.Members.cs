using System.Collections;

/// <summary>The members of the shared string table (<see cref="DisplayOptions2"/>) under the names its callers use.</summary>
internal partial class DisplayOptions2
{
	/// <summary>The string at <paramref name="index"/>, with its runs.</summary>
	internal SortedIntMap GetEntry(int index) { return this[index]; }
	internal SortedIntMap Find(int index) { return this[index]; }
	internal SortedIntMap d(int index) { return this[index]; }

	internal Document2 d() { return this.Owner; }

	/// <summary>The index of a string (text or runs), added when missing; a cell now refers to it.</summary>
	internal int c(object item) { return this.FindOrAddIndex(item, true); }
	internal int Intern(object item) { return this.FindOrAddIndex(item, true); }
	internal int a(object item, bool addRef) { return this.FindOrAddIndex(item, addRef); }
	internal int IndexOf(object item, bool addRef) { return this.FindOrAddIndex(item, addRef); }

	/// <summary>One cell more, or one fewer, refers to the string at <paramref name="index"/>.</summary>
	internal void AddReference(int index) { this.IncrementCount(index); }

	/// <summary>The number of cells that refer to the string at <paramref name="index"/>.</summary>
	internal int GetUseCount(int index) { return this.GetCount(index); }

	/// <summary>The number of strings.</summary>
	internal int g() { return this.TotalCount; }

	/// <summary>The indexes of the strings whose text is <paramref name="name"/>.</summary>
}

using System.Collections.Generic;

/// <summary>The members of the font table (<see cref="NodeCollection4"/>) that its callers use under short names.</summary>
internal partial class NodeCollection4
{
	internal IVisualElement a(int index) { return this[index]; }
	internal IVisualElement GetAt(int index) { return this[index]; }
	internal IVisualElement GetItem(int index) { return this[index]; }
	internal IVisualElement GetFont(int index) { return this[index]; }
	internal IVisualElement ItemAt(int index) { return this[index]; }

	/// <summary>The default font (index 0).</summary>
	internal IVisualElement a() { return this[0]; }

	internal IVisualElement a(IVisualElement font) { return this.Resolve(font); }
	internal Dictionary<int, int> a(NodeCollection4 source) { return this.BuildIdMap(source); }
	internal Dictionary<int, int> a(ICollection<int> indexes, NodeCollection4 source) { return this.BuildIdMapFrom(indexes, source); }

	/// <summary>Fonts are shared by their settings, which edits change: the lookup is built again from the table.</summary>
	internal void ResetCache()
	{
		this.records.Clear();
		foreach (FontItem font in this.InnerList)
		{
			if (!this.records.Contains(font))
			{
				this.records.Add(font, font);
			}
		}
	}
}

using System.Collections;
using System.Drawing;

/// <summary>Makes the format handle of a column or row at an index when it has none.</summary>
internal delegate CellHandle CellFactory(int index);

/// <summary>
/// The autofilter state that ranges of a sheet were given (<see cref="CellRange2.SetFlag"/>): true, false, or none,
/// by the area of the range.
/// </summary>
internal class FilterState
{
	private Hashtable states = new Hashtable();

	internal void a(IWorkbookReader range, bool? state)
	{
		object key = FilterState.KeyOf(range);
		if (state == null)
		{
			this.states.Remove(key);
			return;
		}
		this.states[key] = state.Value;
	}

	internal bool? GetState(IWorkbookReader range)
	{
		object state = this.states[FilterState.KeyOf(range)];
		return state == null ? (bool?)null : (bool)state;
	}

	internal void Reset()
	{
		this.states.Clear();
	}

	private static object KeyOf(IWorkbookReader range)
	{
		Rectangle[] regions = range.GetRegions();
		return regions.Length == 0 ? Rectangle.Empty : regions[0];
	}
}

/// <summary>Members of <see cref="Worksheet"/> that its callers reach under names the pieces lack.</summary>
internal partial class Worksheet
{
	/// <summary>The shared strings were renumbered (old index to new): the string cells follow.</summary>
	internal void b(IDictionary map)
	{
		this.cellStore.GetRows().ApplyMap(map);
	}

	/// <summary>Builds the sheet's parts from its kept records, as every member that reads it does first.</summary>
	internal void EnsureLoaded()
	{
		this.Refresh();
	}

	void IActivatable.GetColumns()
	{
		this.Refresh();
	}

	object IValueConverter.Convert(object owner)
	{
		return this.Clone4(owner, true);
	}

	/// <summary>The SORT records, which stand after the column information.</summary>
	internal ArrayList e()
	{
		if (this.bands == null)
		{
			this.bands = new ArrayList();
		}
		return this.bands;
	}

	/// <summary>A sheet of an Office Open XML package reads its part before its cells move.</summary>
	internal void a(DocumentPackage package)
	{
		this.Refresh();
	}
}

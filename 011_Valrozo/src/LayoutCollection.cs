/*
 * Holds the ParameterItem entries of the SeriesItem found among this list's ancestors at
 * construction. Creating, removing by index and reading by index first check that the series kind
 * is supported, unless the series options allow items. Items in Before or After mode are rejected
 * when any cell range with valid values averages zero or less. Cloning copies each item into a new
 * list under a given parent.
 */
using System;
using System.Collections;

internal class LayoutCollection : ObservableList, IElementList
{
	private SeriesItem seriesItem;

	public LayoutCollection(OwnerContext A_0, object A_1) : base(A_0, A_1)
	{
		// Resolved once here; every kind and position check later reads this series.
		this.seriesItem = (SeriesItem)this.FindAncestor(typeof(SeriesItem));
	}

	public ParameterItem AddAtEnd()
	{
		return CreateAndAppend(IValueNode.AtEnd);
	}

	public ParameterItem CreateAndAppend(IValueNode ex)
	{
		CheckKind();
		// Validating before creation leaves the list unchanged when the position is rejected.
		ValidatePosition(ex);
		ParameterItem a4A = new ParameterItem(GetOwner(), this);
		a4A.Mode = ex;
		List.Add(a4A);
		return a4A;
	}

	public void AppendItem(ParameterItem am9)
	{
		if (am9 == null)
		{
			throw new ArgumentNullException(Module.Decode("", 17));
		}
		List.Add(am9);
	}

	private void ValidatePosition(IValueNode fhq)
	{
		// Only Before and After depend on the data, so other modes such as AtEnd skip the cell
		// scan.
		if (fhq != IValueNode.After && fhq != IValueNode.Before)
		{
			return;
		}
		CellRange[] array = seriesItem.GetRange().GetCells();
		int num = 0;
		int num2 = array.Length;
		while (num < num2)
		{
			CellRange cellRange = array[num];
			// Ranges without valid values are ignored, and one range averaging 0.0 or less is
			// enough to reject.
			if (cellRange.HasValidValues() && cellRange.GetAverageValue() <= 0.0)
			{
				throw new NotSupportedException(Module.Decode("", 5));
			}
			num++;
		}
	}

	public void CheckKind()
	{
		if (AllowsAnyKind)
		{
			return;
		}
		if (Array.IndexOf<RecordKind>(ChartSeries.SupportedKinds, seriesItem.GetKind()) != -1)
		{
			return;
		}
		throw new ArgumentNullException(Module.Decode("", 1));
	}

	public void RemoveAll()
	{
		List.Clear();
	}

	public LayoutCollection CloneWith(object L_0, IDictionary L_1, IDictionary L_2)
	{
		if (L_0 == null)
		{
			throw new ArgumentNullException(Module.Decode("", 7));
		}
		LayoutCollection layoutCollection = new LayoutCollection(GetOwner(), L_0);
		int i = 0;
		int count = Count;
		while (i < count)
		{
			ParameterItem item = (ParameterItem)List[i];
			// AppendItem is used instead of CreateAndAppend, so copies bypass the kind and
			// position checks.
			layoutCollection.AppendItem(item.CopyWith(layoutCollection, L_1, L_2));
			i++;
		}
		return layoutCollection;
	}

	public void ApplyFlags(bool[] os)
	{
		ArrayList innerList = InnerList;
		int i = 0;
		int count = innerList.Count;
		while (i < count)
		{
			((ParameterItem)innerList[i]).SetFlags(os);
			i++;
		}
	}

	public void RemoveAtIndex(int L_0)
	{
		// Bounds are tested before the kind, so a bad index fails even on an unsupported series.
		if (L_0 < 0 || L_0 >= Count)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 2));
		}
		CheckKind();
		List.RemoveAt(L_0);
	}

	public void ReattachAll(IList ami)
	{
		if (ami == null)
		{
			throw new ArgumentNullException(Module.Decode("", 0));
		}
		int i = 0;
		int count = Count;
		while (i < count)
		{
			((ParameterItem)List[i]).WriteItems(ami);
			i++;
		}
	}

	public void ApplyIndices(int[] L_0)
	{
		ArrayList innerList = InnerList;
		int i = 0;
		int count = innerList.Count;
		while (i < count)
		{
			((ParameterItem)innerList[i]).SetFlags(L_0);
			i++;
		}
	}

	private bool AllowsAnyKind
	{
		get
		{
			return seriesItem.GetOptions().AllowsItems();
		}
	}

	public ParameterItem a(int L_0)
	{
		return this[L_0];
	}

	public ParameterItem ItemAt(int L_0)
	{
		return this[L_0];
	}

	public ParameterItem this[int L_0]
	{
		get
		{
			if (L_0 >= List.Count || L_0 < 0)
			{
				throw new ArgumentOutOfRangeException(Module.Decode("", 9));
			}
			CheckKind();
			ParameterItem parameterItem = (ParameterItem)List[L_0];
			// On read, an item's mode is revalidated against current cell data unless all items
			// are allowed.
			if (!AllowsAnyKind)
			{
				ValidatePosition(parameterItem.Mode);
			}
			return parameterItem;
		}
	}

	public void RemoveItem(ParameterItem am9)
	{
		// Unlike RemoveAtIndex, this runs no kind check.
		List.Remove(am9);
	}

	public void InsertItemAt(int L_0, ParameterItem am9)
	{
		List.Insert(L_0, am9);
	}
}

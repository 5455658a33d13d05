/*
 * Keeps the document's charts in two views: an ordered list and a name-keyed Hashtable. Each chart
 * added here is also added to the owning Document2's sheet collection. The constructor finds that
 * document and subscribes to moves in its sheet collection. When a chart sheet moves there,
 * MoveRelative finds the nearest other chart between the old and new sheet positions. It then
 * reorders this list to match and re-stamps positions with at().
 */
using System;
using System.Collections;

internal class ChartCollection : ObservableList, IChartCollection
{
	internal const string ChartName = "Chart";

	/// <summary>
	/// Set once by the constructor through ResolveDocument. Add, Remove and MoveRelative all use
	/// its sheet collection, so construction fails if there is no Document2 ancestor.
	/// </summary>
	private Document2 document;

	/// <summary>
	/// Maps each chart's name to the chart. OnNameChanged keeps the keys in step with renames, and
	/// OnClear empties it.
	/// </summary>
	private Hashtable chartsByName;

	public ChartCollection(OwnerContext A_0, object A_1) : base(A_0, A_1)
	{
		this.chartsByName = new Hashtable();
		// Must run before the next line, which reaches the document's sheet collection to
		// subscribe OnItemMoved.
		this.ResolveDocument();
		this.document.GetSheets().b(new ItemChangedHandler(this.OnItemMoved));
	}

	public ISheetSettings AddNew()
	{
		ChartSeries chart;
		chart = new ChartSeries(this.GetOwner(), this);
		// Takes a fresh name from NextUniqueName over the current list before adding.
		chart.en(ObservableList.NextUniqueName(base.List, Module.Decode("1=eqhNnvZ?rM;eqlS9|Lnr4", 5)));
		return this.Add(chart);
	}

	public ISheetSettings Add(ISheetSettings A_0)
	{
		// Registration runs first, so a duplicate name throws before the chart reaches the
		// document's sheets.
		this.Register(A_0);
		this.document.GetSheets().a((IRangeSource)A_0);
		return A_0;
	}

	public ISheetSettings Create(RecordReader A_0)
	{
		return this.CreateWithOptions(A_0, ControlSite.a, false, null, null);
	}

	public ISheetSettings c(string A_0)
	{
		return this.CreateNamed(A_0);
	}

	public ISheetSettings CreateNamed(string A_0)
	{
		ChartSeries chart = new ChartSeries(this.GetOwner(), this);
		chart.en(A_0);
		return this.Add(chart);
	}

	public ISheetSettings CreateWithOptions(RecordReader A_0, ControlSite A_1, bool A_2, Hashtable A_3, IBlockWriter A_4)
	{
		ChartSeries chart = new ChartSeries(this.GetOwner(), this, A_0, A_1, A_2, A_3, A_4);
		return this.Add(chart);
	}

	public void Register(ISheetSettings A_0)
	{
		if (A_0 == null)
		{
			throw new ArgumentNullException(Module.Decode("2?;g;Jl;gd=|LuS4FqO*\u007f4", 11));
		}
		// A null or empty name is replaced with one from NextUniqueName, so the map never gets an
		// empty key.
		if (((IWorksheetPart2)A_0).Name() == null || ((IWorksheetPart2)A_0).Name().Length == 0)
		{
			((IWorksheetPart2)A_0).Name(ObservableList.NextUniqueName(base.List, Module.Decode("2?;g;Jl;gd=|LuS4FqO*\u007f4", 11)));
		}
		// Hashtable.Add throws ArgumentException when the name is already a key.
		this.chartsByName.Add(((IWorksheetPart2)A_0).Name(), A_0);
		ChartSeries chart = A_0 as ChartSeries;
		// Stamps the position the chart will take. Count is read before the list add, so a chart
		// added after three others gets 3.
		chart.at(base.Count);
		chart.el(new ChangeHandler(this.OnNameChanged));
		base.List.Add(A_0);
	}

	private void OnNameChanged(object A_0, ErrorDetail A_1)
	{
		ObservableList.RenameKeys(this.chartsByName, A_1);
	}

	public void MoveItem(int A_0, int A_1)
	{
		if (A_0 == A_1)
		{
			return;
		}
		// The target index counts after removal. For [A,B,C], moving 0 to 2 first removes A,
		// giving [B,C], then inserts at 2, giving [B,C,A].
		int count = base.InnerList.Count;
		if (A_0 < 0 || A_0 >= count)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("%'ARB?kaPhB?kaOnd?og", 4));
		}
		if (A_1 < 0 || A_1 >= count)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("%'ARB?kaPhB?kaOnd?og", 4));
		}
		ChartSeries chart = this.GetByIndex(A_0) as ChartSeries;
		base.InnerList.RemoveAt(A_0);
		base.InnerList.Insert(A_1, chart);
	}

	private void MoveAndReindex(int A_0, int A_1)
	{
		if (A_0 == A_1)
		{
			return;
		}
		int count = base.InnerList.Count;
		if (A_0 < 0 || A_0 >= count)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("%'@xx:\"&2\u007f\";:a>Zs{:=aW", 8));
		}
		if (A_1 < 0 || A_1 >= count)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("%'@xx:\"&2\u007f\";:a>Zs{:=aW", 8));
		}
		ChartSeries chart = this.GetByIndex(A_0) as ChartSeries;
		base.InnerList.RemoveAt(A_0);
		base.InnerList.Insert(A_1, chart);
		// Only positions between the two indices shift, so only they are re-stamped; moving 0 to 2
		// re-stamps 0, 1 and 2.
		int first = Math.Min(A_1, A_0);
		int last = Math.Max(A_1, A_0);
		for (int i = first; i <= last; i++)
		{
			chart = this.GetByIndex(i) as ChartSeries;
			chart.at(i);
		}
	}

	private void OnItemMoved(object A_0, IndexEventArgs A_1)
	{
		IRangeCollection ranges = (IRangeCollection)A_0;
		// The event's Length is used as the moved sheet's index in the sheet collection and Offset
		// as its new index. Sheets that are not charts are ignored.
		int index = A_1.Length;
		ChartSeries chart = ranges.a(index) as ChartSeries;
		if (chart != null)
		{
			int target = A_1.Offset;
			this.MoveRelative(chart, target);
		}
	}

	protected override void OnClear()
	{
		base.OnClear();
		this.chartsByName.Clear();
	}

	public ISheetSettings Remove(string A_0)
	{
		if (!this.chartsByName.Contains(A_0))
		{
			return null;
		}
		// Throws when ey() returns 1, before anything is removed.
		if (this.document.ey() == 1)
		{
			throw new ArgumentException(Module.Decode("3:yy]]qjn4Ns=j{\\\u007fo{\u007f@}", 14));
		}
		ISheetSettings chart = (ISheetSettings)this.chartsByName[A_0];
		base.List.Remove(chart);
		// The matching sheet is removed from the document at the chart's eo() position.
		this.document.GetSheets().RemoveAt(((IRangeSource)chart).eo());
		return chart;
	}

	private void ResolveDocument()
	{
		object owner = base.FindAncestor(typeof(Document2));
		if (owner == null)
		{
			throw new ArgumentNullException(Module.Decode("2?9{Ln|:eps}=j{57", 10));
		}
		this.document = (Document2)owner;
	}

	private void MoveRelative(ChartSeries A_0, int A_1)
	{
		if (A_0 == null)
		{
			throw new ArgumentNullException(Module.Decode("-3>o:z}M}7mj", 4));
		}
		// The direction comes from comparing the target with the chart's eo() sheet position. An
		// equal target throws NotImplementedException.
		int current = A_0.eo();
		int step = 0;
		int start = -1;
		IRangeCollection ranges = this.document.e9();
		int target = A_1;
		if (A_1 > current)
		{
			start = current + 1;
			step = 1;
		}
		else if (A_1 < current)
		{
			start = current - 1;
			step = -1;
		}
		else
		{
			throw new NotImplementedException(Module.Decode("-3>o:z}M}7mj", 4));
		}
		// Scans sheet positions, starting next to the chart and moving toward the target, for the
		// first other chart. With current 2 and target 5, it checks 3, 4 and 5.
		IWorksheetPart2 found = null;
		int i = start;
		while (i <= target)
		{
			IWorksheetPart2 item = ranges.a(i);
			if (!((object)item is ChartSeries))
			{
				i += step;
			}
			else
			{
				found = item;
				break;
			}
		}
		if (found != null)
		{
			ChartSeries other = (ChartSeries)(object)found;
			// The chart moves from its own gt() position to the found chart's gt() position. If
			// the found chart's gt() is 1, the moved chart goes to 1 and the range between is
			// re-stamped.
			int from = A_0.gt();
			int to = other.gt();
			this.MoveAndReindex(from, to);
		}
	}

	public ISheetSettings GetByKey(string A_0)
	{
		// The Hashtable indexer returns null for a missing key, so an unknown name yields null
		// rather than an exception.
		return (ISheetSettings)this.chartsByName[A_0];
	}

	public ISheetSettings GetByIndex(int A_0)
	{
		return (ISheetSettings)base.List[A_0];
	}
}

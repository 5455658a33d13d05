/*
 * Presents one border view over many cells. The constructor copies the range's cells once. Every
 * setter writes the same value into each cell's borders, and every getter reads the first cell
 * only, so mixed values report the first cell's. Side repeats this pattern for a single border
 * side.
 */
using System.Collections;
using System.Drawing;
using Valrozo.Documents.Xls;

/// <summary>
/// The borders of a range of several cells (<see cref="ItemGroup.Handle"/>): a setting goes to every cell of the
/// range, a value is read from its first cell.
/// </summary>
internal class HandleWrapper : ProxyWrapper, BorderSetCore
{
	/// <summary>
	/// Filled once in the constructor; later changes to the range are not seen here.
	/// </summary>
	private ArrayList cells = new ArrayList();

	public HandleWrapper(CellRange range)
		: base((OwnerContext)range.GetOwnerProxy(), range)
	{
		this.cells.AddRange(range.GetCells());
	}

	/// <summary>
	/// Throws when the range has no cells, because cells[0] does not exist in an empty ArrayList.
	/// </summary>
	private BorderSetCore First()
	{
		return ((CellRange)this.cells[0]).LayoutView().Handle();
	}

	/// <summary>
	/// Lazy: each cell's border set is fetched through LayoutView().Handle() only when the loop
	/// reaches it, so it is fetched fresh on every call.
	/// </summary>
	private IEnumerable Each()
	{
		foreach (CellRange cell in this.cells)
		{
			yield return cell.LayoutView().Handle();
		}
	}

	/// <summary>
	/// One entry per side in ItemNode.Sides, the same sides GetEnumerator yields.
	/// </summary>
	public int Count
	{
		get { return ItemNode.Sides.Length; }
	}

	/// <summary>
	/// Makes a new Side on every call. A Side stores no values and reads and writes the cells'
	/// borders directly.
	/// </summary>
	public ICommentSettings GetItem(Style style)
	{
		return new Side(this, style);
	}

	public ICommentSettings a(Style style)
	{
		return this.GetItem(style);
	}

	public IEnumerator GetEnumerator()
	{
		foreach (Style side in ItemNode.Sides)
		{
			yield return this.GetItem(side);
		}
	}

	public Alignment2 ColorIndex() { return this.First().ColorIndex(); }

	public void ColorIndex(Alignment2 value)
	{
		foreach (BorderSetCore borders in this.Each()) { borders.ColorIndex(value); }
	}

	public Color LineColor() { return this.First().LineColor(); }

	public void LineColor(Color value)
	{
		foreach (BorderSetCore borders in this.Each()) { borders.LineColor(value); }
	}

	public BorderStyle LineStyle() { return this.First().LineStyle(); }

	public void LineStyle(BorderStyle value)
	{
		foreach (BorderSetCore borders in this.Each()) { borders.LineStyle(value); }
	}

	public BorderStyle DiagonalStyle() { return this.First().DiagonalStyle(); }

	public void DiagonalStyle(BorderStyle value)
	{
		foreach (BorderSetCore borders in this.Each()) { borders.DiagonalStyle(value); }
	}

	/// <summary>One side of the borders of every cell of the range.</summary>
	private sealed class Side : ICommentSettings
	{
		private readonly HandleWrapper owner;
		private readonly Style style;

		internal Side(HandleWrapper owner, Style style)
		{
			this.owner = owner;
			this.style = style;
		}

		private ICommentSettings First() { return this.owner.First().GetItem(this.style); }

		private IEnumerable Each()
		{
			foreach (BorderSetCore borders in this.owner.Each())
			{
				yield return borders.GetItem(this.style);
			}
		}

		public Alignment2 GetMode() { return this.First().GetMode(); }

		public void SetValue(Alignment2 value)
		{
			foreach (ICommentSettings side in this.Each()) { side.SetValue(value); }
		}

		public ColorValue GetStore() { return this.First().GetStore(); }

		public Color GetTint() { return this.First().GetTint(); }

		public void SetTint(Color value)
		{
			foreach (ICommentSettings side in this.Each()) { side.SetTint(value); }
		}

		public BorderStyle GetOwner() { return this.First().GetOwner(); }

		public void SetOwner(BorderStyle value)
		{
			foreach (ICommentSettings side in this.Each()) { side.SetOwner(value); }
		}

		public bool GetVisible() { return this.First().GetVisible(); }

		public void SetVisible(bool value)
		{
			foreach (ICommentSettings side in this.Each()) { side.SetVisible(value); }
		}

		/// <summary>
		/// The owner proxy is the wrapper itself; a Side has no target proxy.
		/// </summary>
		IContextProvider IContextProvider.GetOwnerProxy() { return this.owner; }

		IContextProvider IContextProvider.GetTargetProxy() { return null; }
	}
}

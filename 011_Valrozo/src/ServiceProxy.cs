/*
 * Wraps an object obtained at construction as a CellRange and forwards each operation to the o()
 * of every cell comment in that range, skipping cells that have no comment. The getters and Fetch
 * return the value shared by all commented cells, and return null or false when those values
 * differ or when no cell has a comment. Bind must succeed in the constructor, and the cell list is
 * fetched again on every call. The explicit interface members only delegate to the public ones.
 */
using System;

internal class ServiceProxy : ProxyWrapper, IWorksheetPart
{
	/// <summary>
	/// Set only by Bind, and never null after construction, because Bind throws instead.
	/// </summary>
	private CellRange range;
	public ServiceProxy(OwnerContext A_0, object A_1)
		: base(A_0, A_1)
	{
		// If the wrapped object is not a CellRange, construction fails with ArgumentNullException,
		// so no member needs a null check.
		Bind();
	}
	public void Add(string A_0, IVisualElement A_1)
	{
		// Only existing comments receive the element; unlike the Caption setter, this never
		// creates a comment.
		CellRange[] cells = range.GetCells();
		for (int i = 0, o = cells.Length; i < o; i++)
		{
			if (cells[i].Comment() == null)
			{
				continue;
			}
			cells[i].Comment().o().Add(A_0, A_1);
		}
	}
	/// <summary>
	/// Finish maps here, so finishing through the interface has no effect.
	/// </summary>
	public void Flush()
	{
	}
	public void RefreshAll()
	{
		CellRange[] cells = range.GetCells();
		for (int i = 0, o = cells.Length; i < o; i++)
		{
			if (cells[i].Comment() == null)
			{
				continue;
			}
			cells[i].Comment().o().Reset();
		}
	}
	void IWorksheetPart.Reset()
	{
		this.RefreshAll();
	}

	/// <summary>Drops the formatting runs of the comments of the cells.</summary>
	void IWorksheetPart.b()
	{
		CellRange[] cells = range.GetCells();
		for (int i = 0; i < cells.Length; i++)
		{
			if (cells[i].Comment() != null)
			{
				cells[i].Comment().o().b();
			}
		}
	}
	public void Start()
	{
		CellRange[] cells = range.GetCells();
		for (int i = 0, o = cells.Length; i < o; i++)
		{
			if (cells[i].Comment() == null)
			{
				continue;
			}
			cells[i].Comment().o().AddRef();
		}
	}
	public void Resume()
	{
	}
	void IDisposableResource.AddRef()
	{
		this.Start();
	}
	/// <summary>
	/// Values are compared with object.Equals against the first commented cell; e.g. results A, A,
	/// B return null at the third cell.
	/// </summary>
	public IVisualElement Fetch(int A_0)
	{
		CellRange[] cells = range.GetCells();
		bool first = true;
		IVisualElement j = null;
		for (int i = 0, o = cells.Length; i < o; i++)
		{
			if (cells[i].Comment() == null)
			{
				continue;
			}
			if (first)
			{
				j = cells[i].Comment().o().Fetch(A_0);
				first = false;
				continue;
			}
			if (!object.Equals(j, cells[i].Comment().o().Fetch(A_0)))
			{
				return null;
			}
		}
		return j;
	}
	public void Assign(int A_0, int A_1, IVisualElement A_2)
	{
		CellRange[] cells = range.GetCells();
		for (int i = 0, o = cells.Length; i < o; i++)
		{
			if (cells[i].Comment() == null)
			{
				continue;
			}
			cells[i].Comment().o().Assign(A_0, A_1, A_2);
		}
	}
	private void Bind()
	{
		range = GetAs(typeof(CellRange)) as CellRange;
		if (range == null)
		{
			throw new ArgumentNullException(Module.Decode("", 17));
		}
	}
	public bool IsActive
	{
		get
		{
			CellRange[] cells = range.GetCells();
			bool first = true;
			// Returns false both for mixed readiness and when no commented cells exist, so false
			// alone cannot tell these cases apart.
			bool j = false;
			for (int i = 0, o = cells.Length; i < o; i++)
			{
				if (cells[i].Comment() == null)
				{
					continue;
				}
				if (first)
				{
					j = cells[i].Comment().o().IsReady;
					first = false;
					continue;
				}
				if (j != cells[i].Comment().o().IsReady)
				{
					return false;
				}
			}
			return j;
		}
	}
	public string Caption
	{
		get
		{
			CellRange[] cells = range.GetCells();
			bool first = true;
			string j = null;
			for (int i = 0, o = cells.Length; i < o; i++)
			{
				if (cells[i].Comment() == null)
				{
					continue;
				}
				if (first)
				{
					j = cells[i].Comment().o().Caption;
					first = false;
					continue;
				}
				// String != compares by value, so equal captions from different comments count as
				// matching.
				if (j != cells[i].Comment().o().Caption)
				{
					return null;
				}
			}
			return j;
		}
		set
		{
			CellRange[] cells = range.GetCells();
			for (int i = 0, o = cells.Length; i < o; i++)
			{
				// AddComment is used here, so every cell in the range gets the caption, including
				// cells that had no comment before.
				cells[i].AddComment().o().Caption = value;
			}
		}
	}
	public string Description
	{
		get
		{
			CellRange[] cells = range.GetCells();
			bool first = true;
			string j = null;
			for (int i = 0, o = cells.Length; i < o; i++)
			{
				if (cells[i].Comment() == null)
				{
					continue;
				}
				if (first)
				{
					// Description is built from each comment's Name, which IWorksheetPart.Name
					// also returns.
					j = cells[i].Comment().o().Name;
					first = false;
					continue;
				}
				if (j != cells[i].Comment().o().Name)
				{
					return null;
				}
			}
			return j;
		}
	}
	string IWorksheetPart.Name
	{
		get
		{
			return this.Description;
		}
	}
	bool IWorksheetPart.IsReady
	{
		get
		{
			return this.IsActive;
		}
	}
	void IWorksheetPart.Finish()
	{
		this.Flush();
	}
}

/*
 * Presents a CellRange as a single edit session by sending each operation to the worksheet parts
 * of the range's cells. Broadcast, Flush, Release and b reach only cells where IsUniform is true,
 * while SetItem and Rename reach every cell. GetItem, SharedName and IsReady return a value only
 * when all cells are uniform and their parts agree, and otherwise return null or false. The
 * explicit interface members forward to the public ones, but IWorksheetPart.Reset maps to Release
 * and not to the empty Reset.
 */
using System;

internal class PageCollection : EditSession
{
	private CellRange range;

	IContextProvider IContextProvider.GetOwnerProxy()
	{
		return GetStore;
	}

	IContextProvider IContextProvider.GetTargetProxy()
	{
		return (IContextProvider)Backing;
	}

	private PageCollection()
	{
	}

	public PageCollection(CellRange range)
	{
		// Rejecting null here lets every member call range.GetCells without checking.
		if (range == null)
		{
			throw new ArgumentNullException(Module.Decode("", 13));
		}
		this.range = range;
	}

	public void Broadcast(string name, IVisualElement element)
	{
		CellRange[] cells = range.GetCells();
		for (int i = 0; i < cells.Length; i++)
		{
			// Non-uniform cells are skipped without any error.
			if (cells[i].IsUniform())
			{
				cells[i].GetWorksheetPart().Add(name, element);
			}
		}
	}

	public void Reset()
	{
	}

	public void Release()
	{
		// Each uniform cell's part is cast directly to CachedPageReader, so a part of any other
		// type throws InvalidCastException.
		CellRange[] cells = range.GetCells();
		for (int i = 0; i < cells.Length; i++)
		{
			if (cells[i].IsUniform())
			{
				((CachedPageReader)(object)cells[i].GetWorksheetPart()).Resume();
			}
		}
	}

	void IWorksheetPart.Reset()
	{
		this.Release();
	}

	public void Flush()
	{
		// IWorksheetPart.Finish routes here.
		CellRange[] cells = range.GetCells();
		for (int i = 0; i < cells.Length; i++)
		{
			if (cells[i].IsUniform())
			{
				cells[i].GetWorksheetPart().Finish();
			}
		}
	}

	void IWorksheetPart.Finish()
	{
		this.Flush();
	}

	/// <summary>Drops the formatting runs of the cells' texts.</summary>
	void IWorksheetPart.b()
	{
		CellRange[] cells = range.GetCells();
		for (int i = 0; i < cells.Length; i++)
		{
			if (cells[i].IsUniform())
			{
				cells[i].GetWorksheetPart().b();
			}
		}
	}

	public void Dispose()
	{
	}

	public void Touch()
	{
	}

	public IVisualElement GetItem(int index)
	{
		CellRange[] cells = range.GetCells();
		int count = cells.Length;
		// An empty range or any non-uniform cell gives null.
		if (count == 0)
		{
			return null;
		}
		if (!cells[0].IsUniform())
		{
			return null;
		}
		IVisualElement first = cells[0].GetWorksheetPart().Fetch(index);
		for (int i = 1; i < count; i++)
		{
			if (!cells[i].IsUniform())
			{
				return null;
			}
			// Parts are compared by reference: three uniform cells that fetch A, A and B give
			// null.
			if ((object)first != (object)cells[i].GetWorksheetPart().Fetch(index))
			{
				return null;
			}
		}
		return first;
	}

	public void SetItem(int first, int second, IVisualElement element)
	{
		CellRange[] cells = range.GetCells();
		for (int i = 0; i < cells.Length; i++)
		{
			// Both ints pass unchanged to every cell, uniform or not.
			cells[i].GetWorksheetPart().Assign(first, second, element);
		}
	}

	public OwnerContext GetStore
	{
		get
		{
			// GetOwnerProxy also returns this value.
			return (OwnerContext)(object)range.GetOwnerProxy();
		}
	}

	public bool IsReady
	{
		get
		{
			CellRange[] cells = range.GetCells();
			int count = cells.Length;
			if (count == 0)
			{
				// An empty range counts as not ready.
				return false;
			}
			for (int i = 0; i < count; i++)
			{
				if (!cells[i].IsUniform())
				{
					return false;
				}
				if (!cells[i].GetWorksheetPart().IsReady)
				{
					return false;
				}
			}
			return true;
		}
	}

	public object Backing
	{
		get
		{
			return range;
		}
	}

	public string SharedName
	{
		get
		{
			CellRange[] cells = range.GetCells();
			int count = cells.Length;
			if (count == 0)
			{
				return null;
			}
			if (!cells[0].IsUniform())
			{
				return null;
			}
			string first = cells[0].GetWorksheetPart().Caption;
			for (int i = 1; i < count; i++)
			{
				if (!cells[i].IsUniform())
				{
					return null;
				}
				// Captions are compared by string value, unlike GetItem's reference check.
				if (first != cells[i].GetWorksheetPart().Caption)
				{
					return null;
				}
			}
			return first;
		}
	}

	public string Identifier
	{
		get
		{
			CellRange[] cells = range.GetCells();
			int count = cells.Length;
			if (count == 0)
			{
				return null;
			}
			// There is no IsUniform check here. Names "a", "a" give "a", while "a", "b" give null.
			string first = cells[0].GetWorksheetPart().Name;
			if (first == null)
			{
				return first;
			}
			for (int i = 1; i < count; i++)
			{
				if (first != cells[i].GetWorksheetPart().Name)
				{
					return null;
				}
			}
			return first;
		}
	}

	public string Rename
	{
		set
		{
			CellRange[] cells = range.GetCells();
			for (int i = 0; i < cells.Length; i++)
			{
				// Every cell is renamed, but SharedName reads the caption back only when all cells
				// are uniform.
				cells[i].GetWorksheetPart().Caption = value;
			}
		}
	}

	void IWorksheetPart.Add(string name, IVisualElement element)
	{
		this.Broadcast(name, element);
	}

	IVisualElement IWorksheetPart.Fetch(int index)
	{
		return this.GetItem(index);
	}

	void IWorksheetPart.Assign(int row, int column, IVisualElement element)
	{
		this.SetItem(row, column, element);
	}

	string IWorksheetPart.Caption
	{
		get { return this.SharedName; }
		set { this.Rename = value; }
	}

	string IWorksheetPart.Name
	{
		get { return this.Identifier; }
	}

	void IDisposableResource.AddRef()
	{
		// AddRef and Resume map to the empty Touch and Reset, so neither has any effect.
		this.Touch();
	}

	void IDisposableResource.Resume()
	{
		this.Reset();
	}
}

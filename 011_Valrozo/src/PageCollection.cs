using System;

internal class PageCollection : EditSession
{
	private CellRange range;

	IContextProvider IContextProvider.GetOwnerProxy
	{
		get
		{
			return GetStore;
		}
	}

	IContextProvider IContextProvider.GetTargetProxy
	{
		get
		{
			return (IContextProvider)Backing;
		}
	}

	private PageCollection()
	{
	}

	public PageCollection(CellRange range)
	{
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
			if (cells[i].IsUniform())
			{
				cells[i].GetPart().Add(name, element);
			}
		}
	}

	public void Reset()
	{
	}

	public void Release()
	{
		CellRange[] cells = range.GetCells();
		for (int i = 0; i < cells.Length; i++)
		{
			if (cells[i].IsUniform())
			{
				((CachedPageReader)(object)cells[i].GetPart()).Resume();
			}
		}
	}

	void IWorksheetPart.Reset()
	{
		this.Release();
	}

	public void Flush()
	{
		CellRange[] cells = range.GetCells();
		for (int i = 0; i < cells.Length; i++)
		{
			if (cells[i].IsUniform())
			{
				cells[i].GetPart().Finish();
			}
		}
	}

	void IWorksheetPart.Finish()
	{
		this.Flush();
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
		if (count == 0)
		{
			return null;
		}
		if (!cells[0].IsUniform())
		{
			return null;
		}
		IVisualElement first = cells[0].GetPart().Fetch(index);
		for (int i = 1; i < count; i++)
		{
			if (!cells[i].IsUniform())
			{
				return null;
			}
			if ((object)first != (object)cells[i].GetPart().Fetch(index))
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
			cells[i].GetPart().Assign(first, second, element);
		}
	}

	public OwnerContext GetStore
	{
		get
		{
			return (OwnerContext)(object)range.GetContext();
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
				return false;
			}
			for (int i = 0; i < count; i++)
			{
				if (!cells[i].IsUniform())
				{
					return false;
				}
				if (!cells[i].GetPart().IsReady)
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
			string first = cells[0].GetPart().Caption;
			for (int i = 1; i < count; i++)
			{
				if (!cells[i].IsUniform())
				{
					return null;
				}
				if (first != cells[i].GetPart().Caption)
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
			string first = cells[0].GetName();
			if (first == null)
			{
				return first;
			}
			for (int i = 1; i < count; i++)
			{
				if (first != cells[i].GetName())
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
				cells[i].GetPart().Caption = value;
			}
		}
	}
}

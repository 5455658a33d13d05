using System;

/// <summary>The names defined in an external workbook (EXTERNNAME records) that formulas use.</summary>
internal class ItemCollection4 : ObservableList
{
	internal ItemCollection4(OwnerContext owner, object parent)
		: base(owner, parent)
	{
	}

	internal ChangeNotifier this[int index]
	{
		get { return (ChangeNotifier)this.InnerList[index]; }
	}

	/// <summary>Adds a name read from an EXTERNNAME record.</summary>
	internal int Add(RecordPacket record)
	{
		return this.List.Add(new ChangeNotifier(this.GetOwner(), this, record, this.Count));
	}

	/// <summary>Adds a name unless it is there; returns its index.</summary>
	internal int RegisterName(string name)
	{
		int index = this.GetIndexByName(name);
		if (index >= 0)
		{
			return index;
		}
		RecordPacket record = (RecordPacket)RecordFactory2.Create(RecordKind2.Code35);
		record.SetLabel(name);
		return this.Add(record);
	}

	internal int GetIndexByName(string name)
	{
		for (int i = 0; i < this.Count; i++)
		{
			if (string.Equals(this[i].GetTargetProxy(), name, StringComparison.OrdinalIgnoreCase))
			{
				return i;
			}
		}
		return -1;
	}

	internal bool ContainsKey(string name)
	{
		return this.GetIndexByName(name) >= 0;
	}

	internal void Serialize(ItemCollection2 records)
	{
		for (int i = 0; i < this.Count; i++)
		{
			this[i].Serialize(records);
		}
	}
}

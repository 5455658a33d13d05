/*
 * Represents a PDF list field: list items come from the "Opt" array, and the selection is kept
 * both as indices in "I" and as a value in "V". The collection is rebuilt from the dictionary on
 * each GetItems call. Setting an index writes "I" and then sets the matching item's value. Setting
 * a value finds the item, updates "I" if it differs, writes "V" and marks the widget changed.
 */
using System;
internal class SelectList : FormWidgetBase
{
	internal SelectList(PdfDictionary A_0, ObjectResolver A_1) : base(A_0, A_1)
	{
	}
	internal ItemCollection CreateItems()
	{
		ItemCollection items = new ItemCollection(this);
		PdfArray options = (FormWidgetBase.GetFieldEntry(this.Dictionary, this.Resolver(), "Opt", true) as PdfArray);
		for (int i = 0, count = options.Count(); i < count; i++)
		{
			ContentEntry entry = this.Resolver().Resolve(options.Get(i));
			ListItem item = null;
			// An "Opt" entry is either a plain string, giving display text with no export value,
			// or a pair [export, display]; for example ["a","Apple"] yields text "Apple" and value
			// "a".
			if (entry is ByteEncoding)
			{
				ByteEncoding text = entry as ByteEncoding;
				item = new ListItem(text.Text(), null, this, this.Resolver());
			}
			else
			{
				PdfArray pair = entry as PdfArray;
				ByteEncoding exportValue = this.Resolver().Resolve(pair.Get(0)) as ByteEncoding;
				ByteEncoding displayText = this.Resolver().Resolve(pair.Get(1)) as ByteEncoding;
				item = new ListItem(displayText.Text(), exportValue.Text(), this, this.Resolver());
			}
			items.Add(item);
		}
		return items;
	}
	private int ReadSelectedIndex()
	{
		// -1 means no selection; only the first entry of "I" is read, so a multi-selection reports
		// just its first listed index.
		int index = -1;
		if (this.Dictionary.ContainsKey("I"))
		{
			PdfArray indices = this.Resolver().Resolve(this.Dictionary.Get("I")) as PdfArray;
			if (indices.Count() > 0)
			{
				PdfInteger first = this.Resolver().Resolve(indices.Get(0)) as PdfInteger;
				index = first.IntValue();
			}
		}
		return index;
	}
	private string ReadSelectedValue()
	{
		string value = null;
		int index = this.GetSelectedIndex();
		// "V" takes precedence over the index; an array "V" yields its first element, and the item
		// text at the index is only a fallback.
		if (this.Dictionary.ContainsKey("V"))
		{
			ContentEntry entry = this.Resolver().Resolve(this.Dictionary.Get("V"));
			if (entry is ByteEncoding)
			{
				return (entry as ByteEncoding).Text();
			}
			PdfArray values = entry as PdfArray;
			ByteEncoding first = this.Resolver().Resolve(values.Get(0)) as ByteEncoding;
			return first.Text();
		}
		else
		{
			if (index > -1)
			{
				value = this.GetItems().GetItem(index).GetText();
			}
		}
		return value;
	}
	private void ApplySelectedIndex(int A_0)
	{
		// The range is checked before the read-only test, so a read-only field still throws on a
		// bad index but otherwise ignores the call.
		if (A_0 < 0 || A_0 >= this.GetItems().Count)
		{
			throw new ArgumentOutOfRangeException("SelectedIndex");
		}
		int index = A_0;
		if (!this.IsReadOnly())
		{
			this.Dictionary.Set("I", new PdfArray(new int[]
			{
				index
			}));
			this.ApplySelectedValue(this.GetItems().GetItem(index).GetValue());
			this.SetChanged(true);
		}
	}
	private void ApplySelectedValue(string A_0)
	{
		ItemCollection items = this.GetItems();
		int position = 0;
		int found = -1;
		foreach (ListItem item in items)
		{
			// The first matching item wins, so duplicate values always resolve to the earliest
			// position.
			if (item.GetValue() == A_0)
			{
				found = position;
				break;
			}
			position++;
		}
		if (found == -1)
		{
			throw new ArgumentOutOfRangeException("index");
		}
		// ApplySelectedIndex calls back into this method; this comparison is what stops the two
		// from calling each other again.
		if (found != this.ReadSelectedIndex())
		{
			this.ApplySelectedIndex(found);
		}
		string value = A_0;
		if (this.Dictionary.ContainsKey("V"))
		{
			ContentEntry entry = this.Resolver().Resolve(this.Dictionary.Get("V"));
			// Keeps the existing shape of "V": a string stays a string, and an array is cleared to
			// hold only the new value.
			if (entry == null || entry is ByteEncoding)
			{
				this.Dictionary.SetString("V", value);
			}
			else
			{
				PdfArray values = entry as PdfArray;
				values.Clear();
				values.Add(new ByteEncoding(value));
				this.Dictionary.Set("V", values);
			}
		}
		else
		{
			this.Dictionary.SetString("V", value);
		}
		this.SetChanged(true);
	}
	public int GetSelectedIndex()
	{
		return this.ReadSelectedIndex();
	}
	public void SetSelectedIndex(int A_0)
	{
		this.ApplySelectedIndex(A_0);
	}
	public ListItem GetSelectedItem()
	{
		ListItem item = null;
		if (this.GetSelectedIndex() > -1)
		{
			item = this.GetItems().GetItem(this.GetSelectedIndex());
		}
		return item;
	}
	public string GetSelectedValue()
	{
		return this.ReadSelectedValue();
	}
	public void SetSelectedValue(string A_0)
	{
		this.ApplySelectedValue(A_0);
	}
	public ItemCollection GetItems()
	{
		return this.CreateItems();
	}
}

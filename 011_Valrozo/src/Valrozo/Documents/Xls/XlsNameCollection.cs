/*
 * Presents the workbook's defined names as a List backed by an IRowSet. Add, Clear, Remove and
 * removal by index change both the IRowSet and the list. Removal by item works through the item's
 * name rather than its position.
 */
using System;
using System.Collections.Generic;

namespace Valrozo.Documents.Xls
{
	public class XlsNameCollection : List<XlsName>
	{
		private IRowSet names;

		/// <summary>
		/// Hides List.Count and reports the IRowSet's count instead. A caller using a
		/// List&lt;XlsName&gt; reference gets the list's own count.
		/// </summary>
		public new int Count
		{
			get
			{
				return this.names.Count;
			}
		}

		internal XlsNameCollection(IRowSet names)
		{
			this.names = names;
			int num = 0;
			while (num < this.names.Count)
			{
				// The records are read by position from the row set, so the list starts in the
				// same order.
				CellFormula formula = this.names.NotifyEntries(num);
				XlsName item = new XlsName(formula);
				base.Add(item);
				num = num + 1;
			}
		}

		public XlsName Add(string name)
		{
			// Whatever record names.Find returns for this name is wrapped and appended to the
			// list.
			CellFormula formula = this.names.Find(name);
			XlsName xlsName = new XlsName(formula);
			base.Add(xlsName);
			return xlsName;
		}

		public XlsName Add(string name, string refersTo)
		{
			CellFormula formula = this.names.FindPath(name, refersTo);
			XlsName xlsName = new XlsName(formula);
			base.Add(xlsName);
			return xlsName;
		}

		public new void Add(XlsName item)
		{
			this.names.Resolve(item.GetNameRecord());
			base.Add(item);
		}

		public new void AddRange(IEnumerable<XlsName> collection)
		{
			foreach (XlsName item in collection)
			{
				this.Add(item);
			}
		}

		public new void Clear()
		{
			this.names.Clear();
			base.Clear();
		}

		public new void Insert(int index, XlsName item)
		{
			// The index is not used: the item goes through Add, so it is appended at the end of
			// both stores.
			this.Add(item);
		}

		public new void InsertRange(int index, IEnumerable<XlsName> collection)
		{
			foreach (XlsName item in collection)
			{
				this.Insert(index, item);
			}
		}

		public new bool Remove(XlsName item)
		{
			// The row set entry is removed by the item's name, so any entry with that name is
			// affected, whether or not the item is in this list.
			this.names.Remove(item.Name);
			return base.Remove(item);
		}

		public new int RemoveAll(Predicate<XlsName> match)
		{
			int removed = 0;
			int index = 0;
			// Uses base.Count because the loop indexes the list, and the hiding Count reports the
			// row set instead. A match leaves the index in place, since the next name shifts into
			// that slot.
			while (index < base.Count)
			{
				if (match(base[index]) && this.Remove(base[index]))
				{
					removed = removed + 1;
				}
				else
				{
					index = index + 1;
				}
			}
			return removed;
		}

		public new void RemoveAt(int index)
		{
			this.names.RemoveAt(index);
			base.RemoveAt(index);
		}

		public new void RemoveRange(int index, int count)
		{
			for (int num = 0; num < count; num++)
			{
				// Removing at the same index count times removes a consecutive run, because later
				// entries shift left.
				this.names.RemoveAt(index);
				base.RemoveAt(index);
			}
		}
	}
}

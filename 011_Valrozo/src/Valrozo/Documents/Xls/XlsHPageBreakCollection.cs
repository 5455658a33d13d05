/*
 * Presents a worksheet's horizontal page breaks as a List, mirroring each change into the
 * worksheet's clipper collection. The clipper is updated first, then the list, so both keep the
 * same order. Because the methods are hidden rather than overridden, calls made through a List
 * reference skip the clipper.
 */
using System;
using System.Collections.Generic;

namespace Valrozo.Documents.Xls
{
	public class XlsHPageBreakCollection : List<XlsHPageBreak>
	{
		private Worksheet worksheet;

		private ItemCollection6 pageBreaks;

		internal XlsHPageBreakCollection(Worksheet worksheet)
		{
			this.worksheet = worksheet;
			// The clipper collection is fetched once here. The list is then filled from it by
			// position, so at this point index i in the list matches index i in the clipper.
			this.pageBreaks = worksheet.GetClipper();
			int num = 0;
			while (num < this.pageBreaks.Count)
			{
				RangeReference record = this.pageBreaks.ItemAt(num);
				XlsHPageBreak item = new XlsHPageBreak(record);
				base.Add(item);
				num = num + 1;
			}
		}

		public new void Add(XlsHPageBreak item)
		{
			this.pageBreaks.AppendItem(item.GetPageBreakRecord());
			base.Add(item);
		}

		/// <summary>
		/// The record comes from the worksheet's clipper through CreateItem. Unlike Add(item), this
		/// overload does not call AppendItem, so whether the clipper keeps the record depends on
		/// CreateItem.
		/// </summary>
		public void Add(int startRow, int endRow, int column)
		{
			RangeReference record = this.worksheet.GetClipper().CreateItem(startRow, endRow, column);
			base.Add(new XlsHPageBreak(record));
		}

		public new void AddRange(IEnumerable<XlsHPageBreak> collection)
		{
			foreach (XlsHPageBreak item in collection)
			{
				this.Add(item);
			}
		}

		public new void Clear()
		{
			this.pageBreaks.Clear();
			base.Clear();
		}

		public new void Insert(int index, XlsHPageBreak item)
		{
			this.pageBreaks.InsertItem(index, item.GetPageBreakRecord());
			base.Insert(index, item);
		}

		public new void InsertRange(int index, IEnumerable<XlsHPageBreak> collection)
		{
			foreach (XlsHPageBreak item in collection)
			{
				// The index is incremented after each insert, so the items keep their input order
				// starting at index.
				this.Insert(index++, item);
			}
		}

		public new bool Remove(XlsHPageBreak item)
		{
			// The clipper is updated even when the item is not in this list; the return value
			// reflects only the list.
			this.pageBreaks.RemoveItem(item.GetPageBreakRecord());
			return base.Remove(item);
		}

		public new int RemoveAll(Predicate<XlsHPageBreak> match)
		{
			int removed = 0;
			int index = 0;
			while (index < this.Count)
			{
				// A match is removed without moving the index, since the next item shifts into
				// that slot. For example, [a,b] with both matching returns 2 after two checks at
				// index 0.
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
			this.pageBreaks.RemoveAt(index);
			base.RemoveAt(index);
		}

		public new void RemoveRange(int index, int count)
		{
			for (int num = 0; num < count; num++)
			{
				// Removing repeatedly at the same index works because later breaks shift left. For
				// example, index 0 with count 3 removes the first three breaks.
				this.pageBreaks.RemoveAt(index);
				base.RemoveAt(index);
			}
		}
	}
}

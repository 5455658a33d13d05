/*
 * Presents a chart's points as a List while mirroring each change into the underlying SlotTable.
 * Every hiding method updates the SlotTable first and then the list, so both keep the same order.
 * These methods hide the List members rather than override them, so calls made through a
 * List<XlsChartPoint> reference bypass the SlotTable.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Valrozo.Documents.Xls
{
	public class XlsChartPointCollection : List<XlsChartPoint>
	{
		private SlotTable points;

		internal XlsChartPointCollection(SlotTable points)
		{
			this.points = points;
			// Only entries that are ChartArea records become points; any other entry is skipped.
			// As a result, list positions may not match SlotTable positions when other entries
			// exist.
			IEnumerator enumerator = points.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ChartArea area = enumerator.Current as ChartArea;
				if (area != null)
				{
					base.Add(new XlsChartPoint(area));
				}
			}
		}

		public new void Add(XlsChartPoint item)
		{
			this.points.Store(item.GetPointRecord());
			base.Add(item);
		}

		public new void AddRange(IEnumerable<XlsChartPoint> collection)
		{
			foreach (XlsChartPoint item in collection)
			{
				this.Add(item);
			}
		}

		public new void Clear()
		{
			this.points.Reset();
			base.Clear();
		}

		/// <summary>
		/// Uses the same index in both stores, which assumes their positions line up.
		/// </summary>
		public new void Insert(int index, XlsChartPoint item)
		{
			this.points.StoreAt(index, item.GetPointRecord());
			base.Insert(index, item);
		}

		public new void InsertRange(int index, IEnumerable<XlsChartPoint> collection)
		{
			foreach (XlsChartPoint item in collection)
			{
				// The index is incremented after each insert, so the items keep their input order
				// starting at index.
				this.Insert(index++, item);
			}
		}

		public new bool Remove(XlsChartPoint item)
		{
			this.points.Forget(item.GetPointRecord());
			return base.Remove(item);
		}

		/// <summary>
		/// Index advances only when nothing is removed, because a removal shifts the next item into
		/// the same slot. Example: with [a,b,c] and a match on a and b, removing a leaves index 0
		/// pointing at b, which is removed next, then c is checked; the result is 2.
		/// </summary>
		public new int RemoveAll(Predicate<XlsChartPoint> match)
		{
			int removed = 0;
			int index = 0;
			while (index < this.Count)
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
			this.points.ForgetAt(index);
			base.RemoveAt(index);
		}

		public new void RemoveRange(int index, int count)
		{
			for (int num = 0; num < count; num++)
			{
				// Removing at the same index count times works because later items shift left. For
				// example, index 1 with count 2 removes the original items 1 and 2.
				this.points.ForgetAt(index);
				base.RemoveAt(index);
			}
		}
	}
}

/*
 * Presents the workbook's cell styles as a List over a ComponentCollection. Name lookups and
 * Remove(string) search the list in order, and structural changes go to the ComponentCollection
 * first and then to the list. The methods hide rather than override the List members, so calls
 * made through a List reference touch only the list.
 */
using System;
using System.Collections.Generic;

namespace Valrozo.Documents.Xls
{
	public class XlsStyleCollection : List<XlsStyle>
	{
		private ComponentCollection styles;

		/// <summary>
		/// Searches in order with string.Compare, which is culture-sensitive and case-sensitive. It
		/// returns the first style whose Name compares equal, or null when none matches.
		/// </summary>
		public XlsStyle this[string name]
		{
			get
			{
				for (int num = 0; num < this.Count; num++)
				{
					XlsStyle xlsStyle = base[num];
					if (string.Compare(xlsStyle.Name, name) == 0)
					{
						return xlsStyle;
					}
				}
				return null;
			}
		}

		internal XlsStyleCollection(ComponentCollection styles)
		{
			this.styles = styles;
			int num = 0;
			while (num < styles.Count)
			{
				// Styles are read by position, so at this point the list order matches the
				// ComponentCollection.
				CellView view = styles.GetStyle(num);
				XlsStyle item = new XlsStyle(view);
				base.Add(item);
				num = num + 1;
			}
		}

		public XlsStyle Add(string name)
		{
			CellView view = this.styles.CreateStyle(name);
			XlsStyle xlsStyle = new XlsStyle(view);
			base.Add(xlsStyle);
			return xlsStyle;
		}

		/// <summary>
		/// Asks the ComponentCollection, not the list, so the answer reflects the underlying
		/// styles.
		/// </summary>
		public bool Contains(string name)
		{
			return this.styles.ContainsStyle(name);
		}

		/// <summary>
		/// Removes only the first list entry whose name matches. If none matches, neither store
		/// changes. For example, with the names [Normal, Title, Title], Remove("Title") removes the
		/// entry at index 1 from the list and asks the ComponentCollection to remove "Title".
		/// </summary>
		public void Remove(string name)
		{
			int found = -1;
			for (int num = 0; num < this.Count; num++)
			{
				if (string.Compare(base[num].Name, name) == 0)
				{
					found = num;
					break;
				}
			}
			if (found > -1)
			{
				this.styles.RemoveStyle(name);
				base.RemoveAt(found);
			}
		}

		public new void Add(XlsStyle item)
		{
			this.styles.AddStyle(item.GetHandle());
			base.Add(item);
		}

		public new void AddRange(IEnumerable<XlsStyle> collection)
		{
			foreach (XlsStyle item in collection)
			{
				this.Add(item);
			}
		}

		public new void Clear()
		{
			this.styles.Clear();
			base.Clear();
		}

		public new void Insert(int index, XlsStyle item)
		{
			// Uses the same index in both stores, which assumes their positions line up.
			this.styles.InsertStyle(index, item.GetHandle());
			base.Insert(index, item);
		}

		public new void InsertRange(int index, IEnumerable<XlsStyle> collection)
		{
			foreach (XlsStyle item in collection)
			{
				this.Insert(index++, item);
			}
		}

		public new bool Remove(XlsStyle item)
		{
			// The ComponentCollection entry is removed by the style's name; the return value
			// reflects only the list.
			this.styles.RemoveStyle(item.Name);
			return base.Remove(item);
		}

		public new int RemoveAll(Predicate<XlsStyle> match)
		{
			int removed = 0;
			int index = 0;
			while (index < this.Count)
			{
				// A match leaves the index in place, because the next style shifts into that slot.
				// For example, [a,b,c] with only b matching checks a, then removes b, then checks
				// c, and returns 1.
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
			this.styles.RemoveAt(index);
			base.RemoveAt(index);
		}

		public new void RemoveRange(int index, int count)
		{
			for (int num = 0; num < count; num++)
			{
				// Removing at the same index count times works because later styles shift left.
				// For example, index 2 with count 3 removes the original styles 2, 3 and 4.
				this.styles.RemoveAt(index);
				base.RemoveAt(index);
			}
		}
	}
}

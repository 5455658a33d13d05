using System;
using System.Collections.Generic;

namespace Valrozo.Documents.Xls
{
	/// <summary>
	/// A collection of a vertical page breaks on the the worksheet.
	/// </summary>
	public class XlsVPageBreakCollection : List<XlsVPageBreak>
	{
		private Worksheet _range;
		private PageBreakList _innerCollection;

		internal XlsVPageBreakCollection(Worksheet range)
		{
			this._range = range;

			int count = range.GetPageBreaks().Count;
			for (int i = 0; i < count; i++)
			{
				CellRangeObject vPageBreak = range.GetPageBreaks().a(i);
				XlsVPageBreak pageBreak = new(vPageBreak);
				base.Add(pageBreak);
			}
		}

		#region Methods

		/// <summary>
		/// Adds a page break to this worksheet page breaks collection for the specified range.
		/// </summary>
		/// <param name="startRow">The start row offset of the page break area.</param>
		/// <param name="endRow">The end row offset of the page break area.</param>
		/// <param name="column">The column offset of the page break.</param> 
		/// <returns>The newly inserted page break.</returns>
		public XlsVPageBreak Add(int startRow, int endRow, int column)
		{
			CellRangeObject pageBreak = this._range.GetPageBreaks().a(startRow, endRow, column);
			XlsVPageBreak xlsPageBreak = new(pageBreak);
			base.Add(xlsPageBreak);
			return xlsPageBreak;
		}

		/// <summary>
		/// Adds a vertical page break.
		/// </summary>
		/// <param name="item">The new page break object.</param>
		public new void Add(XlsVPageBreak item)
		{
			this._range.GetPageBreaks().b(item.GetHandle());
			base.Add(item);
		}

		/// <summary>
		/// Adds a range of vertical page breaks.
		/// </summary>
		public new void AddRange(IEnumerable<XlsVPageBreak> collection)
		{
			foreach (XlsVPageBreak item in collection)
				this.Add(item);
		}

		/// <summary>
		/// Removes all page breaks in collection.
		/// </summary>
		public new void Clear()
		{
			this._range.GetPageBreaks().Clear();
			base.Clear();
		}
		
		/// <summary>
		/// Inserts a new page break. 
		/// </summary>
		/// <param name="index">The zero-based new page break index in collection.</param>
		/// <param name="item">The new page break object.</param> 
		public new void Insert(int index, XlsVPageBreak item)
		{
			this._range.GetPageBreaks().a(index, item.GetHandle());
			base.Insert(index, item);
		}

		/// <summary>
		/// Inserts a range of vertical page breaks.
		/// </summary>
		public new void InsertRange(int index, IEnumerable<XlsVPageBreak> collection)
		{
			foreach (XlsVPageBreak item in collection)
			{
				this.Insert(index, item);
				index++;
			}
		}

		/// <summary>
		/// Removes a vertical page break.
		/// </summary>
		public new bool Remove(XlsVPageBreak item)
		{
			this._range.GetPageBreaks().a(item.GetHandle());
			return base.Remove(item);
		}

		/// <summary>
		/// Removes all vertical page breaks that match the conditions defined by the specified predicate.
		/// </summary>
		/// <param name="match">
		/// Predicate: The System.Predicate{T} delegate that defines the conditions of the Xls.XlsVPageBreak to remove.
		/// </param>
		public new int RemoveAll(Predicate<XlsVPageBreak> match)
		{
			int result = 0;
			int i = 0;

			while (i < base.Count)
			{
				if (match(base[i]))
					if (this.Remove(base[i]))
					{
						result++;
						continue;
					}
				i++;
			}

			return result;
		}

		/// <summary>
		/// Removes a vertical page break at the specified zero-based index.
		/// </summary>
		public new void RemoveAt(int index)
		{
			this._range.GetPageBreaks().RemoveAt(index);
			base.RemoveAt(index);
		}

		/// <summary>
		/// Removes a range of vertical page breaks.
		/// </summary>
		/// <param name="index">The zero-based starting index of the range of vertical page breaks to remove.</param>
		/// <param name="count">The number of vertical page breaks to remove. </param>
		public new void RemoveRange(int index, int count)
		{
			for (int i = 0; i < count; i++)
			{
				this._range.GetPageBreaks().RemoveAt(index);
				base.RemoveAt(index);
			}
		}

		#endregion
	}
}

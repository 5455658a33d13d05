using System;
using System.Collections.Generic;

namespace Valrozo.Documents.Xls
{
	/// <summary>
	/// Collection of the XlsHyperlink objects representing hyperlinks in worksheet.
	/// </summary>
	public class XlsHyperlinkCollection : List<XlsHyperlink>
	{
		private Worksheet _range;
		private HyperlinkCollection _innerCollection;

		internal XlsHyperlinkCollection(Worksheet range)
		{
			this._range = range;
			this._innerCollection = range.GetCellEditor();

			int count = this._innerCollection.Count;
			for (int i = 0; i < count; i++)
			{
				Hyperlink box = this._innerCollection.a(i);
				XlsHyperlink hyperlink = new XlsHyperlink(box);
				base.Add(hyperlink);
			}
		}

		#region Methods

		/// <summary>
		/// Adds a hyperlink object to collection.
		/// </summary>
		/// <param name="row">The hyperlink start row range offset.</param>
		/// <param name="column">The hyperlink start column range offset.</param>
		/// <returns>The newly added hyperlink object.</returns>
		public XlsHyperlink Add(int row, int column)
		{
			XlsHyperlink hyperlink = new XlsHyperlink(this._range.GetCellEditor().CreateHyperlink(this._range.GetRangeByPoint(row, column)));
			base.Add(hyperlink);
			return hyperlink;
		}

		/// <summary>
		/// Adds a hyperlink object to collection.
		/// </summary>
		/// <param name="item">The Xls.XlsHyperlink object to add.</param>
		public new void Add(XlsHyperlink item)
		{
			this._innerCollection.AddHyperlink(item.GetInnerHyperlink());
			base.Add(item);
		}

		/// <summary>
		/// Adds a range of hyperlink objects to collection.
		/// </summary>
		/// <param name="collection">The Xls.XlsHyperlink collection whose elements to add.</param>
		public new void AddRange(IEnumerable<XlsHyperlink> collection)
		{
			foreach (XlsHyperlink item in collection)
				this.Add(item);
		}

		/// <summary>
		/// Removes all hyperlink objects in collection.
		/// </summary>
		public new void Clear()
		{
			this._innerCollection.Clear();
			base.Clear();
		}

		/// <summary>
		/// Inserts a hyperlink object to the collection at the specified index.
		/// </summary>
		/// <param name="index">The  zero-based index at which item should be inserted.</param>
		/// <param name="item">The Xls.XlsHyperlink object to insert.</param> 
		public new void Insert(int index, XlsHyperlink item)
		{
			this._innerCollection.InsertHyperlink(index, item.GetInnerHyperlink());
			base.Insert(index, item);
		}

		/// <summary>
		/// Inserts the elements of a collection into the collection at the specified index.
		/// </summary>
		/// <param name="index">The  zero-based index at which the new elements should be inserted.</param>
		/// <param name="collection">The Xls.XlsHyperlink collection whose elements to add.</param> 
		public new void InsertRange(int index, IEnumerable<XlsHyperlink> collection)
		{
			foreach (XlsHyperlink item in collection)
			{
				this.Insert(index, item);
				index++;
			}
		}

		/// <summary>
		/// Removes the specified hyperlink object from the collection.
		/// </summary>
		/// <param name="item">The Xls.XlsHyperlink to remove from this collection.</param>
		/// <returns>
		/// True if item is successfully removed from all; otherwise, false. This method also returns false if item was not found in the collection. 
		/// </returns>
		public new bool Remove(XlsHyperlink item)
		{
			this._innerCollection.RemoveHyperlink(item.GetInnerHyperlink());
			return base.Remove(item);
		}

		/// <summary>
		/// Removes the elements that match the conditions defined by the specified predicate.
		/// </summary>
		/// <param name="match">
		/// The System.Predicate{T} delegate that defines the conditions of the Xls.XlsHyperlink to remove.
		/// </param>
		/// <returns>The number of elements removed from the collection.</returns>
		public new int RemoveAll(Predicate<XlsHyperlink> match)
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
		/// Removes the Xls.XlsHyperlink at the specified zero-based index.
		/// </summary>
		/// <param name="index">The zero-based index of the hyperlink to remove.</param>
		public new void RemoveAt(int index)
		{
			this._innerCollection.RemoveHyperlinkAt(index);
			base.RemoveAt(index);
		}

		/// <summary>
		/// Removes a range of elements from the hyperlink collection.
		/// </summary>
		/// <param name="index">The zero-based starting index of the range of elements to remove.</param>
		/// <param name="count">The number of elements to remove.</param> 
		public new void RemoveRange(int index, int count)
		{
			for (int i = 0; i < count; i++)
			{
				this._innerCollection.RemoveHyperlinkAt(index);
				base.RemoveAt(index);
			}
		}

		#endregion
	}
}

/*
 * Keeps a List of PdfPage wrappers in step with the document's page list: each mutating method
 * applies the change to PageList first and then to the base List, so positions in both match. The
 * hiding "new" members run only through a PdfPageCollection reference; calls through a
 * List<PdfPage> reference reach the base methods and change only the wrapper list.
 */
using System;
using System.Collections.Generic;
namespace Valrozo.Documents.Pdf
{
	public class PdfPageCollection : List<PdfPage>
	{
		private Document document;
		internal  PdfPageCollection(Document document)
		{
			if (document == null)
			{
				throw new System.ArgumentNullException("document");
			}
			this.document = document;
		}
		public PdfPage Add()
		{
			PdfPage page = new PdfPage((Page)this.document.PageList().AddNew(), true);
			base.Add(page);
			return page;
		}
		/// <summary>
		/// A count of zero or less adds nothing.
		/// </summary>
		public  void Add(int count)
		{
			for (int i = 0; i < count; i++)
			{
				AddNew();
			}
		}
		/// <summary>
		/// Same steps as Add().
		/// </summary>
		public PdfPage AddNew()
		{
			PdfPage page = new PdfPage((Page)this.document.PageList().AddNew(), true);
			base.Add(page);
			return page;
		}
		public new void Add(PdfPage page)
		{
			this.document.PageList().Add(page.GetImpl());
			base.Add(page);
		}
		public new void Insert(int index, PdfPage page)
		{
			this.document.PageList().Insert(index, page.GetImpl());
			base.Insert(index, page);
		}
		public new void AddRange(IEnumerable<PdfPage> collection)
		{
			System.Collections.Generic.IEnumerator<PdfPage> enumerator = collection.GetEnumerator();
			while (enumerator.MoveNext())
			{
				Add(enumerator.Current);
			}
		}
		public new void Clear()
		{
			this.document.PageList().Clear();
			base.Clear();
		}
		public new void InsertRange(int index, IEnumerable<PdfPage> collection)
		{
			System.Collections.Generic.IEnumerator<PdfPage> enumerator = collection.GetEnumerator();
			while (enumerator.MoveNext())
			{
				// The index advances after each insert so items keep their order: inserting a and
				// b at 2 puts a at 2 and b at 3.
				Insert(index++, enumerator.Current);
			}
		}
		public new bool Remove(PdfPage item)
		{
			// The page is removed from PageList whatever the outcome; the return value reports
			// only the base List removal.
			this.document.PageList().Remove(item.GetImpl());
			return base.Remove(item);
		}
		public new int RemoveAll(Predicate<PdfPage> match)
		{
			int removed = 0;
			for (int index = 0; index < Count; index++)
			{
				if (match.Invoke(base[index]) && Remove(base[index]))
				{
					removed++;
					// Stepping back rechecks the same index, which now holds the next page: with
					// p0 and p1 both matching, p0 is removed at 0, then p1, shifted to 0, is
					// checked next.
					index--;
				}
			}
			return removed;
		}
		public new void RemoveAt(int index)
		{
			this.document.PageList().RemoveAt(index);
			base.RemoveAt(index);
		}
		public new void RemoveRange(int index, int count)
		{
			// Each pass removes at the same index because later pages shift down; removing 2 at 1
			// from p0 to p3 leaves p0 and p3.
			for (int i = 0; i < count; i++)
			{
				this.document.PageList().RemoveAt(index);
				base.RemoveAt(index);
			}
		}
	}
}

/*
 * Keeps a List of PdfAttachment wrappers in step with the document's attachment list. Each add,
 * insert and remove is applied first to the document's list, using the wrapper's impl, and then to
 * the base List. The range and predicate methods loop over the single-item methods, so both lists
 * change together. These members hide the List methods rather than override them, so they run only
 * when called through a PdfAttachmentCollection reference.
 */
namespace Valrozo.Documents.Pdf
{
  using System;
  using System.Collections.Generic;
  #region MemberDoc

  #endregion
  public class PdfAttachmentCollection : List<PdfAttachment>
  {
    private Document document;
    private AttachmentListImpl attachments;
    internal PdfAttachmentCollection(Document document)
    {
      this.document=document;
      this.attachments=this.document.GetAttachments();
    }

    #region MemberDoc

    #endregion
    public new void Add(PdfAttachment item)
    {
      this.attachments.Add(item.GetImpl());
      base.Add(item);
    }

    #region MemberDoc

    #endregion
    public new void AddRange(IEnumerable<PdfAttachment> collection)
    {
      IEnumerator<PdfAttachment> ie=collection.GetEnumerator();
      while(ie.MoveNext())
      {
        this.Add(ie.Current);
      }
    }

    #region MemberDoc

    #endregion
    public new void Clear()
    {
      this.attachments.Clear();
      base.Clear();
    }

    #region MemberDoc

    #endregion
    public new void Insert(int index, PdfAttachment item)
    {
      this.attachments.Insert(index, item.GetImpl());
      base.Insert(index, item);
    }

    #region MemberDoc

    #endregion
    public new void InsertRange(int index, IEnumerable<PdfAttachment> collection)
    {
      IEnumerator<PdfAttachment> ie=collection.GetEnumerator();
      while(ie.MoveNext())
      {
        this.Insert(index++, ie.Current);
      }
    }

    #region MemberDoc

    #endregion
    public new bool Remove(PdfAttachment item)
    {
      this.attachments.Remove(item.GetImpl());
      return base.Remove(item);
    }

    #region MemberDoc

    #endregion
    /// <summary>
    /// A removal shifts later items down, so i is stepped back to recheck the same slot. Example:
    /// for [a,b,c] where a and b match, a is removed at 0, then b at 0, then c is tested, and 2 is
    /// returned.
    /// </summary>
    public new int RemoveAll(Predicate<PdfAttachment> match)
    {
      int r=0;
      for(int i=0;i < this.Count;++i)
      {
        if(match(this[i]))
        {
          if(this.Remove(this[i]))
          {
            ++r;
            --i;
          }
        }
      }
      return r;
    }

    #region MemberDoc

    #endregion
    public new void RemoveAt(int index)
    {
      this.attachments.RemoveAt(index);
      base.RemoveAt(index);
    }

    #region MemberDoc

    #endregion
    /// <summary>
    /// Each pass removes at the same index, because the previous removal shifted the next item into
    /// it. For [a,b,c,d] with index 1 and count 2, b and then c are removed.
    /// </summary>
    public new void RemoveRange(int index, int count)
    {
      for(int i=0;i < count;++i)
      {
        this.attachments.RemoveAt(index);
        base.RemoveAt(index);
      }
    }
  }
}

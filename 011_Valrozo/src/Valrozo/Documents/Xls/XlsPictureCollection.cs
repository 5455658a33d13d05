/*
 * Keeps a public List of XlsPicture in step with the worksheet's CellImageSet. The constructor
 * mirrors every existing image into the list. The Add, Remove and Clear members change the core
 * set first and the list second, so positions stay aligned. These members hide the List versions
 * with new, so calls made through a List<XlsPicture> reference reach only the list and not the
 * core.
 */
using System;
using System.Collections.Generic;

namespace Valrozo.Documents.Xls
{
  public class XlsPictureCollection : List<XlsPicture>
  {
    private CellImageSet _pictures;

    internal XlsPictureCollection(CellImageSet pictures)
    {
      this._pictures = pictures;
      // Wrappers are built in core order, so list index i refers to core image i.
      for (
        int index = 0;
        index < pictures.Count;
        ++index)
      {
        CaptureBuffer picture = pictures.a(index);
        XlsPicture item = new XlsPicture(picture);
        base.Add(item);
      }
    }

    public XlsPicture Add(string fileName)
    {
      // Each Add overload creates the image in the core first, then appends the wrapper and
      // returns it for further edits.
      XlsPicture picture = new XlsPicture(this._pictures.a(fileName));
      base.Add(picture);
      return picture;
    }

    public XlsPicture Add(System.Drawing.Image image, string pictureName)
    {
      XlsPicture picture = new XlsPicture(this._pictures.a(image, pictureName));
      base.Add(picture);
      return picture;
    }

    public XlsPicture Add(int row, int column, System.Drawing.Image image)
    {
      XlsPicture picture = new XlsPicture(this._pictures.a(row, column, image));
      base.Add(picture);
      return picture;
    }

    public XlsPicture Add(int row, int column, string fileName)
    {
      XlsPicture picture = new XlsPicture(this._pictures.a(row, column, fileName));
      base.Add(picture);
      return picture;
    }

    public new void Add(XlsPicture item)
    {
      this._pictures.b(item.GetPictureCore());
      base.Add(item);
    }

    public new void AddRange(IEnumerable<XlsPicture> collection)
    {
      foreach (XlsPicture item in collection)
        this.Add(item);
    }

    public new void Clear()
    {
      this._pictures.Clear();
      base.Clear();
    }

    public new void Insert(int index, XlsPicture item) => this.Add(item);

    public new void InsertRange(int index, IEnumerable<XlsPicture> collection)
    {
      foreach (XlsPicture item in collection)
        this.Insert(index, item);
    }

    public new bool Remove(XlsPicture item)
    {
      this._pictures.a(item.GetPictureCore());
      return base.Remove(item);
    }

    public new int RemoveAll(Predicate<XlsPicture> match)
    {
      int removed = 0;
      int index = 0;
      while (index < this.Count)
      {
        // A removal shifts the next item into the same index, so index advances only when nothing
        // was removed. A match whose Remove returns false also advances.
        if (match(this[index]) && this.Remove(this[index]))
        {
          ++removed;
          continue;
        }
        ++index;
      }
      return removed;
    }

    public new void RemoveAt(int index)
    {
      this._pictures.RemoveAt(index);
      base.RemoveAt(index);
    }

    public new void RemoveRange(int index, int count)
    {
      // Every pass removes at the same index because later items shift down. For example, count 2
      // at index 1 on [a,b,c,d] removes b, then c, leaving [a,d].
      for (int removed = 0; removed < count; ++removed)
      {
        this._pictures.RemoveAt(index);
        base.RemoveAt(index);
      }
    }
  }
}

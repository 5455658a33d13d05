/*
 * Keeps a List of worksheet wrappers alongside the document's worksheet store. The constructor
 * wraps each existing worksheet in store order, and the hiding Add, AddCopy, Insert and Remove
 * members change the store as well as the list. Calls made through a List<XlsWorksheet> reference
 * reach only the list, because the members are hidden with new, not overridden. Name lookups
 * search the list with case-insensitive comparison.
 */
namespace Valrozo.Documents.Xls
{
  public class XlsWorksheetCollection : System.Collections.Generic.List<XlsWorksheet>
  {
    private readonly Document2 document;

    internal XlsWorksheetCollection(Document2 document)
    {
      this.document = document;
      int i = 0;

      // The worksheet count is read again on every pass, and the loop ends once i reaches it.
      while (true)
      {
        if (i >= document.GetWorksheets().Count)
        {
          break;
        }

        base.Add(new XlsWorksheet(document.GetWorksheets().a(i)));
        i++;
      }
    }

    public XlsWorksheet Add(string name)
    {
      XlsWorksheet sheet = new XlsWorksheet(document, document.GetWorksheets().c(name));
      base.Add(sheet);
      return sheet;
    }

    public XlsWorksheet AddCopy(int sheetIndex)
    {
      // Accepts 0 through Count minus one of the store; with three sheets only 0, 1 and 2 pass.
      if (sheetIndex < 0 || sheetIndex >= document.GetWorksheets().Count)
      {
        throw new System.ArgumentOutOfRangeException();
      }

      XlsWorksheet sheet = new XlsWorksheet(document, document.GetWorksheets().c(sheetIndex));
      base.Add(sheet);
      return sheet;
    }

    public XlsWorksheet AddCopy(string sheetName)
    {
      // A null or empty name is rejected before the store is searched.
      if (string.IsNullOrEmpty(sheetName))
      {
        throw new System.ArgumentNullException(Module.Decode("", 5));
      }

      // A null lookup result means no sheet has that name; the copy then uses the index that the
      // same lookup returns.
      if (document.GetWorksheets().d(sheetName) == null)
      {
        throw new System.ArgumentException(string.Format(Module.Decode("", 5), (object)sheetName));
      }

      XlsWorksheet sheet = new XlsWorksheet(document, document.GetWorksheets().c(document.GetWorksheets().d(sheetName).gt()));
      base.Add(sheet);
      return sheet;
    }

    public XlsWorksheet AddCopy(XlsWorksheet worksheet)
    {
      if (worksheet == null)
      {
        // A null worksheet is rejected before anything reaches the store.
        throw new System.ArgumentNullException();
      }

      XlsWorksheet sheet = new XlsWorksheet(document, document.GetWorksheets().e(worksheet.GetCore()));
      base.Add(sheet);
      return sheet;
    }

    public void Remove(string name)
    {
      document.GetWorksheets().e(name);
      // Stays -1 when no list entry matches, and RemoveAt(-1) then throws
      // ArgumentOutOfRangeException.
      int found = -1;

      for (int i = 0; i < Count; i++)
      {
        // Case-insensitive compare; "Sheet1" matches "SHEET1", and the first match wins.
        if (string.Compare(base[i].Name, name, true) == 0)
        {
          found = i;
          break;
        }
      }

      base.RemoveAt(found);
    }

    public XlsWorksheet this[string name]
    {
      get
      {
        int found = -1;

        for (int i = 0; i < Count; i++)
        {
          if (string.Compare(base[i].Name, name, true) == 0)
          {
            found = i;
            break;
          }
        }

        // A missing name yields null rather than an exception.
        if (found < 0)
        {
          return null;
        }

        return base[found];
      }
    }

    public new void Add(XlsWorksheet item)
    {
      document.GetWorksheets().c(item.GetCore());
      base.Add(item);
    }

    public new void AddRange(System.Collections.Generic.IEnumerable<XlsWorksheet> collection)
    {
      // Each item goes through the hiding Add, so every one also reaches the worksheet store.
      foreach (XlsWorksheet item in collection)
      {
        Add(item);
      }
    }

    public new void Clear()
    {
      document.GetWorksheets().Clear();
      base.Clear();
    }

    public new void Insert(int index, XlsWorksheet item)
    {
      document.GetWorksheets().a(index, item.GetCore());
      base.Insert(index, item);
    }

    public new void InsertRange(int index, System.Collections.Generic.IEnumerable<XlsWorksheet> collection)
    {
      foreach (XlsWorksheet item in collection)
      {
        Insert(index, item);
      }
    }

    public new bool Remove(XlsWorksheet item)
    {
      document.GetWorksheets().a(item.GetCore());
      // The return value comes from the list alone.
      return base.Remove(item);
    }

    public new int RemoveAll(System.Predicate<XlsWorksheet> match)
    {
      int removed = 0;
      int i = 0;

      while (i < Count)
      {
        // The index only advances when nothing was removed, because a removal shifts the next
        // worksheet into position i.
        if (match.Invoke(base[i]) && Remove(base[i]))
        {
          removed++;
        }
        else
        {
          i++;
        }
      }

      return removed;
    }

    public new void RemoveAt(int index)
    {
      document.GetWorksheets().RemoveByIndex(index);
      base.RemoveAt(index);
    }

    public new void RemoveRange(int index, int count)
    {
      // Removes at the same index count times; index 1 with count 2 takes out what were positions
      // 1 and 2, in both store and list.
      for (int i = 0; i < count; i++)
      {
        document.GetWorksheets().RemoveByIndex(index);
        base.RemoveAt(index);
      }
    }
  }
}

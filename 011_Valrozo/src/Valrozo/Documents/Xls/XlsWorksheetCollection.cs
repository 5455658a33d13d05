namespace Valrozo.Documents.Xls
{
  public class XlsWorksheetCollection : System.Collections.Generic.List<XlsWorksheet>
  {
    private readonly Document2 document;

    internal XlsWorksheetCollection(Document2 document)
    {
      this.document = document;
      int i = 0;

      while (true)
      {
        if (i >= document.b4().Count)
        {
          break;
        }

        base.Add(new XlsWorksheet(document.b4().a(i)));
        i++;
      }
    }

    public XlsWorksheet Add(string name)
    {
      XlsWorksheet sheet = new XlsWorksheet(document, document.b4().c(name));
      base.Add(sheet);
      return sheet;
    }

    public XlsWorksheet AddCopy(int sheetIndex)
    {
      if (sheetIndex < 0 || sheetIndex >= document.b4().Count)
      {
        throw new System.ArgumentOutOfRangeException();
      }

      XlsWorksheet sheet = new XlsWorksheet(document, document.b4().c(sheetIndex));
      base.Add(sheet);
      return sheet;
    }

    public XlsWorksheet AddCopy(string sheetName)
    {
      if (string.IsNullOrEmpty(sheetName))
      {
        throw new System.ArgumentNullException(Module.Decode("", 5));
      }

      if (document.b4().d(sheetName) == null)
      {
        throw new System.ArgumentException(string.Format(Module.Decode("", 5), (object)sheetName));
      }

      XlsWorksheet sheet = new XlsWorksheet(document, document.b4().c(document.b4().d(sheetName).gt()));
      base.Add(sheet);
      return sheet;
    }

    public XlsWorksheet AddCopy(XlsWorksheet worksheet)
    {
      if (worksheet == null)
      {
        throw new System.ArgumentNullException();
      }

      XlsWorksheet sheet = new XlsWorksheet(document, document.b4().e(worksheet.GetCore()));
      base.Add(sheet);
      return sheet;
    }

    public void Remove(string name)
    {
      document.b4().e(name);
      int found = -1;

      for (int i = 0; i < Count; i++)
      {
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

        if (found < 0)
        {
          return null;
        }

        return base[found];
      }
    }

    public new void Add(XlsWorksheet item)
    {
      document.b4().c(item.GetCore());
      base.Add(item);
    }

    public new void AddRange(System.Collections.Generic.IEnumerable<XlsWorksheet> collection)
    {
      foreach (XlsWorksheet item in collection)
      {
        Add(item);
      }
    }

    public new void Clear()
    {
      document.b4().Clear();
      base.Clear();
    }

    public new void Insert(int index, XlsWorksheet item)
    {
      document.b4().a(index, item.GetCore());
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
      document.b4().a(item.GetCore());
      return base.Remove(item);
    }

    public new int RemoveAll(System.Predicate<XlsWorksheet> match)
    {
      int removed = 0;
      int i = 0;

      while (i < Count)
      {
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
      document.b4().b(index);
      base.RemoveAt(index);
    }

    public new void RemoveRange(int index, int count)
    {
      for (int i = 0; i < count; i++)
      {
        document.b4().b(index);
        base.RemoveAt(index);
      }
    }
  }
}

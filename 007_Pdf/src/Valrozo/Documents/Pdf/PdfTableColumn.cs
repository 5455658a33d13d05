/*
 * Wraps a TableColumnImpl and passes Width straight through to it. The impl is what
 * PdfTableColumnCollection adds to the table's column list.
 */
namespace Valrozo.Documents.Pdf
{
  #region MemberDoc

  #endregion
  public class PdfTableColumn
  {
    private TableColumnImpl impl;

    internal PdfTableColumn(TableColumnImpl impl)
    {
      this.impl=impl;
    }

    #region MemberDoc

    #endregion
    public PdfTableColumn()
    {
      this.impl=new TableColumnImpl();
    }

    #region MemberDoc

    #endregion
    public float Width
    {
      get
      {
        return this.impl.GetWidth();
      }

      set
      {
        this.impl.SetWidth(value);
      }
    }

    internal TableColumnImpl GetImpl()
    {
      return this.impl;
    }
  }
}

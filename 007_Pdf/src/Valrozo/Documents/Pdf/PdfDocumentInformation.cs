namespace Valrozo.Documents.Pdf
{
  #region MemberDoc

  #endregion
  /// <summary>
  /// Holds no values of its own. Every property fetches the document's info object through w() on
  /// each access, so reads always reflect the document's current state.
  /// </summary>
  public class PdfDocumentInformation
  {
    private Document document;
    internal PdfDocumentInformation(Document document)
    {
      this.document=document;
    }

    #region MemberDoc

    #endregion
    public string Author
    {
      get
      {
        return this.document.w().a();
      }

      set
      {
        this.document.w().c(value);
      }
    }

    #region MemberDoc

    #endregion
    /// <summary>
    /// Dates pass through unchanged. No conversion between local and universal time happens here.
    /// </summary>
    public System.DateTime CreationDate
    {
      get
      {
        return this.document.w().g();
      }

      set
      {
        this.document.w().b(value);
      }
    }

    #region MemberDoc

    #endregion
    public string Creator
    {
      get
      {
        return this.document.w().j();
      }

      set
      {
        this.document.w().d(value);
      }
    }

    #region MemberDoc

    #endregion
    public string Keywords
    {
      get
      {
        return this.document.w().h();
      }

      set
      {
        this.document.w().a(value);
      }
    }

    #region MemberDoc

    #endregion
    public System.DateTime ModificationDate
    {
      get
      {
        return this.document.w().c();
      }

      set
      {
        this.document.w().a(value);
      }
    }

    #region MemberDoc

    #endregion
    public string Producer
    {
      get
      {
        return this.document.w().e();
      }

      set
      {
        this.document.w().f(value);
      }
    }

    #region MemberDoc

    #endregion
    public string Subject
    {
      get
      {
        return this.document.w().k();
      }

      set
      {
        this.document.w().e(value);
      }
    }

    #region MemberDoc

    #endregion
    public string Title
    {
      get
      {
        return this.document.w().d();
      }

      set
      {
        this.document.w().b(value);
      }
    }
  }
}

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
        return this.document.w().GetAuthor();
      }

      set
      {
        this.document.w().SetAuthor(value);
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
        return this.document.w().GetCreationDate();
      }

      set
      {
        this.document.w().SetCreationDate(value);
      }
    }

    #region MemberDoc

    #endregion
    public string Creator
    {
      get
      {
        return this.document.w().GetCreator();
      }

      set
      {
        this.document.w().SetCreator(value);
      }
    }

    #region MemberDoc

    #endregion
    public string Keywords
    {
      get
      {
        return this.document.w().GetKeywords();
      }

      set
      {
        this.document.w().SetKeywords(value);
      }
    }

    #region MemberDoc

    #endregion
    public System.DateTime ModificationDate
    {
      get
      {
        return this.document.w().GetModDate();
      }

      set
      {
        this.document.w().SetModDate(value);
      }
    }

    #region MemberDoc

    #endregion
    public string Producer
    {
      get
      {
        return this.document.w().GetProducer();
      }

      set
      {
        this.document.w().SetProducer(value);
      }
    }

    #region MemberDoc

    #endregion
    public string Subject
    {
      get
      {
        return this.document.w().GetSubject();
      }

      set
      {
        this.document.w().SetSubject(value);
      }
    }

    #region MemberDoc

    #endregion
    public string Title
    {
      get
      {
        return this.document.w().GetTitle();
      }

      set
      {
        this.document.w().SetTitle(value);
      }
    }
  }
}

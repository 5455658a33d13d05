/*
 * Exposes the document's metadata fields as properties without storing any of them. Every get and
 * set calls document.Info() again and reads or writes the matching field there, so values reflect
 * the document's current info object.
 */
namespace Valrozo.Documents.Pdf
{
  #region MemberDoc

  #endregion
  public class PdfDocumentInformation
  {
    private Document document;
    /// <summary>
    /// The document is not checked here. A null document only surfaces as a NullReferenceException
    /// on the first property access.
    /// </summary>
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
        return this.document.Info().GetAuthor();
      }

      set
      {
        this.document.Info().SetAuthor(value);
      }
    }

    #region MemberDoc

    #endregion
    public System.DateTime CreationDate
    {
      get
      {
        // Dates pass through as DateTime values, with no conversion in this class.
        return this.document.Info().GetCreationDate();
      }

      set
      {
        this.document.Info().SetCreationDate(value);
      }
    }

    #region MemberDoc

    #endregion
    public string Creator
    {
      get
      {
        return this.document.Info().GetCreator();
      }

      set
      {
        this.document.Info().SetCreator(value);
      }
    }

    #region MemberDoc

    #endregion
    public string Keywords
    {
      get
      {
        return this.document.Info().GetKeywords();
      }

      set
      {
        this.document.Info().SetKeywords(value);
      }
    }

    #region MemberDoc

    #endregion
    public System.DateTime ModificationDate
    {
      get
      {
        // ModificationDate maps to the info's ModDate accessors.
        return this.document.Info().GetModDate();
      }

      set
      {
        this.document.Info().SetModDate(value);
      }
    }

    #region MemberDoc

    #endregion
    public string Producer
    {
      get
      {
        return this.document.Info().GetProducer();
      }

      set
      {
        this.document.Info().SetProducer(value);
      }
    }

    #region MemberDoc

    #endregion
    public string Subject
    {
      get
      {
        return this.document.Info().GetSubject();
      }

      set
      {
        this.document.Info().SetSubject(value);
      }
    }

    #region MemberDoc

    #endregion
    public string Title
    {
      get
      {
        return this.document.Info().GetTitle();
      }

      set
      {
        this.document.Info().SetTitle(value);
      }
    }
  }
}

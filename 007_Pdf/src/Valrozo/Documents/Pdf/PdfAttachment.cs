namespace Valrozo.Documents.Pdf
{
  using System;
  using System.IO;
  #region MemberDoc

  #endregion
  /// <summary>
  /// Every property reads and writes the AttachmentImpl directly, and nothing is cached on this
  /// wrapper. A second wrapper over the same impl therefore sees the same values.
  /// </summary>
  public class PdfAttachment
  {
    private AttachmentImpl impl;
    internal AttachmentImpl GetImpl()
    {
      return this.impl;
    }
    internal PdfAttachment(AttachmentImpl impl)
    {
      this.impl=impl;
    }

    public PdfAttachment(string fileName)
    {
      this.impl=new AttachmentImpl(fileName);
    }

   /// <summary>
    /// Creates a file attachment given a file name and the bytes of the
    /// file.
    /// </summary>
    /// <param name="fileName">Name of the file.</param>
    /// <param name="data">Data.</param>
    public PdfAttachment(string fileName, byte[] data)
    {
      this.impl=new AttachmentImpl(fileName,data);
    }

    /// <summary>
    /// Creates a file attachment given a file name and a stream that
    /// contains the file.
    /// </summary>
    /// <param name="fileName">Name of the file.</param>
    /// <param name="stream">Stream.</param>
    public PdfAttachment(string fileName, Stream stream)
    {
      this.impl=new AttachmentImpl(fileName,stream);
    }
    #region MemberDoc

    #endregion
    /// <summary>
    /// Dates and strings pass straight through. Any checks on them are left to AttachmentImpl.
    /// </summary>
    public DateTime CreationDate
    {
      get
      {
        return this.impl.d();
      }

      set
      {
        this.impl.b(value);
      }
    }

    #region MemberDoc

    #endregion
    public byte[] Data
    {
      get
      {
        return this.impl.f();
      }

      set
      {
        this.impl.a(value);
      }
    }

    #region MemberDoc

    #endregion
    public string Description
    {
      get
      {
        return this.impl.e();
      }

      set
      {
        this.impl.b(value);
      }
    }

    #region MemberDoc

    #endregion
    public string FileName
    {
      get
      {
        return this.impl.b();
      }

      set
      {
        this.impl.a(value);
      }
    }

    #region MemberDoc

    #endregion
    public string MimeType
    {
      get
      {
        return this.impl.h();
      }

      set
      {
        this.impl.c(value);
      }
    }

    #region MemberDoc

    #endregion
    public DateTime ModificationDate
    {
      get
      {
        return this.impl.g();
      }

      set
      {
        this.impl.a(value);
      }
    }
  }
}

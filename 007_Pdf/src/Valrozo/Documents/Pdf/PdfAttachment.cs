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
        return this.impl.GetCreationDate();
      }

      set
      {
        this.impl.SetCreationDate(value);
      }
    }

    #region MemberDoc

    #endregion
    public byte[] Data
    {
      get
      {
        return this.impl.GetData();
      }

      set
      {
        this.impl.SetData(value);
      }
    }

    #region MemberDoc

    #endregion
    public string Description
    {
      get
      {
        return this.impl.GetDescription();
      }

      set
      {
        this.impl.SetDescription(value);
      }
    }

    #region MemberDoc

    #endregion
    public string FileName
    {
      get
      {
        return this.impl.GetFileName();
      }

      set
      {
        this.impl.SetFileName(value);
      }
    }

    #region MemberDoc

    #endregion
    public string MimeType
    {
      get
      {
        return this.impl.GetMimeType();
      }

      set
      {
        this.impl.SetMimeType(value);
      }
    }

    #region MemberDoc

    #endregion
    public DateTime ModificationDate
    {
      get
      {
        return this.impl.GetModificationDate();
      }

      set
      {
        this.impl.SetModificationDate(value);
      }
    }
  }
}

/*
 * Base for PDF images, holding one PdfImageObject that every size and resolution property reads
 * from. The static factories load a System.Drawing Image from a path, a stream or an existing
 * image. They return a PdfMetafile for metafiles and a PdfBitmap for any other image. Dispose
 * releases the object and clears it, after which those properties throw NullReferenceException.
 */
namespace Valrozo.Documents.Pdf
{
  using System;
  using System.Drawing.Imaging;
  using System.Drawing;
  using System.IO;
  #region MemberDoc

  #endregion
  public abstract class PdfImage : IDisposable
  {
    private PdfImageObject impl;
    internal virtual PdfImageObject GetImpl()
    {
      return this.impl;
    }

    internal void SetImpl(PdfImageObject impl)
    {
      this.impl=impl;
    }

    internal PdfImage(PdfImageObject impl)
    {
      this.impl=impl;
    }

    #region MemberDoc

    #endregion
    public static PdfImage FromFile(string path)
    {
      if(path == null)
      {
        throw new ArgumentNullException("path");
      }
      return PdfImage.FromImage(Image.FromFile(PdfHelpers.ResolveExistingFile(path)));
    }

    #region MemberDoc

    #endregion
    public static PdfImage FromImage(Image image)
    {
      if(image == null)
      {
        throw new ArgumentNullException("image");
      }
      // A Metafile instance goes to PdfMetafile; any other Image subclass, such as a Bitmap, goes
      // to PdfBitmap.
      if(image is Metafile)
      {
        return new PdfMetafile(image as Metafile);
      }
      else
      {
        return new PdfBitmap(image);
      }
    }

    #region MemberDoc

    #endregion
    public static PdfImage FromStream(Stream stream)
    {
      if(stream == null)
      {
        throw new ArgumentNullException("stream");
      }
      return PdfImage.FromImage(Image.FromStream(PdfImageObject.CopyToMemory(stream)));
    }

    #region MemberDoc

    #endregion
    public int Height
    {
      get
      {
        return this.impl.GetPixelHeight();
      }
    }

    #region MemberDoc

    #endregion
    public float HorizontalResolution
    {
      get
      {
        return this.impl.GetHorizontalResolution();
      }
    }

    #region MemberDoc

    #endregion
    public virtual SizeF PhysicalDimension
    {
      get
      {
        return this.impl.GetPhysicalSize();
      }
    }

    #region MemberDoc

    #endregion
    public float VerticalResolution
    {
      get
      {
        return this.impl.GetVerticalResolution();
      }
    }

    #region MemberDoc

    #endregion
    public int Width
    {
      get
      {
        return this.impl.GetPixelWidth();
      }
    }

    #region MemberDoc
    #endregion
    /// <summary>
    /// Releases resources owned by this pdf image.
    /// </summary>
    public void Dispose()
    {
      this.ReleaseImpl(true);
      // Finalization is suppressed because the impl has already been released.
      GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Both Dispose and the PdfBitmap finalizer end here. The null check and reset make a second
    /// call do nothing.
    /// </summary>
    internal void ReleaseImpl(bool disposing)
    {
      if(this.impl != null)
      {
        this.impl.Dispose();
        this.impl = null;
      }
    }
  }
}

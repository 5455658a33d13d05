/*
 * Public face of a NumberLabel, the object a PdfNumberedList uses as its marker. Numbering
 * settings (style, start number, delimiter and suffix) are read from and written to the label
 * directly. Brush, font and pen wrappers are cached here, and only their impls are passed to the
 * label. Constructors that take no font use PdfFontFamily.DefaultFont.
 */
namespace Valrozo.Documents.Pdf
{
  using System.Drawing;    
  #region MemberDoc

#endregion
  public sealed class PdfNumberedHeading : PdfHeading
  {
    private NumberLabel label;
    private global::Valrozo.Documents.Pdf.PdfBrush brush;
    private global::Valrozo.Documents.Pdf.PdfFont font;
    private global::Valrozo.Documents.Pdf.PdfPen pen;
    internal NumberLabel GetImpl()
    {
      return this.label;
    }

    internal PdfNumberedHeading(NumberLabel label)
    {
      this.label=label;
    }

    #region MemberDoc

#endregion
    public PdfNumberedHeading()
    {
      // Decimal style with the default font. Font still returns null, since only the Font setter
      // fills that field.
      this.label=new NumberLabel(NumberedHeadingStyle.Decimal,PdfFontFamily.DefaultFont);
    }

    #region MemberDoc

#endregion
    public PdfNumberedHeading(Valrozo.Documents.Pdf.PdfNumberedHeadingStyle style)
    {
      this.label=new NumberLabel((NumberedHeadingStyle)style,PdfFontFamily.DefaultFont);
    }

    #region MemberDoc

#endregion
    public PdfNumberedHeading(Valrozo.Documents.Pdf.PdfNumberedHeadingStyle style,Valrozo.Documents.Pdf.PdfFont font)
    {
      // A null font throws NullReferenceException here.
      this.label=new NumberLabel((NumberedHeadingStyle)style,font.GetImpl());
    }

    #region MemberDoc

#endregion
    public override Valrozo.Documents.Pdf.PdfBrush Brush
    {
      get
      {
        return this.brush;
      }

      set
      {
        this.brush=value;
        // A null brush is passed on as null and clears the label's brush; Font and Pen below do
        // the same.
        this.label.SetBrush(this.brush == null?null:this.brush.GetImpl());
      }
    }

    #region MemberDoc

#endregion
    public override Valrozo.Documents.Pdf.PdfFont Font
    {
      get
      {
        return this.font;
      }

      set
      {
        this.font=value;
        this.label.SetFont(this.font == null?null:this.font.GetImpl());
      }
    }

    #region MemberDoc

#endregion
    public override Valrozo.Documents.Pdf.PdfPen Pen
    {
      get
      {
        return this.pen;
      }

      set
      {
        this.pen=value;
        this.label.SetPen(this.pen == null?null:this.pen.GetImpl());
      }
    }

    #region MemberDoc

#endregion
    public string Delimiter
    {
      get
      {
        // Delimiter is stored in, and read from, the label's Prefix.
        return this.label.Prefix;
      }

      set
      {
        this.label.Prefix = value;
      }
    }

    #region MemberDoc

#endregion
    public int StartNumber
    {
      get
      {
        // StartNumber is the label's Base; nothing in this class checks its range.
        return this.label.Base;
      }

      set
      {
        this.label.Base = value;
      }
    }

    #region MemberDoc

#endregion
    public Valrozo.Documents.Pdf.PdfNumberedHeadingStyle Style
    {
      get
      {
        // Cast by value between PdfNumberedHeadingStyle and NumberedHeadingStyle, which must keep
        // the same numbers.
        return (PdfNumberedHeadingStyle)this.label.Style;
      }

      set
      {
        this.label.Style = (NumberedHeadingStyle)value;
      }
    }

    #region MemberDoc

#endregion
    public string Suffix
    {
      get
      {
        return this.label.Suffix;
      }

      set
      {
        this.label.Suffix = value;
      }
    }
  }
}

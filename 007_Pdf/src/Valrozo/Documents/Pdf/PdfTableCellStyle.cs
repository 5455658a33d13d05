/*
 * Describes how a table cell is drawn by wrapping a TextStyle. Each setter caches the public
 * wrapper and passes its impl, or null, to the matching TextStyle member. Getters return only the
 * cached wrappers. A style built from an existing TextStyle, or through the default constructor,
 * therefore reports null for all five until each is set.
 */
namespace Valrozo.Documents.Pdf
{
  #region MemberDoc

#endregion
  public class PdfTableCellStyle
  {
    private TextStyle style;
    private global::Valrozo.Documents.Pdf.PdfBrush backgroundBrush;
    private global::Valrozo.Documents.Pdf.PdfPen borderPen;
    private global::Valrozo.Documents.Pdf.PdfFont font;
    private global::Valrozo.Documents.Pdf.PdfBrush textBrush;
    private global::Valrozo.Documents.Pdf.PdfPen textPen;
    internal TextStyle GetImpl()
    {
      return this.style;
    }

    internal PdfTableCellStyle(TextStyle style)
    {
      this.style=style;
    }

    #region MemberDoc

#endregion
    public PdfTableCellStyle()
    {
      this.style=new TextStyle();
    }

    #region MemberDoc

#endregion
    public PdfTableCellStyle(Valrozo.Documents.Pdf.PdfFont font,Valrozo.Documents.Pdf.PdfBrush fontBrush,Valrozo.Documents.Pdf.PdfPen borderPen)
    {
      this.font=font;
      this.textBrush=fontBrush;
      this.borderPen=borderPen;
      // All three arguments are dereferenced, so none may be null. They are also cached, so their
      // getters return them, while BackgroundBrush and TextPen stay unset.
      this.style=new TextStyle(font.GetImpl(),fontBrush.GetImpl(),borderPen.GetImpl());
    }

    #region MemberDoc

#endregion
    public global::Valrozo.Documents.Pdf.PdfBrush BackgroundBrush
    {
      get
      {
        return this.backgroundBrush;
      }

      set
      {
        this.backgroundBrush=value;
        // Passing null clears the background in the TextStyle; the other setters treat null the
        // same way.
        this.style.Background = this.backgroundBrush == null?null:this.backgroundBrush.GetImpl();
      }
    }

    #region MemberDoc

#endregion
    public global::Valrozo.Documents.Pdf.PdfPen BorderPen
    {
      get
      {
        return this.borderPen;
      }

      set
      {
        this.borderPen=value;
        this.style.BorderPen = this.borderPen == null?null:this.borderPen.GetImpl();
      }
    }

    #region MemberDoc

#endregion
    public global::Valrozo.Documents.Pdf.PdfFont Font
    {
      get
      {
        return this.font;
      }

      set
      {
        this.font=value;
        this.style.TextFont = this.font == null?null:this.font.GetImpl();
      }
    }

    #region MemberDoc

#endregion
    public global::Valrozo.Documents.Pdf.PdfBrush TextBrush
    {
      get
      {
        return this.textBrush;
      }

      set
      {
        this.textBrush=value;
        this.style.TextBrush = this.textBrush == null?null:this.textBrush.GetImpl();
      }
    }

    #region MemberDoc

#endregion
    public global::Valrozo.Documents.Pdf.PdfPen TextPen
    {
      get
      {
        return this.textPen;
      }

      set
      {
        this.textPen=value;
        // TextPen is stored as the style's HighlightPen.
        this.style.HighlightPen = this.textPen == null?null:this.textPen.GetImpl();
      }
    }
  }
}

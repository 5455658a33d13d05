/*
 * Numbered list built on a LabelMarker, which draws the list and backs its item collection. Each
 * constructor sets a decimal NumberLabel as the marker and wraps that same label in a
 * PdfNumberedHeading, so editing Heading changes the numbering the list uses. Brush, font and pen
 * wrappers are cached here and forwarded to the marker's Scheme, Font and Style calls. Indent maps
 * to Padding and TextIndent to Spacing.
 */
namespace Valrozo.Documents.Pdf
{
  using System.Drawing;
  #region MemberDoc

  #endregion
  public sealed class PdfNumberedList : PdfList
  {
    private LabelMarker impl;
    private PdfNumberedHeading heading;
    private global::Valrozo.Documents.Pdf.PdfBrush brush;
    private global::Valrozo.Documents.Pdf.PdfFont font;
    private global::Valrozo.Documents.Pdf.PdfListItemCollection items;
    private global::Valrozo.Documents.Pdf.PdfPen pen;

    #region MemberDoc

    #endregion
    public PdfNumberedList()
    {
      this.impl=new LabelMarker();
      this.impl.Marker = new NumberLabel(NumberedHeadingStyle.Decimal,PdfFontFamily.DefaultFont);
      this.heading=new PdfNumberedHeading(this.impl.Marker);
    }

    #region MemberDoc

    #endregion
    public PdfNumberedList(global::Valrozo.Documents.Pdf.PdfFont font)
    {
      // The font's impl goes to both the LabelMarker and its NumberLabel, and a null font throws
      // NullReferenceException. The Font property is not filled from this argument.
      this.impl=new LabelMarker(font.GetImpl());
      this.impl.Marker = new NumberLabel(NumberedHeadingStyle.Decimal,font.GetImpl());
      this.heading=new PdfNumberedHeading(this.impl.Marker);
    }

    #region MemberDoc

    #endregion
    public PdfNumberedHeading Heading
    {
      get
      {
        // Rebuilt around the current Marker when the heading was set to null.
        if(this.heading == null)
        {
          this.heading=new PdfNumberedHeading(this.impl.Marker);
        }
        return this.heading;
      }

      set
      {
        this.heading=value;
        // The heading's label becomes the marker itself, so the list and the heading share one
        // NumberLabel. Null removes the marker.
        this.impl.Marker = this.heading == null?null:value.GetImpl();
      }
    }

    #region MemberDoc

    #endregion
    internal override TextItemBase GetImpl()
    {
      return this.impl;
    }

    #region MemberDoc

    #endregion
    public override void Draw(PdfGraphics graphics,float x,float y)
    {
      // Only the graphics-and-point form of Draw is offered here; there is no page-and-rectangle
      // overload.
      this.impl.Draw(graphics.GetContext(),x,y);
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
        this.impl.Scheme(this.brush == null?null:value.GetImpl());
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
        this.impl.Font(this.font == null?null:this.font.GetImpl());
      }
    }

    #region MemberDoc

    #endregion
    public override float Indent
    {
      get
      {
        return this.impl.Padding();
      }

      set
      {
        this.impl.Padding(value);
      }
    }

    #region MemberDoc

    #endregion
    public override Valrozo.Documents.Pdf.PdfListItemCollection Items
    {
      get
      {
        if(this.items == null)
        {
          // Built once on the impl and cached.
          this.items=new PdfListItemCollection(this.impl);
        }
        return this.items;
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
        this.impl.Style(this.pen == null ? null : this.pen.GetImpl());
      }
    }

    #region MemberDoc

    #endregion
    public override float TextIndent
    {
      get
      {
        return this.impl.Spacing();
      }

      set
      {
        this.impl.Spacing(value);
      }
    }
  }
}

/*
 * Bullet list built on a BulletListImpl, which draws the list and backs its item collection. The
 * constructors give the impl a font and a disc bullet, then wrap the impl's bullet in a
 * PdfBulletHeading. Brush, font and pen wrappers are cached here, and their impls go to the impl's
 * Scheme, Font and Style calls. Indent maps to the impl's Padding and TextIndent to its Spacing.
 */
namespace Valrozo.Documents.Pdf
{
  using System.Drawing;
  #region MemberDoc

  #endregion
  public class PdfBulletList : PdfList
  {
    private BulletListImpl impl;
    private PdfBulletHeading heading;
    private global::Valrozo.Documents.Pdf.PdfBrush brush;
    private global::Valrozo.Documents.Pdf.PdfFont font;
    private global::Valrozo.Documents.Pdf.PdfListItemCollection items;
    private global::Valrozo.Documents.Pdf.PdfPen pen;

    #region MemberDoc

    #endregion
    public PdfBulletList()
    {
      this.impl=new BulletListImpl(PdfFontFamily.DefaultFont);
      // Every new list starts with a bullet of style BulletHeadingStyle.Disc. The heading then wraps
      // the bullet the impl returns.
      this.impl.SetBullet(new Bullet(BulletHeadingStyle.Disc));
      this.heading=new PdfBulletHeading(this.impl.GetBullet());
    }

    #region MemberDoc

    #endregion
    public PdfBulletList(global::Valrozo.Documents.Pdf.PdfFont font)
    {
      // A null font throws NullReferenceException on GetImpl. This font goes only to the impl, so
      // the Font property stays null until it is set.
      this.impl=new BulletListImpl(font.GetImpl());
      this.impl.SetBullet(new Bullet(BulletHeadingStyle.Disc));
      this.heading=new PdfBulletHeading(this.impl.GetBullet());
    }

    #region MemberDoc

    #endregion
    public PdfBulletHeading Heading
    {
      get
      {
        // If Heading was set to null, this rebuilds the wrapper around whatever the impl's
        // GetBullet returns at that time.
        if(this.heading == null)
        {
          this.heading=new PdfBulletHeading(this.impl.GetBullet());
        }
        return this.heading;
      }

      set
      {
        this.heading=value;
        // The new heading's Bullet object is handed to the impl, so later changes made through
        // that heading affect this list.
        this.impl.SetBullet(this.heading == null?null:value.GetImpl());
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
    /// <summary>
    /// Both Draw overloads only forward to the impl: this one passes the graphics context and a
    /// point, and the other passes the page impl and a layout rectangle.
    /// </summary>
    public override void Draw(PdfGraphics graphics,float x,float y)
    {
      this.impl.Draw(graphics.GetContext(),x,y);
    }

    #region MemberDoc

    #endregion
    public void Draw(PdfPage page,RectangleF layoutRectangle)
    {
      this.impl.Draw(page.GetImpl(),layoutRectangle);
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
          // Built once on the impl and cached for later calls.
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

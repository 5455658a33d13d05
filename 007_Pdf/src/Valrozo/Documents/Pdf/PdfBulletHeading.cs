/*
 * Public face of a Bullet marker. Style and text are read from and written to the bullet directly.
 * Brush, font and pen wrappers are cached here, and only their impls are handed to the bullet.
 * Getters return the cached wrappers, so a heading built around an existing bullet reports null
 * for them until each is assigned.
 */
namespace Valrozo.Documents.Pdf
{
  using System;
  using System.Drawing;  
  #region MemberDoc

#endregion
  public sealed class PdfBulletHeading : PdfHeading
  {
    private Bullet bullet;
    private global::Valrozo.Documents.Pdf.PdfBrush brush;
    private global::Valrozo.Documents.Pdf.PdfFont font;
    private global::Valrozo.Documents.Pdf.PdfPen pen;
    private global::System.Drawing.Image image;
    internal Bullet GetImpl()
    {
      return this.bullet;
    }

    internal PdfBulletHeading(Bullet bullet)
    {
      this.bullet=bullet;
    }

    #region MemberDoc

#endregion
    public global::Valrozo.Documents.Pdf.PdfBulletHeadingStyle Style
    {
      get
      {
        // Converts between two enums by numeric value, so PdfBulletHeadingStyle and
        // BulletHeadingStyle must keep matching numbers.
        return (PdfBulletHeadingStyle)this.bullet.Kind;
      }

      set
      {
        this.bullet.Kind = (BulletHeadingStyle)value;
      }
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
        // A null brush is passed on as null and clears the bullet's brush; the Font and Pen
        // setters follow the same rule.
        this.bullet.SetBrush(this.brush == null?null:this.brush.GetImpl());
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
        this.bullet.SetFont(this.font == null?null:this.font.GetImpl());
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
        this.bullet.SetPen(this.pen == null?null:this.pen.GetImpl());
      }
    }

    #region MemberDoc

#endregion
    public global::System.Drawing.Image Image
    {
      get
      {
        return this.image;
      }

      set
      {
        // Unlike the other setters, this one rejects null. Each assignment wraps the image in a
        // new BitmapLayout.
        if(value == null)
        {
          throw new ArgumentNullException("image");
        }
        this.image=value;
        this.bullet.Image = new BitmapLayout(this.image);
      }
    }

    #region MemberDoc

#endregion
    public string Text
    {
      get
      {
        return this.bullet.Text;
      }

      set
      {
        this.bullet.Text = value;
      }
    }
  }
}

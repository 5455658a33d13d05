/*
 * Radial gradient brush over a RadialGradientImpl, defined by a start circle and an end circle
 * with a color for each. System.Drawing colors are converted to RgbColor on the way in and back
 * again on the way out. The Blend and InterpolationColors wrappers are cached here, while
 * LinearColors, AntiAlias and Background are read from the impl on each access.
 */
namespace Valrozo.Documents.Pdf
{
  using System;
  using System.Drawing;
  #region MemberDoc

  #endregion
  public class PdfRadialGradientBrush : PdfBrush
  {
    private RadialGradientImpl impl;
    private global::Valrozo.Documents.Pdf.PdfBlend blend;
    private global::Valrozo.Documents.Pdf.PdfColorBlend colorBlend;
    internal override Brush2 GetImpl()
    {
      return this.impl;
    }

    internal PdfRadialGradientBrush(RadialGradientImpl impl)
    {
      this.impl=impl;
    }

    public PdfRadialGradientBrush(PointF centreStart,float radiusStart,PointF centreEnd,float radiusEnd,Color colorStart,Color colorEnd)
    {
      this.impl=new RadialGradientImpl(centreStart,radiusStart,centreEnd,radiusEnd,new RgbColor(colorStart),new RgbColor(colorEnd));
    }

    #region MemberDoc

    #endregion
    public global::Valrozo.Documents.Pdf.PdfBlend Blend
    {
      get
      {
        return this.blend;
      }

      set
      {
        if(value == null)
        {
          throw new ArgumentNullException("Blend");
        }
        // The impl is updated before the field, so if SetBlend throws, the cached wrapper keeps
        // its old value. InterpolationColors uses the same order.
        this.impl.SetBlend(value.GetState());
        this.blend=value;
      }
    }

    #region MemberDoc

    #endregion
    public global::Valrozo.Documents.Pdf.PdfColorBlend InterpolationColors
    {
      get
      {
        return this.colorBlend;
      }

      set
      {
        if(value == null)
        {
          throw new ArgumentNullException("InterpolationColors");
        }
        this.impl.SetColorBlend(value.GetBlendImpl());
        this.colorBlend=value;
      }
    }

    #region MemberDoc

    #endregion
    public global::System.Drawing.Color[] LinearColors
    {
      get
      {
        // A new array is converted from the impl on each read, so changing its elements leaves the
        // brush alone; assign the property to change the colors.
        return RgbColor.ToColors(this.impl.GetColors());
      }

      set
      {
        if(value == null)
        {
          throw new ArgumentNullException("LinearColors");
        }
        // Arrays with fewer than two colors are rejected. For example, a one-element array throws
        // ArgumentException, while two or more colors are converted and stored.
        if(value.Length<2)
        {
          throw new ArgumentException("The array is too small","LinearColors");
        }
        this.impl.SetColors(RgbColor.FromColors(value));
      }
    }

    #region MemberDoc

    #endregion
    public global::System.Drawing.RectangleF Rectangle
    {
      get
      {
        return this.impl.GetBounds();
      }
    }

    #region MemberDoc

    #endregion
    public bool AntiAlias
    {
      get
      {
        return this.impl.GetAntiAlias();
      }

      set
      {
        this.impl.SetAntiAlias(value);
      }
    }

    #region MemberDoc

    #endregion
    public System.Drawing.Color Background
    {
      get
      {
        return this.impl.GetBackground().ToColor();
      }

      set
      {
        this.impl.SetBackground(new RgbColor(value));
      }
    }

    #region MemberDoc

    #endregion
    public override PdfBrush Clone()
    {
      // Wraps the impl's clone through the internal constructor, so the clone's Blend and
      // InterpolationColors return null until they are assigned.
      return new PdfRadialGradientBrush((RadialGradientImpl)this.impl.Clone());
    }
  }
}

/*
 * Wraps a Canvas that holds the stroke settings; every property reads or writes that Canvas
 * directly. Enum properties such as DashStyle, LineCap and LineJoin are converted by numeric value
 * between the public enums and the Canvas's own types. Constructors take a brush or a color; the
 * width overloads chain to those and then set Width.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace Valrozo.Documents.Pdf
{
	public class PdfPen : ICloneable
	{
		/// <summary>
		/// Shared with any copy made by Clone, since MemberwiseClone copies the reference.
		/// </summary>
		private Canvas impl;
		internal  Canvas GetImpl()
		{
			return this.impl;
		}
		internal  PdfPen(Canvas impl)
		{
			this.impl = impl;
		}
		public PdfPen(PdfBrush brush)
		{
			this.impl = new Canvas(brush.GetImpl());
		}
		public PdfPen(Color color)
		{
			// The color is stored as an RgbColor; Color reads it back through ToColor.
			this.impl = new Canvas(new RgbColor(color));
		}
		public PdfPen(PdfBrush brush, float width) : this(brush)
		{
			this.Width = width;
		}
		public PdfPen(Color color, float width) : this(color)
		{
			this.Width = width;
		}
		/// <summary>
		/// A shallow copy: the clone and the original use the same Canvas, so setting Width on one
		/// changes both.
		/// </summary>
		public PdfPen Clone()
		{
			return this.MemberwiseClone() as PdfPen;
		}
		object ICloneable.Clone()
		{
			return this.Clone();
		}
		public PdfBrush Brush
		{
			get
			{
				return null;
			}
			set
			{
				this.impl.SetBrush(value.GetImpl());
			}
		}
		public Color Color
		{
			get
			{
				return this.impl.GetColor().ToColor();
			}
			set
			{
				this.impl.SetColor(new RgbColor(value));
			}
		}
		public float DashOffset
		{
			get
			{
				return this.impl.GetDashOffset();
			}
			set
			{
				this.impl.SetDashOffset(value);
			}
		}
		public float[] DashPattern
		{
			get
			{
				return this.impl.GetDashPattern();
			}
			set
			{
				this.impl.SetDashPattern(value);
			}
		}
		public System.Drawing.Drawing2D.DashStyle DashStyle
		{
			get
			{
				return (System.Drawing.Drawing2D.DashStyle)this.impl.GetDashStyle();
			}
			set
			{
				this.impl.SetDashStyle((EventKind)value);
			}
		}
		public PdfLineCap LineCap
		{
			get
			{
				return (PdfLineCap)this.impl.GetCap();
			}
			set
			{
				this.impl.SetCap((Theme)value);
			}
		}
		public PdfLineJoin LineJoin
		{
			get
			{
				return (PdfLineJoin)this.impl.GetJoin();
			}
			set
			{
				this.impl.SetJoin((ReadMode)value);
			}
		}
		public float MiterLimit
		{
			get
			{
				return this.impl.GetMiterLimit();
			}
			set
			{
				this.impl.SetMiterLimit(value);
			}
		}
		public float Width
		{
			get
			{
				return this.impl.GetWidth();
			}
			set
			{
				this.impl.SetWidth(value);
			}
		}
	}
}

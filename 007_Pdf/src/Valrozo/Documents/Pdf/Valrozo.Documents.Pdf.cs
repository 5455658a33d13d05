/*
 * Exposes PDF color blends and linear gradient brushes as public wrappers around internal
 * implementation objects, converting System.Drawing colors to RgbColor values and back on every
 * access. Each wrapper holds one implementation object and forwards its property reads and writes
 * to it. The gradient brush also keeps the last PdfBlend and PdfColorBlend assigned to it, so
 * their getters return those wrappers rather than rebuilding them from the implementation.
 */
using System;
using System.Drawing;

namespace Valrozo.Documents.Pdf
{
    /// <summary>
    /// Public wrapper for color blending
    /// </summary>
    public sealed class PdfColorBlend
    {
        /// <summary>
        /// Created by either constructor and never replaced afterwards, so every Colors read and
        /// write goes to this one object.
        /// </summary>
        private ColorBlendData ImplColorBlend;

        internal ColorBlendData GetBlendImpl() { return ImplColorBlend; }

        public PdfColorBlend()
        {
            ImplColorBlend = new ColorBlendData();
        }

        /// <summary>
        /// The count is handed to ColorBlendData unchanged; any meaning or range for it is decided
        /// there.
        /// </summary>
        public PdfColorBlend(int count)
        {
            ImplColorBlend = new ColorBlendData(count);
        }

        /// <summary>
        /// Array of Colors.
        /// </summary>
        public Color[] Colors
        {
            // Each read converts the stored RgbColor values back into System.Drawing colors.
            get { return RgbColor.ToColors(ImplColorBlend.GetColors()); }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("Colors");
                ImplColorBlend.SetColors(RgbColor.FromColors(value));
            }
        }
    }

    /// <summary>
    /// Public wrapper for brushes
    /// </summary>
    public abstract class PdfBrush : ICloneable
    {
        internal abstract Brush2 GetImpl();
        public abstract PdfBrush Clone();

        internal PdfBrush(Brush2 a) { }

        protected PdfBrush() { }

        /// <summary>
        /// The untyped ICloneable form delegates to the typed Clone, so both return the same kind
        /// of copy.
        /// </summary>
        object ICloneable.Clone() { return Clone(); }
    }

    public class PdfLinearGradientBrush : PdfBrush
    {
        private GradientBrush Image;
        /// <summary>
        /// The constructors never set this field or EndColorBlend, so both getters return null
        /// until a value is assigned.
        /// </summary>
        private PdfBlend EndBlend;
        private PdfColorBlend EndColorBlend;

        internal override Brush2 GetImpl() { return Image; }

        /// <summary>
        /// Wraps an existing implementation without making a copy of it; Clone uses this
        /// constructor.
        /// </summary>
        internal PdfLinearGradientBrush(GradientBrush A_0)
        {
            Image = A_0;
        }

        public PdfLinearGradientBrush(PointF point1, PointF point2, Color color1, Color color2)
        {
            Image = new GradientBrush(point1, point2, new RgbColor(color1), new RgbColor(color2));
        }

        public PdfLinearGradientBrush(Point point1, Point point2, Color color1, Color color2)
        {
            // Integer points are widened to PointF so this path builds the GradientBrush the same
            // way as the float overload.
            Image = new GradientBrush(new PointF(point1.X, point1.Y), new PointF(point2.X, point2.Y), new RgbColor(color1), new RgbColor(color2));
        }

        public PdfLinearGradientBrush(RectangleF rect, Color color1, Color color2, System.Drawing.Drawing2D.LinearGradientMode mode)
        {
            // The LinearGradientMode value is cast to CompressionMode by its underlying number, so
            // the two enums must agree value for value.
            Image = new GradientBrush(rect, new RgbColor(color1), new RgbColor(color2), (CompressionMode)mode);
        }

        public PdfLinearGradientBrush(RectangleF rect, Color color1, Color color2, float angle)
        {
            Image = new GradientBrush(rect, new RgbColor(color1), new RgbColor(color2), angle);
        }

        public PdfLinearGradientBrush(Rectangle rect, Color color1, Color color2, System.Drawing.Drawing2D.LinearGradientMode mode)
        {
            Image = new GradientBrush((RectangleF)rect, new RgbColor(color1), new RgbColor(color2), (CompressionMode)mode);
        }

        public PdfLinearGradientBrush(Rectangle rect, Color color1, Color color2, float angle)
        {
            Image = new GradientBrush((RectangleF)rect, new RgbColor(color1), new RgbColor(color2), angle);
        }

        public PdfBlend Blend
        {
            get { return EndBlend; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("Blend");
                // The implementation is updated before the wrapper is stored, so if SetBlend
                // throws, the getter still returns the previous blend.
                Image.SetBlend(value.GetState());
                EndBlend = value;
            }
        }

        public PdfColorBlend InterpolationColors
        {
            get { return EndColorBlend; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("InterpolationColors");
                Image.SetColorBlend(value.GetBlendImpl());
                EndColorBlend = value;
            }
        }

        public Color[] LinearColors
        {
            get { return RgbColor.ToColors(Image.GetLinearColors()); }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("LinearColors");
                // A linear gradient needs a start and an end color: a one-element array throws
                // here, while a two-element array is passed on.
                if (value.Length < 2)
                    throw new ArgumentException("The array is too small", "LinearColors");
                Image.SetLinearColors(RgbColor.FromColors(value));
            }
        }

        public RectangleF Rectangle { get { return Image.GetRectangle(); } }

        public bool AntiAlias
        {
            get { return Image.GetAntiAlias(); }
            // The setter reaches SetAntiAlias through a cast to BrushSettingsImpl, while the
            // getter calls Image directly.
            set { ((BrushSettingsImpl)Image).SetAntiAlias(value); }
        }

        public Color Background
        {
            get { return Image.GetBackground().ToColor(); }
            set { ((BrushSettingsImpl)Image).SetBackground(new RgbColor(value)); }
        }

        public override PdfBrush Clone()
        {
            // The new wrapper gets the result of Image.Clone rather than this brush's own Image.
            return new PdfLinearGradientBrush((GradientBrush)Image.Clone());
        }
    }
}

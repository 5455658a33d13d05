using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;


namespace Valrozo.Barcodes
{
    /// <summary>
    /// Creates barcode images from BarcodeObject objects.
    /// </summary>
    public class BarcodeWriter : IDisposable
    {
        // Target on which barcodes are drawn.
        private IPainter rendrenderer;

        /// <summary>
        /// Writes barcode image to the target of this writer.
        /// </summary>
        /// <param name="barcode">Barcode to write.</param>
        public void Write(BarcodeObject barcode)
        {
            // The two-argument overload turns every exception into an error image, so null is
            // rejected here to report it as an argument error instead.
            if (barcode == null) { throw new ArgumentNullException("barcode"); }
            // A default Point is (0, 0), the top-left corner of the target.
            Write(barcode, new Point());
        }
        /// <summary>
        /// Writes barcode image to the target at a given point where the barcode will appear 
        /// on the destination image.
        /// </summary>
        /// <param name="barcode">Barcode to write.</param>
        /// <param name="p">Location of the barcode on the target.</param>
        public void Write(BarcodeObject barcode, Point p)
        {
            try
            {
                // Any exception from creating the renderer or from drawing is caught below, so a
                // barcode that cannot be rendered still leaves an image at this point. The
                // renderer is disposed after each call, so nothing is kept between writes.
                using (var be = Rendering.RendererFactory.CreateRenderer(barcode.BarcodeType, barcode)) { be.Render(rendrenderer, p); }
            }
            catch (Exception e)
            {
                // The error image goes at the same point as the barcode would have. An exception
                // thrown here is not caught and reaches the caller.
                using (var be = new BarcodeWriteError(barcode, e)) { be.Render(rendrenderer, p); }
            }
            // A target loaded from a file or stream writes the drawn image back there.
            (rendrenderer as ImageTarget)?.Save();
        }

        internal void Initialize() { }
        internal BarcodeWriter(IPainter painter)
        {
            if (painter == null) { throw new ArgumentNullException("image"); }
            rendrenderer = painter;
        }

        /// <summary>
        /// Constructs a barcode writer that targets the given image.
        /// </summary>
        /// <param name="image"></param>
        public BarcodeWriter(Image image)
        {
            if (image == null) { throw new ArgumentNullException("image"); }
            rendrenderer = new ImageTarget(image);
        }

        /// <summary>
        /// Constructs a barcode writer that targets the given file.
        /// </summary>
        /// <param name="filename"></param>
        public BarcodeWriter(string filename)
        {
            if (string.IsNullOrEmpty(filename)) { throw new ArgumentNullException("filename"); }
            rendrenderer = new ImageTarget(filename);
        }

        /// <summary>
        /// Constructs a barcode writer that targets the given file stream.
        /// </summary>
        /// <param name="stream"></param>
        public BarcodeWriter(Stream stream)
        {
            if (stream == null) { throw new ArgumentNullException("stream"); }
            rendrenderer = new ImageTarget(stream);
        }

        /// <summary>
        /// Constructs a barcode writer which targets a given metafile. 
        /// </summary>
        /// <param name="metafile"></param>
        /// <remarks>
        /// A new graphics object is constructed for the metafile.
        /// </remarks>
        public BarcodeWriter(Metafile metafile)
        {
            if (metafile == null) { throw new ArgumentNullException("metafile"); }
            rendrenderer = new ImageTarget(metafile);
        }

        /// <summary>
        /// Constructs a barcode writer that targets a specific graphics object.
        /// </summary>
        /// <param name="g"></param>
        public BarcodeWriter(Graphics g)
        {
            if (g == null) { throw new ArgumentNullException("g"); }
            rendrenderer = new BarcodeWriter.GraphicsTarget(g);
        }

        /// <summary>
        /// Disposing the writer leaves this surface untouched, because DirectTarget.Dispose does
        /// nothing.
        /// </summary>
        internal static BarcodeWriter FromGraphicsSurface(ITransform surface)
        {
            if (surface == null) { throw new ArgumentNullException("g"); }
            return new BarcodeWriter(surface);
        }
        private BarcodeWriter(ITransform surface)
        {
            if (surface == null) { throw new ArgumentNullException("g"); }
            rendrenderer = new BarcodeWriter.DirectTarget(surface);
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            // The using block disposes the current target and clears the field, so repeated calls
            // and the finalizer never dispose it twice. The disposing flag is not consulted.
            using (var l = rendrenderer) { rendrenderer = null; }
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose, the finalizer does not need to run.
            GC.SuppressFinalize(this);
        }
        ~BarcodeWriter()
        {
            Dispose(false);
        }

        // Target that draws directly on an existing surface.
        private class DirectTarget : IPainter
        {
            // Surface used to render barcodes.
            private ITransform surface;

            /// <summary>
            /// Constructs a new target for the specified surface.
            /// </summary>
            public DirectTarget(ITransform surface)
            {
                this.surface = surface;
            }
            /// <summary>
            /// Gets the surface on which barcodes are drawn.
            /// </summary>
            public ITransform Surface { get { return this.surface; } }

            public void Dispose() { }

            public void OnEvent(EventArgs e) { }
            public void ApplyState(DrawingEventArgs context) { }
        }

        /// <summary>
        /// Target that renders on a given graphics object.
        /// </summary>
        private class GraphicsTarget : IPainter
        {
            // Graphics object used for rendering barcodes.
            private Graphics graphics;

            // Renderer drawing on the graphics object.
            private GraphicsRenderer renderer;

            public GraphicsTarget(Graphics graphics)
            {
                this.graphics = graphics;
                // GraphicsTarget.Dispose is empty, so the caller's Graphics stays open and remains
                // the caller's to dispose.
                this.renderer = new GraphicsRenderer(graphics);
            }

            public ITransform Surface { get { return this.renderer; } }
            
            public void Dispose() { }

            public void OnEvent(EventArgs e) { }
            
            public void ApplyState(DrawingEventArgs context) { }
        }

        // Target that draws barcodes into an image.
        private class ImageTarget : IPainter
        {
            // Graphics object used to support rendering; disposed together
            // with this target.
            private Graphics graphics;
            // Drawing surface that will be returned by this target object.
            private GraphicsRenderer renderer;
            // Bitmap loaded from a file or stream and used as drawing surface.
            private Bitmap bitmap;
            // File or stream the bitmap was loaded from; Save writes the drawn bitmap back to it.
            private string filename;
            private Stream stream;
            /// <summary>
            /// Constructs a target for the image in the given file. A bitmap is
            /// loaded from the file and a new graphics object constructed for it.
            /// </summary>
            public ImageTarget(string filename)
            {
                // The file is read into memory, so GDI+ keeps no lock on it and Save can write the
                // drawn bitmap back over it.
                this.filename = filename;
                this.bitmap = new Bitmap(new MemoryStream(File.ReadAllBytes(filename)));
                // Graphics.FromImage throws for images with an indexed pixel format, so such a
                // file fails here, at construction.
                this.graphics = Graphics.FromImage(this.bitmap);
                this.renderer = new GraphicsRenderer(graphics);
            }
            /// <summary>
            /// Constructs a target for the image loaded from the given stream.
            /// A bitmap is loaded from the stream and a new graphics object
            /// constructed for it.
            /// </summary>
            public ImageTarget(Stream stream)
            {
                // GDI+ needs the stream to stay open for the life of a bitmap loaded from it.
                this.stream = stream;
                this.bitmap = new Bitmap(stream);
                this.graphics = Graphics.FromImage(this.bitmap);
                this.renderer = new GraphicsRenderer(graphics);
            }
            /// <summary>
            /// Constructs a barcode target for the given image.
            /// </summary>
            /// <remarks>
            /// The image is used for drawing barcodes and should not be disposed
            /// by the application until this target is disposed.
            /// </remarks>
            public ImageTarget(Image image)
            {
                // Only the graphics object is owned. The image stays the caller's, and Dispose
                // leaves it alone.
                this.graphics = Graphics.FromImage(image);
                this.renderer = new GraphicsRenderer(graphics);
            }
            /// <summary>
            /// Constructs a barcode target for the given metafile.
            /// </summary>
            /// <remarks>
            /// The drawing is scaled to the resolution of the given metafile.
            /// The metafile is used for drawing barcodes and should not be
            /// disposed of prior to rendering operations.
            /// </remarks>
            public ImageTarget(Metafile metafile)
            {
                this.graphics = Graphics.FromImage(metafile);
                MetafileHeader header = metafile.GetMetafileHeader();
                // This maps metafile units onto the drawing DPI. For example, a 300 dpi header on
                // a 96 dpi graphics object gives a scale of 300 / 96 = 3.125 on that axis.
                this.graphics.ScaleTransform(header.DpiX / this.graphics.DpiX, header.DpiY / this.graphics.DpiY);
                this.renderer = new GraphicsRenderer(graphics);
            }
            /// <summary>
            /// Gets the surface on which barcodes are drawn.
            /// </summary>
            public ITransform Surface { get { return this.renderer; } }
            /// <summary>
            /// Writes the drawn bitmap back in the format it was loaded in: over the file, or over
            /// the stream from its start. A target built from an Image or Metafile writes nothing.
            /// </summary>
            internal void Save()
            {
                if (this.filename != null)
                {
                    this.bitmap.Save(this.filename, this.bitmap.RawFormat);
                }
                else if (this.stream != null)
                {
                    // Encoded in memory first, so GDI+ never reads the stream while it is overwritten.
                    MemoryStream drawn = new MemoryStream();
                    this.bitmap.Save(drawn, this.bitmap.RawFormat);
                    this.stream.Position = 0;
                    drawn.WriteTo(this.stream);
                    this.stream.SetLength(this.stream.Position);
                }
            }
            /// <summary>
            /// Releases resources consumed by this target.
            /// </summary>
            /// <remarks>
            /// This deletes drawing surface and underlying bitmap object. Note that
            /// the image supplied to the constructor remains intact.
            /// </remarks>
            public void Dispose()
            {
                // Setting the fields to null inside using makes a second Dispose a no-op, because
                // using skips a null resource.
                using (var g = this.graphics) { this.graphics = null; }
                // Bitmap is null when the target was built from an Image or Metafile, so the
                // caller's image is not disposed here. Only a bitmap loaded from a file or stream
                // is released.
                using (var b = this.bitmap) { this.bitmap = null; }
            }

            public void OnEvent(EventArgs e) { }
            public void ApplyState(DrawingEventArgs context) { }
        }
    }
    /// <summary>
    /// Specifies the thickness of the sides of a frame, with a width
    /// measured in millimeters.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ThicknessConverter))]
    public class Thickness : CustomProperty
    {
        /// <summary>
        /// Empty returns a copy of this instance on every access.
        /// </summary>
        private static Thickness s_Empty = new Thickness(0, 0, 0, 0);

        /// <summary>
        /// Returns a Thickness structure that is empty (0,0,0,0).
        /// </summary>
        public static Thickness Empty { get { return Thickness.s_Empty.Clone(); } }
        private float bottom;
        private float left;
        private float right;
        private float top;

        /// <summary>
        /// Constructs a new Thickness object with a thickness of zero on all sides.
        /// </summary>
        public Thickness() : this(0,0,0,0)
        {
        }
        /// <summary>
        /// Constructs a new Thickness object with the specified parameters.
        /// </summary>
        /// <param name="left">Thickness of the border on the left side. Must not be negative.</param>
        /// <param name="right">Thickness of the border on the right side. Must not be negative.</param>
        /// <param name="top">Thickness of the border on the top. Must not be negative.</param>
        /// <param name="bottom">Thickness of the border at the bottom. Must not be negative</param>
        public Thickness(float left, float right, float top, float bottom)
        {
            // All four sides are checked before any field is set, matching the rule enforced by
            // the property setters.
            if (left < 0) { throw new ArgumentException("left"); }
            if (right < 0) { throw new ArgumentException("right"); }
            if (top < 0) { throw new ArgumentException("top"); }
            if (bottom < 0) { throw new ArgumentException("bottom"); }

            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }
        /// <summary>Returns the hash code for this Thickness.</summary>
        /// <returns>The hash code for this Thickness.</returns>
        public override int GetHashCode()
        {
            // The hash comes from the culture-invariant text form, so it does not depend on the
            // current culture.
            return ToString().GetHashCode();
        }
        /// <summary>
        /// Gets a value containing the <see cref="Valrozo.Barcodes.Thickness">Thickness</see>
        /// measured in millimeters, serialized as a string within four values.
        /// </summary>
        public override string ToString()
        {
            var tc = new ThicknessConverter();
            return tc.ConvertToInvariantString(this);
        }
        #region FromString!
        /// <summary>
        /// Creates a <see cref="Valrozo.Barcodes.Thickness">Thickness</see> object
        /// from a string, assuming the value is expressed in millimeters.
        /// </summary>
        public static Thickness FromString(string value)
        {
            var converter = new ThicknessConverter();
            return (Thickness)converter.ConvertFromString(value);
        }
        #endregion

        /// <summary>
        /// Gets or sets the border thickness at the bottom.
        /// </summary>
        public float Bottom { get { return bottom; } set { if (value < 0) { throw new ArgumentException("Bottom"); } bottom = value; } }
        /// <summary>
        /// Gets or sets border thickness on the left.
        /// </summary>
        public float Left { get { return left; } set { if (value < 0) { throw new ArgumentException("Left"); } left = value; } }
        /// <summary>
        /// Gets or sets border thickness on the right.
        /// </summary>
        public float Right { get { return right; } set { if (value < 0) { throw new ArgumentException("Right"); } right = value; } }
        /// <summary>
        /// Gets or sets border thickness on the top.
        /// </summary>
        public float Top { get { return top; } set { if (value < 0) { throw new ArgumentException("Top"); } top = value; } }

        /// <summary>
        /// Determines if the two values passed are equal.
        /// </summary>
        /// <param name="left">Left operand.</param>
        /// <param name="right">Right operand.</param>
        /// <returns>True if all sides have the same thickness. Otherwise false.</returns>
        public static bool operator ==(Thickness left, Thickness right)
        {
            // The casts to object keep these null checks from calling this operator recursively.
            // Two nulls are equal; one null is not.
            if ((object)left == null) { return (object)right == null; }
            if ((object)right == null) { return false; }
            // Each side is compared through ToleranceMath.AlmostEqual rather than exact float
            // equality.
            return ToleranceMath.AlmostEqual(left.left, right.left) && ToleranceMath.AlmostEqual(left.right, right.right) && ToleranceMath.AlmostEqual(left.top, right.top) && ToleranceMath.AlmostEqual(left.bottom, right.bottom);
        }
        /// <summary>
        /// Determines if the two values passed are different.
        /// </summary>
        /// <param name="left">Left operand.</param>
        /// <param name="right">Right operand.</param>
        /// <returns>True if a side does not have the same thickness. Otherwise false.</returns>
        public static bool operator !=(Thickness left, Thickness right)
        {
            // This is defined through ==, so null handling and tolerance match it exactly.
            return !(left == right);
        }
        /// <summary>
        /// Determines if the given thickness is equal to this thickness.
        /// </summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>True if the object is a Thickness with the same sides. Otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // `is` is false for null, so Equals(null) returns false.
            return obj is Thickness && this == (Thickness)obj;
        }
        internal override void WriteElementsToXml(XmlBarcodeWriter writer)
        {
            // Sides are written in constructor order: left, right, top, bottom.
            writer.WriteElementObject(XmlNodeKind.c, "Left", Left);
            writer.WriteElementObject(XmlNodeKind.c, "Right", Right);
            writer.WriteElementObject(XmlNodeKind.c, "Top", Top);
            writer.WriteElementObject(XmlNodeKind.c, "Bottom", Bottom);
        }
        internal override bool TryReadElementFromXml(XmlBarcodeReader reader)
        {
            string key;
            if ((key = reader.FindElement()) != null)
            {
                switch (key)
                {
                    // A negative value makes the setter throw. That exception and any parse
                    // failure are swallowed, so the side keeps its previous value, but the element
                    // still counts as handled.
                    case "Left": try { Left = reader.ReadElementObject<float>(); } catch { } return true;
                    case "Right": try { Right = reader.ReadElementObject<float>(); } catch { } return true;
                    case "Top": try { Top = reader.ReadElementObject<float>(); } catch { } return true;
                    case "Bottom": try { Bottom = reader.ReadElementObject<float>(); } catch { } return true;
                }
            }
            // Keys not listed above are left to the base class.
            return base.TryReadElementFromXml(reader);
        }
        /// <summary>
        /// Creates a clone of this Thickness object.
        /// </summary>
        /// <returns>Clone of this Thickness.</returns>
        public Thickness Clone()
        {
            // Going through the constructor repeats the non-negative checks on the copy.
            return new Thickness(left, right, top, bottom);
        }
    }

    /// <summary>
    /// Represents a border which consists of margins, borders, thickness and color.
    /// 
    /// This is used as the border in Visual component.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(BorderConverter))]
    public class Border : CustomProperty
    {
        /// <summary>
        /// Border visibility.
        /// </summary>
        private bool _borderVisible = false;
        /// <summary>
        /// Margins in millimeters.
        /// </summary>
        private Margins _margin = new Margins(1, 1, 1, 1);
        /// <summary>
        /// Border color.
        /// </summary>
        private Color _borderColor = ColorPalette.BlackColor;
        /// <summary>
        /// Thickness of the border.
        /// </summary>
        private Thickness _thickness = new Thickness(0.1f, 0.1f, 0.1f, 0.1f);

        /// <summary>
        /// Initializes to default values.
        /// </summary>
        public Border() { }
        /// <summary>
        /// Initializes with specified values.
        /// </summary>
        /// <param name="visible">Border visibility.</param>
        /// <param name="margins">Margins</param>
        /// <param name="thickness">Thickness in millimeters.</param>
        /// <param name="color">Border color.</param>
        public Border(bool visible, Margins margins, Thickness thickness, Color color)
        {
            // The values go through the property setters, so a null margins or thickness is
            // ignored and the field default is kept.
            this.Color = color;
            this.Visible = visible;
            this.Margins = margins;
            this.Thickness = thickness;
        }
        /// <summary>
        /// Gets or sets border color.
        /// </summary>
        public Color Color
        {
            get { return this._borderColor; }
            set { base.SetFieldValue<Color>(ref this._borderColor, value); }
        }
        /// <summary>
        /// Gets or sets border visibility.
        /// </summary>
        public bool Visible
        {
            get { return this._borderVisible; }
            set { base.SetFieldValue<bool>(ref this._borderVisible, value); }
        }
        /// <summary>
        /// Gets or sets margins for the visual component.
        /// </summary>
        public Margins Margins
        {
            get { return this._margin; }
            // Null is ignored, so the previous margins stay in place.
            set { if (value != null) { base.SetFieldValue<Margins>(ref this._margin, value); } }
        }
        /// <summary>
        /// Gets or sets thickness values for the border in millimeters.
        /// </summary>
        public Thickness Thickness
        {
            get { return this._thickness; }
            // Null is ignored, so the previous thickness stays in place.
            set { if (value != null) { base.SetFieldValue<Thickness>(ref this._thickness, value); } }
        }
        /// <summary>
        /// String representation of the border.
        /// </summary>
        /// <returns>String representation of the border.</returns>
        public override string ToString() { return new BorderConverter().ConvertToInvariantString(this); }
        #region FromString!
        internal static Border FromInvariantString(string value)
        {
            return (Border)new BorderConverter().ConvertFromInvariantString(value);
        }
        #endregion
        /// <summary>
        /// Determines if given border is equal to this border.
        /// </summary>
        /// <param name="left">First border to compare.</param>
        /// <param name="right">Second border to compare.</param>
        /// <returns>boolean</returns>
        public static bool operator ==(Border left, Border right)
        {
            // The casts to object avoid calling this operator recursively.
            if ((object)left == null) { return (object)right == null; }
            if ((object)right == null) { return false; }
            return left.Equals(right);
        }
        /// <summary>
        /// Determines if given border is not equal to this border.
        /// </summary>
        /// <param name="left">First border to compare.</param>
        /// <param name="right">Second border to compare.</param>
        /// <returns>boolean</returns>
        public static bool operator !=(Border left, Border right)
        {
            return !(left == right);
        }
        /// <summary>
        /// Determines if given border argument is equal to this border.
        /// </summary>
        /// <param name="obj">Border object.</param>
        /// <returns>boolean</returns>
        public override bool Equals(object obj)
        {
            var border = obj as Border;
            if ((object)border == null) { return false; }

            if (border.Visible != this.Visible) { return false; }
            // This calls Equals on this border's Margins, so it relies on that value being set.
            // The Margins setter ignores null.
            if (!border.Margins.Equals(this.Margins)) { return false; }
            // Thickness is compared with its != operator, so small float differences within the
            // tolerance of ToleranceMath.AlmostEqual still count as equal.
            if (border.Thickness != this.Thickness) { return false; }
            // System.Drawing.Color equality also compares whether the color is named. A named
            // color and the same ARGB value built another way count as different.
            return border.Color.Equals(this.Color);
        }
        /// <summary>
        /// Gets a hash code for this border.
        /// </summary>
        /// <returns>int</returns>
        public override int GetHashCode()
        {
            // Based on the invariant string form, like Thickness.GetHashCode.
            return this.ToString().GetHashCode();
        }
        internal override bool TryReadElementFromXml(XmlBarcodeReader reader)
        {
            string key;
            if ((key = reader.FindElement()) != null)
            {
                switch (key)
                {
                    case "Visible":
                        // This assigns the field directly, so SetFieldValue is not called while
                        // loading. A read failure keeps the current value.
                        try { this._borderVisible = reader.ReadElementObject<bool>(); } catch (Exception) { }
                        return true;
                    case "Color":
                        var str = reader.ReadElementString();
                        // An empty Color element keeps the current color.
                        if (string.IsNullOrEmpty(str)) { return true; }
                        try
                        {
                            var converter = new System.Drawing.ColorConverter();
                            // Parsed with the invariant culture, matching how the color is written
                            // in WriteElementsToXml.
                            this._borderColor = (System.Drawing.Color)converter.ConvertFromInvariantString(str);
                        }
                        catch (Exception) { }
                        return true;
                    case "Margins":
                        try
                        {
                            // The margins are built into a fresh object and assigned only after
                            // loading succeeds, so a failed read leaves the existing margins
                            // unchanged.
                            var margins = new Margins();
                            margins.LoadFromXml(reader, reader.FindElement());
                            this.Margins = margins;
                        }
                        catch { }
                        return true;
                    case "Thickness":
                        try
                        {
                            // As with margins, the current thickness is replaced only after a
                            // complete read.
                            var thickness = new Thickness();
                            thickness.LoadFromXml(reader, reader.FindElement());
                            this.Thickness = thickness;
                        }
                        catch { }
                        return true;
                }
            }
            // Unknown keys are passed on to the base class.
            return base.TryReadElementFromXml(reader);
        }
        internal override void WriteElementsToXml(XmlBarcodeWriter writer)
        {
            // Only values that differ from those of the border returned by BarcodeDefaults.GetInstance().GetBorder()
            // are written. Equal values are left out of the XML.
            if (this._borderVisible != BarcodeDefaults.GetInstance().GetBorder().Visible) { writer.WriteElementObject(XmlNodeKind.c, "Visible", this._borderVisible); }
            if (!this.Thickness.Equals(BarcodeDefaults.GetInstance().GetBorder().Thickness)) { this.Thickness.WriteToXml(writer, "Thickness"); }
            if (!this.Margins.Equals(BarcodeDefaults.GetInstance().GetBorder().Margins)) { this.Margins.WriteToXml(writer, "Margins"); }
            if (this._borderColor != BarcodeDefaults.GetInstance().GetBorder().Color)
            {
                var converter = new System.Drawing.ColorConverter();
                // Invariant text, so the value reads back the same under any culture.
                writer.WriteElementObject(XmlNodeKind.c, "Color", converter.ConvertToInvariantString(this._borderColor));
            }
        }
        /// <summary>
        /// Returns clone of this border.
        /// </summary>
        /// <returns>Border.</returns>
        public Border Clone()
        {
            // Fields are copied directly, bypassing SetFieldValue. Color is a value type, and the
            // thickness gets its own copy.
            Border border = new Border();
            border._margin = this._margin.Duplicate();
            border._borderColor = this._borderColor;
            border._borderVisible = this._borderVisible;
            border._thickness = this._thickness.Clone();
            return border;
        }
    }
}

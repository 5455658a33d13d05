/*
 * Renders a BarcodeObject into a Bitmap at construction and saves it to streams or files, either
 * as a raster image or as an EMF metafile. The constructor runs a BarcodeWriter with the nested
 * PaintHandler. The handler's first render event sizes and creates the bitmap, clears it to the
 * style's background colour and points the drawing surface at it. Metafile saves redraw the
 * barcode into a fresh Metafile instead of using the bitmap. Dispose releases the bitmap, after
 * which Canvas returns null and the raster Save overloads write nothing.
 */
#region  NameSpaces

using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

#endregion

namespace Valrozo.Barcodes
{
    /// <summary>
    /// Creates image from barcode object.
    /// </summary>
    public sealed class BarcodeImage : IDisposable
    {
        /// <summary>
        /// Kept after construction so metafile saves can redraw the barcode and the paint handler
        /// can read the background colour.
        /// </summary>
        private BarcodeObject barcode;
        /// <summary>
        /// Created inside PaintHandler.OnEvent while the constructor's Write call runs; null before
        /// that and after Dispose.
        /// </summary>
        private Bitmap bmp;

        #region Cunstructors

        /// <summary>
        /// Initializes new BarcodeImage Class.
        /// </summary>
        /// <param name="barcode">A barcode Object.</param>
        public BarcodeImage(BarcodeObject barcode)
        {
            if (barcode == null)
                throw new ArgumentNullException("barcode");
           
            this.barcode = barcode;
            // The handler fills bmp as a side effect of Write, so Canvas is ready once the
            // constructor returns.
            using (BarcodeWriter writer = new BarcodeWriter(new PaintHandler(this)))
                writer.Write(barcode, new Point(0, 0));
        }
        #endregion

        #region Private Memebers
        private void Dispose(bool disposing)
        {
            // The field is cleared before the bitmap is disposed, so Canvas never hands out a
            // disposed bitmap, and a second Dispose finds null and does nothing.
            Bitmap disposableBitmap = bmp;
            try
            {
             
                bmp = null;
            }
            finally
            {
                if (disposableBitmap != null)
                    disposableBitmap.Dispose();
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases all resources used by BarcodeImage.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        #endregion

        #region Properties


        /// <summary>
        /// Gets barcode image.
        /// </summary>
        public Bitmap Canvas
        {
            get
            {
                // Returns the field itself, so drawing on the result changes what later Save calls
                // write.
                return bmp;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Saves image as a Bmp file.
        /// </summary>
        /// <param name="stream">A Stream for saving barcode image.</param>
        public void Save(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            // After Dispose the stream is left untouched and no error is raised.
            if(bmp != null)
                bmp.Save(stream, ImageFormat.Bmp);
        }

        /// <summary>
        /// Saves barcode image with a specific ImageFormat.
        /// </summary>
        /// <param name="stream">A stream for ImageFormat type.</param>
        /// <param name="format">An ImageFormat enum.</param>
        public void Save(Stream stream, ImageFormat format)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            // An Emf or a Wmf request is redrawn as an EmfOnly metafile instead of being encoded
            // from the bitmap.
            if (ImageFormat.Emf.Equals(format) || ImageFormat.Wmf.Equals(format))
            {
                SaveAsMetafile(stream, EmfType.EmfOnly, null);
                return;
            }

            if(bmp != null)
                bmp.Save(stream, format);
        }


        /// <summary>
        /// Draws into the caller's metafile, which the caller still owns and must dispose.
        /// </summary>
        public void SaveAsMetafile(Metafile metafile)
        {
            if (metafile == null)
                throw new ArgumentNullException("metafile");

            using (BarcodeWriter writer = new BarcodeWriter(metafile))
                writer.Write(barcode, new Point(0, 0));
        }


        /// <summary>
        /// Saves image as a file.
        /// </summary>
        /// <param name="filename">Image filename with fullpath.</param>
        public void Save(string filename)
        {

            ImageFormat imgFormat;

            if (string.IsNullOrEmpty(filename))
                throw new ArgumentNullException("filename");

            // The extension match ignores case: "label.JPEG" selects Jpeg, and any unrecognised
            // extension falls through to Bmp.
            if (filename.EndsWith(".bmp", StringComparison.InvariantCultureIgnoreCase))
                imgFormat = ImageFormat.Bmp;
            else if (filename.EndsWith(".gif", StringComparison.InvariantCultureIgnoreCase))
                imgFormat = ImageFormat.Gif;
            else if (filename.EndsWith(".tif", StringComparison.InvariantCultureIgnoreCase)
                || filename.EndsWith(".tiff", StringComparison.InvariantCultureIgnoreCase))
                imgFormat = ImageFormat.Tiff;
            else if (filename.EndsWith(".emf", StringComparison.InvariantCultureIgnoreCase))
            {
                // The EMF and WMF extensions return early because the metafile path creates its
                // own file.
                SaveAsMetafile(filename);
                return;
            }
            else if (filename.EndsWith(".exif", StringComparison.InvariantCultureIgnoreCase))
                imgFormat = ImageFormat.Exif;
            else if (filename.EndsWith(".jpg", StringComparison.InvariantCultureIgnoreCase)
                || filename.EndsWith(".jpeg", StringComparison.InvariantCultureIgnoreCase))
                imgFormat = ImageFormat.Jpeg;
            else if (filename.EndsWith(".png", StringComparison.InvariantCultureIgnoreCase))
                imgFormat = ImageFormat.Png;
            else if (filename.EndsWith(".wmf", StringComparison.InvariantCultureIgnoreCase))
            {
                SaveAsMetafile(filename);
                return;
            }
            else
                imgFormat = ImageFormat.Bmp;


            // File.Create overwrites an existing file with the same name.
            using (FileStream fileStream = File.Create(filename))
                this.Save(fileStream, imgFormat);

        }


        /// <summary>
        /// Saves image as a file with specific format.
        /// </summary>
        /// <param name="filename">Image filename with fullpath.</param>
        /// <param name="format">An imageformat class.</param>
        public void Save(string filename, ImageFormat format)
        {
            if (string.IsNullOrEmpty(filename))
                throw new ArgumentNullException("filename");

            // Emf and Wmf formats are still diverted to metafile output inside Save(Stream,
            // ImageFormat).
            using (FileStream stream = File.Create(filename))
                this.Save(stream, format);
        }

        public void SaveAsMetafile(Stream stream)
        {
            SaveAsMetafile(stream, EmfType.EmfOnly, null);
        }

        public void SaveAsMetafile(string filename)
        {
            SaveAsMetafile(filename, EmfType.EmfOnly, null);
        }

        public void SaveAsMetafile(string filename, EmfType emfType, string description)
        {
            if (string.IsNullOrEmpty(filename))
                throw new ArgumentNullException("filename");

            // The file stream is closed only after every metafile byte has been written to it.
            using (FileStream stream = File.Create(filename))
            SaveAsMetafile(stream, emfType, description);
        }

        public void SaveAsMetafile(Stream stream, EmfType emfType, string description)
        {
            if(stream==null)
                throw new ArgumentNullException("stream");

            // A Graphics object for a null window handle supplies a screen device context, which
            // serves as the reference device for the new metafile.
            using(Graphics g = Graphics.FromHwndInternal(System.IntPtr.Zero))
            using (MemoryStream mem = new MemoryStream())
            {
                // The handle is needed only by the Metafile constructor. GDI+ keeps g locked while
                // an HDC is held, so the handle is released right away.
                IntPtr hdc = g.GetHdc();
                Metafile bcgMetafile = new Metafile(mem, hdc, emfType, description);
                g.ReleaseHdc();
                // Disposing the metafile ends recording, so mem is read only after this using
                // block has closed it.
                using(bcgMetafile)
                using(BarcodeWriter writer = new BarcodeWriter(bcgMetafile))
                    writer.Write(barcode, new Point(0, 0));
                // The whole buffer is appended at the caller stream's current position, and that
                // stream is left open.
                byte[] bytes = mem.ToArray();
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        #endregion

        #region IPainter Member

        /// <summary>
        /// Receives callbacks from BarcodeWriter during the constructor. Surface supplies a
        /// GraphicsRenderer, OnEvent creates the bitmap and retargets that renderer, and ApplyState
        /// sets the transform for each drawing step.
        /// </summary>
        internal class PaintHandler : IPainter
        {
            private BarcodeImage image;
            private Graphics gfx;
            private GraphicsRenderer painter;
            /// <summary>
            /// Serialises bitmap creation within this handler instance.
            /// </summary>
            private object syncRoot = new object();

            internal PaintHandler(BarcodeImage image)
            {
                this.image = image;
            }

            #region IPainter Members

            public void Dispose()
            {
                Graphics disposableGfx = gfx;
                try
                {
                    gfx = null;
                }
                finally
                {
                    if (disposableGfx != null)
                        disposableGfx.Dispose();
                }
            }

            public void OnEvent(EventArgs e)
            {
                // Only the first render event allocates the bitmap; later events return at once.
                if (image.bmp != null)
                    return;

                lock (syncRoot)
                {
                    // Any event that is not a BarcodeRenderEventArgs throws InvalidCastException
                    // here.
                    BarcodeRenderEventArgs layout = (BarcodeRenderEventArgs)e;
                    SizeF measureSize = layout.Info.MeasuredSize;
                    // Rounds half up to whole pixels: a measured size of 120.4 × 40.6 becomes 120
                    // × 41.
                    Size canvasSize = new Size((int)(measureSize.Width + 0.5), (int)(measureSize.Height + 0.5));
                    image.bmp = new Bitmap(canvasSize.Width, canvasSize.Height);

                    // Copies the layout's resolution into the bitmap, so its DPI matches the units
                    // the barcode was measured in.
                    image.bmp.SetResolution(layout.Info.HorizontalRes, layout.Info.VerticalRes);
                    gfx = Graphics.FromImage(image.bmp);
                    gfx.Clear(image.barcode.BarcodeStyle.BackgroundColor);
                    // The painter is created by the Surface getter, so Surface must be read before
                    // this event; otherwise painter is null here.
                    painter.SetTarget(gfx);
                }
            }

            ITransform IPainter.Surface
            {
                get
                {
                    // The renderer may be built while gfx is still null, which is why OnEvent
                    // later calls SetTarget with the real Graphics.
                    if (painter != null)
                        return painter;
                    else
                        painter = new GraphicsRenderer(gfx);
                    return painter;
                }
            }

            /// <summary>
            /// Builds the element's transform: translate to Coord, rotate, then shift the rotated
            /// drawing back so it starts at Coord. GDI+ positive angles turn clockwise on a y-down
            /// surface.
            /// </summary>
            public void ApplyState(DrawingEventArgs info)
            {
                SizeF imageSize = info.ImageSize;
                RotationAngle rotation = info.Barcode.BarcodeStyle.RotationAngle;
                if (rotation == RotationAngle.Degree90)
                {
                    info.Transform.TranslateTransform(info.Coord.X, info.Coord.Y);
                    info.Transform.RotateTransform(90);
                    // After a 90° turn the local y axis points toward world −x. Offsetting y by
                    // −Width therefore moves the drawing right by Width in the world.
                    info.Transform.TranslateTransform(0, -(imageSize.Width));
                }
                else
                    if (rotation == RotationAngle.Degree180)
                    {
                        info.Transform.TranslateTransform(info.Coord.X, info.Coord.Y);
                        info.Transform.RotateTransform(180);
                        // A 180° turn flips both axes, so both dimensions are subtracted to bring
                        // the drawing back into place.
                        info.Transform.TranslateTransform(-(imageSize.Width), -(imageSize.Height));
                    }
                    else
                        if (rotation == RotationAngle.Degree270)
                        {
                            info.Transform.TranslateTransform(info.Coord.X, info.Coord.Y);
                            info.Transform.RotateTransform(270);
                            // After a 270° turn the local x axis points toward world −y. The x
                            // offset of −Height moves the drawing down by Height.
                            info.Transform.TranslateTransform(-(imageSize.Height), 0);
                        }
                        else
                            info.Transform.TranslateTransform(info.Coord.X, info.Coord.Y);

                // Set on every rotation branch, including the unrotated default.
                info.Paint = true;
            }




            #endregion
        }
        #endregion

    }
}

/*
 * Draws barcodes onto a target chosen when the writer is built: an image, an image file, a stream,
 * a metafile, a Graphics, or a supplied IGraphicsTransform. Each target is wrapped in a private
 * IRenderTarget canvas held in _helper, and every drawing call goes through it. Write gets a
 * renderer for the barcode's type from BarcodeDrawers.Default and draws at the given point; if
 * that throws, an ErrorDrawer draws on the same target instead. After either path, a canvas loaded
 * from a file or stream writes the result back. Disposing the writer disposes the canvas.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Valrozo.Barcodes.Writing.WindowsForms
{
    public class BarcodeWriter : IDisposable
    {
        /// <summary>
        /// Canvas over a GDI+ image surface. Only bitmaps it loads itself from a file or stream are
        /// stored in the image field, so only those are disposed with it; an Image or Metafile
        /// passed in stays the caller's to dispose.
        /// </summary>
        private class ImageCanvas : IRenderTarget
        {
            Graphics graphics;
            BarcodeDrawer renderer;
            Bitmap image;
            // File or stream the bitmap was loaded from; Save writes the drawn bitmap back to it.
            string filename;
            Stream stream;

            public ImageCanvas(string filename)
            {
                // A bitmap loaded from a file or stream is owned by this canvas and disposed with
                // it. The file is read into memory, so GDI+ keeps no lock on it and Save can write
                // the drawn bitmap back over it.
                this.filename = filename;
                image = new Bitmap(new MemoryStream(File.ReadAllBytes(filename)));
                graphics = Graphics.FromImage(image);
                renderer = new BarcodeDrawer(graphics);
            }

            public ImageCanvas(Stream stream)
            {
                // Kept so Save can rewrite the same stream; Save seeks it to 0, so it must be
                // seekable.
                this.stream = stream;
                image = new Bitmap(stream);
                graphics = Graphics.FromImage(image);
                renderer = new BarcodeDrawer(graphics);
            }

            public ImageCanvas(Image image)
            {
                graphics = Graphics.FromImage(image);
                renderer = new BarcodeDrawer(graphics);
            }

            /// <summary>
            /// The metafile's Graphics is scaled by the header DPI over the device DPI on each
            /// axis, so drawing lines up with the metafile's own resolution; for example, 300 and
            /// 96 give a scale of 3.125.
            /// </summary>
            public ImageCanvas(Metafile metafile)
            {
                graphics = Graphics.FromImage(metafile);
                MetafileHeader metafileHeader = metafile.GetMetafileHeader();
                graphics.ScaleTransform(metafileHeader.DpiX / graphics.DpiX, metafileHeader.DpiY / graphics.DpiY);
                renderer = new BarcodeDrawer(graphics);
            }

            public IGraphicsTransform Renderer
            {
                get { return renderer; }
            }

            IGraphicsTransform IRenderTarget.Renderer
            {
                get { return Renderer; }
            }

            /// <summary>
            /// Writes the drawn bitmap back in the format it was loaded in: over the file, or over
            /// the stream from its start. A canvas built from an Image or Metafile writes nothing.
            /// </summary>
            internal void Save()
            {
                if (filename != null)
                {
                    image.Save(filename, image.RawFormat);
                }
                else if (stream != null)
                {
                    // Encoded in memory first, so GDI+ never reads the stream while it is overwritten.
                    MemoryStream drawn = new MemoryStream();
                    image.Save(drawn, image.RawFormat);
                    // Rewinding first means the new bytes replace the old image from its start.
                    stream.Position = 0;
                    drawn.WriteTo(stream);
                    // Cuts off any old bytes past the new image: if the old image took 5000 bytes
                    // and the new one 4200, the stream ends at 4200.
                    stream.SetLength(stream.Position);
                }
            }

            void IDisposable.Dispose()
            {
                // Fields are cleared before disposing, so a second Dispose finds nulls and does
                // nothing. The Graphics is released before the bitmap it draws on.
                Graphics graphics = this.graphics;
                this.graphics = null;
                Bitmap image = this.image;
                this.image = null;
                if (graphics != null)
                {
                    graphics.Dispose();
                }
                if (image != null)
                {
                    image.Dispose();
                }
            }

            /// <summary>
            /// This canvas ignores status and rotation notifications.
            /// </summary>
            public void OnStatus(EventArgs e)
            {
            }

            public void OnUpdate(IRotationContext context)
            {
            }
        }

        /// <summary>
        /// Wraps a caller's Graphics. Dispose does nothing, so the caller keeps ownership of the
        /// Graphics and must dispose it.
        /// </summary>
        private class GraphicsCanvas : IRenderTarget
        {
            Graphics d;
            BarcodeDrawer g2f;

            public GraphicsCanvas(Graphics graphics)
            {
                d = graphics;
                g2f = new BarcodeDrawer(graphics);
            }

            public IGraphicsTransform Renderer
            {
                get { return g2f; }
            }

            IGraphicsTransform IRenderTarget.Renderer
            {
                get { return Renderer; }
            }

            void IDisposable.Dispose()
            {
            }

            public void OnStatus(EventArgs e)
            {
            }

            public void OnUpdate(IRotationContext context)
            {
            }
        }

        /// <summary>
        /// Passes a supplied transform straight through as the renderer. It disposes nothing, so
        /// the caller keeps ownership.
        /// </summary>
        private class ExternalCanvas : IRenderTarget
        {
            IGraphicsTransform renderer;

            public ExternalCanvas(IGraphicsTransform renderer)
            {
                this.renderer = renderer;
            }

            public IGraphicsTransform Renderer
            {
                get { return renderer; }
            }

            IGraphicsTransform IRenderTarget.Renderer
            {
                get { return Renderer; }
            }

            void IDisposable.Dispose()
            {
            }

            public void OnStatus(EventArgs e)
            {
            }

            public void OnUpdate(IRotationContext context)
            {
            }
        }

        /// <summary>
        /// Set once by a constructor and cleared by Dispose.
        /// </summary>
        private IRenderTarget _helper;

        internal void Reset()
        {
        }

        internal BarcodeWriter(IRenderTarget painter)
        {
            if (painter == null)
            {
                throw new ArgumentNullException("image");
            }
            _helper = painter;
        }

        public BarcodeWriter(Image image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            _helper = new ImageCanvas(image);
        }

        public BarcodeWriter(string filename)
        {
            // An empty file name is rejected here along with null.
            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException("filename");
            }
            _helper = new ImageCanvas(filename);
        }

        public BarcodeWriter(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            _helper = new ImageCanvas(stream);
        }

        public BarcodeWriter(Metafile metafile)
        {
            if (metafile == null)
            {
                throw new ArgumentNullException("metafile");
            }
            _helper = new ImageCanvas(metafile);
        }

        public BarcodeWriter(Graphics g)
        {
            if (g == null)
            {
                throw new ArgumentNullException("g");
            }
            _helper = new GraphicsCanvas(g);
        }

        internal BarcodeWriter(IGraphicsTransform renderer)
        {
            if (renderer == null)
            {
                throw new ArgumentNullException("g");
            }
            _helper = new ExternalCanvas(renderer);
        }

        public void Write(BarcodeObject barcode)
        {
            if (barcode == null)
            {
                throw new ArgumentNullException("barcode");
            }
            // default(Point) is (0, 0), the target's origin.
            Write(barcode, default(Point));
        }

        public void Write(BarcodeObject barcode, Point p)
        {
            // Any exception from creating the renderer or drawing is caught and drawn as an error
            // on the same target. Such errors are not passed to the caller; only an exception
            // thrown by ErrorDrawer itself leaves this method.
            try
            {
                // The using block disposes the renderer whether Draw returns or throws.
                using (BarcodeRendererBase writerBase = BarcodeDrawers.Default.Create(barcode.BarcodeType, barcode))
                {
                    writerBase.Draw(_helper, p);
                }
            }
            catch (Exception ex)
            {
                using (ErrorDrawer errorDrawer = new ErrorDrawer(barcode, ex))
                {
                    errorDrawer.Draw(_helper, p);
                }
            }
            // A canvas loaded from a file or stream writes the drawn image back there.
            (_helper as ImageCanvas)?.Save();
        }

        protected void Dispose(bool disposing)
        {
            // _helper is cleared before the canvas is disposed, so a later call to Dispose, or the
            // finalizer, finds null and does nothing.
            IRenderTarget helper = _helper;
            _helper = null;
            if (helper != null)
            {
                helper.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Once the canvas is released the finalizer has nothing left to do, so it is
            // suppressed.
            GC.SuppressFinalize(this);
        }

        ~BarcodeWriter()
        {
            Dispose(false);
        }
    }
}

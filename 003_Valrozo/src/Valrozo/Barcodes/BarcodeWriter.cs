/*
 * Draws a BarcodeObject onto a GDI+ Image, an image file, an image stream, a Metafile, a Graphics,
 * or an existing IGraphicsTransform. Each public constructor wraps its target in a private
 * IRenderSurface adapter stored in m_Image, and Write always draws through that adapter. Write
 * asks BarcodeEncoderFactory for a renderer that matches the barcode's type and draws at the given
 * point. If creating or drawing the renderer throws, BarcodeErrorDrawer draws in its place.
 * Disposing the writer disposes the adapter, which releases only what the adapter itself created.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Valrozo.Barcodes;

namespace Valrozo.Barcodes {

	public class BarcodeWriter : IDisposable {

		/// <summary>
		/// Owned by the writer: Dispose releases it and then clears the field.
		/// </summary>
		private IRenderSurface m_Image;

		internal void Reset() {
		}

		internal BarcodeWriter(IRenderSurface image) {
			if (image == null) {
				throw new ArgumentNullException("image");
			}
			this.m_Image = image;
		}

		public BarcodeWriter(Image image) {
			if (image == null) {
				throw new ArgumentNullException("image");
			}
			this.m_Image = new BarcodeWriter.ImageTarget(image);
		}

		public BarcodeWriter(string filename) {
			if (string.IsNullOrEmpty(filename)) {
				throw new ArgumentNullException("filename");
			}
			this.m_Image = new BarcodeWriter.ImageTarget(filename);
		}

		public BarcodeWriter(Stream stream) {
			if (stream == null) {
				throw new ArgumentNullException("stream");
			}
			this.m_Image = new BarcodeWriter.ImageTarget(stream);
		}

		public BarcodeWriter(Metafile metafile) {
			if (metafile == null) {
				throw new ArgumentNullException("metafile");
			}
			this.m_Image = new BarcodeWriter.ImageTarget(metafile);
		}

		public BarcodeWriter(Graphics g) {
			if (g == null) {
				throw new ArgumentNullException("g");
			}
			this.m_Image = new BarcodeWriter.GraphicsTarget(g);
		}

		/// <summary>
		/// Entry point for internal callers that already hold a transform. ExistingSurfaceTarget
		/// disposes nothing, so the caller keeps ownership of the canvas.
		/// </summary>
		internal static BarcodeWriter Create(IGraphicsTransform canvas) {
			if (canvas == null) {
				throw new ArgumentNullException("g");
			}
			return new BarcodeWriter(canvas);
		}

		private BarcodeWriter(IGraphicsTransform canvas) {
			if (canvas == null) {
				throw new ArgumentNullException("g");
			}
			this.m_Image = new BarcodeWriter.ExistingSurfaceTarget(canvas);
		}

		public void Write(BarcodeObject barcode) {
			if (barcode == null) {
				throw new ArgumentNullException("barcode");
			}
			// default(Point) is (0,0), the top-left corner of the surface.
			this.Write(barcode, default(Point));
		}

		public void Write(BarcodeObject barcode, Point p) {
			try {
				// The renderer is chosen by barcode.BarcodeType and is disposed as soon as drawing
				// ends, whether or not it succeeded.
				BarcodeRendererBase barcode2 = BarcodeEncoding.BarcodeEncoderFactory.CreateRenderer(barcode.BarcodeType, barcode);
				try {
					barcode2.Draw(this.m_Image, p);
				}
				finally {
					if (barcode2 != null) {
						((IDisposable)barcode2).Dispose();
					}
				}
			}
			catch (Exception ex) {
				// The exception is not rethrown: the caller gets an error drawing at the same
				// point instead. An exception thrown by the error drawer itself still propagates.
				BarcodeErrorDrawer error = new BarcodeErrorDrawer(barcode, ex);
				try {
					error.Draw(this.m_Image, p);
				}
				finally {
					if (error != null) {
						((IDisposable)error).Dispose();
					}
				}
			}
			// A target loaded from a file or stream writes the drawn image back there.
			(this.m_Image as BarcodeWriter.ImageTarget)?.Save();
		}

		/// <summary>
		/// Clearing the field before disposing means a second call finds null and does nothing.
		/// Dispose() and the finalizer both run this same path.
		/// </summary>
		protected void Dispose(bool disposing) {
			IRenderSurface image = this.m_Image;
			try {
				this.m_Image = null;
			}
			finally {
				if (image != null) {
					image.Dispose();
				}
			}
		}

		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		~BarcodeWriter() {
			this.Dispose(false);
		}

		/// <summary>
		/// Passes a caller-owned transform straight through. Its empty Dispose leaves that
		/// transform to the caller.
		/// </summary>
		private class ExistingSurfaceTarget : IRenderSurface {

			private IGraphicsTransform m_Surface;

			public ExistingSurfaceTarget(IGraphicsTransform surface) {
				this.m_Surface = surface;
			}

			public IGraphicsTransform GetSurface() {
				return this.m_Surface;
			}

			public void Dispose() {
			}

			public void HandleChanged(EventArgs args) {
			}

			public void HandleStyleChanged(IRenderContext context) {
			}
		}

		/// <summary>
		/// Draws through a BarcodeDrawer on the caller's Graphics. Dispose releases nothing,
		/// because the Graphics belongs to the caller.
		/// </summary>
		private class GraphicsTarget : IRenderSurface {

			private Graphics m_Graphics;
			private BarcodeDrawer image;

			public GraphicsTarget(Graphics g) {
				this.m_Graphics = g;
				this.image = new BarcodeDrawer(g);
			}

			public IGraphicsTransform GetSurface() {
				return this.image;
			}

			public void Dispose() {
			}

			public void HandleChanged(EventArgs args) {
			}

			public void HandleStyleChanged(IRenderContext context) {
			}
		}

		private class ImageTarget : IRenderSurface {

			private Graphics m_Graphics;
			private BarcodeDrawer image;
			private Bitmap m_Image;
			// File or stream the bitmap was loaded from; Save writes the drawn bitmap back to it.
			private string m_FileName;
			private Stream m_Stream;

			public ImageTarget(string filename) {
				// The file is read into memory, so GDI+ keeps no lock on it and Save can write the
				// drawn bitmap back over it.
				this.m_FileName = filename;
				this.m_Image = new Bitmap(new MemoryStream(File.ReadAllBytes(filename)));
				this.m_Graphics = Graphics.FromImage(this.m_Image);
				this.image = new BarcodeDrawer(this.m_Graphics);
			}

			public ImageTarget(Stream stream) {
				this.m_Stream = stream;
				// GDI+ may read the stream for as long as the bitmap lives, so it must stay open.
				// Save later seeks, writes and truncates it, so it must also be seekable and
				// writable.
				this.m_Image = new Bitmap(stream);
				this.m_Graphics = Graphics.FromImage(this.m_Image);
				this.image = new BarcodeDrawer(this.m_Graphics);
			}

			/// <summary>
			/// m_Image stays null here, so Dispose releases only the Graphics created below and
			/// never the caller's Image.
			/// </summary>
			public ImageTarget(Image image) {
				this.m_Graphics = Graphics.FromImage(image);
				this.image = new BarcodeDrawer(this.m_Graphics);
			}

			public ImageTarget(Metafile metafile) {
				this.m_Graphics = Graphics.FromImage(metafile);
				MetafileHeader metafileHeader = metafile.GetMetafileHeader();
				// Scales drawing by the ratio of the metafile's recorded DPI to the Graphics DPI.
				// For example, a header DpiX of 300 over a Graphics DpiX of 96 gives an X scale of
				// 3.125.
				this.m_Graphics.ScaleTransform(metafileHeader.DpiX / this.m_Graphics.DpiX, metafileHeader.DpiY / this.m_Graphics.DpiY);
				this.image = new BarcodeDrawer(this.m_Graphics);
			}

			public IGraphicsTransform GetSurface() {
				return this.image;
			}

			/// <summary>
			/// Writes the drawn bitmap back in the format it was loaded in: over the file, or over
			/// the stream from its start. A target built from an Image or Metafile writes nothing.
			/// </summary>
			internal void Save() {
				if (this.m_FileName != null) {
					this.m_Image.Save(this.m_FileName, this.m_Image.RawFormat);
				}
				else if (this.m_Stream != null) {
					// Encoded in memory first, so GDI+ never reads the stream while it is overwritten.
					MemoryStream drawn = new MemoryStream();
					this.m_Image.Save(drawn, this.m_Image.RawFormat);
					this.m_Stream.Position = 0;
					drawn.WriteTo(this.m_Stream);
					// Truncates any leftover old bytes. For example, a 5000-byte image re-encoded
					// to 4200 bytes leaves the stream 4200 bytes long.
					this.m_Stream.SetLength(this.m_Stream.Position);
				}
			}

			/// <summary>
			/// The Graphics is released before the Bitmap it draws into. For Image and Metafile
			/// targets m_Image is null, so only the Graphics is disposed.
			/// </summary>
			public void Dispose() {
				Graphics graphics = this.m_Graphics;
				try {
					this.m_Graphics = null;
				}
				finally {
					if (graphics != null) {
						graphics.Dispose();
					}
				}
				Bitmap bitmap = this.m_Image;
				try {
					this.m_Image = null;
				}
				finally {
					if (bitmap != null) {
						bitmap.Dispose();
					}
				}
			}

			public void HandleChanged(EventArgs args) {
			}

			public void HandleStyleChanged(IRenderContext context) {
			}
		}
	}
}

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using Valrozo.Barcodes.Writing;

namespace Valrozo.Barcodes.Writing.WindowsForms
{
	/// <summary>
	/// Represents a barcode image on GDI+ graphics device interface bound to a <see cref="Bitmap"/> canvas.
	/// </summary>
	public sealed class BarcodeImage : IDisposable
	{
		private BarcodeObject barcode;
		private Bitmap image;

		/// <summary>
		/// Render target that draws the barcode onto the owning BarcodeImage's bitmap. The bitmap
		/// is sized from the measured extent on the first Render call.
		/// </summary>
		internal class BarcodeRenderer : IRenderTarget
		{
			private BarcodeImage canvas;

			private Graphics graphics;
			private BarcodeDrawer generator;

			private object _synLock = new object();

			internal BarcodeRenderer(BarcodeImage canvas)
			{
				this.canvas = canvas;
			}

			/// <summary>
			/// Built lazily over the current graphics field. If this is read before Render has
			/// created graphics, the drawer is bound to null and the later FromImage graphics is
			/// not passed to its constructor.
			/// </summary>
			IGraphicsTransform IRenderTarget.Generator
			{
				get
				{
					if(generator != null) 
						return generator;
					return generator = new BarcodeDrawer(graphics);
				}
			}

			public void Render(EventArgs e)
			{
				// Only the first render allocates the bitmap. Later calls leave the existing image
				// untouched, so a resized barcode keeps its old canvas size.
				if (canvas.image == null)
				{
					lock(_synLock)
					{
						RenderEventArgs args = (RenderEventArgs) e;
						SizeF required = args.Extent.MeasureRealBoundingSize();
						// Adding 0.5 before truncation rounds to the nearest pixel, e.g. a
						// measured 120.4 x 60.6 gives a 120 x 61 bitmap.
						Size size = new Size((int) (required.Width + 0.5), (int) (required.Height + 0.5));
						canvas.image = new Bitmap(size.Width, size.Height);
						// Copying the extent's DPI makes the saved file report the same physical
						// size the measurement assumed.
						canvas.image.SetResolution(args.Extent.HorizontalResolution, 
							args.Extent.VerticalResolution);
						graphics = Graphics.FromImage(canvas.image);
						// The background is filled before the bars are written, so the bars are
						// drawn over it.
						graphics.Clear(canvas.barcode.BarcodeStyle.BackgroundColor);
						generator.Write(graphics);
					}
				}
			}

			public void Dispose()
			{
				// The field is cleared before the old Graphics is disposed, so a repeated Dispose
				// finds null and does not dispose twice.
				Graphics tmp = graphics;
				try
				{
					graphics = null;
				}
				finally 
				{
					if (tmp != null) tmp.Dispose();
				}
			}

			/// <summary>
			/// Moves the origin to the target point, then rotates about it. The final translate
			/// shifts the rotated box back into positive coordinates, using the unrotated real
			/// size.
			/// </summary>
			public void ApplyRotation(IRotationContext task)
			{
				SizeF real = task.Measure.MeasureRealBoundingSize();
				PointF point = task.Point;

				switch (task.Barcode.BarcodeStyle.RotationAngle)
				{
					case RotationAngle.Degree0:
						task.Transform.TranslateTransform(point.X, point.Y);
						break;
					case  RotationAngle.Degree90:
						task.Transform.TranslateTransform(point.X, point.Y);
						task.Transform.RotateTransform(90F);
						// After 90 degrees the box would lie at negative y. Shifting by its width
						// puts it back, e.g. a 200-wide box moves up by 200.
						task.Transform.TranslateTransform(0F, -real.Width);
						break;
					case RotationAngle.Degree270:
						task.Transform.TranslateTransform(point.X, point.Y);
						task.Transform.RotateTransform(270F);
						// After 270 degrees the box lies at negative x, so it is shifted by its
						// height.
						task.Transform.TranslateTransform(-real.Height, 0F);
						break;
					case RotationAngle.Degree180:
						task.Transform.TranslateTransform(point.X, point.Y);
						task.Transform.RotateTransform(180F);
						// A half turn flips both axes, so both dimensions are subtracted.
						task.Transform.TranslateTransform(-real.Width, -real.Height);
						break;
					// Unknown angles are drawn unrotated.
					default:
						task.Transform.TranslateTransform(point.X, point.Y);
						break;
				}
				// Marks the transform as applied so the writer knows it has been set.
				task.SetTransformed(true);
			}
		}

		/// <summary>
		/// Initialize a new instance of <see cref="BarcodeImage"/> class.
		/// </summary>
		/// <param name="barcode">The barcode which will be rendered into this image.</param>
		public BarcodeImage(BarcodeObject barcode)
		{
			if (barcode == null) throw new ArgumentNullException("barcode");
			
			this.barcode = barcode;
			
			// Rendering happens inside the constructor, so Canvas is populated as soon as
			// construction returns, unless Render found an existing image.
			using (BarcodeWriter writer = new BarcodeWriter(new BarcodeRenderer(this)))
			{
				writer.Write(barcode, new Point(0, 0));
			}
		}

		private void Dispose(bool disposing)
		{
			// Same swap-then-dispose order as the renderer, so Dispose can be called repeatedly.
			Bitmap tmp = image;
			try
			{
				image = null;
			}
			finally
			{
				if (tmp != null)
					tmp.Dispose();
			}
		}

        /// <summary>
        /// Releases all the resources used by this image.
        /// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

        /// <summary>
        /// Gets the <see cref="Bitmap"/> canvas of this image.
        /// </summary>
		public Bitmap Canvas
		{
			get { return image; }
		}

        /// <summary>
        /// Save this image as a bitmap into the specified stream.
        /// </summary>
        /// <param name="stream">The stream to be written.</param>
		public void Save(Stream stream)
		{
			if (stream == null) throw new ArgumentNullException("stream");
			
			// With no bitmap nothing is written and no exception is raised.
			if (image != null)
			{
				image.Save(stream, ImageFormat.Bmp);
			}		
		}

        /// <summary>
        /// Save this image into the specified stream with specified image format.
        /// </summary>
        /// <param name="stream">The stream to be written.</param>
        /// <param name="format">The <see cref="ImageFormat"/> of this image to be saved in.</param>
		public void Save(Stream stream, ImageFormat format)
		{
			if (stream == null) throw new ArgumentNullException("stream");

			// Metafile formats bypass the bitmap and re-draw the barcode as vectors. WMF requests
			// are written with EmfType.EmfOnly as well.
			if (ImageFormat.Emf.Equals(format) || ImageFormat.Wmf.Equals(format))
			{
				SaveAsMetafile(stream, EmfType.EmfOnly, null);
				return;
			}
			if (image != null)
			{
				image.Save(stream, format);
			}
		}

        /// <summary>
        /// Save this image as a metafile into the specified <see cref="Metafile"/> object.
        /// </summary>
        /// <param name="metafile">The metafile to be saved.</param>
		public void SaveAsMetafile(Metafile metafile)
		{
			if (metafile == null) throw new ArgumentNullException("metafile");

			// Draws directly into the caller's metafile. Its ownership stays with the caller.
			using(BarcodeWriter writer = new BarcodeWriter(metafile))
			{
				writer.Write(barcode, new Point(0, 0));
			}
		}

        /// <summary>
        /// Save this image as a metafile into the specified filename.
        /// </summary>
        /// <param name="filename">The name of the file.</param>
		public void SaveAsMetafile(String filename)
		{
			SaveAsMetafile(filename, EmfType.EmfOnly, null);
		}

        /// <summary>
        /// Save this image as a metafile into the specified <see cref="Stream"/>.
        /// </summary>
        /// <param name="stream">The stream to be written.</param>
		public void SaveAsMetafile(Stream stream)
		{
			SaveAsMetafile(stream, EmfType.EmfOnly, null);
		}

        /// <summary>
        /// Save this image as a metafile into the specified filename with the specified EMF type and description.
        /// </summary>
        /// <param name="filename">The name of the file.</param>
        /// <param name="emfType">Type of Emf of the metafile.</param>
        /// <param name="description">The description to be saved with the metafile.</param>
		public void SaveAsMetafile(String filename, EmfType emfType, String description)
		{
			// An empty name reports ArgumentNullException, not ArgumentException.
			if (String.IsNullOrEmpty(filename)) throw new ArgumentNullException("filename");

			using(FileStream fs = File.Create(filename))
			{
				SaveAsMetafile(fs, emfType, description);
			}
		}

        /// <summary>
        /// Save the image as a metafile into the specified <see cref="Stream"/> with the specified EMF type and description.
        /// </summary>
        /// <param name="stream">The stream to be written.</param>
        /// <param name="emfType">Type of Emf of the metafile.</param>
        /// <param name="description">The description to be saved with the metafile.</param>
		public void SaveAsMetafile(Stream stream, EmfType emfType, String description)
		{
			if (stream == null) throw new ArgumentNullException("stream");

			// A screen-compatible device context supplies the reference resolution and units for
			// the new metafile.
			using(Graphics graphics = Graphics.FromHwndInternal(IntPtr.Zero))
			{
				MemoryStream ms = new MemoryStream();
				IntPtr hdc = graphics.GetHdc();
				// The metafile records into the memory stream, and its bytes are copied to the
				// caller's stream only after drawing ends.
				using(Metafile metafile = new Metafile(ms, hdc, emfType, description))
				{
					graphics.ReleaseHdc();
					using(BarcodeWriter writer = new BarcodeWriter(metafile))
					{
						writer.Write(barcode, new Point(0, 0));
					}
				}
				byte[] bytes = ms.ToArray();
				stream.Write(bytes, 0, bytes.Length);
			}
		}

        /// <summary>
        /// Save the image into the specified filename.
        /// </summary>
        /// <param name="filename">The name of the file.</param>
		public void Save(String filename)
		{
			if (String.IsNullOrEmpty(filename)) throw new ArgumentNullException("filename");

			ImageFormat format = null;
			
			// Extension matching is case-insensitive. Unrecognised extensions fall back to BMP.
			if (filename.ToLower().EndsWith(".bmp"))
				format = ImageFormat.Bmp;
			else if (filename.ToLower().EndsWith(".gif"))
				format = ImageFormat.Gif;
			else if (filename.ToLower().EndsWith(".tif"))
				format = ImageFormat.Tiff;
			else if (filename.ToLower().EndsWith(".tiff"))
				format = ImageFormat.Tiff;
			else if (filename.ToLower().EndsWith(".png"))
				format = ImageFormat.Png;
			else if (filename.ToLower().EndsWith(".emf"))
			{
				// EMF and WMF names both produce an EMF-only metafile.
				SaveAsMetafile(filename);
				return;
			}
			else if (filename.ToLower().EndsWith(".wmf"))
			{
				SaveAsMetafile(filename);
				return;
			}
			else if (filename.ToLower().EndsWith(".jpg"))
				format = ImageFormat.Jpeg;
			else if (filename.ToLower().EndsWith(".jpeg"))
				format = ImageFormat.Jpeg;
			else if (filename.ToLower().EndsWith(".exif"))
				format = ImageFormat.Exif;
			else
				format = ImageFormat.Bmp;

			using(FileStream fs = File.Create(filename))
			{
				Save(fs, format);
			}
		}

        /// <summary>
        /// Save the image into the specified filename with specified <see cref="ImageFormat"/>.
        /// </summary>
        /// <param name="filename">The name of the file.</param>
        /// <param name="format">The <see cref="ImageFormat"/> of this image to be saved in.</param>
		public void Save(String filename, ImageFormat format)
		{
			if (String.IsNullOrEmpty(filename)) throw new ArgumentNullException("filename");

			using (FileStream fs = File.Create(filename))
			{
				Save(fs, format);
			}
		}
	}
}

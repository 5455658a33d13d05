using System;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing;

/// <summary>
/// Represent an in-memory bitmap of a barcode.
/// <remarks>You can render barcodes on images, streams and files.</remarks>
/// </summary>
public sealed class BarcodeRenderer : IDisposable
{
	private Barcode _Barcode;

	private Bitmap _Bitmap;

	/// <summary>
	/// Initializes a new instance of the <see cref="BarcodeRenderer"/> class.
	/// </summary>
	/// <param name="barcode">The barcode to store as image.</param>
	/// <exception cref="System.ArgumentNullException">barcode.</exception>
	public BarcodeRenderer(Barcode barcode)
	{
		if (barcode == null)
		{
			throw new ArgumentNullException("barcode");
		}
		this._Barcode = barcode;

		// The barcode is rendered once, here, so Image is ready as soon as the constructor
		// returns; the bitmap itself is created inside ImageCanvas.OnRender.
		using (var s_renderer = new BarcodeDrawer(new ImageCanvas(this)))
		{
			s_renderer.Render(barcode, new Point(0, 0));
		}
	}

	private void Dispose(bool disposing)
	{
		// Disposing a null bitmap through using is allowed. Clearing the field makes a second
		// Dispose call do nothing.
		using (this._Bitmap)
		{
			this._Bitmap = null;
		}
	}

	/// <summary>
	/// Releases unmanaged and - optionally - managed resources.
	/// </summary>
	public void Dispose()
	{
		Dispose(true);
	}

	/// <summary>
	/// Gets the in-memory bitmap of the barcode.
	/// </summary>
	public Bitmap Image
	{
		get
		{
			return this._Bitmap;
		}
	}


	#region Save
	/// <summary>
	/// Saves the current barcode bitmap as an image to the specified stream.
	/// </summary>
	/// <remarks>The bitmap will be saved in BMP format.</remarks>
	/// <param name="stream">Output stream.</param>
	public void Save(System.IO.Stream stream)
	{
		if (stream == null)
		{
			throw new ArgumentNullException("stream");
		}
		// Nothing is written when no bitmap exists.
		if (this._Bitmap != null)
		{
			this._Bitmap.Save(stream, ImageFormat.Bmp);
		}
	}

	/// <summary>
	/// Saves the current barcode bitmap as an image to the specified stream, in the specified format.
	/// </summary>
	/// <param name="stream">Output stream.</param>
	/// <param name="format">Image format.</param>
	public void Save(System.IO.Stream stream, System.Drawing.Imaging.ImageFormat format)
	{
		if (stream == null)
		{
			throw new ArgumentNullException("stream");
		}
		// A WMF request is still written as an EMF-only metafile. The vector path does not use the
		// bitmap, so it works even when _Bitmap is null.
		if (ImageFormat.Emf.Equals(format) || ImageFormat.Wmf.Equals(format))
		{
			this.WriteEmf(stream, EmfType.EmfOnly, (string)null);
			return;
		}
		// If no bitmap exists, nothing is written and the stream is left untouched.
		if (this._Bitmap != null)
		{
			this._Bitmap.Save(stream, format);
		}
	}

	/// <summary>
	/// Draws the current barcode into the specified metafile.
	/// </summary>
	/// <param name="metafile">The target metafile.</param>
	public void DrawTo(Metafile metafile)
	{
		if (metafile == null)
		{
			throw new ArgumentNullException("metafile");
		}
		using (var _renderer = new BarcodeDrawer(metafile))
		{
			_renderer.Render(_Barcode, new Point(0, 0));
		}
	}

	/// <summary>
	/// Saves the current barcode as a metafile to the specified file.
	/// </summary>
	/// <param name="filename">Output file.</param>
	public void SaveAsEmf(string filename)
	{
		this.SaveEmfFile(filename, EmfType.EmfOnly, null);
	}

	/// <summary>
	/// Saves the current barcode as a metafile to the specified stream.
	/// </summary>
	/// <param name="stream">Output stream.</param>
	public void WriteEmf(System.IO.Stream stream)
	{
		this.WriteEmf(stream, EmfType.EmfOnly, null);
	}

	/// <summary>
	/// Saves the current barcode as a metafile to the specified file.
	/// </summary>
	/// <param name="filename">Output file.</param>
	/// <param name="type">Metafile type.</param>
	/// <param name="description">Metafile description.</param>
	public void SaveEmfFile(string filename, EmfType type, string description)
	{
		if (string.IsNullOrEmpty(filename))
		{
			throw new ArgumentNullException("filename");
		}

		using (var strm = System.IO.File.Create(filename))
		{
			this.WriteEmf(strm, type, description);
		}
	}

	/// <summary>
	/// Saves the current barcode as a metafile to the specified stream.
	/// </summary>
	/// <param name="stream">Output stream.</param>
	/// <param name="type">Metafile type.</param>
	/// <param name="description">Metafile description.</param>
	public void WriteEmf(System.IO.Stream stream, EmfType type, string description)
	{
		if (stream == null)
		{
			throw new ArgumentNullException("stream");
		}

		// Graphics.FromHwnd(IntPtr.Zero) gives the screen's device context. The metafile uses it
		// as its reference device for resolution and units.
		using (var _graphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
		{
			var _stream = new System.IO.MemoryStream();
			var _hdc = _graphics.GetHdc();
			var _metafile = new Metafile(_stream, _hdc, type, description);
			// The HDC is released right after the metafile takes its reference, and before this
			// Graphics is used again.
			_graphics.ReleaseHdc();

			using (_metafile)
			using (var _renderer = new BarcodeDrawer(_metafile))
			{
				_renderer.Render(_Barcode, new Point(0, 0));
			}

			{
				// The buffer is copied only after the drawing block has ended, so the output
				// receives the finished recording.
				var _buffer = _stream.ToArray();
				stream.Write(_buffer, 0, _buffer.Length);
			}
		}
	}

	/// <summary>
	/// Saves the current barcode bitmap into a file.
	/// </summary>
	/// <param name="filename">Output file name with extension.</param>
	/// <exception cref="System.ArgumentNullException">filename.</exception>
	public void SaveFile(string filename)
	{
		if (string.IsNullOrEmpty(filename))
		{
			throw new ArgumentNullException("filename");
		}

		ImageFormat FORMAT = ImageFormat.Bmp;
		// Both .emf and .wmf names produce an EMF file. Any extension not listed below falls back
		// to BMP.
		if (filename.EndsWith(".emf", StringComparison.InvariantCultureIgnoreCase) || filename.EndsWith(".wmf", StringComparison.InvariantCultureIgnoreCase))
		{
			this.SaveAsEmf(filename);
			return;
		}
		else if (filename.EndsWith(".exif", StringComparison.InvariantCultureIgnoreCase))
		{
			FORMAT = ImageFormat.Exif;
		}
		else if (filename.EndsWith(".jpg", StringComparison.InvariantCultureIgnoreCase) || filename.EndsWith(".jpeg", StringComparison.InvariantCultureIgnoreCase))
		{
			FORMAT = ImageFormat.Jpeg;
		}
		else if (filename.EndsWith(".gif", StringComparison.InvariantCultureIgnoreCase))
		{
			FORMAT = ImageFormat.Gif;
		}
		else if (filename.EndsWith(".png", StringComparison.InvariantCultureIgnoreCase))
		{
			FORMAT = ImageFormat.Png;
		}
		else if (filename.EndsWith(".tif", StringComparison.InvariantCultureIgnoreCase) || filename.EndsWith(".tiff", StringComparison.InvariantCultureIgnoreCase))
		{
			FORMAT = ImageFormat.Tiff;
		}
		using (var strm = System.IO.File.Create(filename))
		{
			this.Save(strm, FORMAT);
		}
	}

	/// <summary>
	/// Saves the current barcode bitmap into a file, in the specified format.
	/// </summary>
	/// <param name="filename">Output file name.</param>
	/// <param name="format">Image format.</param>
	/// <exception cref="System.ArgumentNullException">filename.</exception>
	public void SaveFile(string filename, ImageFormat format)
	{
		if (string.IsNullOrEmpty(filename))
		{
			throw new ArgumentNullException("filename");
		}
		using (var strm = System.IO.File.Create(filename))
		{
			this.Save(strm, format);
		}
	}
	#endregion

	internal class ImageCanvas : IDrawTarget
	{
		private BarcodeRenderer _owner;
		private Graphics _graphics;
		private GraphicsTransform _context;
		private object _sync_lock = new object();

		internal ImageCanvas(BarcodeRenderer owner)
		{
			_owner = owner;
		}

		#region IDrawTarget Members

		ITransform IDrawTarget.Context
		{
			get
			{
				if (_context != null)
				{
					return _context;
				}
				_context = new GraphicsTransform(_graphics);
				return _context;
			}
		}

		public void OnRender(EventArgs e)
		{
			// The bitmap is only created on the first render; later calls draw onto the same
			// bitmap.
			if (_owner._Bitmap == null)
			{
				lock (_sync_lock)
				{
					var _e = (RenderArgs)e;
					var _size = _e.Context.RequiredSize;
					// Each dimension is rounded to the nearest whole pixel, so a required width of
					// 100.4 gives 100 and 100.5 gives 101.
					var _imagesize = new Size((int)(_size.Width + .5), (int)(_e.Context.RequiredSize.Height + .5));

					this._owner._Bitmap = new Bitmap(_imagesize.Width, _imagesize.Height);

					// The device's DPI is copied so the bitmap's physical size matches the
					// requested layout, not only its pixel count.
					this._owner._Bitmap.SetResolution(_e.Context.DpiX, _e.Context.DpiY);

					this._graphics = System.Drawing.Graphics.FromImage(this._owner._Bitmap);

					// The bitmap is filled with the barcode's background colour before anything is
					// drawn, so uncovered areas are not left transparent.
					this._graphics.Clear(this._owner._Barcode.GetRenderer().BackColor);

					_context.Initialize(this._graphics);
				}
			}
		}



		public void Dispose()
		{
			// The Graphics is disposed and the field cleared, so a repeated Dispose call does
			// nothing.
			using (this._graphics)
			{
				this._graphics = null;
			}
		}


		public void DrawRotated(BarcodeDrawArgs e)
		{
			var _size = e.Context.RequiredSize;
			switch (e.Barcode.GetRenderer().Rotate)
			{
				// After a 90 degree turn around the barcode's position, the drawing lies at
				// negative x. Shifting by the required width moves it back onto the canvas.
				case Orientation.Rotate90:
					{
						e.Matrix.Translate(e.Position.X, e.Position.Y);
						e.Matrix.Rotate((float)(90));
						e.Matrix.Translate(0, 0 - (_size.Width));
						break;
					}
				// A 180 degree turn flips both axes, so the drawing is shifted back by both its
				// width and its height.
				case Orientation.Rotate180:
					{
						e.Matrix.Translate(e.Position.X, e.Position.Y);
						e.Matrix.Rotate((float)(180));
						e.Matrix.Translate(0 - (_size.Width), 0 - (_size.Height));
						break;
					}
				// A 270 degree turn leaves the drawing at negative y. Shifting by the height,
				// which becomes the new width, puts it back in view.
				case Orientation.Rotate270:
					{
						e.Matrix.Translate(e.Position.X, e.Position.Y);
						e.Matrix.Rotate((float)(270));
						e.Matrix.Translate(0 - (_size.Height), (0));
						break;
					}
				default:
					{
						// With no rotation, only the offset to the barcode's position is applied.
						e.Matrix.Translate(e.Position.X, e.Position.Y);
						break;
					}
			}
			e.Cancel = true;
		}
		#endregion
	}
}

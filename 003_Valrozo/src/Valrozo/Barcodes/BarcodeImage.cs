using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using Valrozo.Barcodes;
using Sd = System.Drawing;

namespace Valrozo.Barcodes
{
	/// <summary>
	/// Represents a user drawn barcode.
	/// </summary>
	public sealed class BarcodeImage : IDisposable
	{
		#region Constructors

		/// <summary>
		/// Initializes a new BarcodeImage object
		/// </summary>
		/// <param name="barcode"></param>
		public BarcodeImage( BarcodeObject barcode )
		{
			if( barcode == null ) 
			{
				throw new ArgumentNullException( "barcode" );
			}

			this.barcode = barcode;
			// The barcode is drawn once, at construction. The render target creates the bitmap
			// when the writer prepares the canvas, so Canvas can be used as soon as the
			// constructor returns.
			using( BarcodeWriter writer = new BarcodeWriter( new CanvasRenderTarget( this ) ) )
			{
				writer.Write( barcode, new Point( 0, 0 ) );
			}
		}
		#endregion

		#region Internal methods
		
		private void Dispose( bool disposing )
		{
			// The field is cleared before the old bitmap is disposed. A second call finds null and
			// does nothing.
			using( Bitmap bitmap = this.bitmap )
			{
				this.bitmap = null;
			}
		}
		#endregion

		#region IDispose Methods
		
		/// <summary>
		/// Releases the resources used by a <see cref="BarcodeImage"/>.
		/// </summary>
		/// <remarks>
		/// This method may be called safely.
		/// </remarks>
		public void Dispose()
		{
			this.Dispose( true );
		}
		#endregion

		#region Properties
		
		/// <summary>
		/// Gets the image
		/// </summary>
		public Bitmap Canvas
		{
			get { return this.bitmap; }
		}
		#endregion

		#region Save methods

		/// <summary>
		/// Saves a barcode image to the specified stream.
		/// </summary>
		/// <param name="stream">The stream to save the image to</param>
		public void Save( Stream stream )
		{
			if( stream == null )
			{
				throw new ArgumentNullException( "stream" );
			}

			// If no bitmap exists, nothing is written and the stream is left unchanged.
			if( this.bitmap != null )
			{
				this.bitmap.Save( stream, Sd.Imaging.ImageFormat.Bmp );    
			}
		}
		
		/// <summary>
		/// Saves a barcode image in the specified format.
		/// </summary>
		/// <param name="stream">The stream to save the image to</param>
		/// <param name="format">The format to use.</param>
		public void Save( Stream stream, ImageFormat format )
		{
			if( stream == null )
			{
				throw new ArgumentNullException( "stream" );
			}

			// A WMF request and an EMF request both produce EmfOnly metafile content. These
			// formats are redrawn from the barcode instead of being taken from the bitmap.
			if( Sd.Imaging.ImageFormat.Wmf.Equals( format ) || Sd.Imaging.ImageFormat.Emf.Equals( format ) )
			{
				this.SaveAsMetafile( stream, Sd.Imaging.EmfType.EmfOnly, null );
				return;
			}

			if( this.bitmap != null )
			{
				this.bitmap.Save( stream, format );
			}
		}

		/// <summary>
		/// Saves a barcode image as a metafile.
		/// </summary>
		public void SaveAsMetafile( Metafile metafile )
		{
			if( metafile == null )
			{
				throw new ArgumentNullException( "metafile" );
			}
			using( BarcodeWriter writer = new BarcodeWriter( metafile ) )
			{
				// The barcode is drawn again as vector content into the metafile the caller
				// supplies. The bitmap is not used.
				writer.Write( this.barcode, new Point( 0, 0 ) );
			}
		}

		/// <summary>
		/// Saves a barcode image as a metafile.
		/// </summary>
		/// <param name="filename">The filename to create</param>
		public void SaveAsMetafile( string filename )
		{
			this.SaveAsMetafile( filename, Sd.Imaging.EmfType.EmfOnly, null );
		}

		/// <summary>
		/// Saves a barcode image as a metafile.
		/// </summary>
		/// <param name="stream">The stream to save the image to</param>
		public void SaveAsMetafile( Stream stream )
		{
			this.SaveAsMetafile( stream, Sd.Imaging.EmfType.EmfOnly, null );
		}

		/// <summary>
		/// Saves a barcode image as a metafile.
		/// </summary>
		/// <param name="filename">The filename to create</param>
		/// <param name="emfType">EMF type that the metafile should be created as</param>
		/// <param name="description">Description of metafile</param>
		public void SaveAsMetafile( string filename, Sd.Imaging.EmfType emfType, string description )
		{
			if( string.IsNullOrEmpty( filename ) )
			{
				throw new ArgumentNullException( "filename" );
			}

			// File.Create overwrites any existing file. The file is closed before this method
			// returns, even if drawing fails.
			using( FileStream stream = File.Create( filename ) )
			{
				this.SaveAsMetafile( stream, emfType, description );
			}
		}

		/// <summary>
		/// Saves a barcode image as a metafile.
		/// </summary>
		/// <param name="stream">The stream to save the image to</param>
		/// <param name="emfType">EMF type that the metafile should be created as</param>
		/// <param name="description">Description of metafile</param>
		public void SaveAsMetafile( Stream stream, Sd.Imaging.EmfType emfType, string description )
		{
			if( stream == null )
			{
				throw new ArgumentNullException( "stream" );
			}
			
			// A Graphics for a zero window handle supplies the reference device context that the
			// Metafile constructor needs.
			using( Graphics graphics = Graphics.FromHwndInternal( IntPtr.Zero ) )
			{
				using( MemoryStream memoryStream = new MemoryStream() )
				{
					// The device context is needed only while the Metafile is being constructed.
					// It is released straight away because the Graphics cannot be used while it
					// holds the device context.
					IntPtr hdc = graphics.GetHdc();
					Metafile metafile = new Metafile( memoryStream, hdc, emfType, description );
					graphics.ReleaseHdc();
					// The metafile is recorded into memoryStream. The bytes are copied out only
					// after the writer is disposed, so drawing is finished before the copy.
					using( BarcodeWriter writer = new BarcodeWriter( metafile ) )
					{
						writer.Write( this.barcode, new Point( 0, 0 ) );
					}
					byte[] buffer = memoryStream.ToArray();
					// The whole recorded metafile is written in one call, starting at the caller
					// stream's current position.
					stream.Write( buffer, 0, buffer.Length );
				}
			}
		}

		/// <summary>
		/// Saves a barcode image to the specified file.
		/// </summary>
		/// <remarks>
		/// The format is specified based on the filename extension
		/// </remarks>
		/// <param name="filename">The filename to create</param>
		public void Save( string filename )
		{
			if( string.IsNullOrEmpty( filename ) )
			{
				throw new ArgumentNullException( "filename" );
			}
            
			// A file name with an unknown extension, or no extension, is saved as BMP.
			ImageFormat format = ImageFormat.Bmp;
			// Extensions are matched without regard to case, so "CODE.PNG" is saved as PNG.
			if( filename.EndsWith( ".wmf", StringComparison.InvariantCultureIgnoreCase ) )
			{
				// WMF and EMF names both go to the metafile path, so a .wmf file receives EmfOnly
				// content.
				this.SaveAsMetafile( filename );
				return;
			}
			else if( filename.EndsWith( ".emf", StringComparison.InvariantCultureIgnoreCase ) )
			{
				this.SaveAsMetafile( filename );
				return;
			}
			else if( filename.EndsWith( ".jpg", StringComparison.InvariantCultureIgnoreCase ) )
			{
				format = ImageFormat.Jpeg;
			}
			else if( filename.EndsWith( ".jpeg", StringComparison.InvariantCultureIgnoreCase ) )
			{
				format = ImageFormat.Jpeg;
			}
			else if( filename.EndsWith( ".png", StringComparison.InvariantCultureIgnoreCase ) )
			{
				format = ImageFormat.Png;
			}
			else if( filename.EndsWith( ".gif", StringComparison.InvariantCultureIgnoreCase ) )
			{
				format = ImageFormat.Gif;
			}
			else if( filename.EndsWith( ".tiff", StringComparison.InvariantCultureIgnoreCase ) )
			{
				format = ImageFormat.Tiff;
			}
			else if( filename.EndsWith( ".tif", StringComparison.InvariantCultureIgnoreCase ) )
			{
				format = ImageFormat.Tiff;
			}
			else if( filename.EndsWith( ".exif", StringComparison.InvariantCultureIgnoreCase ) )
			{
				format = ImageFormat.Exif;
			}

			using( FileStream stream = File.Create( filename ) )
			{
				this.Save( stream, format );
			}
		}

		/// <summary>
		/// Saves a barcode image to the specified file, in the specified format.
		/// </summary>
		/// <param name="filename">The filename to create</param>
		/// <param name="format">The format to use</param>
		public void Save( string filename, ImageFormat format )
		{
			if( string.IsNullOrEmpty( filename ) )
			{
				throw new ArgumentNullException( "filename" );
			}
			
			using( FileStream stream = File.Create( filename ) )
			{
				this.Save( stream, format );
			}
		}
		#endregion

		#region Private fields
		private BarcodeObject barcode;
		private Bitmap bitmap;
		#endregion

		#region Imlicit stuff

		internal class CanvasRenderTarget : IRenderSurface
		{
			internal CanvasRenderTarget( BarcodeImage bmp )
			{
				this.owner = bmp;
			}

			IGraphicsTransform IRenderSurface.Transform
			{
				get
				{
					// The drawer is created on first use, with whatever graphics object is current
					// at that time.
					if( this.drawer == null )
					{
						this.drawer = new BarcodeDrawer( this.graphics );
					}
					return this.drawer;
				}
			}

			public void PrepareCanvas( EventArgs e )
			{
				// The canvas is created only once. Later calls keep the existing bitmap and its
				// size.
				if( this.owner.bitmap != null )
				{
					return;
				}

				lock( this.syncroot )
				{
					RenderEventArgs args = ( RenderEventArgs )e;
					// Adding 0.5 before the int cast rounds non-negative sizes to the nearest
					// pixel. For example, 120.4 becomes 120 and 120.5 becomes 121.
					int width = ( int )( args.GetLayout().GetSize().Width + 0.5 );
					int height = ( int )( args.GetLayout().GetSize().Height + 0.5 );
					Size size = new Size( width, height );

					this.owner.bitmap = new Bitmap( size.Width, size.Height );
					// The bitmap takes the layout's DPI, so its physical size matches the layout.
					this.owner.bitmap.SetResolution( args.GetLayout().GetDpiX(), args.GetLayout().GetDpiY() );
					this.graphics = Graphics.FromImage( this.owner.bitmap );
					// The bitmap is cleared to the barcode's background color before anything is
					// drawn.
					this.graphics.Clear( this.owner.barcode.BarcodeStyle.BackgroundColor );
					// The drawer is pointed at the new graphics object so that later drawing goes
					// into this bitmap.
					this.drawer.SetGraphics( this.graphics );
				}
			}

			public void Dispose()
			{
				// Only the graphics object is disposed here. The bitmap belongs to the owning
				// BarcodeImage and is released when that object is disposed.
				using( Graphics graphics = this.graphics )
				{ 
					this.graphics = null;
				}
			}

			public void ApplyRotation( IRenderContext context )
			{
				SizeF size = context.GetLayout().GetSize();
				RotationAngle angle = context.GetBarcode().BarcodeStyle.RotationAngle;
				PointF location = context.GetLocation();
				// The move to the barcode location comes first. The rotation then turns around
				// that point.
				context.GetTransform().TranslateTransform( location.X, location.Y );

				switch( angle )
				{
					case RotationAngle.Degree90:
						context.GetTransform().RotateTransform( 90f );
						// A 90° turn moves the content into negative y. Moving by -width along the
						// new axis brings it back into view. For example, a barcode 200 wide and
						// 50 tall ends up 50 wide and 200 tall.
						context.GetTransform().TranslateTransform( 0f, -size.Width );
						break;
					case RotationAngle.Degree180:
						context.GetTransform().RotateTransform( 180f );
						// A 180° turn flips the content to negative x and y. Moving by the full
						// width and height brings it back to the location.
						context.GetTransform().TranslateTransform( -size.Width, -size.Height );
						break;
					case RotationAngle.Degree270:
						context.GetTransform().RotateTransform( 270f );
						// A 270° turn moves the content into negative x. Moving by -height along
						// the new axis brings it back.
						context.GetTransform().TranslateTransform( -size.Height, 0f );
						break;
				}

				// Any other angle adds only the move to the location, but the context is still
				// marked as transformed.
				context.SetTransformed( true );
			}

			private BarcodeImage owner;
			private Graphics graphics;
			private BarcodeDrawer drawer;
			private object syncroot = new object();
		}
		#endregion
	}
}

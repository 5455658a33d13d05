using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Valrozo.Documents.Drawing {
	/// <summary>
	/// This class represents an OfficeOpenXml picture,
	/// i.e. an image.
	/// </summary>
	public class Picture : IDisposable {
		/// <summary>
		/// Gets or sets the content type of the picture.
		/// </summary>
		public string ContentType { get; private set; }
        internal ImageStream PictureStream { get; set; }
        internal string Id { get; set; }
        /// <summary>
        /// Disposes the picture.
        /// </summary>
        public void Dispose()
        {
            // A picture made with the empty constructor has no stream, so Dispose does nothing in
            // that case and may be called more than once.
            if (this.PictureStream != null)
            {
                this.PictureStream.Free();
            }
        }

		#region Constructors ////////////////////////////////////////////////////

		/// <summary>
		/// Creates a new empty instance of the picture.
		/// </summary>
		public Picture() {
		}

		/// <summary>
		/// Creates a new instance of the picture from a file path.
        /// The specified file which is loaded into memory.
		/// </summary>
		/// <param name="filePath">The file path of the picture.</param>
		/// <param name="contentType">The content type of the picture.</param>
		public Picture(string filePath, string contentType) {
			if (string.IsNullOrEmpty(filePath))
				throw new ArgumentNullException("filePath");
			if (string.IsNullOrEmpty(contentType))
				throw new ArgumentNullException("contentType");

			PictureStream = new ImageStream();

			using (FileStream fs = System.IO.File.OpenRead(filePath))
			{
                StreamCopier.Copy(fs, PictureStream);
				// Rewinds after the copy so that a reader of GetStream or Save starts at the first
				// byte instead of at the end of the data.
				PictureStream.Seek(0, SeekOrigin.Begin);
			}
			this.ContentType = contentType;
		}

		/// <summary>
		/// Creates a new instance of the picture from a byte array.
        /// The specified image data is loaded into memory.
		/// </summary>
		/// <param name="imagedata">The image data of the picture.</param>
		/// <param name="contentType">The content type of the picture.</param>
		public Picture(byte[] imagedata, string contentType) {
			if (imagedata == null)
				throw new ArgumentNullException("imagedata");
			if (string.IsNullOrEmpty(contentType))
				throw new ArgumentNullException("contentType");

            PictureStream = new ImageStream(imagedata);
			this.ContentType = contentType;
		}

		private static string GetContentTypeFromImageFormat(ImageFormat imageFormat) {
			if (ImageFormat.Bmp.Equals(imageFormat))
				return "image/bmp";
			if (ImageFormat.Emf.Equals(imageFormat))
				return "image/emf";
			if (ImageFormat.Gif.Equals(imageFormat))
				return "image/gif";
			if (ImageFormat.Jpeg.Equals(imageFormat))
				return "image/jpg";
			if (ImageFormat.Png.Equals(imageFormat))
				return "image/png";
			if (ImageFormat.Wmf.Equals(imageFormat))
				return "image/wmf";
			// Any format not listed above, including unknown ones, is reported as bitmap, so the
			// content type can differ from the bytes actually stored.
			return "image/bmp";
		}
		/// <summary>
		/// Creates a new instance of the picture from an image. The image is
        /// re-saved to memory in its raw format.
		/// </summary>
		/// <param name="image">The image.</param>
		public Picture(Image image) {
			if (image == null)
				throw new ArgumentNullException("image");
			
            PictureStream = new ImageStream();
			// Saving with RawFormat keeps the source encoding, so the content type below is worked
			// out from the same format.
			image.Save(PictureStream, image.RawFormat);
			PictureStream.Seek(0, SeekOrigin.Begin);

			this.ContentType = GetContentTypeFromImageFormat(image.RawFormat);
		}

		/// <summary>
		/// Creates a new instance of the picture from a bitmap. The image is
		/// saved to memory as a PNG.
		/// </summary>
		/// <param name="image">The bitmap.</param>
		public Picture(Bitmap image) {
			if (image == null)
				throw new ArgumentNullException("image");

			// A Bitmap argument binds to this overload rather than the Image one, so bitmaps are
			// always re-encoded as PNG whatever their source format.
			PictureStream = new ImageStream();
			image.Save(PictureStream, ImageFormat.Png);
			PictureStream.Seek(0, SeekOrigin.Begin);

			this.ContentType = "image/png";
		}
		#endregion

		#region Data ////////////////////////////////////////////////////////////
        internal void LoadFrom(ImageData package)
        {
            // Replaces any existing stream without freeing it; the old stream is released only if
            // the caller disposes it elsewhere.
            this.PictureStream = new ImageStream();
            using (var s = package.GetDataStream())
            {
                StreamCopier.Copy(s, PictureStream);
                // Rewinds while the source is still open so that the picture is ready to read as
                // soon as loading returns.
                PictureStream.Seek(0, SeekOrigin.Begin);
            }
            this.ContentType = package.ContentType;
        }

        /// <summary>The readers' spelling of LoadFrom.</summary>
        internal void a(ImageData package)
        {
            LoadFrom(package);
        }

        /// <summary>
        /// Gets the underlying image data stream.
        /// </summary>
        /// <returns>The stream holding the image data.</returns>
        public Stream GetStream()
        {
            // Returns the live internal stream, not a copy; reading moves its position for every
            // other user, and disposing the picture frees it.
            return PictureStream;
        }
		#endregion

		#region IO //////////////////////////////////////////////////////////////

		/// <summary>
		/// Saves the image data into a file.
		/// </summary>
		/// <param name="fileName">The name of the file to save the image data to.</param>
		public void Save(string fileName) {
			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");

			// Copies from the current position of the stream, so a stream already read to its end
			// through GetStream produces an empty file.
			long position = this.PictureStream.Position;
			using (FileStream fs = System.IO.File.Create(fileName))
                StreamCopier.Copy(this.PictureStream, fs);
			this.PictureStream.Seek(position, SeekOrigin.Begin);
		}
		#endregion
	}
}

using System;
using System.Text;
using System.Drawing.Imaging;
using System.IO;

namespace Valrozo.Documents.Transform
{
	/// <summary>
	/// Wraps a ConversionOptions2 in spec; every option property below casts spec back to that
	/// type, so spec must not be replaced with another converter.
	/// </summary>
	public class RtfToHtmlTransform : DocumentTransform
	{
		public RtfToHtmlTransform()
		{
			ConversionOptions2 options = new ConversionOptions2();

			// Routes each picture met during conversion through ProcessPictureEvents, which
			// applies this object's picture settings before any caller handler sees it.
			options.AddPictureDataHandler(new RtfPictureDataEventHandler(this.ProcessPictureEvents));

			this.spec = options;
		}

		public RtfToHtmlTransform(string filename)
			: this()
		{
			this.Load(filename);
		}

		public RtfToHtmlTransform(Stream stream)
			: this()
		{
			this.Load(stream);
		}

		//
		// Zusammenfassung:
		//     Transformiert das Eingabedokument in das gewünschte Zielformat.
		//
		// Parameter:
		//   destinationStream:
		//     Stream zum Speichern des Zieldokuments.
		public override void Transform(Stream destinationStream)
		{
			if (this.input == null)
				throw new InvalidOperationException();

			// Rewinds so a second Transform call reads the input from the start again; input that
			// cannot seek is read from wherever it currently stands.
			if (this.input.CanSeek)
				this.input.Seek(0L, SeekOrigin.Begin);

			this.spec.TransformInternal(this.input, destinationStream);
		}

		/// <summary>
		/// Transformiert das Eingabedokument in ein anders Dokumentformat.
		/// </summary>
		/// <param name="destinationStream">Ergebnisdokument</param>
		/// <param name="outputEncoding">Dokumentkodierung bzw. Codepage</param>
		public void Transform(Stream destinationStream, out Encoding outputEncoding)
		{
			if (this.input == null)
				throw new InvalidOperationException();

			if (this.input.CanSeek)
				this.input.Seek(0L, SeekOrigin.Begin);

			this.spec.TransformInternal(this.input, destinationStream);

			// Returns the encoding that was set, which is null when none was set, even though the
			// writer then falls back to code page 1252.
			outputEncoding = ((ConversionOptions2)this.spec).GetEncoding();
		}

		public void LoadContent(string content)
		{
			// An empty string is rejected together with null, so empty content cannot be loaded.
			if (string.IsNullOrEmpty(content))
				throw new ArgumentNullException("content");

			this.Load(new StringStream(content));
		}

		/// <summary>
		/// Gibt an, ob die Ausgabe mit HTML-Tags umschlossen werden.
		/// </summary>
		public bool OutputHtmlFragment
		{
			get { return ((ConversionOptions2)this.spec).GetHtmlFragmentOnly(); }
			set { ((ConversionOptions2)this.spec).SetHtmlFragmentOnly(value); }
		}

		/// <summary>
		/// Gibt die zu verwendende Codepage bzw. Dokumentkodierung an.
		/// </summary>
		public Encoding OutputEncoding
		{
			get { return ((ConversionOptions2)this.spec).GetEncoding(); }
			set { ((ConversionOptions2)this.spec).SetEncoding(value); }
		}

		/// <summary>
		/// Gibt an ob Bilder neu herausgeschrieben werden.
		/// </summary>
		public bool OutputPicture
		{
			get { return this.outputPicture; }
			set { this.outputPicture = value; }
		}

		private bool outputPicture;

		/// <summary>
		/// Gibt den Speicherort für die eingebetteten Bilder an.
		/// </summary>
		public string OutputPictureDirectoryLocation
		{
			get { return this.outputPictureDirectoryLocation; }
			set 
			{
				// Null or empty is ignored rather than clearing the folder, so once set the
				// location can no longer be removed through this property.
				if (string.IsNullOrEmpty(value))
					return;

				// Guarantees a trailing backslash so a file name can be appended directly, e.g.
				// "\Temp" becomes "\Temp\".
				if (!value.EndsWith("\\"))
					this.outputPictureDirectoryLocation = value + "\\";
				else
					this.outputPictureDirectoryLocation = value;
			}
		}

		private string outputPictureDirectoryLocation;

		/// <summary>
		/// Gibt das zu verwendende Bildformat für die eingebetteten Bilder an.
		/// </summary>
		public ImageFormat OutputPicureFormat
		{
			get { return this.outputPicureFormat; }
			set 
			{
				if (value == null)
					throw new ArgumentNullException();

				this.outputPicureFormat = value;
			}
		}

		/// <summary>
		/// Gibt das zu verwendende Bildformat für die eingebetteten Bilder an.
		/// </summary>
		private ImageFormat outputPicureFormat = ImageFormat.Png;

		/// <summary>
		/// A new GUID per picture keeps file names unique across pictures and runs.
		/// </summary>
		private static string CalculateName()
		{
			return Guid.NewGuid().ToString();
		}

		private static string GetImageExtension(ImageFormat imageformat)
		{
			// Formats are matched by reference against the static ImageFormat instances; any other
			// format falls back to the "png" extension.
			if (imageformat == ImageFormat.Gif)
				return "gif";

			if (imageformat == ImageFormat.Bmp)
				return "bmp";

			if (imageformat == ImageFormat.Jpeg)
				return "jpg";

			if (imageformat == ImageFormat.Png)
				return "png";

			return "png";
		}

		private void ProcessPictureEvents(object sender, RtfPictureDataEvent evt)
		{
			evt.OutputPicture = this.outputPicture;
			evt.OutputPicureFormat = this.outputPicureFormat;
			evt.OutputPictureDirectoryLocation = this.outputPictureDirectoryLocation;

			// A subscribed handler takes over completely: the file is not saved here, and the
			// handler must set Url itself.
			if (this.PictureDataProcessed != null)
			{
				this.PictureDataProcessed(this, evt);
				return;
			}

			if (!evt.OutputPicture)
				return;

			// The extension comes from the property while the save uses the event's format; both
			// hold the same value because they were copied above.
			string filename = CalculateName() + "." + GetImageExtension(this.OutputPicureFormat);

			if (!string.IsNullOrEmpty(evt.OutputPictureDirectoryLocation))
				filename = evt.OutputPictureDirectoryLocation + filename;

			evt.SavePicture(filename, evt.OutputPicureFormat);
			// The path written to the page is the same path used for saving, relative or absolute
			// as configured.
			evt.Url = filename;
		}

		public event RtfPictureDataEventHandler PictureDataProcessed;
	}
}

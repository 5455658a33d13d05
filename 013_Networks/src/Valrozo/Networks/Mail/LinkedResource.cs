using System;
using System.IO;
using System.Text;

using Valrozo.Networks.Mime;

namespace Valrozo.Networks.Mail
{
	#region LinkedResource

	/// <summary>
	/// Provides objects to represent linked resources embedded within an e-mail message.
	/// </summary>

	public class LinkedResource : AttachmentBase
	{
		/// <summary>
		/// The clone is given Part.Duplicate() rather than Part itself. No other member is assigned
		/// here.
		/// </summary>
		internal LinkedResource Duplicate()
		{
			var clone = new LinkedResource();

			clone.Part = Part.Duplicate();

			return clone;
		}

		/// <summary>
		/// This constructor is used by Duplicate and the CreateLinkedResourceFromString factories,
		/// which supply the content after construction.
		/// </summary>
		internal LinkedResource() : base() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="LinkedResource"/> class using the specified file name.
		/// </summary>
		/// <param name="fileName">A <see cref="String"/> containing the name of a file to contain the attachment's content.</param>

		public LinkedResource(string fileName) : base(fileName) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="LinkedResource"/> class using the specified file name and content type.
		/// </summary>
		/// <param name="fileName">A <see cref="String"/> containing the name of a file to contain the attachment's content.</param>
		/// <param name="mediaType">A <see cref="String"/> representing the media type of the MIME body part.</param>

		public LinkedResource(string fileName, string mediaType) : base(fileName, mediaType) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="LinkedResource"/> class using the specified file name and content type.
		/// </summary>
		/// <param name="fileName">A <see cref="String"/> containing the name of a file to contain the attachment's content.</param>
		/// <param name="contentType">A <see cref="ContentType"/> object representing the content-type of the MIME body part.</param>

		public LinkedResource(string fileName, ContentType contentType) : base(fileName, contentType) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="LinkedResource"/> class using the specified stream.
		/// </summary>
		/// <param name="contentStream">A readable <see cref="Stream"/> containing the content of the attachment.</param>

		public LinkedResource(Stream contentStream) : base(contentStream) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="LinkedResource"/> class using the specified stream and content type.
		/// </summary>
		/// <param name="contentStream">A readable <see cref="Stream"/> containing the content of the attachment.</param>
		/// <param name="mediaType">A <see cref="String"/> representing the media type of the MIME body part.</param>

		public LinkedResource(Stream contentStream, string mediaType) : base(contentStream, mediaType) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="LinkedResource"/> class using the specified stream and content type.
		/// </summary>
		/// <param name="contentStream">A readable <see cref="Stream"/> containing the content of the attachment.</param>
		/// <param name="contentType">A <see cref="ContentType"/> object representing the content-type of the MIME body part.</param>

		public LinkedResource(Stream contentStream, ContentType contentType) : base(contentStream, contentType) { }

		/// <summary>
		/// Gets or sets the URI of the linked resource.
		/// </summary>

		public Uri ContentLink
		{
			// ContentLink is another name for ContentLocation, so setting either one changes what
			// the other returns.
			get { return ContentLocation; }
			set { this.ContentLocation = value; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LinkedResource"/> class using a string containing the specified content.
		/// </summary>
		/// <param name="content">A <see cref="String"/> object that contains the content for this attachment.</param>

		public static LinkedResource CreateLinkedResourceFromString(string content)
		{
			// The content comes from the string through CreateContentFromString, not through a
			// file or stream constructor.
			var attachment = new LinkedResource();

			// The single-argument form passes a null encoding and an empty media type, leaving
			// both choices to CreateContentFromString.
			attachment.CreateContentFromString(content, null, string.Empty);

			return attachment;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LinkedResource"/> class using a string containing the specified content.
		/// </summary>
		/// <param name="content">A <see cref="String"/> object that contains the content for this attachment.</param>
		/// <param name="contentEncoding">An <see cref="Encoding"/> object that contains the character encoding used to encode <paramref name="content"/>.</param>
		/// <param name="mediaType">A <see cref="String"/> representing the media type of the MIME body part.</param>

		public static LinkedResource CreateLinkedResourceFromString(string content, Encoding contentEncoding, string mediaType)
		{
			var attachment = new LinkedResource();

			// The caller's encoding and media type are passed on unchanged, including null.
			attachment.CreateContentFromString(content, contentEncoding, mediaType);

			return attachment;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LinkedResource"/> class using a string containing the specified content.
		/// </summary>
		/// <param name="content">A <see cref="String"/> object that contains the content for this attachment.</param>
		/// <param name="contentType">A <see cref="ContentType"/> object representing the content-type of the MIME body part.</param>

		public static LinkedResource CreateLinkedResourceFromString(string content, ContentType contentType)
		{
			var attachment = new LinkedResource();

			// A full ContentType is passed instead of a separate encoding and media type.
			attachment.CreateContentFromString(content, contentType);

			return attachment;
		}
	}

	#endregion
}

/*
 * Wraps an internal Document and exposes its parts (information, pages, attachments, outline,
 * form, page settings, viewer preferences, headers and footers) as wrapper objects, most created
 * on first read and then cached in the fields below. Saving first makes sure a page exists and
 * draws the section collection onto the first page, then hands the stream or file name to the
 * wrapped Document. Header and footer setters size each template to the content-area width from
 * GetPageBounds and store its placement in the document's templates, so page settings should be in
 * place before those setters run.
 */
using System;
using System.Drawing;
using System.IO;
namespace Valrozo.Documents.Pdf
{
	public sealed class PdfDocument
	{
		/// <summary>
		/// The wrapped document that each wrapper property below is built over.
		/// </summary>
		private Document document;
		private PdfDocumentInformation documentInformation;
		private PdfPageCollection pages;
		private PdfAttachmentCollection attachments;
		private PdfOutline outline;
		/// <summary>
		/// Sections are not built over the document; they reach it only through Draw on the first
		/// page during Save.
		/// </summary>
		private PdfSectionCollection sections;
		private PdfAcroForm form;
		private PdfPageSettings pageSettings;
		private PdfViewerPreferences viewerPreferences;
		/// <summary>
		/// Cached header and footer wrappers; each stays null until its template exists in the
		/// document or a value is assigned.
		/// </summary>
		private PdfPageHeaderFooter footer;
		private PdfPageHeaderFooter header;
		private PdfPageHeaderFooter oddHeader;
		private PdfPageHeaderFooter evenHeader;
		private PdfPageHeaderFooter oddFooter;
		private PdfPageHeaderFooter evenFooter;
		public PdfDocument()
		{
            this.document = new Document();
		}
		/// <summary>
		/// Used by Clone; the given document is wrapped as is, and every lazy wrapper starts empty,
		/// so each is rebuilt over this document on first read.
		/// </summary>
		internal  PdfDocument(Document document)
		{
            this.document = document;
		}
		/// <summary>
		/// The clone wraps the result of the document's own Clone call; none of the cached wrappers
		/// are carried over, including Sections, which live only in this object.
		/// </summary>
		public object Clone()
		{
			return new PdfDocument((Document)this.document.Clone());
		}
		public void Save(Stream stream)
		{
			// Sections.Draw below reads Pages[0], so an empty document gets one blank page first;
			// a document that already has pages is left as it is.
			if (this.Pages.Count == 0)
			{
				this.Pages.Add();
			}
			// Sections not drawn by an earlier save are drawn onto the first page before the document is
			// written, so their content is in the output once.
			this.Sections.Draw(this.Pages[0]);
            this.document.Save(stream);
		}
		/// <summary>
		/// Same steps as Save(Stream): ensure a first page, draw the sections onto it, then write
		/// to the named file.
		/// </summary>
		public void Save(string fileName)
		{
			if (this.Pages.Count == 0)
			{
				this.Pages.Add();
			}
			this.Sections.Draw(this.Pages[0]);
            this.document.Save(fileName);
		}
		public PdfDocumentInformation DocumentInformation
		{
			get
			{
				// Created on first read and cached, so later reads return the same wrapper.
				if (this.documentInformation == null)
				{
					this.documentInformation = new PdfDocumentInformation(this.document);
				}
				return this.documentInformation;
			}
		}
		public PdfAttachmentCollection Attachments
		{
			get
			{
				if (this.attachments == null)
				{
					this.attachments = new PdfAttachmentCollection(this.document);
				}
				return this.attachments;
			}
		}
		public PdfOutline Outline
		{
			get
			{
				if (this.outline == null)
				{
					this.outline = new PdfOutline(this.document);
				}
				return this.outline;
			}
		}
		public PdfSectionCollection Sections
		{
			get
			{
				if (this.sections == null)
				{
					this.sections = new PdfSectionCollection();
				}
				return this.sections;
			}
		}
		public PdfAcroForm Form
		{
			get
			{
				// Wraps the form object returned by GetForm; the wrapper is cached after the first
				// read.
				if (this.form == null)
				{
					this.form = new PdfAcroForm(this.document.GetForm());
				}
				return this.form;
			}
		}
		public PdfPageCollection Pages
		{
			get
			{
				if (this.pages == null)
				{
					this.pages = new PdfPageCollection(this.document);
				}
				return this.pages;
			}
		}
		public PdfPageSettings PageSettings
		{
			get
			{
				if (this.pageSettings == null)
				{
					this.pageSettings = new PdfPageSettings(this.document.GetPageSetup());
				}
				return this.pageSettings;
			}
		}
		/// <summary>
		/// The compression level is passed through by its numeric value in both directions, so
		/// PdfCompressionLevel values must line up with what GetCompression returns.
		/// </summary>
		public PdfCompressionLevel CompressionLevel
		{
			get
			{
				return (PdfCompressionLevel)this.document.GetCompression();
			}
			// The setter needs the wrapped document to be a Document2; with any other Document the
			// cast throws InvalidCastException.
			set
			{
				((Document2)this.document).SetCompression((Corner)value);
			}
		}
		public PdfViewerPreferences ViewerPreferences
		{
			get
			{
				if (this.viewerPreferences == null)
				{
					this.viewerPreferences = new PdfViewerPreferences(this.document.GetViewerPreferences());
				}
				return this.viewerPreferences;
			}
		}
		public PdfPageHeaderFooter Footer
		{
			get
			{
				// Returns null when there is neither a cached footer nor a DefaultSouth template;
				// the wrapper is built from the template on the first read that finds one.
				if (this.footer == null && this.document.Templates().DefaultSouth != null)
				{
					this.footer = new PdfPageHeaderFooter(this.document.Templates().DefaultSouth);
				}
				return this.footer;
			}
			set
			{
				// Null is rejected because the template slot below is filled from
				// value.GetPlacement.
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				this.footer = value;
				// The footer is placed at (0, 0) with the content-area width and its own height;
				// with a 500-wide content area and a 30-high footer, its bounds become (0, 0, 500,
				// 30).
				this.footer.SetBounds(0f, 0f, this.GetPageBounds(true).Width, this.footer.Height);
                // The placement goes into the DefaultSouth slot, which the getter reads when no
                // footer is cached.
                this.document.Templates().DefaultSouth = this.footer.GetPlacement();
			}
		}
		public PdfPageHeaderFooter Header
		{
			get
			{
				// Same pattern as Footer, over the DefaultNorth template slot.
				if (this.header == null && this.document.Templates().DefaultNorth != null)
				{
					this.header = new PdfPageHeaderFooter(this.document.Templates().DefaultNorth);
				}
				return this.header;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				this.header = value;
				this.header.SetBounds(0f, 0f, this.GetPageBounds(true).Width, this.header.Height);
                this.document.Templates().DefaultNorth = this.header.GetPlacement();
			}
		}
		public PdfPageHeaderFooter OddHeader
		{
			get
			{
				// OddHeader, EvenHeader, OddFooter and EvenFooter repeat the Header and Footer
				// pattern over the NorthOdd, NorthEven, SouthOdd and SouthEven template slots.
				if (this.oddHeader == null && this.document.Templates().NorthOdd != null)
				{
					this.oddHeader = new PdfPageHeaderFooter(this.document.Templates().NorthOdd);
				}
				return this.oddHeader;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				this.oddHeader = value;
				// As in every setter here, the width is taken once, when the value is assigned,
				// from the page settings as they stand at that moment.
				this.oddHeader.SetBounds(0f, 0f, this.GetPageBounds(true).Width, this.oddHeader.Height);
                this.document.Templates().NorthOdd = this.oddHeader.GetPlacement();
			}
		}
		public PdfPageHeaderFooter EvenHeader
		{
			get
			{
				if (this.evenHeader == null && this.document.Templates().NorthEven != null)
				{
					this.evenHeader = new PdfPageHeaderFooter(this.document.Templates().NorthEven);
				}
				return this.evenHeader;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				this.evenHeader = value;
				this.evenHeader.SetBounds(0f, 0f, this.GetPageBounds(true).Width, this.evenHeader.Height);
                this.document.Templates().NorthEven = this.evenHeader.GetPlacement();
			}
		}
		public PdfPageHeaderFooter OddFooter
		{
			get
			{
				if (this.oddFooter == null && this.document.Templates().SouthOdd != null)
				{
					this.oddFooter = new PdfPageHeaderFooter(this.document.Templates().SouthOdd);
				}
				return this.oddFooter;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				this.oddFooter = value;
				this.oddFooter.SetBounds(0f, 0f, this.GetPageBounds(true).Width, this.oddFooter.Height);
                this.document.Templates().SouthOdd = this.oddFooter.GetPlacement();
			}
		}
		public PdfPageHeaderFooter EvenFooter
		{
			get
			{
				if (this.evenFooter == null && this.document.Templates().SouthEven != null)
				{
					this.evenFooter = new PdfPageHeaderFooter(this.document.Templates().SouthEven);
				}
				return this.evenFooter;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				this.evenFooter = value;
				this.evenFooter.SetBounds(0f, 0f, this.GetPageBounds(true).Width, this.evenFooter.Height);
                this.document.Templates().SouthEven = this.evenFooter.GetPlacement();
			}
		}
		/// <summary>
		/// Called by each header and footer setter to size its template to the content area.
		/// </summary>
		internal  RectangleF GetPageBounds(bool contentArea)
		{
			// With contentArea true, the origin is Margins.Left(), Margins.Top and the size is
			// ContentArea. With values 40 and 50 and a content area of 500 by 700, the result is
			// (40, 50, 500, 700). With false, the result is the full page Size at (0, 0).
			SizeF size = contentArea ? this.PageSettings.GetImpl().ContentArea() : this.PageSettings.Size;
			float x = contentArea ? this.PageSettings.GetImpl().Margins.Left() : 0f;
			float y = contentArea ? this.PageSettings.GetImpl().Margins.Top : 0f;
			return new RectangleF(new PointF(x, y), size);
		}
	}
}

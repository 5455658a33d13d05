/*
 * Wraps a TableStyleImpl holding table-wide settings such as padding, spacing, header rows and
 * border pen, plus three cell styles. Plain values are forwarded to impl on each call, while the
 * cell styles and the border pen are also kept as wrapper objects so later reads return the same
 * wrapper. Each cell-style getter creates an empty TextStyle in impl when it has none, so these
 * getters never return null.
 */
namespace Valrozo.Documents.Pdf
{
	public class PdfTableStyle
	{
		/// <summary>
		/// Internal, so other classes in the assembly can reach impl directly.
		/// </summary>
		internal TableStyleImpl impl;
		/// <summary>
		/// Cached wrappers over impl's styles; they change only through their own getters and
		/// setters.
		/// </summary>
		private PdfTableCellStyle alternateStyle;
		private PdfTableCellStyle defaultStyle;
		private PdfTableCellStyle headerStyle;
		private PdfPen borderPen;
		internal  PdfTableStyle(TableStyleImpl impl)
		{
			this.impl = impl;
		}
		public PdfTableStyle()
		{
			this.impl = new TableStyleImpl();
		}
		public PdfTableCellStyle AlternateStyle
		{
			get
			{
				// An empty TextStyle is created and wrapped when impl has none; otherwise the
				// cached wrapper is returned, wrapping the impl style on first read.
				if (this.impl.GetAlternateStyle() == null)
				{
					this.impl.SetAlternateStyle(new TextStyle());
					this.alternateStyle = new PdfTableCellStyle(this.impl.GetAlternateStyle());
				}
				else if (this.alternateStyle == null)
				{
					this.alternateStyle = new PdfTableCellStyle(this.impl.GetAlternateStyle());
				}
				return this.alternateStyle;
			}
			set
			{
				// Assigning null clears impl's alternate style; the next read then creates a fresh
				// empty style, so the getter still returns a non-null wrapper.
				this.alternateStyle = value;
				this.impl.SetAlternateStyle((this.alternateStyle == null) ? null : this.alternateStyle.GetImpl());
			}
		}
		/// <summary>
		/// Stored through impl's Alignment accessors.
		/// </summary>
		internal Alignment BorderOverlapStyle
		{
			get
			{
				return this.impl.GetAlignment();
			}
			set
			{
				this.impl.SetAlignment(value);
			}
		}
		public PdfPen BorderPen
		{
			get
			{
				return this.borderPen;
			}
			set
			{
				// The wrapper is cached and its Canvas passed to impl; null clears impl's border
				// pen as well.
				this.borderPen = value;
				this.impl.SetBorderPen((this.borderPen == null) ? null : this.borderPen.GetImpl());
			}
		}
		public float CellPadding
		{
			get
			{
				return this.impl.GetCellPadding();
			}
			set
			{
				this.impl.SetCellPadding(value);
			}
		}
		public float CellSpacing
		{
			get
			{
				return this.impl.GetCellSpacing();
			}
			set
			{
				this.impl.SetCellSpacing(value);
			}
		}
		public PdfTableCellStyle DefaultStyle
		{
			get
			{
				// Same rule as AlternateStyle: setting DefaultStyle to null and reading it again
				// yields a new wrapper over a new empty TextStyle.
				if (this.impl.GetDefaultStyle() == null)
				{
					this.impl.SetDefaultStyle(new TextStyle());
					this.defaultStyle = new PdfTableCellStyle(this.impl.GetDefaultStyle());
				}
				else if (this.defaultStyle == null)
				{
					this.defaultStyle = new PdfTableCellStyle(this.impl.GetDefaultStyle());
				}
				return this.defaultStyle;
			}
			set
			{
				this.defaultStyle = value;
				this.impl.SetDefaultStyle((this.defaultStyle == null) ? null : this.defaultStyle.GetImpl());
			}
		}
		public int HeaderRowCount
		{
			get
			{
				return this.impl.GetHeaderRowCount();
			}
			set
			{
				// Forwarded unchanged to impl.
				this.impl.SetHeaderRowCount(value);
			}
		}
		public PdfTableCellStyle HeaderStyle
		{
			get
			{
				// Same creation rule, applied to the header cell style.
				if (this.impl.GetHeaderStyle() == null)
				{
					this.impl.SetHeaderStyle(new TextStyle());
					this.headerStyle = new PdfTableCellStyle(this.impl.GetHeaderStyle());
				}
				else if (this.headerStyle == null)
				{
					this.headerStyle = new PdfTableCellStyle(this.impl.GetHeaderStyle());
				}
				return this.headerStyle;
			}
			set
			{
				this.headerStyle = value;
				this.impl.SetHeaderStyle((this.headerStyle == null) ? null : this.headerStyle.GetImpl());
			}
		}
		public bool RepeatHeader
		{
			get
			{
				return this.impl.GetRepeatHeader();
			}
			set
			{
				this.impl.SetRepeatHeader(value);
			}
		}
		public bool ShowHeader
		{
			get
			{
				return this.impl.GetShowHeader();
			}
			set
			{
				this.impl.SetShowHeader(value);
			}
		}
	}
}

namespace Valrozo.Documents.Pdf
{
	/// <summary>
	/// The style state lives in impl. The fields here only cache wrappers so that repeated reads
	/// return the same instance.
	/// </summary>
	public class PdfTableStyle
	{
		internal TableStyleImpl impl;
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
				if (this.impl.i() == null)
				{
					this.impl.a(new TextStyle());
					this.alternateStyle = new PdfTableCellStyle(this.impl.i());
				}
				else if (this.alternateStyle == null)
				{
					this.alternateStyle = new PdfTableCellStyle(this.impl.i());
				}
				return this.alternateStyle;
			}
			set
			{
				this.alternateStyle = value;
				// Assigning null clears the impl style too, so the next read creates a fresh empty
				// style.
				this.impl.a((this.alternateStyle == null) ? null : this.alternateStyle.GetImpl());
			}
		}
		internal Alignment BorderOverlapStyle
		{
			get
			{
				return this.impl.d();
			}
			set
			{
				this.impl.a(value);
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
				this.borderPen = value;
				// Assigning null also clears the border pen in impl.
				this.impl.a((this.borderPen == null) ? null : this.borderPen.GetImpl());
			}
		}
		public float CellPadding
		{
			get
			{
				return this.impl.g();
			}
			set
			{
				this.impl.a(value);
			}
		}
		public float CellSpacing
		{
			get
			{
				return this.impl.j();
			}
			set
			{
				this.impl.b(value);
			}
		}
		public PdfTableCellStyle DefaultStyle
		{
			get
			{
				if (this.impl.h() == null)
				{
					this.impl.c(new TextStyle());
					this.defaultStyle = new PdfTableCellStyle(this.impl.h());
				}
				else if (this.defaultStyle == null)
				{
					this.defaultStyle = new PdfTableCellStyle(this.impl.h());
				}
				return this.defaultStyle;
			}
			set
			{
				this.defaultStyle = value;
				this.impl.c((this.defaultStyle == null) ? null : this.defaultStyle.GetImpl());
			}
		}
		public int HeaderRowCount
		{
			get
			{
				return this.impl.k();
			}
			set
			{
				// No range check is made here; the value is passed on unchanged.
				this.impl.a(value);
			}
		}
		public PdfTableCellStyle HeaderStyle
		{
			get
			{
				if (this.impl.a() == null)
				{
					this.impl.b(new TextStyle());
					this.headerStyle = new PdfTableCellStyle(this.impl.a());
				}
				else if (this.headerStyle == null)
				{
					this.headerStyle = new PdfTableCellStyle(this.impl.a());
				}
				return this.headerStyle;
			}
			set
			{
				this.headerStyle = value;
				this.impl.b((this.headerStyle == null) ? null : this.headerStyle.GetImpl());
			}
		}
		public bool RepeatHeader
		{
			get
			{
				return this.impl.b();
			}
			set
			{
				this.impl.a(value);
			}
		}
		public bool ShowHeader
		{
			get
			{
				return this.impl.c();
			}
			set
			{
				this.impl.b(value);
			}
		}
	}
}

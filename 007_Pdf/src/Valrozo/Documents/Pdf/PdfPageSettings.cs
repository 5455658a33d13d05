using System.Drawing;
namespace Valrozo.Documents.Pdf
{
	/// <summary>
	/// Each property reads and writes the wrapped PageSetup directly, so no values are held here.
	/// </summary>
	public class PdfPageSettings
	{
		private PageSetup setup;
		private PdfTransition transition;
		internal  PageSetup GetImpl()
		{
			return this.setup;
		}
		internal  PdfPageSettings(PageSetup setup)
		{
			this.setup = setup;
		}
		public float Height
		{
			get
			{
				return this.setup.Height();
			}
			set
			{
				this.setup.a(value);
			}
		}
		public PdfPageOrientation Orientation
		{
			get
			{
				// Orientation, Rotate and Unit are converted between enums by number. Both sides
				// must keep matching underlying values.
				return (PdfPageOrientation)this.setup.Orientation();
			}
			set
			{
				this.setup.b((ToggleMode)value);
			}
		}
		public PdfRotationAngle Rotate
		{
			get
			{
				return (PdfRotationAngle)this.setup.c();
			}
			set
			{
				this.setup.a((BackgroundStyle)value);
			}
		}
		public SizeF Size
		{
			get
			{
				return this.setup.b();
			}
			set
			{
				this.setup.b(value);
			}
		}
		public PdfTransition Transition
		{
			get
			{
				// Created once and then reused.
				if (this.transition == null)
				{
					this.transition = new PdfTransition(this.setup.a());
				}
				return this.transition;
			}
		}
		internal  PdfGraphicsUnit Unit
		{
			get
			{
				return (PdfGraphicsUnit)this.setup.Rotation();
			}
			set
			{
				this.setup.a((ActionKind)value);
			}
		}
		public float Width
		{
			get
			{
				return this.setup.Width();
			}
			set
			{
				this.setup.b(value);
			}
		}
	}
}

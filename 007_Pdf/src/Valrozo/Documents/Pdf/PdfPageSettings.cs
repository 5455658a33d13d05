/*
 * Exposes the document's PageSetup through public properties; each value is read from or written
 * to the setup on every call, and the enum properties convert by numeric value between the public
 * enums and the setup's own enum types. Only Transition is wrapped and cached.
 */
using System.Drawing;
namespace Valrozo.Documents.Pdf
{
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
				return this.setup.Height;
			}
			set
			{
				this.setup.Height = value;
			}
		}
		public PdfPageOrientation Orientation
		{
			get
			{
				return (PdfPageOrientation)this.setup.Orientation;
			}
			set
			{
				this.setup.Orientation = (ToggleMode)value;
			}
		}
		public PdfRotationAngle Rotate
		{
			// Rotate is held in the setup's Background member and cast through BackgroundStyle by
			// its number.
			get
			{
				return (PdfRotationAngle)this.setup.Background;
			}
			set
			{
				this.setup.Background = (BackgroundStyle)value;
			}
		}
		public SizeF Size
		{
			get
			{
				return this.setup.Size;
			}
			set
			{
				this.setup.Size = value;
			}
		}
		public PdfTransition Transition
		{
			get
			{
				if (this.transition == null)
				{
					this.transition = new PdfTransition(this.setup.GetTransition());
				}
				return this.transition;
			}
		}
		internal  PdfGraphicsUnit Unit
		{
			// Unit is held in the setup's Rotation member and cast through ActionKind by its
			// number.
			get
			{
				return (PdfGraphicsUnit)this.setup.Rotation;
			}
			set
			{
				this.setup.Rotation = (ActionKind)value;
			}
		}
		public float Width
		{
			get
			{
				return this.setup.Width;
			}
			set
			{
				this.setup.Width = value;
			}
		}
	}
}

/*
 * Six nullable page margins. The constructor fills defaults of 0.7 for left and right, 0.75 for
 * top and bottom and 0.3 for header and footer, and IsEmpty reports whether all six are null.
 */
namespace Valrozo.Documents.Spreadsheets
{
	public class PageMargins
	{
		private double? bottom;
		private double? footer;
		private double? header;
		private double? left;
		private double? right;
		private double? top;

		public PageMargins ()
		{
			Left = 0.7;
			Right = 0.7;
			Top = 0.75;
			Bottom = 0.75;
			Header = 0.3;
			Footer = 0.3;
		}

		public double? Bottom {
			get { return this.bottom; }
			set { this.bottom = value; }
		}

		public double? Footer {
			get { return this.footer; }
			set { this.footer = value; }
		}

		public double? Header {
			get { return this.header; }
			set { this.header = value; }
		}

		public double? Left {
			get { return this.left; }
			set { this.left = value; }
		}

		public double? Right {
			get { return this.right; }
			set { this.right = value; }
		}

		public double? Top {
			get { return this.top; }
			set { this.top = value; }
		}

		/// <summary>
		/// True only when every margin is null, so a new instance is never empty, and clearing one
		/// margin while the rest keep their defaults still gives false.
		/// </summary>
		internal bool IsEmpty ()
		{
			if (Bottom == null
				&& Header == null
				&& Left == null
				&& Right == null
				&& Top == null
				&& Footer == null)
				return true;
			return false;
		}
	}
}

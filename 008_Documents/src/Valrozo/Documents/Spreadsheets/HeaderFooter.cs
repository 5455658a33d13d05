/*
 * Holds a sheet's header and footer strings for odd, even and first pages, along with four
 * nullable layout flags. HasContent is its only logic and reports whether any odd or even text has
 * been assigned.
 */
namespace Valrozo.Documents.Spreadsheets
{
	public class HeaderFooter
	{
		/// <summary>
		/// The flags are nullable, so null means the setting was never set, which is not the same
		/// as an explicit false.
		/// </summary>
		private bool? alignWithMargins;
		private bool? differentFirst;
		private bool? differentOddEven;
		private bool? scaleWithDoc;
		private string oddHeader;
		private string oddFooter;
		private string evenHeader;
		private string evenFooter;
		private string firstHeader;
		private string firstFooter;

		public HeaderFooter ()
		{
		}

		public bool? AlignWithMargins {
			get { return this.alignWithMargins; }
			set { this.alignWithMargins = value; }
		}

		public bool? DifferentFirst {
			get { return this.differentFirst; }
			set { this.differentFirst = value; }
		}

		public bool? DifferentOddEven {
			get { return this.differentOddEven; }
			set { this.differentOddEven = value; }
		}

		public bool? ScaleWithDoc {
			get { return this.scaleWithDoc; }
			set { this.scaleWithDoc = value; }
		}

		public string OddHeader {
			get { return this.oddHeader; }
			set { this.oddHeader = value; }
		}

		public string OddFooter {
			get { return this.oddFooter; }
			set { this.oddFooter = value; }
		}

		public string EvenHeader {
			get { return this.evenHeader; }
			set { this.evenHeader = value; }
		}

		public string EvenFooter {
			get { return this.evenFooter; }
			set { this.evenFooter = value; }
		}

		public string FirstHeader {
			get { return this.firstHeader; }
			set { this.firstHeader = value; }
		}

		public string FirstFooter {
			get { return this.firstFooter; }
			set { this.firstFooter = value; }
		}

		/// <summary>
		/// Returns true as soon as any of the four odd/even texts is non-null, and an empty string
		/// counts because only null is tested. FirstHeader, FirstFooter and the flags are not
		/// checked, so an instance with only a first-page text reports false.
		/// </summary>
		internal bool HasContent ()
		{
			if (OddHeader != null
				|| OddFooter != null
				|| EvenHeader != null
				|| EvenFooter != null)
				return true;

			return false;
		}
	}
}

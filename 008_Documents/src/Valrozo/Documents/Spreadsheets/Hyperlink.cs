/*
 * Plain record for one hyperlink: display text, id, target location, cell reference, tooltip and a
 * nullable external flag, each with an unchecked get/set.
 */
using System;

namespace Valrozo.Documents.Spreadsheets
{
	public class Hyperlink
	{
		private string display;
		private string id;
		private string location;
		private string reference;
		private string tooltip;
		private bool? isExternal;

		public Hyperlink ()
		{
		}

		/// <summary>
		/// Both null and empty locations throw ArgumentNullException, while the parameterless
		/// constructor leaves every field null.
		/// </summary>
		public Hyperlink (string location)
		{
			if (string.IsNullOrEmpty (location))
				throw new ArgumentNullException ("location");
			this.Location = location;
		}

		public string Display {
			get { return this.display; }
			set { this.display = value; }
		}

		public string Id {
			get { return this.id; }
			set { this.id = value; }
		}

		public string Location {
			get { return this.location; }
			set { this.location = value; }
		}

		public string Reference {
			get { return this.reference; }
			set { this.reference = value; }
		}

		public string Tooltip {
			get { return this.tooltip; }
			set { this.tooltip = value; }
		}

		public bool? IsExternal {
			get { return this.isExternal; }
			set { this.isExternal = value; }
		}
	}
}

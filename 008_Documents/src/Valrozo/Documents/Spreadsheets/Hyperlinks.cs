/*
 * List of Hyperlink with Add overloads that build an entry from a cell reference, an address and
 * an optional tooltip. A null or empty reference or address throws before anything is added.
 */
using System;
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
	public class Hyperlinks : List<Hyperlink>
	{
		public Hyperlinks ()
		{
		}

		public void Add (string cellReference, string address)
		{
			// The short form passes string.Empty, so the tooltip ends up empty rather than null.
			this.Add (cellReference, address, string.Empty);
		}

		public void Add (string cellReference, string address, string tooltip)
		{
			if (string.IsNullOrEmpty (cellReference))
				throw new ArgumentNullException ("cellReference");

			if (string.IsNullOrEmpty (address))
				throw new ArgumentNullException ("address");

			Hyperlink hl = new Hyperlink ();
			hl.Location = address;
			hl.Tooltip = tooltip;
			hl.Reference = cellReference;
			this.Add (hl);
		}
	}
}

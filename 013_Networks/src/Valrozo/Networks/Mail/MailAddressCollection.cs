/*
 * Holds mail addresses that never include null entries and can be filled by parsing delimited
 * text. Text reaches the list through Add(string) or the implicit string conversion, and both call
 * AddFromText. AddFromText repeatedly calls ParseMailAddress and the terminator and delimiter
 * checks to move a shared index forward. Copy returns Duplicate() copies of each item. Three
 * formatters join the entries with ", " in display form, ToString form or bare-address form.
 */
namespace Valrozo.Networks.Mail {
	using System;
	using System.Collections.ObjectModel;
	using System.Text;

	using Valrozo.Networks.Mail.Internal;
	using Valrozo.Networks.Primitive;

	public class MailAddressCollection : Collection<MailAddress> {

		/// <summary>
		/// Null or empty input throws ArgumentNullException, whereas the implicit string conversion
		/// returns null for the same input.
		/// </summary>
		public void Add (string addresses) {
			if(string.IsNullOrEmpty(addresses)) throw new ArgumentNullException("addresses");
			this.AddFromText(addresses);
		}

		internal MailAddressCollection CloneItems () {

			MailAddressCollection result = new MailAddressCollection();

			for(int i = 0; i < base.Count; i++)
				result.Add(base[i].Duplicate());

			return result;
		}

		public MailAddressCollection Copy () {
			return this.CloneItems();
		}

		#region SYSTEM API

		/// <summary>
		/// Collection&lt;T&gt; sends Add, Insert and the indexer setter through these two
		/// overrides, so no null item can enter the list.
		/// </summary>
		protected override void SetItem (int index, MailAddress item) {
			if(item == null) throw new ArgumentNullException("item");
			base.SetItem(index, item);
		}

		protected override void InsertItem (int index, MailAddress item) {
			if(item == null) throw new ArgumentNullException("item");
			base.InsertItem(index, item);
		}

		#endregion

		#region INTERNAL

		internal void AddParsedArray (string[] strings) {
			if(strings == null) return;
			for(int i = 0; i < strings.Length; i++) {
				int index = 0;
				MailAddress address = strings[i].ParseMailAddress(ref index);
				// Parsing stops at the first string that yields no address, and the strings after
				// it are skipped.
				if(address == null) return;
				base.Add(address);
			} // for
		}

		internal void AddFromText (string text) {
			for (int index = 0; index < text.Length; ) {

				MailAddress address = text.ParseMailAddress(ref index);

				if (address == null) return;
				base.Add(address);

				bool isConcluding = text.IsStringConcluding(ref index);
				bool isDelimiter = text.IsDelimiter(ref index);

				// If neither helper matched, the index moves forward by one so the loop cannot
				// stall on the same character.
				if(!isConcluding && !isDelimiter) index++;

			} // while
		}

		internal string ToDisplayList () {
			StringBuilder builder = new StringBuilder();
			bool space = true;
			foreach (MailAddress address in this) {
				if (!space) builder.Append(", ");
				builder.Append(address.GetDisplayAndAddress());
				space = false;
			}
			return builder.ToString();
		}

		public override string ToString () {
			var result = new StringBuilder();
			var space = true;
			foreach(MailAddress addr in this) {
				if(!space) result.Append(", ");
				result.Append(addr);
				space = false;
			}
			return result.ToString();
		}

		internal void AddCollection (MailAddressCollection other) {
			if(other == null) return;
			// The same instances are added rather than the Duplicate() copies that CloneItems
			// makes.
			for (int i = 0; i < other.Count; i++) base.Add(other[i]);
		}

		#endregion

		#region CAST

		public static implicit operator MailAddressCollection (MailAddress address) {
			return address == null ? null : new MailAddressCollection() { address };
		}

		public static implicit operator MailAddressCollection (string addresses) {
			if(addresses == null || addresses.Length < 1) return null;
			var other = new MailAddressCollection();
			other.AddFromText(addresses);
			return other;
		}

		internal string ToAddressList () {
			StringBuilder builder = new StringBuilder();
			bool space = true;
			foreach(MailAddress address in this) {
				if(!space) builder.Append(", ");
				builder.Append(address.Address);
				space = false;
			}
			return builder.ToString();
		}

		#endregion

	}

}

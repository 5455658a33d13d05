/*
 * Holds a run of Token2 entries whose count the caller supplies, because ReadBody parses exactly
 * EntryCount tokens; the reader constructor sets EntryCount before reading, and Render writes the
 * tokens back in list order.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets.Formats
{
	internal class EntryListRecord2 : SizedRecord
	{
		public EntryListRecord2()
		{
		}

		public EntryListRecord2(RecordReader reader, ushort count)
		{
			this.EntryCount = count;
			this.SetOffset(reader.GetPosition());
			this.ReadBody(reader);
			this.SetSize(reader.GetPosition() - this.GetOffset());
		}

		public override void ReadBody(RecordReader reader)
		{
			this.Entries = Token2.ParseTokens(reader, this.EntryCount);
		}

		public override void Render(RecordStreamWriter writer)
		{
			// A null or empty list writes nothing.
			if (this.Entries != null && this.Entries.Count > 0)
			{
				foreach (Token2 token in this.Entries)
				{
					token.Render(writer);
				}
			}
		}

		[FieldId(0UL)]
		public List<Token2> Entries;

		/// <summary>The tokens, as the style mapper spells them.</summary>
		public List<Token2> a
		{
			get { return this.Entries; }
			set { this.Entries = value; }
		}

		public ushort EntryCount;
	}
}

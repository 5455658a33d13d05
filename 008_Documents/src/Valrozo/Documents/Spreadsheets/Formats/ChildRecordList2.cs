/*
 * Reads three BitFields, a count and that many ExtRecordEntry items in sequence. It writes them
 * back in the same order, with the count recomputed from the list.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets.Formats
{
	internal class ChildRecordList2 : SizedRecord
	{
		[FieldId(0)]
		public BitField Prefix;

		[FieldId(1)]
		public BitField Middle;

		[FieldId(2)]
		public BitField Suffix;

		[FieldId(3)]
		public BitField ItemCount;

		[FieldId(4)]
		public List<ExtRecordEntry> Items;

		public ChildRecordList2(RecordReader reader) :
			base(reader)
		{
		}

		public override void ReadBody(RecordReader reader)
		{
			Prefix = new BitField(reader);

			Middle = new BitField(reader);

			Suffix = new BitField(reader);

			ItemCount = new BitField(reader);

			// After ReadBody, Items is always a new list, which stays empty when the count is null
			// or zero.
			Items = new List<ExtRecordEntry>();

			// A positive count reads that many entries, one after another.
			if (this.ItemCount.Value != null && this.ItemCount.Value > 0)
			{
				for (int i = 0; i < this.ItemCount.Value; i++)
				{
					Items.Add(new ExtRecordEntry(reader));
				}
			}
		}

		public override void Render(RecordStreamWriter writer)
		{
			writer.Write(this.Prefix);
			writer.Write(this.Middle);
			writer.Write(this.Suffix);


			if (Items != null)
			{
				if (Items.Count > 0)
				{
					// The count comes from Items, not from the value read, so adding or removing
					// entries keeps it consistent. Counts above 65535 lose their high bits in the
					// ushort cast.
					this.ItemCount.Value = (ushort)Items.Count;
					writer.Write(this.ItemCount);

					for (int i = 0; i < Items.Count; i++)
					{
						Items[i].Render(writer);
					}
					return;
				}
			}

			// A null or empty Items writes a count of 0 and no entries; ItemCount must already be
			// non-null here.
			this.ItemCount.Value = (ushort)0;
			writer.Write(this.ItemCount);
		}
	}
}

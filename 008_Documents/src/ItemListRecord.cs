/*
 * Reads a 32-bit item count followed by that many ListItem2 entries, and records the bytes
 * consumed as its size.
 */
using System.Collections.Generic;
internal class ItemListRecord : SizedRecord
{
	[FieldId(0uL)]
	public UInt32Field ItemCount;

	[FieldId(1uL)]
	public List<ListItem2> Items;

	public ItemListRecord(RecordReader reader) : base(reader)
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		ItemCount = new UInt32Field(reader);
		if (ItemCount.a().HasValue)
		{
			uint? num = ItemCount.a();
			if (num.HasValue)
			{
				num = ItemCount.a();
				// Items stays null when the count is absent or zero.
				if (num.GetValueOrDefault() > 0)
				{
					Items = new List<ListItem2>();
					for (int i = 0; (long)i < (long)(ulong)ItemCount.a().Value; i++)
					{
						Items.Add(new ListItem2(reader));
					}
				}
			}
		}
		SetSize(reader.i() - GetOffset());
	}

	public override void Render(RecordStreamWriter writer)
	{
		// The count is reset from Items before it is written, so a null or empty list writes 0.
		if (Items != null && Items.Count > 0)
		{
			ItemCount.a((uint)Items.Count);
			writer.Write(ItemCount);
			for (int i = 0; i < Items.Count; i++)
			{
				Items[i].Render(writer);
			}
		}
		else
		{
			ItemCount.a(0u);
			writer.Write(ItemCount);
		}
	}
}

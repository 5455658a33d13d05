using System;

/// <summary>
/// The page setup of a chart sheet [MS-XLS 2.1.7.20.1 PAGESETUP followed by PrintSize]: the page setup records every sheet has,
/// and how the chart is sized on the printed page (PRINTSIZE: 0 as on the screen, 1 to fill the page, 2 keeping its proportions,
/// 3 as set by the chart record).
/// </summary>
internal class BackgroundNode : PageSetup
{
	private const int PrintSizeId = 0x0033;

	private RecordBase2 printSize;

	public BackgroundNode(OwnerContext owner, object chart)
		: base(owner, chart)
	{
		this.printSize = ChartRecords.Build(PrintSizeId, new byte[] { 3, 0 });
	}

	internal override bool ApplyItem(RecordBase2 item)
	{
		if (item == null)
		{
			throw new ArgumentNullException(Module.Decode("", 10));
		}
		if ((int)item.GetKind() == PrintSizeId)
		{
			this.printSize = item;
			return true;
		}
		return base.ApplyItem(item);
	}

	/// <summary>The PRINTSIZE record follows the SETUP record, before the background picture.</summary>
	internal override void WriteBackground(ItemCollection2 items)
	{
		if (items == null)
		{
			throw new ArgumentNullException(Module.Decode("", 2));
		}
		items.AddItem(this.printSize);
		base.WriteBackground(items);
	}

	/// <summary>Writes the page setup records of the chart sheet.</summary>
	public void Write(ItemCollection2 items)
	{
		this.WriteItems(items);
	}
}

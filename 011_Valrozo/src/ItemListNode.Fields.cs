using System.Collections.Generic;

/// <summary>
/// The fields of ItemListNode (0x00B5 SXLI, the line items of a pivot table) that its other piece reads.
/// </summary>
partial class ItemListNode
{
	private bool enabled;
	private List<ListItem> items = new List<ListItem>();
}

/*
 * Reads a panel from XML. ReadObject skips the element and asks the sheet for a new object built
 * from its shapes. SkipElement reads two index elements into the panel's position, and
 * ApplySelection sets its selection flag from the attribute map. ResolveOwner passes the store to
 * its worksheet's tile collection.
 */
using System;
using System.Collections.Generic;
using System.Xml;

internal class SectionSerializer : XmlObjectReader
{
	internal override ChartLayoutCore ReadObject(XmlReader reader, SheetBase sheet)
	{
		if (reader == null)
		{
			string str = Module.Decode("ßÛÔÔÑß¿ÏÕÎÉ¿ÖÇÓÐÐ", 12);
			throw new ArgumentNullException(str);
		}
		if (sheet == null)
		{
			string str2 = Module.Decode("ßÛÔÔÑß¿ÏÕÎÉ¿ÖÇÓÐÐ", 12);
			throw new ArgumentNullException(str2);
		}
		// The element's content is skipped unread, so the result comes only from the sheet.
		reader.Skip();
		return sheet.h9().c(sheet.GetShapes());
	}

	internal override void OnAttributeMap(PropertyStore store, Dictionary<string, string> attributes)
	{
		CanvasPanel panel = store as CanvasPanel;
		this.ApplySelection(panel, attributes);
	}

	internal override void SkipElement(XmlReader reader, PropertyStore store)
	{
		if (reader.NodeType == XmlNodeType.Element)
		{
			string localName;
			CanvasPanel panel = store as CanvasPanel;
			switch (localName = reader.LocalName)
			{
			case "excelCellIndex":
				// Each index is stored plus one: excelCellIndex 0 gives Left 1, and excelRowIndex
				// 4 gives Top 5. Any other element or node is skipped.
				panel.Left = reader.ReadElementContentAsInt() + 1;
				return;
			case "excelRowIndex":
				panel.Top = reader.ReadElementContentAsInt() + 1;
				return;
			}
		}
		reader.Skip();
	}

	private void ApplySelection(CanvasPanel panel, Dictionary<string, string> attributes)
	{
		if (panel == null)
		{
			string s3 = Module.Decode("™ËÜÜÉ™±ËÜÛÕÊÎÉ", 10);
			throw new ArgumentNullException(s3);
		}
		if (attributes == null)
		{
			string s2 = Module.Decode("™ËÜÜÉ™±ËÜÛÕÊÎÉ", 10);
			throw new ArgumentNullException(s2);
		}
		string s1 = Module.Decode("™ËÜÜÉ™±ËÜÛÕÊÎÉ", 10);
		string str;
		bool flag;
		// IsSelected is false only when the attribute is present and its value equals the key
		// string itself. A missing attribute leaves the panel selected.
		if (attributes.TryGetValue(s1, out str))
		{
			flag = (str != s1);
		}
		else
		{
			flag = true;
		}
		panel.IsSelected = flag;
	}

	internal override void ResolveOwner(PropertyStore store)
	{
		base.ResolveOwner(store);
		Worksheet worksheet = (Worksheet)store.e9();
		// The store is cast to CommentCore with as, so a store of another type passes null here.
		worksheet.GetTiles().c((object)store as CommentCore);
	}
}

using System.IO;
using System.Xml;

/// <summary>
/// Reads a drawing shape of a kind no other reader knows: its markup is kept as it is, to be written back
/// (<see cref="StreamXmlContent"/>).
/// </summary>
internal class XmlFragmentHandler : XmlElementReaderBase
{
	internal override bool ReadContent(XmlReader reader, ChartLayoutCore layout, ItemRegistry registry, string name)
	{
		layout.SetContent((MemoryStream)XmlElementReaderBase.CopyToStream(reader));
		return true;
	}

	internal override ChartLayoutCore ReadObject(XmlReader reader, SheetBase sheet)
	{
		return new ChartLayoutCore(sheet.Owner(), sheet.GetShapes());
	}
}

/*
 * Reads series definitions from XML into a ChartSeries, moving the reader forward one element at a
 * time. ReadDocument buffers the current element into a stream and parses it twice, first through
 * ReadSection and then through ReadRoot. The item readers ReadProperties, ReadChildren2 and
 * ReadItems3 create SeriesItem objects through ReadAndCollect and ReadNode2, which in turn calls
 * the series monitor. They collect the items in a local list and pass that list, with the shared
 * index map, to MapItemIndices. Most readers start on their own start element and end by consuming
 * the matching end tag, so the caller's loop resumes at the next sibling.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

internal partial class XmlModelReader
{
	/// <summary>
	/// Reads one properties element. A kind element sets the kind for items read after it, item
	/// elements create SeriesItems, and later elements adjust the last item created. Items are
	/// collected locally so that MapItemIndices can relate them to indexMap.
	/// </summary>
	private void ReadProperties(XmlReader reader, ChartSeries series, ItemRegistry registry, Dictionary<int, int> indexMap)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("楗們", 0));
		}
		if (series == null)
		{
			throw new ArgumentNullException(Module.Decode("範", 0));
		}
		if (reader.LocalName != Module.Decode("", 0))
		{
			throw new XmlException(Module.Decode("做ㄆ丅", 0));
		}
		reader.Read();
		// Kind starts at w and is replaced only by the kind element, so only items read after that
		// element use the new kind.
		RecordKind kind = RecordKind.w;
		SeriesItem item = null;
		List<SeriesItem> items = new List<SeriesItem>();
		int? pendingIndex = null;
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.NodeType != XmlNodeType.Element)
			{
				reader.Skip();
				continue;
			}
			string name = reader.LocalName;
			if (Lookups.TokenTable20 == null)
			{
				Lookups.TokenTable20 = new Dictionary<string, int>(9)
				{
					{
						Module.Decode("법됕丗⑙ᑛ↝", 0),
						0
					},
					{
						Module.Decode("水景䕶䘸为∼ᐞ≀", 0),
						1
					},
					{
						Module.Decode("汱吳䔵丷╹ᐻ≽ⁿ", 0),
						2
					},
					{
						Module.Decode("汱吳䔵二╵ᐷ≹⁻", 0),
						3
					},
					{
						Module.Decode("汱吳䔵丷╹ᐻ≽ⁿ", 0),
						4
					},
					{
						Module.Decode("汱吳䔵丷╹ᐻ≽ⁿ", 0),
						5
					},
					{
						Module.Decode("汱吳䔵丷╹ᐻ≽ⁿ", 0),
						6
					},
					{
						Module.Decode("汱吳䔵丷╹ᐻ≽ⁿ", 0),
						7
					},
					{
						Module.Decode("烴手丷⁹", 0),
						8
					}
				};
			}
			int index;
			if (name == null || !Lookups.TokenTable20.TryGetValue(name, out index))
			{
				reader.Skip();
				continue;
			}
			switch (index)
			{
			case 0:
				// Attribute text equal to one fixed value selects kind 22, and any other text
				// selects kind 25.
				if (XmlHelper.ReadAttributeText(reader) == Module.Decode("材ㄏ䨋关⸑ᤓ", 0))
				{
					kind = (RecordKind)22;
				}
				else
				{
					kind = (RecordKind)25;
				}
				break;
			case 1:
			case 2:
			case 3:
				// Keeps the last item returned so that the settings elements that follow apply to
				// it.
				item = ReadAndCollect(reader, series, kind, registry, items);
				break;
			case 4:
				// The value is held until the whole element has been read, so this element may
				// appear before or after the items.
				pendingIndex = XmlHelper.ReadIntElement(reader);
				break;
			case 5:
			{
				string text = XmlHelper.ReadAttributeText(reader);
				// The text is looked up in the shared DefaultValueRegistry, cast to Anchor and
				// passed to the item's ao().aq() object.
				Anchor anchor = (Anchor)DefaultValueRegistry.Instance.Get(text);
				item.ao().aq().a(anchor);
				break;
			}
			case 6:
				item.ao().aq().c(XmlHelper.ReadIntElement(reader));
				break;
			case 7:
				item.ao().aq().u(XmlHelper.ReadIntElement(reader));
				break;
			case 8:
				MapItemIndices(reader, items, indexMap);
				break;
			default:
				reader.Skip();
				break;
			}
		}
		// Applied only when the element was present, and only after every item has been read.
		if (pendingIndex.HasValue)
		{
			item.ao().aq().i(pendingIndex.Value);
		}
		// Consumes the end tag so that the caller continues at the next sibling.
		reader.Read();
	}

	private void ReadChildren2(XmlReader reader, ChartSeries series, ItemRegistry registry, Dictionary<int, int> indexMap)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("豸在挲嬴", 0));
		}
		if (series == null)
		{
			throw new ArgumentNullException(Module.Decode("豸䀰挲嬴㹶", 0));
		}
		if (reader.LocalName != Module.Decode("", 0))
		{
			throw new XmlException(Module.Decode("豸䀰挲嬴㹶", 0));
		}
		reader.Read();
		List<SeriesItem> items = new List<SeriesItem>();
		// All items are read first with kind v. ReadAndCollect stops at the first element it does
		// not handle, and the loop below then deals with it.
		ReadAndCollect(reader, series, RecordKind.v, registry, items);
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.LocalName == Module.Decode("豸在挲嬴", 0))
			{
				MapItemIndices(reader, items, indexMap);
			}
			else
			{
				reader.Skip();
			}
		}
		reader.Read();
	}

	private void ReadItems3(XmlReader reader, ChartSeries series, ItemRegistry registry, Dictionary<int, int> indexMap)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("蠄伆尊", 4));
		}
		if (series == null)
		{
			throw new ArgumentNullException(Module.Decode("蠄伆尊", 4));
		}
		if (reader.LocalName != Module.Decode("蠄伆尊", 4))
		{
			throw new XmlException(Module.Decode("蠄伆夈尊", 4));
		}
		reader.Read();
		List<SeriesItem> items = new List<SeriesItem>();
		// The returned item is the last one read, and it receives the integer read below.
		SeriesItem item = ReadAndCollect(reader, series, RecordKind.u, registry, items);
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.NodeType != XmlNodeType.Element)
			{
				reader.Skip();
				continue;
			}
			string name = reader.LocalName;
			if (name == Module.Decode("蠄伆尊", 4))
			{
				item.ao().aq().g(XmlHelper.ReadIntElement(reader));
			}
			else if (name == Module.Decode("蠄伆尊", 4))
			{
				MapItemIndices(reader, items, indexMap);
			}
			else
			{
				reader.Skip();
			}
		}
		reader.Read();
	}

	/// <summary>
	/// Reads a run of item elements and stops at the first element it does not handle, or at the
	/// parent's end tag, without consuming either. Every item read is added to items. The return
	/// value is the last item read, or null when none was read.
	/// </summary>
	private SeriesItem ReadAndCollect(XmlReader reader, ChartSeries series, RecordKind kind, ItemRegistry registry, List<SeriesItem> items)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("蠄伆尊", 12));
		}
		if (series == null)
		{
			throw new ArgumentNullException(Module.Decode("蠄伆尊", 12));
		}
		bool reading = true;
		SeriesItem item = null;
		// Carries a boolean child onto each item read after it, until another boolean child
		// replaces it.
		bool flag = false;
		while (reader.NodeType != XmlNodeType.EndElement && reading)
		{
			if (reader.NodeType != XmlNodeType.Element)
			{
				reader.Skip();
				continue;
			}
			string name = reader.LocalName;
			if (name == Module.Decode("蠄伆尊", 12))
			{
				flag = XmlHelper.ReadBoolElement(reader);
			}
			else if (name == Module.Decode("蠄伆尊", 12))
			{
				item = ReadNode2(reader, series, kind, registry);
				item.ao().aq().d(flag);
				items.Add(item);
			}
			else
			{
				// Leaves the reader on this element so that the caller's loop can process it.
				reading = false;
			}
		}
		return item;
	}

	/// <summary>
	/// Creates a SeriesItem of the given kind from the series monitor and reads its metadata. It
	/// then fills the item from the child elements named in TokenTable21 and consumes the end tag.
	/// </summary>
	private SeriesItem ReadNode2(XmlReader reader, ChartSeries series, RecordKind kind, ItemRegistry registry)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("", 8));
		}
		if (series == null)
		{
			throw new ArgumentNullException(Module.Decode("", 8));
		}
		SeriesItem item = series.GetMonitor().d(kind);
		ReadMetadata(reader, item, registry);
		object[] values;
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.NodeType != XmlNodeType.Element)
			{
				reader.Skip();
				continue;
			}
			string name = reader.LocalName;
			// Built once on first use and kept in the static Lookups class for later calls.
			if (Lookups.TokenTable21 == null)
			{
				Lookups.TokenTable21 = new Dictionary<string, int>(7)
				{
					{
						Module.Decode("", 8),
						0
					},
					{
						Module.Decode("", 8),
						1
					},
					{
						Module.Decode("", 8),
						2
					},
					{
						Module.Decode("", 8),
						3
					},
					{
						Module.Decode("", 8),
						4
					},
					{
						Module.Decode("", 8),
						5
					},
					{
						Module.Decode("", 8),
						6
					}
				};
			}
			int index;
			if (name == null || !Lookups.TokenTable21.TryGetValue(name, out index))
			{
				reader.Skip();
				continue;
			}
			switch (index)
			{
			case 0:
				item.ao().c(XmlHelper.ReadIntElement(reader));
				break;
			case 1:
				ReadContainer(reader, item);
				break;
			case 2:
				ReadRecords(reader, item, registry);
				break;
			case 3:
				ReadProperties(reader, item, registry);
				break;
			case 4:
				// The two value elements mirror each other: here the returned value goes to d and
				// any extra values go to b, and the next case does the reverse.
				item.d(ReadValue(reader, item, out values));
				if (values != null)
				{
					item.b(values);
				}
				break;
			case 5:
				item.b(ReadValue(reader, item, out values));
				if (values != null)
				{
					item.d(values);
				}
				break;
			case 6:
				ReadCollection(reader, item, registry);
				break;
			default:
				reader.Skip();
				break;
			}
		}
		reader.Read();
		return item;
	}

	private void ReadDocument(XmlReader reader, ChartSeries series, ItemRegistry registry)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("汶䵴䴶", 10));
		}
		if (series == null)
		{
			throw new ArgumentNullException(Module.Decode("汶䵴䴶", 10));
		}
		if (reader.LocalName != Module.Decode("汶䵴䴶", 10))
		{
			throw new XmlException(Module.Decode("汶䵴䴶", 10));
		}
		// The element is buffered so that it can be read twice from the start of the same stream.
		Stream stream = XmlElementReaderBase.CopyToStream(reader);
		stream.Position = 0L;
		// A new XmlTextReader is created over the buffer. DtdProcessing.Prohibit makes it throw
		// when it meets a DTD instead of processing it.
		reader = new XmlTextReader(stream) { DtdProcessing = DtdProcessing.Prohibit };
		// Two Read calls move the fresh reader forward from its initial state before the section
		// reader starts.
		reader.Read();
		reader.Read();
		ReadSection(reader, series, registry);
		// The rewind is required, because without it the second reader would start at the end of
		// the buffer and find no content.
		stream.Position = 0L;
		reader = new XmlTextReader(stream) { DtdProcessing = DtdProcessing.Prohibit };
		reader.Read();
		reader.Read();
		ReadRoot(reader, series, registry);
	}

	/// <summary>
	/// Walks the buffered elements and sends each block to a config, the scanner or a profile of
	/// the series. kind starts as the series' kind, and two marker elements change it, so a marker
	/// affects only the blocks after it.
	/// </summary>
	private void ReadSection(XmlReader reader, ChartSeries series, ItemRegistry registry)
	{
		XmlElementParser parser = new XmlElementParser();
		series.GetSession();
		series.GetCommentsWriter().o();
		int count = 0;
		RecordKind kind = series.GetKind();
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.NodeType != XmlNodeType.Element)
			{
				reader.Skip();
				continue;
			}
			string name = reader.LocalName;
			if (name == Module.Decode("窮䙲头丶㉸㌺", 19))
			{
				// count counts blocks sent to configs or profiles. The first two blocks (count 0
				// and 1) go to the active config and the third onward go to the paired config, and
				// series.l is told which case applies.
				bool first = count <= 1;
				series.l(first);
				ChartControl control = first ? (ChartControl)(object)series.GetActiveConfig() : (ChartControl)(object)series.GetPairedConfig();
				parser.ReadBlock(reader, control, registry, kind);
				count++;
			}
			else if (name == Module.Decode("窮䙲头丶㉸㌺", 19))
			{
				series.l(true);
				Counter counter = series.GetScanner();
				// The scanner is created through ff when the series has none yet. This branch does
				// not advance count.
				if (counter == null)
				{
					counter = series.ff();
				}
				parser.ReadItem(reader, counter, registry, kind);
			}
			else if (name == Module.Decode("窮䙲头丶㉸㌺", 19))
			{
				bool first = count <= 1;
				series.l(first);
				PageRenderer renderer = count <= 1 ? series.GetPrimaryProfile() : series.GetSecondaryProfile();
				parser.ReadNode(reader, renderer, registry, kind);
				count++;
			}
			else if (name == Module.Decode("窮䙲头丶㉸㌺", 19))
			{
				bool first = count <= 1;
				series.l(first);
				parser.ReadValueNode(reader, series.GetPrimaryProfile(), registry, kind);
				count++;
			}
			else if (name == Module.Decode("窮䙲头丶㉸㌺", 19))
			{
				// Changes the kind passed to every later block, then skips this element's content.
				kind = RecordKind.au;
				reader.Skip();
			}
			else if (name == Module.Decode("窮䙲头丶㉸㌺", 19))
			{
				kind = RecordKind.aa;
				reader.Skip();
			}
			else
			{
				reader.Skip();
			}
		}
	}
}

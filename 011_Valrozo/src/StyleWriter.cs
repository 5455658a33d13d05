/*
 * Serializes a Container into XML through static methods that share no state and pass the same
 * XmlWriter along. WriteContainer delegates to c, which opens the root element, writes its
 * attributes, and then writes children in a fixed order: document info, every section, the
 * sections of kind TextAlign.e, the sections of kind TextAlign.a, bookmarks and a color element.
 * All root attributes come before the first child because XmlWriter rejects attributes once
 * element content has started. Each section's mode bits become boolean attributes. Its page
 * entries and row flags become child elements.
 */
using System;
using System.Collections.Generic;
using System.Xml;

internal class StyleWriter
{
	/// <summary>
	/// Appended after real section indexes, which are 0 or more, so -2 cannot collide with one of
	/// them.
	/// </summary>
	private const int PlaceholderIndex = -2;

	private static void WriteFirstKindSections(XmlWriter writer, Container container)
	{
		// Sections of kind TextAlign.a, with the placeholder allowed.
		WriteSectionIndexes(writer, container, TextAlign.a, "\u0018\u1fffᅮꔰ", "\u0014||Ỹ봖鰘", true);
	}

	/// <summary>
	/// Emits, under elementName, one nested pair of child elements per entry, so the shape depends
	/// only on how many entries there are: [0, 2, -2] yields three pairs.
	/// </summary>
	private static void WriteIndexGroups(XmlWriter writer, List<int> indexes, string elementName, Container container)
	{
		if (writer == null)
		{
			throw new ArgumentNullException("÷×");
		}
		if (indexes == null)
		{
			throw new ArgumentNullException("÷Ö");
		}
		writer.WriteStartElement(elementName);
		for (int i = 0; i < indexes.Count; i++)
		{
			writer.WriteStartElement("÷Ï");
			writer.WriteStartElement("÷Ï");
			writer.WriteEndElement();
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
	}

	private static void WriteSectionOptions(XmlWriter writer, Section section)
	{
		// Takes the place of page entries and row flags for sections of kind TextAlign.b.
		writer.WriteAttributeString("÷Í", "÷ÍTh÷ÈÝ¥㽧覩ḫ噭䩯䉱릳Ή灷㭹㹻值ᵿῡ㡣𤥧駩꭫隭쵯ﹱᙳﵵ㜷댹᭻ﭽ핿㑁ૃ賅퉇");
	}

	private static void WriteBookmarks(XmlWriter writer, Container container)
	{
		// With no entries the method writes nothing, not even an empty wrapper.
		BookmarkList bookmarks = container.aa();
		int count = bookmarks.Count;
		if (count <= 0)
		{
			return;
		}
		writer.WriteStartElement("Ẑ");
		writer.WriteAttributeString("÷Ë", count.ToString());
		for (int i = 0; i < count; i++)
		{
			writer.WriteStartElement("÷È");
			Bookmark bookmark = bookmarks.a(i);
			writer.WriteAttributeString("÷Ä", bookmark.Name);
			// The owner is written as its position in the container's section list. IList.IndexOf
			// gives -1 when the owner is not in that list.
			writer.WriteAttributeString("÷Â", ((System.Collections.IList)container.ai()).IndexOf(bookmark.Owner).ToString());
			WriteModeAttribute(writer, bookmark.Mode);
			writer.WriteAttributeString("÷À", "÷¶躼ㄾ");
			writer.WriteAttributeString("÷®", "÷¤袦脨");
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Collects, in list order, the positions of sections whose Kind equals kind, and may append
	/// the placeholder. With kinds [a, e, a], kind a, two bookmarks and addPlaceholder set, the
	/// list is [0, 2, -2]. It writes the list element with one child per value, then the group
	/// element.
	/// </summary>
	private static void WriteSectionIndexes(XmlWriter writer, Container container, TextAlign kind, string listName, string groupName, bool addPlaceholder)
	{
		if (writer == null)
		{
			throw new ArgumentNullException("÷’");
		}
		if (container == null)
		{
			throw new ArgumentNullException("÷’");
		}
		List<int> list = new List<int>();
		SectionList sections = container.ai();
		int index = 0;
		for (int count = sections.Count; index < count; index++)
		{
			Section section = sections.a(index);
			if (section.Kind == kind)
			{
				list.Add(index);
			}
		}
		// Counts the same list that WriteBookmarks writes; the placeholder needs more than one
		// entry there.
		if (addPlaceholder && container.aa().Count > 1)
		{
			list.Add(PlaceholderIndex);
		}
		// An empty list omits both the list element and the group element.
		if (list.Count <= 0)
		{
			return;
		}
		writer.WriteStartElement(listName);
		for (int i = 0; i < list.Count; i++)
		{
			int sectionIndex = list[i];
			writer.WriteStartElement("÷¬");
			writer.WriteAttributeString("÷¢", sectionIndex.ToString());
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
		WriteIndexGroups(writer, list, groupName, container);
	}

	/// <summary>
	/// One element holding a value taken from the container plus constant attributes.
	/// </summary>
	private static void WriteDocumentInfo(XmlWriter writer, Container container)
	{
		if (writer == null)
		{
			throw new ArgumentNullException("÷\u0018");
		}
		if (container == null)
		{
			throw new ArgumentNullException("÷\u0018");
		}
		writer.WriteStartElement("÷\u0012");
		writer.WriteAttributeString("÷\fठґ૜ແ࡫蜭࠯", container.ab().bc());
		writer.WriteAttributeString("÷ब", "÷ࢢ૤௦");
		writer.WriteAttributeString("ḉ", "÷\u089fथĜة؋滔࡞");
		writer.WriteAttributeString("÷ଚ", "÷ତ愬愮ු");
		writer.WriteEndElement();
	}

	private static void WritePageEntries(XmlWriter writer, Section section)
	{
		// Entries are iterated in sorted key order, but each child records the key's original
		// position in the page info. With keys k0, k1, k2 sorting as k2 < k0 < k1, the output is
		// 2, 0, 1.
		SortedList<object, int> entries = IndexPageEntries(section.PageInfo);
		if (entries.Count <= 0)
		{
			// Returning here also skips the row flags, which are written only inside this element.
			return;
		}
		writer.WriteStartElement("÷ག");
		int i = 0;
		for (int count = entries.Count; i < count; i++)
		{
			writer.WriteStartElement("÷ད");
			XmlWriter xmlWriter = writer;
			string name = "÷ள";
			int value = entries.Values[i];
			xmlWriter.WriteAttributeString(name, value.ToString());
			writer.WriteEndElement();
		}
		WriteRowFlags(writer, section.Mode);
		writer.WriteEndElement();
	}

	private static void WriteSection(XmlWriter writer, Section section)
	{
		if (writer == null)
		{
			throw new ArgumentNullException("÷௞");
		}
		if (section == null)
		{
			throw new ArgumentNullException("÷௞");
		}
		TextAlign kind = section.Kind;
		writer.WriteStartElement("÷\u0b66");
		// The kind attribute is left out for kind 0 and for TextAlign.b.
		if (kind != 0 && kind != TextAlign.b)
		{
			writer.WriteAttributeString("÷௬", PivotAxisNames.a.a((int)section.Kind));
		}
		XmlBoolWriter.b(writer, "÷௰", section.Number, 0);
		writer.WriteAttributeString("÷౮", "÷౮爬౮梲ࡸ઺，ᄾ");
		// Mode attributes must precede the child elements written next.
		WriteModeFlags(writer, section.Mode);
		if (kind == TextAlign.b)
		{
			WriteSectionOptions(writer, section);
		}
		else
		{
			WritePageEntries(writer, section);
		}
		writer.WriteEndElement();
	}

	private static void WriteSections(XmlWriter writer, Container container)
	{
		if (writer == null)
		{
			throw new ArgumentNullException("÷ಸ");
		}
		if (container == null)
		{
			throw new ArgumentNullException("÷ಸ");
		}
		SectionList sections = container.ai();
		int count = sections.Count;
		// The wrapper is written even when there are no sections.
		writer.WriteStartElement("÷ೲ");
		for (int i = 0; i < count; i++)
		{
			Section section = sections.a(i);
			WriteSection(writer, section);
		}
		writer.WriteEndElement();
	}

	internal static void WriteContainer(XmlWriter writer, Container container)
	{
		c(writer, container);
	}

	internal static void c(XmlWriter writer, Container container)
	{
		if (writer == null)
		{
			throw new ArgumentNullException("÷ᣲ");
		}
		if (container == null)
		{
			throw new ArgumentNullException("÷ᣲ");
		}
		writer.WriteStartElement("÷\u18de");
		writer.WriteAttributeString("÷\u088c", "÷ù¶׾Ù¸ܺ");
		writer.WriteAttributeString("÷ࡰ", container.ae());
		writer.WriteAttributeString("÷ভ", "÷ঢ়隤赠");
		writer.WriteAttributeString("÷ढ", "÷୦潨蘸");
		writer.WriteAttributeString("÷ਲ਼", "÷ਲ਼玼࿾");
		writer.WriteAttributeString("÷ੰ", "÷ੰཨྲྀཾ྄");
		writer.WriteAttributeString("÷ม", "÷รᇫ");
		writer.WriteAttributeString("÷଼", "÷଼ᨭᩯҡ");
		writer.WriteAttributeString("÷ଚ", "÷ଚⅹⅸ");
		writer.WriteAttributeString("÷ௐ", "÷ௐጹ቙ኛ");
		writer.WriteAttributeString("÷ଔ", "÷ଔ᷼");
		writer.WriteAttributeString("÷ର", "÷ର␼␾␾");
		writer.WriteAttributeString("÷ൕ", "÷ൕ禼禾");
		writer.WriteAttributeString("÷౬", "÷౬筼签");
		// The last argument differs per call: true for most flags, false for l.
		XmlBoolWriter.a(writer, "÷ಢ", container.au(), true);
		writer.WriteAttributeString("÷ಠ", "÷ಠꨶꪸ");
		XmlBoolWriter.a(writer, "÷ൗ", container.q(), true);
		XmlBoolWriter.a(writer, "÷ந", container.ag(), true);
		XmlBoolWriter.a(writer, "÷ഩ", container.l(), false);
		writer.WriteAttributeString("÷ග", "÷愶數区");
		writer.WriteAttributeString("÷ඬ", "÷඲㶶㸸");
		XmlBoolWriter.a(writer, "÷ಂ", container.ar(), true);
		writer.WriteAttributeString("÷෎", "÷෎䞶䠸");
		writer.WriteAttributeString("÷෎", "÷෎斶旸暺");
		writer.WriteAttributeString("÷ൢ", "÷ൢ樶欸굺");
		WriteDocumentInfo(writer, container);
		WriteSections(writer, container);
		WriteSecondKindSections(writer, container);
		WriteFirstKindSections(writer, container);
		WriteBookmarks(writer, container);
		WriteColor(writer, container);
		writer.WriteEndElement();
	}

	private static void WriteSecondKindSections(XmlWriter writer, Container container)
	{
		WriteSectionIndexes(writer, container, TextAlign.e, "\u0018\u1fffᅯ", "\u0015ૅ∋㡉ᠥ", false);
	}

	private static void WriteColor(XmlWriter writer, Container container)
	{
		if (writer == null)
		{
			throw new ArgumentNullException("÷ሪ");
		}
		if (container == null)
		{
			throw new ArgumentNullException("÷ሪ");
		}
		writer.WriteStartElement("÷ቘ");
		// The attribute is written only when a token is present; its integer value selects the
		// name from ColorNameTable.
		TokenKind? token = container.s();
		if (token.HasValue)
		{
			writer.WriteAttributeString("÷ቆ", ColorNameTable.Instance.a((int)token.Value));
		}
		writer.WriteAttributeString("÷ቆ", "÷ቆᚄᚆᚆାᛀᛂᛂがシ");
		writer.WriteAttributeString("÷ቆ", "÷ቆᚄᚆᚆାᛀᛂᛂがシ");
		writer.WriteAttributeString("÷ቆ", "÷ቆᚄᚆᚆାᛀᛂᛂがシ");
		writer.WriteAttributeString("÷ቆ", "÷ቆᚄᚆᚆାᛀᛂᛂがシ");
		writer.WriteEndElement();
	}

	private static void WriteModeAttribute(XmlWriter writer, CellFlags2 mode)
	{
		// Nothing is written for 0 or Strike; any other value is looked up by its integer value.
		if (mode != 0 && mode != CellFlags2.Strike)
		{
			writer.WriteAttributeString("÷ዧ", SubtotalFunctionNames.a.a((int)mode));
		}
	}

	private static void WriteModeFlags(XmlWriter writer, CellFlags2 mode)
	{
		if (writer == null)
		{
			throw new ArgumentNullException("÷ዧ");
		}
		// Strike writes no flag attributes, and 0 writes a single false attribute. Any other mode
		// writes one attribute for each of the eleven flags below. Bold|Italic sets those two true
		// and the other nine false.
		if (mode == CellFlags2.Strike)
		{
			return;
		}
		if (mode == 0)
		{
			XmlBoolWriter.a(writer, "÷ዛ", false, true);
			return;
		}
		WriteFlag(writer, mode, CellFlags2.Locked, false, "÷ዛ");
		WriteFlag(writer, mode, CellFlags2.Underline, false, "÷ዛ");
		WriteFlag(writer, mode, CellFlags2.Bold, false, "÷ዛ");
		WriteFlag(writer, mode, CellFlags2.Shadow, false, "÷ዛ");
		WriteFlag(writer, mode, CellFlags2.Outline, false, "÷ዛ");
		WriteFlag(writer, mode, CellFlags2.Dashed, false, "÷ዛ");
		WriteFlag(writer, mode, CellFlags2.Italic, false, "÷ዛ");
		WriteFlag(writer, mode, CellFlags2.Dotted, false, "÷ዛ");
		WriteFlag(writer, mode, CellFlags2.Wrapped, false, "÷ዛ");
		WriteFlag(writer, mode, CellFlags2.Hidden2, false, "÷ዛ");
		WriteFlag(writer, mode, CellFlags2.Merged, false, "÷ዛ");
	}

	private static void WriteFlag(XmlWriter writer, CellFlags2 mode, CellFlags2 flag, bool list, string name)
	{
		// Any overlap counts as set, so a multi-bit flag is true when only one of its bits is
		// present.
		bool isSet = (mode & flag) != 0;
		XmlBoolWriter.a(writer, name, isSet, list);
	}

	private static void WriteRowFlags(XmlWriter writer, CellFlags2 mode)
	{
		if (mode == 0)
		{
			return;
		}
		// Strike produces one fixed element instead of per-flag elements.
		if (mode == CellFlags2.Strike)
		{
			writer.WriteStartElement("÷༚");
			writer.WriteAttributeString("÷ཛྷ", "÷Υ̓́欶毸橺ૼኾſƁƃƅǇȉʋˍ͏");
			writer.WriteEndElement();
			return;
		}
		// mode is reinterpreted as RowFlags. Enum.GetValues returns members in ascending unsigned
		// order, so elements follow that order. A combined member matches whenever any of its bits
		// overlaps.
		RowFlags[] values = (RowFlags[])Enum.GetValues(typeof(RowFlags));
		RowFlags flags = (RowFlags)mode;
		for (int i = 0; i < values.Length; i++)
		{
			RowFlags value = values[i];
			if (value != 0 && (flags & value) != 0)
			{
				writer.WriteStartElement("÷ज");
				writer.WriteAttributeString("÷࿨", value.ToString());
				writer.WriteEndElement();
			}
		}
	}

	private static SortedList<object, int> IndexPageEntries(PageInfo pageInfo)
	{
		// SortedList orders keys with Comparer<object>.Default, so keys must be mutually
		// comparable, and a null key throws ArgumentNullException.
		SortedList<object, int> entries = new SortedList<object, int>();
		int i = 0;
		for (int count = pageInfo.i(); i < count; i++)
		{
			object key = pageInfo.b(i);
			// A duplicate key is overwritten by the indexer, so it keeps its last position.
			entries[key] = i;
		}
		return entries;
	}
}

/*
 * Serialises a Document2 workbook to XML through an XmlWriter, from the root element down to
 * styles, names, worksheets, rows, cells, comments and rich-text runs. WriteDocument is the only
 * public entry; it writes two raw pieces and then WriteWorkbook, which calls the per-part writers
 * in a fixed order. The one piece of shared per-document state is the hash table that
 * CollectFormats fills with style ids for range formats, which WriteRowCells reads later. Element
 * and attribute names come from Module.Decode, and enum values index the static and instance name
 * tables filled in the constructors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Security;
using System.Text;
using System.Xml;

internal class DocumentXmlWriter : IXmlWritable
{
	/// <summary>
	/// Indexed by the integer value of TypedValue.Body in Write(TypedValue); holds seven entries
	/// and entry 0 is an empty string.
	/// </summary>
	readonly string[] attrArraySSN;
	/// <summary>
	/// Indexed by the BorderStyle value in FormatBorder, so that value must be in 0..13.
	/// </summary>
	readonly string[] attrArrayXlns;

	/// <summary>
	/// Static name tables below are filled once in the static constructor. This one is indexed by a
	/// border's GetOwner() value (0..13); an entry may carry a separator that WriteBorder splits
	/// on.
	/// </summary>
	internal static readonly string[] LayerNames;
	/// <summary>
	/// Indexed by border position in WriteBorder; the first five entries are empty and positions
	/// 5..10 have names, so every Style enum value passed in must be below 11.
	/// </summary>
	internal static readonly string[] AxisNames;
	/// <summary>
	/// Indexed by CellFormat5.GetPattern() in WriteInterior; 19 entries.
	/// </summary>
	internal static readonly string[] ValueTypeNames;

	/// <summary>
	/// Indexed by FillPattern() in Format(ICellProperties); 19 entries, so the pattern must be in
	/// 0..18.
	/// </summary>
	readonly string[] styleNames;

	/// <summary>
	/// DataKindNames (4 entries), MarkerNames (3) and OrientationNames (3) are indexed by
	/// setup.Pattern, setup.Gradient and sheet visibility in WritePrint and WriteSheetOptions.
	/// </summary>
	internal static readonly string[] DataKindNames;
	internal static readonly string[] MarkerNames;
	internal static readonly string[] OrientationNames;

	/// <summary>
	/// Reusable buffers for the closing and opening markup of one rich-text run; doLock empties
	/// them on each fetch, so calls on one instance must not overlap.
	/// </summary>
	StringBuilder closeAttrs;
	StringBuilder openAttrs;

	/// <summary>
	/// Maps a key from MakeCellKey (sheet, row, column of a range's top-left cell) to the style id
	/// CollectFormats gave that range's format. WriteWorkbook clears it before and after each
	/// document.
	/// </summary>
	Hashtable hash = new Hashtable();

	/// <summary>
	/// Appends ` name="value"` to the opening buffer, escaping the value with
	/// SecurityElement.Escape so characters such as &lt; and &amp; cannot break the raw markup.
	/// Close is checked but not written.
	/// </summary>
	void unlockedMakeAttr(string name, string value, StringBuilder Open, StringBuilder Close)
	{
		if (null == Open)
			throw new ArgumentNullException();
		if (null == Close)
			throw new ArgumentNullException();

		Open.Append(' ');
		Open.Append(name);
		Open.Append("=\"");
		Open.Append(SecurityElement.Escape(value));
		Open.Append("\"");
	}

	/// <summary>
	/// Appends a fixed opening part to Open and inserts its closing part at the front of Close.
	/// Because of that, closes come out in reverse order: opening A then B gives Close "b a", so
	/// the nested tags close innermost first.
	/// </summary>
	void unlockedMakeAttrSing(string name, string value, StringBuilder Open, StringBuilder Close)
	{
		if (null == Open)
			throw new ArgumentNullException();
		if (null == Close)
			throw new ArgumentNullException();

		Open.Append(name);
		Close.Insert(0, value);
	}

	/// <summary>
	/// Turns a typed value into its text form: text as is, numbers via ToString, errors as their
	/// Level, and booleans as one of two fixed texts. Any other Kind throws ArgumentException.
	/// </summary>
	string Format(TypedValue value)
	{
		if (value == null)
			throw new ArgumentNullException(Module.Decode("", 6));

		if (value.Kind == ItemStatus.Text)
			return value.Text;
		if (value.Kind == ItemStatus.Number)
			return value.Number.ToString();
		if (value.Kind == ItemStatus.Error)
			return value.Level.ToString();
		if (value.Kind != ItemStatus.Boolean)
			throw new ArgumentException(Module.Decode("", 6));

		if (value.IsEnabled)
			return Module.Decode("", 6);
		return Module.Decode("", 6);
	}

	/// <summary>
	/// Builds one border fragment of a style string by joining seven parts: fixed texts around the
	/// side name, the style name taken from attrArrayXlns, and the colour from Format(Color).
	/// </summary>
	string FormatBorder(string side, Color color, BorderStyle style)
	{
		string prefix = Module.Decode("", 14);
		string[] parts = new string[7];
		parts[0] = prefix;
		parts[1] = side;
		parts[2] = Module.Decode("", 14);
		parts[3] = attrArrayXlns[(int)style];
		parts[4] = Module.Decode("", 14);
		parts[5] = this.Format(color);
		parts[6] = Module.Decode("", 14);
		return string.Concat(parts);
	}

	/// <summary>
	/// Turns a MakeCellKey key back into a linear cell index: bits 32..63 hold the row and bits
	/// 16..31 the column, and the low 16 bits (the sheet index) are dropped.
	/// </summary>
	internal static long ReencodeKey(long key)
	{
		int row = (int)(key >> 32 & 0xFFFFFFFFL);
		int column = (int)(key >> 16 & 0xFFFFL);
		return CellRange2.ToLinearIndex(column, row);
	}

	/// <summary>
	/// Probes the store in a fixed order (string, number, DateTime, error, boolean) and returns the
	/// first one present, reporting its kind through the out parameter. double.MinValue and
	/// DateTime.MinValue mean "absent", so a cell that really holds one of those values falls
	/// through to later probes. Anything that matches none of the first four is reported as
	/// Boolean.
	/// </summary>
	string GetCellValue(CellStore store, long key, out ValueKind kind)
	{
		if (store == null)
			throw new ArgumentNullException(Module.Decode("", 11));

		string text = store.GetString(key);
		if (text != null)
		{
			kind = ValueKind.Text;
			return text;
		}

		double number = store.GetNumber(key);
		if (number != double.MinValue)
		{
			kind = ValueKind.Number;
			// XmlConvert writes the number in a culture-invariant form, unlike double.ToString.
			return XmlConvert.ToString(number);
		}

		DateTime date = store.GetDateTime(key);
		if (date != DateTime.MinValue)
		{
			kind = ValueKind.DateTime;
			return XmlConvert.ToString(date, Module.Decode("", 11));
		}

		string raw = store.GetError(key);
		if (raw != null)
		{
			kind = ValueKind.Raw;
			return raw;
		}

		bool flag;
		store.GetBoolean(key, out flag);
		kind = ValueKind.Boolean;
		if (flag)
			return Module.Decode("", 11);
		return Module.Decode("", 11);
	}

	/// <summary>
	/// Drops the alpha byte and keeps only the RGB bits, then formats them with a prefix. Example:
	/// an ARGB of 0xFFFF0000 becomes 0xFF0000 (16711680) before formatting.
	/// </summary>
	string Format(Color color)
	{
		string prefix = Module.Decode("", 3);
		int rgb = color.ToArgb() & 0xFFFFFF;
		return prefix + rgb.ToString(Module.Decode("", 3));
	}

	/// <summary>
	/// Builds an inline style string from up to three groups, each appended in turn: font settings
	/// when Protected() is true, fill when HasFill() is true, and up to four border fragments when
	/// HasBorders() is true. Each setting is wrapped in fixed texts, and the result is an empty
	/// string when no group applies.
	/// </summary>
	string Format(ICellProperties properties)
	{
		if (properties == null)
			throw new ArgumentNullException(Module.Decode("", 13));

		string style = "";
		string value = "";

		if (properties.Protected())
		{
			if (properties.Merged())
			{
				value = this.Format(properties.TextColor());
				style = string.Concat(style, Module.Decode("", 13), value, Module.Decode("", 13));
			}

			if (properties.IsLarge())
				value = Module.Decode("", 13);
			else
				value = Module.Decode("", 13);
			style = string.Concat(style, Module.Decode("", 13), value, Module.Decode("", 13));

			if (properties.HasItalic())
				style += Module.Decode("", 13);

			value = properties.Layout().ToString();
			style = string.Concat(style, Module.Decode("", 13), value, Module.Decode("", 13));

			if (properties.HasStrikeout())
				style += Module.Decode("", 13);
		}

		if (properties.HasFill())
		{
			if (properties.IsLocked())
			{
				value = this.Format(properties.FillColor());
				style = string.Concat(style, Module.Decode("", 13), value, Module.Decode("", 13));
			}

			int pattern = (int)properties.FillPattern();
			// The fill pattern name from styleNames is joined with the pattern colour, so
			// FillPattern() must be within that 19-entry table.
			value = string.Concat(styleNames[pattern], Module.Decode("", 13), this.Format(properties.GetPatternColor()));
			style = string.Concat(style, Module.Decode("", 13), value, Module.Decode("", 13));
		}

		if (properties.HasBorders())
		{
			// Each border flag pairs with its own colour and style getters; the fragments are
			// appended in this fixed order.
			if (properties.Selected())
				style += this.FormatBorder(Module.Decode("", 13), properties.IndentColor(), properties.Orientation());
			if (properties.Underline())
				style += this.FormatBorder(Module.Decode("", 13), properties.AlignColor(), properties.Tint());
			if (properties.Striked())
				style += this.FormatBorder(Module.Decode("", 13), properties.GetRightColor(), properties.GetRightStyle());
			if (properties.Strike())
				style += this.FormatBorder(Module.Decode("", 13), properties.GetBottomColor(), properties.GetRefCount());
		}

		return style;
	}

	/// <summary>
	/// Returns the shared closing buffer, created on first use and emptied on every later call.
	/// </summary>
	StringBuilder closeA()
	{
		return this.doLock(ref closeAttrs);
	}

	/// <summary>
	/// Gathers the formats of every range on every sheet into one list, and gives each one a style
	/// id of 5000 plus the number of ids handed out so far. Numbering continues across sheets: with
	/// three ranges on sheet 0 and two on sheet 1, the ids are 5000..5004. Each id is also stored
	/// in hash under the range's top-left cell key so WriteRowCells can find it.
	/// </summary>
	List<CellFormat5> CollectFormats(NodeCollection2 sheets)
	{
		List<CellFormat5> formats = new List<CellFormat5>();
		if (sheets == null)
			throw new ArgumentNullException(Module.Decode("", 16));

		for (int i = 0, count = sheets.Count; i < count; i++)
		{
			Worksheet sheet = sheets.GetAt(i);
			ChangeLog ranges = sheet.GetRangeMap();
			IList<CellFormat5> items = ranges.GetFormats();
			for (int j = 0, itemCount = items.Count; j < itemCount; j++)
			{
				CellFormat5 format = items[j];
				Rectangle bounds = ranges.GetBounds(j);
				// Range bounds are zero-based Rectangles while ToLinearIndex takes one-based
				// column and row, hence the +1 on each.
				long index = CellRange2.ToLinearIndex(bounds.X + 1, bounds.Y + 1);
				long key = MakeCellKey(sheet.GetSheetIndex(), index);
				int id = 5000 + this.hash.Count;
				format.SetId((ushort)id);
				// Hashtable.Add throws if two ranges give the same key, so each range must start
				// at a distinct top-left cell per sheet.
				this.hash.Add(key, id);
			}
			formats.AddRange(items);
		}
		return formats;
	}

	/// <summary>
	/// Extracts the low 16 bits of a MakeCellKey key, the sheet index.
	/// </summary>
	internal static int KeyIndexOf(long key)
	{
		return (int)(key & 0xFFFFL);
	}

	/// <summary>
	/// Returns the shared opening buffer, created on first use and emptied on every later call.
	/// </summary>
	StringBuilder openA()
	{
		return this.doLock(ref openAttrs);
	}

	/// <summary>
	/// Picks the vertical-alignment text for a font: a default, replaced when Required() is true,
	/// and replaced again when Focused() is true, so Focused wins when both are set.
	/// </summary>
	string Format(IVisualElement font)
	{
		if (font == null)
			throw new ArgumentNullException(Module.Decode("", 13));

		string value = Module.Decode("", 13);
		if (font.Required())
			value = Module.Decode("", 13);
		if (font.Focused())
			value = Module.Decode("", 13);
		return value;
	}

	/// <summary>
	/// A zero stage gets a fixed text. Otherwise the enum name is returned without its first six
	/// characters, so every named value must be at least six characters long or Remove throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	string Format(Stage stage)
	{
		if (stage == 0)
			return Module.Decode("", 3);
		return stage.ToString().Remove(0, 6);
	}

	/// <summary>
	/// Same trimming as Format(Stage) without a zero case: a ten-character name keeps its last four
	/// characters.
	/// </summary>
	string Format(Step step)
	{
		return step.ToString().Remove(0, 6);
	}

	/// <summary>
	/// Packs the row into bits 32 and up, the column into bits 16..31 and the sheet index into the
	/// low 16 bits. Example: sheet 2, row 5, column 3 gives (5&lt;&lt;32) + (3&lt;&lt;16) + 2. The
	/// parts stay separate only while the sheet index and column each fit in 16 bits.
	/// </summary>
	internal static long MakeCellKey(int sheetIndex, long cell)
	{
		long row = CellRange2.GetRowPart(cell);
		long column = CellRange2.LowWord(cell);
		return (row << 32) + (column << 16) + sheetIndex;
	}

	/// <summary>
	/// Lazily creates the builder in the given field, or clears it by setting Length to 0 so its
	/// capacity is reused across runs.
	/// </summary>
	StringBuilder doLock(ref StringBuilder Var)
	{
		if (null == Var)
		{
			Var = new StringBuilder();
			return Var;
		}
		else
		{
			Var.Length = 0;
			return Var;
		}
	}

	/// <summary>
	/// Writes the formats that WriteStyles set aside, together with the range formats from
	/// CollectFormats, in list order after the regular styles.
	/// </summary>
	void WriteDeferredStyles(XmlWriter writer, List<CellFormat5> formats)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 6));
		if (formats == null)
			throw new ArgumentNullException(Module.Decode("", 6));

		for (int i = 0, count = formats.Count; i < count; i++)
		{
			this.WriteStyle(writer, formats[i]);
		}
	}

	/// <summary>
	/// The two raw writes go out unescaped ahead of the root element, so they must already be
	/// well-formed text.
	/// </summary>
	public void WriteDocument(XmlWriter writer, Document2 document)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 17));
		if (document == null)
			throw new ArgumentNullException(Module.Decode("", 17));

		writer.WriteRaw(Module.Decode("", 17));
		writer.WriteRaw(Module.Decode("", 17));
		this.WriteWorkbook(writer, document);
	}

	/// <summary>
	/// Explicit interface entry that forwards to WriteDocument.
	/// </summary>
	void IXmlWritable.WriteXml(XmlWriter writer, Document2 document)
	{
		this.WriteDocument(writer, document);
	}

	/// <summary>
	/// Writes one value element whose attributes are the kind name from attrArraySSN (indexed by
	/// Body) and the text from Format(TypedValue).
	/// </summary>
	void Write(XmlWriter writer, TypedValue value)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 7));
		if (value == null)
			throw new ArgumentNullException(Module.Decode("", 7));

		writer.WriteStartElement(Module.Decode("", 7), Module.Decode("", 7), null);
		string kind = attrArraySSN[(int)value.Body];
		string text = this.Format(value);
		writer.WriteAttributeString(Module.Decode("", 7), Module.Decode("", 7), null, kind);
		writer.WriteAttributeString(Module.Decode("", 7), Module.Decode("", 7), null, text);
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes the alignment element, leaving out every setting left at its zero or false default
	/// except the vertical value, which is always written.
	/// </summary>
	void WriteAlignment(XmlWriter writer, CellFormat5 format)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 8));
		if (format == null)
			throw new ArgumentNullException(Module.Decode("", 8));

		writer.WriteStartElement(Module.Decode("", 8), Module.Decode("", 8), null);

		if (format.Dock() != 0)
		{
			string horizontal = this.Format(format.Dock());
			writer.WriteAttributeString(Module.Decode("", 8), Module.Decode("", 8), null, horizontal);
		}

		if (format.Priority() != 0)
			writer.WriteAttributeString(Module.Decode("", 8), Module.Decode("", 8), null, format.Priority().ToString());

		if (format.Anchor() != 0)
			writer.WriteAttributeString(Module.Decode("", 8), Module.Decode("", 8), null, format.Anchor().ToString());

		int rotation = format.Order();
		if (rotation != 0)
		{
			// 255 is a special rotation with its own fixed text.
			if (rotation == 255)
			{
				writer.WriteAttributeString(Module.Decode("", 8), Module.Decode("", 8), null, Module.Decode("", 8));
			}
			else
			{
				// Values above 90 are mapped to negative angles: 135 becomes 90 - 135 = -45, while
				// 45 stays 45.
				int angle = rotation > 90 ? 90 - rotation : rotation;
				writer.WriteAttributeString(Module.Decode("", 8), Module.Decode("", 8), null, angle.ToString());
			}
		}

		if (format.Pinned())
			writer.WriteAttributeString(Module.Decode("", 8), Module.Decode("", 8), null, Module.Decode("", 8));

		string vertical = this.Format(format.Mode());
		writer.WriteAttributeString(Module.Decode("", 8), Module.Decode("", 8), null, vertical);

		if (format.Hidden())
			writer.WriteAttributeString(Module.Decode("", 8), Module.Decode("", 8), null, Module.Decode("", 8));

		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes one validation-style rule: its id, then an operator and qualifier when HasQualifier()
	/// is true, two optional flags, an optional value, and an optional formula wrapped in an
	/// element whose name depends on IsRange().
	/// </summary>
	void Write(XmlWriter writer, CellFormat6 rule)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 1));
		if (rule == null)
			throw new ArgumentNullException(Module.Decode("", 1));

		writer.WriteStartElement(Module.Decode("", 1), Module.Decode("", 1), null);
		writer.WriteAttributeString(Module.Decode("", 1), Module.Decode("", 1), null, rule.GetId().ToString());

		if (rule.HasQualifier())
		{
			string qualifier;
			// The qualifier starts as one of two texts chosen by IsNegated(), and IsInclusive()
			// appends a suffix to it.
			if (rule.IsNegated())
				qualifier = Module.Decode("", 1);
			else
				qualifier = Module.Decode("", 1);
			if (rule.IsInclusive())
				qualifier += Module.Decode("", 1);

			writer.WriteAttributeString(Module.Decode("", 1), Module.Decode("", 1), null, rule.GetOperator().ToString());
			writer.WriteAttributeString(Module.Decode("", 1), Module.Decode("", 1), null, qualifier);
		}

		if (rule.IgnoresBlank())
			writer.WriteAttributeString(Module.Decode("", 1), Module.Decode("", 1), null, Module.Decode("", 1));

		if (rule.HidesDropDown())
			writer.WriteAttributeString(Module.Decode("", 1), Module.Decode("", 1), null, Module.Decode("", 1));

		if (rule.HasValue())
		{
			writer.WriteAttributeString(Module.Decode("", 1), Module.Decode("", 1), null, Module.Decode("", 1));
			this.Write(writer, rule.GetValue());
		}

		if (rule.HasFormula())
		{
			string name;
			if (rule.IsRange())
				name = Module.Decode("", 1);
			else
				name = Module.Decode("", 1);
			writer.WriteStartElement(Module.Decode("", 1), name, null);
			this.Write(writer, rule.GetFormula());
			writer.WriteEndElement();
		}

		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes the binding's range and then only the rules whose IsActive() is true; inactive rules
	/// are skipped without leaving a placeholder.
	/// </summary>
	void Write(XmlWriter writer, DataBinding binding)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 15));
		if (binding == null)
			throw new ArgumentNullException(Module.Decode("", 15));

		writer.WriteStartElement(Module.Decode("", 15), Module.Decode("", 15), null);
		writer.WriteAttributeString(Module.Decode("", 15), Module.Decode("", 15), null, binding.GetRange());
		for (int i = 0, count = binding.Count; i < count; i++)
		{
			CellFormat6 rule = binding.GetRule(i);
			if (rule.IsActive())
				this.Write(writer, binding.GetRule(i));
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes one border. Positions 5 and 6 are skipped entirely when the border is not visible.
	/// The position indexes AxisNames and the owner indexes LayerNames.
	/// </summary>
	void WriteBorder(XmlWriter writer, ICommentSettings border, int position)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 1));
		if (border == null)
			throw new ArgumentNullException(Module.Decode("", 1));

		if ((position == 5 || position == 6) && !border.GetVisible())
			return;

		writer.WriteStartElement(Module.Decode("", 1), Module.Decode("", 1), null);
		string name = AxisNames[position];
		writer.WriteAttributeString(Module.Decode("", 1), Module.Decode("", 1), null, name);
		string color = this.Format(border.GetTint());
		writer.WriteAttributeString(Module.Decode("", 1), Module.Decode("", 1), null, color);

		if (border.GetOwner() != 0)
		{
			string lineStyle = LayerNames[(int)border.GetOwner()];
			// A line-style entry may hold a separator. The text after it becomes one attribute and
			// the text before it a second: for "A<sep>B" the style is "B" and the extra attribute
			// is "A". Without a separator the whole entry is the style.
			int separator = lineStyle.IndexOf(Module.Decode("", 1));
			string style = separator != -1 ? lineStyle.Substring(separator + 1) : lineStyle;
			writer.WriteAttributeString(Module.Decode("", 1), Module.Decode("", 1), null, style);
			if (separator != -1)
				writer.WriteAttributeString(Module.Decode("", 1), Module.Decode("", 1), null, lineStyle.Substring(0, separator));
		}

		writer.WriteEndElement();
	}

	/// <summary>
	/// Visits every value of the Style enum in order and writes the borders the set actually holds;
	/// a null border is skipped.
	/// </summary>
	void Write(XmlWriter writer, BorderSetCore borders)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 7));
		if (borders == null)
			throw new ArgumentNullException(Module.Decode("", 7));

		writer.WriteStartElement(Module.Decode("", 7), Module.Decode("", 7), null);
		Style[] positions = (Style[])Enum.GetValues(typeof(Style));
		for (int i = 0; i < positions.Length; i++)
		{
			Style position = positions[i];
			ICommentSettings border = borders.GetBorder(position);
			if (border != null)
				this.WriteBorder(writer, border, (int)position);
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes the cell elements of one one-based row, going column by column from the sheet's first
	/// to last column. A cell is written only when it has a value, a comment, or is the top-left
	/// cell of a range. Values in the covered cells of a range are suppressed, so only the range's
	/// start cell carries content.
	/// </summary>
	void WriteRowCells(XmlWriter writer, Worksheet sheet, int row)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 8));
		if (sheet == null)
			throw new ArgumentNullException(Module.Decode("", 8));

		CellStore store = sheet.GridCoreAccess();
		HyperlinkCollection hyperlinks = sheet.GetCellEditor();
		ChangeLog ranges = sheet.GetRangeMap();
		int lastColumn = sheet.GetLastColumn();

		for (int column = sheet.GetFirstColumn(); column <= lastColumn; column++)
		{
			long key = CellRange2.ToLinearIndex(column, row);
			// Range lookups use zero-based zero-size rectangles, while keys use one-based column
			// and row.
			Rectangle bounds = ranges.FindBounds(new Rectangle(column - 1, row - 1, 0, 0));
			bool isRangeStart = CellRange2.ToLinearIndex(bounds.X + 1, bounds.Y + 1) == key;
			RectangleTable.RectangleEntry entry = ranges.FindEntry(new Rectangle(column - 1, row - 1, 0, 0));

			// A stored value counts only if the cell is in no range entry, or is that entry's
			// top-left cell.
			bool hasValue;
			if (!store.HasValue(key))
				hasValue = false;
			else if (entry == null)
				hasValue = true;
			else
				hasValue = isRangeStart;
			bool hasComment = sheet.GetComments().Find(row, column) != null;

			if (!hasValue && !hasComment && !isRangeStart)
				continue;

			writer.WriteStartElement(Module.Decode("", 8), Module.Decode("", 8), null);
			writer.WriteAttributeString(Module.Decode("", 8), Module.Decode("", 8), null, column.ToString());

			Hyperlink link = hyperlinks.GetLastHyperlink(key);
			if (link != null)
			{
				string target;
				if (link.LinkType == AlignmentKind2.Local)
					target = Module.Decode("", 8) + link.Target;
				else
					target = link.Target;
				writer.WriteAttributeString(Module.Decode("", 8), Module.Decode("", 8), null, target);

				if (link.Address != null && link.Address.Length != 0)
					writer.WriteAttributeString(Module.Decode("", 8), Module.Decode("", 8), null, link.Address);
			}

			int styleIndex = store.GetStyleIndex(key);
			// A range's top-left cell takes the id that CollectFormats stored in hash instead of
			// the store's own style index, so CollectFormats must have run for this document
			// first.
			if (isRangeStart)
			{
				long formatKey = MakeCellKey(sheet.GetSheetIndex(), key);
				styleIndex = (int)this.hash[formatKey];
			}

			// 0 and int.MinValue both mean "no style", and no attribute is written for them.
			if (styleIndex != 0 && styleIndex != int.MinValue)
				writer.WriteAttributeString(Module.Decode("", 8), Module.Decode("", 8), null, Module.Decode("", 8) + styleIndex.ToString());

			if (isRangeStart)
			{
				Rectangle cell = Rectangle.FromLTRB(column - 1, row - 1, column - 1, row - 1);
				// The span attributes of the range are written onto this cell element before any
				// child content, as XmlWriter requires attributes to come first.
				this.Write(writer, ranges.GetEntry(cell));
			}

			// Blank records produce no data, even when HasValue reported a value.
			if (hasValue && store.GetRecord(key).GetKind() != RecordKind2.Blank)
				this.WriteCell(writer, store, key);

			if (hasComment)
				this.WriteComment(writer, (ISheetItem)sheet.GetComments().Find(row, column), sheet.GetDocument().GetFonts(), store.GetFont(key));

			writer.WriteEndElement();
		}
	}

	/// <summary>
	/// Writes one element per column record, starting at array slot 1 so slot 0 is never written.
	/// Records whose one-based first index is past 256 are skipped.
	/// </summary>
	void WriteColumns(XmlWriter writer, Worksheet sheet)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 1));
		if (sheet == null)
			throw new ArgumentNullException(Module.Decode("", 1));

		CellData[] columns = sheet.GetColumns2();
		for (int n = 1; n <= columns.Length - 1; n++)
		{
			CellData column = columns[n];
			if (column == null)
				continue;

			int index = column.GetFirstIndex() + 1;
			if (index > 256)
				continue;

			writer.WriteStartElement(Module.Decode("", 1), Module.Decode("", 1), null);
			writer.WriteAttributeString(Module.Decode("", 1), Module.Decode("", 1), null, index.ToString());
			// The stored width is divided by 256 and scaled. It is compared with the sheet default
			// before conversion, and only widths that differ are converted from pixels to points
			// and written.
			float width = sheet.ScaleToInt(column.GetWidth() / 256d);
			// The span counts the extra columns after the first: first index 2 and last index 5
			// give index 3 and span 3.
			int span = column.GetLastIndex() - column.GetFirstIndex();
			this.WriteRangeAttributes(writer, column, column.GetLastIndex(), sheet.GetDocument());

			if (span > 0)
				writer.WriteAttributeString(Module.Decode("", 1), Module.Decode("", 1), null, span.ToString());

			writer.WriteAttributeString(Module.Decode("", 1), Module.Decode("", 1), null, Module.Decode("", 1));

			if (width != sheet.GetDefaultColumnWidth())
			{
				width = (float)UnitConversion.Instance.ConvertUnits(width, MeasureUnit.Pixels, MeasureUnit.Point);
				writer.WriteAttributeString(Module.Decode("", 1), Module.Decode("", 1), null, XmlConvert.ToString(width));
			}

			writer.WriteEndElement();
		}
	}

	/// <summary>
	/// Writes a comment element with its author (only when non-empty) and a visible flag, then a
	/// nested data element. Its rich text is written only when the text is non-empty. The comment's
	/// content must be a RichTextDocument or the cast throws InvalidCastException.
	/// </summary>
	void WriteComment(XmlWriter writer, ISheetItem comment, NodeCollection4 fonts, IVisualElement font)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 10));
		if (comment == null)
			throw new ArgumentNullException(Module.Decode("", 10));
		if (fonts == null)
			throw new ArgumentNullException(Module.Decode("", 10));

		writer.WriteStartElement(Module.Decode("", 10), Module.Decode("", 10), null);
		string author = comment.Label();
		string text = comment.GetText();

		if (author.Length != 0)
			writer.WriteAttributeString(Module.Decode("", 10), Module.Decode("", 10), null, author);

		if (comment.IsVisible())
			writer.WriteAttributeString(Module.Decode("", 10), Module.Decode("", 10), null, Module.Decode("", 10));

		writer.WriteStartElement(Module.Decode("", 10), Module.Decode("", 10), null);
		writer.WriteAttributeString(Module.Decode("", 10), null, null, Module.Decode("", 10));

		if (text.Length != 0)
		{
			SortedIntMap runs = ((RichTextDocument)comment.GetContent()).GetBuffer();
			this.WriteRichText(writer, runs, text, fonts, font);
		}

		writer.WriteEndElement();
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes one condition as a parent element with optional children: the qualifier when Mode()
	/// is Solid, and each of the two texts only when non-empty. It always ends with a style child
	/// whose attribute is the inline string from Format(ICellProperties).
	/// </summary>
	void Write(XmlWriter writer, ICellProperties condition)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 14));
		if (condition == null)
			throw new ArgumentNullException(Module.Decode("", 14));

		writer.WriteStartElement(Module.Decode("", 14), Module.Decode("", 14), null);
		string value1 = condition.CellData();
		string value2 = condition.RawText();

		if (condition.Mode() == LineStyle2.Solid)
		{
			writer.WriteStartElement(Module.Decode("", 14), Module.Decode("", 14), null);
			writer.WriteString(condition.GetQualifier().ToString());
			writer.WriteEndElement();
		}

		if (value1 != null && value1.Length > 0)
		{
			writer.WriteStartElement(Module.Decode("", 14), Module.Decode("", 14), null);
			writer.WriteString(value1);
			writer.WriteEndElement();
		}

		if (value2 != null && value2.Length > 0)
		{
			writer.WriteStartElement(Module.Decode("", 14), Module.Decode("", 14), null);
			writer.WriteString(value2);
			writer.WriteEndElement();
		}

		writer.WriteStartElement(Module.Decode("", 14), Module.Decode("", 14), null);
		writer.WriteAttributeString(Module.Decode("", 14), Module.Decode("", 14), null, this.Format(condition));
		writer.WriteEndElement();
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes each condition in list order, with no wrapper element of its own.
	/// </summary>
	void Write(XmlWriter writer, ElementList conditions)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 17));
		if (conditions == null)
			throw new ArgumentNullException(Module.Decode("", 17));

		for (int i = 0, count = conditions.Count; i < count; i++)
		{
			ICellProperties condition = conditions.GetItem(i);
			this.Write(writer, condition);
		}
	}

	/// <summary>
	/// For each entry, writes an outer element holding a range child and then the entry's own
	/// conditions. The entry is used directly as the ElementList of those conditions.
	/// </summary>
	void Write(XmlWriter writer, KeyedItemList formats)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 18));
		if (formats == null)
			throw new ArgumentNullException(Module.Decode("", 18));

		for (int i = 0, count = formats.Count; i < count; i++)
		{
			Cursor item = formats.ItemAt(i);
			writer.WriteStartElement(Module.Decode("", 18), Module.Decode("", 18), null);
			writer.WriteStartElement(Module.Decode("", 18), Module.Decode("", 18), null);
			writer.WriteString(item.GetRange());
			writer.WriteEndElement();
			ElementList conditions = item;
			this.Write(writer, conditions);
			writer.WriteEndElement();
		}
	}

	/// <summary>
	/// Writes a cell's content. A non-empty formula, read with invariant number formatting, goes
	/// out as an attribute on the enclosing cell element and nothing else is written. So this must
	/// be called while that element's start tag is still open, before any child element.
	/// </summary>
	void WriteCell(XmlWriter writer, CellStore store, long key)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 18));
		if (store == null)
			throw new ArgumentNullException(Module.Decode("", 18));

		NumberFormatInfo numberFormat = CultureInfo.InvariantCulture.NumberFormat;
		string formula = store.GetFormula(key, true, numberFormat);
		if (formula != null && formula.Length > 0)
		{
			formula = this.Format(formula);
			writer.WriteAttributeString(Module.Decode("", 18), Module.Decode("", 18), null, formula);
			return;
		}

		writer.WriteStartElement(Module.Decode("", 18), Module.Decode("", 18), null);
		ValueKind kind;
		string value = this.GetCellValue(store, key, out kind);
		bool written = false;
		// ValueKind.ToString() is written as the type attribute, so renaming a ValueKind member
		// changes the output.
		writer.WriteAttributeString(Module.Decode("", 18), Module.Decode("", 18), null, kind.ToString());

		// Only non-empty text can have rich runs. A font-run table with entries switches the
		// output from escaped WriteString to raw run markup from WriteRichText.
		if (kind == ValueKind.Text && value.Length != 0)
		{
			Worksheet sheet = store.GetWorksheet();
			CellView view = store.GetView(key);
			SortedIntMap runs = sheet.GetSharedString(key);

			if (view != null && view.OnDisposing())
				writer.WriteAttributeString(Module.Decode("", 18), Module.Decode("", 18), null, Module.Decode("", 18));

			if (runs.Count() != 0)
			{
				writer.WriteAttributeString(Module.Decode("", 18), null, null, Module.Decode("", 18));
				this.WriteRichText(writer, runs, value, sheet.GetDocument().GetFonts(), store.GetFont(key));
				written = true;
			}
		}

		if (!written)
			writer.WriteString(value);

		writer.WriteEndElement();
	}

	/// <summary>
	/// Checks its arguments only; nothing else is written.
	/// </summary>
	void Write(XmlWriter writer, IWorksheetProperties properties)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 10));
		if (properties == null)
			throw new ArgumentNullException(Module.Decode("", 10));
	}

	/// <summary>
	/// Checks its arguments only; nothing else is written.
	/// </summary>
	void Write(XmlWriter writer, NodeCollection3 nodes)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 14));
		if (nodes == null)
			throw new ArgumentNullException(Module.Decode("", 14));
	}

	/// <summary>
	/// Writes the workbook options element. The active-sheet and first-visible-sheet options appear
	/// only when the active sheet's index is above 0, so for the first sheet the element is empty.
	/// </summary>
	void WriteExcelWorkbook(XmlWriter writer, Document2 document)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 11));
		if (document == null)
			throw new ArgumentNullException(Module.Decode("", 11));

		writer.WriteStartElement(Module.Decode("", 11), Module.Decode("", 11), null);
		int activeSheet = document.GetActiveSheet().GetIndex();
		if (activeSheet > 0)
		{
			this.WriteOption(writer, Module.Decode("", 11), Module.Decode("", 11), activeSheet.ToString());
			int firstVisible = document.GetFirstVisibleSheet();
			this.WriteOption(writer, Module.Decode("", 11), Module.Decode("", 11), firstVisible.ToString());
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes a font element. Each attribute is left out at its default: a fixed title text, weight
	/// 10, alignment 0, or the default vertical alignment from Format(IVisualElement). The colour
	/// is always written.
	/// </summary>
	void Write(XmlWriter writer, IVisualElement font)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 17));
		if (font == null)
			throw new ArgumentNullException(Module.Decode("", 17));

		writer.WriteStartElement(Module.Decode("", 17), Module.Decode("", 17), null);

		if (font.Enabled())
			writer.WriteAttributeString(Module.Decode("", 17), Module.Decode("", 17), null, Module.Decode("", 17));

		if (font.Title() != Module.Decode("", 17))
			writer.WriteAttributeString(Module.Decode("", 17), Module.Decode("", 17), null, font.Title());

		writer.WriteAttributeString(Module.Decode("", 17), Module.Decode("", 17), null, this.Format(font.Tint()));

		if (font.Selected())
			writer.WriteAttributeString(Module.Decode("", 17), Module.Decode("", 17), null, Module.Decode("", 17));

		if (font.Expanded())
			writer.WriteAttributeString(Module.Decode("", 17), Module.Decode("", 17), null, Module.Decode("", 17));

		if (font.Pinned())
			writer.WriteAttributeString(Module.Decode("", 17), Module.Decode("", 17), null, Module.Decode("", 17));

		if (font.Weight() != 10d)
			writer.WriteAttributeString(Module.Decode("", 17), Module.Decode("", 17), null, XmlConvert.ToString(font.Weight()));

		if (font.Hidden())
			writer.WriteAttributeString(Module.Decode("", 17), Module.Decode("", 17), null, Module.Decode("", 17));

		if (font.Alignment() != 0)
			writer.WriteAttributeString(Module.Decode("", 17), Module.Decode("", 17), null, font.Alignment().ToString());

		string verticalAlign = this.Format(font);
		if (verticalAlign != Module.Decode("", 17))
			writer.WriteAttributeString(Module.Decode("", 17), Module.Decode("", 17), null, verticalAlign);

		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes the header (isHeader true, margin from Offset, text from Level()) or the footer
	/// (margin from Weight, text from GetFooterText()). It writes nothing when the margin is 0.5
	/// and there is no text, and otherwise always writes the margin.
	/// </summary>
	void WriteHeaderFooter(XmlWriter writer, CellBuilder setup, bool isHeader)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 17));
		if (setup == null)
			throw new ArgumentNullException(Module.Decode("", 17));

		double margin = isHeader ? setup.Offset : setup.Weight;
		bool customMargin = margin != 0.5;
		string text = isHeader ? setup.Level() : setup.GetFooterText();
		bool hasText = text != null && text.Length > 0;

		if (!customMargin && !hasText)
			return;

		string name;
		if (isHeader)
			name = Module.Decode("", 17);
		else
			name = Module.Decode("", 17);

		writer.WriteStartElement(Module.Decode("", 17), name, null);
		writer.WriteAttributeString(Module.Decode("", 17), Module.Decode("", 17), null, XmlConvert.ToString(margin));
		if (hasText)
			writer.WriteAttributeString(Module.Decode("", 17), Module.Decode("", 17), null, text);
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes the interior element; each colour is written only when not automatic, and the pattern
	/// name only when the pattern is non-zero.
	/// </summary>
	void WriteInterior(XmlWriter writer, CellFormat5 format)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 15));
		if (format == null)
			throw new ArgumentNullException(Module.Decode("", 15));

		writer.WriteStartElement(Module.Decode("", 15), Module.Decode("", 15), null);

		if (!format.IsColorAutomatic())
		{
			string color = this.Format(format.BorderColor());
			writer.WriteAttributeString(Module.Decode("", 15), Module.Decode("", 15), null, color);
		}

		if (!format.IsPatternColorAutomatic())
		{
			string patternColor = this.Format(format.ShadowColor());
			writer.WriteAttributeString(Module.Decode("", 15), Module.Decode("", 15), null, patternColor);
		}

		if (format.GetPattern() != 0)
		{
			string pattern = ValueTypeNames[(int)format.GetPattern()];
			writer.WriteAttributeString(Module.Decode("", 15), Module.Decode("", 15), null, pattern);
		}

		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes the layout element. Depth appears only when ShowLegend is false, the orientation only
	/// when it is not Position2.Default, and two fixed flags follow IsVisible and IsEnabled.
	/// </summary>
	void WriteLayout(XmlWriter writer, CellBuilder setup)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 15));
		if (setup == null)
			throw new ArgumentNullException(Module.Decode("", 15));

		Position2 orientation = setup.Pen();
		writer.WriteStartElement(Module.Decode("", 15), Module.Decode("", 15), null);

		if (!setup.ShowLegend)
			writer.WriteAttributeString(Module.Decode("", 15), Module.Decode("", 15), null, setup.Depth.ToString());

		if (orientation != Position2.Default)
			writer.WriteAttributeString(Module.Decode("", 15), Module.Decode("", 15), null, orientation.ToString());

		if (setup.IsVisible)
			writer.WriteAttributeString(Module.Decode("", 15), Module.Decode("", 15), null, Module.Decode("", 15));

		if (setup.IsEnabled)
			writer.WriteAttributeString(Module.Decode("", 15), Module.Decode("", 15), null, Module.Decode("", 15));

		writer.WriteEndElement();
	}

	/// <summary>
	/// Adds a range's extra rows and columns as attributes on the current cell element. A range
	/// covering rows 2..4 and one column gives down 2 and across 0.
	/// </summary>
	void Write(XmlWriter writer, RectangleTable.RectangleEntry merge)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 10));
		if (merge == null)
			throw new ArgumentNullException(Module.Decode("", 10));

		int down = merge.Bottom - merge.Top;
		int across = merge.Right - merge.Left;
		writer.WriteAttributeString(Module.Decode("", 10), Module.Decode("", 10), null, down.ToString());
		writer.WriteAttributeString(Module.Decode("", 10), Module.Decode("", 10), null, across.ToString());
	}

	/// <summary>
	/// Writes one name with its reference, or a fixed fallback when the reference is null or empty.
	/// Any value containing a certain text is replaced wholly by another fixed text, and a hidden
	/// flag is added when IsShown() is false.
	/// </summary>
	void Write(XmlWriter writer, CellFormula name)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 5));
		if (name == null)
			throw new ArgumentNullException(Module.Decode("", 5));

		writer.WriteStartElement(Module.Decode("", 5), Module.Decode("", 5), null);
		writer.WriteAttributeString(Module.Decode("", 5), Module.Decode("", 5), null, name.GetName());

		string reference = name.GetReference();
		string value;
		if (reference != null && reference.Length > 0)
			value = reference;
		else
			value = Module.Decode("", 5);

		if (value.IndexOf(Module.Decode("", 5)) != -1)
			value = Module.Decode("", 5);

		writer.WriteAttributeString(Module.Decode("", 5), Module.Decode("", 5), null, value);

		if (!name.IsShown())
			writer.WriteAttributeString(Module.Decode("", 5), Module.Decode("", 5), null, Module.Decode("", 5));

		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes a names element whenever the collection is non-empty. Only the entries whose
	/// IsLocal() equals local are written inside it: false for the workbook-level call, true for
	/// the sheet-level call.
	/// </summary>
	void WriteNames(XmlWriter writer, IRowSet names, bool local)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 2));
		if (names == null)
			throw new ArgumentNullException(Module.Decode("", 2));

		int count = names.Count;
		if (count == 0)
			return;

		writer.WriteStartElement(Module.Decode("", 2), Module.Decode("", 2), null);
		for (int i = 0; i < count; i++)
		{
			CellFormula name = names.NotifyEntries(i);
			if (name.IsLocal() == local)
				this.Write(writer, name);
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes an element holding the given format text as its single attribute.
	/// </summary>
	void Write(XmlWriter writer, string numberFormat)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 6));
		if (numberFormat == null)
			throw new ArgumentNullException(Module.Decode("", 6));

		writer.WriteStartElement(Module.Decode("", 6), Module.Decode("", 6), null);
		writer.WriteAttributeString(Module.Decode("", 6), Module.Decode("", 6), null, numberFormat);
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes the margins element, leaving out values at their defaults (0.75 for left and right, 1
	/// for top and bottom). Top comes from Scale and bottom from Maximum, and the attributes go out
	/// as left, right, top, bottom.
	/// </summary>
	void WriteMargins(XmlWriter writer, CellBuilder setup)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 12));
		if (setup == null)
			throw new ArgumentNullException(Module.Decode("", 12));

		writer.WriteStartElement(Module.Decode("", 12), Module.Decode("", 12), null);
		double left = setup.Minimum;
		double right = setup.Opacity;
		double bottom = setup.Maximum;
		double top = setup.Scale;

		if (left != 0.75)
			writer.WriteAttributeString(Module.Decode("", 12), Module.Decode("", 12), null, XmlConvert.ToString(left));
		if (right != 0.75)
			writer.WriteAttributeString(Module.Decode("", 12), Module.Decode("", 12), null, XmlConvert.ToString(right));
		if (top != 1d)
			writer.WriteAttributeString(Module.Decode("", 12), Module.Decode("", 12), null, XmlConvert.ToString(top));
		if (bottom != 1d)
			writer.WriteAttributeString(Module.Decode("", 12), Module.Decode("", 12), null, XmlConvert.ToString(bottom));

		writer.WriteEndElement();
	}

	/// <summary>
	/// Wraps header, footer, layout and margins, in that order, in one element.
	/// </summary>
	void WritePageSetup(XmlWriter writer, CellBuilder setup)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 2));
		if (setup == null)
			throw new ArgumentNullException(Module.Decode("", 2));

		writer.WriteStartElement(Module.Decode("", 2), Module.Decode("", 2), null);
		this.WriteHeaderFooter(writer, setup, true);
		this.WriteHeaderFooter(writer, setup, false);
		this.WriteLayout(writer, setup);
		this.WriteMargins(writer, setup);
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes pane-related options: the pane selections (plus one split option when there is more
	/// than one pane), the active pane when non-zero, two options for each non-zero split, and
	/// flags for frozen and split layouts.
	/// </summary>
	void WritePaneOptions(XmlWriter writer, Worksheet sheet)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 2));
		if (sheet == null)
			throw new ArgumentNullException(Module.Decode("", 2));

		IndexBlock split = sheet.GetSizeTable();
		ArrayList panes = sheet.GetPaneSelections();

		if (panes != null)
		{
			if (panes.Count > 1)
				this.WriteOption(writer, Module.Decode("", 2), Module.Decode("", 2), split.GetOffset8().ToString());
			this.WritePanes(writer, panes);
		}

		if (split == null)
			return;

		int horizontal = split.GetOffset2();
		int vertical = split.GetOffset0();

		if (sheet.GetPaneLayout().GetActivePane() != 0)
			this.WriteOption(writer, Module.Decode("", 2), Module.Decode("", 2), sheet.GetPaneLayout().GetActivePane().ToString());

		// Each split direction writes its position and a second offset from the size table as two
		// separate options.
		if (horizontal != 0)
		{
			this.WriteOption(writer, Module.Decode("", 2), Module.Decode("", 2), horizontal.ToString());
			this.WriteOption(writer, Module.Decode("", 2), Module.Decode("", 2), split.GetOffset4().ToString());
		}

		if (vertical != 0)
		{
			this.WriteOption(writer, Module.Decode("", 2), Module.Decode("", 2), vertical.ToString());
			this.WriteOption(writer, Module.Decode("", 2), Module.Decode("", 2), split.GetOffset6().ToString());
		}

		LayoutNode layout = sheet.GetPaneLayout();
		if (layout.IsFrozen())
			this.WriteOption(writer, Module.Decode("", 2), Module.Decode("", 2));
		if (layout.HasSplit())
			this.WriteOption(writer, Module.Decode("", 2), Module.Decode("", 2));
	}

	/// <summary>
	/// Writes print options, leaving out defaults: rotation 1, bin codes above 32767, Letter paper
	/// and scale 100.
	/// </summary>
	void WritePrint(XmlWriter writer, CellBuilder setup)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 16));
		if (setup == null)
			throw new ArgumentNullException(Module.Decode("", 16));

		int paperSize = (int)((PageSetup)setup).GetPaperSize();
		writer.WriteStartElement(Module.Decode("", 16), Module.Decode("", 16), null);

		if (setup.Rotation != 1)
			this.WriteOption(writer, Module.Decode("", 16), Module.Decode("", 16), setup.Rotation.ToString());

		if (setup.GetPaperBinCode() <= 32767)
			this.WriteOption(writer, Module.Decode("", 16), Module.Decode("", 16), setup.GetPaperBinCode().ToString());

		if (((PageSetup)setup).GetPaperSize() != PaperSizeKind.Letter)
			this.WriteOption(writer, Module.Decode("", 16), Module.Decode("", 16), paperSize.ToString());

		// Fit-to-page and scale are exclusive. With fit-to-page on, fit width and height are
		// written unless they are 1, and the scale is never written.
		if (setup.FitsToPage())
		{
			if (setup.GetFitWidth() != 1)
				this.WriteOption(writer, Module.Decode("", 16), Module.Decode("", 16), setup.GetFitWidth().ToString());
			if (setup.GetFitHeight() != 1)
				this.WriteOption(writer, Module.Decode("", 16), Module.Decode("", 16), setup.GetFitHeight().ToString());
		}
		else if (setup.Step != 100)
		{
			this.WriteOption(writer, Module.Decode("", 16), Module.Decode("", 16), setup.Step.ToString());
		}

		if (setup.PrintsGridLines())
			this.WriteOption(writer, Module.Decode("", 16), Module.Decode("", 16));
		if (setup.ShowTitle)
			this.WriteOption(writer, Module.Decode("", 16), Module.Decode("", 16));
		if (setup.IsLinked)
			this.WriteOption(writer, Module.Decode("", 16), Module.Decode("", 16));
		if (setup.IsDraft())
			this.WriteOption(writer, Module.Decode("", 16), Module.Decode("", 16));

		// Non-linear gradients index MarkerNames and non-zero patterns index DataKindNames, so
		// both enums must stay within those three- and four-entry tables.
		if (setup.Gradient != FillMode2.Linear)
			this.WriteOption(writer, Module.Decode("", 16), Module.Decode("", 16), MarkerNames[(int)setup.Gradient]);

		if (setup.Pattern != 0)
			this.WriteOption(writer, Module.Decode("", 16), Module.Decode("", 16), DataKindNames[(int)setup.Pattern]);

		if (setup.GetOrientation() == ProtectionKind.Full)
			this.WriteOption(writer, Module.Decode("", 16), Module.Decode("", 16));

		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes the protection element: one flag when Collapsible() is false and another when
	/// Visible() is true.
	/// </summary>
	void WriteProtection(XmlWriter writer, CellFormat5 format)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 19));
		if (format == null)
			throw new ArgumentNullException(Module.Decode("", 19));

		writer.WriteStartElement(Module.Decode("", 19), Module.Decode("", 19), null);
		if (!format.Collapsible())
			writer.WriteAttributeString(Module.Decode("", 19), Module.Decode("", 19), null, Module.Decode("", 19));
		if (format.Visible())
			writer.WriteAttributeString(Module.Decode("", 19), Module.Decode("", 19), null, Module.Decode("", 19));
		writer.WriteEndElement();
	}

	/// <summary>
	/// Splits the text into font runs from a SortedList of offset to font index. Text before the
	/// first offset uses defaultFont, and each run reaches the next offset or the end. Example:
	/// "Hello world" with {3:1, 6:2} gives "Hel" (default), "lo " (font 1) and "world" (font 2).
	/// The buffer needs at least one entry, and every offset must be within the text length.
	/// </summary>
	void WriteRichText(XmlWriter writer, SortedIntMap buffer, string text, NodeCollection4 fonts, IVisualElement defaultFont)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 5));
		if (buffer == null)
			throw new ArgumentNullException(Module.Decode("", 5));
		if (fonts == null)
			throw new ArgumentNullException(Module.Decode("", 5));
		if (text.Length == 0)
			throw new ArgumentNullException(Module.Decode("", 5));

		SortedList<int, int> runs = buffer.Entries;
		IList<int> fontIndexes = runs.Values;
		IList<int> offsets = runs.Keys;
		int start = offsets[0];
		int length = text.Length;

		if (start != 0)
			this.WriteFontRun(writer, defaultFont, text.Substring(0, start));

		for (int i = 0, count = runs.Count; i < count; i++)
		{
			int fontIndex = fontIndexes[i];
			IVisualElement font = fonts.GetFont(fontIndex);
			// The last run (count - i == 1) runs to the end of the text.
			int end = count - i == 1 ? length : offsets[i + 1];
			this.WriteFontRun(writer, font, text.Substring(start, end - start));
			start = end;
		}
	}

	/// <summary>
	/// Writes the style attribute only when the handle's level is neither 0 nor the document
	/// default, and one hidden flag when the handle is hidden or collapsed.
	/// </summary>
	void WriteRangeAttributes(XmlWriter writer, CellHandle handle, int lastIndex, Document2 document)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 1));
		if (handle == null)
			throw new ArgumentNullException(Module.Decode("", 1));

		int styleIndex = handle.GetLevel();
		if (styleIndex != document.GetDefaultStyleIndex() && styleIndex != 0)
			writer.WriteAttributeString(Module.Decode("", 1), Module.Decode("", 1), null, Module.Decode("", 1) + handle.GetLevel().ToString());

		if (handle.IsHidden() || handle.IsCollapsed())
			writer.WriteAttributeString(Module.Decode("", 1), Module.Decode("", 1), null, Module.Decode("", 1));
	}

	/// <summary>
	/// Writes one element per one-based row that the store holds (the store is zero-based, hence
	/// row - 1), followed by that row's cells.
	/// </summary>
	void WriteRows(XmlWriter writer, Worksheet sheet)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 18));
		if (sheet == null)
			throw new ArgumentNullException(Module.Decode("", 18));

		CellStore store = sheet.GridCoreAccess();
		int lastRow = sheet.GetLastRow();
		for (int row = sheet.GetFirstRow(); row <= lastRow; row++)
		{
			if (!store.HasRow(row - 1))
				continue;

			writer.WriteStartElement(Module.Decode("", 18), Module.Decode("", 18), null);
			writer.WriteAttributeString(Module.Decode("", 18), Module.Decode("", 18), null, row.ToString());
			BinaryTableReader record = store.GetRows().GetItems().GetRecord(row - 1);
			if (record != null)
			{
				// The record's size is divided by 20 for the height attribute: 300 gives 15.
				writer.WriteAttributeString(Module.Decode("", 18), Module.Decode("", 18), null, XmlConvert.ToString(record.GetMaxSize() / 20d));
				writer.WriteAttributeString(Module.Decode("", 18), Module.Decode("", 18), null, Module.Decode("", 18));
				this.WriteRangeAttributes(writer, record, record.GetExtraCount(), sheet.GetDocument());
			}
			this.WriteRowCells(writer, sheet, row);
			writer.WriteEndElement();
		}
	}

	/// <summary>
	/// Builds one run as raw markup. The fixed parts for the enabled font flags go out first, then
	/// a fixed element start with colour, title and size attributes and a closing '&gt;'. Then
	/// comes the text after two Replace steps, then the reversed closing parts. Because WriteRaw
	/// skips the writer's escaping, the Replace steps and SecurityElement.Escape are the only
	/// escaping the run gets. Empty text writes nothing.
	/// </summary>
	void WriteFontRun(XmlWriter writer, IVisualElement font, string text)
	{
		if (writer == null)
			throw new ArgumentNullException();
		if (font == null)
			throw new ArgumentNullException(Module.Decode("", 5));

		if (text.Length == 0)
			return;

		StringBuilder open = this.openA();
		StringBuilder close = this.closeA();

		if (font.Enabled())
			this.unlockedMakeAttrSing(Module.Decode("", 5), Module.Decode("", 5), open, close);
		if (font.Selected())
			this.unlockedMakeAttrSing(Module.Decode("", 5), Module.Decode("", 5), open, close);
		if (font.Alignment() == Direction2.Both2)
			this.unlockedMakeAttrSing(Module.Decode("", 5), Module.Decode("", 5), open, close);
		if (font.Hidden())
			this.unlockedMakeAttrSing(Module.Decode("", 5), Module.Decode("", 5), open, close);
		if (font.Required())
			this.unlockedMakeAttrSing(Module.Decode("", 5), Module.Decode("", 5), open, close);
		if (font.Focused())
			this.unlockedMakeAttrSing(Module.Decode("", 5), Module.Decode("", 5), open, close);

		// The fixed part appended here is closed by the part inserted at the front of close, so it
		// closes before all the flag parts.
		open.Append(Module.Decode("", 5));
		close.Insert(0, Module.Decode("", 5));
		this.unlockedMakeAttr(Module.Decode("", 5), this.Format(font.Tint()), open, close);
		this.unlockedMakeAttr(Module.Decode("", 5), font.Title(), open, close);
		string size = Module.Decode("", 5);
		double weight = font.Weight();
		this.unlockedMakeAttr(size, weight.ToString(), open, close);
		open.Append('>');

		writer.WriteRaw(open.ToString());
		text = text.Replace(Module.Decode("", 5), Module.Decode("", 5));
		text = text.Replace(Module.Decode("", 5), Module.Decode("", 5));
		writer.WriteRaw(text);
		writer.WriteRaw(close.ToString());
	}

	/// <summary>
	/// Writes a selection element for each pane (at most four, or ArgumentOutOfRangeException),
	/// holding the pane number and the active row and column when they are non-zero.
	/// </summary>
	void WritePanes(XmlWriter writer, ArrayList panes)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 1));
		if (panes == null)
			throw new ArgumentNullException(Module.Decode("", 1));

		int count = panes.Count;
		if (count > 4)
			throw new ArgumentOutOfRangeException(Module.Decode("", 1));

		writer.WriteStartElement(Module.Decode("", 1), Module.Decode("", 1), null);
		for (int i = 0; i < count; i++)
		{
			// Each list item must be a ColumnWidth or the cast throws InvalidCastException.
			ColumnWidth pane = (ColumnWidth)panes[i];
			writer.WriteStartElement(Module.Decode("", 1), Module.Decode("", 1), null);
			this.WriteOption(writer, Module.Decode("", 1), Module.Decode("", 1), pane.GetPane().ToString());

			if (pane.GetActiveRow() != 0)
				this.WriteOption(writer, Module.Decode("", 1), Module.Decode("", 1), pane.GetActiveRow().ToString());

			if (pane.GetActiveColumn() != 0)
				this.WriteOption(writer, Module.Decode("", 1), Module.Decode("", 1), pane.GetActiveColumn().ToString());

			writer.WriteEndElement();
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes one style element. Its id is a fixed text for style id 0, or a prefix plus the id. A
	/// name is added only for kind 0 styles without a parent, and a parent reference only for cell
	/// formats whose parent id is non-zero. The child elements follow.
	/// </summary>
	void WriteStyle(XmlWriter writer, CellFormat5 format)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 11));
		if (format == null)
			throw new ArgumentNullException(Module.Decode("", 11));

		writer.WriteStartElement(Module.Decode("", 11), Module.Decode("", 11), null);
		bool hasParent = format.IsCellFormat() && format.GetParentId() != 0;

		string id;
		if (format.GetStyleId() == 0)
			id = Module.Decode("", 11);
		else
			id = Module.Decode("", 11) + format.GetStyleId().ToString();
		writer.WriteAttributeString(Module.Decode("", 11), Module.Decode("", 11), null, id);

		if (format.GetKind() == 0 && !hasParent)
		{
			CellStyle3 style = format.GetDocument().GetStyles().Find(format.GetStyleNameIndex());
			string name = style != null ? style.Name() : null;
			if (name != null && name.Length > 0)
				writer.WriteAttributeString(Module.Decode("", 11), Module.Decode("", 11), null, name);
		}

		if (hasParent)
			writer.WriteAttributeString(Module.Decode("", 11), Module.Decode("", 11), null, Module.Decode("", 11) + format.GetParentId().ToString());

		this.WriteStyleChildren(writer, format);
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes up to six child elements, each gated by its own flag, in a fixed order: font layout,
	/// protection, alignment, label, interior, handle.
	/// </summary>
	void WriteStyleChildren(XmlWriter writer, CellFormat5 format)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 2));
		if (format == null)
			throw new ArgumentNullException(Module.Decode("", 2));

		format.GetSelection();

		if (format.Focused())
			this.Write(writer, format.Layout());
		if (format.Selectable())
			this.WriteProtection(writer, format);
		if (format.Enabled())
			this.WriteAlignment(writer, format);
		if (format.Expanded())
			this.Write(writer, format.Label());
		if (format.Checked())
			this.WriteInterior(writer, format);
		if (format.Locked())
			this.Write(writer, format.Handle());
	}

	/// <summary>
	/// Writes the styles element. Cell formats whose parent id is greater than their own style id
	/// are added to deferred and written after all the others. deferred already holds the range
	/// formats from CollectFormats, so those also come last.
	/// </summary>
	void WriteStyles(XmlWriter writer, VertexList styles, List<CellFormat5> deferred)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 16));
		if (styles == null)
			throw new ArgumentNullException(Module.Decode("", 16));

		writer.WriteStartElement(Module.Decode("", 16), Module.Decode("", 16), null);
		for (int i = 0, count = styles.Count; i < count; i++)
		{
			CellFormat5 format = styles.GetAt(i);
			int parentId = format.GetParentId();
			if (format.IsCellFormat() && parentId > format.GetStyleId())
				deferred.Add(format);
			else
				this.WriteStyle(writer, format);
		}

		if (deferred.Count > 0)
			this.WriteDeferredStyles(writer, deferred);

		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes the table element. The default row height is left out at 12.75 and the default column
	/// width, converted to points, at 48. Columns are written before rows.
	/// </summary>
	void WriteTable(XmlWriter writer, Worksheet sheet)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 4));
		if (sheet == null)
			throw new ArgumentNullException(Module.Decode("", 4));

		writer.WriteStartElement(Module.Decode("", 4), Module.Decode("", 4), null);

		if (sheet.GetDefaultRowHeight() != 12.75)
			writer.WriteAttributeString(Module.Decode("", 4), Module.Decode("", 4), null, XmlConvert.ToString(sheet.GetDefaultRowHeight()));

		float width = (float)UnitConversion.Instance.ConvertUnits(sheet.ScaleToInt(sheet.GetDefaultColumnWidth()), MeasureUnit.Pixels, MeasureUnit.Point);
		if (width != 48d)
			writer.WriteAttributeString(Module.Decode("", 4), Module.Decode("", 4), null, XmlConvert.ToString(width));

		this.WriteColumns(writer, sheet);
		this.WriteRows(writer, sheet);
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes the gridline and heading options when they are hidden and a flag for right-to-left
	/// layout. Nothing is written when the sheet has no layout.
	/// </summary>
	void WriteDisplayOptions(XmlWriter writer, Worksheet sheet)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 7));
		if (sheet == null)
			throw new ArgumentNullException(Module.Decode("", 7));

		LayoutNode layout = sheet.GetPaneLayout();
		if (layout == null)
			return;

		if (!layout.ShowsGridLines())
			this.WriteOption(writer, Module.Decode("", 7), Module.Decode("", 7));
		if (!layout.ShowsHeadings())
			this.WriteOption(writer, Module.Decode("", 7), Module.Decode("", 7));
		if (layout.IsRightToLeft())
			this.WriteOption(writer, Module.Decode("", 7), Module.Decode("", 7));
	}

	/// <summary>
	/// Writes the root element and its attributes, then the parts in an order the shared state
	/// needs. CollectFormats assigns ids first, then come the styles that use those ids, workbook
	/// options, workbook-level names, and the worksheets whose cells look the ids up in hash. Range
	/// formats are collected but not written when the document has no styles.
	/// </summary>
	void WriteWorkbook(XmlWriter writer, Document2 document)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 1));
		if (document == null)
			throw new ArgumentNullException(Module.Decode("", 1));

		// Clearing here and again at the end keeps ids and keys from an earlier document out of
		// this one, and stops Hashtable.Add in CollectFormats from throwing on keys that repeat
		// across documents.
		this.hash.Clear();
		writer.WriteStartElement(Module.Decode("", 1), null);
		writer.WriteAttributeString(Module.Decode("", 1), null, null, Module.Decode("", 1));
		writer.WriteAttributeString(Module.Decode("", 1), Module.Decode("", 1), null, Module.Decode("", 1));
		writer.WriteAttributeString(Module.Decode("", 1), Module.Decode("", 1), null, Module.Decode("", 1));
		writer.WriteAttributeString(Module.Decode("", 1), Module.Decode("", 1), null, Module.Decode("", 1));
		writer.WriteAttributeString(Module.Decode("", 1), Module.Decode("", 1), null, Module.Decode("", 1));

		List<CellFormat5> formats = this.CollectFormats(document.GetWorksheets());
		if (document.GetStyles().Count > 0)
			this.WriteStyles(writer, document.GetStyleList(), formats);

		this.WriteExcelWorkbook(writer, document);
		this.WriteNames(writer, (IRowSet)document.GetNames(), false);
		this.WriteWorksheets(writer, document.GetWorksheets());
		this.hash.Clear();
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes one worksheet: name, protected flag, sheet-level names, the table, then validations
	/// and conditional formats when non-empty, and finally the sheet options.
	/// </summary>
	void WriteWorksheet(XmlWriter writer, Worksheet sheet)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 10));
		if (sheet == null)
			throw new ArgumentNullException(Module.Decode("", 10));

		writer.WriteStartElement(Module.Decode("", 10), Module.Decode("", 10), null);
		writer.WriteAttributeString(Module.Decode("", 10), Module.Decode("", 10), null, sheet.GetName());

		if (sheet.IsProtected())
			writer.WriteAttributeString(Module.Decode("", 10), Module.Decode("", 10), null, Module.Decode("", 10));

		DataBinding validations = sheet.DataBinding();
		KeyedItemList conditionalFormats = sheet.GetSortState();
		IRowSet names = sheet.GetThemeColors();

		if (names.Count > 0)
			this.WriteNames(writer, names, true);

		this.WriteTable(writer, sheet);

		if (validations.Count > 0)
			this.Write(writer, validations);

		if (conditionalFormats.Count > 0)
			this.Write(writer, conditionalFormats);

		this.WriteSheetOptions(writer, sheet);
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes the sheet options element. Visibility 0, tab colour -1 and zoom 100 are defaults and
	/// are left out. Print options are written only when Thumbnail() is false.
	/// </summary>
	void WriteSheetOptions(XmlWriter writer, Worksheet sheet)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 12));
		if (sheet == null)
			throw new ArgumentNullException(Module.Decode("", 12));

		writer.WriteStartElement(Module.Decode("", 12), Module.Decode("", 12), null);

		if (((SheetBase)sheet).GetVisibility() != 0)
		{
			int visibility = (int)((SheetBase)sheet).GetVisibility();
			// Non-zero visibility indexes OrientationNames, so it must be 1 or 2.
			this.WriteOption(writer, Module.Decode("", 12), Module.Decode("", 12), OrientationNames[visibility]);
		}

		this.WriteDisplayOptions(writer, sheet);
		CellBuilder setup = sheet.GetClipperAccess();

		if (setup.FitsToPage())
			this.WriteOption(writer, Module.Decode("", 12), Module.Decode("", 12));

		int tabColor = (int)sheet.GetTabColorIndex();
		if (tabColor != -1)
			this.WriteOption(writer, Module.Decode("", 12), Module.Decode("", 12), tabColor.ToString());

		if (sheet.GetZoom() != 100)
			this.WriteOption(writer, Module.Decode("", 12), Module.Decode("", 12), sheet.GetZoom().ToString());

		this.WritePageSetup(writer, setup);
		this.WritePaneOptions(writer, sheet);

		if (!setup.Thumbnail())
			this.WritePrint(writer, setup);

		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes each sheet in collection order.
	/// </summary>
	void WriteWorksheets(XmlWriter writer, NodeCollection2 sheets)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 19));
		if (sheets == null)
			throw new ArgumentNullException(Module.Decode("", 19));

		for (int i = 0, count = sheets.Count; i < count; i++)
		{
			this.WriteWorksheet(writer, sheets.GetAt(i));
		}
	}

	/// <summary>
	/// Returns the formula unchanged unless it contains a certain text, in which case a fixed text
	/// replaces it. Null or empty input throws ArgumentNullException.
	/// </summary>
	string Format(string formula)
	{
		if (formula == null || formula.Length == 0)
			throw new ArgumentNullException(Module.Decode("", 12));

		if (formula.IndexOf(Module.Decode("", 12)) != -1)
			return Module.Decode("", 12);
		return formula;
	}

	/// <summary>
	/// Writes an option element with no text content.
	/// </summary>
	void WriteOption(XmlWriter writer, string prefix, string name)
	{
		this.WriteOption(writer, prefix, name, null);
	}

	/// <summary>
	/// Writes a prefixed option element, adding text only when value is not null. An empty string
	/// value still produces an element with empty content.
	/// </summary>
	void WriteOption(XmlWriter writer, string prefix, string name, string value)
	{
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 4));
		if (name == null || name.Length == 0)
			throw new ArgumentNullException(Module.Decode("", 4));
		if (prefix == null || prefix.Length == 0)
			throw new ArgumentNullException(Module.Decode("", 4));

		writer.WriteStartElement(prefix, name, null);
		if (value != null)
			writer.WriteString(value);
		writer.WriteEndElement();
	}

	/// <summary>
	/// Fills the per-instance name tables used by Write(TypedValue), FormatBorder and
	/// Format(ICellProperties); their lengths set the valid index ranges of the enums that index
	/// them.
	/// </summary>
	public DocumentXmlWriter()
	{
		attrArraySSN = new string[] { "",
			Module.Decode("", 16), Module.Decode("", 16), Module.Decode("", 16),
			Module.Decode("", 16), Module.Decode("", 16), Module.Decode("", 16) };

		attrArrayXlns = new string[] {
			Module.Decode("", 16), Module.Decode("", 16), Module.Decode("", 16), Module.Decode("", 16),
			Module.Decode("", 16), Module.Decode("", 16), Module.Decode("", 16), Module.Decode("", 16),
			Module.Decode("", 16), Module.Decode("", 16), Module.Decode("", 16), Module.Decode("", 16),
			Module.Decode("", 16), Module.Decode("", 16) };

		styleNames = new string[] {
			Module.Decode("", 16), Module.Decode("", 16), Module.Decode("", 16), Module.Decode("", 16),
			Module.Decode("", 16), Module.Decode("", 16), Module.Decode("", 16), Module.Decode("", 16),
			Module.Decode("", 16), Module.Decode("", 16), Module.Decode("", 16), Module.Decode("", 16),
			Module.Decode("", 16), Module.Decode("", 16), Module.Decode("", 16), Module.Decode("", 16),
			Module.Decode("", 16), Module.Decode("", 16), Module.Decode("", 16) };
	}

	/// <summary>
	/// Fills the static name tables once per type, before first use.
	/// </summary>
	static DocumentXmlWriter()
	{
		LayerNames = new string[] {
			Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18),
			Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18),
			Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18),
			Module.Decode("", 18), Module.Decode("", 18) };

		AxisNames = new string[] {
			"", "", "", "", "", Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18),
			Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18) };

		ValueTypeNames = new string[] {
			Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18),
			Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18),
			Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18),
			Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18),
			Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18) };

		DataKindNames = new string[] {
			Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18) };

		MarkerNames = new string[] {
			Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18) };

		OrientationNames = new string[] {
			Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18) };
	}

	/// <summary>
	/// Singleton table that maps five fixed texts to the five ValueKind members through the
	/// inherited entries collection; only Instance can be used, since the constructor is private.
	/// </summary>
	internal class EnumLookupRegistry : ValueRegistry
	{
		private EnumLookupRegistry()
		{
			entries.Add(Module.Decode("", 16), ValueKind.Boolean);
			entries.Add(Module.Decode("", 16), ValueKind.DateTime);
			entries.Add(Module.Decode("", 16), ValueKind.Raw);
			entries.Add(Module.Decode("", 16), ValueKind.Number);
			entries.Add(Module.Decode("", 16), ValueKind.Text);
		}

		internal static EnumLookupRegistry Instance = new EnumLookupRegistry();
	}

	/// <summary>
	/// The kind of a cell value as GetCellValue reports it; WriteCell writes the member name, not
	/// the number.
	/// </summary>
	internal enum ValueKind
	{
		Number = 0,
		DateTime = 1,
		Boolean = 2,
		Text = 3,
		Raw = 4,
	}
}

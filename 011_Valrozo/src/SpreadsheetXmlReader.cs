/*
 * Reads a spreadsheet XML stream into a Document2 workbook, turning style elements into
 * CellFormat5 entries and cell formulas into grid cells. ReadSpreadsheet skips two leading nodes
 * and hands the reader to ReadContainerElement. ResolveStyle builds a format from a base entry,
 * and BindStyle canonicalizes it and records its list index in nameToIndex under the style name.
 * LookupStyleIndex later reads that map and overwrites the entry with the resolved index.
 * SetCellValue either parses formula text into tokens through cellFactory or, when the text
 * contains '!', stores it as text and records it in formulas.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Xml;

internal partial class SpreadsheetXmlReader : ProxyWrapper {
	private const string MsoApplicationName = "mso-application";
	private const string ExcelSheetProgId = "progid=\"Excel.Sheet\"";
	private const string Html40Namespace = "http://www.w3.org/TR/REC-html40";
	private const string OfficeNamespace = "urn:schemas-microsoft-com:office:office";
	private const string SpreadsheetNamespace = "urn:schemas-microsoft-com:office:spreadsheet";
	private const string ExcelNamespace = "urn:schemas-microsoft-com:office:excel";
	private const string VersionAttribute = "version=\"1.0\"";
	private const string XmlPrefix = "xml";
	private const string DefaultFontName = "Arial";
	private const int ExitState = 10;
	private const string NoneValue = "None";
	private const string BoldTag = "B";
	private const string FontTag = "Font";
	private const string ItalicTag = "I";
	private const string SpanTag = "Span";
	private const string StrikeTag = "S";
	private const string SubTag = "Sub";
	private const string SupTag = "Sup";
	private const string UnderlineTag = "U";
	private const string SubscriptTag = "Subscript";
	private const string SuperscriptTag = "Superscript";
	private ArrayList collectedItems;
	private ExcelReferenceParser cellFactory;
	/// <summary>
	/// Keyed by the value from DocumentXmlWriter.MakeCellKey for the sheet index and linear cell
	/// index, holding the formula text; Hashtable.Add throws if the same cell is recorded twice.
	/// </summary>
	private Hashtable formulas;
	private static Hashtable cache;
	private static Hashtable attributeAliases;
	/// <summary>
	/// Style name to position in the workbook style list, filled by ResolveStyle and BindStyle;
	/// LookupStyleIndex replaces an entry with its resolved index.
	/// </summary>
	private Hashtable nameToIndex;
	private static Hashtable alignments;
	private Document2 sheetContext;

	/// <summary>
	/// Capacities match the entry counts of the cache and alignments tables; both "None" and
	/// "Dash-Dot-Dot-Dash" map to Stage.General, and three underline names map to Step.Bottom.
	/// </summary>
	static SpreadsheetXmlReader() {
		cache = new Hashtable(9);
		attributeAliases = new Hashtable(10);
		alignments = new Hashtable(7);
		cache.Add("None", Stage.General);
		cache.Add("Continuous", Stage.Left);
		cache.Add("Dash", Stage.Center);
		cache.Add("Dot", Stage.Right);
		cache.Add("Dot,Dot,Dash", Stage.Fill);
		cache.Add("Dot,Dot,Dot-Dash", Stage.Justify);
		cache.Add("Dash-Dot-Dash", Stage.CenterAcrossSelection);
		cache.Add("Dash,Dot,Dot,Dash", Stage.Distributed);
		cache.Add("Dash-Dot-Dot-Dash", Stage.General);
		alignments.Add("None", Step.Bottom);
		alignments.Add("Single", Step.Top);
		alignments.Add("Double", Step.Bottom);
		alignments.Add("Accounting-Double", Step.Center);
		alignments.Add("SingleAccounting", Step.Justify);
		alignments.Add("DoubleAccounting", Step.Distributed);
		alignments.Add("Accounting-Single", Step.Bottom);
		attributeAliases.Add(Module.Decode("", 0), Module.Decode("", 0));
		attributeAliases.Add(Module.Decode("", 0), Module.Decode("", 0));
		attributeAliases.Add(Module.Decode("", 0), Module.Decode("", 0));
		attributeAliases.Add(Module.Decode("", 0), Module.Decode("", 0));
		attributeAliases.Add(Module.Decode("", 0), Module.Decode("", 0));
		attributeAliases.Add(Module.Decode("", 0), Module.Decode("", 0));
		attributeAliases.Add(Module.Decode("", 0), Module.Decode("", 0));
		attributeAliases.Add(Module.Decode("", 0), Module.Decode("", 0));
		attributeAliases.Add(Module.Decode("", 0), Module.Decode("", 0));
		attributeAliases.Add(Module.Decode("", 0), Module.Decode("", 0));
		attributeAliases.Add(Module.Decode("", 0), Module.Decode("", 0));
	} // constructor

	/// <summary>
	/// The name, formula and item tables are per instance, while the lookup tables filled in the
	/// static constructor are shared by all readers.
	/// </summary>
	public SpreadsheetXmlReader (OwnerContext context, object target) : base(context, target) {
		collectedItems = new ArrayList();
		formulas = new Hashtable();
		nameToIndex = new Hashtable();
	} // constructor

	/// <summary>
	/// Only when name differs from the Module.Decode("", 10) string is the format canonicalized in
	/// the list, which may return a different instance, and its index recorded; a repeated name
	/// makes Hashtable.Add throw. Formats whose kind is not 0 stop there. Otherwise, if parentName
	/// is not yet a named style, a new Style record pointing at this format's index is created and
	/// added; if it exists, the format is linked to the parent's entry and the parent's presenter
	/// is bound.
	/// </summary>
	private void BindStyle (Document2 document, VertexList styles, CellFormat5 style, string name, string parentName) {
		ComponentCollection namedStyles;
		CellStyle3 parentStyle;
		CellFormat5 parentFormat;
		FlagSet record;
		CellStyle3 created;

		if (document == null) throw new ArgumentNullException();
		if (style == null) throw new ArgumentNullException();
		if (styles == null) throw new ArgumentNullException();
		if (name != Module.Decode("", 10)) {
			style = styles.Canonicalize(style);
			nameToIndex.Add(name, style.GetIndex());
		}
		if ((int) style.GetKind() != 0) return;
		namedStyles = document.GetNamedStyles();
		if (!namedStyles.Contains(parentName)) {
			record = (FlagSet) RecordFactory2.Create(RecordKind2.Style);
			record.SetIndex((ushort) style.GetIndex());
			record.SetName(parentName);
			created = this.GetOwner2().CreateStyle(document, record);
			namedStyles.Add((CellView) created);
			return;
		}
		parentStyle = (CellStyle3) namedStyles.GetByName(parentName);
		parentFormat = styles.GetAt(parentStyle.Index());
		style.SetParent(parentFormat);
		((ItemEditor) namedStyles.GetByName(parentName)).BindPresenter();
	} // BindStyle

	public void ReadSpreadsheet (XmlReader input, Document2 output) {
		// Moves past the two header nodes.
		if (!input.EOF) input.Read();
		// Each Read is guarded by EOF so a truncated input reaches ReadContainerElement without
		// throwing here.
		if (!input.EOF) input.Read();
		this.ReadContainerElement(input, output);
	} // ReadSpreadsheet

	/// <summary>
	/// A value without '#' is taken as a known color name; otherwise the hex digits after '#'
	/// become an ARGB integer, so "#FF0000" gives 0x00FF0000, whose alpha byte is 0. Non-hex text
	/// makes int.Parse throw FormatException.
	/// </summary>
	private Color ParseColor (string value) {
		int length;
		
		if (value == null) throw new ArgumentNullException();
		if (value.Length == 0) throw new ArgumentNullException();
		length = value.IndexOf('#');
		if (length == -1) return Color.FromName(value);
		value = value.Substring(length + 1);
		return Color.FromArgb(int.Parse(value, System.Globalization.NumberStyles.HexNumber));
	} // ParseColor

	/// <summary>
	/// Three cases pick the base: with a parent, a clone of the parent's format linked to its
	/// index; with only a name, a clone of entry 0 parented to the document's default style; with
	/// neither, an unparented Copy(false) of entry 0. A parent missing from nameToIndex unboxes
	/// null and throws NullReferenceException.
	/// </summary>
	private CellFormat5 ResolveStyle (VertexList styles, string id, string name, string parent) {
		CellFormat5 defRow;
		CellFormat5 newRow;
		int rowIndex;
		
		if (id == null) throw new XlsEngineFailure();
		// The pair matching the Module.Decode("", 8) string for both id and name maps to the
		// default entry and returns entry 0 directly, without a clone.
		if (id == Module.Decode("", 8) && name == Module.Decode("", 8)) {
			nameToIndex.Add(Module.Decode("", 8), styles.GetDefault().GetPosition());
			return styles.GetAt(0);
		}
		if (parent != null) {
			rowIndex = (int) nameToIndex[parent];
			newRow = styles.GetAt(rowIndex);
			defRow = (CellFormat5) newRow.Clone();
			defRow.SetParentIndex(rowIndex);
		} else if (name != null) {
			defRow = (CellFormat5) styles.GetAt(0).Clone();
			defRow.SetParentIndex(defRow.GetDocument().GetDefaultStyleIndex());
		} else {
			defRow = styles.GetAt(0).Copy(false);
		}
		// Unnamed styles and the name matching the Module.Decode("", 8) string count as built-in;
		// any other name is custom.
		if (name == null || name == Module.Decode("", 8)) {
			defRow.SetKind(BoolTarget.Kind.BuiltIn);
		} else {
			defRow.SetKind(BoolTarget.Kind.Custom);
		}
		return defRow;
	} // ResolveStyle

	private BorderStyle ParseEnumValue (string value, string defValue) {
		int	index;
		
		if (value == null) throw new ArgumentNullException();
		if (value.Length == 0) throw new ArgumentNullException();
		if (defValue == null) throw new ArgumentNullException();
		if (defValue.Length == 0) throw new ArgumentNullException();
		// Unless defValue equals the same Module.Decode("", 11) string that joins the parts, value
		// is prefixed with defValue and that joiner before the lookup.
		if (defValue != Module.Decode("", 11)) {
			value = defValue + Module.Decode("", 11) + value;
		}
		index = Array.IndexOf(DocumentXmlWriter.LayerNames, value);
		// Position 0 of LayerNames is treated like a miss, so both 0 and -1 yield
		// BorderStyle.Empty.
		if (index > 0) return (BorderStyle) index;
		return BorderStyle.Empty;
	} // ParseEnumValue

	private int LookupStyleIndex (Worksheet sheet, string name) {
		CellFormat5 col;
		int index;
		
		if (name == null) throw new ArgumentNullException();
		if (name.Length == 0) throw new ArgumentNullException();
		if (sheet == null) throw new ArgumentNullException();
		// A name absent from nameToIndex unboxes null and throws NullReferenceException.
		col = sheet.GetWorkbook().GetStyles().GetAt((int) nameToIndex[name]);
		index = col.Resolve().GetIndex();
		// Writing the resolved index back means a later call for the same name starts from the
		// resolved entry instead of the original one.
		nameToIndex[name] = index;
		return index;
	} // LookupStyleIndex

	private void SetCellValue (Worksheet sheet, int y, int x, string formula, int fppo) {
		CellStore store;
		long key;
		CellBuffer cell;
		
		if (sheet == null) throw new ArgumentNullException();
		if (formula == null) throw new ArgumentNullException();
		if (formula.Length == 0) throw new ArgumentNullException();
		store = sheet.GridCoreAccess();
		// Without a '!' the formula is parsed into tokens and stored as a record. The record holds
		// row and column one less than the y and x passed to the store.
		if (formula.IndexOf('!') == -1) {
			cell = (CellBuffer) RecordFactory2.Create(RecordKind2.Merged);
			formula = InteropHelpers.TrimFirstCharacter(formula);
			cell.SetTokens(cellFactory.Parse(formula, sheet, (Hashtable) null, y - 1, x - 1, true));
			((DataRecordBase) cell).LeftValue(y - 1);
			((DataRecordBase) cell).RightValue(x - 1);
			((DataRecordBase) cell).ShortValue((ushort) fppo);
			store.SetCell(y, x, (CellAddress) cell);
		} else {
			// Text containing '!' is handed to the grid as text, parsed with invariant number
			// formatting, and also remembered in formulas under the cell's key.
			store.SetFormula(y, x, formula, fppo, true, false, System.Globalization.NumberFormatInfo.InvariantInfo);
			key = DocumentXmlWriter.MakeCellKey(sheet.GetSheetIndex(), CellRange2.ToLinearIndex(x, y));
			formulas.Add(key, formula);
		}
	} // SetCellValue

	private void ReadAlignmentElement (XmlReader input, Worksheet sheet) {
		string name;
		int index;
		
		if (input == null) throw new ArgumentNullException();
		if (sheet == null) throw new ArgumentNullException();
		// ReadElementContentAsString consumes the whole element, leaving the reader on the
		// following node.
		name = input.ReadElementContentAsString();
		index = Array.IndexOf(DocumentXmlWriter.OrientationNames, name);
		// The text must exactly match an entry of OrientationNames; its position becomes the
		// EntryFlag value.
		if (index < 0) {
			throw new XmlException();
		}
		((SheetBase) sheet).SetOrientation((EntryFlag) index);
	} // ReadAlignmentElement

	private void ReadStyleAttributes (XmlReader input, CellFormat5 column) {
		int defIndex;

		if (input == null) throw new ArgumentNullException();
		if (column == null) throw new ArgumentNullException();
		if (input.AttributeCount == 0) return;
		if (input.MoveToAttribute(Module.Decode("", 15), Module.Decode("", 15))) {
			defIndex = XmlConvert.ToInt32(input.Value);
			// Negative values are mapped above 90, so -30 becomes 90 - (-30) = 120, while 0 and
			// above pass through unchanged.
			if (defIndex >= 0) column.Order(defIndex);
			else column.Order(90 - defIndex);
		}
		if (input.MoveToAttribute(Module.Decode("", 15), Module.Decode("", 15))) {
			column.Hidden(XmlConvert.ToBoolean(input.Value));
		}
		if (input.MoveToAttribute(Module.Decode("", 15), Module.Decode("", 15))) {
			column.Priority(XmlConvert.ToInt32(input.Value));
		}
		if (input.MoveToAttribute(Module.Decode("", 15), Module.Decode("", 15))) {
			column.Anchor((SaveFlags) KqRegistrar.Instance.Parse(input.Value));
		}
		if (input.MoveToAttribute(Module.Decode("", 15), Module.Decode("", 15))) {
			column.Pinned(XmlConvert.ToBoolean(input.Value));
		}
		if (input.MoveToAttribute(Module.Decode("", 15), Module.Decode("", 15))) {
			// A true value overrides any order set above with 255; false leaves it as it was.
			if (XmlConvert.ToBoolean(input.Value)) column.Order(255);
		}
		if (input.MoveToAttribute(Module.Decode("", 15), Module.Decode("", 15))) {
			// A value missing from the table gives null, and unboxing it to Stage throws
			// NullReferenceException; the same holds for the Step lookup below.
			column.Dock((Stage) cache[input.Value]);
		}
		if (input.MoveToAttribute(Module.Decode("", 15), Module.Decode("", 15))) {
			column.Mode((Step) alignments[input.Value]);
		}
		// Returns the reader from the last attribute to the element so the caller continues from
		// the element node.
		input.MoveToElement();
		// Only formats of kind 0 are marked disabled; other kinds keep their enabled state.
		if ((int) column.GetKind() != 0) return;
		column.Enabled(false);
	} // ReadStyleAttributes
}

/*
 * Builds a spreadsheet stylesheet in a fixed order. Number formats, fonts, solid fills and borders
 * are made by small static helpers and appended first. Then come cell formats that refer to fonts,
 * fills, borders and number formats by integer id, one base style format, and last the cell
 * styles, which refer to cell format ids. All these links are plain numbers, so the order of every
 * array matters: inserting or removing an entry shifts what later ids land on. A shared instance
 * is created once by the static constructor, but BuildStylesheet keeps no state and returns a new
 * stylesheet on each call.
 */
using Valrozo.Documents.Spreadsheets;

internal class StylesheetBuilder {
    /// <summary>
    /// Each call creates and fills a fresh Stylesheet2, so two calls never share tables. The tables
    /// are appended in the order number formats, fonts, fills, borders, cell formats, style format,
    /// cell styles. The cell formats are built after the stylesheet exists because each one
    /// receives a reference to it.
    /// </summary>
    public Stylesheet2 BuildStylesheet() {
      Stylesheet2 stylesheet = new Stylesheet2();

      // Explicit ids 5 to 8 and 41 to 44 are stored with their format codes. Only 41 to 44 are
      // referenced by the cell formats below, at cell format positions 42 to 45.
      NumberingFormat[] numberingFormats = new NumberingFormat[] {
        CreateNumberingFormat(5, "\"$\"#,##0_);\\(\"$\"#,##0\\)"),
        CreateNumberingFormat(6, "\"$\"#,##0_);[Red]\\(\"$\"#,##0\\)"),
        CreateNumberingFormat(7, "\"$\"#,##0.00_);\\(\"$\"#,##0.00\\)"),
        CreateNumberingFormat(8, "\"$\"#,##0.00_);[Red]\\(\"$\"#,##0.00\\)"),
        CreateNumberingFormat(41, "_(* #,##0_);_(* \\(#,##0\\);_(* \"-\"_);_(@_)"),
        CreateNumberingFormat(42, "_(\"$\"* #,##0_);_(\"$\"* \\(#,##0\\);_(\"$\"* \"-\"_);_(@_)"),
        CreateNumberingFormat(43, "_(* #,##0.00_);_(* \\(#,##0.00\\);_(* \"-\"??_);_(@_)"),
        CreateNumberingFormat(44, "_(\"$\"* #,##0.00_);_(\"$\"* \\(#,##0.00\\);_(\"$\"* \"-\"??_);_(@_)")
      };
      // Appended in array order through d(); the ids come from the NumberingFormat objects, not
      // from their positions.
      foreach (NumberingFormat numberingFormat in numberingFormats)
        stylesheet.d().Add(numberingFormat);

      // The font positions 0 to 20 are the values passed as fontId to CreateCellFormat, whose
      // highest fontId is 20. Positions 0 to 4 hold identical 11pt regular Calibri entries, so a
      // format naming any of them gets the same look. Moving an entry changes the font of every
      // cell format that uses its position.
      Font[] fonts = new Font[] {
        CreateFont(11.0, false, false, 0L, "Calibri"),
        CreateFont(11.0, false, false, 0L, "Calibri"),
        CreateFont(11.0, false, false, 0L, "Calibri"),
        CreateFont(11.0, false, false, 0L, "Calibri"),
        CreateFont(11.0, false, false, 0L, "Calibri"),
        CreateFont(18.0, true, false, 13158L, "Cambria"),
        CreateFont(15.0, true, false, 13158L, "Calibri"),
        CreateFont(13.0, true, false, 13158L, "Calibri"),
        CreateFont(11.0, true, false, 13158L, "Calibri"),
        CreateFont(11.0, false, false, 32768L, "Calibri"),
        CreateFont(11.0, false, false, 8388736L, "Calibri"),
        CreateFont(11.0, false, false, 10040064L, "Calibri"),
        CreateFont(11.0, false, false, 3355545L, "Calibri"),
        CreateFont(11.0, true, false, 3355443L, "Calibri"),
        CreateFont(11.0, true, false, 16750848L, "Calibri"),
        CreateFont(11.0, false, false, 16750848L, "Calibri"),
        CreateFont(11.0, true, false, 16777215L, "Calibri"),
        CreateFont(11.0, false, false, 16711680L, "Calibri"),
        CreateFont(11.0, false, true, 8421504L, "Calibri"),
        CreateFont(11.0, true, false, 0L, "Calibri"),
        CreateFont(11.0, false, false, 16777215L, "Calibri")
      };
      // Appended in array order through n(), keeping each font at its array position.
      foreach (Font font in fonts)
        stylesheet.n().Add(font);

      // Solid fills at positions 0 to 21, matching the fillId values 0 to 21 passed below. A cell
      // format that passes null for fillId leaves FillId unset rather than pointing at position 0,
      // which is the first solid fill here.
      Fill[] fills = new Fill[] {
        CreateSolidFill(13421823L),
        CreateSolidFill(16751052L),
        CreateSolidFill(13434828L),
        CreateSolidFill(13408767L),
        CreateSolidFill(13434879L),
        CreateSolidFill(16764057L),
        CreateSolidFill(10079487L),
        CreateSolidFill(16744576L),
        CreateSolidFill(65280L),
        CreateSolidFill(16763904L),
        CreateSolidFill(26316L),
        CreateSolidFill(8388736L),
        CreateSolidFill(3394764L),
        CreateSolidFill(16750848L),
        CreateSolidFill(3355545L),
        CreateSolidFill(16711680L),
        CreateSolidFill(3381606L),
        CreateSolidFill(16737792L),
        CreateSolidFill(12632256L),
        CreateSolidFill(9868950L),
        CreateSolidFill(16777113L),
        CreateSolidFill(16777164L)
      };
      // Appended in array order through m().
      foreach (Fill fill in fills)
        stylesheet.m().Add(fill);

      // Position 0 is a CellBorder with no sides set, and borderId 0 is what most cell formats
      // pass. Positions 1 to 9 are the borderId values 1 to 9 used by the styled formats. Some
      // entries set only a bottom side, or a top and bottom pair, instead of a full box.
      CellBorder[] borders = new CellBorder[] {
        new CellBorder(),
        CreateBoxBorder(BorderStyleType.Thin, 8421504L),
        CreateBoxBorder(BorderStyleType.Double, 3355443L),
        new CellBorder { BottomBorder = CreateBorder(BorderStyleType.Thick, 3355545L) },
        new CellBorder { BottomBorder = CreateBorder(BorderStyleType.Thick, 12632256L) },
        new CellBorder { BottomBorder = CreateBorder(BorderStyleType.Medium, 26316L) },
        new CellBorder { BottomBorder = CreateBorder(BorderStyleType.Double, 16750848L) },
        CreateBoxBorder(BorderStyleType.Thin, 12632256L),
        CreateBoxBorder(BorderStyleType.Thin, 3355443L),
        new CellBorder {
          TopBorder = CreateBorder(BorderStyleType.Thin, 3355545L),
          BottomBorder = CreateBorder(BorderStyleType.Double, 3355545L)
        }
      };
      // Appended in array order through h().
      foreach (CellBorder border in borders)
        stylesheet.h().Add(border);

      // There are 61 entries at positions 0 to 60, and the cell style FormatId values (0 and 15 to
      // 60) fall within that range. The arguments are numberFormatId, fontId, fillId, borderId and
      // then the applyFont, applyFill and applyBorder flags. For example, position 40, with fontId
      // 14, fill 18, border 1 and all three flags, combines a bold 11pt Calibri font, a solid fill
      // and a thin box border.
      CellFormat[] cellFormats = new CellFormat[] {
        CreateCellFormat(stylesheet, 0, 0, null, 0, false, false, false),
        CreateCellFormat(stylesheet, 0, 1, null, 0, true, false, false),
        CreateCellFormat(stylesheet, 0, 1, null, 0, true, false, false),
        CreateCellFormat(stylesheet, 0, 2, null, 0, true, false, false),
        CreateCellFormat(stylesheet, 0, 2, null, 0, true, false, false),
        CreateCellFormat(stylesheet, 0, 0, null, 0, false, false, false),
        CreateCellFormat(stylesheet, 0, 0, null, 0, false, false, false),
        CreateCellFormat(stylesheet, 0, 0, null, 0, false, false, false),
        CreateCellFormat(stylesheet, 0, 0, null, 0, false, false, false),
        CreateCellFormat(stylesheet, 0, 0, null, 0, false, false, false),
        CreateCellFormat(stylesheet, 0, 0, null, 0, false, false, false),
        CreateCellFormat(stylesheet, 0, 0, null, 0, false, false, false),
        CreateCellFormat(stylesheet, 0, 0, null, 0, false, false, false),
        CreateCellFormat(stylesheet, 0, 0, null, 0, false, false, false),
        CreateCellFormat(stylesheet, 0, 0, null, 0, false, false, false),
        CreateCellFormat(stylesheet, 0, 4, 0, 0, true, false, false),
        CreateCellFormat(stylesheet, 0, 4, 1, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 4, 2, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 4, 3, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 4, 4, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 4, 5, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 4, 6, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 4, 7, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 4, 8, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 4, 3, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 4, 6, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 4, 9, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 20, 10, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 20, 7, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 20, 8, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 20, 11, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 20, 12, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 20, 13, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 20, 14, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 20, 15, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 20, 16, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 20, 11, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 20, 12, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 20, 17, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 10, 1, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 14, 18, 1, true, true, true),
        CreateCellFormat(stylesheet, 0, 16, 19, 2, true, true, true),
        CreateCellFormat(stylesheet, 43, 4, null, 0, true, false, false),
        CreateCellFormat(stylesheet, 41, 4, null, 0, true, false, false),
        CreateCellFormat(stylesheet, 44, 4, null, 0, true, false, false),
        CreateCellFormat(stylesheet, 42, 4, null, 0, true, false, false),
        CreateCellFormat(stylesheet, 0, 18, null, 0, true, false, false),
        CreateCellFormat(stylesheet, 0, 9, 2, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 6, null, 3, true, false, true),
        CreateCellFormat(stylesheet, 0, 7, null, 4, true, false, true),
        CreateCellFormat(stylesheet, 0, 8, null, 5, true, false, true),
        CreateCellFormat(stylesheet, 0, 8, null, 0, true, false, false),
        CreateCellFormat(stylesheet, 0, 12, 5, 1, true, true, true),
        CreateCellFormat(stylesheet, 0, 15, null, 6, true, false, true),
        CreateCellFormat(stylesheet, 0, 11, 20, 0, true, true, false),
        CreateCellFormat(stylesheet, 0, 4, 21, 7, true, true, true),
        CreateCellFormat(stylesheet, 0, 13, 18, 8, true, true, true),
        CreateCellFormat(stylesheet, 9, 4, null, 0, true, false, false),
        CreateCellFormat(stylesheet, 0, 5, null, 0, true, false, false),
        CreateCellFormat(stylesheet, 0, 19, null, 9, true, false, true),
        CreateCellFormat(stylesheet, 0, 17, null, 0, true, false, false)
      };
      // Appended in array order through b(), so a cell format's array position is also its place
      // in that collection.
      foreach (CellFormat cellFormat in cellFormats)
        stylesheet.b().Add(cellFormat);

      // A single base format with every id set to 0 and no apply flags. Unlike CreateCellFormat,
      // it sets no FillId at all.
      CellFormat styleFormat = new CellFormat(0);
      styleFormat.NumberFormatId = new int?(0);
      styleFormat.FontId = new int?(0);
      styleFormat.BorderId = new int?(0);
      styleFormat.FormatId = new int?(0);
      styleFormat.Stylesheet = stylesheet;
      // Added through c(), apart from the 61 cell formats added through b().
      stylesheet.c().Add(styleFormat);

      // Named styles carry a display name and a FormatId. The CreateBuiltinStyle entries carry a
      // built-in id instead and no name. The FormatId values rise from 15 to 60 in array order,
      // with the 0 entry placed in the middle of the list.
      CellStyle[] cellStyles = new CellStyle[] {
        CreateNamedStyle("20% - Accent1", 15u),
        CreateNamedStyle("20% - Accent2", 16u),
        CreateNamedStyle("20% - Accent3", 17u),
        CreateNamedStyle("20% - Accent4", 18u),
        CreateNamedStyle("20% - Accent5", 19u),
        CreateNamedStyle("20% - Accent6", 20u),
        CreateNamedStyle("40% - Accent1", 21u),
        CreateNamedStyle("40% - Accent2", 22u),
        CreateNamedStyle("40% - Accent3", 23u),
        CreateNamedStyle("40% - Accent4", 24u),
        CreateNamedStyle("40% - Accent5", 25u),
        CreateNamedStyle("40% - Accent6", 26u),
        CreateNamedStyle("60% - Accent1", 27u),
        CreateNamedStyle("60% - Accent2", 28u),
        CreateNamedStyle("60% - Accent3", 29u),
        CreateNamedStyle("60% - Accent4", 30u),
        CreateNamedStyle("60% - Accent5", 31u),
        CreateNamedStyle("60% - Accent6", 32u),
        CreateNamedStyle("Accent1", 33u),
        CreateNamedStyle("Accent2", 34u),
        CreateNamedStyle("Accent3", 35u),
        CreateNamedStyle("Accent4", 36u),
        CreateNamedStyle("Accent5", 37u),
        CreateNamedStyle("Accent6", 38u),
        CreateNamedStyle("Bad", 39u),
        CreateNamedStyle("Calculation", 40u),
        CreateNamedStyle("Check Cell", 41u),
        CreateBuiltinStyle(42u, 3u),
        CreateBuiltinStyle(43u, 6u),
        CreateBuiltinStyle(44u, 4u),
        CreateBuiltinStyle(45u, 7u),
        CreateNamedStyle("Explanatory Text", 46u),
        CreateNamedStyle("Good", 47u),
        CreateNamedStyle("Heading 1", 48u),
        CreateNamedStyle("Heading 2", 49u),
        CreateNamedStyle("Heading 3", 50u),
        CreateNamedStyle("Heading 4", 51u),
        CreateNamedStyle("Input", 52u),
        CreateNamedStyle("Linked Cell", 53u),
        CreateNamedStyle("Neutral", 54u),
        CreateBuiltinStyle(0u, 0u),
        CreateNamedStyle("Note", 55u),
        CreateNamedStyle("Output", 56u),
        CreateBuiltinStyle(57u, 5u),
        CreateNamedStyle("Title", 58u),
        CreateNamedStyle("Total", 59u),
        CreateNamedStyle("Warning Text", 60u)
      };
      // Appended in array order through g().
      foreach (CellStyle cellStyle in cellStyles)
        stylesheet.g().Add(cellStyle);

      return stylesheet;
    }

    /// <summary>
    /// Wraps an id and a format code string; neither is checked.
    /// </summary>
    private static NumberingFormat CreateNumberingFormat(int id, string formatCode) {
      NumberingFormat numberingFormat = new NumberingFormat();
      numberingFormat.NumberFormatId = new int?(id);
      numberingFormat.FormatCode = formatCode;
      return numberingFormat;
    }

    /// <summary>
    /// Bold and Italic are assigned only when requested and otherwise stay null, not false. Color
    /// is stored as a numeric value in a Color object. FontFamilyNumbering is always 2, whatever
    /// the name. For example, CreateFont(18.0, true, false, 13158L, "Cambria") sets size 18, Bold
    /// true, Italic left null and color value 13158.
    /// </summary>
    private static Font CreateFont(double size, bool bold, bool italic, long color, string name) {
      Font font = new Font();
      font.FontSize = new double?(size);
      if (bold)
        font.Bold = new bool?(true);
      if (italic)
        font.Italic = new bool?(true);
      Color fontColor = new Color();
      fontColor.Value = new long?(color);
      font.Color = fontColor;
      font.FontName = name;
      font.FontFamilyNumbering = new int?(2);
      return font;
    }

    /// <summary>
    /// Builds a Fill whose PatternFill is Solid, with the given value as the foreground color. No
    /// background color is set.
    /// </summary>
    private static Fill CreateSolidFill(long color) {
      Fill fill = new Fill();
      PatternFill patternFill = new PatternFill();
      patternFill.PatternType = new PatternType?(PatternType.Solid);
      Color foreground = new Color();
      foreground.Value = new long?(color);
      patternFill.ForegroundColor = foreground;
      fill.PatternFill = patternFill;
      return fill;
    }

    /// <summary>
    /// One side of a cell border: a line style plus a numeric color value in a new Color object.
    /// </summary>
    private static Border CreateBorder(BorderStyleType style, long color) {
      Border border = new Border();
      border.Style = new BorderStyleType?(style);
      Color borderColor = new Color();
      borderColor.Value = new long?(color);
      border.Color = borderColor;
      return border;
    }

    /// <summary>
    /// Calls CreateBorder once per side, so the four sides are separate Border objects with equal
    /// settings, and changing one side later leaves the others as they were.
    /// </summary>
    private static CellBorder CreateBoxBorder(BorderStyleType style, long color) {
      CellBorder cellBorder = new CellBorder();
      cellBorder.LeftBorder = CreateBorder(style, color);
      cellBorder.RightBorder = CreateBorder(style, color);
      cellBorder.TopBorder = CreateBorder(style, color);
      cellBorder.BottomBorder = CreateBorder(style, color);
      return cellBorder;
    }

    /// <summary>
    /// Stores the ids as given, without checking them against the table sizes. The Stylesheet
    /// reference ties the format to the stylesheet being built.
    /// </summary>
    private static CellFormat CreateCellFormat(Stylesheet2 stylesheet, int numberFormatId, int fontId, int? fillId, int borderId, bool applyFont, bool applyFill, bool applyBorder) {
      CellFormat cellFormat = new CellFormat(0);
      cellFormat.NumberFormatId = new int?(numberFormatId);
      cellFormat.FontId = new int?(fontId);
      // Null leaves FillId unset. An id of 0 is stored, so passing 0 and passing null give
      // different results.
      if (fillId.HasValue)
        cellFormat.FillId = fillId;
      cellFormat.BorderId = new int?(borderId);
      // Each apply flag is written only when true and otherwise stays null, matching how
      // CreateFont treats Bold and Italic.
      if (applyFont)
        cellFormat.ApplyFont = new bool?(true);
      if (applyFill)
        cellFormat.ApplyFill = new bool?(true);
      if (applyBorder)
        cellFormat.ApplyBorder = new bool?(true);
      cellFormat.Stylesheet = stylesheet;
      return cellFormat;
    }

    /// <summary>
    /// Links a display name to a cell format id. The uint FormatId values in BuildStylesheet stay
    /// within the 61 cell format positions.
    /// </summary>
    private static CellStyle CreateNamedStyle(string name, uint formatId) {
      CellStyle cellStyle = new CellStyle();
      cellStyle.Name = name;
      cellStyle.FormatId = new uint?(formatId);
      return cellStyle;
    }

    /// <summary>
    /// Sets no Name. Identifies the style by BuiltinId and always marks CustomBuiltin as true.
    /// </summary>
    private static CellStyle CreateBuiltinStyle(uint formatId, uint builtinId) {
      CellStyle cellStyle = new CellStyle();
      cellStyle.FormatId = new uint?(formatId);
      cellStyle.BuiltinId = new uint?(builtinId);
      cellStyle.CustomBuiltin = new bool?(true);
      return cellStyle;
    }

    /// <summary>
    /// Runs once, before the first use of the type, so Instance is set before any code reads it.
    /// </summary>
    static StylesheetBuilder() {
      Instance = new StylesheetBuilder();
    }

    public StylesheetBuilder() {
    }

    /// <summary>
    /// A public mutable field that starts with the instance made by the static constructor. The
    /// public constructor still allows other instances, which behave the same because the class
    /// holds no state.
    /// </summary>
    public static StylesheetBuilder Instance;
}

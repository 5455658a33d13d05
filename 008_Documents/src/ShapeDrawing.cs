/*
 * Models drawing shapes, their formatting and their lock and connection settings as property bags,
 * and includes a CSV reader that fills a workbook, tolerance-based double comparisons, and an
 * export context for spreadsheet cells and pictures. A ShapeDrawing holds a ShapeProperties2 (a
 * CommonProperties plus a ShapeLayout), a ShapeFormatting and the related text, extension and
 * picture objects, and it writes itself to XML through AnchorReader. CsvReader turns each line
 * from its StreamReader into a row, using SplitRow to cut the line into cells. SpreadsheetExporter
 * caches the workbook from its WorkbookSource, uses the workbook's shared strings and stylesheet
 * to rewrite cells, and fills in PictureProvider.CreatePicture by looking parts up through
 * Resolver, which must be set first.
 */
using Valrozo.Documents.Spreadsheets;
#region Using Directive

using System ;
using System.IO ;
using System.Xml ;

#endregion//Using Directive

#region ShapeDrawing

/// <summary>
/// Drawing object that joins shape properties, formatting and optional text, extension and picture
/// parts; each part starts as null until a caller assigns it.
/// </summary>
internal class ShapeDrawing : Valrozo.Documents.Drawing.DrawableObject
{
  #region Свойства

  private ShapeProperties2 shapeProperties ;

  public ShapeProperties2 ShapeProperties
  {
    get { return shapeProperties ; }
    set { shapeProperties = value ; }
  }

  private ShapeFormatting shapeFormat ;

  public ShapeFormatting ShapeFormat
  {
    get { return shapeFormat ; }
    set { shapeFormat = value ; }
  }

  private Valrozo.Documents.Spreadsheets.Shape drawingShape ;

  public Valrozo.Documents.Spreadsheets.Shape DrawingShape
  {
    get { return drawingShape ; }
    set { drawingShape = value ; }
  }

  private ChartDrawing textBody ;

  public ChartDrawing TextBody
  {
    get { return textBody ; }
    set { textBody = value ; }
  }

  private ShapeObject extensions ;

  public ShapeObject Extensions
  {
    get { return extensions ; }
    set { extensions = value ; }
  }

  private Valrozo.Documents.Spreadsheets.PictureShape pictureDrawing ;

  public Valrozo.Documents.Spreadsheets.PictureShape PictureDrawing
  {
    get { return pictureDrawing ; }
    set { pictureDrawing = value ; }
  }

  #endregion//Свойства

  #region Методы

  /// <summary>
  /// Makes a fresh DrawingXmlElement, passes it to AnchorReader.a together with this shape and the
  /// context, and returns that element. The context is declared as object but is cast to
  /// ExcelWritingContext, so any other type throws InvalidCastException, while null passes through
  /// the cast as null.
  /// </summary>
  internal override XmlNode ToXmlElement ( object excel2010WritingContext )
  {
    DrawingXmlElement a2ExcelXls = new DrawingXmlElement ( ) ;
    AnchorReader.a ( this , a2ExcelXls , (ExcelWritingContext) excel2010WritingContext ) ;
    return a2ExcelXls ;
  }

  #endregion//Методы
}

#endregion//ShapeDrawing

#region ShapeFormatting

/// <summary>
/// Property bag for a shape's look: black-and-white mode, transform, one slot for each kind of
/// fill, outline, effects and 3D scene. BlackWhiteMode is nullable, so "not set" can be told apart
/// from any enum value.
/// </summary>
internal class ShapeFormatting
{
  #region Методы

  public System.Nullable <Valrozo.Documents.Drawing.BlackWhiteModeType> BlackWhiteMode
  {
    get { return blackWhiteMode ; }
    set { blackWhiteMode = value ; }
  }

  public Valrozo.Documents.Drawing.TransformGroup Transform
  {
    get { return transform ; }
    set { transform = value ; }
  }

  public Valrozo.Documents.Drawing.NoFill NoFillOption
  {
    get { return noFillOption ; }
    set { noFillOption = value ; }
  }

  public Valrozo.Documents.Drawing.SolidFill SolidColor
  {
    get { return solidColor ; }
    set { solidColor = value ; }
  }

  public Valrozo.Documents.Spreadsheets.GradientFill Gradient
  {
    get { return gradient ; }
    set { gradient = value ; }
  }

  public Valrozo.Documents.Drawing.BlipFill Picture
  {
    get { return picture ; }
    set { picture = value ; }
  }

  public Valrozo.Documents.Spreadsheets.PatternFill Pattern
  {
    get { return pattern ; }
    set { pattern = value ; }
  }

  public XmlFillStyle Outline
  {
    get { return outline ; }
    set { outline = value ; }
  }

  public Valrozo.Documents.Drawing.EffectList Effects
  {
    get { return effects ; }
    set { effects = value ; }
  }

  public Valrozo.Documents.Drawing.EffectContainer EffectGroup
  {
    get { return effectGroup ; }
    set { effectGroup = value ; }
  }

  public Valrozo.Documents.Drawing.Scene3D Scene
  {
    get { return scene ; }
    set { scene = value ; }
  }

  #endregion//Методы

  #region Внутренние данные класса

  private System.Nullable <Valrozo.Documents.Drawing.BlackWhiteModeType> blackWhiteMode ;

  private Valrozo.Documents.Drawing.TransformGroup transform ;

  private Valrozo.Documents.Drawing.NoFill noFillOption ;

  private Valrozo.Documents.Drawing.SolidFill solidColor ;

  private Valrozo.Documents.Spreadsheets.GradientFill gradient ;

  private Valrozo.Documents.Drawing.BlipFill picture ;

  private Valrozo.Documents.Spreadsheets.PatternFill pattern ;

  private XmlFillStyle outline ;

  private Valrozo.Documents.Drawing.EffectList effects ;

  private Valrozo.Documents.Drawing.EffectContainer effectGroup ;

  private Valrozo.Documents.Drawing.Scene3D scene ;

  #endregion//Внутренние данные класса
}

#endregion//ShapeFormatting

#region ShapeContainer

/// <summary>
/// Pairs common properties with connector settings; both start null because there is no
/// constructor.
/// </summary>
internal class ShapeContainer
{
  private CommonProperties commonProperties ;

  public CommonProperties CommonProperties
  {
    get { return commonProperties ; }
    set { commonProperties = value ; }
  }

  private ConnectorStyle connector ;

  public ConnectorStyle Connector
  {
    get { return connector ; }
    set { connector = value ; }
  }
}

#endregion//ShapeContainer

#region ConnectorStyle

/// <summary>
/// Connector settings: a shape type and the start and end connection sites, each held as a
/// UintRange.
/// </summary>
internal class ConnectorStyle
{
  private ChartToggles shapeType ;

  public ChartToggles ShapeType
  {
    get { return shapeType ; }
    set { shapeType = value ; }
  }

  private UintRange startSite ;

  public UintRange StartSite
  {
    get { return startSite ; }
    set { startSite = value ; }
  }

  private UintRange endSite ;

  public UintRange EndSite
  {
    get { return endSite ; }
    set { endSite = value ; }
  }
}

#endregion//ConnectorStyle

#region CommonProperties

/// <summary>
/// Name, description, visibility and id shared by shapes, frames and pictures. Hidden and Id are
/// nullable, so an unset value stays null instead of becoming false or 0.
/// </summary>
internal class CommonProperties
{
  private string name ;

  public string Name
  {
    get { return name ; }
    set { name = value ; }
  }

  private bool? hidden ;

  public bool? Hidden
  {
    get { return hidden ; }
    set { hidden = value ; }
  }

  private int? id ;

  public int? Id
  {
    get { return id ; }
    set { id = value ; }
  }

  private string description ;

  public string Description
  {
    get { return description ; }
    set { description = value ; }
  }
}

#endregion//CommonProperties

#region GraphicFrameLocking

internal class GraphicFrameLocking
{
  private Valrozo.Documents.Drawing.GraphicFrameLocks locks ;

  public Valrozo.Documents.Drawing.GraphicFrameLocks Locks
  {
    get { return locks ; }
    set { locks = value ; }
  }
}

#endregion//GraphicFrameLocking

#region GraphicFrameProperties

/// <summary>
/// Frame properties built from CommonProperties plus a GraphicFrameLocking wrapper; neither is
/// created here.
/// </summary>
internal class GraphicFrameProperties
{
  private CommonProperties commonProperties ;

  public CommonProperties CommonProperties
  {
    get { return commonProperties ; }
    set { commonProperties = value ; }
  }

  private GraphicFrameLocking locks ;

  public GraphicFrameLocking Locks
  {
    get { return locks ; }
    set { locks = value ; }
  }
}

#endregion//GraphicFrameProperties

#region ShapeLayout

internal class ShapeLayout
{
  private AxisToggles lockOption ;

  public AxisToggles Lock
  {
    get { return lockOption ; }
    set { lockOption = value ; }
  }
}

#endregion//ShapeLayout

#region ShapeProperties2

/// <summary>
/// Non-visual shape properties used by ShapeDrawing.ShapeProperties; CommonProperties and Layout
/// stay null until assigned.
/// </summary>
internal class ShapeProperties2
{
  private CommonProperties commonProperties ;

  public CommonProperties CommonProperties
  {
    get { return commonProperties ; }
    set { commonProperties = value ; }
  }

  private ShapeLayout layout ;

  public ShapeLayout Layout
  {
    get { return layout ; }
    set { layout = value ; }
  }
}

#endregion//ShapeProperties2

#region ConnectionInfo2

/// <summary>
/// Connection info: a nullable enabled flag and a set of ConnectionLocks.
/// </summary>
internal class ConnectionInfo2
{
  private bool? isEnabled ;

  public bool? IsEnabled
  {
    get { return isEnabled ; }
    set { isEnabled = value ; }
  }

  private ConnectionLocks locks ;

  public ConnectionLocks Locks
  {
    get { return locks ; }
    set { locks = value ; }
  }
}

#endregion//ConnectionInfo2

#region ShapeMetadata

/// <summary>
/// Of the metadata classes shown, only this one creates its children up front. Code can write
/// CommonProperties.Name or Info.IsEnabled on a new instance without a null check.
/// </summary>
internal class ShapeMetadata
{
  private CommonProperties commonProperties ;

  public CommonProperties CommonProperties
  {
    get { return commonProperties ; }
    set { commonProperties = value ; }
  }

  private ConnectionInfo2 info ;

  public ConnectionInfo2 Info
  {
    get { return info ; }
    set { info = value ; }
  }

  public ShapeMetadata ()
  {
    CommonProperties = new CommonProperties ( ) ;
    Info = new ConnectionInfo2 ( ) ;
  }
}

#endregion//ShapeMetadata

#region PictureMetadata

/// <summary>
/// Picture counterpart of ShapeMetadata; it has no constructor, so both references start null.
/// </summary>
internal class PictureMetadata
{
  private CommonProperties commonProperties ;

  public CommonProperties CommonProperties
  {
    get { return commonProperties ; }
    set { commonProperties = value ; }
  }

  private PictureLocking locking ;

  public PictureLocking Locking
  {
    get { return locking ; }
    set { locking = value ; }
  }
}

#endregion//PictureMetadata

#region CsvReader (класс)

// Класс принимает исходный файл "csv" для последующего его разбора на
// составные элементы "csv".
internal class CsvReader : System.IDisposable
{
  #region Построение объекта

  /// <summary>
  /// Создает новый экземпляр класса "CsvReader".
  /// </summary>
  /// <param name="path">[I ] Полный путь к файлу "csv", который необходимо
  /// обработать.</param>

  public CsvReader ( string path )
  {
    // Opens the file at once, so a missing path throws here and not in ReadDocument.
    reader = new System.IO.StreamReader ( path ) ;
  }

  /// <summary>
  /// Создает новый экземпляр класса "CsvReader".
  /// </summary>
  /// <param name="stream">[I ] Поток данных в формате "csv", 
  /// который необходимо обработать.</param>

  public CsvReader ( System.IO.Stream stream )
  {
    // The reader wraps the caller's stream, so Dispose closes that stream too, since closing a
    // StreamReader closes its underlying stream.
    reader = new System.IO.StreamReader ( stream ) ;
  }

  #endregion

  #region Методы

  /// <summary>
  /// Reads into a new SpreadsheetDocument, which therefore holds exactly the one worksheet that
  /// ReadInto adds.
  /// </summary>
  public Valrozo.Documents.Spreadsheets.SpreadsheetDocument ReadDocument ()
  {
    Valrozo.Documents.Spreadsheets.SpreadsheetDocument a2Excel = new Valrozo.Documents.Spreadsheets.SpreadsheetDocument ( ) ;
    return ReadInto ( a2Excel ) ;
  }

  /// <summary>
  /// Appends a new worksheet on every call and reads the stream to its end, so a second call on the
  /// same reader gets no more lines and gives an empty sheet. Rows are numbered from 0 in the order
  /// of the lines returned by ReadLine.
  /// </summary>
  internal Valrozo.Documents.Spreadsheets.SpreadsheetDocument ReadInto ( Valrozo.Documents.Spreadsheets.SpreadsheetDocument document )
  {
    Valrozo.Documents.Spreadsheets.Worksheet excelWorksheet = document.Workbook.Worksheets.Add ( ) ;
    int rowIndex = 0 ;
    string csvRow ;
    while ( ( csvRow = reader.ReadLine () ) != null )
    {
      // The split is on commas outside quotes, so a quoted field containing a comma stays one
      // cell; only the outer quotes of each resulting piece are removed below.
      string[] csvCellStringContainer = SplitRow ( csvRow ) ;
      // A blank line still gives a row, because SplitRow returns one empty string for it, so later
      // rows keep their line positions.
      Valrozo.Documents.Spreadsheets.Row excelCurrentRow = excelWorksheet.Rows.AddNew ( rowIndex ) ;
      for ( int a2ExcelCellIndex = 0 ; a2ExcelCellIndex < csvCellStringContainer.Length ; ++a2ExcelCellIndex )
      {
        // The cell is created even when the field is empty, so the column positions match the CSV.
        // For example, a,,b gives cells 0, 1 and 2, with cell 1 left without a value.
        Valrozo.Documents.Spreadsheets.Cell a2ExcelCell = excelCurrentRow.Cells.AddNew ( a2ExcelCellIndex ) ;
        string csvCellString = csvCellStringContainer[ a2ExcelCellIndex ] ;
        if ( !string.IsNullOrEmpty ( csvCellString ) )
        {
          // The length check keeps a field that is a single quote character from having its outer
          // quotes removed, since Substring(1, -1) would throw.
          if ( csvCellString.Length >= 2 && csvCellString.StartsWith ( "\"" ) && csvCellString.EndsWith ( "\"" ) )
          {
            csvCellString = csvCellString.Substring ( 1 , csvCellString.Length - 2 ) ;
          }

          // Doubled quotes are collapsed after the outer quotes are removed. For example, "say
          // ""hi""" becomes say ""hi"" and then say "hi". Every value is stored as a String, so
          // numbers are not parsed.
          a2ExcelCell.SetValue ( csvCellString.Replace ( "\"\"" , "\"" ) ,
                                 Valrozo.Documents.Spreadsheets.CellValueType.String ) ;
        }
      }

      ++rowIndex ;
    }

    return document ;
  }

  /// <summary>
  /// Splits on any char in separators that is outside quotes. N such separators give N+1 pieces, so
  /// a trailing comma gives a trailing empty cell. The pieces keep their quotes for ReadInto to
  /// remove.
  /// </summary>
  private string[] SplitRow ( string row )
  {
    System.Collections.Generic.List <string> cells = new System.Collections.Generic.List <string> ( ) ;
    bool inQuotes = false ;
    int start = 0 ;
    for ( int i = 0 ; i < row.Length ; ++i )
    {
      if ( row[ i ] == '"' )
      {
        // Each quote flips the state, so an escaped "" flips it twice and leaves it unchanged. An
        // unmatched quote makes the rest of the line one piece.
        inQuotes = !inQuotes ;
      }
      else if ( !inQuotes && System.Array.IndexOf ( separators , row[ i ] ) >= 0 )
      {
        cells.Add ( row.Substring ( start , i - start ) ) ;
        start = i + 1 ;
      }
    }

    // Adds the text after the last separator, or the whole line if there is none, so the result
    // always has at least one element.
    cells.Add ( row.Substring ( start ) ) ;
    return cells.ToArray ( ) ;
  }

  #endregion//Методы

  #region внутренние данные класса

  private System.IO.StreamReader reader ;

  /// <summary>
  /// Delimiter set checked by SplitRow; it holds only the comma, and any char added here also
  /// splits cells.
  /// </summary>
  private char[] separators = new char[] { ',' } ;

  #endregion//внутренние данные класса

  #region element IDisposable.Members

  /// <summary>
  /// Closes the StreamReader and, through it, the file or stream given to the constructor.
  /// </summary>
  public void Dispose ()
  {
    if ( reader != null )
    {
      reader.Close () ;
    }
  }

  #endregion//element IDisposable.Members
}

#endregion//CsvReader (класс)

#region расширения для double

internal static class DoubleExtensions
{
  /// <summary>
  /// Two nulls count as equal, and exactly one null counts as unequal. Two values match only when
  /// their absolute difference is strictly below tolerance, so a tolerance of 0 never matches, and
  /// NaN never matches because each comparison with it is false.
  /// </summary>
  public static bool NearlyEquals ( this double? value , double? other , double tolerance )
  {
    if ( !( value.HasValue && other.HasValue ) )
    {
      if ( ( !value.HasValue ) && ( !other.HasValue ) )
      {
        return true ;
      }

      return false ;
    }

    // Both branches compute the same absolute difference; the order of the subtraction does not
    // change the result.
    if ( value.Value > other.Value )
    {
      return ( System.Math.Abs ( value.Value - other.Value ) < tolerance ) ;
    }

    return ( System.Math.Abs ( other.Value - value.Value ) < tolerance ) ;
  }

  public static bool NearlyEquals ( this double? value , double? other )
  {
    // Uses double.Epsilon, the smallest positive double. Any non-zero difference is at least that
    // big, so this acts like exact equality: 0.1 + 0.2 against 0.3 returns false.
    return NearlyEquals ( value , other , double.Epsilon ) ;
  }

  /// <summary>
  /// Non-null form of the same test; infinity against itself gives NaN from the subtraction and so
  /// returns false.
  /// </summary>
  public static bool NearlyEquals ( this double value , double other , double tolerance )
  {
    if ( value > other )
    {
      return ( System.Math.Abs ( value - other ) < tolerance ) ;
    }

    return ( System.Math.Abs ( other - value ) < tolerance ) ;
  }

  public static bool NearlyEquals ( this double value , double other )
  {
    // Same double.Epsilon default as the nullable overload, so only identical finite values match.
    return NearlyEquals ( value , other , double.Epsilon ) ;
  }
}

#endregion

#region внутренний вспомогательный класс "SpreadsheetExporter"

/// <summary>
/// Контекст обработки разметки *.XLSX-файла.
/// </summary>

internal class SpreadsheetExporter : PictureProvider
{
  #region Построение объекта

  /// <summary>
  /// GetWorkbook is called once here and its result is cached. Changing Source later does not
  /// refresh WorkbookModel. Document, Settings and Resolver stay null until assigned.
  /// </summary>
  public SpreadsheetExporter ( WorkbookSource source )
  {
    this.Source = source ;
    this.WorkbookModel = source.GetWorkbook () ;
  }

  #endregion

  #region Методы

  public Valrozo.Documents.Spreadsheets.SpreadsheetDocument Document
  {
    get { return document ; }
    set { document = value ; }
  }

  public Valrozo.Documents.Spreadsheets.Workbook WorkbookModel
  {
    get { return workbookModel ; }
    set { workbookModel = value ; }
  }

  public ExportSettings2 Settings
  {
    get { return settings ; }
    set { settings = value ; }
  }

  public WorkbookSource Source
  {
    get { return source ; }
    set { source = value ; }
  }

  /// <summary>
  /// Only attaches the workbook's stylesheet to the row; the context argument is not read.
  /// </summary>
  public void ApplyRowStyle ( RowContext context , Valrozo.Documents.Spreadsheets.Row row )
  {
    row.StyleSheet = WorkbookModel.StyleSheeet ;
  }

  public void ApplySheetOptions ( RowsNode rows , SheetDataCollection sheetData )
  {
  }

  /// <summary>
  /// Replaces a shared-string reference with the string itself. For example, a SharedString cell
  /// holding "3" in a table of 5 items receives the text of item 3 and is retyped as String. A
  /// value that does not parse, or an index at or past Count, leaves the cell as it is.
  /// </summary>
  public void ConvertCellValue ( CellContext context , Valrozo.Documents.Spreadsheets.Cell cell )
  {

    if ( ( cell.DataType != null ) )
    {
      if ( ( cell.DataType.Value == Valrozo.Documents.Spreadsheets.CellValueType.SharedString ) )
      {
        // there is a shared string for this cell, so look it up
        int sharedStringTableIndex = -1 ;
        if (
             int.TryParse ( cell.CellValue.a () , out sharedStringTableIndex ) &&
             ( sharedStringTableIndex < WorkbookModel.SharedStringTable.Count )
           )
        {
          SharedStringItem sst = WorkbookModel.SharedStringTable [ sharedStringTableIndex ] ;

          // Items without plain Text fall back to GetPlainText, so the cell always receives a
          // string built from the item.
          if ( sst.Text == null )
          {
            cell.CellValue.a ( WorkbookModel.SharedStringTable [ sharedStringTableIndex ].GetPlainText () ) ;
          }
          else
          {
            cell.CellValue.a ( WorkbookModel.SharedStringTable [ sharedStringTableIndex ].Text ) ;
          }

          // The item itself is also passed to CellValue.a after the text is set.
          cell.CellValue.a ( sst ) ;
          // Retyping to String means a second call on the same cell skips the lookup.
          cell.DataType = Valrozo.Documents.Spreadsheets.CellValueType.String ;
        }

      }
    }

    // Runs for every cell, including cells with no data type and cells whose lookup failed.
    cell.Stylesheet = WorkbookModel.StyleSheeet ;
  }

  public DrawingPart Resolver
  {
    get { return resolver ; }
    set { resolver = value ; }
  }

  /// <summary>
  /// Resolver must be assigned before this call, or it throws NullReferenceException. A part found
  /// by the name that is not ImageData makes the cast throw InvalidCastException.
  /// </summary>
  public override Valrozo.Documents.Drawing.Picture CreatePicture ( string name )
  {
    ImageData imageData = (ImageData) Resolver.FindPartById ( name ) ;
    Valrozo.Documents.Drawing.Picture a2Picture = new Valrozo.Documents.Drawing.Picture () ;
    a2Picture.LoadFrom ( imageData ) ;
    return a2Picture ;
  }

  /// <summary>
  /// Both color lookups use ColorPalette.Shared, one palette common to every exporter, not a
  /// palette read from the workbook.
  /// </summary>
  public System.Nullable <int> FindColorIndex ( Valrozo.Documents.Spreadsheets.Color color )
  {
    return ColorPalette.Shared.IndexOf ( color ) ;
  }

  public Valrozo.Documents.Spreadsheets.Color GetColor ( int index )
  {
    return ColorPalette.Shared.ColorAt ( index ) ;
  }

  #endregion

  #region Внутренние данные класса

  private Valrozo.Documents.Spreadsheets.SpreadsheetDocument document ;

  private Valrozo.Documents.Spreadsheets.Workbook workbookModel ;

  private ExportSettings2 settings ;

  private WorkbookSource source ;

  private DrawingPart resolver ;

  #endregion//Внутренние данные класса
}

#endregion

#region базовый класс "PictureProvider"

/// <summary>
/// Base for objects that turn a resource name into a Picture. SpreadsheetExporter implements it by
/// loading the matching image part through its Resolver.
/// </summary>
internal abstract class PictureProvider
{
  #region Методы

  /// <summary>
  /// Возвращает графическое изображение, соответствующее переданному
  /// имени.
  /// </summary>
  /// <param name="name">[I ] Имя графического ресурса.</param>

  public abstract Valrozo.Documents.Drawing.Picture CreatePicture ( string name ) ;

  #endregion
}

#endregion

#region ConnectionLocks

/// <summary>
/// The eleven lock flags of a picture (picLocks), each tri-state: null leaves the flag unset.
/// The accessors carry the converters' letters.
/// </summary>
internal class ConnectionLocks
{
  private bool? aFlag ;
  private bool? bFlag ;
  private bool? cFlag ;
  private bool? dFlag ;
  private bool? eFlag ;
  private bool? fFlag ;
  private bool? gFlag ;
  private bool? hFlag ;
  private bool? iFlag ;
  private bool? jFlag ;
  private bool? kFlag ;

  public bool? a ( ) { return aFlag ; }
  public void a ( bool? value ) { aFlag = value ; }
  public bool? b ( ) { return bFlag ; }
  public void b ( bool? value ) { bFlag = value ; }
  public bool? c ( ) { return cFlag ; }
  public void c ( bool? value ) { cFlag = value ; }
  public bool? d ( ) { return dFlag ; }
  public void d ( bool? value ) { dFlag = value ; }
  public bool? e ( ) { return eFlag ; }
  public void e ( bool? value ) { eFlag = value ; }
  public bool? f ( ) { return fFlag ; }
  public void f ( bool? value ) { fFlag = value ; }
  public bool? g ( ) { return gFlag ; }
  public void g ( bool? value ) { gFlag = value ; }
  public bool? h ( ) { return hFlag ; }
  public void h ( bool? value ) { hFlag = value ; }
  public bool? i ( ) { return iFlag ; }
  public void i ( bool? value ) { iFlag = value ; }
  public bool? j ( ) { return jFlag ; }
  public void j ( bool? value ) { jFlag = value ; }
  public bool? k ( ) { return kFlag ; }
  public void k ( bool? value ) { kFlag = value ; }
}

#endregion//ConnectionLocks

#region PictureLocking

/// <summary>
/// The non-visual shape drawing properties: whether the shape is a text box, and its locks.
/// </summary>
internal class PictureLocking
{
  private bool? isTextBox ;

  public bool? IsTextBox
  {
    get { return isTextBox ; }
    set { isTextBox = value ; }
  }

  private Valrozo.Documents.Drawing.ShapeLocks shapeLocks ;

  public Valrozo.Documents.Drawing.ShapeLocks ShapeLocks
  {
    get { return shapeLocks ; }
    set { shapeLocks = value ; }
  }
}

#endregion//PictureLocking

#region ChartDrawing

/// <summary>
/// A chart in a drawing: the graphic frame with its non-visual properties and transform, and the
/// chart itself, which is written to a chart part of its own.
/// </summary>
internal class ChartDrawing : Valrozo.Documents.Drawing.DrawableObject
{
  private string macro ;

  public string Macro
  {
    get { return macro ; }
    set { macro = value ; }
  }

  private bool? published ;

  public bool? Published
  {
    get { return published ; }
    set { published = value ; }
  }

  private GraphicFrameProperties nonVisualProperties ;

  public GraphicFrameProperties NonVisualProperties
  {
    get { return nonVisualProperties ; }
    set { nonVisualProperties = value ; }
  }

  private Valrozo.Documents.Drawing.Transform2D transform ;

  public Valrozo.Documents.Drawing.Transform2D Transform
  {
    get { return transform ; }
    set { transform = value ; }
  }

  private Valrozo.Documents.Drawing.Charts.ChartSpace chartSpace ;

  public Valrozo.Documents.Drawing.Charts.ChartSpace ChartSpace
  {
    get { return chartSpace ; }
    set { chartSpace = value ; }
  }

  /// <summary>The chart (the ChartSpace under the name the drawing constructors use).</summary>
  public Valrozo.Documents.Drawing.Charts.ChartSpace Chart
  {
    get { return chartSpace ; }
    set { chartSpace = value ; }
  }

  /// <summary>The frame's cNvPr id (0 while the frame has none).</summary>
  public int Id
  {
    get { return nonVisualProperties != null && nonVisualProperties.CommonProperties != null ? nonVisualProperties.CommonProperties.Id.GetValueOrDefault ( ) : 0 ; }
    set { this.CommonProperties ( ).Id = value ; }
  }

  /// <summary>The frame's cNvPr name (held as Description, which is written as name, as for shapes).</summary>
  public string ReferenceId
  {
    get { return nonVisualProperties != null && nonVisualProperties.CommonProperties != null ? nonVisualProperties.CommonProperties.Description : null ; }
    set { this.CommonProperties ( ).Description = value ; }
  }

  private CommonProperties CommonProperties ( )
  {
    // New properties come with the (empty) frame locks, whose element the frame's non-visual
    // properties require next to cNvPr.
    if ( nonVisualProperties == null )
      nonVisualProperties = new GraphicFrameProperties { Locks = new GraphicFrameLocking ( ) } ;
    if ( nonVisualProperties.CommonProperties == null )
      nonVisualProperties.CommonProperties = new CommonProperties ( ) ;
    return nonVisualProperties.CommonProperties ;
  }

  public Valrozo.Documents.Drawing.Charts.ChartSpace c ( ) { return chartSpace ; }

  internal override XmlNode ToXmlElement ( object excel2010WritingContext )
  {
    GraphicFrameElement frame = new GraphicFrameElement ( ) ;
    AnchorReader.Serialize ( this , frame , (ExcelWritingContext) excel2010WritingContext ) ;
    return frame ;
  }
}

#endregion//ChartDrawing

/*
 * Holds a flat set of optional style and layout values for a spreadsheet cell. Each value lives in
 * its own private field and is exposed through a Get method and a Set method. Every field is a
 * nullable value type or a string, so null means the value was never set, and no method checks or
 * converts what it stores. Many setters share a name and differ only in parameter type, so the
 * static type of the argument, not the method name, decides which field a call writes.
 */
using Valrozo.Documents.Spreadsheets;

/// <summary>
/// The class only stores values: it does no copying, merging, defaulting or change tracking, so a
/// getter returns exactly the last value passed to its field's setter, or null.
/// </summary>
class SpreadsheetCellStyle
{
  #region Конструкторы

  /// <summary>
  /// Leaves every field at its default of null, so each getter on a new instance returns null until
  /// a setter for that field runs.
  /// </summary>
  public SpreadsheetCellStyle() { }

  #endregion

  #region Открытые свойства

  public Level19? GetCategory() { return this.category; }

  /// <summary>
  /// This SetBorderStyle is chosen because its parameter is Level19?. Every SetBorderStyle overload
  /// takes a nullable type, so a bare null argument is ambiguous and will not compile without a
  /// cast to the intended type.
  /// </summary>
  public void SetBorderStyle(Level19? A_0) { this.category = A_0; }

  public Level52? GetOrientation() { return this.orientation; }

  /// <summary>
  /// A Level52? argument to the same name stores orientation, which GetOrientation returns.
  /// </summary>
  public void SetBorderStyle(Level52? A_0) { this.orientation = A_0; }

  public string GetTitle() { return this.title; }

  public void SetTitle(string A_0) { this.title = A_0; }

  public string GetCaption() { return this.caption; }

  public void SetCaption(string A_0) { this.caption = A_0; }

  public bool? GetIsVisible() { return this.isVisible; }

  public void SetIsVisible(bool? A_0) { this.isVisible = A_0; }

  public string GetFooter() { return this.footer; }

  public void SetFooter(string A_0) { this.footer = A_0; }

  public int? GetLevel() { return this.level; }

  /// <summary>
  /// An int? argument binds here and writes level, which GetLevel reads. A bool? argument binds to
  /// the other SetIsVisible and writes isVisible.
  /// </summary>
  public void SetIsVisible(int? A_0) { this.level = A_0; }

  public bool? GetIsLocked() { return this.isLocked; }

  public void SetIsLocked(bool? A_0) { this.isLocked = A_0; }

  public string GetPrefix() { return this.prefix; }

  public void SetPrefix(string A_0) { this.prefix = A_0; }

  public string GetSuffix() { return this.suffix; }

  public void SetSuffix(string A_0) { this.suffix = A_0; }

  public bool? GetIsWrapped() { return this.isWrapped; }

  public void SetIsWrapped(bool? A_0) { this.isWrapped = A_0; }

  public bool? GetIsBold() { return this.isBold; }

  public void SetIsBold(bool? A_0) { this.isBold = A_0; }

  public string GetFontName() { return this.fontName; }

  public void SetFontName(string A_0) { this.fontName = A_0; }

  public TextHorizontalAlignmentType? GetHorizontalAlignment() { return this.horizontalAlignment; }

  /// <summary>
  /// Horizontal alignment is stored through this SetBorderStyle overload and vertical alignment
  /// through the next one. Each is read back by its own Get method.
  /// </summary>
  public void SetBorderStyle(TextHorizontalAlignmentType? A_0) { this.horizontalAlignment = A_0; }

  public TextVerticalAlignmentType? GetVerticalAlignment() { return this.verticalAlignment; }

  public void SetBorderStyle(TextVerticalAlignmentType? A_0) { this.verticalAlignment = A_0; }

  public bool? GetIsItalic() { return this.isItalic; }

  public void SetIsItalic(bool? A_0) { this.isItalic = A_0; }

  public bool? GetIsUnderlined() { return this.isUnderlined; }

  public void SetIsUnderlined(bool? A_0) { this.isUnderlined = A_0; }

  public bool? GetIsStrikethrough() { return this.isStrikethrough; }

  public void SetIsStrikethrough(bool? A_0) { this.isStrikethrough = A_0; }

  public bool? GetIsShrinkToFit() { return this.isShrinkToFit; }

  public void SetIsShrinkToFit(bool? A_0) { this.isShrinkToFit = A_0; }

  public bool? GetIsMerged() { return this.isMerged; }

  public void SetIsMerged(bool? A_0) { this.isMerged = A_0; }

  public bool? GetIsHidden() { return this.isHidden; }

  public void SetIsHidden(bool? A_0) { this.isHidden = A_0; }

  public bool? GetIsProtected() { return this.isProtected; }

  public void SetIsProtected(bool? A_0) { this.isProtected = A_0; }

  public decimal? GetWidth() { return this.width; }

  /// <summary>
  /// A decimal? argument lands here and sets width, while SetHeight(decimal?) sets height, so only
  /// the method name separates the two sizes.
  /// </summary>
  public void SetBorderStyle(decimal? A_0) { this.width = A_0; }

  public bool? GetIsFilled() { return this.isFilled; }

  public void SetIsFilled(bool? A_0) { this.isFilled = A_0; }

  public uint? GetRowIndex() { return this.rowIndex; }

  /// <summary>
  /// Writes rowIndex, which GetRowIndex returns. The uint? column index is written through
  /// SetBorderStyle(uint?) instead.
  /// </summary>
  public void SetHeight(uint? A_0) { this.rowIndex = A_0; }

  public uint? GetColumnIndex() { return this.columnIndex; }

  public void SetBorderStyle(uint? A_0) { this.columnIndex = A_0; }

  public bool? GetIsSelected() { return this.isSelected; }

  public void SetIsSelected(bool? A_0) { this.isSelected = A_0; }

  public bool? GetIsFrozen() { return this.isFrozen; }

  public void SetIsFrozen(bool? A_0) { this.isFrozen = A_0; }

  public bool? GetIsGridVisible() { return this.isGridVisible; }

  public void SetIsGridVisible(bool? A_0) { this.isGridVisible = A_0; }

  public bool? GetIsBordered() { return this.isBordered; }

  public void SetIsBordered(bool? A_0) { this.isBordered = A_0; }

  public bool? GetIsIndented() { return this.isIndented; }

  public void SetIsIndented(bool? A_0) { this.isIndented = A_0; }

  public bool? GetIsAutoFit() { return this.isAutoFit; }

  /// <summary>
  /// SetFirstRow with a bool? writes isAutoFit. With an int? it writes firstRow.
  /// </summary>
  public void SetFirstRow(bool? A_0) { this.isAutoFit = A_0; }

  public int? GetFirstRow() { return this.firstRow; }

  public void SetFirstRow(int? A_0) { this.firstRow = A_0; }

  public int? GetLastRow() { return this.lastRow; }

  /// <summary>
  /// The last row is stored through SetIsBold(int?), and GetLastRow returns it. SetIsBold(bool?)
  /// still sets isBold.
  /// </summary>
  public void SetIsBold(int? A_0) { this.lastRow = A_0; }

  public bool? GetIsRightToLeft() { return this.isRightToLeft; }

  public void SetIsRightToLeft(bool? A_0) { this.isRightToLeft = A_0; }

  public SelectionType? GetSelection() { return this.selection; }

  public void SetBorderStyle(SelectionType? A_0) { this.selection = A_0; }

  public string GetNote() { return this.note; }

  public void SetNote(string A_0) { this.note = A_0; }

  public string GetColor() { return this.color; }

  public void SetColor(string A_0) { this.color = A_0; }

  public string GetPattern() { return this.pattern; }

  public void SetPattern(string A_0) { this.pattern = A_0; }

  public Level3Option? GetBorderStyle() { return this.borderStyle; }

  public void SetBorderStyle(Level3Option? A_0) { this.borderStyle = A_0; }

  public bool? GetIsEnabled() { return this.isEnabled; }

  public void SetIsEnabled(bool? A_0) { this.isEnabled = A_0; }

  public int? GetZoom() { return this.zoom; }

  /// <summary>
  /// A variable typed int binds here and sets zoom. One typed uint binds to SetBorderStyle(uint?)
  /// and sets columnIndex, so changing a variable's type changes which field is written.
  /// </summary>
  public void SetBorderStyle(int? A_0) { this.zoom = A_0; }

  public Level3Ei? GetSort() { return this.sort; }

  public void SetBorderStyle(Level3Ei? A_0) { this.sort = A_0; }

  public string GetComment() { return this.comment; }

  public void SetComment(string A_0) { this.comment = A_0; }

  public string GetAlias() { return this.alias; }

  public void SetAlias(string A_0) { this.alias = A_0; }

  public bool? GetIsReadOnly() { return this.isReadOnly; }

  public void SetIsReadOnly(bool? A_0) { this.isReadOnly = A_0; }

  public bool? GetIsPrinted() { return this.isPrinted; }

  public void SetIsPrinted(bool? A_0) { this.isPrinted = A_0; }

  public string GetFormat() { return this.format; }

  public void SetFormat(string A_0) { this.format = A_0; }

  public int? GetPadding() { return this.padding; }

  /// <summary>
  /// Padding is written by SetIsExpanded(int?) and spacing by SetIsStrikethrough(int?). The bool?
  /// overloads with those names set isExpanded and isStrikethrough.
  /// </summary>
  public void SetIsExpanded(int? A_0) { this.padding = A_0; }

  public int? GetSpacing() { return this.spacing; }

  public void SetIsStrikethrough(int? A_0) { this.spacing = A_0; }

  public bool? GetIsMultiline() { return this.isMultiline; }

  public void SetIsMultiline(bool? A_0) { this.isMultiline = A_0; }

  public int? GetAngle() { return this.angle; }

  public void SetAngle(int? A_0) { this.angle = A_0; }

  public int? GetRotation() { return this.rotation; }

  /// <summary>
  /// Rotation is written through SetIsEnabled(int?), while SetIsEnabled(bool?) sets isEnabled.
  /// Angle has its own SetAngle(int?).
  /// </summary>
  public void SetIsEnabled(int? A_0) { this.rotation = A_0; }

  public bool? GetIsCollapsed() { return this.isCollapsed; }

  public void SetIsCollapsed(bool? A_0) { this.isCollapsed = A_0; }

  public int? GetPriority() { return this.priority; }

  /// <summary>
  /// SetHeight has four overloads: int? sets priority, uint? sets rowIndex, bool? sets isDefault
  /// and decimal? sets height.
  /// </summary>
  public void SetHeight(int? A_0) { this.priority = A_0; }

  public bool? GetIsExpanded() { return this.isExpanded; }

  public void SetIsExpanded(bool? A_0) { this.isExpanded = A_0; }

  public Index3? GetTint() { return this.tint; }

  public void SetBorderStyle(Index3? A_0) { this.tint = A_0; }

  public bool? GetIsLinked() { return this.isLinked; }

  /// <summary>
  /// A bool? argument to SetAngle writes isLinked, which GetIsLinked returns, not angle.
  /// </summary>
  public void SetAngle(bool? A_0) { this.isLinked = A_0; }

  public bool? GetIsTransparent() { return this.isTransparent; }

  public void SetIsTransparent(bool? A_0) { this.isTransparent = A_0; }

  public string GetLanguage() { return this.language; }

  public void SetLanguage(string A_0) { this.language = A_0; }

  public bool? GetIsSigned() { return this.isSigned; }

  public void SetIsSigned(bool? A_0) { this.isSigned = A_0; }

  public bool? GetIsSorted() { return this.isSorted; }

  public void SetIsSorted(bool? A_0) { this.isSorted = A_0; }

  public bool? GetIsFiltered() { return this.isFiltered; }

  public void SetIsFiltered(bool? A_0) { this.isFiltered = A_0; }

  public PairOption? GetShape() { return this.shape; }

  public void SetBorderStyle(PairOption? A_0) { this.shape = A_0; }

  public bool? GetIsDefault() { return this.isDefault; }

  public void SetHeight(bool? A_0) { this.isDefault = A_0; }

  public decimal? GetHeight() { return this.height; }

  public void SetHeight(decimal? A_0) { this.height = A_0; }

  public Level4Alt? GetFill() { return this.fill; }

  /// <summary>The script language (x:ScriptLanguage), as the shape converter reads it.</summary>
  public Level4Alt? @as() { return this.fill; }

  public void SetBorderStyle(Level4Alt? A_0) { this.fill = A_0; }

  public bool? GetIsDirty() { return this.isDirty; }

  /// <summary>
  /// A bool? argument to SetBorderStyle writes isDirty, which GetIsDirty reads.
  /// </summary>
  public void SetBorderStyle(bool? A_0) { this.isDirty = A_0; }

  #endregion

  #region Поля

  /// <summary>
  /// None of these fields has an initializer, so each starts as null. Fill is the only field with
  /// two getters. Each of the others has one.
  /// </summary>
  private Level19? category;
  private Level52? orientation;
  private string title;
  private string caption;
  private bool? isVisible;
  private string footer;
  private int? level;
  private bool? isLocked;
  private string prefix;
  private string suffix;
  private bool? isWrapped;
  private bool? isBold;
  private string fontName;
  private TextHorizontalAlignmentType? horizontalAlignment;
  private TextVerticalAlignmentType? verticalAlignment;
  private bool? isItalic;
  private bool? isUnderlined;
  private bool? isStrikethrough;
  private bool? isShrinkToFit;
  private bool? isMerged;
  private bool? isHidden;
  private bool? isProtected;
  private decimal? width;
  private bool? isFilled;
  /// <summary>
  /// These two index fields are unsigned, so they cannot hold a negative number. The firstRow and
  /// lastRow fields are int? and accept any int, including negatives.
  /// </summary>
  private uint? rowIndex;
  private uint? columnIndex;
  private bool? isSelected;
  private bool? isFrozen;
  private bool? isGridVisible;
  private bool? isBordered;
  private bool? isIndented;
  private bool? isAutoFit;
  private int? firstRow;
  private int? lastRow;
  private bool? isRightToLeft;
  private SelectionType? selection;
  private string note;
  private string color;
  private string pattern;
  private Level3Option? borderStyle;
  private bool? isEnabled;
  private int? zoom;
  private Level3Ei? sort;
  private string comment;
  private string alias;
  private bool? isReadOnly;
  private bool? isPrinted;
  private string format;
  private int? padding;
  private int? spacing;
  private bool? isMultiline;
  private int? angle;
  private int? rotation;
  private bool? isCollapsed;
  private int? priority;
  private bool? isExpanded;
  private Index3? tint;
  private bool? isLinked;
  private bool? isTransparent;
  private string language;
  private bool? isSigned;
  private bool? isSorted;
  private bool? isFiltered;
  private PairOption? shape;
  private bool? isDefault;
  private decimal? height;
  private Level4Alt? fill;
  /// <summary>
  /// Only SetBorderStyle(bool?) writes this flag. No other setter changes it when a different field
  /// is updated.
  /// </summary>
  private bool? isDirty;

  #endregion
}

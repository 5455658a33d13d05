/*
 * Holds spreadsheet view, cell-format, field, text-style and cell-text settings as plain objects
 * with get/set pairs. Nearly every value is nullable, so an unassigned setting stays null and can
 * be told apart from an explicit false or zero. None of the setters validate or link fields, so
 * callers must keep related values consistent themselves. Several list types subclass List<T> only
 * to give a collection a named type. ColorPalette turns integer indexes into Color objects and
 * back, using a 64-entry default table unless another array is given.
 */
using System.Collections.Generic;
using Valrozo.Documents.Spreadsheets;

/// <summary>
/// Sheet-view settings bag; a new instance has every option null because no constructor or
/// initializer assigns them.
/// </summary>
class ViewOptions2
    {
    private bool? showGridlines;
    private string title;
    private bool? showHeaders;
    private bool? wrap;
    private bool? locked;
    /// <summary>
    /// Setters store the zoom as given with no range check, so negative or very large values pass
    /// through unchanged.
    /// </summary>
    private int? zoom;

    internal bool? GetShowGridlines() { return showGridlines; }
    internal void SetShowGridlines(bool? A_0) { showGridlines = A_0; }
    internal string GetTitle() { return title; }
    internal void SetTitle(string A_0) { title = A_0; }
    internal bool? GetShowHeaders() { return showHeaders; }
    internal void SetShowHeaders(bool? A_0) { showHeaders = A_0; }
    internal bool? GetWrap() { return wrap; }
    internal void SetWrap(bool? A_0) { wrap = A_0; }
    internal bool? GetLocked() { return locked; }
    internal void SetLocked(bool? A_0) { locked = A_0; }
    internal int? GetZoom() { return zoom; }
    internal void SetZoom(int? A_0) { zoom = A_0; }
}

class ViewHolder
    {
    /// <summary>
    /// Stores the options object by reference, so changes made through the object from GetOptions
    /// show up here; it stays null until SetOptions is called.
    /// </summary>
    private ViewOptions2 options;

    internal ViewOptions2 GetOptions() { return options; }
    internal void SetOptions(ViewOptions2 A_0) { options = A_0; }
}

/// <summary>
/// Cell-format settings. Nothing stops contradictory combinations such as shrink and wrapped both
/// true, since each flag is stored on its own.
/// </summary>
class FormatOptions
    {
    private bool? bold;
    /// <summary>
    /// Indent, rotation and precision are uint?, so negative values cannot be stored, but no upper
    /// limit is enforced.
    /// </summary>
    private uint? indent;
    private Mode3? fillPattern;
    private bool? italic;
    private bool? underline;
    private uint? rotation;
    private bool? strikethrough;
    private bool? shrink;
    private bool? merged;
    private bool? wrapped;
    private uint? precision;
    private double? scale;
    private BorderSet? borderSpec;

    internal bool? GetBold() { return bold; }
    internal void SetBold(bool? A_0) { bold = A_0; }
    internal uint? GetIndent() { return indent; }
    internal void SetIndent(uint? A_0) { indent = A_0; }
    internal Mode3? GetFillPattern() { return fillPattern; }
    internal void SetFillPattern(Mode3? A_0) { fillPattern = A_0; }
    internal bool? GetItalic() { return italic; }
    internal void SetItalic(bool? A_0) { italic = A_0; }
    internal bool? GetUnderline() { return underline; }
    internal void SetUnderline(bool? A_0) { underline = A_0; }
    internal uint? GetRotation() { return rotation; }
    internal void SetRotation(uint? A_0) { rotation = A_0; }
    internal bool? GetStrikethrough() { return strikethrough; }
    internal void SetStrikethrough(bool? A_0) { strikethrough = A_0; }
    internal bool? GetShrink() { return shrink; }
    internal void SetShrink(bool? A_0) { shrink = A_0; }
    internal bool? GetMerged() { return merged; }
    internal void SetMerged(bool? A_0) { merged = A_0; }
    internal bool? GetWrapped() { return wrapped; }
    internal void SetWrapped(bool? A_0) { wrapped = A_0; }
    internal uint? GetPrecision() { return precision; }
    internal void SetPrecision(uint? A_0) { precision = A_0; }
    internal double? GetScale() { return scale; }
    internal void SetScale(double? A_0) { scale = A_0; }
    internal BorderSet? GetBorderSpec() { return borderSpec; }
    internal void SetBorderSpec(BorderSet? A_0) { borderSpec = A_0; }
}

/// <summary>
/// Field settings where visible and hidden, and editable and isProtected, are separate fields;
/// setting one never changes the other, so both of a pair can be true at once.
/// </summary>
class FieldDefinition
    {
    private bool? visible;
    private bool? enabled;
    private bool? required;
    private bool? editable;
    private bool? selected;
    private Quadrant3? fieldKind;
    private bool? hidden;
    private bool? isProtected;
    private string caption;
    private string description;
    private string tooltip;
    private int? priority;
    private Toggle? category;
    private string label;
    /// <summary>
    /// Assigns nothing, so every setting starts as null.
    /// </summary>
    public FieldDefinition()
        {}

    internal bool? GetVisible() { return visible; }
    internal void SetVisible(bool? A_0) { visible = A_0; }
    internal bool? GetEnabled() { return enabled; }
    internal void SetEnabled(bool? A_0) { enabled = A_0; }
    internal bool? GetRequired() { return required; }
    internal void SetRequired(bool? A_0) { required = A_0; }
    internal bool? GetEditable() { return editable; }
    internal void SetEditable(bool? A_0) { editable = A_0; }
    internal bool? GetSelected() { return selected; }
    internal void SetSelected(bool? A_0) { selected = A_0; }
    internal Quadrant3? GetFieldKind() { return fieldKind; }
    internal void SetFieldKind(Quadrant3? A_0) { fieldKind = A_0; }
    internal bool? GetHidden() { return hidden; }
    internal void SetHidden(bool? A_0) { hidden = A_0; }
    internal bool? GetProtected() { return isProtected; }
    internal void SetProtected(bool? A_0) { isProtected = A_0; }
    internal string GetCaption() { return caption; }
    internal void SetCaption(string A_0) { caption = A_0; }
    internal string GetDescription() { return description; }
    internal void SetDescription(string A_0) { description = A_0; }
    internal string GetTooltip() { return tooltip; }
    internal void SetTooltip(string A_0) { tooltip = A_0; }
    internal int? GetPriority() { return priority; }
    internal void SetPriority(int? A_0) { priority = A_0; }
    internal Toggle? GetCategory() { return category; }
    internal void SetCategory(Toggle? A_0) { category = A_0; }
    internal string GetLabel() { return label; }
    internal void SetLabel(string A_0) { label = A_0; }
}

/// <summary>
/// A cell can hold a plain string and a rich-text value together; setting one never clears the
/// other.
/// </summary>
class TextCell
    {
    private string text;
    private RichText richTextValue;

    internal string GetText() { return text; }
    internal void SetText(string A_0) { text = A_0; }
    internal RichText GetRichTextValue() { return richTextValue; }
    internal void SetRichTextValue(RichText A_0) { richTextValue = A_0; }

    // The shared-string resolver's spellings of the accessors above.
    internal string a() { return text; }
    /// <summary>
    /// These overloads write the same fields as SetText and SetRichTextValue, so a change made
    /// through either spelling is seen by both sets of getters.
    /// </summary>
    internal void a(string A_0) { text = A_0; }
    internal void a(RichText A_0) { richTextValue = A_0; }
}

class ListItem
    {
    private string text;

    internal string GetText() { return text; }
    internal void SetText(string A_0) { text = A_0; }
}

/// <summary>
/// Adds no members; this and the other empty List subclasses behave exactly like List&lt;T&gt;.
/// </summary>
class ItemList2 : List<ListItem>
    {}

/// <summary>
/// Maps palette indexes to Color objects and finds the index of a given color value.
/// </summary>
class ColorPalette
    {
    /// <summary>
    /// Held by reference: the constructors and LoadColors store the caller's array without copying
    /// it, so later writes to that array change what the palette returns.
    /// </summary>
    private long[] colors;

    /// <summary>
    /// Every palette built this way shares the one DefaultColors array with Shared, so editing an
    /// entry of DefaultColors changes all of them.
    /// </summary>
    public ColorPalette() : this(DefaultColors)
        {}

    public ColorPalette(long[] A_0)
        {
        SetColors(A_0);
        }

    private long[] GetColors() { return this.colors; }
    private void SetColors(long[] A_0) { this.colors = A_0; }

    /// <summary>
    /// Swaps in a new array; passing null makes the next ColorAt or IndexOf call throw when it
    /// reads Length.
    /// </summary>
    public void LoadColors(long[] A_0)
        {
        SetColors(A_0);
        }

    /// <summary>
    /// Builds a new Color for each call. Any index outside 0..Length-1 gives null: with the 64
    /// default entries, ColorAt(63) returns a Color while ColorAt(64) and ColorAt(-1) return null.
    /// </summary>
    public Color ColorAt(int A_0)
        {
        if(A_0 >= 0 && A_0 < GetColors().Length)
            return new Color(GetColors()[A_0]);
        return null;
        }

    /// <summary>
    /// Scans the array from the start and returns the first matching index, or null if none
    /// matches. A null argument throws when its Value is read. The default table has repeats; for
    /// example, the value at index 8 also sits at index 0, so IndexOf on ColorAt(8) returns 0, not
    /// 8.
    /// </summary>
    public int? IndexOf(Color A_0)
        {
        for(var i = 0; i < this.GetColors().Length; i++)
            {
            if(A_0.Value == this.GetColors()[i])
                return i;
            }
        return null;
        }

    /// <summary>
    /// Public, static and not readonly, so the field can be reassigned or its entries edited at run
    /// time. Palettes already built keep the array they were given.
    /// </summary>
    public static long[] DefaultColors = new long[]
        {
        0, 16777215, 16711680, 65280, 255, 16776960, 16711935, 65535,
        0, 16777215, 16711680, 65280, 255, 16776960, 16711935, 65535,
        8388608, 32768, 128, 8421376, 8388736, 32896, 12632256, 8421504,
        10066431, 10040166, 16777164, 13434879, 6684774, 16744576, 26316, 13421823,
        128, 16711935, 16776960, 65535, 8388736, 8388608, 32896, 255,
        52479, 13434879, 13434828, 16777113, 10079487, 16751052, 13408767, 16764057,
        3368703, 3394764, 10079232, 16763904, 16750848, 16737792, 6710937, 9868950,
        13158, 3381606, 13056, 3355392, 10040064, 10040166, 3355545, 3355443,
        };

    /// <summary>
    /// Static initializers run in textual order, so DefaultColors is already set when this instance
    /// is built. Moving this line above DefaultColors would pass null to the constructor.
    /// </summary>
    public static ColorPalette Shared = new ColorPalette();
    }

class CommentList : List<Comment>
    {}

class TextStyle
    {
    private string fontName;
    private bool? bold;
    private bool? italic;
    private bool? underline;
    private bool? strikeout;
    private bool? superscript;
    private bool? subscript;
    private bool? shadow;
    private bool? outline;
    private bool? condensed;
    private bool? extended;
    private bool? wrapped;
    private TextHorizontalAlignmentType? horizontalAlignment;
    private TextVerticalAlignmentType? verticalAlignment;
    private bool? justified;
    private RangeBounds2 fontColor;

    internal string GetFontName() { return fontName; }
    internal void SetFontName(string A_0) { fontName = A_0; }
    internal bool? GetBold() { return bold; }
    internal void SetBold(bool? A_0) { bold = A_0; }
    internal bool? GetItalic() { return italic; }
    internal void SetItalic(bool? A_0) { italic = A_0; }
    internal bool? GetUnderline() { return underline; }
    internal void SetUnderline(bool? A_0) { underline = A_0; }
    internal bool? GetStrikeout() { return strikeout; }
    internal void SetStrikeout(bool? A_0) { strikeout = A_0; }
    internal bool? GetSuperscript() { return superscript; }
    internal void SetSuperscript(bool? A_0) { superscript = A_0; }
    internal bool? GetSubscript() { return subscript; }
    internal void SetSubscript(bool? A_0) { subscript = A_0; }
    internal bool? GetShadow() { return shadow; }
    internal void SetShadow(bool? A_0) { shadow = A_0; }
    internal bool? GetOutline() { return outline; }
    internal void SetOutline(bool? A_0) { outline = A_0; }
    internal bool? GetCondensed() { return condensed; }
    internal void SetCondensed(bool? A_0) { condensed = A_0; }
    internal bool? GetExtended() { return extended; }
    internal void SetExtended(bool? A_0) { extended = A_0; }
    internal bool? GetWrapped() { return wrapped; }
    internal void SetWrapped(bool? A_0) { wrapped = A_0; }
    internal TextHorizontalAlignmentType? GetHorizontalAlignment() { return horizontalAlignment; }
    internal void SetHorizontalAlignment(TextHorizontalAlignmentType? A_0) { horizontalAlignment = A_0; }
    internal TextVerticalAlignmentType? GetVerticalAlignment() { return verticalAlignment; }
    internal void SetVerticalAlignment(TextVerticalAlignmentType? A_0) { verticalAlignment = A_0; }
    internal bool? GetJustified() { return justified; }
    internal void SetJustified(bool? A_0) { justified = A_0; }
    internal RangeBounds2 GetFontColor() { return fontColor; }
    internal void SetFontColor(RangeBounds2 A_0) { fontColor = A_0; }
}

/// <summary>
/// A list of filter columns plus an active flag that is stored separately and starts as null.
/// </summary>
class QueryList : List<FilterColumnModel>
    {
    private bool? active;

    internal bool? GetActive() { return active; }
    internal void SetActive(bool? A_0) { active = A_0; }
}

class EntryList : List<NamedEntry>
    {}

/// <summary>
/// A key/value pair of strings. EntryList does not check for duplicate or null keys, so lookups by
/// key must handle repeats.
/// </summary>
class NamedEntry
    {
    private string key;
    private string value;

    internal string GetKey() { return key; }
    internal void SetKey(string A_0) { key = A_0; }
    internal string GetValue() { return value; }
    internal void SetValue(string A_0) { value = A_0; }
}

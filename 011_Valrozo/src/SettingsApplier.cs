/// <summary>
/// Copies formatting from three optional sources onto a sheet range: a cell format, a font item,
/// and an item node that holds four decorations, keyed by Bottom2, Left2, Right2 and Top2. Each
/// decoration supplies one format and one value. The setters only store the sources, and
/// ApplySettings reads them when it is called, so they must be set beforehand. A null source is
/// skipped, and the range properties it would fill are left as they were.
/// </summary>
internal class SettingsApplier {
    private ItemNode itemProvider;
    private CellFormat optionsProvider;
    private FontItem sessionState;

    internal void ApplySettings(ISheetRange range) {
        Decoration d = default;
        // When a cell format is present, its fill, fill format and number format are copied first,
        // and then the range is marked as patterned and customized.
        if (this.optionsProvider != null) {
            ((ICellProperties)range).Fill(this.optionsProvider.GetFill());
            range.FillFormat().Assign(this.optionsProvider.GetFillFormat(), true);
            range.NumberFormat().Assign(this.optionsProvider.GetNumberFormat(), true);
            ((ICellProperties)range).Patterned(true);
            range.SetCustomized(true);
        }
        if (this.sessionState != null) {
            // The font-style format is copied only when Kind is not None, but the six properties
            // below are set whenever the font item exists.
            if (this.sessionState.Kind() != Alignment2.None) {
                range.FontStyleFormat().Assign(this.sessionState.Cache(), true);
            }
            ((ICellProperties)range).IndentColor(this.sessionState.Enabled());
            ((ICellProperties)range).Emphasized(this.sessionState.Selected());
            ((ICellProperties)range).Hidden(this.sessionState.Hidden());
            ((ICellProperties)range).CenterAligned(this.sessionState.Required());
            ((ICellProperties)range).RightAligned(this.sessionState.Focused());
            ((ICellProperties)range).Layout(this.sessionState.Alignment());
        }
        if (this.itemProvider != null) {
            // Each lookup is checked for null on its own, so a node holding only some of the four
            // decorations still applies the ones it has.
            d = (Decoration)itemProvider.GetDecoration(Style.Bottom2);
            if (d != null) {
                range.FontFormat().Assign(d.GetStore(), true);
                ((ICellProperties)range).Outline(d.GetOwner());
            }
            d = (Decoration)itemProvider.GetDecoration(Style.Left2);
            if (d != null) {
                range.TextFormat().Assign(d.GetStore(), true);
                ((ICellProperties)range).Orientation(d.GetOwner());
            }
            d = (Decoration)itemProvider.GetDecoration(Style.Right2);
            if (d != null) {
                range.PatternFormat().Assign(d.GetStore(), true);
                ((ICellProperties)range).Tint(d.GetOwner());
            }
            d = (Decoration)itemProvider.GetDecoration(Style.Top2);
            if (d != null) {
                range.IndentFormat().Assign(d.GetStore(), true);
                ((ICellProperties)range).Pattern(d.GetOwner());
            }
        }
    }
    public ItemNode GetItemProvider() {
        return this.itemProvider;
    }
    public void SetItemProvider(ItemNode A_0) {
        this.itemProvider = A_0;
    }
    public CellFormat GetOptionsProvider() {
        return this.optionsProvider;
    }
    public void SetOptionsProvider(CellFormat A_0) {
        this.optionsProvider = A_0;
    }
    public FontItem GetSessionState() {
        return this.sessionState;
    }
    public void SetSessionState(FontItem A_0) {
        this.sessionState = A_0;
    }
}

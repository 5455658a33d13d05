/// <summary>
/// Base for choice form fields: Initialize sets FT to Ch, the option list is created on first
/// GetOptions and stored under Opt, and the selected index starts at -1 for no selection.
/// </summary>
internal abstract class ChoiceField : FormField {
    internal ChoiceField() {
        this.selectedIndex = -1;
    }
    public ChoiceField(Page page, string name) : base(page, name) {
        this.selectedIndex = -1;
    }
    internal override void Draw() {
        base.Draw();
    }
    protected override void Initialize() {
        base.Initialize();
        base.Dictionary.Set("FT", (ContentEntry) new PdfName("Ch"));
    }
    public OptionList GetOptions() {
        if (this.options == null) {
            this.options = new OptionList();
            base.Dictionary.Set("Opt", this.options);
        }
        return this.options;
    }
    public int GetSelectedIndex() {
        return this.selectedIndex;
    }
    public void SetSelectedIndex(int index) {
        // The range is checked against GetOptions, so with an empty list every index is rejected;
        // three options accept only 0 to 2.
        if (index < 0 || index >= this.GetOptions().Count) {
            throw new System.ArgumentOutOfRangeException("SelectedIndex");
        }
        if (this.selectedIndex != index) {
            this.selectedIndex = index;
            base.Dictionary.Set("I", new PdfArray(new int[] { this.selectedIndex }));
        }
    }
    /// <summary>
    /// Reads the options field directly, so GetOptions must already have created the list.
    /// </summary>
    public OptionItem GetSelectedItem() {
        return this.options.GetItem(this.selectedIndex);
    }
    public string GetSelectedValue() {
        OptionItem item = this.options.GetItem(this.selectedIndex);
        return item.GetValue();
    }
    public void SetSelectedValue(string value) {
        if (value == null) {
            throw new System.ArgumentNullException("SelectedValue");
        }
        // Changes the value of the currently selected item rather than selecting another item.
        OptionItem item = this.options.GetItem(this.selectedIndex);
        if (item.GetValue() != value) {
            item.SetValue(value);
        }
    }
    private OptionList options;
    private int selectedIndex;
}

/// <summary>
/// Edits one cell format from a document's format collection, selected by index, and exposes its
/// properties as paired getter and setter methods over the underlying CellFormat5. Each getter
/// first calls EnsureLoaded. Each setter returns early when the value is unchanged; otherwise it
/// brackets the write between AddRef and the base class's Resume, and Refresh commits the document
/// when the reference count is zero. A presenter bound to the format's font and a lazily created
/// navigator feed changes back: the presenter's ordinal becomes the font index, and the navigator's
/// model replaces Model. Border, fill, line and shadow setters also move a Preset or Theme
/// alignment to Custom through ResetLayout.
/// </summary>
internal class ItemEditor : ReferenceCounted, ISheetFormat, ICountable, CellView, IValueConverter {
    /// <summary>
    /// Supplies formats, fonts, styles and style views. It is set by the constructor, AttachOwner
    /// or Convert, and CommitDocument commits it.
    /// </summary>
    internal Document2 OwnerDocument;
    /// <summary>
    /// Built and cached by Handle, and cleared by Convert so that a copy builds its own.
    /// </summary>
    private ItemNode node;
    /// <summary>
    /// Created once by SelectItem and reattached to each newly selected font; Layout and its
    /// aliases return it.
    /// </summary>
    internal ItemWrapper3 ItemPresenter;
    /// <summary>
    /// Created on the first Navigator call, wrapping whichever Model is current at that moment.
    /// </summary>
    private Navigator navigator;
    /// <summary>
    /// The format being edited. It stays null until SelectItem or a navigator change sets it, so
    /// getters need a selection first.
    /// </summary>
    internal CellFormat5 Model;
    /// <summary>
    /// Raised only by the Label, Level and Hint setters; AddChanged and RemoveChanged manage
    /// subscribers.
    /// </summary>
    private System.EventHandler changed;
    IContextProvider IContextProvider.GetOwnerProxy() {
        return this.GetRootNode();
    }
    IContextProvider IContextProvider.GetTargetProxy() {
        // Model must be a ProxyWrapper, and its target proxy must implement IContextProvider, or
        // one of the casts throws.
        return (IContextProvider)this.GetModelObject();
    }
    /// <summary>
    /// Leaves Model unset, so SelectItem must run before any getter reads it.
    /// </summary>
    public ItemEditor(Document2 document) {
        OwnerDocument = document;
    }
    public ItemEditor(Document2 document, int index) : this(document) {
        SelectItem(index);
    }
    /// <summary>
    /// Every getter runs this before reading Model. It is empty here, so a subclass can load state
    /// on demand.
    /// </summary>
    internal virtual void EnsureLoaded() {
    }
    public override void Reset() {
        base.Reset();
    }
    /// <summary>
    /// Called after a styling setter writes. A format whose alignment is Preset or Theme is
    /// switched to Custom and its colors are set to null. For example, Theme becomes Custom with
    /// null colors, while Custom stays Custom and keeps its colors.
    /// </summary>
    public void ResetLayout() {
        CellStyleKey key = Model.Alignment();
        if (key != CellStyleKey.Preset && key != CellStyleKey.Theme)
            return;
        Model.Alignment(CellStyleKey.Custom);
        Model.SetColors(null);
    }
    /// <summary>
    /// Clones through the base converter, rebinds the copy to the document found in source, and
    /// reselects this editor's item index there.
    /// </summary>
    public override object Convert(object source) {
        int code = 8;
        ItemEditor copy = (ItemEditor)base.Convert(source);
        copy.OwnerDocument = ProxyWrapper.CastTo(source, typeof(Document2)) as Document2;
        // A source that yields no Document2 cannot host the copy, so conversion fails.
        if (copy.OwnerDocument == null)
            throw new System.ArgumentOutOfRangeException(Module.Decode("", code), Module.Decode("", code));
        // Clearing node, model and presenter on the clone makes SelectItem fetch fresh objects
        // from the new document. If Model were left with the same index, SelectItem would return
        // early.
        copy.node = null;
        copy.Model = null;
        copy.ItemPresenter = null;
        copy.SelectItem(Model.GetItemIndex());
        return copy;
    }
    public override void Refresh() {
        // Commits the owner document only when the reference count is zero after the base refresh.
        base.Refresh();
        if (this.GetRefCount() == 0)
            CommitDocument();
    }
    internal void RaiseChanged() {
        if (changed != null)
            changed(this, System.EventArgs.Empty);
    }
    internal void CommitDocument() {
        OwnerDocument.Commit();
    }
    /// <summary>
    /// For example, if item 3 is already selected, the call does nothing. Otherwise Model becomes
    /// format 3, and the presenter is attached to the font whose index format 3 names.
    /// </summary>
    public void SelectItem(int index) {
        FontItem font;
        if (Model != null && Model.GetItemIndex() == index)
            return;
        Model = OwnerDocument.GetFormats().GetItem(index);
        int fontIndex = Model.GetFontIndex();
        // The as cast yields null when the font entry is not a FontItem, and the presenter is then
        // attached to that null.
        font = OwnerDocument.GetFonts().GetItem(fontIndex) as FontItem;
        // The presenter and its handler are made only once, so repeated selections do not
        // subscribe OnPresenterChanged again.
        if (ItemPresenter == null) {
            ItemPresenter = new ItemWrapper3();
            ItemPresenter.AddChanged(new System.EventHandler(this.OnPresenterChanged));
        }
        ItemPresenter.Attach(font);
    }
    /// <summary>
    /// A failed cast leaves OwnerDocument null and throws ArgumentNullException.
    /// </summary>
    internal virtual void AttachOwner(object owner) {
        int code = 1;
        OwnerDocument = ProxyWrapper.CastTo(owner, typeof(Document2)) as Document2;
        if (OwnerDocument == null)
            throw new System.ArgumentNullException(Module.Decode("", code), Module.Decode("", code));
    }
    public void BindPresenter() {
        // Unlike SelectItem, this cast throws when Model.Layout() is not a FontItem instead of
        // passing null.
        ItemPresenter.Attach((FontItem)(object)Model.Layout());
    }
    /// <summary>
    /// Writes the presenter's ordinal back as the format's font index. SetIndex makes a repeated
    /// ordinal a no-op.
    /// </summary>
    private void OnPresenterChanged(object sender, System.EventArgs e) {
        this.SetIndex(ItemPresenter.Ordinal());
    }
    /// <summary>
    /// Swaps the edited format for the navigator's current model inside an AddRef/Resume pair, the
    /// same bracket a setter uses.
    /// </summary>
    private void OnNavigatorChanged(object sender, System.EventArgs e) {
        AddRef();
        Model = navigator.GetModel();
        ((ReferenceCounted)this).Resume();
    }
    public OwnerContext GetRootNode() {
        return Model.Owner();
    }
    /// <summary>
    /// Built once on the root of the current Model, with this editor passed as both owner object
    /// and ISheetFormat.
    /// </summary>
    public BorderSetCore Handle() {
        EnsureLoaded();
        if (node == null)
            node = new ItemNode(this.GetRootNode(), (object)this, (ISheetFormat)this);
        return node;
    }
    public ColorValue GetLayoutInfo() {
        EnsureLoaded();
        return Model.GetLayoutInfo();
    }
    public BorderStyle GetSelection() {
        EnsureLoaded();
        return Model.GetSelection();
    }
    public void SetSelection(BorderStyle value) {
        if (GetSelection() == value)
            return;
        // Every plain setter follows this pattern: skip when equal, otherwise AddRef, write, then
        // Resume. The cast calls ReferenceCounted.Resume rather than this class's Resume, which
        // returns Model.
        AddRef();
        Model.SetSelection(value);
        ((ReferenceCounted)this).Resume();
    }
    void ISheetFormat.SetSelectionBorder(BorderStyle value) {
        this.SetSelection(value);
    }
    /// <summary>
    /// BeginUpdate and EndUpdate expose the same AddRef/Resume pair, so a caller can span several
    /// writes with one bracket.
    /// </summary>
    void ISheetFormat.BeginUpdate() {
        AddRef();
    }
    void ISheetFormat.EndUpdate() {
        ((ReferenceCounted)this).Resume();
    }
    void ISheetFormat.ApplySelection(BorderStyle value) {
        this.SetSelection(value);
    }
    public bool AllSelected() {
        return false;
    }
    public System.Drawing.Color BorderColor() {
        EnsureLoaded();
        return Model.BorderColor();
    }
    public void BorderColor(System.Drawing.Color value) {
        // An equal color skips the write unless the border style is Auto. With Auto, the same
        // color is written again and ResetLayout still runs.
        if (this.BorderColor() == value && this.BorderStyle() != Alignment2.Auto)
            return;
        AddRef();
        Model.BorderColor(value);
        this.ResetLayout();
        ((ReferenceCounted)this).Resume();
    }
    public Alignment2 BorderStyle() {
        EnsureLoaded();
        return Model.BorderStyle();
    }
    public void BorderStyle(Alignment2 value) {
        // Under a Theme alignment even an unchanged style is rewritten. ResetLayout then switches
        // the format to Custom with cleared colors.
        if (this.BorderStyle() == value && this.Alignment() != CellStyleKey.Theme)
            return;
        AddRef();
        Model.BorderStyle(value);
        this.ResetLayout();
        ((ReferenceCounted)this).Resume();
    }
    public ColorValue GetFormat() {
        EnsureLoaded();
        return Model.GetFormat();
    }
    public BorderStyle GetFocus() {
        EnsureLoaded();
        return Model.GetFocus();
    }
    /// <summary>
    /// Also forces Model visible. The updating flag keeps this to one AddRef/Resume pair whether
    /// one or both writes happen. An unchanged focus on a hidden format still makes the format
    /// visible.
    /// </summary>
    public void SetFocus(BorderStyle value) {
        bool updating = false;
        if (GetFocus() != value) {
            AddRef();
            Model.SetFocus(value);
            updating = true;
        }
        if (!Model.IsVisible()) {
            if (!updating)
                AddRef();
            Model.SetVisible(true);
            updating = true;
        }
        if (updating)
            ((ReferenceCounted)this).Resume();
    }
    /// <summary>
    /// Through ISheetFormat, SetSelection maps to SetFocus, while ApplySelection and
    /// SetSelectionBorder map to SetSelection.
    /// </summary>
    void ISheetFormat.SetSelection(BorderStyle value) {
        this.SetFocus(value);
    }
    public bool IsVisible() {
        EnsureLoaded();
        return Model.IsVisible();
    }
    public void SetVisible(bool value) {
        if (IsVisible() == value)
            return;
        AddRef();
        Model.SetVisible(value);
        ((ReferenceCounted)this).Resume();
    }
    public BorderStyle GetHover() {
        EnsureLoaded();
        return Model.GetHover();
    }
    /// <summary>
    /// Any hover value other than None also enables a disabled format, within the same single
    /// AddRef/Resume pair. None never changes the enabled state.
    /// </summary>
    public void SetHover(BorderStyle value) {
        bool updating = false;
        if (this.GetHover() != value) {
            AddRef();
            Model.SetHover(value);
            updating = true;
        }
        if (!Model.IsEnabled() && value != global::BorderStyle.None) {
            if (!updating)
                AddRef();
            Model.SetEnabled(true);
            updating = true;
        }
        if (updating)
            ((ReferenceCounted)this).Resume();
    }
    void ISheetFormat.ApplyHover(BorderStyle value) {
        this.SetHover(value);
    }
    public bool IsEnabled() {
        EnsureLoaded();
        return Model.IsEnabled();
    }
    public void SetEnabled(bool value) {
        if (IsEnabled() == value)
            return;
        AddRef();
        Model.SetEnabled(value);
        ((ReferenceCounted)this).Resume();
    }
    public Alignment2 FillStyle() {
        EnsureLoaded();
        return Model.FillStyle();
    }
    /// <summary>
    /// Unlike BorderColor, equality alone skips this setter, and an actual change also runs
    /// ResetLayout. The line setters below work the same way.
    /// </summary>
    public void FillStyle(Alignment2 value) {
        if (this.FillStyle() == value)
            return;
        AddRef();
        Model.FillStyle(value);
        this.ResetLayout();
        ((ReferenceCounted)this).Resume();
    }
    public System.Drawing.Color FillColor() {
        EnsureLoaded();
        return Model.FillColor();
    }
    public void FillColor(System.Drawing.Color value) {
        if (this.FillColor() == value)
            return;
        AddRef();
        Model.FillColor(value);
        this.ResetLayout();
        ((ReferenceCounted)this).Resume();
    }
    public Alignment2 LineStyle() {
        EnsureLoaded();
        return Model.LineStyle();
    }
    public void LineStyle(Alignment2 value) {
        if (LineStyle() == value)
            return;
        AddRef();
        Model.LineStyle(value);
        this.ResetLayout();
        ((ReferenceCounted)this).Resume();
    }
    public System.Drawing.Color LineColor() {
        EnsureLoaded();
        return Model.LineColor();
    }
    public void LineColor(System.Drawing.Color value) {
        if (this.LineColor() == value)
            return;
        AddRef();
        Model.LineColor(value);
        this.ResetLayout();
        ((ReferenceCounted)this).Resume();
    }
    public CellStyleKey Alignment() {
        EnsureLoaded();
        return Model.Alignment();
    }
    /// <summary>
    /// Writing the alignment directly bypasses ResetLayout. Choosing Preset or Theme here stays in
    /// place until the next styling setter runs.
    /// </summary>
    public void Alignment(CellStyleKey value) {
        if (this.Alignment() == value)
            return;
        AddRef();
        Model.Alignment(value);
        ((ReferenceCounted)this).Resume();
    }
    /// <summary>
    /// Returns the presenter, not Model's own layout. GetVisual, GetFont and e5 return this same
    /// object.
    /// </summary>
    public IVisualElement Layout() {
        EnsureLoaded();
        return ItemPresenter;
    }
    public int GetIndex() {
        EnsureLoaded();
        return Model.GetFontIndex();
    }
    /// <summary>
    /// Also reached from OnPresenterChanged, so an ordinal equal to the stored font index writes
    /// nothing.
    /// </summary>
    public void SetIndex(int value) {
        if (GetIndex() == value)
            return;
        AddRef();
        Model.SetFontIndex(value);
        ((ReferenceCounted)this).Resume();
    }
    public bool Visible() {
        EnsureLoaded();
        return Model.Visible();
    }
    public void Visible(bool value) {
        if (Visible() == value)
            return;
        AddRef();
        Model.Visible(value);
        ((ReferenceCounted)this).Resume();
    }
    public Stage Dock() {
        EnsureLoaded();
        return Model.Dock();
    }
    public void Dock(Stage value) {
        if (this.Dock() == value)
            return;
        AddRef();
        Model.Dock(value);
        ((ReferenceCounted)this).Resume();
    }
    public bool Enabled() {
        EnsureLoaded();
        return Model.Enabled();
    }
    public void Enabled(bool value) {
        if (Enabled() == value)
            return;
        AddRef();
        Model.Enabled(value);
        ((ReferenceCounted)this).Resume();
    }
    public bool Locked() {
        EnsureLoaded();
        return Model.Locked();
    }
    public void Locked(bool value) {
        if (Locked() == value)
            return;
        AddRef();
        Model.Locked(value);
        ((ReferenceCounted)this).Resume();
    }
    public bool Focused() {
        EnsureLoaded();
        return Model.Focused();
    }
    public void Focused(bool value) {
        if (this.Focused() == value)
            return;
        AddRef();
        Model.Focused(value);
        ((ReferenceCounted)this).Resume();
    }
    public bool Expanded() {
        EnsureLoaded();
        return Model.Expanded();
    }
    public void Expanded(bool value) {
        if (this.Expanded() == value)
            return;
        AddRef();
        Model.Expanded(value);
        ((ReferenceCounted)this).Resume();
    }
    public bool Checked() {
        EnsureLoaded();
        return Model.Checked();
    }
    public void Checked(bool value) {
        if (this.Checked() == value)
            return;
        AddRef();
        Model.Checked(value);
        ((ReferenceCounted)this).Resume();
    }
    public bool Selectable() {
        EnsureLoaded();
        return Model.Selectable();
    }
    public void Selectable(bool value) {
        if (Selectable() == value)
            return;
        AddRef();
        Model.Selectable(value);
        ((ReferenceCounted)this).Resume();
    }
    public int Priority() {
        EnsureLoaded();
        return Model.Priority();
    }
    public void Priority(int value) {
        if (Priority() == value)
            return;
        AddRef();
        Model.Priority(value);
        ((ReferenceCounted)this).Resume();
    }
    /// <summary>
    /// The navigator wraps the Model current at its first creation, and later SelectItem calls do
    /// not rebuild it. Its changes come back through OnNavigatorChanged.
    /// </summary>
    public IBorderStyle Navigator() {
        if (navigator == null) {
            navigator = new Navigator(Model);
            navigator.AddChanged(new System.EventHandler(OnNavigatorChanged));
        }
        EnsureLoaded();
        return navigator;
    }
    public bool OnDisposing() {
        EnsureLoaded();
        return Model.OnDisposing();
    }
    public void AllVisible(bool value) {
        if (this.OnDisposing() == value)
            return;
        AddRef();
        Model.AllVisible(value);
        ((ReferenceCounted)this).Resume();
    }
    /// <summary>
    /// True when ComponentCollection.AreEqual finds this editor different from the style view
    /// registered under the first name in CellStyle3.Names.
    /// </summary>
    public bool HasMatch() {
        EnsureLoaded();
        string name = CellStyle3.Names[0];
        return !ComponentCollection.AreEqual((CellView)this, OwnerDocument.GetStyleViews().Find(name));
    }
    public bool Resizable() {
        EnsureLoaded();
        return Model.Resizable();
    }
    public void Resizable(bool value) {
        if (Resizable() == value)
            return;
        AddRef();
        Model.Resizable(value);
        ((ReferenceCounted)this).Resume();
    }
    public ColorValue GetDetails() {
        EnsureLoaded();
        return Model.GetDetails();
    }
    public BorderStyle GetActiveItem() {
        EnsureLoaded();
        return Model.GetActiveItem();
    }
    public void SetActiveItem(BorderStyle value) {
        if (GetActiveItem() == value)
            return;
        AddRef();
        Model.SetActiveItem(value);
        ((ReferenceCounted)this).Resume();
    }
    public bool Collapsible() {
        EnsureLoaded();
        return Model.Collapsible();
    }
    public void Collapsible(bool value) {
        if (this.Collapsible() == value)
            return;
        AddRef();
        Model.Collapsible(value);
        ((ReferenceCounted)this).Resume();
    }
    /// <summary>
    /// Resolves the name through the format's style reference index. A missing style throws
    /// ArgumentNullException instead of returning null.
    /// </summary>
    public string Title() {
        int code = 18;
        EnsureLoaded();
        int styleIndex = Model.GetStyleReference().GetIndex();
        CellStyle3 style = OwnerDocument.GetStyles().Find(styleIndex);
        if (style == null)
            throw new System.ArgumentNullException(Module.Decode("", code), Module.Decode("", code));
        return style.Name();
    }
    public string Label() {
        EnsureLoaded();
        return Model.Label();
    }
    /// <summary>
    /// Compares strings by value. The change completes its AddRef/Resume pair before changed
    /// subscribers run, so handlers see the new label.
    /// </summary>
    public void Label(string value) {
        if (!(this.Label() != value))
            return;
        AddRef();
        Model.Label(value);
        ((ReferenceCounted)this).Resume();
        this.RaiseChanged();
    }
    public int Level() {
        EnsureLoaded();
        return Model.Level();
    }
    /// <summary>
    /// Like Label and Hint, this setter notifies changed subscribers after the write; no other
    /// setter does.
    /// </summary>
    public void Level(int value) {
        if (Level() == value)
            return;
        AddRef();
        Model.Level(value);
        ((ReferenceCounted)this).Resume();
        this.RaiseChanged();
    }
    public string Hint() {
        EnsureLoaded();
        return Model.Hint();
    }
    public void Hint(string value) {
        if (!(Hint() != value))
            return;
        AddRef();
        Model.Hint(value);
        ((ReferenceCounted)this).Resume();
        this.RaiseChanged();
    }
    public IIndexed Parent() {
        EnsureLoaded();
        return Model.Parent();
    }
    /// <summary>
    /// Model must be a ProxyWrapper or this cast throws.
    /// </summary>
    public object GetModelObject() {
        return ((ProxyWrapper)Model).GetTargetProxy();
    }
    public System.Drawing.Color ShadowColor() {
        EnsureLoaded();
        return Model.ShadowColor();
    }
    /// <summary>
    /// An equal color skips the write unless the shadow style is Default, in which case it is
    /// rewritten and ResetLayout runs.
    /// </summary>
    public void ShadowColor(System.Drawing.Color value) {
        if (ShadowColor() == value && this.ShadowStyle() != Alignment2.Default)
            return;
        AddRef();
        Model.ShadowColor(value);
        this.ResetLayout();
        ((ReferenceCounted)this).Resume();
    }
    public Alignment2 ShadowStyle() {
        EnsureLoaded();
        return Model.ShadowStyle();
    }
    /// <summary>
    /// Like BorderStyle, a Theme alignment forces the rewrite, so ResetLayout turns it into Custom.
    /// </summary>
    public void ShadowStyle(Alignment2 value) {
        if (this.ShadowStyle() == value && this.Alignment() != CellStyleKey.Theme)
            return;
        AddRef();
        Model.ShadowStyle(value);
        this.ResetLayout();
        ((ReferenceCounted)this).Resume();
    }
    public SaveFlags Anchor() {
        EnsureLoaded();
        return Model.Anchor();
    }
    public void Anchor(SaveFlags value) {
        if (Anchor() == value)
            return;
        AddRef();
        Model.Anchor(value);
        ((ReferenceCounted)this).Resume();
    }
    public ColorValue GetBounds() {
        EnsureLoaded();
        return Model.GetBounds();
    }
    public BorderStyle GetCurrent() {
        EnsureLoaded();
        return Model.GetCurrent();
    }
    public void SetCurrent(BorderStyle value) {
        if (this.GetCurrent() == value)
            return;
        AddRef();
        Model.SetCurrent(value);
        ((ReferenceCounted)this).Resume();
    }
    public int Order() {
        EnsureLoaded();
        return Model.Order();
    }
    public void Order(int value) {
        if (this.Order() == value)
            return;
        AddRef();
        Model.Order(value);
        ((ReferenceCounted)this).Resume();
    }
    public bool Pinned() {
        EnsureLoaded();
        return Model.Pinned();
    }
    public void Pinned(bool value) {
        if (Pinned() == value)
            return;
        AddRef();
        Model.Pinned(value);
        ((ReferenceCounted)this).Resume();
    }
    public ColorValue GetContent() {
        EnsureLoaded();
        return Model.GetContent();
    }
    public BorderStyle GetAnchorItem() {
        EnsureLoaded();
        return Model.GetAnchorItem();
    }
    public void SetAnchorItem(BorderStyle value) {
        if (GetAnchorItem() == value)
            return;
        AddRef();
        Model.SetAnchorItem(value);
        ((ReferenceCounted)this).Resume();
    }
    public Step Mode() {
        EnsureLoaded();
        return Model.Mode();
    }
    public void Mode(Step value) {
        if (this.Mode() == value)
            return;
        AddRef();
        Model.Mode(value);
        ((ReferenceCounted)this).Resume();
    }
    public Document2 GetDocument() {
        return OwnerDocument;
    }
    /// <summary>
    /// Hides the base class's Resume, which is why the setters cast to ReferenceCounted. This one
    /// only returns the loaded Model.
    /// </summary>
    public CellFormat5 Resume() {
        EnsureLoaded();
        return Model;
    }
    public bool Hidden() {
        EnsureLoaded();
        return Model.Hidden();
    }
    public void Hidden(bool value) {
        if (Hidden() == value)
            return;
        AddRef();
        Model.Hidden(value);
        ((ReferenceCounted)this).Resume();
    }
    public int GetItemCount() {
        EnsureLoaded();
        return Model.GetCount();
    }
    /// <summary>
    /// Counting through ICountable reports the model's item count.
    /// </summary>
    int ICountable.Reset() {
        return this.GetItemCount();
    }
    /// <summary>
    /// Lock-free add: combines the handler with the delegate last read and publishes only if no
    /// other thread replaced it in between. Otherwise it retries with the newer value.
    /// </summary>
    public void AddChanged(System.EventHandler value) {
        System.EventHandler current, previous;
        current = changed;
        do {
            previous = current;
            current = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref changed, (System.EventHandler)System.Delegate.Combine(previous, value), previous);
        }while ((object)current != (object)previous);
    }
    /// <summary>
    /// Same retry loop using Delegate.Remove. Removing a handler that was never added leaves the
    /// invocation list unchanged.
    /// </summary>
    public void RemoveChanged(System.EventHandler value) {
        System.EventHandler current, previous;
        current = changed;
        do {
            previous = current;
            current = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref changed, (System.EventHandler)System.Delegate.Remove(previous, value), previous);
        }while ((object)current != (object)previous);
    }
    public IVisualElement GetVisual() {
        return this.Layout();
    }
    public IVisualElement GetFont() {
        return this.Layout();
    }
    public IVisualElement e5() {
        return this.Layout();
    }
    public IBorderStyle HasFlagsCD() {
        return this.Navigator();
    }
    public bool e6() {
        return this.OnDisposing();
    }
    public void e7(bool value) {
        this.AllVisible(value);
    }
    /// <summary>
    /// Takes a reference with no matching Resume here, so the caller must balance it.
    /// </summary>
    public void Activate() {
        this.AddRef();
    }
}

/*
 * Exposes one CellView2 and the cell range it covers as IWorksheetProperties, with every getter
 * reading straight from the wrapped view. The constructor takes a supplied view, or builds one
 * through the range's worksheet and adds the range to it. Most setters skip unchanged values and
 * otherwise put the write between AddRef and Resume from the ReferenceCounted base. When
 * GetRefCount reports zero, Reset swaps in a private copy of the view and Refresh resolves it back
 * through the host's GetOrAdd. Refresh uses the view that a preceding Reset saved to hand the
 * range back to it.
 */
using System;
namespace Valrozo {
    namespace Documents {
        namespace Xls {
            internal partial class WrappedItemProxy : ReferenceCounted, IWorksheetProperties {
                /// <summary>
                /// The view that every property reads and writes; Reset and Refresh can replace it
                /// with another instance.
                /// </summary>
                private CellView2 view;
                /// <summary>
                /// Holds the view that was active before Reset swapped in a copy, so that Refresh
                /// can hand the range back to it; Refresh sets it back to null.
                /// </summary>
                private CellView2 savedView;
                /// <summary>
                /// The cell range this proxy covers; it is added to each view that the constructor
                /// builds and to each copy that Reset makes.
                /// </summary>
                private CellRange2 range;
                /// <summary>
                /// A null view makes the constructor build one; otherwise the given view is kept as
                /// it is, and the range is not added to it.
                /// </summary>
                public WrappedItemProxy(CellRange2 range, CellView2 view) {
                    if (view == null) {
                        // Builds the view from the range's own worksheet: a DataValidation-kind
                        // header gets a collection from the worksheet's hit tester, a Table record
                        // is looked up in that collection, and the range is added to the view that
                        // comes back.
                        Worksheet worksheet = range.GetCellStore();
                        RecordHeader header = (RecordHeader)RecordFactory2.Create(RecordKind2.DataValidation);
                        ItemCollection7 items = worksheet.GetHitTester().CreateCollection(header);
                        RecordTable3 table = (RecordTable3)RecordFactory2.Create(RecordKind2.Table);
                        view = items.Lookup(table);
                        view.AddBlock(range);
                    }
                    this.view = view;
                    this.range = range;
                }
                /// <summary>
                /// Only when the reference count is zero does Reset build a fresh CellView2 from
                /// the current view's host and content, add the range to it, and keep the old view
                /// in savedView before base.Reset runs.
                /// </summary>
                public override void Reset() {
                    if (this.GetRefCount() == 0) {
                        CellView2 copy = new CellView2(view.Host(), view.Content());
                        copy.AddBlock(range);
                        savedView = view;
                        view = copy;
                    }
                    base.Reset();
                }
                /// <summary>
                /// base.Refresh runs first, so the zero-count check below sees the count as it
                /// stands after the base class has refreshed.
                /// </summary>
                public override void Refresh() {
                    base.Refresh();
                    if (this.GetRefCount() != 0) {
                        return;
                    }
                    // GetOrAdd on the host may return a different instance from the copy made in
                    // Reset, so the result replaces view.
                    view = view.Host().GetOrAdd(view);
                    // Reference comparison: the range is pushed back with SetRange only when the
                    // host returned some other object than the saved view. If no Reset came
                    // before, savedView is null and this step is skipped.
                    if (savedView != null && (object)savedView != (object)view) {
                        savedView.SetRange(range);
                    }
                    savedView = null;
                }
                public Alignment4 Mode {
                    get {
                        return view.Mode();
                    }
                    // Both the mode write and any change to IsEnabled happen inside one
                    // AddRef/Resume bracket.
                    set {
                        if (this.Mode == value) {
                            return;
                        }
                        AddRef();
                        view.Mode(value);
                        // Any mode other than Left2 turns off an enabled view. Example: with
                        // IsEnabled true, setting Mode to a value other than Left2 leaves
                        // IsEnabled false, while setting it to Left2 keeps it true.
                        if (view.IsEnabled() && value != Alignment4.Left2) {
                            view.IsEnabled(false);
                        }
                        Resume();
                    }
                }
                public OwnerContext Layout {
                    get {
                        return view.Context();
                    }
                }
                public FileKind Style {
                    get {
                        return view.Style();
                    }
                    set {
                        if (Style != value) {
                            AddRef();
                            view.Style(value);
                            Resume();
                        }
                    }
                }
                public CellRange Target {
                    get {
                        return view.Target();
                    }
                    set {
                        // Compares by reference, so a distinct CellRange object with the same
                        // cells is still written to the view.
                        if ((object)Target != (object)value) {
                            AddRef();
                            view.Target(value);
                            Resume();
                        }
                    }
                }
                public string Title {
                    get {
                        return view.Title();
                    }
                    set {
                        if (this.Title != value) {
                            AddRef();
                            view.Subtitle(value);
                            Resume();
                        }
                    }
                }
                public string Subtitle {
                    get {
                        return view.Subtitle();
                    }
                    set {
                        if (this.Subtitle != value) {
                            AddRef();
                            view.Title(value);
                            Resume();
                        }
                    }
                }
                public AlertStyleKind Alignment {
                    get {
                        return view.Alignment();
                    }
                    set {
                        if (this.Alignment != value) {
                            AddRef();
                            view.Alignment(value);
                            Resume();
                        }
                    }
                }
                public DateTime Timestamp {
                    get {
                        return view.Timestamp();
                    }
                    set {
                        // Writes even when the value is unchanged if the current Timestamp is
                        // DateTime.MinValue. Example: current MinValue and new MinValue still
                        // reach the view.
                        if (Timestamp != value || this.Timestamp == DateTime.MinValue) {
                            AddRef();
                            view.Date(value);
                            Resume();
                        }
                    }
                }
                public string Caption {
                    get {
                        return view.Caption();
                    }
                    set {
                        if (this.Caption != value) {
                            AddRef();
                            view.Caption(value);
                            Resume();
                        }
                    }
                }
                public bool IsVisible {
                    get {
                        return view.IsVisible();
                    }
                    set {
                        if (IsVisible != value) {
                            AddRef();
                            view.IsVisible(value);
                            Resume();
                        }
                    }
                }
                public bool IsEnabled {
                    get {
                        return view.IsEnabled();
                    }
                    set {
                        if (IsEnabled != value) {
                            AddRef();
                            view.IsEnabled(value);
                            Resume();
                        }
                    }
                }
                public bool IsReadOnly {
                    get {
                        return view.IsReadOnly();
                    }
                    // Writes straight to the view with no AddRef/Resume bracket around it;
                    // IsSelected, Priority and Weight do the same.
                    set {
                        if (this.IsReadOnly != value) {
                            view.IsReadOnly(value);
                        }
                    }
                }
                public bool IsSelected {
                    get {
                        return view.IsSelected();
                    }
                    set {
                        if (IsSelected != value) {
                            view.IsSelected(value);
                        }
                    }
                }
                public bool IsExpanded {
                    get {
                        return view.IsExpanded();
                    }
                    set {
                        if (this.IsExpanded != value) {
                            AddRef();
                            view.IsExpanded(value);
                            Resume();
                        }
                    }
                }
                public string[] Tags {
                    get {
                        return view.Tags();
                    }
                    // There is no equality check here, so every assignment, including a null or
                    // identical array, goes to the view inside AddRef/Resume.
                    set {
                        AddRef();
                        view.Tags(value);
                        Resume();
                    }
                }
                /// <summary>
                /// Returns the view's host object as is; GetTargetProxy below casts it to
                /// IContextProvider.
                /// </summary>
                public object Payload {
                    get {
                        return view.HostObject();
                    }
                }
                public int Priority {
                    get {
                        return view.Priority();
                    }
                    // Skips the write when the value read through the getter already matches.
                    set {
                        if (Priority != value) {
                            view.Index(value);
                        }
                    }
                }
                public string Label {
                    get {
                        return view.Label();
                    }
                    set {
                        if (this.Label != value) {
                            AddRef();
                            view.Label(value);
                            Resume();
                        }
                    }
                }
                public string Description {
                    get {
                        return view.Description();
                    }
                    set {
                        if (Description != value) {
                            AddRef();
                            view.Description(value);
                            Resume();
                        }
                    }
                }
                public int Weight {
                    get {
                        return view.Weight();
                    }
                    set {
                        if (this.Weight != value) {
                            view.Weight(value);
                        }
                    }
                }
                public DateTime Deadline {
                    get {
                        return view.Deadline();
                    }
                    set {
                        // The second test reads Timestamp, not Deadline, so the write still
                        // happens with an unchanged Deadline while Timestamp is DateTime.MinValue.
                        if (this.Deadline != value || Timestamp == DateTime.MinValue) {
                            AddRef();
                            view.Timestamp(value);
                            Resume();
                        }
                    }
                }
                public string Note {
                    get {
                        return view.Note();
                    }
                    set {
                        if (Note != value) {
                            AddRef();
                            view.Note(value);
                            Resume();
                        }
                    }
                }
                public bool IsLocked {
                    get {
                        return view.IsLocked();
                    }
                    set {
                        if (IsLocked != value) {
                            AddRef();
                            view.IsLocked(value);
                            Resume();
                        }
                    }
                }
                public bool IsHidden {
                    get {
                        return view.IsHidden();
                    }
                    set {
                        if (IsHidden != value) {
                            AddRef();
                            view.IsHidden(value);
                            Resume();
                        }
                    }
                }
                /// <summary>
                /// Gives internal code direct access to the wrapped view; the setter swaps it only
                /// when the reference differs and does not call AddRef, Resume or touch savedView.
                /// </summary>
                internal CellView2 Inner {
                    get {
                        return view;
                    }
                    set {
                        if ((object)value != (object)view) {
                            view = value;
                        }
                    }
                }
                /// <summary>
                /// Hands back the owner context read from the view as the owner's context provider.
                /// </summary>
                IContextProvider IContextProvider.GetOwnerProxy() {
                    return Layout;
                }
                /// <summary>
                /// The explicit cast throws InvalidCastException if the host object is not an
                /// IContextProvider; a null host object comes back as null.
                /// </summary>
                IContextProvider IContextProvider.GetTargetProxy() {
                    return (IContextProvider)Payload;
                }
            }
        }
    }
}

/// <summary>
/// Keeps the form's PDF dictionary, its list of fields, the bookkeeping for field names and the
/// form-wide flags. The constructor gives the field list a reference to this form and stores the
/// list under "Fields". It also registers HandleRefresh on the dictionary's data-changed event, so
/// Refresh runs each time that event is raised. Refresh walks the fields: a control marked for
/// flattening is flattened, dropped from the list, taken out of its pages' Annots arrays and has
/// its Kids emptied, while every other control is prepared for writing. Setters for NeedAppearances
/// and SigFlags, and the lazy DR resources, write straight into the dictionary.
/// </summary>
internal class AcroForm : IColorSpace {
    public AcroForm() {
        this.fields.SetForm(this);
        this.dictionary.Set("Fields", this.fields);
        // HandleRefresh ignores its arguments and only calls Refresh, so every data-changed
        // notification from the dictionary re-runs the whole pass over the fields.
        this.dictionary.AddDataChanged(new DataChangedHandler(this.HandleRefresh));
    }
    private void Refresh() {
        for (int i = 0; i < this.fields.Count; i++) {
            ControlBase control = this.fields.GetItem(i);
            if (control.GetFlatten()) {
                control.Flatten();
                this.fields.Remove(control);
                // RegisterWidgetInPage must run before RemoveKidsArray, because it reads the Kids
                // entry to find each kid's page; with the Kids already cleared, the kid
                // annotations would stay in their pages' Annots.
                this.RegisterWidgetInPage(control);
                this.RemoveKidsArray(control);
                // The control was just removed from the list, so the index steps back and the next
                // iteration reads the same position again rather than skipping the following
                // control.
                i--;
            } else {
                if (control is FormWidgetBase) {
                    if (control is TextFieldWidget) {
                        if (control.Dictionary.ContainsKey("AP") || ((TextFieldWidget) control).Children.Count > 0) {
                            // On a rebuilt form the background entry BG is dropped from the MK
                            // dictionary, and the appearance update below is skipped, so
                            // appearances are regenerated only on forms not marked as rebuilt.
                            if (this.GetIsRebuilt() && control.Dictionary.ContainsKey("MK")) {
                                PdfDictionary characteristics = control.Dictionary.Get("MK") as PdfDictionary;
                                if (characteristics.ContainsKey("BG")) {
                                    characteristics.Remove("BG");
                                }
                            }
                            if (!this.GetIsRebuilt()) {
                                ((FormWidgetBase) control).UpdateAppearances();
                            }
                        }
                    }
                }
                // Every control that is not flattened reaches PrepareToWrite, whether or not it is
                // a text field widget.
                control.PrepareToWrite();
            }
        }
    }
    /// <summary>
    /// Clears the Kids array in place and stores it back, so the Kids entry stays present but
    /// empty.
    /// </summary>
    internal void RemoveKidsArray(ControlBase control) {
        PdfDictionary controlDictionary = control.Dictionary;
        if (controlDictionary.ContainsKey("Kids")) {
            PdfArray kids = controlDictionary.Get("Kids") as PdfArray;
            kids.Clear();
            controlDictionary.Set("Kids", kids);
        }
    }
    /// <summary>
    /// Takes the control's widget references out of page Annots arrays. With Kids, each kid's own P
    /// entry gives its page. Without Kids, the control is itself the widget, and its page comes
    /// from P or, if that entry is absent, from control.Page.
    /// </summary>
    internal void RegisterWidgetInPage(ControlBase control) {
        PdfDictionary controlDictionary = control.Dictionary;
        if (controlDictionary.ContainsKey("Kids")) {
            PdfArray kids = controlDictionary.Get("Kids") as PdfArray;
            for (int i = 0; i < kids.Count(); i++) {
                PdfReference kidReference = kids.Get(i) as PdfReference;
                PdfDictionary kidDictionary = kidReference.Target() as PdfDictionary;
                PdfReference pageReference = kidDictionary.Get("P") as PdfReference;
                PdfDictionary pageDictionary = pageReference.Target() as PdfDictionary;
                if (pageDictionary.ContainsKey("Annots")) {
                    PdfArray annots = pageDictionary.Get("Annots") as PdfArray;
                    annots.Remove(kidReference);
                    // The reference is removed and repeats dropped, and the page's Annots entry
                    // gets the updated array.
                    annots.RemoveDuplicates();
                    pageDictionary.Set("Annots", annots);
                }
            }
        } else {
            PdfReference pageReference = null;
            if (controlDictionary.ContainsKey("P")) {
                pageReference = (controlDictionary.Get("P") as PdfReference);
            } else {
                pageReference = new PdfReference(control.Page.Dictionary);
            }
            PdfDictionary pageDictionary = pageReference.Target() as PdfDictionary;
            if (pageDictionary.ContainsKey("Annots")) {
                PdfArray annots = pageDictionary.Get("Annots") as PdfArray;
                annots.Remove(new PdfReference(controlDictionary));
                annots.RemoveDuplicates();
                pageDictionary.Set("Annots", annots);
            }
        }
    }
    internal virtual void HandleRefresh(object sender, WriterEventArgs e) {
        this.Refresh();
    }
    /// <summary>
    /// The name is added to usedNames before counting, and num starts at -1, so the first use of a
    /// name gives 0 and is returned unchanged. A second call with "Text1" counts 2, so num is 1 and
    /// the result is "Text1_" plus the last hyphen-separated group of a new Guid, which is 12 hex
    /// digits. The new name replaces the old one at the same position in fieldNames, so name must
    /// already be in that list. usedNames keeps the name as passed, never the suffixed one.
    /// </summary>
    internal virtual string MakeUniqueName(string name) {
        string text = name;
        int num = -1;
        this.usedNames.Add(text);
        for (int i = 0; i < this.usedNames.Count; i++) {
            if (this.usedNames[i].ToString() == name) {
                num++;
            }
        }
        if (num != 0) {
            System.Guid guid = System.Guid.NewGuid();
            string[] array = guid.ToString().Split(new char[] {
                '-'
            });
            text = name + "_" + array[4];
            this.GetFieldNames().Insert(this.GetFieldNames().IndexOf(name), text);
            this.GetFieldNames().Remove(name);
        }
        return text;
    }
    /// <summary>
    /// Only forwards to SetNeedAppearances.
    /// </summary>
    public void UpdateAppearances(bool value) {
        this.SetNeedAppearances(value);
    }
    internal virtual PdfDictionary GetDictionary() {
        return this.dictionary;
    }
    internal virtual void SetDictionary(PdfDictionary value) {
        if (value == null) {
            throw new System.ArgumentNullException("Dictionary");
        }
        this.dictionary = value;
    }
    public bool GetCalculate() {
        return this.calculate;
    }
    public void SetCalculate(bool value) {
        this.calculate = value;
    }
    internal System.Collections.Generic.List<string> GetFieldNames() {
        return this.fieldNames;
    }
    public FormFieldList GetFields() {
        return this.fields;
    }
    public bool GetIsModified() {
        return this.isModified;
    }
    public void SetIsModified(bool value) {
        this.isModified = value;
    }
    internal bool GetIsRebuilt() {
        return this.isRebuilt;
    }
    internal void SetIsRebuilt(bool value) {
        this.isRebuilt = true;
    }
    internal virtual bool GetNeedAppearances() {
        return this.needAppearances;
    }
    /// <summary>
    /// The flag starts false, so setting false before it was ever true writes no NeedAppearances
    /// entry.
    /// </summary>
    internal virtual void SetNeedAppearances(bool value) {
        if (this.needAppearances != value) {
            this.needAppearances = value;
            this.dictionary.Set("NeedAppearances", value);
        }
    }
    public virtual bool GetIsInteractive() {
        return this.isInteractive;
    }
    public virtual void SetIsInteractive(bool value) {
        this.isInteractive = value;
    }
    /// <summary>
    /// The resources are created on first access and stored under DR at that moment, so later calls
    /// return the same object.
    /// </summary>
    internal virtual FormResources GetResources() {
        if (this.resources == null) {
            this.resources = new FormResources();
            this.dictionary.Set("DR", this.resources);
        }
        return this.resources;
    }
    internal virtual void SetResources(FormResources value) {
        if (value == null) {
            throw new System.ArgumentNullException("resources");
        }
        this.resources = value;
    }
    internal virtual SignatureFlags GetSigFlags() {
        return this.sigFlags;
    }
    /// <summary>
    /// The flags are stored in the dictionary as their integer value.
    /// </summary>
    internal virtual void SetSigFlags(SignatureFlags value) {
        if (this.sigFlags != value) {
            this.sigFlags = value;
            this.dictionary.Set("SigFlags", (int) this.sigFlags);
        }
    }
    ContentEntry IColorSpace.GetContentEntry() {
        return this.dictionary;
    }
    private bool isModified;
    private bool isRebuilt;
    private bool needAppearances;
    private bool isInteractive;
    private FormResources resources;
    private SignatureFlags sigFlags;
    /// <summary>
    /// Calculation is on by default, unlike the other flags.
    /// </summary>
    private bool calculate = true;
    private PdfDictionary dictionary = new PdfDictionary();
    private System.Collections.Generic.List<string> fieldNames = new System.Collections.Generic.List<string>();
    /// <summary>
    /// Gets every name passed to MakeUniqueName, repeats included; its count of matches decides
    /// whether a suffix is needed.
    /// </summary>
    private System.Collections.Generic.List<string> usedNames = new System.Collections.Generic.List<string>();
    private FormFieldList fields = new FormFieldList();
}

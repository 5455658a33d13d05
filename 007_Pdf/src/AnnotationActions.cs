/// <summary>
/// Gathers the actions of a form widget in two ways. Four JavaScript actions are kept here and
/// written into this object's own dictionary under C, F, K and V, and that dictionary is what
/// IColorSpace exposes. Each of these setters writes only when the new value differs from the
/// stored one. The remaining accessors hold no state and pass plain Actions straight to the
/// WidgetActions object given to the constructor. Their names don't follow the WidgetActions member
/// they use: for example, GetActionD reads MouseEnter, while SetActionA writes it.
/// </summary>
internal class AnnotationActions : IColorSpace {
    /// <summary>
    /// A null WidgetActions is rejected here, so every pass-through accessor can rely on it.
    /// </summary>
    public AnnotationActions(WidgetActions annotationActions) {
        if (annotationActions == null) {
            throw new System.ArgumentNullException("annotationActrions");
        }
        this.annotationActions = annotationActions;
    }
    public JavaScriptAction GetMouseDownAction() {
        return this.mouseDownAction;
    }
    public void SetMouseDownAction(JavaScriptAction value) {
        if (this.mouseDownAction != value) {
            this.mouseDownAction = value;
            this.dictionary.Set("C", this.mouseDownAction);
        }
    }
    public JavaScriptAction GetFocusAction() {
        return this.focusAction;
    }
    public void SetFocusAction(JavaScriptAction value) {
        if (this.focusAction != value) {
            this.focusAction = value;
            this.dictionary.Set("F", this.focusAction);
        }
    }
    /// <summary>
    /// This getter and setter pair both use the MouseExit slot of the wrapped WidgetActions.
    /// </summary>
    public Action GetActionDocument() {
        return this.annotationActions.GetMouseExit();
    }
    public void SetActionDocument(Action value) {
        this.annotationActions.SetMouseExit(value);
    }
    public JavaScriptAction GetKeyAction() {
        return this.keyAction;
    }
    public void SetKeyAction(JavaScriptAction value) {
        if (this.keyAction != value) {
            this.keyAction = value;
            this.dictionary.Set("K", this.keyAction);
        }
    }
    public Action GetActionE() {
        return this.annotationActions.GetMouseUp();
    }
    public void SetActionE(Action value) {
        this.annotationActions.SetMouseUp(value);
    }
    public Action GetActionD() {
        return this.annotationActions.GetMouseEnter();
    }
    public void SetActionA(Action value) {
        this.annotationActions.SetMouseEnter(value);
    }
    public Action GetActionC() {
        return this.annotationActions.GetMouseDown();
    }
    /// <summary>
    /// Writes the LostFocus slot, which GetActionK reads back.
    /// </summary>
    public void SetActionF(Action value) {
        this.annotationActions.SetLostFocus(value);
    }
    public Action GetActionK() {
        return this.annotationActions.GetLostFocus();
    }
    /// <summary>
    /// Writes the GotFocus slot, which GetActionJ reads back.
    /// </summary>
    public void SetActionK2(Action value) {
        this.annotationActions.SetGotFocus(value);
    }
    public Action GetActionJ() {
        return this.annotationActions.GetGotFocus();
    }
    /// <summary>
    /// Writes the MouseDown slot, which GetActionC reads; this is separate from mouseDownAction and
    /// its C entry in this object's own dictionary.
    /// </summary>
    public void SetActionC(Action value) {
        this.annotationActions.SetMouseDown(value);
    }
    ContentEntry IColorSpace.GetContentEntry() {
        return this.dictionary;
    }
    public JavaScriptAction GetValidateAction() {
        return this.validateAction;
    }
    public void SetValidateAction(JavaScriptAction value) {
        if (this.validateAction != value) {
            this.validateAction = value;
            this.dictionary.Set("V", this.validateAction);
        }
    }
    private WidgetActions annotationActions;
    private JavaScriptAction mouseDownAction;
    private JavaScriptAction focusAction;
    private JavaScriptAction keyAction;
    private JavaScriptAction validateAction;
    private PdfDictionary dictionary = new PdfDictionary();
}

/*
 * Holds a group of optional export values: width, height and offset as Step, a title and a label
 * as text, a visibility flag, an alignment and a ContactRecord style. Each value has a plain
 * getter and setter with no checks. The nullable fields and strings start as null until set. Each
 * setter also has a single-letter overload that only forwards to it.
 */
using System;

internal class ExportSettings {
    private System.Nullable<Step> width;

    private string title;

    private System.Nullable<bool> isVisible;

    private string label;

    private System.Nullable<Step> height;

    private System.Nullable<Step> offset;

    private System.Nullable<Level2> alignment;

    private ContactRecord style;

    public System.Nullable<Step> Width() {
        return width;
    }

    public void SetWidth(System.Nullable<Step> value) {
        width = value;
    }

    public string Title() {
        return title;
    }

    public void SetTitle(string value) {
        title = value;
    }

    public System.Nullable<bool> IsVisible() {
        return isVisible;
    }

    public void SetIsVisible(System.Nullable<bool> value) {
        isVisible = value;
    }

    public string Label() {
        return label;
    }

    public void SetLabel(string value) {
        label = value;
    }

    public System.Nullable<Step> Height() {
        return height;
    }

    public void SetHeight(System.Nullable<Step> value) {
        height = value;
    }

    public System.Nullable<Step> Offset() {
        return offset;
    }

    public void SetOffset(System.Nullable<Step> value) {
        offset = value;
    }

    public System.Nullable<Level2> Alignment() {
        return alignment;
    }

    public void SetAlignment(System.Nullable<Level2> value) {
        alignment = value;
    }

    public ContactRecord Style() {
        return style;
    }

    public void SetStyle(ContactRecord value) {
        style = value;
    }

    // The frame reader's letters for the setters above, in the order it reads them.
    public void a(System.Nullable<Step> value) { SetWidth(value); }
    /// <summary>
    /// The single-letter overloads are chosen by parameter type. A Step goes to width through a, to
    /// offset through b and to height through c. A string goes to the label through a but to the
    /// title through b.
    /// </summary>
    public void b(string value) { SetTitle(value); }
    public void a(System.Nullable<bool> value) { SetIsVisible(value); }
    public void a(string value) { SetLabel(value); }
    public void c(System.Nullable<Step> value) { SetHeight(value); }
    public void b(System.Nullable<Step> value) { SetOffset(value); }
    public void a(System.Nullable<Level2> value) { SetAlignment(value); }
    public void a(ContactRecord value) { SetStyle(value); }
}

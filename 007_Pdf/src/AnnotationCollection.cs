/*
 * Keeps an ordered list of widget annotations in step with a PDF array of references to them, so
 * the array can be written as the collection's content entry. Each public mutator null-checks its
 * argument and then calls a private helper. That helper changes the array first and the item list
 * second at the same index, so position i in both points at the same widget. Lookups read only the
 * item list, and the array is exposed through the explicit IColorSpace.GetContentEntry
 * implementation.
 */
using System;
using System.Collections;

/// <summary>
/// This class represents a collection of widget annotations and their PDF array.
/// </summary>
internal class AnnotationCollection : CollectionBase, IColorSpace
{
    #region Fields (1)

    /// <summary>
    /// Parallel to the CollectionBase item list: entry i is a PdfReference to item i. Changing the
    /// inner list without going through the private helpers would break this pairing.
    /// </summary>
    private PdfArray array = new PdfArray();

    #endregion Fields

    #region Constructors (1)

    public AnnotationCollection()
    {
    }

    #endregion Constructors

    #region Methods (13)

    /// <summary>
    /// Appends the widget through AddInternal rather than searching, and returns the new index from
    /// the item list's Add. A null argument throws before either list changes.
    /// </summary>
    public int IndexOfChecked(WidgetAnnotation annotation)
    {
        if (annotation == null)
            throw new ArgumentNullException("annotation");

        return this.AddInternal(annotation);
    }
    public void ClearAll()
    {
        this.ClearInternal();
    }
    public bool ContainsWidget(WidgetAnnotation annotation)
    {
        if (annotation == null)
            throw new ArgumentNullException("annotation");

        return this.ItemList().Contains(annotation);
    }
    public int IndexOfWidget(WidgetAnnotation annotation)
    {
        if (annotation == null)
            throw new ArgumentNullException("annotation");

        return this.ItemList().IndexOf(annotation);
    }
    public void InsertChecked(int index, WidgetAnnotation annotation)
    {
        if (annotation == null)
            throw new ArgumentNullException("annotation");

        this.InsertInternal(index, annotation);
    }
    public void RemoveChecked(WidgetAnnotation annotation)
    {
        if (annotation == null)
            throw new ArgumentNullException("annotation");

        this.RemoveInternal(annotation);
    }
    public void RemoveAt2(int index)
    {
        this.RemoveAtInternal(index);
    }
    public WidgetAnnotation GetWidget(int index)
    {
        return (WidgetAnnotation)this.ItemList()[index];
    }

    private int AddInternal(WidgetAnnotation annotation)
    {
        // Both lists grow by one in the same call, so the new reference and the new item share the
        // index returned below.
        this.array.Add(new PdfReference(annotation));
        return this.ItemList().Add(annotation);
    }
    private void ClearInternal()
    {
        this.array.Clear();
        this.ItemList().Clear();
    }
    private void InsertInternal(int index, WidgetAnnotation annotation)
    {
        this.array.Insert(index, new PdfReference(annotation));
        this.ItemList().Insert(index, annotation);
    }
    private void RemoveInternal(WidgetAnnotation annotation)
    {
        // The index is looked up once in the item list and that same slot is removed from both
        // lists.
        int index = this.ItemList().IndexOf(annotation);

        this.array.RemoveAt(index);
        this.ItemList().RemoveAt(index);
    }
    private void RemoveAtInternal(int index)
    {
        this.array.RemoveAt(index);
        this.ItemList().RemoveAt(index);
    }

    ContentEntry IColorSpace.GetContentEntry()
    {
        return this.array;
    }

    #endregion Methods
}

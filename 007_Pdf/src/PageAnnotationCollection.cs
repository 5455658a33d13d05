/*
 * Holds a page's annotations as objects in ItemList() and as PdfReference entries in a PdfArray,
 * and hands that array out as the content entry. Adding or inserting first ties the annotation to
 * the owning page, then records its reference and the annotation itself. The public methods check
 * for null or a bad index, then call protected virtual methods that subclasses can override to
 * change how both lists are updated.
 */
using System;
/// <summary>
/// Keeps the annotations in ItemList() and their PdfReference entries in annotationReferences as parallel
/// lists. Every change touches both at the same index, so both lists stay in the same order.
/// </summary>
internal class PageAnnotationCollection : CollectionBase, IColorSpace
{
	private string alreadyAddedMessage;
	/// <summary>
	/// One PdfReference per annotation, at the same index as that annotation in ItemList(). This
	/// array, not the annotation objects, is what InnerList and GetContentEntry return.
	/// </summary>
	private PdfArray annotationReferences;
	/// <summary>
	/// Stays null when the parameterless constructor is used. It is cast to Page on every add or
	/// insert, so it must be a Page at runtime.
	/// </summary>
	private HostContext page;
	private string notContainedMessage;
	public PageAnnotationCollection()
	{
		this.alreadyAddedMessage = "This annotatation had been already added to page";
		this.notContainedMessage = "Annotation is not contained in collection.";
		this.annotationReferences = new PdfArray();
	}
	public PageAnnotationCollection(HostContext page)
	{
		this.alreadyAddedMessage = "This annotatation had been already added to page";
		this.notContainedMessage = "Annotation is not contained in collection.";
		this.annotationReferences = new PdfArray();
		if (page == null)
		{
			throw new ArgumentNullException("page");
		}
		this.page = page;
	}
	/// <summary>
	/// Returns the index from ItemList().Add and does not check for duplicates, so adding the same
	/// annotation twice stores it twice.
	/// </summary>
	public virtual int AddAnnotation(Annotation annotation)
	{
		if (annotation == null)
		{
			throw new ArgumentNullException("annotation");
		}
		return this.AppendAnnotation(annotation);
	}
	/// <summary>
	/// Adds an annotation unless the collection already holds it.
	/// </summary>
	public void Include(Annotation annotation)
	{
		// ContainsAnnotation throws on null, so a null argument fails here before anything is
		// added.
		if (!this.ContainsAnnotation(annotation))
		{
			this.AddAnnotation(annotation);
		}
	}
	public void ClearAll()
	{
		this.ClearItems();
	}
	public bool ContainsAnnotation(Annotation annotation)
	{
		if (annotation == null)
		{
			throw new ArgumentNullException("annotation");
		}
		return this.ItemList().Contains(annotation);
	}
	/// <summary>
	/// The returned index is the new annotation's position in ItemList(). With three items already
	/// held it returns 3.
	/// </summary>
	protected virtual int AppendAnnotation(Annotation annotation)
	{
		annotation.SetPage((Page)this.page);
		this.annotationReferences.Add(new PdfReference(annotation));
		return this.ItemList().Add(annotation);
	}
	protected virtual void ClearItems()
	{
		this.annotationReferences.Clear();
		this.ItemList().Clear();
	}
	protected virtual void InsertItem(int index, Annotation annotation)
	{
		annotation.SetPage((Page)this.page);
		this.annotationReferences.Insert(index, new PdfReference(annotation));
		this.ItemList().Insert(index, annotation);
	}
	protected virtual void RemoveItem(Annotation annotation)
	{
		// The position is found in ItemList() and then used for both lists, so the reference at
		// that same index is removed as well.
		int num = this.ItemList().IndexOf(annotation);
		this.annotationReferences.RemoveAt(num);
		this.ItemList().RemoveAt(num);
	}
	protected virtual void RemoveItemAt(int index)
	{
		this.annotationReferences.RemoveAt(index);
		this.ItemList().RemoveAt(index);
	}
	public int Add(Annotation annotation)
	{
		return this.AddAnnotation(annotation);
	}
	public int IndexOf(Annotation annotation)
	{
		return this.IndexOfAnnotation(annotation);
	}
	public void RemoveAt(int index)
	{
		this.RemoveAt3(index);
	}
	public int IndexOfAnnotation(Annotation annotation)
	{
		if (annotation == null)
		{
			throw new ArgumentNullException("annotation");
		}
		return this.ItemList().IndexOf(annotation);
	}
	public void InsertAnnotation(int index, Annotation annotation)
	{
		this.InsertItem(index, annotation);
	}
	public void RemoveAnnotation(Annotation annotation)
	{
		if (annotation == null)
		{
			throw new ArgumentNullException("annotation");
		}
		this.RemoveItem(annotation);
	}
	private void RemoveAtCore(int index)
	{
		this.RemoveItemAt(index);
	}
	public void RemoveAt3(int index)
	{
		// Only 0 through Count - 1 is accepted. Any other index throws before either list changes.
		if (index < 0 || index > this.Count - 1)
		{
			throw new ArgumentOutOfRangeException("index");
		}
		this.RemoveAtCore(index);
	}
	internal PdfArray InnerList()
	{
		return this.annotationReferences;
	}
	public virtual Annotation GetAnnotationAt(int index)
	{
		// With Count 3, only indices 0, 1 and 2 pass this check.
		if (index < 0 || index > this.Count - 1)
		{
			throw new ArgumentOutOfRangeException("index");
		}
		return (Annotation)this.ItemList()[index];
	}
	ContentEntry IColorSpace.GetContentEntry()
	{
		return this.annotationReferences;
	}
}

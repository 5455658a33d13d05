using System.Drawing;

/// <summary>
/// The interactive parts of documents and pages: the form of a new document, the catalog wrapper
/// of a loaded one, and the annotations of a page.
/// </summary>
internal partial class Document
{
	private AcroForm form;

	public AcroForm GetForm()
	{
		return form;
	}

	partial void WriteForm(PdfDictionary catalog)
	{
		if (form != null)
		{
			catalog.Set("AcroForm", (IColorSpace)form);
		}
	}
}

internal abstract partial class Page
{
	private PageAnnotationCollection annotations;

	public PageAnnotationCollection GetAnnotations()
	{
		if (annotations == null)
		{
			annotations = CreateAnnotations();
		}
		return annotations;
	}

	protected virtual PageAnnotationCollection CreateAnnotations()
	{
		return new PageAnnotationCollection();
	}
}

internal partial class HostContext
{
	public PageAnnotationCollection Annotations
	{
		get { return GetAnnotations(); }
	}

	protected override PageAnnotationCollection CreateAnnotations()
	{
		PageAnnotationCollection collection = new PageAnnotationCollection(this);
		dictionary.Set("Annots", (IColorSpace)collection);
		return collection;
	}
}

internal partial class PdfDocument
{
	private Valrozo.Documents.Pdf.PdfDocumentCatalog catalogWrapper;

	public ContentEntry Resolve(ContentEntry entry)
	{
		return Resolver().Resolve(entry);
	}

	public Valrozo.Documents.Pdf.PdfDocumentCatalog GetCatalogWrapper()
	{
		if (catalogWrapper == null)
		{
			catalogWrapper = new Valrozo.Documents.Pdf.PdfDocumentCatalog(this);
		}
		return catalogWrapper;
	}
}

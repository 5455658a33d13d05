/// <summary>
/// Resolves the label to the document's author, reaching the document through whichever page type
/// the context currently holds; the constructors only pass font, brush or bounds to the base.
/// </summary>
internal class LabelResolver : ViewElement
{
	public LabelResolver()
	{
	}

	public LabelResolver(Font font)
		: base(font)
	{
	}

	public LabelResolver(Font font, Brush2 brush)
		: base(font, brush)
	{
	}

	public LabelResolver(Font font, System.Drawing.RectangleF bounds)
		: base(font, bounds)
	{
	}

	protected internal override string ResolveLabel(PageContext2 context)
	{
		string label = null;
		if (context.GetCurrentPage() is HostContext)
		{
			// A HostContext page reaches its document through the page block's owner.
			return PageNodeBase.GetPageBlock(context).GetOwnerDocument().Info().GetAuthor();
		}
		if (context.GetCurrentPage() is LoadedPage)
		{
			label = PageNodeBase.GetPage(context).GetDocument().Info().GetAuthor();
		}
		// Null when the current page is neither a HostContext nor a LoadedPage.
		return label;
	}
}

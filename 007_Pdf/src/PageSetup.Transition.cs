using System.Drawing;

/// <summary>
/// The transition of the pages of a page setup, and the size of its pages inside the margins.
/// </summary>
internal partial class PageSetup
{
	private PageTransitionDictionary transition;

	/// <summary>
	/// The transition, made on first use.
	/// </summary>
	internal PageTransitionDictionary a()
	{
		if (transition == null)
		{
			transition = new PageTransitionDictionary();
		}
		return transition;
	}

	/// <summary>
	/// The size inside the margins, which headers and footers are made as wide as and docked over.
	/// </summary>
	internal SizeF g()
	{
		return ContentArea();
	}
}

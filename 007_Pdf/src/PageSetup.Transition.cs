using System.Drawing;

/// <summary>
/// The transition of the pages of a page setup.
/// </summary>
internal partial class PageSetup
{
	private PageTransitionDictionary transition;

	/// <summary>
	/// The transition, made on first use.
	/// </summary>
	internal PageTransitionDictionary GetTransition()
	{
		if (transition == null)
		{
			transition = new PageTransitionDictionary();
		}
		return transition;
	}
}

using System;

/// <summary>
/// An action: a dictionary with its type (/S) and what the type needs.
/// </summary>
internal class Action : IColorSpace
{
	private PdfDictionary dictionary = new PdfDictionary();

	public Action()
	{
		dictionary.SetName("Type", "Action");
	}

	/// <summary>
	/// A named action that moves to another page.
	/// </summary>
	public Action(PageNavigation navigation) : this()
	{
		dictionary.SetName("S", "Named");
		dictionary.SetName("N", PageNavigationNames.GetPageNavigationName(navigation));
	}

	public PdfDictionary o()
	{
		return dictionary;
	}

	ContentEntry IColorSpace.GetContentEntry()
	{
		return dictionary;
	}
}

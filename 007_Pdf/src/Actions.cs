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

	public PdfDictionary GetDictionary()
	{
		return dictionary;
	}

	ContentEntry IColorSpace.GetContentEntry()
	{
		return dictionary;
	}
}

/// <summary>
/// A URI action: goes to an address (/S /URI /URI (address)); a next action follows it.
/// </summary>
internal class UriAction : Action
{
	private string uri = string.Empty;

	public UriAction()
	{
		GetDictionary().SetName("S", "URI");
	}

	public string Uri
	{
		get { return uri; }
		set
		{
			uri = value ?? string.Empty;
			GetDictionary().Set("URI", new ByteEncoding(uri));
		}
	}

	/// <summary>
	/// Sets the action that runs after this one (/Next).
	/// </summary>
	public void SetAction(Action next)
	{
		GetDictionary().Set("Next", next == null ? null : (ContentEntry)new PdfReference(next));
	}
}

/// <summary>
/// The 3D stream of a 3D annotation: the model data with its views and default view.
/// </summary>
internal class PdfStream : ContentStream
{
	private View3DList views = new View3DList();
	private int defaultViewIndex = -1;
	private string defaultViewName;

	public PdfStream()
	{
		SetName("Type", "3D");
		SetName("Subtype", "U3D");
		AddDataChanged(new DataChangedHandler(OnWriting));
	}

	/// <summary>
	/// The index of the default view, or -1.
	/// </summary>
	public int GetDefaultViewIndex()
	{
		return defaultViewIndex;
	}

	public void SetDefaultViewIndex(int value)
	{
		defaultViewIndex = value;
	}

	public string GetDefaultViewName()
	{
		return defaultViewName;
	}

	public void SetDefaultViewName(string value)
	{
		defaultViewName = value;
	}

	public View3DList GetViews()
	{
		return views;
	}

	private void OnWriting(object sender, WriterEventArgs e)
	{
		if (views.Count > 0)
		{
			PdfArray list = new PdfArray();
			foreach (View3D view in views)
			{
				list.Add(new PdfReference(view));
			}
			Set("VA", list);
		}
		if (defaultViewIndex >= 0)
		{
			Set("DV", defaultViewIndex);
		}
		else if (defaultViewName != null)
		{
			Set("DV", new ByteEncoding(defaultViewName));
		}
	}
}

/// <summary>
/// When a 3D annotation activates and deactivates (/3DA).
/// </summary>
internal class ActivationSettings : IColorSpace
{
	private PdfDictionary dictionary = new PdfDictionary();

	public ActivationSettings()
	{
		dictionary.SetName("A", "PO");
		dictionary.SetName("D", "PC");
	}

	ContentEntry IColorSpace.GetContentEntry()
	{
		return dictionary;
	}
}

/*
 * Holds an RGB colour and an external-access flag for a PDF dictionary of type 3DBG. The
 * constructor attaches a handler through AddDataChanged, and each time it fires BuildColorSpace
 * rewrites Subtype, CS, EA and C from the current fields, so the setters only store values.
 */
using System;

internal class Background : IColorSpace
{
	private const float MaxComponent = 255f;

	private bool externalAccess;

	private RgbColor color;

	private PdfDictionary dictionary;

	public Background()
	{
		dictionary = new PdfDictionary();
		// This call needs the dictionary created on the line above, because it attaches the
		// handler to that dictionary.
		InitializeDictionary();
	}

	public Background(RgbColor A_0)
		: this()
	{
		color = A_0;
	}

	private void OnDictionaryWriting(object A_0, WriterEventArgs A_1)
	{
		BuildColorSpace();
	}

	protected virtual void InitializeDictionary()
	{
		dictionary.AddDataChanged(OnDictionaryWriting);
		dictionary.Set("Type", new PdfName("3DBG"));
	}

	protected virtual void BuildColorSpace()
	{
		GetDictionary().Set("Subtype", new PdfName("SC"));
		GetDictionary().Set("CS", new PdfName("DeviceRGB"));
		GetDictionary().Set("EA", new PdfBoolean(externalAccess));
		PdfArray components = new PdfArray();
		// Each level is scaled to the range 0 to 1, so 255 gives 1 and 51 gives 0.2.
		components.Insert(0, new PdfInteger((float)(int)color.RedLevel() / 255f));
		components.Insert(1, new PdfInteger((float)(int)color.GreenLevel() / 255f));
		components.Insert(2, new PdfInteger((float)(int)color.BlueLevel() / 255f));
		GetDictionary().Set("C", new PdfArray(components));
	}

	public bool GetExternalAccess()
	{
		return externalAccess;
	}

	public void SetExternalAccess(bool A_0)
	{
		externalAccess = A_0;
	}

	public RgbColor GetColor()
	{
		return color;
	}

	public void SetColor(RgbColor A_0)
	{
		color = A_0;
	}

	internal PdfDictionary GetDictionary()
	{
		return dictionary;
	}

	ContentEntry IColorSpace.GetContentEntry()
	{
		return dictionary;
	}
}

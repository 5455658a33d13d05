/*
 * Holds opacity, visibility, a name and a 12-value transform for a PDF dictionary of type 3DNode.
 * The constructor attaches a handler through AddDataChanged. Each time it fires, BuildNodeEntries
 * writes O and V, and writes N and M only when they are set.
 */
using System;
using System.Globalization;
using System.Text;

internal class NamedView : IColorSpace
{
	private PdfDictionary dictionary = new PdfDictionary();

	private float[] transformMatrix;

	private string name;

	private float opacity;

	private bool visible;

	public NamedView()
	{
		InitializeNode();
	}

	private void OnDictionaryWriting(object A_0, WriterEventArgs A_1)
	{
		BuildNodeEntries();
	}

	protected virtual void InitializeNode()
	{
		dictionary.AddDataChanged(OnDictionaryWriting);
		dictionary.Set("Type", new PdfName("3DNode"));
	}

	protected virtual void BuildNodeEntries()
	{
		// Opacity is read as a percentage, so 50 becomes 0.5.
		GetNodeDictionary().Set("O", new PdfInteger(opacity / 100f));
		GetNodeDictionary().Set("V", new PdfBoolean(visible));
		if (name != null && name.Length > 0)
		{
			GetNodeDictionary().Set("N", new PdfName(name));
		}
		if (transformMatrix != null && transformMatrix.Length >= 12)
		{
			StringBuilder stringBuilder = new StringBuilder();
			// Invariant culture keeps the decimal point the same in every locale, and 0.####
			// rounds to four places, so 1.23456 is written as 1.2346. Only the first twelve values
			// are used.
			stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "[{0:0.####} {1:0.####} {2:0.####} {3:0.####} {4:0.####} {5:0.####} {6:0.####} {7:0.####} {8:0.####} {9:0.####} {10:0.####} {11:0.####}]\n", transformMatrix[0], transformMatrix[1], transformMatrix[2], transformMatrix[3], transformMatrix[4], transformMatrix[5], transformMatrix[6], transformMatrix[7], transformMatrix[8], transformMatrix[9], transformMatrix[10], transformMatrix[11]);
			GetNodeDictionary().Set("M", new PdfName(stringBuilder.ToString()));
		}
	}

	internal PdfDictionary GetNodeDictionary()
	{
		return dictionary;
	}

	public float[] GetTransformMatrix()
	{
		return transformMatrix;
	}

	public void SetTransformMatrix(float[] A_0)
	{
		// The array is stored before the length check, so a shorter array is still held after the
		// exception and M is then left out. Null is accepted.
		transformMatrix = A_0;
		if (transformMatrix != null && transformMatrix.Length < 12)
		{
			throw new ArgumentOutOfRangeException();
		}
	}

	public string GetName()
	{
		return name;
	}

	public void SetName(string A_0)
	{
		name = A_0;
	}

	public float GetOpacity()
	{
		return opacity;
	}

	public void SetOpacity(float A_0)
	{
		opacity = A_0;
	}

	ContentEntry IColorSpace.GetContentEntry()
	{
		return dictionary;
	}

	public bool GetVisible()
	{
		return visible;
	}

	public void SetVisible(bool A_0)
	{
		visible = A_0;
	}
}

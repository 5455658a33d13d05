/*
 * A barcode type fixed to DataBar with only a text constructor. SetSymbology, GetObjectData and
 * Reset do nothing.
 */
using System.Runtime.Serialization;

public class TextPropertyPath : BarcodeSymbologyBase
{
	public TextPropertyPath(string text) : base(text, Symbology.DataBar())
	{
	}

	public override Symbology GetSymbology()
	{
		return Symbology.DataBar();
	}

	public override void SetSymbology(Symbology symbology)
	{
	}

	public override void GetObjectData(SerializationInfo info, StreamingContext context)
	{
	}

	public override void Reset()
	{
	}
}

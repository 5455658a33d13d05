/*
 * A barcode type fixed to PZN with only a text constructor. SetSymbology, GetObjectData and Reset
 * do nothing.
 */
using System.Runtime.Serialization;

public class SizeField : BarcodeSymbologyBase
{
	public SizeField(string text) : base(text, Symbology.Pzn())
	{
	}

	public override Symbology GetSymbology()
	{
		return Symbology.Pzn();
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

/*
 * A barcode type fixed to UPC-E. GetSymbology always returns Upce, and SetSymbology, GetObjectData
 * and Reset do nothing.
 */
using System.Runtime.Serialization;

public class NumberField : BarcodeSymbologyBase
{
	public NumberField(string text) : base(text, Symbology.Upce())
	{
	}

	public NumberField() : base("", Symbology.Upce())
	{
	}

	public override Symbology GetSymbology()
	{
		return Symbology.Upce();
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

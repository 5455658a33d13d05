/*
 * A barcode type fixed to the Planet symbology. GetSymbology always returns Planet, and
 * SetSymbology, GetObjectData and Reset do nothing.
 */
using System.Runtime.Serialization;

public class BodyField : BarcodeSymbologyBase
{
	public BodyField(string text) : base(text, Symbology.Planet())
	{
	}

	public BodyField() : base("", Symbology.Planet())
	{
	}

	public override Symbology GetSymbology()
	{
		return Symbology.Planet();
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

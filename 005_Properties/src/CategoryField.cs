/*
 * A barcode type fixed to the Standard2Of5 symbology. GetSymbology always returns Standard2Of5,
 * and SetSymbology, GetObjectData and Reset do nothing.
 */
using System.Runtime.Serialization;

public class CategoryField : BarcodeSymbologyBase
{
	public CategoryField(string text) : base(text, Symbology.Standard2Of5())
	{
	}

	public CategoryField() : base("", Symbology.Standard2Of5())
	{
	}

	public override Symbology GetSymbology()
	{
		return Symbology.Standard2Of5();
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

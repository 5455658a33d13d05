/*
 * A barcode type fixed to the Supplement symbology. EmailAddressField and NamedItemReference build
 * one from their secondary code, and SetSymbology ignores its argument.
 */
using System.Runtime.Serialization;

public class ItemIdentifier : BarcodeSymbologyBase
{
	public ItemIdentifier(string text) : base(text, Symbology.Supplement())
	{
	}

	public override Symbology GetSymbology()
	{
		return Symbology.Supplement();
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

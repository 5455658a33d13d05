/*
 * Fixes a barcode property to Code93Standard. Both constructors pass it to the base, the
 * parameterless one with an empty code, and GetBarcodeType returns it, while the remaining
 * overrides do nothing.
 */
using System.Runtime.Serialization;

public class BarcodeTypeProperty : BarcodeSymbologyBase
{
	public BarcodeTypeProperty() :
		base("", Symbology.Code93Standard)
	{}
	public BarcodeTypeProperty(string code) :
		base(code, Symbology.Code93Standard)
	{}

    public override Symbology GetBarcodeType()
    {
        return Symbology.Code93Standard;
    }

    public override void SetBarcodeType(Symbology value)
    {}

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
    }
    public override void Reset()
    {
        // Do nothing
    }
}

/*
 * Fixes a barcode property to the DataBarLimited symbology. The constructor passes it to the base
 * and GetBarcodeType always returns it, while the setter, serialization hook and Reset do nothing.
 */
using System.Runtime.Serialization;

public class AlternateBarcodeTypeProperty : BarcodeSymbologyBase
{
    public AlternateBarcodeTypeProperty(string code) : base(code, Symbology.DataBarLimited)
    {
    }

    public override Symbology GetBarcodeType()
    {
        return Symbology.DataBarLimited;
    }

    public override void SetBarcodeType(Symbology value)
    {
        // Do nothing
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
    }

    public override void Reset()
    {
        // Do nothing
    }
}

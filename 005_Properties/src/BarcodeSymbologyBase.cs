/// <summary>
/// Abstract Barcode type whose two constructors just pass their arguments to Barcode's matching
/// constructors.
/// </summary>
public abstract class BarcodeSymbologyBase : Barcode
{
    public BarcodeSymbologyBase(string data, Symbology symbology)
        : base(data, symbology)
    {
    }

    public BarcodeSymbologyBase(Barcode barcode) : base(barcode)
    {
    }
}

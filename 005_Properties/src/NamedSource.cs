/// <summary>
/// Abstract Barcode subtype whose only constructor passes text and symbology unchanged to Barcode.
/// </summary>
public abstract class NamedSource : Barcode
{
	public NamedSource(string text, Symbology symbology) : base(text, symbology)
	{
	}
}

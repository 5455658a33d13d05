/*
 * A Code128 barcode that keeps its code set in the property bag. GetSymbology always reports
 * Code128, and SetSymbology writes Code128 into the bag's barcode-type entry whatever argument it
 * receives.
 */
using System;
using System.Runtime.Serialization;

public class ItemField : BarcodeSymbologyBase
{
	public ItemField(string text) : base(text, Symbology.Code128())
	{
	}

	public ItemField() : base("", Symbology.Code128())
	{
	}

	public override Symbology GetSymbology()
	{
		return Symbology.Code128();
	}

	public override void SetSymbology(Symbology symbology)
	{
		this.GetPropertyBag().SetValue(BarcodeItemDescriptors.Instance().BarcodeType, Symbology.Code128());
	}

	/// <summary>
	/// When the bag has no code-set entry, this falls back to ChartSettings.Grid, which is the
	/// enum's zero member because that field is never initialized.
	/// </summary>
	public Code128CodeSet GetCodeSet()
	{
		if (this.GetPropertyBag().Contains(BarcodeItemDescriptors.Instance().Code128CodeSet))
		{
			return (Code128CodeSet)this.GetPropertyBag().GetValue(BarcodeItemDescriptors.Instance().Code128CodeSet);
		}
		return ChartSettings.Instance().Grid();
	}

	public void SetCodeSet(Code128CodeSet codeSet)
	{
		this.GetPropertyBag().SetValue(BarcodeItemDescriptors.Instance().Code128CodeSet, codeSet);
	}

	public override void GetObjectData(SerializationInfo info, StreamingContext context)
	{
	}

	public override void Reset()
	{
	}
}

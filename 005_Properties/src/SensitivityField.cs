/*
 * A Data Matrix barcode whose encoding mode lives in a property bag. The barcode constructor
 * reuses the given barcode's bag, so SetEncodingMode writes into that barcode. The other
 * constructors use their own bag.
 */
using System;
using System.Runtime.Serialization;

public class SensitivityField : MatrixBarcodeBase
{
	public SensitivityField(Barcode barcode) : base(barcode.GetText(), Symbology.DataMatrix())
	{
		this.properties = barcode.GetPropertyBag();
	}

	public SensitivityField(string text) : base(text, Symbology.DataMatrix())
	{
		this.properties = this.GetPropertyBag();
		// Only this constructor stores Auto. Otherwise GetEncodingMode falls back to
		// ChartSettings.Series, the enum's zero member.
		this.SetEncodingMode(DataMatrixEncodingMode.Auto);
	}

	public SensitivityField() : base("", Symbology.DataMatrix())
	{
		this.properties = this.GetPropertyBag();
	}

	public override Symbology GetSymbology()
	{
		return Symbology.DataMatrix();
	}

	public override void SetSymbology(Symbology symbology)
	{
	}

	public override void GetObjectData(SerializationInfo info, StreamingContext context)
	{
	}

	public DataMatrixEncodingMode GetEncodingMode()
	{
		if (this.properties.Contains(BarcodeItemDescriptors.Instance().DataMatrixEncodingMode))
		{
			return (DataMatrixEncodingMode)this.properties.GetValue(BarcodeItemDescriptors.Instance().DataMatrixEncodingMode);
		}
		return ChartSettings.Instance().Series();
	}

	public void SetEncodingMode(DataMatrixEncodingMode encodingMode)
	{
		this.properties.SetValue(BarcodeItemDescriptors.Instance().DataMatrixEncodingMode, encodingMode);
	}

	public override void Reset()
	{
	}

	private PropertyBag properties;
}

/*
 * An EAN-8 barcode that can carry a secondary code in its property bag and an ItemIdentifier built
 * from that code. Unlike EmailAddressField, SetSecondaryCode here writes only the bag. The
 * identifier therefore keeps whatever code the two-argument constructor gave it.
 */
using System;
using System.Runtime.Serialization;

public class NamedItemReference : BarcodeSymbologyBase
{
	public NamedItemReference(string text) : base(text, Symbology.Ean8())
	{
	}

	public NamedItemReference() : base("", Symbology.Ean8())
	{
	}

	public NamedItemReference(string text, string secondaryCode) : base(text, Symbology.Ean8())
	{
		this.SetSecondaryCode(secondaryCode);
		this.identifier = new ItemIdentifier(secondaryCode);
	}

	/// <summary>
	/// Null unless the two-argument constructor ran.
	/// </summary>
	public ItemIdentifier GetIdentifier()
	{
		return this.identifier;
	}

	/// <summary>
	/// Returns null when the bag holds no secondary code.
	/// </summary>
	public virtual string GetSecondaryCode()
	{
		if (this.GetPropertyBag().Contains(BarcodeItemDescriptors.Instance().SecondaryCode))
		{
			return (string)this.GetPropertyBag().GetValue(BarcodeItemDescriptors.Instance().SecondaryCode);
		}
		return null;
	}

	public virtual void SetSecondaryCode(string secondaryCode)
	{
		this.GetPropertyBag().SetValue(BarcodeItemDescriptors.Instance().SecondaryCode, secondaryCode);
	}

	public override Symbology GetSymbology()
	{
		return Symbology.Ean8();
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

	private ItemIdentifier identifier;
}

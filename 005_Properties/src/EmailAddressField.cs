/*
 * A barcode type fixed to Symbology.Reserved that displays start and stop characters. It can also
 * carry a secondary code, which is stored in the property bag and mirrored by an ItemIdentifier
 * child barcode. GetSymbology always returns Reserved, and SetSymbology ignores its argument.
 */
using System;
using System.Runtime.Serialization;

public class EmailAddressField : BarcodeSymbologyBase
{
	public EmailAddressField(string text) : base(text, Symbology.Reserved())
	{
		this.GetRenderer().SetDisplayStartStop(true);
	}

	public EmailAddressField() : base("", Symbology.Reserved())
	{
		this.GetRenderer().SetDisplayStartStop(true);
	}

	public EmailAddressField(string text, string secondaryCode) : base(text, Symbology.Reserved())
	{
		this.GetRenderer().SetDisplayStartStop(true);
		this.SetSecondaryCode(secondaryCode);
		// SetSecondaryCode has already created an identifier by this point, so this line replaces
		// it with a new one built from the same code.
		this.identifier = new ItemIdentifier(secondaryCode);
	}

	public override Symbology GetSymbology()
	{
		return Symbology.Reserved();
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

	public ItemIdentifier GetIdentifier()
	{
		return this.identifier;
	}

	/// <summary>
	/// Returns null when no secondary code was ever stored, for example after the parameterless
	/// constructor.
	/// </summary>
	public virtual string GetSecondaryCode()
	{
		if (this.GetPropertyBag().Contains(BarcodeItemDescriptors.Instance().SecondaryCode))
		{
			return (string)this.GetPropertyBag().GetValue(BarcodeItemDescriptors.Instance().SecondaryCode);
		}
		return null;
	}

	/// <summary>
	/// Stores the code in the bag, then either creates the identifier or updates its text, so the
	/// bag and the identifier stay in step.
	/// </summary>
	public virtual void SetSecondaryCode(string secondaryCode)
	{
		this.GetPropertyBag().SetValue(BarcodeItemDescriptors.Instance().SecondaryCode, secondaryCode);
		if (this.identifier == null)
		{
			this.identifier = new ItemIdentifier(secondaryCode);
			return;
		}
		this.identifier.SetText(secondaryCode);
	}

	private ItemIdentifier identifier;
}

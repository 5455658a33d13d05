/*
 * Defines string properties: the stored text is returned unparsed and null counts as a valid
 * value.
 */
using Valrozo.Barcodes;

internal class StringPropertyDefinition : PropertyDefinitionBase
{
	// Methods
	internal StringPropertyDefinition(string name, string key, AccessModes accessModes)
		: base(name, key, accessModes)
	{
	}

	internal override object ParseValue(string value)
	{
		// The text is returned as-is, so null or empty input passes through unchanged.
		return value;
	}

	// Properties
	internal override bool IsNullable
	{
		get
		{
			return true;
		}
	}
}

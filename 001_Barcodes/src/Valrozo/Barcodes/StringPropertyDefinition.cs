/*
 * Property definition whose ConvertValue returns its input unchanged, null included, and which
 * reports itself nullable.
 */
namespace Valrozo.Barcodes;


internal class StringPropertyDefinition : ValueConverter
{
	internal StringPropertyDefinition(string name, string key, ConverterOptions options)
		: base(name, key, options)
	{
	}

	internal override object ConvertValue(string value)
	{
		return value;
	}

	internal override bool IsNullable
	{
		get
		{
			return true;
		}
	}
}

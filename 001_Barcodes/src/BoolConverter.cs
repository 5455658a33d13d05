/// <summary>
/// Converts a named setting with a default between bool and text, reading with bool.Parse and
/// writing lowercase "true" or "false".
/// </summary>
internal class BoolConverter : ValueConverter
{
	internal BoolConverter(string name, string defaultValue)
		: base(name, defaultValue)
	{
	}

	internal BoolConverter(string name, string defaultValue, ConverterOptions options)
		: base(name, defaultValue, options)
	{
	}

	internal override object ParseValue(string text)
	{
		// bool.Parse ignores case and surrounding whitespace, and throws on any other text, such
		// as "yes" or "1".
		return bool.Parse(text);
	}

	internal override string FormatValue(object value)
	{
		// The unboxing cast throws unless value is a boxed bool.
		if (!(bool)value)
		{
			return "false";
		}
		return "true";
	}
}

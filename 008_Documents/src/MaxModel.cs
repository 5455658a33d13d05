/// <summary>
/// A text element named "Max" whose values are stored as long converters built from the XML text.
/// </summary>
internal class MaxModel : TextElement
{
	public MaxModel()
		: base()
	{
	}

	public MaxModel(string text)
		: base(text)
	{
	}

	public override XmlNode Create(bool deep)
	{
		return Finish<MaxModel>(deep);
	}

	internal override ChildElement CreateValue(string text)
	{
		// The element's text is handed to a new LongConverter, which becomes the child value.
		LongConverter converter = new LongConverter();
		converter.SetXmlText(text);
		return converter;
	}

	internal override bool HasAnyFlag(Options options)
	{
		// True when either of the two lowest bits is set: 2 gives 2&3=2, true; 4 gives 0, false.
		return (3 & (int)options) > 0;
	}

	internal override int Code()
	{
		return 12487;
	}

	public override string Mode()
	{
		return "Max";
	}

	internal override byte Priority()
	{
		return 29;
	}
}

/// <summary>
/// Text descriptor named "version". Unlike the subject and title descriptors it reports ValueType 2
/// rather than 6, while keeping PropertyId 11000 and StringValue values.
/// </summary>
internal class VersionDescriptor : TextElement
{
	#region public

    public VersionDescriptor()
    {
    }

    public VersionDescriptor(string value)
        : base(value)
    {
    }

    public override XmlNode BuildDescriptor(bool isSaving)
    {
        return this.Finish<CategoryElement>(isSaving);
    }

    internal override ChildElement CreateValue(string text)
    {
        StringValue value = new StringValue();
        value.SetText(text);
        return value;
    }

    internal override bool HasAccessFlags(Options options)
    {
        // Masks options with 3, so only its two lowest bits decide the result and higher bits are
        // ignored.
        return (3 & (int)options) > 0;
    }

    internal override int PropertyId
    {
        get { return 11000; }
    }

    public override string Name
    {
        get { return "version"; }
    }

    internal override byte ValueType
    {
        get { return 2; }
    }

	#endregion
}

/// <summary>
/// Text descriptor named "title". It matches the subject descriptor in every member but Name,
/// including PropertyId 11000 and ValueType 6.
/// </summary>
internal class TitleDescriptor : TextElement
{
	#region public

    public TitleDescriptor()
    {
    }

    public TitleDescriptor(string value)
        : base(value)
    {
    }

    public override XmlNode BuildDescriptor(bool isSaving)
    {
        // isSaving is passed through unchanged to Finish.
        return this.Finish<CategoryElement>(isSaving);
    }

    internal override ChildElement CreateValue(string text)
    {
        // Each call builds a new StringValue, so values created for separate texts share no
        // instance.
        StringValue value = new StringValue();
        value.SetText(text);
        return value;
    }

    internal override bool HasAccessFlags(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override int PropertyId
    {
        get { return 11000; }
    }

    public override string Name
    {
        get { return "title"; }
    }

    internal override byte ValueType
    {
        get { return 6; }
    }

	#endregion
}

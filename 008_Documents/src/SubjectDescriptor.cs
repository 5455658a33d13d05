/// <summary>
/// Text descriptor named "subject". Its node comes from Finish with CategoryElement, and each text
/// value is wrapped in a fresh StringValue.
/// </summary>
internal class SubjectDescriptor : TextElement
{
	#region public

    public SubjectDescriptor()
    {
    }

    public SubjectDescriptor(string value)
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
        // True if either of the two lowest bits is set: options 4 gives 3 & 4 = 0, so false;
        // options 5 gives 1, so true.
        return (3 & (int)options) > 0;
    }

    internal override int PropertyId
    {
        get { return 11000; }
    }

    public override string Name
    {
        get { return "subject"; }
    }

    internal override byte ValueType
    {
        get { return 6; }
    }

	#endregion
}

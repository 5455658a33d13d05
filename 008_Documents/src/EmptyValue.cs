/// <summary>
/// Element for the "empty" tag of a variant (namespace id 5, vt:): the empty value; it has neither text nor
/// attributes.
/// </summary>
internal class EmptyValue : ContainerElement
{
    public EmptyValue()
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<EmptyValue>(deep);
    }

    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override int TypeId
    {
        get { return 10968; }
    }

    public override string TypeName
    {
        get { return "empty"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}

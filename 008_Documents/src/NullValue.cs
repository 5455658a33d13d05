/// <summary>
/// Element for the "null" tag of a variant (namespace id 5, vt:): the null value; it has neither text nor
/// attributes.
/// </summary>
internal class NullValue : ContainerElement
{
    public NullValue()
    {
    }

    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<NullValue>(deep);
    }

    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    internal override int TypeId
    {
        get { return 10969; }
    }

    public override string TypeName
    {
        get { return "null"; }
    }

    internal override byte VariantType
    {
        get { return 5; }
    }
}

/*
 * Shared base for elements that hold text, either as a plain t child or as rich runs with phonetic
 * runs and phonetic properties. CreateChild maps the four child names in namespace 22 to their
 * element types. childNames gives their positions with t first, which is why the Text property
 * uses slot 0. RichTextElement derives from it and adds its own name, namespace and type id.
 */
using System.Collections.Generic;

/// <summary>
/// Base of elements holding plain or rich text with phonetic runs.
/// </summary>
internal abstract class RichTextBase : CompositeSchemaElement
{
    private static readonly byte[] childKinds = new byte[] { 22, 22, 22, 22 };
    private static readonly string[] childNames = new string[] { "t", "r", "rPh", "phoneticPr" };

    #region Constructors

    protected RichTextBase()
    {
    }

    protected RichTextBase(IEnumerable<XmlNode> childElements) : base(childElements)
    {
    }

    protected RichTextBase(string outerXml) : base(outerXml)
    {
    }

    protected RichTextBase(params XmlNode[] childElements) : base(childElements)
    {
    }
    #endregion

    /// <summary>
    /// Returns null for any name outside the four listed in childNames, or for any name outside
    /// namespace 22.
    /// </summary>
    internal override XmlNode CreateChild(byte namespaceId, string name)
    {
        if (22 == namespaceId && "t" == name)
        {
            return new RichTextTextXml();
        }
        if (22 == namespaceId && "r" == name)
        {
            return new RichTextRunXml();
        }
        if (22 == namespaceId && "rPh" == name)
        {
            return new PhoneticRun();
        }
        if (22 == namespaceId && "phoneticPr" == name)
        {
            return new OptionalValuesModel();
        }
        return null;
    }

    internal override byte[] ChildKinds
    {
        get { return childKinds; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override Quadrant2 SchemaKind
    {
        get { return Quadrant2.Default; }
    }

    public RichTextTextXml Text
    {
        get { return GetElement<RichTextTextXml>(0); }
        set { SetElement<RichTextTextXml>(0, value); }
    }
}

/// <summary>
/// The calculatedColumnFormula element (CalculatedColumnFormula of SpreadsheetML, namespace 22).
/// </summary>
internal class ReferenceNode : AlignmentElement2
{
    public ReferenceNode()
    {
    }

    public ReferenceNode(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "calculatedColumnFormula"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ReferenceNode>(deep);
    }
}

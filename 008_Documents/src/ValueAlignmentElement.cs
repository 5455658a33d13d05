/// <summary>
/// The totalsRowFormula element (TotalsRowFormula of SpreadsheetML, namespace 22).
/// </summary>
internal class ValueAlignmentElement : AlignmentElement2
{
    public ValueAlignmentElement()
    {
    }

    /// <summary>
    /// Hands the text unchanged to the AlignmentElement2 constructor.
    /// </summary>
    public ValueAlignmentElement(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "totalsRowFormula"; }
    }

    /// <summary>
    /// Requests the copy from CloneElement as a ValueAlignmentElement, passing deep through.
    /// </summary>
    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ValueAlignmentElement>(deep);
    }
}

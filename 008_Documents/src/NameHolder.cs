/// <summary>
/// Pairs a Name auto-property with Text, kept in a private field behind Text() and SetText().
/// </summary>
internal class NameHolder
{
    public string Name { get; set; }

    private string _text;

    public string Text()
    {
        return this._text;
    }

    public void SetText(string value)
    {
        this._text = value;
    }
}

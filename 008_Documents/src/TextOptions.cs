/// <summary>
/// Stores a string id and a nullable enabled flag in private fields, each with a getter and setter
/// method.
/// </summary>
internal class TextOptions
{
    private string id;

    public string Id()
    {
        return this.id;
    }

    public void SetId(string value)
    {
        this.id = value;
    }

    private bool? enabled;

    public bool? Enabled()
    {
        return this.enabled;
    }

    public void SetEnabled(bool? value)
    {
        this.enabled = value;
    }
}

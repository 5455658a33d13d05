/// <summary>The name under the spelling of the chart serializer's relationship-id writers.</summary>
internal partial class NameContainer
{
    public string a()
    {
        return this.Name;
    }

    public void a(string value)
    {
        this.Name = value;
    }
}

/// <summary>
/// Looks up a value and a label by string name, both returned as object.
/// </summary>
internal interface IValueProvider
{
    object GetValue(string name);

    object GetLabel(string name);
}

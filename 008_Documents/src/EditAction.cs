/// <summary>
/// Two edit actions: Add is 0 and therefore the default, and Delete is 1.
/// </summary>
enum EditAction
{
    [EnumValue("add")]
    Add = 0,
    [EnumValue("delete")]
    Delete = 1,
}

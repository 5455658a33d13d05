/// <summary>
/// Three scaling tokens. Stretch is 0, Stack 1 and StackScale 2.
/// </summary>
internal enum ScaleMode
{
    [EnumValue("stack")]
    Stack = 1,
    [EnumValue("stackScale")]
    StackScale = 2,
    [EnumValue("stretch")]
    Stretch = 0
}

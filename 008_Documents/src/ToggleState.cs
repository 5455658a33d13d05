/// <summary>
/// Same shape as Toggle: Value0 and Value1, with no attached texts.
/// </summary>
internal enum ToggleState
{
    Value0 = 0,

    Value1 = 1,
}

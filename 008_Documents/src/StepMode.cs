/// <summary>
/// Two tokens, with Step as 0 and Stack as 1.
/// </summary>
internal enum StepMode
{
    [EnumValue("stack")]
    Stack = 1,
    [EnumValue("step")]
    Step = 0
}

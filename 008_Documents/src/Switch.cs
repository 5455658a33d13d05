/// <summary>
/// Off is 0 and On is 1, with no EnumValue texts.
/// </summary>
internal enum Switch
{
    Off = 0,

    On = 1,
}

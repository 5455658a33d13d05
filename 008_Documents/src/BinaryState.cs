/// <summary>
/// Two-state switch with no EnumValue tokens. Off is 0, so an unset value of this type reads as
/// Off.
/// </summary>
enum BinaryState
{
    Off = 0,
    On = 1,
}

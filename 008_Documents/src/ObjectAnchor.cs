/// <summary>
/// Three anchor kinds with no EnumValue tokens. Absolute is 0 and the default, then OneCell is 1
/// and TwoCell is 2.
/// </summary>
enum ObjectAnchor
{
    Absolute = 0,
    OneCell = 1,
    TwoCell = 2,
}

/// <summary>
/// How an application treats VML it does not render (the v:ext attribute): view, edit or
/// backward-compatible.
/// </summary>
internal enum OrderKind
{
    [EnumValue("view")] View,
    [EnumValue("edit")] Edit,
    [EnumValue("backwardCompatible")] BackwardCompatible,
    b = Edit
}

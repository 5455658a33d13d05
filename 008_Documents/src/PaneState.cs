/// <summary>
/// Three pane states. Split is 0, Frozen 1 and FrozenSplit 2.
/// </summary>
internal enum PaneState
{
    [EnumValue("frozen")]
    Frozen = 1,
    [EnumValue("frozenSplit")]
    FrozenSplit = 2,
    [EnumValue("split")]
    Split = 0
}

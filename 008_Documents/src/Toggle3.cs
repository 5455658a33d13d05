/// <summary>
/// When an OLE object is updated (oleObject oleUpdate); the numbers are those of OleUpdateMode,
/// which the converter casts it to and from.
/// </summary>
internal enum Toggle3
{
    Always,
    OnCall
}

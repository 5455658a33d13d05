/// <summary>
/// The read-only and fixed-size states the IList wrappers check; the lists are neither.
/// </summary>
internal abstract partial class ObjectListBase
{
    protected virtual bool IsReadOnly()
    {
        return false;
    }

    protected virtual bool IsFixedSize()
    {
        return false;
    }
}

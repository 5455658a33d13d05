namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// default(SerializationContext) is Default2, the first member with value 0.
    /// </summary>
    internal enum SerializationContext
    {
        Default2,
        Long,
        Compact,
        // The BIFF8 name some records use.
        Short = Default2
    }
}

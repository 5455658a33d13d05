using System.IO;

/// <summary>
/// One entry of a property set's directory (PropertyIdentifierAndOffset, [MS-OLEPS] 2.19): the property id
/// and the offset of its value from the start of the property set.
/// </summary>
internal class PropertyOffset
{
    internal int ccc;

    internal int b;

    internal PropertyOffset(BinaryReader reader)
    {
        this.ccc = reader.ReadInt32();
        this.b = reader.ReadInt32();
    }

    internal PropertyOffset(int id, int offset)
    {
        this.ccc = id;
        this.b = offset;
    }

    internal void a(BinaryWriter writer)
    {
        writer.Write(this.ccc);
        writer.Write(this.b);
    }
}

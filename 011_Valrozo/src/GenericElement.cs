/// <summary>An OBJ subrecord that no class reads: kept as its bytes.</summary>
internal class GenericElement : Element2
{
	public GenericElement(EventKind kind, ushort length, byte[] data) : base(kind, length, data)
	{
	}
}

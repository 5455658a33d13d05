/// <summary>An OBJ subrecord that is kept as read.</summary>
internal class GenericElement : Element2
{
	public GenericElement(EventKind kind, ushort length, byte[] data)
		: base(kind, length, data)
	{
	}
}

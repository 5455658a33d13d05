/// <summary>FtPioGrbit [MS-XLS 2.5.150]: the option flags of a picture object.</summary>
internal class ShapeElement : Element2
{
	public ShapeElement(EventKind kind, ushort length, byte[] data)
		: base(kind, length, data)
	{
	}
}

/// <summary>FtEnd [MS-XLS 2.5.141]: the last subrecord of an OBJ record, without data.</summary>
internal class StatusBlock : Element2
{
	public StatusBlock()
		: base(EventKind.Status, new byte[0])
	{
	}

	public StatusBlock(EventKind kind, ushort length, byte[] data)
		: base(kind, length, data)
	{
	}
}

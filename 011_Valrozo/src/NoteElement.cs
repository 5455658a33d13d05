/// <summary>FtNts [MS-XLS 2.5.146]: the comment data of a note object (its GUID and shared flag).</summary>
internal class NoteElement : Element2
{
	public NoteElement(EventKind kind, ushort length, byte[] data)
		: base(kind, length, data)
	{
	}
}

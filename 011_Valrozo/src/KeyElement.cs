/// <summary>The list data read from an OBJ record (see <see cref="OptionSet2"/>).</summary>
internal class KeyElement : OptionSet2
{
	public KeyElement(EventKind kind, ushort length, byte[] data)
		: base(kind, length, data)
	{
	}
}

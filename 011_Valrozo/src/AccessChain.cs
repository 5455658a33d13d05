/// <summary>FtSbs [MS-XLS 2.5.155]: the scroll settings of a list or drop-down object, 20 bytes.</summary>
internal class AccessChain : Element2
{
	private const int DataSize = 20;

	public AccessChain()
		: base((EventKind)12, new byte[DataSize])
	{
	}
}

/// <summary>
/// The state of an RC4 key stream: the permutation box and the two indices.
/// </summary>
internal class Rc4State
{
	private byte[] box = new byte[256];
	private byte x;
	private byte y;

	internal byte[] a()
	{
		return this.box;
	}

	internal void a(byte[] value)
	{
		this.box = value;
	}

	internal byte c()
	{
		return this.x;
	}

	internal void b(byte value)
	{
		this.x = value;
	}

	internal byte b()
	{
		return this.y;
	}

	internal void a(byte value)
	{
		this.y = value;
	}
}

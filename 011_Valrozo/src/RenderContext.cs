/// <summary>0xF003 OfficeArtSpgrContainer [MS-ODRAW 2.2.16]: a group of shapes; the first is the group itself.</summary>
internal class RenderContext : ElementBase
{
	private const int DefaultVersion = 15;

	public RenderContext(Record parent)
		: base(parent)
	{
		this.i(DefaultVersion);
	}

	public RenderContext(Record parent, byte[] data, int offset)
		: base(parent, data, offset)
	{
	}

	public RenderContext(Record parent, byte[] data, int offset, FrameOptions loader)
		: base(parent, data, offset, loader)
	{
	}
}

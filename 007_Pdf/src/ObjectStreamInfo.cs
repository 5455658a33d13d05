/// <summary>
/// A page, an unsigned count and an array of su entries.
/// </summary>
internal struct ObjectStreamInfo
{
	public pv Page;
	public uint Count;
	public su[] Entries;
}

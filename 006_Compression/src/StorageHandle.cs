/// <summary>
/// Byte range of a storage item in its folder: header, data and footer from an offset, and the
/// folder that holds them.
/// </summary>
internal class StorageHandle
{
	private long offset;
	private long headerLength;
	private long dataLength;
	private long footerLength;
	private CompressedFolder parent;

	public long Offset() { return this.offset; }
	public void SetOffset(long value) { this.offset = value; }
	public long HeaderLength() { return this.headerLength; }
	public void SetHeaderLength(long value) { this.headerLength = value; }
	public long DataLength() { return this.dataLength; }
	public void SetDataLength(long value) { this.dataLength = value; }
	public long FooterLength() { return this.footerLength; }
	public void SetFooterLength(long value) { this.footerLength = value; }
	public long TotalLength() { return this.headerLength + this.dataLength + this.footerLength; }
	public CompressedFolder Parent() { return this.parent; }
	public void SetParent(CompressedFolder value) { this.parent = value; }

	/// <summary>
	/// Clears the range; the folder stays.
	/// </summary>
	public void Reset()
	{
		this.offset = 0L;
		this.headerLength = 0L;
		this.dataLength = 0L;
		this.footerLength = 0L;
	}

	public void Add(CompressedFolder folder) { this.parent = folder; }
}

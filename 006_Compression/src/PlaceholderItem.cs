using System;
using System.IO;

/// <summary>
/// Keeps the byte range of an item that left its place, so later items are not written over it
/// until the folder is rewritten.
/// </summary>
internal class PlaceholderItem : StorageItem
{
	private string key;

	public PlaceholderItem(StorageItem item)
	{
		StorageHandle source = item.Handle();
		this.Handle().SetOffset(source.Offset());
		this.Handle().SetHeaderLength(source.HeaderLength());
		this.Handle().SetDataLength(source.DataLength());
		this.Handle().SetFooterLength(source.FooterLength());
		this.Handle().SetParent(source.Parent());
		this.key = item.Key;
		this.State = ItemState.Deleted;
	}

	public override long ReadFrom(Stream stream) { throw new NotSupportedException(); }
	public override long WriteFooter(Stream stream) { throw new NotSupportedException(); }
	public override long WriteInPlace(Stream stream) { throw new NotSupportedException(); }
	public override long Length { get { return this.Handle().HeaderLength(); } }
	public override string Key
	{
		get { return this.key; }
		set { this.key = value; }
	}
}

using System;

/// <summary>
/// 0x023E WINDOW2 [MS-XLS 2.4.346]: how a sheet's window shows it: formulas, gridlines, headings, frozen panes,
/// zeros, the default grid colour, right to left, outline symbols, whether the sheet is selected and shown, page
/// break preview; the top left cell, the grid colour and the zooms. The active pane (of PANE) is kept beside them.
/// </summary>
internal partial class LayoutNode : RecordBase2
{
	private const int RecordSize = 18;

	private ushort flags = 0x00B6;
	private ushort top;
	private ushort left;
	private ushort gridColor = 64;
	private ushort previewZoom;
	private ushort normalZoom;
	private ushort activePane;

	public LayoutNode()
	{
		this.SetRecordType(574);
	}

	private bool Get(int bit)
	{
		return RecordBase2.GetBit(this.flags, bit);
	}

	private void Set(int bit, bool value)
	{
		RecordBase2.SetBit(ref this.flags, value, bit);
	}

	internal bool IsFull() { return this.Get(1); }
	internal bool ShowsGridLines() { return this.Get(1); }
	internal void SetFlag(bool value) { this.Set(1, value); }
	internal bool IsLocked() { return this.Get(2); }
	internal bool ShowsHeadings() { return this.Get(2); }
	internal void SetLocked(bool value) { this.Set(2, value); }
	internal bool IsFrozen() { return this.Get(3); }
	internal void k(bool value) { this.Set(3, value); }
	/// <summary>Whether zero values show as empty cells.</summary>
	internal bool IsEmpty() { return !this.Get(4); }
	internal void g(bool value) { this.Set(5, value); }
	internal bool IsRightToLeft() { return this.Get(6); }
	internal bool HasSplit() { return this.Get(8); }
	internal void f(bool value) { this.Set(8, value); }
	internal void SetSelected(bool value) { this.Set(9, value); }
	internal bool IsActive() { return this.Get(10); }
	internal void SetActive(bool value) { this.Set(10, value); }
	internal void e(bool value) { this.Set(11, value); }

	internal ushort GetActivePane() { return this.activePane; }
	internal void a(ushort value) { this.activePane = value; }

	internal override int GetFixedSize()
	{
		return RecordSize;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, this.flags);
		accessor.WriteUInt16(offset + 2, this.top);
		accessor.WriteUInt16(offset + 4, this.left);
		accessor.WriteUInt16(offset + 6, this.gridColor);
		accessor.WriteUInt16(offset + 8, 0);
		accessor.WriteUInt16(offset + 10, this.previewZoom);
		accessor.WriteUInt16(offset + 12, this.normalZoom);
		accessor.WriteUInt32(offset + 14, 0);
		this.dataSize = RecordSize;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.flags = accessor.ReadUInt16(offset);
		this.top = accessor.ReadUInt16(offset + 2);
		this.left = accessor.ReadUInt16(offset + 4);
		this.gridColor = accessor.ReadUInt16(offset + 6);
		if (length >= 14)
		{
			this.previewZoom = accessor.ReadUInt16(offset + 10);
			this.normalZoom = accessor.ReadUInt16(offset + 12);
		}
	}
}

/*
 * Page, position, size, node, grid and count fields; PageState starts with these same fields in
 * the same order.
 */
using System.Security;

internal struct DocumentState
{
	public pv Page;
	public int Left;
	public int Top;
	public int Width;
	public int Height;
	public np Node;
	public int Columns;
	public int Rows;
	public k1 Attachment;
	public int Index;
	public int Count;
	public int Offset;
	public int Length;
	public int Depth;
	public uint Flags;
}

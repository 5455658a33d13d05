/*
 * The first fifteen fields repeat DocumentState in order; four margins, a rotation, a scale and
 * option bits follow.
 */
using System.Security;

internal struct PageState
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
	public int MarginLeft;
	public int MarginTop;
	public int MarginRight;
	public int MarginBottom;
	public int Rotation;
	public int Scale;
	public uint Options;
}

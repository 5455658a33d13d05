/*
 * Stream length, a uz filter and an integer offset.
 */
using System.Drawing.Imaging;

internal struct ImageStreamInfo
{
	public uint Length;
	public uz Filter;
	public int Offset;
}

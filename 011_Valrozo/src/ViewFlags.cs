/*
 * Two flag bits, 8 and 2048, stored in a short.
 */
using System;

[Flags]
internal enum ViewFlags : short
{
	Flag8 = 8,
	Flag2048 = 2048
}

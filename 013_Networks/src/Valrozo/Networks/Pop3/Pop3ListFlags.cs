/*
 * Four single-bit flags 1 to 8 that combine; Empty is 0.
 */
using System;

namespace Valrozo.Networks.Pop3;

[Flags]
public enum Pop3ListFlags
{
	Empty = 0,
	UniqueId = 1,
	SequenceNumber = 2,
	Size = 4,
	Header = 8
}

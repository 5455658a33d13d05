/*
 * Three permission bits, Read 4, Write 2, Execute 1, plus named combinations such as All 7.
 */
using System;

[Flags]
internal enum Access
{
	All = 7,
	Read = 4,
	ReadWrite = 6,
	ReadOnly = 4,
	ReadExecute = 5,
	None = 0,
	Write = 2,
	WriteExecute = 3,
	Execute = 1
}

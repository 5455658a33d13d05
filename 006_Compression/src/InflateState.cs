/*
 * Declares mutable state fields: input and output byte arrays, each with a uint offset, plus ulong
 * totals.
 */
using System;

internal partial class InflateState
{
    internal uint Checksum;
    internal uint BlockCount;
    internal uint Status;
    internal DeflateConfig Mode;
    internal String FileName;
    internal byte[] Input;
    internal uint InputOffset;
    internal byte[] Output;
    internal uint OutputOffset;
    internal DeflateBlock Stream;
    internal ulong TotalIn;
    internal ulong TotalOut;
}

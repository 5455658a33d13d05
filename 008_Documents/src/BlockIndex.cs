/*
 * Indexes a stream of length-prefixed records by scanning it once in the constructor. Each record
 * is stored in the block map with its type's specification and a header-inclusive byte segment.
 * The resolver's kind for the type decides what else happens: the key goes to the standalone list,
 * an open span is pushed, or the innermost open span is closed. Only outermost Bof-Eof spans are
 * kept. The query methods read the stored records back through the map's a overloads.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal class BlockIndex
{
    private RecordReader reader;
    private RecordResolver resolver;
    private List<Span<ulong, ulong>> spans;
    private List<ulong> standaloneOffsets;
    private BlockMap<ulong, BiffRecord> blocks;
    public BlockIndex(RecordReader reader, RecordResolver resolver)
    {
        this.reader = reader;
        this.resolver = resolver;
        this.SetBlocks(new BlockMap<ulong, BiffRecord>());
        this.SetUnmatchedSpans(new List<Span<ulong, ulong>>());
        this.SetStandaloneOffsets(new List<ulong>());
        var pairs = new Stack<Span<ulong, ulong>>();
        // The loop runs only while a whole 4-byte header fits. With the end at 100, a record at
        // offset 97 is not read because 97 + 4 > 100.
        for (ulong offset = reader.i(); offset + (2 + 2) <= reader.SourceEndPosition(); )
        {
            var type = reader.PeekInt16();
            var length = reader.v(2);
            var data = reader.aa((ulong)length.Value + 4);
            // The segment covers length + 4 bytes starting at offset, so it holds the header as
            // well as the body.
            this.Blocks().Add(reader.i(), new BiffRecord(type.Value, length.Value, new ByteSegment(data, 0L, (long)offset, length.Value + 4L), this.resolver.LookupInfo(type.Value)));
            var kind = resolver.LookupKind(type.Value);
            switch (kind)
            {
                case ObjectFlags.n:
                    this.StandaloneOffsets().Add(reader.i());
                    break;
                case ObjectFlags.h:
                    var pair = default(Span<ulong, ulong>);
                    pair.e = offset;
                    pairs.Push(pair);
                    break;
                case ObjectFlags.cn:
                    // A closing record with no open span on the stack rejects the whole stream.
                    if (pairs.Count == 0)
                        throw new InvalidDataException("Cannot match a pair of bof-eof record.");
                    var input = pairs.Pop();
                    input.f = offset;
                    // A span is kept only when the stack becomes empty, so nested pairs are
                    // dropped. With openings at 0 and 20 and closings at 40 and 60, only the span
                    // 0 to 60 is added.
                    if (pairs.Count == 0)
                        this.UnmatchedSpans().Add(input);
                    break;
            }
            // The next record begins after the header and body: a length of 10 advances the offset
            // by 14.
            offset += (ulong)(length.Value + 4);
            reader.ab(offset);
        }
    }
    /// <summary>
    /// Bof - Eof 记录对列表。
    /// </summary>
    public List<Span<ulong, ulong>> UnmatchedSpans()
    {
        return spans;
    }
    private void SetUnmatchedSpans(List<Span<ulong, ulong>> value)
    {
        spans = value;
    }
    /// <summary>
    /// Index 记录标识列表。
    /// </summary>
    public List<ulong> StandaloneOffsets()
    {
        return standaloneOffsets;
    }
    private void SetStandaloneOffsets(List<ulong> value)
    {
        standaloneOffsets = value;
    }
    /// <summary>
    /// 索引表。
    /// </summary>
    public BlockMap<ulong, BiffRecord> Blocks()
    {
        return this.blocks;
    }
    private void SetBlocks(BlockMap<ulong, BiffRecord> value)
    {
        this.blocks = value;
    }
    /// <summary>
    /// Passes the span's e and f as the bounds, both with true.
    /// </summary>
    public IEnumerable<BiffRecord> BlocksInSpan(Span<ulong, ulong> range)
    {
        foreach (var item in this.Blocks().a(range.e, true, range.f, true))
            yield return item.Value;
    }
    public IEnumerable<BiffRecord> BlocksBetween(ulong first, ulong second)
    {
        foreach (var item in this.Blocks().a(first, true, second, true))
            yield return item.Value;
    }
    public IEnumerable<BiffRecord> BlocksFrom(ulong first, bool enumerateAfterStart)
    {
        foreach (var item in this.Blocks().a(first, enumerateAfterStart))
            yield return item.Value;
    }
    public IEnumerable<BiffRecord> BlocksInRange(ulong first, bool enumerateAfterStart, ulong second, bool enumerateBeforeEnd)
    {
        foreach (var item in this.Blocks().a(first, enumerateAfterStart, second, enumerateBeforeEnd))
            yield return item.Value;
    }
    public BiffRecord FindBlock(ulong item)
    {
        // Gives null when no record is stored under the key.
        BiffRecord record_1 = null; if (this.Blocks().TryGetValue(item, out record_1)) return record_1;
        return null;
    }
}
/// <summary>
/// Supplies, for each record type, the specification attached to each record and the kind that
/// drives the span and standalone handling in BlockIndex.
/// </summary>
abstract class RecordResolver
{
    public abstract BiffRecordSpecification LookupInfo(short type);

    public abstract ObjectFlags LookupKind(short type);

    protected RecordResolver()
    {
    }
}

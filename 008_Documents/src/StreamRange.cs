/*
 * Pairs a stream with an Int64 offset. Both fields are written only in the constructor, which
 * first assigns default to the whole struct so that instance setters may be called before every
 * field is assigned.
 */
using System;
using System.IO;
namespace Valrozo.Documents.Spreadsheets.Formats {

internal struct StreamRange
{
    private Stream stream;
    private Int64 offset;

    public StreamRange(Stream stream, Int64 offset)
    {
        this = default(StreamRange);

        this.SetStream(stream);

        this.SetOffset(offset);
    }

    public Stream GetStream() { return this.stream; }

    private void SetStream(Stream value)
    {
        this.stream = value;
    }

    public Int64 GetOffset() { return this.offset; }

    private void SetOffset(Int64 value)
    {
        this.offset = value;
    }
}
}

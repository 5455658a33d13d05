using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// One record of a BIFF stream as it stands in the file: its type, its body size, the bytes of
/// header and body, and the CONTINUE records that follow it. The fields are parsed on first use by
/// the record class that the record factory names for the type. The typed record classes wrap
/// such a record and read their fields through Specification.
/// </summary>
internal class BiffRecord
{
    private short recordType;
    private long bodySize;
    private ByteSegment data;
    private BiffRecordSpecification specification;
    private List<BiffRecord> continuations;
    private bool parsed;

    public BiffRecord(short recordType, long bodySize, byte[] data, long offset, long startPosition, long length)
        : this(recordType, bodySize, new ByteSegment(data, offset, startPosition, length), null)
    {
    }

    public BiffRecord(short recordType, long bodySize, ByteSegment data, BiffRecordSpecification specification)
    {
        this.recordType = recordType;
        this.bodySize = bodySize;
        this.data = data;
        this.specification = specification;
    }

    /// <summary>
    /// A typed view of the record: it shares the bytes and the parsed fields of the given one.
    /// </summary>
    public BiffRecord(BiffRecord record)
    {
        this.recordType = record.recordType;
        this.bodySize = record.bodySize;
        this.data = record.data;
        this.continuations = record.continuations;
        record.EnsureParsed();
        this.specification = record.specification;
        this.parsed = true;
    }

    /// <summary>
    /// A typed view of a record whose data runs on in the given CONTINUE records.
    /// </summary>
    public BiffRecord(BiffRecord record, BiffRecord[] continuations)
    {
        this.recordType = record.recordType;
        this.bodySize = record.bodySize;
        this.data = record.data;
        this.specification = record.specification;
        this.parsed = record.parsed;
        this.a(new List<BiffRecord>(continuations ?? new BiffRecord[0]));
        this.EnsureParsed();
    }

    /// <summary>The record type.</summary>
    public short RecordTypeId()
    {
        return this.recordType;
    }

    public short Biff12RecType()
    {
        return this.recordType;
    }

    public short GetKind()
    {
        return this.recordType;
    }

    /// <summary>The stream position of the record's header.</summary>
    public long StartPosition()
    {
        return this.data.GetStartPosition();
    }

    /// <summary>The stream position just after the record's body.</summary>
    public long EndPosition()
    {
        return this.data.GetEndPosition();
    }

    /// <summary>Attaches the CONTINUE records that carry the rest of this record's data.</summary>
    public void a(List<BiffRecord> continuations)
    {
        this.continuations = continuations;
        if (this.parsed && this.specification != null)
        {
            this.specification.AssignTokens(this.ContinuationSegments());
        }
    }

    private ByteSegment[] ContinuationSegments()
    {
        if (this.continuations == null)
        {
            return null;
        }
        ByteSegment[] segments = new ByteSegment[this.continuations.Count];
        for (int i = 0; i < segments.Length; i++)
        {
            segments[i] = this.continuations[i].data;
        }
        return segments;
    }

    /// <summary>
    /// Parses the fields once: the record class for the type reads header and body; the CONTINUE
    /// data is handed to it first.
    /// </summary>
    public void EnsureParsed()
    {
        if (this.parsed)
        {
            return;
        }
        if (this.specification == null)
        {
            this.specification = RecordFactory.Instance.LookupInfo(this.recordType);
        }
        if (this.continuations != null)
        {
            this.specification.AssignTokens(this.ContinuationSegments());
        }
        this.specification.ReadFrom(this.data);
        this.parsed = true;
    }

    /// <summary>The parsed fields.</summary>
    public BiffRecordSpecification GetSpecification()
    {
        this.EnsureParsed();
        return this.specification;
    }

    protected void checkInitialized()
    {
        this.EnsureParsed();
    }

    protected void checkEditInfo()
    {
        this.EnsureParsed();
    }

    protected BiffRecordSpecification Specification
    {
        get { return this.GetSpecification(); }
    }

    protected BiffRecordSpecification Values()
    {
        return this.GetSpecification();
    }
}
}

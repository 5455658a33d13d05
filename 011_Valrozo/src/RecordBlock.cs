/*
 * Holds a record with a format, revision, checksum, text label and a list of start/end pairs, and
 * maps them to and from byte offsets. Prepare writes the fields in a fixed order and Restore reads
 * them back in that same order, so the two must change together. SetEntries keeps the stored pair
 * count matched to the array that Prepare walks. Explicit interface members forward to the public
 * getters and setters.
 */
using System.IO;


internal class RecordBlock : RecordBase, CellAddress, INamed {
    private OffsetPair[] entries;

    [FieldLayout(2, 2)]
    private int revision;

    [FieldLayout(0, 2)]
    private int format;

    private string label;

    [FieldLayout(4, 2)]
    private ushort checksum;

    private ushort entryCount;

    public RecordBlock() {
        z(214);
    }

    public RecordBlock(int i) : base(i) {
        z(214);
    }

    public RecordBlock(Stream stream, out int num2) : base(stream, out num2) {
        z(214);
    }

    /// <summary>
    /// Format, revision and checksum sit at offsets 0, 2 and 4, and the label starts at 6. The
    /// label call advances offset by reference, so the count and pairs follow wherever the label
    /// ends.
    /// </summary>
    public override void Prepare(SerializationContext worker) {
        ((RecordBase2)this).p(true);
        a(0, (ushort)format);
        a(2, (ushort)revision);
        a(4, checksum);
        int offset = 6;
        a(ref offset, label);
        a(offset, entryCount);
        offset += 2;
        // Each pair takes four bytes. If the label ends at 10 and there are three pairs, the count
        // goes at 10 and the pairs at 12, 16 and 20, ending at 24.
        for (int i = 0; i < entryCount; i++) {
            a(offset, entries[i].Start);
            a(offset + 2, entries[i].End);
            offset += 4;
        }
    }

    public override void Restore() {
        format = q(0);
        revision = q(2);
        checksum = q(4);
        int offset = 6;
        label = l(ref offset);
        this.entryCount = q(offset);
        // The array is sized from the stored count, so a count of zero gives an empty array rather
        // than null.
        this.entries = new OffsetPair[this.entryCount];
        offset += 2;
        for (int i = 0; i < entryCount; i++) {
            entries[i].Start = q(offset);
            entries[i].End = q(offset + 2);
            offset += 4;
        }
    }

    public int Revision() {
        return this.revision;
    }

    int CellAddress.LeftValue() {
        return Format();
    }

    int CellAddress.RightValue() {
        return Revision();
    }

    void CellAddress.ShortValue(ushort value) {
        SetChecksum(value);
    }

    RecordKind2 CellAddress.Kind() {
        return GetKind();
    }

    RecordKind2 CellAddress.ek() {
        return GetKind();
    }

    RecordKind2 CellAddress.GetKind() {
        return GetKind();
    }

    public void SetRevision(int value) {
        this.revision = value;
    }

    void CellAddress.RightValue(int value) {
        SetRevision(value);
    }

    public ushort Checksum() {
        return this.checksum;
    }

    ushort CellAddress.ShortValue() {
        return Checksum();
    }

    public void SetChecksum(ushort value) {
        this.checksum = value;
    }

    public OffsetPair[] Entries() {
        return this.entries;
    }

    public void SetEntries(OffsetPair[] value) {
        this.entries = value;
        // A null array stores a count of zero, so Prepare writes no pairs.
        this.entryCount = (ushort) ((value == null) ? 0 : value.Length);
    }

    internal override int GetFixedSize() {
        return 8;
    }

    public int Format() {
        return this.format;
    }

    public void SetFormat(int value) {
        this.format = value;
    }

    void CellAddress.LeftValue(int value) {
        SetFormat(value);
    }

    string INamed.Label() {
        return Label();
    }

    public string Label() {
        return this.label;
    }

    public void SetLabel(string value) {
        this.label = value;
    }

    internal struct OffsetPair {
        public ushort Start;

        public ushort End;
    }
}

/// <summary>
/// Keeps a segment array (Source.xu) and a cursor (Source.xz) on a CharClassifier. Records are
/// appended there as lengths measured from LastPosition, the text position where the previous
/// record ended. Callers call ReserveSpace or TryWriteSpan before appending, because AppendEntry
/// itself writes at Source.xz.yj without checking room. State and Pending track whether output is
/// in progress; Flush clears them, together with the classifier.
/// </summary>
internal class ParserBase {
    protected const byte StateReady = 5;
    protected const byte StateNone = 0;
    protected const byte StateEnded = 10;
    protected const byte StateClosed = 10;
    protected int BufferLimit;
    protected byte State;
    protected int LastPosition;
    protected CharClassifier Source;
    protected bool Pending;

    public ParserBase(CharClassifier source, char[] buffer, int bufferLimit, bool compact) {
        int capacity = 64;
        if (compact) {
            BufferLimit = 55;
            capacity = 1;
        } else {
            BufferLimit = bufferLimit;
        }
        Source = source;
        Source.xs = buffer;
        Source.xu = new CharClassifier.Segment[capacity];
    }

    /// <summary>
    /// Writes the gap between LastPosition and position as a plain segment, so the next record
    /// starts where this one ends.
    /// </summary>
    internal void WriteSpan(int position) {
        Source.xu[Source.xz.yj++].g(EmitKind.a, AccessMode.None, 0u, position - LastPosition, 0);
        LastPosition = position;
    }

    public void WriteRecord(AccessMode mode, int start, int end, int extra) {
        this.AppendEntry(EmitKind.b, mode, 16777216u, start, end, extra);
    }

    /// <summary>
    /// Stores the length end - start rather than absolute offsets, and moves LastPosition to end.
    /// For example, an entry from 10 to 14 stores 4 and leaves LastPosition at 14.
    /// </summary>
    internal void AppendEntry(EmitKind kind, AccessMode mode, uint code, int start, int end, int extra) {
        Source.xu[Source.xz.yj++].g(kind, mode, code, end - start, extra);
        LastPosition = end;
    }

    public void WriteReference(Reference reference, int end, int extra) {
        this.AppendEntry(EmitKind.e, AccessMode.None, (uint)reference, LastPosition, end, extra);
    }

    public void WriteMarker(AccessMode mode, int start, int end) {
        this.AppendEntry(EmitKind.d, mode, 16777216u, start, end, 0);
    }

    /// <summary>
    /// The buffer is swapped without touching positions. A moved position shifts every tracked
    /// offset through Advance.
    /// </summary>
    public void SetSource(char[] buffer, int position) {
        if (buffer != Source.xs) {
            Source.xs = buffer;
        }
        if (position != Source.xz.yk) {
            this.Advance(position - Source.xz.yk);
        }
    }

    public bool HasCapacityFor(int count) {
        return Source.xz.yj + count <= Source.xu.Length;
    }

    public void Complete() {
        State = StateReady;
        Pending = true;
        Source.ya.c(Source.xz);
    }

    /// <summary>
    /// Below half of BufferLimit the array doubles, or grows to exactly what is needed if that is
    /// more; above half it jumps to BufferLimit. For example, with limit 55: 16 becomes 32, and 32
    /// becomes 55. False means even that size lacks room for count more entries, and the array is
    /// left unchanged.
    /// </summary>
    private bool GrowEntries(int count) {
        int size;
        if (Source.xu.Length > BufferLimit / 2) {
            size = BufferLimit;
        } else {
            size = System.Math.Max(Source.xu.Length * 2, Source.xz.yj + count);
        }
        if (size - Source.xz.yj < count) {
            return false;
        }
        CharClassifier.Segment[] entries = new CharClassifier.Segment[size];
        System.Array.Copy(Source.xu, 0, entries, 0, Source.xz.yj);
        Source.xu = entries;
        return true;
    }

    public ImageFormat2 SetCurrentToken(ImageFormat2 token) {
        Source.xy = token;
        State = StateReady;
        Pending = true;
        return token;
    }

    public ImageFormat2 SetTokenAt(ImageFormat2 token, int index) {
        Source.xy = token;
        Source.xr = index;
        State = StateReady;
        Pending = true;
        return token;
    }

    public bool ReserveSpace(int count) {
        if (Source.xz.yj + count > Source.xu.Length) {
            return this.GrowEntries(count);
        }
        return true;
    }

    /// <summary>
    /// One extra slot is counted for the gap segment that WriteSpan adds when position differs from
    /// LastPosition.
    /// </summary>
    public bool TryWriteSpan(int count, int position) {
        if (position != LastPosition) {
            count++;
        }
        if (Source.xz.yj + count > Source.xu.Length && !this.GrowEntries(count)) {
            return false;
        }
        if (position != LastPosition) {
            this.WriteSpan(position);
        }
        return true;
    }

    /// <summary>
    /// Moves the cursor, the ya snapshot and LastPosition together, so stored lengths keep their
    /// meaning after the buffer shifts.
    /// </summary>
    protected virtual void Advance(int offset) {
        Source.xz.yk = Source.xz.yk + offset;
        Source.ya.yc = Source.ya.yc + offset;
        LastPosition += offset;
    }

    public virtual void Flush() {
        if (State > StateNone) {
            Source.j();
            LastPosition = 0;
            Pending = false;
            State = StateNone;
        }
    }

    public void BeginSpan(int position) {
        Source.xy = ImageFormat2.Jpeg;
        State = StateEnded;
        Source.xz.yk = position;
        LastPosition = position;
    }

    public bool IsActive {
        get {
            return State != StateNone;
        }
    }

    public CharClassifier Document {
        get {
            return Source;
        }
    }

    /// <summary>
    /// The distance between the end of the last record and the cursor position; SetTokenIndex,
    /// BeginToken and BeginSpan set it to zero.
    /// </summary>
    public int Offset {
        get {
            return LastPosition - Source.xz.yk;
        }
    }

    public bool HasPendingOutput {
        get {
            return Pending;
        }
    }
}

/// <summary>
/// Two bit fields followed by a nested NestedRecord record, read and written in that order.
/// </summary>
internal class CompositeRecord : SizedRecord
{
    [FieldId(0UL)]
    public BitField First;
    [FieldId(1UL)]
    public BitField Second;
    [FieldId(2UL)]
    public NestedRecord Nested;
    public CompositeRecord(RecordReader reader) : base(reader)
    {
    }
    /// <summary>
    /// Fields are read in stream order and Render writes them in the same order, so the two methods
    /// must change together.
    /// </summary>
    public override void ReadBody(RecordReader reader)
    {
        this.First = new BitField(reader);
        this.Second = new BitField(reader);
        this.Nested = new NestedRecord(reader);
    }
    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(this.First);
        writer.Write(this.Second);
        // The nested record writes itself onto the same writer, continuing straight after the
        // second bit field.
        this.Nested.Render(writer);
    }
    public override bool Equals(object obj)
    {
        CompositeRecord other = obj as CompositeRecord;
        if (other == null)
        {
            return false;
        }
        // Two records match only when each pair of fields is either null on both sides or present
        // on both sides with equal values; two empty values count as equal.
        if (this.First == null && other.First != null || this.First != null && other.First == null)
        {
            return false;
        }
        if (this.First != null && other.First != null)
        {
            System.Nullable<ushort> firstValue = this.First.Value();
            System.Nullable<ushort> otherFirstValue = other.First.Value();
            if (firstValue.GetValueOrDefault() != otherFirstValue.GetValueOrDefault() || firstValue.HasValue != otherFirstValue.HasValue)
            {
                return false;
            }
        }

        if (this.Second == null && other.Second != null || this.Second != null && other.Second == null)
        {
            return false;
        }
        if (this.Second != null && other.Second != null)
        {
            System.Nullable<ushort> secondValue = this.Second.Value();
            System.Nullable<ushort> otherSecondValue = other.Second.Value();
            if (secondValue.GetValueOrDefault() != otherSecondValue.GetValueOrDefault() || secondValue.HasValue != otherSecondValue.HasValue)
            {
                return false;
            }
        }

        // Nested records are compared with their own Equals, after the same check that both are
        // null or both are present.
        if (this.Nested != null && other.Nested == null || (this.Nested == null && other.Nested != null || (this.Nested != null && !this.Nested.Equals((object)other.Nested))))
        {
            return false;
        }
        return true;
    }
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
}

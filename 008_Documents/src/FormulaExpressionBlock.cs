/// <summary>
/// Reads a length word and, when it is above zero, an expression sized by it. Render writes the
/// length, then the expression, and afterwards overwrites the length with the byte count actually
/// written.
/// </summary>
internal class FormulaExpressionBlock : SizedRecord
{
		[FieldId(0)]
		public BitField Length;
		public EntryListRecord2 Expression;
		public OffsetRecord Trailer;
    public FormulaExpressionBlock(RecordReader reader) : base(reader)
    {
    }

    public override void ReadBody(RecordReader reader)
    {
      this.Length = new BitField(reader);
      if (this.Length.Value().HasValue && (int) this.Length.Value().Value > 0)
        this.Expression = new EntryListRecord2(reader, this.Length.Value().Value);
    }

    public override void Render(RecordStreamWriter writer)
    {
      StreamRange mark = writer.CurrentMark();
      writer.Write(this.Length);
      if (this.Expression != null)
      {
        long num2 = writer.GetOffset();
        this.Expression.Render(writer);
        long num3 = writer.GetOffset() - num2;
        // Inside this scope the mark is used to rewrite Length in place. The ushort cast keeps
        // only the low 16 bits, so an expression of 70000 bytes would store 4464.
        using (new StreamPositionRestorer(writer))
        {
          this.Length.Value(new ushort?((ushort) num3));
          writer.WriteMark(mark);
          writer.Write(this.Length);
        }
      }
      if (this.Trailer == null)
        return;
      this.Trailer.Render(writer);
    }
}

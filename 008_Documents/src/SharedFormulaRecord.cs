/// <summary>
/// Reads and writes a record made of RecordType, RecordSize, a Ref8U range, two OptionalUInt64Value
/// fields named reserved and cUse, and a FormulaExpressionBlock. ReadBody and Render follow the
/// same order. The formula block is read and rendered by its own methods, which rewrite its length
/// prefix from the bytes the expression actually produces. InitializeDefaults lists the six fields
/// by id for access through typed getters and setters.
/// </summary>
internal class SharedFormulaRecord : BiffRecordSpecification
{
		/// <summary>
		/// The field is named ref1 because ref is a C# keyword; its descriptor still uses the name
		/// ref.
		/// </summary>
		[FieldId(2)]
		public Ref8U ref1;
		[FieldId(3)]
		public OptionalUInt64Value reserved;
		[FieldId(4)]
		public OptionalUInt64Value cUse;
		[FieldId(5)]
		public FormulaExpressionBlock formula;
    public SharedFormulaRecord()
    {
    }
    public SharedFormulaRecord(RecordReader reader) : base(reader)
    {
    }
  
  public override void InitializeDefaults()
  {
    FieldDescriptor[] members = new FieldDescriptor[6]
    {
      new FieldDescriptor("RecordType", "RecordType", new int?(0), typeof (BitField), new NotifyEventHandler(this.set_RecordType), new ComputeDelegate(this.get_RecordType)),
      new FieldDescriptor("RecordSize", "RecordSize", new int?(1), typeof (BitField), new NotifyEventHandler(this.set_RecordSize), new ComputeDelegate(this.get_RecordSize)),
      new FieldDescriptor("ref", "ref", new int?(2), typeof (Ref8U), new NotifyEventHandler(this.set_ref1), new ComputeDelegate(this.get_ref1)),
      new FieldDescriptor("reserved", "reserved", new int?(3), typeof (OptionalUInt64Value), new NotifyEventHandler(this.set_reserved), new ComputeDelegate(this.get_reserved)),
      new FieldDescriptor("cUse", "cUse", new int?(4), typeof (OptionalUInt64Value), new NotifyEventHandler(this.set_cUse), new ComputeDelegate(this.get_cUse)),
      new FieldDescriptor("formula", "formula", new int?(5), typeof (FormulaExpressionBlock), new NotifyEventHandler(this.set_formula), new ComputeDelegate(this.get_formula))
    };
    this.SetAnnotations(members);
  }

  public override void ReadBody(RecordReader reader)
  {
    this.RecordType = new BitField(reader);
    this.RecordSize = new BitField(reader);
    this.ref1 = new Ref8U(reader);
    this.reserved = new OptionalUInt64Value(reader);
    this.cUse = new OptionalUInt64Value(reader);
    // The formula block comes last and reads its own length and expression, so it must follow
    // cUse.
    this.formula = new FormulaExpressionBlock(reader);
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this.RecordType);
    writer.Write(this.RecordSize);
    this.ref1.Render(writer);
    writer.Write(this.reserved);
    writer.Write(this.cUse);
    // The formula block writes its length, its expression and, when set, its trailer.
    this.formula.Render(writer);
  }

  /// <summary>
  /// These accessor pairs are bound in InitializeDefaults. Each setter casts its argument to the
  /// field type.
  /// </summary>
  private void set_RecordType(object value) => this.RecordType = (BitField) value;

  private object get_RecordType() => (object) this.RecordType;

  private void set_RecordSize(object value) => this.RecordSize = (BitField) value;

  private object get_RecordSize() => (object) this.RecordSize;

  private void set_ref1(object value) => this.ref1 = (Ref8U) value;

  private object get_ref1() => (object) this.ref1;

  private void set_reserved(object value) => this.reserved = (OptionalUInt64Value) value;

  private object get_reserved() => (object) this.reserved;

  private void set_cUse(object value) => this.cUse = (OptionalUInt64Value) value;

  private object get_cUse() => (object) this.cUse;

  private void set_formula(object value) => this.formula = (FormulaExpressionBlock) value;

  private object get_formula() => (object) this.formula;
}

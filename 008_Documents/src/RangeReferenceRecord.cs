/*
 * Reads and writes a record holding a counted list of Ref8U ranges. After RecordType and
 * RecordSize come pnn, rwAct, colAct, irefAct and the count cref, then cref Ref8U entries.
 * ReadBody uses cref to decide how many entries to read. Render ignores the stored cref and resets
 * it from the list length before writing, so the count written matches the entries written.
 * InitializeDefaults registers each field by id with typed accessors, in stream order.
 */
using System.Collections.Generic;

internal class RangeReferenceRecord : BiffRecordSpecification
{
		/// <summary>
		/// Fields are declared out of stream order. Their FieldId values 2 to 7, not the
		/// declaration order, match the read order.
		/// </summary>
		[FieldId(4)]
		public BitField colAct;
		[FieldId(6)]
		public BitField cref;
		[FieldId(5)]
		public ShortValue irefAct;
		[FieldId(2)]
		public BitFlag pnn;
		[FieldId(7)]
		public List<Ref8U> rgref;
		[FieldId(3)]
		public BitField rwAct;
    public RangeReferenceRecord()
    {
    }
    public RangeReferenceRecord(RecordReader reader) : base(reader)
    {
    }
    public override void ReadBody(RecordReader reader)
    {
      this.RecordType = new BitField(reader);
      this.RecordSize = new BitField(reader);
      this.pnn = new BitFlag(reader);
      this.rwAct = new BitField(reader);
      this.colAct = new BitField(reader);
      this.irefAct = new ShortValue(reader);
      this.cref = new BitField(reader);
      this.rgref = new List<Ref8U>();
      // A cref with no value counts as zero, so no entries are read. A cref of 3 reads three Ref8U
      // entries in a row.
      for (int count = this.cref.Value().HasValue ? (int) this.cref.Value().GetValueOrDefault() : 0, i = 0; i < count; ++i)
        this.rgref.Add(new Ref8U(reader));
    }

    public override void Render(RecordStreamWriter writer)
    {
      writer.Write(this.RecordType);
      writer.Write(this.RecordSize);
      writer.Write(this.pnn);
      writer.Write(this.rwAct);
      writer.Write(this.colAct);
      writer.Write(this.irefAct);
      // cref is overwritten with the list length before it is written, so the cref object must
      // already exist even when rgref is null. A list of 2 entries writes cref as 2, followed by
      // both entries.
      if (this.rgref != null)
      {
        if (this.rgref.Count > 0)
        {
          this.cref.Value(new ushort?((ushort) this.rgref.Count));
          writer.Write(this.cref);
          for (int i = 0; i < this.rgref.Count; ++i)
            this.rgref[i].Render(writer);
        }
        else
        {
          // An empty list and a null list both write cref as 0 and no entries.
          this.cref.Value(new ushort?((ushort) 0));
          writer.Write(this.cref);
        }
      }
      else
      {
        this.cref.Value(new ushort?((ushort) 0));
        writer.Write(this.cref);
      }
    }
  
  public override void InitializeDefaults()
  {
    // There are eight descriptors with ids 0 to 7, in stream order. The rgref entry has type
    // List<Ref8U>.
    FieldDescriptor[] members = new FieldDescriptor[8]
    {
      new FieldDescriptor("RecordType", "RecordType", new int?(0), typeof (BitField), new NotifyEventHandler(this.set_RecordType), new ComputeDelegate(this.get_RecordType)),
      new FieldDescriptor("RecordSize", "RecordSize", new int?(1), typeof (BitField), new NotifyEventHandler(this.set_RecordSize), new ComputeDelegate(this.get_RecordSize)),
      new FieldDescriptor("pnn", "pnn", new int?(2), typeof (BitFlag), new NotifyEventHandler(this.set_pnn), new ComputeDelegate(this.get_pnn)),
      new FieldDescriptor("rwAct", "rwAct", new int?(3), typeof (BitField), new NotifyEventHandler(this.set_rwAct), new ComputeDelegate(this.get_rwAct)),
      new FieldDescriptor("colAct", "colAct", new int?(4), typeof (BitField), new NotifyEventHandler(this.set_colAct), new ComputeDelegate(this.get_colAct)),
      new FieldDescriptor("irefAct", "irefAct", new int?(5), typeof (ShortValue), new NotifyEventHandler(this.set_irefAct), new ComputeDelegate(this.get_irefAct)),
      new FieldDescriptor("cref", "cref", new int?(6), typeof (BitField), new NotifyEventHandler(this.set_cref), new ComputeDelegate(this.get_cref)),
      new FieldDescriptor("rgref", "rgref", new int?(7), typeof (List<Ref8U>), new NotifyEventHandler(this.set_rgref), new ComputeDelegate(this.get_rgref))
    };
    this.SetAnnotations(members);
  }

  /// <summary>
  /// These accessor pairs are bound in InitializeDefaults. Each setter casts, so a value of another
  /// type throws InvalidCastException. set_rgref stores the reference to the list passed in.
  /// </summary>
  private void set_RecordType(object value) => this.RecordType = (BitField) value;

  private object get_RecordType() => (object) this.RecordType;

  private void set_RecordSize(object value) => this.RecordSize = (BitField) value;

  private object get_RecordSize() => (object) this.RecordSize;

  private void set_pnn(object value) => this.pnn = (BitFlag) value;

  private object get_pnn() => (object) this.pnn;

  private void set_rwAct(object value) => this.rwAct = (BitField) value;

  private object get_rwAct() => (object) this.rwAct;

  private void set_colAct(object value) => this.colAct = (BitField) value;

  private object get_colAct() => (object) this.colAct;

  private void set_irefAct(object value) => this.irefAct = (ShortValue) value;

  private object get_irefAct() => (object) this.irefAct;

  private void set_cref(object value) => this.cref = (BitField) value;

  private object get_cref() => (object) this.cref;

  private void set_rgref(object value) => this.rgref = (List<Ref8U>) value;

  private object get_rgref() => (object) this.rgref;
}

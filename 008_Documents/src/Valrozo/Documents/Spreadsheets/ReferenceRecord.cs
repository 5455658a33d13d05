/*
 * Reads and writes a record made of the two header words, an AreaReference, one packed 16-bit word
 * and a 32-bit unused field. Bit 0 of the packed word becomes fAlwaysCalc and bits 1 to 15 become
 * reserved, and Render rebuilds the word from those two fields.
 */
namespace Valrozo.Documents.Spreadsheets
{
	internal class ReferenceRecord : BiffRecordSpecification
	{
		public ReferenceRecord()
		{
		}

		public ReferenceRecord(RecordReader reader) : base(reader)
		{
		}

		public override void InitializeDefaults()
		{
			// Descriptor indices 0 to 5 follow the stream order, and the Index4 values One and
			// Fifteen on the flag entries match the bit counts ReadBody uses.
			base.SetAnnotations(new FieldDescriptor[]
			{
				new FieldDescriptor("RecordType", "RecordType", new int?(0), typeof(BitField), new NotifyEventHandler(this.AccessRecordType), new ComputeDelegate(this.AccessRecordType)),
				new FieldDescriptor("RecordSize", "RecordSize", new int?(1), typeof(BitField), new NotifyEventHandler(this.AccessRecordSize), new ComputeDelegate(this.AccessRecordSize)),
				new FieldDescriptor("ref", "ref", new int?(2), typeof(AreaReference), new NotifyEventHandler(this.AccessReference), new ComputeDelegate(this.AccessReference)),
				new FieldDescriptor("fAlwaysCalc", "fAlwaysCalc", new int?(3), typeof(BitFlag), new Index4?(Index4.One), new ErrorCode?(ErrorCode.BitGroupStart), new NotifyEventHandler(this.AccessAlwaysCalc), new ComputeDelegate(this.AccessAlwaysCalc)),
				new FieldDescriptor("reserved", "reserved", new int?(4), typeof(BitField), new Index4?(Index4.Fifteen), new NotifyEventHandler(this.AccessReserved), new ComputeDelegate(this.AccessReserved)),
				new FieldDescriptor("unused", "unused", new int?(5), typeof(UInt32Field), new NotifyEventHandler(this.AccessUnused), new ComputeDelegate(this.AccessUnused))
			});
		}

		public override void ReadBody(RecordReader reader)
		{
			this.RecordType = new BitField(reader);
			this.RecordSize = new BitField(reader);
			this.reference = new AreaReference(reader);
			// A packed word of 3 (binary 11) gives fAlwaysCalc 1 and reserved 1, because reserved
			// is the word shifted right by one.
			BitField bits = new BitField(reader);
			byte alwaysCalc;
			bits.GetBits(out alwaysCalc, 0, 1);
			this.fAlwaysCalc = new BitFlag(new byte?(alwaysCalc));
			ushort rest;
			bits.GetBits(out rest, 1, 15);
			this.reserved = new BitField(rest);
			this.unused = new UInt32Field(reader);
		}

		public override void Render(RecordStreamWriter writer)
		{
			writer.Write(this.RecordType);
			writer.Write(this.RecordSize);
			this.reference.Render(writer);
			// The word starts from zero and covers all 16 bits, so for the example it is rebuilt
			// as 1 + 2 = 3, the value that was read. fAlwaysCalc and reserved must hold values,
			// and any bits of reserved above its low 15 are dropped.
			BitField bits = new BitField(0);
			bits.SetBits(this.fAlwaysCalc.Value.Value, 0, 1);
			bits.SetBits((uint)this.reserved.Value.Value, 1, 15);
			writer.Write(bits);
			writer.Write(this.unused);
		}

		private void AccessRecordType(object value)
		{
			this.RecordType = (BitField)value;
		}

		private object AccessRecordType()
		{
			return this.RecordType;
		}

		private void AccessRecordSize(object value)
		{
			this.RecordSize = (BitField)value;
		}

		private object AccessRecordSize()
		{
			return this.RecordSize;
		}

		/// <summary>
		/// As in the other records, each Access pair serves one descriptor, and a setter given an
		/// object of the wrong type throws InvalidCastException.
		/// </summary>
		private void AccessReference(object value)
		{
			this.reference = (AreaReference)value;
		}

		private object AccessReference()
		{
			return this.reference;
		}

		private void AccessAlwaysCalc(object value)
		{
			this.fAlwaysCalc = (BitFlag)value;
		}

		private object AccessAlwaysCalc()
		{
			return this.fAlwaysCalc;
		}

		private void AccessReserved(object value)
		{
			this.reserved = (BitField)value;
		}

		private object AccessReserved()
		{
			return this.reserved;
		}

		private void AccessUnused(object value)
		{
			this.unused = (UInt32Field)value;
		}

		private object AccessUnused()
		{
			return this.unused;
		}

		[FieldId(2UL)]
		public AreaReference reference;

		[FieldId(3UL)]
		[FieldOrder(2u)]
		[FieldPosition(1u)]
		public BitFlag fAlwaysCalc;

		[FieldPosition(15u)]
		[FieldId(4UL)]
		public BitField reserved;

		[FieldId(5UL)]
		public UInt32Field unused;
	}
}

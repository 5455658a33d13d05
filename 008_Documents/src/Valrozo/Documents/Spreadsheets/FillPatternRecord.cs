/*
 * Reads and writes a fill pattern record: the two header words, two ColorValue colors, the fls
 * word, one packed 16-bit word and two IndexedColor values. The packed word exists only during
 * ReadBody and Render; between those calls its bits live in fAuto, fInvertNeg and reserved. The
 * Access methods let the descriptors from InitializeDefaults get and set each field by index.
 */
namespace Valrozo.Documents.Spreadsheets
{
	internal class FillPatternRecord : BiffRecordSpecification
	{
		public FillPatternRecord()
		{
		}

		public FillPatternRecord(RecordReader reader) : base(reader)
		{
		}

		public override void InitializeDefaults()
		{
			// Indices 0 to 9 follow the stream order that ReadBody uses, and the Index4 values
			// One, One and Fourteen on the flag entries match the bit counts ReadBody takes from
			// the packed word.
			base.SetAnnotations(new FieldDescriptor[]
			{
				new FieldDescriptor("RecordType", "RecordType", new int?(0), typeof(BitField), new NotifyEventHandler(this.AccessRecordType), new ComputeDelegate(this.AccessRecordType)),
				new FieldDescriptor("RecordSize", "RecordSize", new int?(1), typeof(BitField), new NotifyEventHandler(this.AccessRecordSize), new ComputeDelegate(this.AccessRecordSize)),
				new FieldDescriptor("rgbFore", "rgbFore", new int?(2), typeof(ColorValue), new NotifyEventHandler(this.AccessForeColor), new ComputeDelegate(this.AccessForeColor)),
				new FieldDescriptor("rgbBack", "rgbBack", new int?(3), typeof(ColorValue), new NotifyEventHandler(this.AccessBackColor), new ComputeDelegate(this.AccessBackColor)),
				new FieldDescriptor("fls", "fls", new int?(4), typeof(BitField), new NotifyEventHandler(this.AccessPattern), new ComputeDelegate(this.AccessPattern)),
				new FieldDescriptor("fAuto", "fAuto", new int?(5), typeof(BitFlag), new Index4?(Index4.One), new ErrorCode?(ErrorCode.BitGroupStart), new NotifyEventHandler(this.AccessAuto), new ComputeDelegate(this.AccessAuto)),
				new FieldDescriptor("fInvertNeg", "fInvertNeg", new int?(6), typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.AccessInvertNegative), new ComputeDelegate(this.AccessInvertNegative)),
				new FieldDescriptor("reserved", "reserved", new int?(7), typeof(BitField), new Index4?(Index4.Fourteen), new NotifyEventHandler(this.AccessReserved), new ComputeDelegate(this.AccessReserved)),
				new FieldDescriptor("icvFore", "icvFore", new int?(8), typeof(IndexedColor), new NotifyEventHandler(this.AccessForeIndex), new ComputeDelegate(this.AccessForeIndex)),
				new FieldDescriptor("icvBack", "icvBack", new int?(9), typeof(IndexedColor), new NotifyEventHandler(this.AccessBackIndex), new ComputeDelegate(this.AccessBackIndex))
			});
		}

		public override void ReadBody(RecordReader reader)
		{
			this.RecordType = new BitField(reader);
			this.RecordSize = new BitField(reader);
			this.rgbFore = new ColorValue(reader);
			this.rgbBack = new ColorValue(reader);
			this.fls = new BitField(reader);
			// Bit 0 goes to fAuto, bit 1 to fInvertNeg and bits 2 to 15 to reserved; a word of 5
			// (binary 101) gives fAuto 1, fInvertNeg 0 and reserved 1.
			BitField bits = new BitField(reader);
			byte auto;
			bits.GetBits(out auto, 0, 1);
			this.fAuto = new BitFlag(new byte?(auto));
			byte invert;
			bits.GetBits(out invert, 1, 1);
			this.fInvertNeg = new BitFlag(new byte?(invert));
			ushort rest;
			bits.GetBits(out rest, 2, 14);
			this.reserved = new BitField(rest);
			this.icvFore = new IndexedColor(reader);
			this.icvBack = new IndexedColor(reader);
		}

		public override void Render(RecordStreamWriter writer)
		{
			// The offset is taken from the writer before the first word, so it marks where this
			// record starts in the output.
			this.SetOffset((ulong)writer.GetOffset());
			writer.Write(this.RecordType);
			writer.Write(this.RecordSize);
			this.rgbFore.Render(writer);
			this.rgbBack.Render(writer);
			writer.Write(this.fls);
			// The word is rebuilt from zero, and because the three parts cover all 16 bits, a read
			// followed by a render yields the original word; for the example values this is 1 + 0
			// + 4 = 5.
			BitField bits = new BitField(0);
			bits.SetBits(this.fAuto.Value.Value, 0, 1);
			bits.SetBits(this.fInvertNeg.Value.Value, 1, 1);
			// fAuto, fInvertNeg and reserved must all hold values when Render runs, and any bits
			// of reserved above its low 14 are dropped.
			bits.SetBits((uint)this.reserved.Value.Value, 2, 14);
			writer.Write(bits);
			writer.Write(this.icvFore);
			writer.Write(this.icvBack);
		}

		/// <summary>
		/// Each Access pair is the setter and getter that one descriptor uses; the setter's cast
		/// throws InvalidCastException for an object of another type, while null is stored as null.
		/// </summary>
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

		private void AccessForeColor(object value)
		{
			this.rgbFore = (ColorValue)value;
		}

		private object AccessForeColor()
		{
			return this.rgbFore;
		}

		private void AccessBackColor(object value)
		{
			this.rgbBack = (ColorValue)value;
		}

		private object AccessBackColor()
		{
			return this.rgbBack;
		}

		private void AccessPattern(object value)
		{
			this.fls = (BitField)value;
		}

		private object AccessPattern()
		{
			return this.fls;
		}

		private void AccessAuto(object value)
		{
			this.fAuto = (BitFlag)value;
		}

		private object AccessAuto()
		{
			return this.fAuto;
		}

		private void AccessInvertNegative(object value)
		{
			this.fInvertNeg = (BitFlag)value;
		}

		private object AccessInvertNegative()
		{
			return this.fInvertNeg;
		}

		private void AccessReserved(object value)
		{
			this.reserved = (BitField)value;
		}

		private object AccessReserved()
		{
			return this.reserved;
		}

		private void AccessForeIndex(object value)
		{
			this.icvFore = (IndexedColor)value;
		}

		private object AccessForeIndex()
		{
			return this.icvFore;
		}

		private void AccessBackIndex(object value)
		{
			this.icvBack = (IndexedColor)value;
		}

		private object AccessBackIndex()
		{
			return this.icvBack;
		}

		[FieldId(2UL)]
		public ColorValue rgbFore;

		[FieldId(3UL)]
		public ColorValue rgbBack;

		[FieldId(4UL)]
		public BitField fls;

		/// <summary>
		/// These three fields have no bytes of their own in the stream; they are slices of the one
		/// packed word.
		/// </summary>
		[FieldPosition(1u)]
		[FieldOrder(2u)]
		[FieldId(5UL)]
		public BitFlag fAuto;

		[FieldId(6UL)]
		[FieldPosition(1u)]
		public BitFlag fInvertNeg;

		[FieldPosition(14u)]
		[FieldId(7UL)]
		public BitField reserved;

		[FieldId(8UL)]
		public IndexedColor icvFore;

		[FieldId(9UL)]
		public IndexedColor icvBack;
	}
}

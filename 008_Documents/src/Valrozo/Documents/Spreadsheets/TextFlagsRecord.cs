/*
 * Reads and writes a record made of the two header words and one packed 16-bit word: bit 0 is
 * fStacked, bit 1 is f100, bit 2 is fHasShadow and bits 3 to 15 are reserved. ReadBody splits the
 * word into those four fields and Render rebuilds it from them, so the fields alone carry the
 * state between the two calls.
 */
namespace Valrozo.Documents.Spreadsheets
{
	internal class TextFlagsRecord : BiffRecordSpecification
	{
		public TextFlagsRecord()
		{
		}

		public TextFlagsRecord(RecordReader reader) : base(reader)
		{
		}

		public override void InitializeDefaults()
		{
			// Indices 0 to 5 follow the stream order, and the Index4 values One, One, One and
			// Thirteen on the flag entries match the bit counts ReadBody takes.
			base.SetAnnotations(new FieldDescriptor[]
			{
				new FieldDescriptor("RecordType", "RecordType", new int?(0), typeof(BitField), new NotifyEventHandler(this.AccessRecordType), new ComputeDelegate(this.AccessRecordType)),
				new FieldDescriptor("RecordSize", "RecordSize", new int?(1), typeof(BitField), new NotifyEventHandler(this.AccessRecordSize), new ComputeDelegate(this.AccessRecordSize)),
				new FieldDescriptor("fStacked", "fStacked", new int?(2), typeof(BitField), new Index4?(Index4.One), new ErrorCode?(ErrorCode.BitGroupStart), new NotifyEventHandler(this.AccessStacked), new ComputeDelegate(this.AccessStacked)),
				new FieldDescriptor("f100", "f100", new int?(3), typeof(BitField), new Index4?(Index4.One), new NotifyEventHandler(this.AccessHundred), new ComputeDelegate(this.AccessHundred)),
				new FieldDescriptor("fHasShadow", "fHasShadow", new int?(4), typeof(BitField), new Index4?(Index4.One), new NotifyEventHandler(this.AccessHasShadow), new ComputeDelegate(this.AccessHasShadow)),
				new FieldDescriptor("reserved", "reserved", new int?(5), typeof(BitField), new Index4?(Index4.Thirteen), new NotifyEventHandler(this.AccessReserved), new ComputeDelegate(this.AccessReserved))
			});
		}

		public override void ReadBody(RecordReader reader)
		{
			this.RecordType = new BitField(reader);
			this.RecordSize = new BitField(reader);
			// A word of 10 (binary 1010) gives fStacked 0, f100 1, fHasShadow 0 and reserved 1,
			// because reserved is the word shifted right by three.
			BitField bits = new BitField(reader);
			byte stacked;
			bits.GetBits(out stacked, 0, 1);
			this.fStacked = new BitFlag(new byte?(stacked));
			byte hundred;
			bits.GetBits(out hundred, 1, 1);
			this.f100 = new BitFlag(new byte?(hundred));
			byte shadow;
			bits.GetBits(out shadow, 2, 1);
			this.fHasShadow = new BitFlag(new byte?(shadow));
			ushort rest;
			bits.GetBits(out rest, 3, 13);
			this.reserved = new BitField(rest);
		}

		public override void Render(RecordStreamWriter writer)
		{
			writer.Write(this.RecordType);
			writer.Write(this.RecordSize);
			// Rebuilding from zero over all 16 bits turns the example back into 2 + 8 = 10. Each
			// flag and reserved must hold a value when Render runs, and any bits of reserved above
			// its low 13 are dropped.
			BitField bits = new BitField(0);
			bits.SetBits(this.fStacked.Value.Value, 0, 1);
			bits.SetBits(this.f100.Value.Value, 1, 1);
			bits.SetBits(this.fHasShadow.Value.Value, 2, 1);
			bits.SetBits((uint)this.reserved.Value.Value, 3, 13);
			writer.Write(bits);
		}

		/// <summary>
		/// Each Access pair is the setter and getter that one descriptor uses; the setter's cast
		/// rejects an object of another type with InvalidCastException.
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

		private void AccessStacked(object value)
		{
			this.fStacked = (BitFlag)value;
		}

		private object AccessStacked()
		{
			return this.fStacked;
		}

		private void AccessHundred(object value)
		{
			this.f100 = (BitFlag)value;
		}

		private object AccessHundred()
		{
			return this.f100;
		}

		private void AccessHasShadow(object value)
		{
			this.fHasShadow = (BitFlag)value;
		}

		private object AccessHasShadow()
		{
			return this.fHasShadow;
		}

		private void AccessReserved(object value)
		{
			this.reserved = (BitField)value;
		}

		private object AccessReserved()
		{
			return this.reserved;
		}

		[FieldPosition(1u)]
		[FieldOrder(2u)]
		[FieldId(2UL)]
		public BitFlag fStacked;

		[FieldId(3UL)]
		[FieldPosition(1u)]
		public BitFlag f100;

		[FieldPosition(1u)]
		[FieldId(4UL)]
		public BitFlag fHasShadow;

		[FieldPosition(13u)]
		[FieldId(5UL)]
		public BitField reserved;
	}
}

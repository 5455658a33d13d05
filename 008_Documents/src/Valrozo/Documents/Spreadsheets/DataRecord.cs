/*
 * Reads a generic record as a type word, a size word and that many bytes of raw data, and writes
 * the same three parts back. RecordSize is written as stored, so code that replaces Data must
 * update it to match.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
	internal class DataRecord : BiffRecordSpecification
	{
		public DataRecord()
		{
		}

		public DataRecord(RecordReader reader)
		{
			// The offset is taken before any read, so SetSize measures the whole record, header
			// words included, as the reader's advance.
			this.SetOffset(reader.GetPosition());
			this.RecordType = new BitField(reader);
			this.RecordSize = new BitField(reader);
			ushort? size = this.RecordSize.Value;
			int? length = (size != null) ? new int?((int)size.GetValueOrDefault()) : null;
			// Unlike ReadBody, this constructor still builds a ByteArrayValue for a size of 0;
			// only a missing size word skips Data.
			if (length != null)
			{
				this.Data = new ByteArrayValue(reader, (ulong)this.RecordSize.Value.Value);
			}
			this.SetSize(reader.GetPosition() - this.GetOffset());
		}

		public override void ReadBody(RecordReader reader)
		{
			this.RecordType = new BitField(reader);
			this.RecordSize = new BitField(reader);
			ushort? size = this.RecordSize.Value;
			int? length = (size != null) ? new int?((int)size.GetValueOrDefault()) : null;
			if (length != null)
			{
				ushort? key = this.RecordSize.Value;
				if (key.GetValueOrDefault() > 0 && key != null)
				{
					this.Data = new ByteArrayValue(reader, (ulong)this.RecordSize.Value.Value);
				}
			}
		}

		public override void Render(RecordStreamWriter writer)
		{
			writer.Write(this.RecordType);
			writer.Write(this.RecordSize);
			// Data is written only when it is present and non-empty, so a null Data and a
			// zero-length Data produce the same bytes.
			if (this.Data != null && this.Data.GetLength() > 0UL)
			{
				writer.WriteRecord(this.Data);
			}
		}

		public override void InitializeDefaults()
		{
			// Registers one descriptor per field, indexed 0 to 2, and pairs each name and type
			// with the Access setter and getter below.
			base.SetAnnotations(new FieldDescriptor[]
			{
				new FieldDescriptor("RecordType", "RecordType", new int?(0), typeof(BitField), new NotifyEventHandler(this.AccessRecordType), new ComputeDelegate(this.AccessRecordType)),
				new FieldDescriptor("RecordSize", "RecordSize", new int?(1), typeof(BitField), new NotifyEventHandler(this.AccessRecordSize), new ComputeDelegate(this.AccessRecordSize)),
				new FieldDescriptor("Data", "Data", new int?(2), typeof(ByteArrayValue), new NotifyEventHandler(this.AccessData), new ComputeDelegate(this.AccessData))
			});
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

		private void AccessData(object value)
		{
			this.Data = (ByteArrayValue)value;
		}

		private object AccessData()
		{
			return this.Data;
		}

		[FieldId(2UL)]
		public ByteArrayValue Data;
	}
}

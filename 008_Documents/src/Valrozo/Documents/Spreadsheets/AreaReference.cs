/*
 * Describes a block of cells by its first and last row, each a 16-bit BitField, and its first and
 * last column; ReadBody and Render walk the four fields in one fixed order.
 */
namespace Valrozo.Documents.Spreadsheets
{
	internal class AreaReference : SizedRecord
	{
		public AreaReference(RecordReader reader) : base(reader)
		{
		}

		public override void ReadBody(RecordReader reader)
		{
			// Rows come before columns in the stream; Render has to change along with this.
			this.FirstRow = new BitField(reader);
			this.LastRow = new BitField(reader);
			this.FirstColumn = new ColumnIndex3(reader);
			this.LastColumn = new ColumnIndex3(reader);
		}

		public override void Render(RecordStreamWriter writer)
		{
			writer.Write(this.FirstRow);
			writer.Write(this.LastRow);
			writer.Write(this.FirstColumn);
			writer.Write(this.LastColumn);
		}

		[FieldId(0UL)]
		public BitField FirstRow;

		[FieldId(1UL)]
		public BitField LastRow;

		[FieldId(2UL)]
		public ColumnIndex3 FirstColumn;

		[FieldId(3UL)]
		public ColumnIndex3 LastColumn;
	}
}

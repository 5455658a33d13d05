/*
 * The Offset argument is kept apart from the stream position, which, together with the reader's
 * advance, gives the size; Render writes only a non-null Payload.
 */
namespace Valrozo.Documents.Spreadsheets.Formats
{
	internal partial class OffsetRecord : SizedRecord
	{
		public OffsetRecord(RecordReader reader, ulong offset)
		{
			this.Offset = offset;
			this.SetOffset(reader.GetPosition());
			this.ReadBody(reader);
			this.SetSize(reader.GetPosition() - this.GetOffset());
		}

		public override void Render(RecordStreamWriter writer)
		{
			if (this.Payload != null)
			{
				this.Payload.Render(writer);
			}
		}

		public SByteArrayValue Payload;

		public ulong Offset;
	}
}

/*
 * Parses a length-prefixed token string inside a record of known size and keeps any bytes left
 * after the text. On write, it patches the length prefix to the size of the rendered text.
 */
using System.Collections.Generic;
internal class FormattedStringRecord : SizedRecord
{
	[FieldId(0uL)]
	public BitField StringLength;

	[FieldId(1uL)]
	public EntryListRecord2 Text;

	[FieldId(2uL)]
	public OffsetRecord TrailingBytes;

	public FormattedStringRecord(RecordReader reader, ulong size)
	{
		SetOffset(reader.i());
		StringLength = new BitField(reader);
		if (StringLength.Value().HasValue && ((int?)StringLength.Value()).GetValueOrDefault() > 0)
		{
			Text = new EntryListRecord2(reader, StringLength.Value().Value);
			// The trailing length is size - 2 - StringLength. With size 10 and length 6, 2 bytes
			// go to TrailingBytes.
			ulong num = size - 2;
			ulong value = num - StringLength.Value().Value;
			if (value > 0L)
			{
				TrailingBytes = new OffsetRecord(reader, value);
			}
		}
		SetSize(reader.i() - GetOffset());
	}

	public FormattedStringRecord(List<Token2> tokens)
	{
		StringLength = new BitField(0);
		Text = new EntryListRecord2();
		Text.Entries = tokens;
	}

	public override void Render(RecordStreamWriter writer)
	{
		// The length is first written as a placeholder, then overwritten at the saved mark with
		// the byte count Text actually produced.
		StreamRange mark = writer.CurrentMark();
		writer.Write(StringLength);
		if (Text != null)
		{
			long num = writer.GetOffset();
			Text.Render(writer);
			long num2 = writer.GetOffset() - num;
			using (new StreamPositionRestorer(writer))
			{
				StringLength.Value(new ushort?((ushort)num2));
				writer.WriteMark(mark);
				writer.Write(StringLength);
			}
		}
		TrailingBytes?.Render(writer);
	}
}

using System;
using System.IO;
using System.Text;

internal class RtfWriterOptions : ConverterBase
{
	private string fieldName;

	private DataFormat format;

	private string path;

	private Encoding encoding;

	internal Stream inputStream;

	private bool omitHeader;

	private int indent;

	private Stream output;

	private bool strict;

	private bool writeBom;

	/// <summary>
	/// Sets base.b and picks the sink: with a field name or a path, Legacy format gets an
	/// ArchiveEntryWriter and any other format gets a TextStreamWriter; with neither, the sink
	/// stays null. The DataSource gets writeBom, strict, bufferSize (512 by default, separate from
	/// the 4096 reader chunk) and base.d, which WithLeaveOpen assigns.
	/// </summary>
	private ConverterBase3 CreateConverter(ChunkReader reader, ConverterBase2 writer)
	{
		base.b = true;
		OutputSinkBase sink = null;
		if (fieldName != null || path != null)
		{
			if (format == DataFormat.Legacy)
			{
				sink = new ArchiveEntryWriter(fieldName, path, format, false, null, base.d, null);
			}
			else
			{
				sink = new TextStreamWriter(fieldName, path, base.d, null);
			}
		}
		return new ConverterPipeline(new DataSource(reader, this.writeBom, this.strict, bufferSize, base.d), writer, sink, this.output, this.flush, this.indent);
	}

	internal override ConverterBase3 CreateReader(Stream stream, CharEncoder encoder)
	{

		// Reading in the converter direction is not offered; only the writer-side entry points
		// build a pipeline.
		throw new NotSupportedException("CannotUseConverterReader");
	}

	internal override ConverterBase3 CreateWriter(Stream stream, ByteSink sink)
	{
		ChunkReader reader = new ByteReader(stream, false, encoding, detectEncoding, 4096, 0, this.n(), base.d, this, sink);
		ConverterBase2 writer = new OutputSink(sink, false, false, base.d, this, null, null, inputStream);
		return this.CreateConverter(reader, writer);
	}

	internal override ConverterBase3 CreateTextReader(TextReader textReader, CharEncoder encoder)
	{

		throw new NotSupportedException("CannotUseConverterReader");
	}

	internal override ConverterBase3 CreateTextWriterFromReader(TextReader textReader, ByteSink sink)
	{
		// Text input is already characters, so the encoding field is overwritten with UTF-16; a
		// later byte-stream converter built from this object inherits that value.
		encoding = System.Text.Encoding.Unicode;
		ChunkReader reader = new BufferedCharReader(textReader, false, 4096, base.d, sink);
		ConverterBase2 writer = new OutputSink(sink, false, false, base.d, this, null, null, inputStream);
		return this.CreateConverter(reader, writer);
	}

	internal override ConverterBase3 CreateStreamWriter(ByteSink sink, Stream stream)
	{
		// This variant reads from the sink and writes to the stream, and it passes true for the
		// flag that the stream-based CreateWriter sets to false.
		ChunkReader reader = new ByteReader(sink, true, encoding, detectEncoding, 4096, 0, this.n(), base.d, this, null);
		ConverterBase2 writer = new OutputSink(stream, true, false, base.d, this, sink, null, inputStream);
		return this.CreateConverter(reader, writer);
	}

	internal override ConverterBase3 CreateTextWriter(ByteSink sink, TextWriter textWriter)
	{

		throw new NotSupportedException("TextWriterUnsupported");
	}

	internal override ConverterBase3 CreateStreamReader(ConverterSource converterSource, Stream stream)
	{
		encoding = System.Text.Encoding.Unicode;
		ChunkReader reader = new BufferedCharReader(converterSource, true, 4096, base.d, null);
		ConverterBase2 writer = new OutputSink(stream, true, false, base.d, this, converterSource, null, inputStream);
		return this.CreateConverter(reader, writer);
	}

	internal override ConverterBase3 CreateTextReaderFromWriter(ConverterSource converterSource, TextWriter textWriter)
	{

		throw new NotSupportedException("TextWriterUnsupported");
	}

	internal RtfWriterOptions WithDetectEncoding(bool value)
	{

		this.SetDetectEncoding(value);
		return this;
	}

	internal RtfWriterOptions WithFieldName(string value)
	{

		this.SetFieldName(value);
		return this;
	}

	internal RtfWriterOptions WithPath(string value)
	{

		this.SetPath(value);
		return this;
	}

	internal RtfWriterOptions WithFormat(DataFormat value)
	{

		this.SetFormat(value);
		return this;
	}

	internal RtfWriterOptions WithEncoding(Encoding value)
	{

		this.SetEncoding(value);
		return this;
	}

	internal RtfWriterOptions WithBufferBlock(int value)
	{

		// Passes the value to bc and returns this object so calls can be chained.
		this.bc(value);
		return this;
	}

	internal override void ApplyOption(ErrorKind kind, object value)
	{
		// The zero ErrorKind carries an encoding; a value that is not an Encoding makes the cast
		// throw before the base class sees it.
		if (kind == 0)
		{
			encoding = (Encoding)value;
		}
		base.ApplyOption(kind, value);
	}

	internal RtfWriterOptions WithLeaveOpen(bool value)
	{

		// This and the other direct-assignment With methods below skip the o() call that every Set
		// method makes before storing its value.
		base.d = value;
		return this;
	}

	internal RtfWriterOptions WithInputStream(Stream value)
	{

		inputStream = value;
		return this;
	}

	internal RtfWriterOptions WithBufferSize(int value)
	{

		bufferSize = value;
		return this;
	}

	internal RtfWriterOptions WithOmitHeader(bool value)
	{

		this.omitHeader = value;
		return this;
	}

	internal RtfWriterOptions WithFlush(bool value)
	{

		this.flush = value;
		return this;
	}

	internal RtfWriterOptions WithIndent(int value)
	{

		this.indent = value;
		return this;
	}

	internal RtfWriterOptions WithOutput(Stream value)
	{

		this.output = value;
		return this;
	}

	internal RtfWriterOptions WithBom(bool value)
	{

		this.SetWriteBom(value);
		return this;
	}

	internal RtfWriterOptions WithStrict(bool value)
	{

		this.SetStrict(value);
		return this;
	}

	public bool DetectEncoding()
	{

		return detectEncoding;
	}

	/// <summary>
	/// Like every Set method here, this calls o() before storing the new value.
	/// </summary>
	public void SetDetectEncoding(bool value)
	{

		this.o();
		detectEncoding = value;
	}

	public string Path()
	{

		return path;
	}

	public void SetPath(string value)
	{

		this.o();
		path = value;
	}

	public string FieldName()
	{

		return fieldName;
	}

	public void SetFieldName(string value)
	{

		this.o();
		fieldName = value;
	}

	public DataFormat Format()
	{

		return format;
	}

	public void SetFormat(DataFormat value)
	{

		this.o();
		format = value;
	}

	public Encoding Encoding()
	{

		return encoding;
	}

	public void SetEncoding(Encoding value)
	{

		this.o();
		encoding = value;
	}

	public bool WriteBom()
	{

		return this.writeBom;
	}

	public void SetWriteBom(bool value)
	{

		this.o();
		this.writeBom = value;
	}

	internal bool Strict()
	{

		return this.strict;
	}

	internal void SetStrict(bool value)
	{

		this.o();
		this.strict = value;
	}

	/// <summary>
	/// Defaults: encoding detection and flushing are on, and the DataSource buffer size is 512.
	/// </summary>
	private bool detectEncoding = true;

	private int bufferSize = 512;

	private bool flush = true;

	public RtfWriterOptions()
	{

	}
}

/*
 * Holds the settings for one conversion and builds the chain of converter objects from them. The
 * read and write entry points wrap their target in a text writer (CharWriter, or
 * EncodedStreamWriter, which falls back to code page 1252 while no encoding is set). They then
 * call CreateConverter, which locks the options and returns a PageReader, a DocumentBuilder, or,
 * for a SavedState that has not yet been consumed, whatever CreateProcessor builds.
 * CreateProcessor reads most of the fields below to build either a DocumentBuilder that relays
 * picture events or an ArchiveReader over a buffered token source. Settings change through Set
 * methods that call AssertNotLocked, or through chainable With methods that return this same
 * instance.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Valrozo.Documents.Transform;

internal class ConversionOptions2 : ConverterBase
{
	internal bool SingleByteMode;
	internal CharacterMap Mapping;
	internal string RootElement;
	internal DataFormat Resolver;
	internal string DtdPath;
	private Encoding encoding;
	internal bool HtmlFragmentOnly;
	private bool trimming;
	internal ConversionMode Mode;
	internal Stream Source;
	internal int ChunkSize;
	internal Stream CacheStream;
	internal bool IgnoreNamespaces;
	internal int IndentSize;
	internal Stream ErrorStream;
	internal int ReadAheadSize;
	internal Stream TempStream;
	/// <summary>
	/// Multicast delegate that receives picture events relayed by OnPictureData; it is changed only
	/// through the synchronized Add/Remove methods.
	/// </summary>
	private RtfPictureDataEventHandler pictureDataHandler;
	/// <summary>
	/// When true, CreateConverter builds a PageReader, or uses the SavedState path; when false, it
	/// builds a DocumentBuilder directly.
	/// </summary>
	private bool enabled = true;
	internal int BufferCapacity = 32768;
	internal bool AllowReset = true;
	/// <summary>
	/// Stays true until SetEncoding receives a non-null encoding; while true, the writer methods
	/// use code page 1252 instead of the encoding field.
	/// </summary>
	private bool encodingUnset = true;
	internal int MaxDepth = -1;
	internal bool AutoClose = true;
	internal int ReadBufferSize = 4096;
	internal int LineLength = 64;
	internal int CharBufferSize = 512;
	internal bool Validate = true;
	internal bool PreserveWhitespace = true;
	internal bool EntityReferences = true;

	/// <summary>
	/// Re-raises the builder's picture event with this options object as the sender; nothing
	/// happens when no handler is registered.
	/// </summary>
	private void OnPictureData(object sender, RtfPictureDataEvent pictureEventArgs)
	{
		if (this.pictureDataHandler != null)
			this.pictureDataHandler(this, pictureEventArgs);
	}

	/// <summary>
	/// Synchronized locks on this instance, so concurrent add and remove calls cannot lose a
	/// delegate combination.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddPictureDataHandler(RtfPictureDataEventHandler handler)
	{
		this.pictureDataHandler += handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemovePictureDataHandler(RtfPictureDataEventHandler handler)
	{
		this.pictureDataHandler -= handler;
	}

	internal ConverterBase3 CreateProcessor(ConversionMode mode, PageSource source, TextWriterBase writer)
	{
		// Stores the mode first, so IsReadMode and IsWriteMode reflect the processor being built.
		this.Mode = mode;

		// Every mode other than Empty takes the same DocumentBuilder path as a disabled
		// CreateConverter, with picture events routed back through OnPictureData.
		if (mode != ConversionMode.Empty)
		{
			ArchiveEntryWriter entryWriter = null;

			// The archive entry writer exists only when a root element or a DTD path is set;
			// otherwise null is passed on.
			if (this.RootElement != null || this.DtdPath != null)
				entryWriter = new ArchiveEntryWriter(this.RootElement, this.DtdPath, this.Resolver, this.SingleByteMode, this.Mapping, base.TestMode, null);

			HtmlWriter htmlWriter = new HtmlWriter(writer, this.SingleByteMode, !this.IgnoreNamespaces);
			DocumentBuilder builder = new DocumentBuilder(source, new HtmlStyleWriter(htmlWriter, entryWriter, this.HtmlFragmentOnly, this.Source, this.SingleByteMode, this.Mapping), null, false, this.TempStream, this.PreserveWhitespace, this.ReadAheadSize);
			builder.AddPictureData(new RtfPictureDataEventHandler(this.OnPictureData));
			return builder;
		}

		ArchiveEntryWriter archiveWriter = null;

		if (this.RootElement != null || this.DtdPath != null)
		{
			archiveWriter = new ArchiveEntryWriter(this.RootElement, this.DtdPath, this.Resolver, this.SingleByteMode, this.Mapping, base.TestMode, null);
			// Building an archive writer forces AllowReset on, and the change persists on this
			// object for later calls.
			this.AllowReset = true;
		}

		// Single-byte mode, fragment output or a character map also force AllowReset to true, so
		// the buffered sink is used whenever any of them is set.
		if (this.SingleByteMode || this.HtmlFragmentOnly || this.Mapping != null)
			this.AllowReset = true;

		WriterState state = new WriterState(source, this.BufferCapacity, base.TestMode, this.TempStream, this.PreserveWhitespace, this.ReadAheadSize);
		HtmlTokenSource factory;

		// With AllowReset, the channel is wrapped in a BufferedSink that adds the archive writer,
		// the error stream, validation and indentation; without it, the bare channel serves as the
		// token source.
		if (this.AllowReset)
		{
			BufferedChannel channel = new BufferedChannel(state, false, false, this.CharBufferSize, this.LineLength, base.TestMode);
			factory = new BufferedSink(channel, archiveWriter, this.Mapping != null, this.ReadBufferSize, base.TestMode, this.ErrorStream, this.Validate, this.IndentSize);
		}
		else
			factory = new BufferedChannel(state, false, false, this.CharBufferSize, this.LineLength, base.TestMode);

		// Namespace output is enabled only when AllowReset is true and IgnoreNamespaces is false;
		// the subject flag is true only if an archive writer exists and reports HasSubject.
		return new ArchiveReader(factory, new HtmlWriter(writer, this.SingleByteMode, this.AllowReset && !this.IgnoreNamespaces), false, this.HtmlFragmentOnly, this.SingleByteMode, this.Mapping, this.EntityReferences, archiveWriter != null && archiveWriter.HasSubject(), this.CacheStream, this.AutoClose, this.ChunkSize, this.MaxDepth, this.trimming);
	}

	private ConverterBase3 CreateConverter(Stream stream, bool output, TextWriterBase writer, FlushHandler flushHandler)
	{
		// Locks the options before any converter is built, so later setters that call
		// AssertNotLocked see the locked state.
		base.Locked = true;

		if (this.enabled)
		{
			SavedState state = stream as SavedState;

			// The saved-state path applies only when reading, the stream is a SavedState with a
			// buffer and a source stream, and its Counter is still 0.
			if (!output && state != null && state.Buffer != null && state.Counter == 0 && state.SourceStream != null)
			{
				// Setting Counter to int.MaxValue makes the Counter == 0 test fail on later calls,
				// so a given SavedState takes this path only once.
				state.Counter = int.MaxValue;
				// The PageSource is built over the saved source stream and pre-filled with the
				// saved buffer, and the processor takes its mode from the state.
				PageSource stateSource = new PageSource(state.SourceStream, this.GetInputBufferSize(), base.TestMode, flushHandler, state.Buffer);
				return this.CreateProcessor(state.GetMode(), stateSource, writer);
			}

			// Every other enabled case wraps the stream in a PageSource and hands it to a
			// PageReader together with this options object.
			return new PageReader(new PageSource(stream, output, this.GetInputBufferSize(), base.TestMode, flushHandler), writer, this);
		}

		// Disabled path: this builds the same DocumentBuilder chain as the non-Empty branch of
		// CreateProcessor, without consulting any SavedState.
		PageSource source = new PageSource(stream, output, this.GetInputBufferSize(), base.TestMode, flushHandler);
		ArchiveEntryWriter entryWriter = null;

		if (this.RootElement != null || this.DtdPath != null)
			entryWriter = new ArchiveEntryWriter(this.RootElement, this.DtdPath, this.Resolver, this.SingleByteMode, this.Mapping, base.TestMode, null);

		HtmlWriter htmlWriter = new HtmlWriter(writer, this.SingleByteMode, !this.IgnoreNamespaces);
		DocumentBuilder builder = new DocumentBuilder(source, new HtmlStyleWriter(htmlWriter, entryWriter, this.HtmlFragmentOnly, this.Source, this.SingleByteMode, this.Mapping), null, false, this.TempStream, this.PreserveWhitespace, this.ReadAheadSize);
		builder.AddPictureData(new RtfPictureDataEventHandler(this.OnPictureData));
		return builder;
	}

	internal override ConverterBase3 ReadFromStream(Stream stream, CharEncoder encoder)
	{
		TextWriterBase writer = new CharWriter(encoder, false, false, null);
		// The encoder serves both as the sink for CharWriter and as the flush handler of the
		// PageSource.
		return this.CreateConverter(stream, false, writer, encoder);
	}

	internal override ConverterBase3 ReadFromStreamWithOptions(Stream stream, ByteSink sink)
	{
		Encoding outputEncoding;

		// With no encoding chosen, the output uses code page 1252, and encodingUnset is passed on
		// so the writer knows the encoding was not set explicitly.
		if (this.encodingUnset)
			outputEncoding = Encoding.GetEncoding(1252);
		else
			outputEncoding = this.encoding;

		TextWriterBase writer = new EncodedStreamWriter(sink, false, false, outputEncoding, this.encodingUnset, base.TestMode, this, null);
		return this.CreateConverter(stream, false, writer, sink);
	}

	internal override ConverterBase3 ReadFromTextReader(TextReader reader, CharEncoder encoder)
	{
		throw new NotSupportedException("TextReaderUnsupported");
	}

	internal override ConverterBase3 ReadFromTextReaderWithOptions(TextReader reader, ByteSink sink)
	{
		throw new NotSupportedException("TextReaderUnsupported");
	}

	internal override ConverterBase3 WriteToStream(ByteSink sink, Stream stream)
	{
		Encoding outputEncoding;

		if (this.encodingUnset)
			outputEncoding = Encoding.GetEncoding(1252);
		else
			outputEncoding = this.encoding;

		// In the write direction the destination stream goes to the writer, the sink becomes the
		// converter's input, and no flush handler is given.
		TextWriterBase writer = new EncodedStreamWriter(stream, true, false, outputEncoding, this.encodingUnset, base.TestMode, this, sink);
		return this.CreateConverter(sink, true, writer, null);
	}

	internal override ConverterBase3 WriteToTextWriter(ByteSink sink, TextWriter textWriter)
	{
		TextWriterBase writer = new CharWriter(textWriter, true, false, sink);
		return this.CreateConverter(sink, true, writer, null);
	}

	internal override ConverterBase3 WriteToStreamWithConverter(ConverterSource source, Stream stream)
	{
		throw new NotSupportedException("CannotUseConverterWriter");
	}

	internal override ConverterBase3 WriteToTextWriterWithConverter(ConverterSource source, TextWriter textWriter)
	{
		throw new NotSupportedException("CannotUseConverterWriter");
	}

	internal ConversionOptions2 WithSingleByteMode(bool value)
	{
		this.SetSingleByteMode(value);
		return this;
	}

	internal ConversionOptions2 WithDtdPath(string value)
	{
		this.SetDtdPath(value);
		return this;
	}

	internal ConversionOptions2 WithRootElement(string value)
	{
		this.SetRootElement(value);
		return this;
	}

	internal ConversionOptions2 WithResolver(DataFormat value)
	{
		this.SetResolver(value);
		return this;
	}

	internal ConversionOptions2 WithMapping(CharacterMap value)
	{
		this.SetMapping(value);
		return this;
	}

	internal ConversionOptions2 WithDepthLimit(int value)
	{
		this.SetDepthLimit(value);
		return this;
	}

	internal ConversionOptions2 WithBufferCapacity(int value)
	{
		// Assigns the field directly, without the AssertNotLocked check that SetBufferCapacity
		// performs; the same holds for the other With methods that write fields directly.
		this.BufferCapacity = value;
		return this;
	}

	internal ConversionOptions2 WithAllowReset(bool value)
	{
		this.SetAllowReset(value);
		return this;
	}

	internal ConversionOptions2 WithEncoding(Encoding value)
	{
		this.SetEncoding(value);
		return this;
	}

	internal ConversionOptions2 WithTrimming(bool value)
	{
		this.trimming = value;
		return this;
	}

	/// <summary>
	/// Encoding and Mode settings are copied into local fields, and every kind is then passed on to
	/// the base class; encodingUnset is left unchanged here.
	/// </summary>
	internal override void ApplySetting(ErrorKind kind, object value)
	{
		switch (kind)
		{
			case ErrorKind.Encoding:
				this.encoding = (Encoding)value;
				break;
			case ErrorKind.Mode:
				this.Mode = (ConversionMode)value;
				break;
		}

		base.ApplySetting(kind, value);
	}

	internal ConversionOptions2 WithRecordLimit(int value)
	{
		this.MaxDepth = value;
		return this;
	}

	internal ConversionOptions2 WithCompatibility(bool value)
	{
		// Enabling compatibility sets TestMode and replaces three buffer sizes with fixed small
		// values; disabling it only clears TestMode and leaves the sizes as they are.
		base.TestMode = value;

		if (value)
		{
			this.BufferCapacity = 123;
			this.LineLength = 5;
			this.ReadBufferSize = 10;
		}

		return this;
	}

	internal ConversionOptions2 WithSource(Stream stream)
	{
		this.Source = stream;
		return this;
	}

	internal ConversionOptions2 WithAutoClose(bool value)
	{
		this.AutoClose = value;
		return this;
	}

	internal ConversionOptions2 WithChunkSize(int value)
	{
		this.ChunkSize = value;
		return this;
	}

	internal ConversionOptions2 WithCacheStream(Stream stream)
	{
		this.CacheStream = stream;
		return this;
	}

	internal ConversionOptions2 WithReadBufferSize(int value)
	{
		this.ReadBufferSize = value;
		return this;
	}

	internal ConversionOptions2 WithLineLength(int value)
	{
		this.LineLength = value;
		return this;
	}

	internal ConversionOptions2 WithCharBufferSize(int value)
	{
		this.CharBufferSize = value;
		return this;
	}

	internal ConversionOptions2 WithIgnoreNamespaces(bool value)
	{
		this.IgnoreNamespaces = value;
		return this;
	}

	internal ConversionOptions2 WithValidation(bool value)
	{
		this.Validate = value;
		return this;
	}

	internal ConversionOptions2 WithIndentSize(int value)
	{
		this.IndentSize = value;
		return this;
	}

	internal ConversionOptions2 WithErrorStream(Stream stream)
	{
		this.ErrorStream = stream;
		return this;
	}

	internal ConversionOptions2 WithPreserveWhitespace(bool value)
	{
		this.PreserveWhitespace = value;
		return this;
	}

	internal ConversionOptions2 WithReadAheadSize(int value)
	{
		this.ReadAheadSize = value;
		return this;
	}

	internal ConversionOptions2 WithTempStream(Stream stream)
	{
		this.TempStream = stream;
		return this;
	}

	internal ConversionOptions2 WithEntityReferences(bool value)
	{
		this.EntityReferences = value;
		return this;
	}

	public bool IsReadMode()
	{
		// Reports true only when the last mode stored by CreateProcessor or ApplySetting is Fail.
		return this.Mode == ConversionMode.Fail;
	}

	public bool IsEnabled()
	{
		return this.enabled;
	}

	public void SetEnabled(bool value)
	{
		this.AssertNotLocked();

		this.enabled = value;
	}

	public bool IsWriteMode()
	{
		return this.Mode == ConversionMode.Empty;
	}

	public bool IsSingleByteMode()
	{
		return this.SingleByteMode;
	}

	public void SetSingleByteMode(bool value)
	{
		this.AssertNotLocked();

		this.SingleByteMode = value;
	}

	public string GetDtdPath()
	{
		return this.DtdPath;
	}

	public void SetDtdPath(string value)
	{
		this.AssertNotLocked();

		this.DtdPath = value;
	}

	public string GetRootElement()
	{
		return this.RootElement;
	}

	public void SetRootElement(string value)
	{
		this.AssertNotLocked();

		this.RootElement = value;
	}

	public DataFormat GetResolver()
	{
		return this.Resolver;
	}

	public void SetResolver(DataFormat value)
	{
		this.AssertNotLocked();

		this.Resolver = value;
	}

	public CharacterMap GetMapping()
	{
		return this.Mapping;
	}

	public void SetMapping(CharacterMap value)
	{
		this.AssertNotLocked();

		this.Mapping = value;
	}

	public int GetBufferCapacity()
	{
		return this.BufferCapacity;
	}

	public void SetBufferCapacity(int value)
	{
		this.AssertNotLocked();

		this.BufferCapacity = value;
	}

	public bool GetAllowReset()
	{
		return this.AllowReset;
	}

	public void SetAllowReset(bool value)
	{
		this.AssertNotLocked();

		this.AllowReset = value;
	}

	public Encoding GetEncoding()
	{
		return this.encoding;
	}

	public void SetEncoding(Encoding value)
	{
		this.AssertNotLocked();

		this.encoding = value;
		// Passing null marks the encoding as unset again, so the writer methods go back to code
		// page 1252.
		this.encodingUnset = value == null;
	}

	public bool GetHtmlFragmentOnly()
	{
		return this.HtmlFragmentOnly;
	}

	public void SetHtmlFragmentOnly(bool value)
	{
		this.AssertNotLocked();

		this.HtmlFragmentOnly = value;
	}
}

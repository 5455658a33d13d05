/*
 * Holds conversion settings and builds the parser pipeline for RTF input. Each stream entry point
 * wraps its sink or output in a BufferedWriter and calls CreateParser. CreateParser locks the
 * settings and then builds a tree-based writer at once, reuses a field result's mode, or returns a
 * LazyRtfWriter that later calls CreateWriter with the mode it detects. CreateWriter assembles
 * either an RtfTreeBuilder feeding HtmlStyleWriter, or a WriterState and HtmlTokenizer chain,
 * optionally wrapped in HtmlNormalizer, under an EncapsulatedHtmlWriter. Picture data events from
 * tree builders reach the handlers added through AddPictureData.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using Valrozo.Documents.Transform;

internal class RtfToHtmlConverter : ConverterBase
{
	/// <summary>
	/// When false, CreateParser skips mode detection and field results and always builds the
	/// tree-based writer.
	/// </summary>
	private bool autoClose = true;

	private RtfPictureDataEventHandler pictureDataHandler;

	internal bool WriteTables;

	internal FontTableSpec FontTable;

	internal string Title;

	internal DocumentFormat PictureFormat;

	internal string Author;

	internal int BlockSize = 32768;

	internal bool IsGrouped = true;

	private Encoding textEncoding;

	/// <summary>
	/// Stays true until SetTextEncoding receives a non-null encoding; while it is true, the stream
	/// paths use code page 1252 instead of textEncoding.
	/// </summary>
	private bool useDefaultEncoding = true;

	internal bool EmbedPictures;

	private bool omitMetadata;

	internal OutputMode OutputMode;

	internal int MaxDepth = -1;

	internal Stream OutputStream;

	internal bool CompressOutput = true;

	internal int ScaleFactor;

	internal Stream InputStream;

	internal int ChunkSize = 4096;

	internal int ReadBufferSize = 64;

	internal int WriteBufferSize = 512;

	internal bool EnableFields;

	internal bool ConvertPictures = true;

	internal int BufferSize;

	internal Stream TempStream;

	internal bool PreserveAspect = true;

	internal int TempBufferSize;

	internal Stream PictureStream;

	internal bool LeaveStreamOpen = true;

	private void OnPictureData(object sender, RtfPictureDataEvent e)
	{
		// Copying the delegate to a local first keeps a concurrent RemovePictureData from nulling
		// it between the check and the call.
		RtfPictureDataEventHandler rtfPictureDataEventHandler = this.pictureDataHandler;
		if (rtfPictureDataEventHandler == null)
		{
			return;
		}
		rtfPictureDataEventHandler(this, e);
	}

	public void AddPictureData(RtfPictureDataEventHandler handler)
	{
		RtfPictureDataEventHandler rtfPictureDataEventHandler = this.pictureDataHandler;
		RtfPictureDataEventHandler rtfPictureDataEventHandler2;
		// Lock-free add: combine onto the snapshot and publish only if the field still holds that
		// snapshot. If another thread changed the field, CompareExchange returns the newer value,
		// which differs from the snapshot, and the loop retries with it.
		do
		{
			rtfPictureDataEventHandler2 = rtfPictureDataEventHandler;
			rtfPictureDataEventHandler = Interlocked.CompareExchange<RtfPictureDataEventHandler>(ref this.pictureDataHandler, (RtfPictureDataEventHandler)Delegate.Combine(rtfPictureDataEventHandler2, handler), rtfPictureDataEventHandler2);
		}
		while (rtfPictureDataEventHandler != rtfPictureDataEventHandler2);
	}

	public void RemovePictureData(RtfPictureDataEventHandler handler)
	{
		RtfPictureDataEventHandler rtfPictureDataEventHandler = this.pictureDataHandler;
		RtfPictureDataEventHandler rtfPictureDataEventHandler2;
		// Same retry loop as AddPictureData but using Delegate.Remove; removing a handler that was
		// never added leaves the list unchanged.
		do
		{
			rtfPictureDataEventHandler2 = rtfPictureDataEventHandler;
			rtfPictureDataEventHandler = Interlocked.CompareExchange<RtfPictureDataEventHandler>(ref this.pictureDataHandler, (RtfPictureDataEventHandler)Delegate.Remove(rtfPictureDataEventHandler2, handler), rtfPictureDataEventHandler2);
		}
		while (rtfPictureDataEventHandler != rtfPictureDataEventHandler2);
	}

	internal ParserBase CreateWriter(OutputMode mode, DocumentContext context, BufferedWriter writer)
	{
		// Recording the mode here lets IsFinishing and IsDirect report the pipeline actually
		// built; ApplyOption can also set it.
		this.OutputMode = mode;
		if (mode != OutputMode.c)
		{
			// Every mode except c goes through the tree builder. A style sheet is made only when a
			// title or author is set, and the builder's picture data is forwarded through
			// OnPictureData.
			ArchiveEntryWriter styleSheet = (this.Title != null || this.Author != null) ? new ArchiveEntryWriter(this.Title, this.Author, this.PictureFormat, this.WriteTables, this.FontTable, base.TestMode, null) : null;
			HtmlWriter tracker = new HtmlWriter(writer, this.WriteTables, !this.EnableFields);
			RtfTreeBuilder rtfWriter = new RtfTreeBuilder(context, new HtmlStyleWriter(tracker, styleSheet, this.EmbedPictures, this.OutputStream, this.WriteTables, this.FontTable), null, false, this.PictureStream, this.PreserveAspect, this.TempBufferSize);
			rtfWriter.PictureData += new RtfPictureDataEventHandler(this.OnPictureData);
			return rtfWriter;
		}
		// In direct mode (OutputMode.c) a title, author, tables, embedded pictures or a font table
		// each force IsGrouped to true. This overwrites a false set through SetIsGrouped, because
		// those features need the HtmlNormalizer wrapper.
		ArchiveEntryWriter styleSheet2 = null;
		if (this.Title != null || this.Author != null)
		{
			styleSheet2 = new ArchiveEntryWriter(this.Title, this.Author, this.PictureFormat, this.WriteTables, this.FontTable, base.TestMode, null);
			// The forced value stays on the converter, so later CreateWriter calls also build the
			// normalizer even when no forcing option is set then.
			this.IsGrouped = true;
		}
		if (this.WriteTables || this.EmbedPictures || this.FontTable != null)
		{
			this.IsGrouped = true;
		}
		WriterState scanner = new WriterState(context, this.BlockSize, base.TestMode, this.PictureStream, this.PreserveAspect, this.TempBufferSize);
		HtmlTokenSource source;
		if (this.IsGrouped)
		{
			HtmlTokenizer streamWriter = new HtmlTokenizer(scanner, false, false, this.WriteBufferSize, this.ReadBufferSize, base.TestMode);
			source = new HtmlNormalizer(streamWriter, styleSheet2, this.FontTable != null, this.ChunkSize, base.TestMode, this.TempStream, this.ConvertPictures, this.BufferSize);
		}
		else
		{
			source = new HtmlTokenizer(scanner, false, false, this.WriteBufferSize, this.ReadBufferSize, base.TestMode);
		}
		// The HtmlWriter flag is true only when output is grouped and fields are off. The subject
		// flag needs a style sheet that reports one.
		return new EncapsulatedHtmlWriter(source, new HtmlWriter(writer, this.WriteTables, this.IsGrouped && !this.EnableFields), false, this.EmbedPictures, this.WriteTables, this.FontTable, this.LeaveStreamOpen, styleSheet2 != null && styleSheet2.HasSubject(), this.InputStream, this.CompressOutput, this.ScaleFactor, this.MaxDepth, this.omitMetadata);
	}

	private ParserBase CreateParser(Stream stream, bool isOutput, BufferedWriter writer, IInputNotifier notifier)
	{
		// The converter is marked locked on every call, before any branch builds a pipeline.
		this.Locked = true;
		if (!this.autoClose)
		{
			DocumentContext context = new DocumentContext(stream, isOutput, this.GetInputBufferSize(), base.TestMode, notifier);
			ArchiveEntryWriter styleSheet = null;
			if (this.Title != null || this.Author != null)
			{
				styleSheet = new ArchiveEntryWriter(this.Title, this.Author, this.PictureFormat, this.WriteTables, this.FontTable, base.TestMode, null);
			}
			HtmlWriter tracker = new HtmlWriter(writer, this.WriteTables, !this.EnableFields);
			RtfTreeBuilder rtfWriter = new RtfTreeBuilder(context, new HtmlStyleWriter(tracker, styleSheet, this.EmbedPictures, this.OutputStream, this.WriteTables, this.FontTable), null, false, this.PictureStream, this.PreserveAspect, this.TempBufferSize);
			rtfWriter.PictureData += new RtfPictureDataEventHandler(this.OnPictureData);
			return rtfWriter;
		}
		RtfFieldResult field = stream as RtfFieldResult;
		// Only an input-side RtfFieldResult with a reader, a source and Taken of zero qualifies.
		// Setting Taken to int.MaxValue makes a later call that sees this object skip the branch.
		// The field's own mode is used, so no detection runs.
		if (!isOutput && field != null && field.Reader != null && field.Taken == 0 && field.Source != null)
		{
			field.Taken = int.MaxValue;
			DocumentContext fieldContext = new DocumentContext(field.Source, this.GetInputBufferSize(), base.TestMode, notifier, field.Reader);
			return this.CreateWriter(field.GetMode(), fieldContext, writer);
		}
		// Default path: detection is deferred to LazyRtfWriter, which calls back into CreateWriter
		// once the mode is known.
		return new LazyRtfWriter(new DocumentContext(stream, isOutput, this.GetInputBufferSize(), base.TestMode, notifier), writer, this);
	}

	internal override ParserBase ReadFromStream(Stream input, IDataSink sink)
	{
		BufferedWriter writer = new EncodingTextWriter(sink, false, false, null);
		// The sink must also implement IInputNotifier, or the cast throws InvalidCastException.
		return this.CreateParser(input, false, writer, (IInputNotifier)sink);
	}

	internal override ParserBase ReadFromStreamEncoded(Stream input, ChunkSource source)
	{
		Encoding encoding = (!this.useDefaultEncoding) ? this.textEncoding : Encoding.GetEncoding(1252);
		BufferedWriter writer = new EncodedStreamWriter(source, false, false, encoding, this.useDefaultEncoding, base.TestMode, this, null);
		return this.CreateParser(input, false, writer, (IInputNotifier)source);
	}

	internal override ParserBase ReadFromText(TextReader reader, IDataSink sink)
	{
		// Text readers are rejected on both input paths; only streams can be parsed.
		throw new NotSupportedException("TextReaderUnsupported");
	}

	internal override ParserBase ReadFromTextEncoded(TextReader reader, ChunkSource source)
	{
		throw new NotSupportedException("TextReaderUnsupported");
	}

	internal override ParserBase WriteToStream(ChunkSource source, Stream output)
	{
		Encoding encoding = (!this.useDefaultEncoding) ? this.textEncoding : Encoding.GetEncoding(1252);
		BufferedWriter writer = new EncodedStreamWriter(output, true, false, encoding, this.useDefaultEncoding, base.TestMode, this, source);
		// Output paths pass isOutput true and no notifier, which rules out the field-result
		// branch. The source must be a Stream, or the cast throws.
		return this.CreateParser((Stream)source, true, writer, null);
	}

	internal override ParserBase WriteToText(ChunkSource source, TextWriter output)
	{
		BufferedWriter writer = new EncodingTextWriter(output, true, false, source);
		return this.CreateParser((Stream)source, true, writer, null);
	}

	internal override ParserBase WriteConvertedStream(ConverterTarget target, Stream output)
	{
		throw new NotSupportedException("CannotUseConverterWriter");
	}

	internal override ParserBase WriteConvertedText(ConverterTarget target, TextWriter output)
	{
		throw new NotSupportedException("CannotUseConverterWriter");
	}

	internal RtfToHtmlConverter WithTables(bool value)
	{
		this.SetWriteTables(value);
		return this;
	}

	internal RtfToHtmlConverter WithAuthor(string value)
	{
		this.SetAuthor(value);
		return this;
	}

	internal RtfToHtmlConverter WithTitle(string value)
	{
		this.SetTitle(value);
		return this;
	}

	internal RtfToHtmlConverter WithPictureFormat(DocumentFormat value)
	{
		this.SetPictureFormat(value);
		return this;
	}

	internal RtfToHtmlConverter WithFontTable(FontTableSpec value)
	{
		this.SetFontTable(value);
		return this;
	}

	internal RtfToHtmlConverter WithLimit(int value)
	{
		// Stored in the base class; CreateParser reads it back through GetInputBufferSize for
		// every DocumentContext it creates.
		base.SetInputBufferSize(value);
		return this;
	}

	internal RtfToHtmlConverter WithBlockSize(int value)
	{
		// Assigns the field directly rather than through SetBlockSize, so no CheckNotLocked runs;
		// the same holds for the other With methods that assign a field.
		this.BlockSize = value;
		return this;
	}

	internal RtfToHtmlConverter WithGrouping(bool value)
	{
		this.SetIsGrouped(value);
		return this;
	}

	internal RtfToHtmlConverter WithEncoding(Encoding value)
	{
		this.SetTextEncoding(value);
		return this;
	}

	internal RtfToHtmlConverter WithoutMetadata(bool value)
	{
		// This is the only assignment of omitMetadata, and the value reaches only the direct-mode
		// EncapsulatedHtmlWriter.
		this.omitMetadata = value;
		return this;
	}

	internal override void ApplyOption(ChangeKind kind, object value)
	{
		switch (kind)
		{
		case ChangeKind.b:
			this.textEncoding = (Encoding)value;
			break;
		case ChangeKind.d:
			this.OutputMode = (OutputMode)value;
			break;
		}
		// The two recognised kinds are stored locally, and every kind, recognised or not, is still
		// passed to the base class.
		base.ApplyOption(kind, value);
	}

	internal RtfToHtmlConverter WithMaxDepth(int value)
	{
		// The default of -1 is passed unchanged to EncapsulatedHtmlWriter, and only in direct
		// mode.
		this.MaxDepth = value;
		return this;
	}

	internal RtfToHtmlConverter WithCompatibility(bool value)
	{
		// Only true shrinks the sizes; false clears TestMode but leaves BlockSize, ReadBufferSize
		// and ChunkSize as they were last set.
		if (value)
		{
			this.BlockSize = 123;
			this.ReadBufferSize = 5;
			this.ChunkSize = 10;
		}
		base.TestMode = value;
		return this;
	}

	internal RtfToHtmlConverter WithOutputStream(Stream value)
	{
		this.OutputStream = value;
		return this;
	}

	internal RtfToHtmlConverter WithCompressOutput(bool value)
	{
		this.CompressOutput = value;
		return this;
	}

	internal RtfToHtmlConverter WithScaleFactor(int value)
	{
		// PreserveAspect, PictureStream and TempBufferSize reach both pipelines, while
		// ScaleFactor, CompressOutput and InputStream reach only the direct one.
		this.ScaleFactor = value;
		return this;
	}

	internal RtfToHtmlConverter WithInputStream(Stream value)
	{
		this.InputStream = value;
		return this;
	}

	internal RtfToHtmlConverter WithChunkSize(int value)
	{
		this.ChunkSize = value;
		return this;
	}

	internal RtfToHtmlConverter WithReadBufferSize(int value)
	{
		this.ReadBufferSize = value;
		return this;
	}

	internal RtfToHtmlConverter WithWriteBufferSize(int value)
	{
		// ReadBufferSize and WriteBufferSize are used only by the HtmlTokenizer built in direct
		// mode.
		this.WriteBufferSize = value;
		return this;
	}

	internal RtfToHtmlConverter WithFields(bool value)
	{
		// EnableFields is inverted into the HtmlWriter flag in both pipelines; in direct mode that
		// flag also requires grouping.
		this.EnableFields = value;
		return this;
	}

	internal RtfToHtmlConverter WithPictures(bool value)
	{
		// ConvertPictures, TempStream, BufferSize and ChunkSize take effect only when CreateWriter
		// wraps the tokenizer in HtmlNormalizer.
		this.ConvertPictures = value;
		return this;
	}

	internal RtfToHtmlConverter WithBufferSize(int value)
	{
		this.BufferSize = value;
		return this;
	}

	internal RtfToHtmlConverter WithTempStream(Stream value)
	{
		this.TempStream = value;
		return this;
	}

	internal RtfToHtmlConverter WithPreserveAspect(bool value)
	{
		this.PreserveAspect = value;
		return this;
	}

	internal RtfToHtmlConverter WithTempBufferSize(int value)
	{
		this.TempBufferSize = value;
		return this;
	}

	internal RtfToHtmlConverter WithPictureStream(Stream value)
	{
		this.PictureStream = value;
		return this;
	}

	internal RtfToHtmlConverter WithLeaveStreamOpen(bool value)
	{
		this.LeaveStreamOpen = value;
		return this;
	}

	public bool IsFinishing()
	{
		return this.OutputMode == OutputMode.b;
	}

	public bool GetAutoClose()
	{
		return this.autoClose;
	}

	public void SetAutoClose(bool value)
	{
		// Every setter calls CheckNotLocked() before assigning, so the base class can check that
		// changes are still allowed.
		this.CheckNotLocked();
		this.autoClose = value;
	}

	public bool IsDirect()
	{
		return this.OutputMode == OutputMode.c;
	}

	public bool GetWriteTables()
	{
		return this.WriteTables;
	}

	public void SetWriteTables(bool value)
	{
		this.CheckNotLocked();
		this.WriteTables = value;
	}

	public string GetAuthor()
	{
		return this.Author;
	}

	public void SetAuthor(string value)
	{
		this.CheckNotLocked();
		this.Author = value;
	}

	public string GetTitle()
	{
		return this.Title;
	}

	public void SetTitle(string value)
	{
		this.CheckNotLocked();
		this.Title = value;
	}

	public DocumentFormat GetPictureFormat()
	{
		return this.PictureFormat;
	}

	public void SetPictureFormat(DocumentFormat value)
	{
		this.CheckNotLocked();
		this.PictureFormat = value;
	}

	public FontTableSpec GetFontTable()
	{
		return this.FontTable;
	}

	public void SetFontTable(FontTableSpec value)
	{
		this.CheckNotLocked();
		this.FontTable = value;
	}

	public int GetBlockSize()
	{
		return this.BlockSize;
	}

	public void SetBlockSize(int value)
	{
		this.CheckNotLocked();
		this.BlockSize = value;
	}

	public bool GetIsGrouped()
	{
		return this.IsGrouped;
	}

	public void SetIsGrouped(bool value)
	{
		this.CheckNotLocked();
		this.IsGrouped = value;
	}

	public Encoding GetTextEncoding()
	{
		return this.textEncoding;
	}

	public void SetTextEncoding(Encoding value)
	{
		this.CheckNotLocked();
		this.textEncoding = value;
		// A null encoding restores the code page 1252 default; any other value takes effect on the
		// stream paths.
		this.useDefaultEncoding = (value == null);
	}

	public bool GetEmbedPictures()
	{
		return this.EmbedPictures;
	}

	public void SetEmbedPictures(bool value)
	{
		this.CheckNotLocked();
		this.EmbedPictures = value;
	}
}

/*
 * Collects the settings for one HTML-to-RTF conversion and turns them into a parser chain. Each
 * Create method pairs a ChunkReader over the input with an OutputSink over the output, then hands
 * both to BuildConverter. BuildConverter sets Locked and stacks HtmlTokenizer, HtmlNormalizer and
 * HtmlTreeBuilder on top. Field values are copied into those constructors only at build time. Set
 * methods call CheckNotLocked before writing, and several With methods route through them. The
 * TextWriter-based and IDataSink-based entry points throw NotSupportedException.
 */
using System;
using System.Text;
using System.IO;

internal class ConversionOptions : ConverterBase
{
    private TextPredicate _styleSheet;
    private string _templatePath;
    private DocumentFormat _resourceResolver;
    private string _sourceName;
    /// <summary>
    /// Null until set through __SetInputEncoding, WithTextEncoding or an InputEncoding change in
    /// ApplyOption; the text-based Create methods overwrite it with Encoding.Unicode.
    /// </summary>
    private Encoding _textEncoding;
    /// <summary>
    /// Handed, together with _styleSheet, to every OutputSink this class creates.
    /// </summary>
    internal Stream FallbackStream;
    /// <summary>
    /// _bufferSize and _lineWidth have no initializer, so they stay 0 unless WithBufferSize or
    /// WithLineWidth is called.
    /// </summary>
    private int _bufferSize;
    private Stream _outputStream;
    private int _lineWidth;
    private Stream _tempStream;

    /// <summary>
    /// Defaults for the flags and limits passed to the reader, tokenizer and normalizer; each is
    /// read only when a Create method runs.
    /// </summary>
    private bool _emitBom = true;
    private bool _trimSpaces = true;
    private int _pageWidth = 4096;
    private int _chunkSize = 4096;
    private int _maxDepth = 64;
    private int _tolerance = 4096;
    private int _readLimit = 512;
    private bool _keepOpen = true;
    private bool _validate = true;

    public ConversionOptions()
    {
    }

    private ParserBase BuildConverter(ChunkReader reader, FormatTreeWalker writer)
    {
        // Set before any component is built, so later Set calls hit the CheckNotLocked guard.
        Locked = true;
        ArchiveEntryWriter entryWriter = null;
        // The ArchiveEntryWriter is built only when a template path or a source name is set;
        // otherwise HtmlNormalizer receives null for it.
        if (_templatePath != null || _sourceName != null)
        {
            entryWriter = new ArchiveEntryWriter(_templatePath, _sourceName, _resourceResolver, false, null, TestMode, null);
        }

        // Data flows from the reader into HtmlTokenizer (given _trimSpaces, _readLimit and
        // _maxDepth), then into HtmlNormalizer (entry writer, _pageWidth, _outputStream,
        // _keepOpen, _bufferSize), then into HtmlTreeBuilder, which writes through the caller's
        // writer with _tempStream, _validate and _lineWidth.
        HtmlTokenizer channel = new HtmlTokenizer(reader, _trimSpaces, false, _readLimit, _maxDepth, TestMode);
        return new HtmlTreeBuilder(
            new HtmlNormalizer(channel, entryWriter, false, _pageWidth, TestMode, _outputStream, _keepOpen, _bufferSize),
            writer, false, _tempStream, _validate, _lineWidth);
    }

    #region "Create methods"

    internal override ParserBase ReadFromStream(Stream input, IDataSink encoder)
    {
        // Only the ChunkSource-based read overloads build a converter in this class.
        throw new NotSupportedException("CannotUseConverterReader");
    }

    internal override ParserBase ReadFromStreamEncoded(Stream input, ChunkSource sink)
    {
        // Read paths pass false as the second argument to both reader and OutputSink, write paths
        // pass true; stream paths also give CharStreamReader _textEncoding, _emitBom, _chunkSize
        // and GetInputBufferSize, and pass true as OutputSink's third argument where text paths
        // pass false.
        ChunkReader reader = new CharStreamReader(input, false, _textEncoding, _emitBom, _tolerance, _chunkSize, GetInputBufferSize(), TestMode, this, sink);
        // The ChunkSource is cast to Stream for the output, so a sink that is not also a Stream
        // makes this cast throw InvalidCastException.
        FormatTreeWalker writer = new OutputSink((Stream)sink, false, true, TestMode, (IEncodingChangeListener)this, (IInputNotifier)null, _styleSheet, FallbackStream);
        return BuildConverter(reader, writer);
    }

    internal override ParserBase ReadFromText(TextReader input, IDataSink encoder)
    {
        throw new NotSupportedException("CannotUseConverterReader");
    }

    internal override ParserBase ReadFromTextEncoded(TextReader input, ChunkSource sink)
    {
        // Overwrites any configured encoding with Encoding.Unicode before building;
        // BufferedCharReader receives no encoding argument.
        _textEncoding = Encoding.Unicode;
        ChunkReader reader = new BufferedCharReader(input, false, _tolerance, TestMode, sink);
        FormatTreeWalker writer = new OutputSink((Stream)sink, false, false, TestMode, (IEncodingChangeListener)this, (IInputNotifier)null, _styleSheet, FallbackStream);
        return BuildConverter(reader, writer);
    }

    internal override ParserBase WriteToStream(ChunkSource source, Stream output)
    {
        // The source also serves as OutputSink's IInputNotifier, and the reader gets no
        // ChunkSource sink.
        ChunkReader reader = new CharStreamReader(source, true, _textEncoding, _emitBom, _tolerance, _chunkSize, GetInputBufferSize(), TestMode, this, null);
        FormatTreeWalker writer = new OutputSink(output, true, true, TestMode, (IEncodingChangeListener)this, (IInputNotifier)source, _styleSheet, FallbackStream);
        return BuildConverter(reader, writer);
    }

    internal override ParserBase WriteToText(ChunkSource source, TextWriter output)
    {
        throw new NotSupportedException("TextWriterUnsupported");
    }

    internal override ParserBase WriteConvertedStream(ConverterTarget source, Stream output)
    {
        _textEncoding = Encoding.Unicode;
        ChunkReader reader = new BufferedCharReader(source, true, _tolerance, TestMode, null);
        FormatTreeWalker writer = new OutputSink(output, true, false, TestMode, (IEncodingChangeListener)this, (IInputNotifier)source, _styleSheet, FallbackStream);
        return BuildConverter(reader, writer);
    }

    internal override ParserBase WriteConvertedText(ConverterTarget source, TextWriter output)
    {
        throw new NotSupportedException("TextWriterUnsupported");
    }

    #endregion

    #region "With methods"

    /// <summary>
    /// Returns this for chaining and delegates to the matching Set method, so it shares that
    /// method's CheckNotLocked check.
    /// </summary>
    internal ConversionOptions WithEmitBom(bool value)
    {
        SetEmitBom(value);
        return this;
    }

    internal ConversionOptions WithTrimSpaces(bool value)
    {
        SetTrimSpaces(value);
        return this;
    }

    internal ConversionOptions WithSourceName(string value)
    {
        SetSourceName(value);
        return this;
    }

    internal ConversionOptions WithTemplatePath(string value)
    {
        SetTemplatePath(value);
        return this;
    }

    internal ConversionOptions WithResourceResolver(DocumentFormat value)
    {
        SetResourceResolver(value);
        return this;
    }

    /// <summary>
    /// Assigned directly rather than through a Set method, as are the With methods from
    /// WithFallbackStream on.
    /// </summary>
    internal ConversionOptions WithStyleSheet(TextPredicate value)
    {
        _styleSheet = value;
        return this;
    }

    internal ConversionOptions WithTextEncoding(Encoding value)
    {
        __SetInputEncoding(value);
        return this;
    }

    internal ConversionOptions WithCacheSize(int value)
    {
        SetInputBufferSize(value);
        return this;
    }

    internal override void ApplyOption(ChangeKind kind, object value)
    {
        // Only an InputEncoding change is mirrored into _textEncoding, and every kind is still
        // forwarded to the base class. The cast throws InvalidCastException for a non-Encoding
        // value, while null passes through.
        if (kind == ChangeKind.InputEncoding)
        {
            _textEncoding = (Encoding)value;
        }
        base.ApplyOption(kind, value);
    }

    /// <summary>
    /// true enables test mode and shrinks limits to 123 tolerance, depth 5 and page width 10. false
    /// only clears d and leaves the current values unchanged.
    /// </summary>
    internal ConversionOptions ResetDefaults(bool value)
    {
        TestMode = value;
        if (value)
        {
            // These values reach the components only when a Create method runs, so calling this
            // after a converter is built leaves that converter unchanged.
            _tolerance = 123;
            _maxDepth = 5;
            _pageWidth = 10;
        }
        return this;
    }

    internal ConversionOptions WithFallbackStream(Stream value)
    {
        FallbackStream = value;
        return this;
    }

    internal ConversionOptions WithPageWidth(int value)
    {
        _pageWidth = value;
        return this;
    }

    internal ConversionOptions WithChunkSize(int value)
    {
        _chunkSize = value;
        return this;
    }

    internal ConversionOptions WithMaxDepth(int value)
    {
        _maxDepth = value;
        return this;
    }

    internal ConversionOptions WithTolerance(int value)
    {
        _tolerance = value;
        return this;
    }

    internal ConversionOptions WithReadLimit(int value)
    {
        _readLimit = value;
        return this;
    }

    internal ConversionOptions WithKeepOpen(bool value)
    {
        _keepOpen = value;
        return this;
    }

    internal ConversionOptions WithBufferSize(int value)
    {
        _bufferSize = value;
        return this;
    }

    internal ConversionOptions WithOutputStream(Stream value)
    {
        _outputStream = value;
        return this;
    }

    internal ConversionOptions WithValidate(bool value)
    {
        _validate = value;
        return this;
    }

    internal ConversionOptions WithLineWidth(int value)
    {
        _lineWidth = value;
        return this;
    }

    internal ConversionOptions WithTempStream(Stream value)
    {
        _tempStream = value;
        return this;
    }

    #endregion

    #region "Getters and setters"

    public bool GetEmitBom()
    {
        return _emitBom;
    }

    public void SetEmitBom(bool value)
    {
        CheckNotLocked();
        _emitBom = value;
    }

    public bool GetTrimSpaces()
    {
        return _trimSpaces;
    }

    public void SetTrimSpaces(bool value)
    {
        CheckNotLocked();
        _trimSpaces = value;
    }

    public string GetSourceName()
    {
        return _sourceName;
    }

    public void SetSourceName(string value)
    {
        CheckNotLocked();
        _sourceName = value;
    }

    public string GetTemplatePath()
    {
        return _templatePath;
    }

    public void SetTemplatePath(string value)
    {
        CheckNotLocked();
        _templatePath = value;
    }

    public DocumentFormat GetResourceResolver()
    {
        return _resourceResolver;
    }

    public void SetResourceResolver(DocumentFormat value)
    {
        CheckNotLocked();
        _resourceResolver = value;
    }

    public Encoding __GetInputEncoding()
    {
        return _textEncoding;
    }

    public void __SetInputEncoding(Encoding value)
    {
        CheckNotLocked();
        _textEncoding = value;
    }

    #endregion
}

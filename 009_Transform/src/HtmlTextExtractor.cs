using System;
using System.IO;
using System.Text;

/// <summary>
/// The converter behind HtmlToTextTransform: HTML in, plain text out. The chain is CharStreamReader
/// (bytes to characters; a byte order mark or a meta tag can change the encoding) → HtmlTokenizer
/// (HTML tokens) → MarkupWriter (the text layout: paragraphs, lists, tables as tab-separated
/// cells, links as "text&lt;url&gt;", images as their source) → WrappingTextWriter →
/// EncodedStreamWriter. Encoding is the encoding the input is read with (until the input names
/// another) and the output is written in; null means UTF-8.
/// </summary>
internal sealed class HtmlTextExtractor : ConverterBase
{
	private Encoding encoding;

	internal Encoding Encoding
	{
		get { return this.encoding; }
		set { this.encoding = value; }
	}

	private Encoding InputEncoding
	{
		get { return this.encoding ?? Encoding.UTF8; }
	}

	/// <summary>
	/// The output is written in the input's encoding; ASCII output keeps other characters as their
	/// nearest ASCII text.
	/// </summary>
	private Encoding OutputEncoding
	{
		get { return this.encoding ?? Encoding.UTF8; }
	}

	private ParserBase Create(ChunkReader reader, BufferedWriter output)
	{
		HtmlTokenizer parser = new HtmlTokenizer(reader, true, false, 64, 8, base.TestMode);
		WrappingTextWriter text = new WrappingTextWriter(output, false, false, 72, 78, null, true, false, false, null);
		return new MarkupWriter(parser, text, null, false, false, false, null, false, 0);
	}

	private ChunkReader Reader(Stream input, bool isChunkSource)
	{
		return new CharStreamReader(input, isChunkSource, this.InputEncoding, true, this.GetInputBufferSize(), 4096, 4096, base.TestMode, this, null);
	}

	internal override ParserBase ReadFromStream(Stream input, IDataSink sink)
	{
		throw new NotSupportedException("CannotUseConverterReader");
	}

	internal override ParserBase ReadFromStreamEncoded(Stream input, ChunkSource source)
	{
		BufferedWriter writer = new EncodedStreamWriter(source, false, false, this.OutputEncoding, false, base.TestMode, this, null);
		return this.Create(this.Reader(input, false), writer);
	}

	internal override ParserBase ReadFromText(TextReader reader, IDataSink sink)
	{
		throw new NotSupportedException("CannotUseConverterReader");
	}

	internal override ParserBase ReadFromTextEncoded(TextReader reader, ChunkSource source)
	{
		throw new NotSupportedException("TextReaderUnsupported");
	}

	internal override ParserBase WriteToStream(ChunkSource source, Stream output)
	{
		BufferedWriter writer = new EncodedStreamWriter(output, true, false, this.OutputEncoding, false, base.TestMode, this, source);
		return this.Create(this.Reader(source, true), writer);
	}

	internal override ParserBase WriteToText(ChunkSource source, TextWriter output)
	{
		BufferedWriter writer = new EncodingTextWriter(output, true, false, source);
		return this.Create(this.Reader(source, true), writer);
	}

	internal override ParserBase WriteConvertedStream(ConverterTarget target, Stream output)
	{
		throw new NotSupportedException("CannotUseConverterWriter");
	}

	internal override ParserBase WriteConvertedText(ConverterTarget target, TextWriter output)
	{
		throw new NotSupportedException("CannotUseConverterWriter");
	}
}

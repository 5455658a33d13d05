using System;
using System.IO;
using System.Text;
using Valrozo.Documents.Transform;

/// <summary>
/// The converter behind RtfToTextTransform: RTF in, plain text out. The RTF is first turned into
/// an HTML fragment in UTF-8 (the RTF to HTML converter, RtfToHtmlConverter), which is then turned
/// into text (the HTML to text converter, HtmlTextExtractor), so paragraphs, lists, tables and
/// links come out as the HTML to text layout writes them. The text is written in UTF-8. Picture
/// events of the RTF are passed to the listeners added here.
/// </summary>
internal sealed class RtfToTextConverter : ConverterBase
{
	private RtfPictureDataEventHandler pictureListeners;

	internal void __AddPictureDataProcessedListener(RtfPictureDataEventHandler handler)
	{
		this.pictureListeners = (RtfPictureDataEventHandler)Delegate.Combine(this.pictureListeners, handler);
	}

	internal void __RemovePictureDataProcessedListener(RtfPictureDataEventHandler handler)
	{
		this.pictureListeners = (RtfPictureDataEventHandler)Delegate.Remove(this.pictureListeners, handler);
	}

	private void OnPictureData(object sender, RtfPictureDataEvent e)
	{
		if (this.pictureListeners != null)
		{
			this.pictureListeners(sender, e);
		}
	}

	/// <summary>
	/// The RTF of input as an HTML fragment in UTF-8.
	/// </summary>
	private MemoryStream ToHtml(Stream input)
	{
		RtfToHtmlConverter html = new RtfToHtmlConverter();
		html.SetEmbedPictures(true);
		html.SetTextEncoding(Encoding.UTF8);
		html.AddPictureData(new RtfPictureDataEventHandler(this.OnPictureData));
		MemoryStream buffer = new MemoryStream();
		html.__WriteStream(input, buffer);
		buffer.Position = 0;
		return buffer;
	}

	private static HtmlTextExtractor Text()
	{
		HtmlTextExtractor text = new HtmlTextExtractor();
		text.Encoding = Encoding.UTF8;
		return text;
	}

	internal override ParserBase ReadFromStream(Stream input, IDataSink sink)
	{
		throw new NotSupportedException("CannotUseConverterReader");
	}

	internal override ParserBase ReadFromStreamEncoded(Stream input, ChunkSource source)
	{
		return Text().ReadFromStreamEncoded(this.ToHtml(input), source);
	}

	internal override ParserBase ReadFromText(TextReader reader, IDataSink sink)
	{
		throw new NotSupportedException("TextReaderUnsupported");
	}

	internal override ParserBase ReadFromTextEncoded(TextReader reader, ChunkSource source)
	{
		throw new NotSupportedException("TextReaderUnsupported");
	}

	internal override ParserBase WriteToStream(ChunkSource source, Stream output)
	{
		return Text().WriteToStream(new ChunkSource(this.ToHtml(source)), output);
	}

	internal override ParserBase WriteToText(ChunkSource source, TextWriter output)
	{
		return Text().WriteToText(new ChunkSource(this.ToHtml(source)), output);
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

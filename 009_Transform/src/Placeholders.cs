// Temporary: the types the RTF to HTML path names but does not reach in its plain use, whose own
// files are not written or do not build yet (the HTML reader, the HTML to HTML writer of
// encapsulated RTF, the HTML to text writer, the RTF header and footer writer). Each throws when
// created; it is deleted once its real class builds.
using System;
using System.IO;

internal class RtfStreamWriter : EncoderFactory
{
	public RtfStreamWriter(object source, bool a, bool b, int c, int d, bool e) { throw new NotSupportedException("The HTML reader is not built yet."); }

	public override ParserEvent CreateEncoder() { return 0; }

	public override void Initialize(IAutoFlushable owner) { }

	public override Document Options() { return null; }

	public void b(string text, bool modern) { }
}

internal class EditableDocument : EncoderFactory
{
	public EditableDocument(RtfStreamWriter a, ArchiveEntryWriter b, bool c, int d, bool e, Stream f, bool g, int h) { throw new NotSupportedException("The HTML reader is not built yet."); }

	public override ParserEvent CreateEncoder() { return 0; }

	public override void Initialize(IAutoFlushable owner) { }

	public override Document Options() { return null; }
}

internal class CacheCore : ParserBase
{
	public CacheCore(EncoderFactory a, RtfGroupTracker b, bool c, bool d, bool e, FontTableSpec f, bool g, bool h, Stream i, bool j, int k, int l, bool m) { throw new NotSupportedException("Encapsulated HTML is not built yet."); }

	public override bool HasMore() { return true; }

	public override void Release() { }

	public void b8(string text, bool modern) { }

	public bool c() { return true; }
}

internal class WriterState
{
	public WriterState(DocumentContext a, int b, bool c, Stream d, bool e, int f) { throw new NotSupportedException("Encapsulated HTML is not built yet."); }
}

internal abstract class RtfFieldResult : Stream
{
	internal Stream aml;

	internal RtfReader amm;

	internal int amn;

	internal abstract OutputMode e();
}

internal class MarkupWriter : IDisposable
{
	public MarkupWriter(object a, WrappingTextWriter b, object c, bool d, bool e, bool f, Stream g, bool h, int i) { throw new NotSupportedException("The HTML to text writer is not built yet."); }

	public bool IsDone() { return true; }

	public void HtmlTags(string text, bool modern) { }

	public void Dispose() { }
}

internal class EntryCompressor
{
	public EntryCompressor(EncodingStreamWriter writer, Stream stream) { throw new NotSupportedException("RTF headers and footers are not built yet."); }

	public void f(string s) { }

	public void g(string s) { }

	public void c() { }

	public void d() { }

	public void h(bool b) { }

	public void a(int i) { }

	public void b(int i) { }
}

internal class TokenScanner : ParseSource
{
	internal override bool MatchText(int position, string text, int start) { return false; }

	internal struct NodeCursor
	{
		public int ReadValue(char[] buffer, int offset, int count) { return 0; }
	}
}

internal struct TreeCursor
{
	public TokenScanner.NodeCursor Content
	{
		get { return default(TokenScanner.NodeCursor); }
	}
}

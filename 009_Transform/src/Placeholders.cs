// Temporary: types the built paths name but do not reach in their plain use, whose own files are
// not written yet (the HTML to HTML writer of encapsulated RTF and its reader, the RTF header and
// footer writer). Each throws when created; it is deleted once its real class builds.
using System;
using System.IO;

internal class CacheCore : ParserBase
{
	public CacheCore(EncoderFactory a, RtfGroupTracker b, bool c, bool d, bool e, FontTableSpec f, bool g, bool h, Stream i, bool j, int k, int l, bool m) { throw new NotSupportedException("Encapsulated HTML is not built yet."); }

	public override bool HasMore() { return true; }

	public override void Release() { }

	public void b8(string text, bool modern) { }

	public bool c() { return true; }
}

internal class WriterState : ChunkReader
{
	public WriterState(DocumentContext a, int b, bool c, Stream d, bool e, int f) { throw new NotSupportedException("Encapsulated HTML is not built yet."); }

	public override bool ReadChunk(ref char[] buffer, ref int start, ref int current, ref int end) { return false; }

	public override int ReplaceTail(int position, int count) { return position; }

	public override void Advance(int count) { }
}

internal abstract class RtfFieldResult : Stream
{
	internal Stream aml;

	internal RtfReader amm;

	internal int amn;

	internal abstract OutputMode e();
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

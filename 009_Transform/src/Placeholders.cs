// Temporary: a type the built paths name but do not reach in their plain use, whose own file is
// not written yet (the RTF writer of the header and footer of HTML to RTF). It throws when
// created; it is deleted once its real class builds.
using System;
using System.IO;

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

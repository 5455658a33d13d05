/*
 * Wires a reader, an output writer and an optional sink into a ConverterPipeline that writes RTF
 * output. The options are set through fluent With methods or Set methods, and the Create methods
 * read them later. Byte-stream entry points build a ByteReader that uses the configured encoding.
 * Text entry points build a BufferedCharReader and first force the encoding to UTF-16. Entry
 * points that read from a converter or write to a TextWriter always throw NotSupportedException.
 */
using System;
using System.IO;

internal class RtfTextConverter : ConverterBase3, IDisposable
{
	protected bool finished;

	protected EscapingStreamWriter writer;

	protected DataSource source;

	public RtfTextConverter(DataSource source, EscapingStreamWriter writer, Stream stream, bool leaveOpen, int bufferSize)
	{

		this.writer = writer;
		this.source = source;
	}

	/// <summary>
	/// Each call advances by at most one node, so it can take many calls before this returns true.
	/// </summary>
	public override bool IsFinished()
	{

		if (!finished)
		{
			this.ProcessAll();
		}
		return finished;
	}

	public void SetSource(string text)
	{

		// Clearing the flag matters, because otherwise ProcessAll would return at once for the new
		// text.
		source.g(text);
		finished = false;
	}

	protected void ConvertNode(NodeKind kind)
	{
		// NodeKind.b ends conversion, NodeKind.d carries tokens to write, and every other kind is
		// ignored.
		switch (kind)
		{
		case NodeKind.b:
			finished = true;
			return;
		case NodeKind.d:
			break;
		default:
			return;
		}

		CharClassifier.GroupState group = source.d().ai();
		CharClassifier.GroupState cursor = group.b();
		while (cursor.e())
		{
			TokenCursor token = cursor.c();
			// Only tokens whose Bits() equal this constant produce output; all others are skipped.
			if (token.Bits() != 16777216u)
			{
				continue;
			}

			AccessMode mode = token.Flags();
			// The modes are first split at this threshold, then compared exactly; a mode matching
			// none of the six named values writes nothing.
			if ((uint)mode > 402653184u)
			{
				if (mode == AccessMode.Execute)
				{
					// The count comes from the token: a value of 3 writes three spaces, and zero
					// or a negative value writes none.
					for (int i = 0; i < token.GetIntValue(); i++)
					{
						writer.WriteRaw(" ");
					}
				}
				else if (mode == AccessMode.Append)
				{
					for (int i = 0; i < token.GetIntValue(); i++)
					{
						// U+00A0 is a non-breaking space, written once per unit of the token's
						// count.
						writer.WriteRaw("\u00A0");
					}
				}
				else if (mode == AccessMode.ReadWrite)
				{
					writer.WriteRawChars(token.Buffer(), token.Offset(), token.Length());
				}
			}
			else
			{
				if (mode == AccessMode.Truncate)
				{
					for (int i = 0; i < token.GetIntValue(); i++)
					{
						writer.WriteRaw(" ");
					}
				}
				else if (mode == AccessMode.Create)
				{
					// Writes the RTF \line control word plus CRLF once per token, whatever the
					// token's value.
					writer.WriteStringInternal("\\line\r\n", false);
				}
				else if (mode == AccessMode.Share)
				{
					for (int i = 0; i < token.GetIntValue(); i++)
					{
						writer.WriteStringInternal("\\tab", true);
					}
				}
			}
		}
	}

	public override void ProcessAll()
	{
		if (finished)
		{
			return;
		}
		NodeKind kind = source.c();
		// A zero kind leaves the flag unchanged, so a later call tries again.
		if (kind == 0)
		{
			return;
		}
		this.ConvertNode(kind);
	}

	void IDisposable.Dispose()
	{
		// Disposes the source only if it is still set, then drops both references so later calls
		// find null fields.
		if (source != null)
		{
			((IDisposable)source).Dispose();
		}
		source = null;
		writer = null;
		GC.SuppressFinalize(this);
	}
}

/*
 * Pulls tokens from a reader and turns them into calls on an HTML emitter until an end token
 * arrives. Release loops over source.b() and hands each token to Dispatch, and HasMore runs that
 * loop when needed. The first Dispatch writes a prolog once. An end token closes output and sets
 * finished, and a content token walks the current element through EmitContent. Restart feeds new
 * text and clears the per-run state so the loop can run again.
 */
using System;
using System.IO;

class BlockDecoder : ParserBase, IDisposable
{
    protected bool rawMode;
    protected bool finished;
    protected Connection codec;
    protected int depth;
    protected int offset;
    protected int pending;
    protected IHtmlEmitter sink;
    protected bool inString;
    protected ch source;
    protected int counter;
    private bool prologWritten;
    protected bool keepEmpty;

    /// <summary>
    /// In raw mode codec stays null, so every codec step in Dispatch is skipped; output, leaveOpen
    /// and bufferSize are not used here.
    /// </summary>
    public BlockDecoder(ch reader, IHtmlEmitter emitter, Connection connection, bool raw, bool keepEmptyTags, Stream output, bool leaveOpen, int bufferSize)
    {
        keepEmpty = keepEmptyTags;
        rawMode = raw;
        sink = emitter;
        source = reader;
        if (!rawMode)
        {
            codec = connection;
        }
    }

    /// <summary>
    /// Drains tokens only while unfinished; the result is the finished flag itself, so it is true
    /// once the end token has been dispatched.
    /// </summary>
    public override bool HasMore()
    {
        if (!finished)
        {
            Release();
        }
        return finished;
    }

    /// <summary>
    /// Clearing prologWritten makes the next Dispatch write the prolog again for the new text.
    /// </summary>
    public void Restart(string text)
    {
        source.a(text);
        finished = false;
        depth = 0;
        pending = 0;
        counter = 0;
        offset = 0;
        inString = false;
        prologWritten = false;
    }

    /// <summary>
    /// Walks the element's runs from the start. Tokens whose p() is not 16777216 are skipped,
    /// except 167772160, whose s() goes to sink.c as a ushort. The rest are handled by
    /// EncodingKind, and unlisted kinds are ignored.
    /// </summary>
    private void EmitContent(bw element)
    {
        ParseSource.RunWalker root = element.ab();
        ParseSource.RunWalker items = root.Rewind();
        while (items.MoveNext())
        {
            ElementToken token = items.Current();
            if (token.p() != 16777216u)
            {
                if (token.p() == 167772160u)
                {
                    sink.c((ushort)token.s());
                }
                continue;
            }
            EncodingKind kind = token.Flags();
            switch (kind)
            {
                case EncodingKind.a:
                    sink.b(token.b(), token.q(), token.o(), CodePageInfo.c);
                    break;
                case EncodingKind.c:
                case EncodingKind.h:
                    sink.d(token.c());
                    break;
                case EncodingKind.e:
                    if (keepEmpty)
                    {
                        sink.d(token.c());
                        break;
                    }
                    sink.b(token.c());
                    break;
                case EncodingKind.f:
                    sink.l();
                    break;
                case EncodingKind.i:
                    sink.e(token.c());
                    break;
            }
        }
    }

    protected void Dispatch(p token)
    {
        // The prolog runs once per run, before the first token is handled: outside raw mode
        // sink.f() and, if codec.g() holds, codec.a(true, sink) come first, and sink.f(0) follows
        // in both modes.
        if (!prologWritten)
        {
            if (!rawMode)
            {
                sink.f();
                if (codec != null && codec.g())
                {
                    codec.a(true, sink);
                }
            }
            sink.f(0);
            prologWritten = true;
        }
        switch (token)
        {
            // Outside raw mode, codec.a(false, sink) runs when codec.i() holds, preceded by
            // sink.l() unless sink.q() is true; in both modes finished then stops the Release
            // loop.
            case p.b:
                if (rawMode)
                {
                    sink.m();
                }
                else
                {
                    if (codec != null && codec.i())
                    {
                        if (!sink.q())
                        {
                            sink.l();
                        }
                        codec.a(false, sink);
                    }
                    sink.o();
                }
                finished = true;
                break;
            case p.d:
                EmitContent(source.c());
                break;
            case p.a:
                if (!rawMode && sink.e())
                {
                    int codePage = source.c().y();
                    sink.a(CodePageTable.EncodingOf(codePage));
                }
                break;
        }
    }

    public override void Release()
    {
        // A zero token ends the loop without setting finished, so a later call resumes where this
        // one stopped.
        while (!finished)
        {
            p token = source.b();
            if (token == 0)
            {
                break;
            }
            Dispatch(token);
        }
    }

    void IDisposable.Dispose()
    {
        if (source != null)
        {
            ((IDisposable)source).Dispose();
        }
        // The sink is disposed only outside raw mode, though both references are dropped either
        // way.
        if (!rawMode && sink != null)
        {
            ((IDisposable)sink).Dispose();
        }
        source = null;
        sink = null;
        GC.SuppressFinalize(this);
    }
}

/*
 * Sends text to either a TextWriter or an IDataSink that the instance attaches itself to,
 * optionally rewriting selected characters through an IEncodingFallback. Write sends characters
 * straight out when nothing is pending and running is off, and otherwise appends them to an
 * internal CharBuffer. While running is on, pending text is held back. Stop, HasMore and the
 * IAutoFlushable members turn it off and push pending text out through Drain. In sink mode the
 * sink can also pull text with TryRead then Advance, and Complete is called once the buffer
 * empties after HasMore has set finished.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;


internal class EncodingTextWriter : BufferedWriter, IAutoFlushable, IDisposable
{
    /// <summary>
    /// Size of each buffer chunk requested while a fallback is rewriting characters, so
    /// replacements are written piece by piece.
    /// </summary>
    private const int ChunkSize = 16;
    /// <summary>
    /// Set by HasMore so that later drains and Advance call Complete on the sink when the buffer
    /// empties; ClearBuffer resets it.
    /// </summary>
    private bool finished;
    private IInputNotifier notifier;
    private IDataSink sink;
    private TextWriter writer;
    /// <summary>
    /// While true, Drain and TryRead hand out nothing, and Write appends to the buffer instead of
    /// writing directly.
    /// </summary>
    private bool running;
    private CharBuffer buffer = new CharBuffer();

    public EncodingTextWriter(object output, bool toTextWriter, bool startRunning, IInputNotifier inputNotifier)
    {
        notifier = inputNotifier;
        if (toTextWriter)
        {
            writer = output as TextWriter;
        }
        else
        {
            sink = output as IDataSink;
            sink.Attach(this);
        }
        running = startRunning;
    }

    [SpecialName]
    public override bool IsOpen
    { get {
        // In sink mode with running off, the writer counts as open only while nothing is pending;
        // in TextWriter mode, or while running, it is always open.
        if (!running && sink != null)
        {
            return buffer.PendingCount() == 0;
        }
        return true;
    } }

    public bool IsRunning()
    {
        return running;
    }

    /// <summary>
    /// The explicit interface reports the running state, unlike the IsOpen property.
    /// </summary>
    bool IAutoFlushable.IsOpen()
    {
        return this.IsRunning();
    }

    public void Stop()
    {
        running = false;
        this.Drain();
    }

    void IAutoFlushable.Release()
    {
        this.Stop();
    }

    /// <summary>
    /// After this the buffer is null, so any later call that touches it would fail.
    /// </summary>
    protected override void Release()
    {
        if (buffer is IDisposable)
        {
            ((IDisposable)buffer).Dispose();
        }
        buffer = null;
        writer = null;
        sink = null;
        base.Release();
    }

    public override void HasMore()
    {
        if (!finished)
        {
            // Running must be off first, or Drain would return without output.
            running = false;
            this.Drain();
            // Drain ran while finished was still false and so never completed the sink; Complete
            // is called here only if that single pass emptied the buffer, otherwise it is left to
            // Advance or a later Drain.
            if (sink != null)
            {
                if (buffer.PendingCount() == 0)
                {
                    sink.Complete();
                }
            }
            else
            {
                // In TextWriter mode Drain already wrote every pending segment, so only the
                // writer's own flush remains.
                writer.Flush();
            }
            finished = true;
        }
    }

    /// <summary>
    /// Returns true when it attempted output, and false when running or when nothing is pending.
    /// </summary>
    private bool Drain()
    {
        int count;
        char[] chars;
        int index;
        int written;
        if (running)
        {
            return false;
        }
        if (buffer.PendingCount() == 0)
        {
            return false;
        }
        if (sink != null)
        {
            // The sink path moves at most one grant of space per call; whatever does not fit stays
            // pending.
            sink.GetSpace(out chars, out index, out count);
            written = buffer.Read(chars, index, count);
            sink.Commit(written);
            if (buffer.PendingCount() == 0 && finished)
            {
                sink.Complete();
            }
        }
        else
        {
            // The writer path empties the buffer segment by segment, notifying after each write.
            while (buffer.PendingCount() != 0)
            {
                buffer.GetReadBuffer(out chars, out index, out written);
                writer.Write(chars, index, written);
                buffer.Consume(written);
                notifier.Notify();
            }
        }
        return true;
    }

    /// <summary>
    /// Lets the sink pull the current contiguous pending segment without consuming it; the caller
    /// reports how much it used through Advance.
    /// </summary>
    public bool TryRead(out char[] chars, out int index, out int count)
    {
        if (buffer.PendingCount() != 0 && !running)
        {
            buffer.GetReadBuffer(out chars, out index, out count);
            return true;
        }
        chars = null;
        index = 0;
        count = 0;
        return false;
    }

    /// <summary>
    /// The flags table is indexed by character code, and characters beyond its length, or with no
    /// table at all, count as unflagged; with a 128-entry table, 'é' (233) returns false.
    /// </summary>
    private static bool HasFlag(char value, byte[] flags, byte mask)
    {
        if (flags != null && value < flags.Length)
        {
            return (flags[value] & mask) != 0;
        }
        return false;
    }

    public void Advance(int count)
    {
        buffer.Consume(count);
        if (buffer.PendingCount() == 0 && finished)
        {
            sink.Complete();
        }
    }

    public void ClearBuffer()
    {
        finished = false;
        buffer.Reset();
    }

    void IAutoFlushable.HasMore()
    {
        this.ClearBuffer();
    }

    public override void Write(char[] chars, int index, int count, IEncodingFallback fallback)
    {
        byte mask = 0;
        // The table and mask mark characters needing replacement, and checkAll additionally asks
        // the fallback about every character not flagged there.
        byte[] flags = ((fallback != null) ? fallback.ReadBytes(out mask) : null);
        bool checkAll = fallback != null && fallback.HasMore();
        char[] target = null;
        int position = 0;
        int space = 0;
        char c;
        int before;
        // The direct path is used only when nothing is queued and running is off, so text already
        // pending always goes out before new text.
        if (buffer.PendingCount() == 0 && !running)
        {
            if (sink != null)
            {
                sink.GetSpace(out target, out position, out space);
                if (space != 0)
                {
                    if (fallback == null)
                    {
                        int copied = Math.Min(space, count);
                        // BlockCopy counts bytes, so character offsets and lengths are doubled:
                        // index 3 with 5 chars copies bytes 6 through 15.
                        Buffer.BlockCopy(chars, index * 2, target, position * 2, copied * 2);
                        count -= copied;
                        index += copied;
                        sink.Commit(copied);
                        position += copied;
                        space -= copied;
                    }
                    else
                    {
                        int start = position;
                        while (count != 0 && space != 0)
                        {
                            c = chars[index];
                            if (HasFlag(c, flags, mask) || (checkAll && fallback.TryMatch(c)))
                            {
                                before = position;
                                // The replacement is written from position without passing
                                // position+space; on false the loop stops with this character
                                // unconsumed, and the rest is buffered below.
                                if (!fallback.TryReadChars(c, target, ref position, position + space))
                                {
                                    break;
                                }
                                space -= position - before;
                            }
                            else
                            {
                                target[position++] = c;
                                space--;
                            }
                            count--;
                            index++;
                        }
                        sink.Commit(position - start);
                    }
                }
            }
            else if (fallback != null)
            {
                // The buffer's write area is borrowed as scratch and never committed; each filled
                // pass is written to the writer, and position rewinds to reuse it.
                buffer.GetWriteBuffer(1024, out target, out position, out space);
                int scratchStart = position;
                int scratchSpace = space;
                while (count != 0)
                {
                    while (count != 0 && space != 0)
                    {
                        c = chars[index];
                        if (HasFlag(c, flags, mask) || (checkAll && fallback.TryMatch(c)))
                        {
                            before = position;
                            if (!fallback.TryReadChars(c, target, ref position, position + space))
                            {
                                break;
                            }
                            space -= position - before;
                        }
                        else
                        {
                            target[position++] = c;
                            space--;
                        }
                        count--;
                        index++;
                    }
                    if (position - scratchStart != 0)
                    {
                        writer.Write(target, scratchStart, position - scratchStart);
                        position = scratchStart;
                        space = scratchSpace;
                        notifier.Notify();
                    }
                }
                return;
            }
            else
            {
                if (count != 0)
                {
                    writer.Write(chars, index, count);
                    notifier.Notify();
                }
                return;
            }
        }

        // Reached when running, when text is pending, or when the sink's space ran out; the
        // remaining characters are appended to the buffer.
        char[] chunk;
        int chunkPosition;
        int chunkSpace;
        while (count != 0)
        {
            if (fallback == null)
            {
                // Without a fallback, up to 256 chars are requested per round; the buffer may
                // grant less, hence the copy of min(chunkSpace, count).
                int size = Math.Min(count, 256);
                buffer.GetWriteBuffer(size, out chunk, out chunkPosition, out chunkSpace);
                int copied = Math.Min(chunkSpace, count);
                Buffer.BlockCopy(chars, index * 2, chunk, chunkPosition * 2, copied * 2);
                buffer.CommitWritten(copied);
                index += copied;
                count -= copied;
            }
            else
            {
                buffer.GetWriteBuffer(ChunkSize, out chunk, out chunkPosition, out chunkSpace);
                int start = chunkPosition;
                while (count != 0 && chunkSpace != 0)
                {
                    c = chars[index];
                    if (HasFlag(c, flags, mask) || (checkAll && fallback.TryMatch(c)))
                    {
                        before = chunkPosition;
                        if (!fallback.TryReadChars(c, chunk, ref chunkPosition, chunkPosition + chunkSpace))
                        {
                            // The replacement did not fit, so what was written is committed and
                            // the outer loop asks for a fresh chunk to retry the same character.
                            break;
                        }
                        chunkSpace -= chunkPosition - before;
                    }
                    else
                    {
                        chunk[chunkPosition++] = c;
                        chunkSpace--;
                    }
                    count--;
                    index++;
                }
                buffer.CommitWritten(chunkPosition - start);
            }
        }

        // Space is left over only when the direct sink path ended early; buffered text is moved
        // into that remaining room, and each piece is committed as it moves.
        while (space != 0 && buffer.PendingCount() != 0)
        {
            buffer.GetReadBuffer(out chunk, out chunkPosition, out chunkSpace);
            int moved = Math.Min(chunkSpace, space);
            Buffer.BlockCopy(chunk, chunkPosition * 2, target, position * 2, moved * 2);
            buffer.Consume(moved);
            sink.Commit(moved);
            position += moved;
            space -= moved;
        }
    }
}

/*
 * Reads bytes from a stream one at a time and lets a caller give bytes back; those are handed out
 * again before the stream is read further. Given-back bytes come out first-in first-out, so
 * unreading x then y later yields x then y.
 */
using System.Collections.Generic;
using System.IO;

class PushbackByteReader {
    private Stream stream;
    private Queue<int> pending;

    public PushbackByteReader(Stream source) {
        this.stream = source;
        this.pending = new Queue<int>();
    }

    public int ReadNext() {
        int value = -1;

        if (this.pending.Count > 0) {
            value = this.pending.Dequeue();
        } else {
            value = this.stream.ReadByte();
        }

        return value;
    }

    /// <summary>
    /// A -1 given back is returned as is, so the caller sees end of stream again.
    /// </summary>
    public void Unread(int value) {
        this.pending.Enqueue(value);
    }

    public void SkipWhitespace() {
        int value = -1;

        while ((value = this.ReadNext()) != -1) {
            bool isWhitespace = false;

            switch (value) {
                case 0: // Null
                case 9: // Tab
                case 10: // Line Feed
                case 12: // FF
                case 13: // Carriage Return
                case 32: // Space
                    isWhitespace = true;
                    break;
            }

            if (isWhitespace == false) {
                break;
            }
        }

        if (value != -1) {
            this.Unread(value);
        }
    }
}

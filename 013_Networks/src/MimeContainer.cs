/*
 * Parses ";"-separated name=value entries from a MIME container's bytes into MimeHeader nodes and
 * writes them back out. ScanRange and Finish each build a TokenReader from y(), let the subclass's
 * ProcessChunk consume input, then pass the reader to ParseBody. When either limit is below
 * int.MaxValue, ParseBody only counts entries and checks value lengths; Finish passes int.MaxValue
 * for both, so nodes are built. EndReached, set by Finish and Complete, keeps NextPart and WriteTo
 * from calling Finish a second time. Names with a "*n" or "*" suffix are split into a base name, a
 * section number and an encoded flag.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Valrozo.Networks.Mime;

#pragma warning disable 108, 1591

internal abstract class MimeContainer : MimeEntity, IEnumerable<MimeHeader>
{
    /// <summary>
    /// Handed to ParseDeclaration for every value; the constructor sets it to true.
    /// </summary>
    internal bool StrictMode;
    internal bool EndReached;
    internal abstract void ProcessChunk(TokenReader reader, bool final);

    internal MimeContainer(string name, MimeContext context) : base(name, context) {
        StrictMode = true;
    }

    internal override void ScanRange(int maxCount, int maxLength) {
        TokenReader reader = new TokenReader(y());
        ProcessChunk(reader, false);
        ParseBody(ref reader, maxCount, maxLength);
    }

    internal MimeEnumerator<MimeHeader> CreateEnumerator() {
        return new MimeEnumerator<MimeHeader>(this);
    }

    /// <summary>
    /// EndReached is set before parsing, ProcessChunk gets final=true, and no limits apply, so
    /// every entry becomes a node.
    /// </summary>
    internal void Finish() {
        EndReached = true;
        TokenReader reader = new TokenReader(y());
        ProcessChunk(reader, true);
        ParseBody(ref reader, int.MaxValue, int.MaxValue);
        z();
    }

    /// <summary>
    /// an() is read before Finish runs; the result is that node's am(), or ai() when an() was null.
    /// </summary>
    internal override IMimeNode NextPart() {
        if (EndReached) {
            return null;
        }
        IMimeNode last = an();
        Finish();
        if (last == null) {
            return ai();
        }
        return last.am();
    }

    internal void ParseBody(ref TokenReader reader, int maxCount, int maxLength) {
        ByteSegment skipped = default(ByteSegment);
        ByteSegment value = default(ByteSegment);
        bool valueFlag = false;
        byte current = 0;
        int count = 0;
        MimeToken token = this.aj();
        bool allowSections;
        // Sections are always allowed without a token; otherwise bit 2 of mode.b() decides, so 3
        // enables them (3 & 2 = 2) and 1 does not.
        if (token == null) {
            allowSections = true;
        } else {
            CryptoMode mode = token.q();
            allowSections = (2 & (int)mode.b()) != 0;
        }
        // Each pass handles one entry; a 0 from ReadByte ends the loop.
        do {
            reader.ReadBlock(false, ref skipped);
            current = reader.ReadByte();
            byte delimiter = current;
            if (delimiter == 0) {
                return;
            }
            // A byte other than ';' (59) is not an entry start, so the reader skips ahead to the
            // next ';'.
            if (delimiter != 59) {
                reader.SkipUntil((byte)59);
                continue;
            }
            reader.ReadBlock(false, ref skipped);
            ByteSegment2 nameSegment = reader.ReadWordSegment();
            // Empty names and names of 128 bytes or more are dropped.
            if (nameSegment.b() == 0 || nameSegment.b() >= 128) {
                continue;
            }
            reader.ReadBlock(false, ref skipped);
            current = reader.ReadByte();
            // Without '=' (61) the byte is put back unless it is 0, so a following ';' can begin
            // the next pass.
            if (current != 61) {
                if (current != 0) {
                    reader.Unread();
                }
                continue;
            }
            reader.ReadBlock(false, ref skipped);
            reader.ParseDeclaration(ref value, ref valueFlag, StrictMode);
            if (maxCount != int.MaxValue || maxLength != int.MaxValue) {
                // count grows before the check, so maxCount 2 accepts two entries and throws on
                // the third.
                if (++count > maxCount || value.b() > maxLength) {
                    throw new MimeException();
                }
                continue;
            }

            bool encoded = false;
            int section = -1;
            if (allowSections) {
                // Only a positive result from the '*' (42) search starts section parsing.
                int starIndex = ByteUtil.a(nameSegment.h(), (byte)42, nameSegment.g(), nameSegment.b());
                if (starIndex > 0) {
                    int end = nameSegment.g() + nameSegment.b();
                    int pos = starIndex + 1;
                    section = 0;
                    // Digits 48-57 build the section number; passing 10000 abandons it as -1.
                    while (pos != end && nameSegment.h()[pos] >= 48 && nameSegment.h()[pos] <= 57) {
                        section = section * 10 + (nameSegment.h()[pos] - 48);
                        if (section > 10000) {
                            section = -1;
                            break;
                        }
                        pos++;
                    }
                    if (section != -1) {
                        bool endsWithStar = 42 == nameSegment.h()[end - 1];
                        // Only digits plus an optional closing '*' may follow the star: "title*2*"
                        // gives section 2 encoded, "title*" gives section 0 encoded, "title*2x"
                        // gives -1.
                        if (pos < end - 1 || (pos < end && !endsWithStar)) {
                            section = -1;
                        } else {
                            encoded = endsWithStar;
                            // The length becomes starIndex minus the segment offset, keeping only
                            // the base name. For offset 0 and "title*2*" (star at 5) this keeps
                            // 5 bytes.
                            nameSegment.b(starIndex - nameSegment.g());
                        }
                    }
                }
            }
            string name = MimeEntity.a(nameSegment.h(), nameSegment.g(), nameSegment.b());
            // A false result from the hook ends the whole parse, not just this entry.
            if (!TryParseHeader(name, ref value, valueFlag)) {
                return;
            }
            MimeHeader header = new MimeHeader(name);
            header.a(ref value);
            header.a(section);
            header.b(encoded);

            // Finds the first MimeHeader child whose c() equals the base name.
            IMimeNode existing = this.ai();
            while (existing != null) {
                IMimeNode next = existing.am();
                MimeHeader existingHeader = existing as MimeHeader;
                if (existingHeader != null && existingHeader.c() == name) {
                    break;
                }
                existing = next;
            }

            // A positive section needs a parent; when no header has the name, a placeholder with
            // section 0 is appended and used.
            if (section > 0) {
                if (existing == null) {
                    MimeHeader placeholder = new MimeHeader(name);
                    placeholder.a(0);
                    this.f(placeholder);
                    existing = placeholder;
                }
                // Walks back from at() through ap() to the first MimeHeader whose d() is at most
                // section and hands it, or null, to d with the new header, inside an
                // a(true)/a(false) bracket.
                IMimeNode sibling = existing.at();
                while (sibling != null) {
                    IMimeNode previous = sibling.ap();
                    MimeHeader siblingHeader = sibling as MimeHeader;
                    if (siblingHeader != null && siblingHeader.d() <= section) {
                        break;
                    }
                    sibling = previous;
                }
                MimeHeader container = (MimeHeader)existing;
                container.a(true);
                container.d((IMimeNode)header, sibling);
                container.a(false);
            } else {
                // For section 0 or -1, MimeHeader children of the old same-named header are moved
                // onto the new one before the old node is handed to b and the new one appended.
                if (existing != null) {
                    header.a(true);
                    IMimeNode child = existing.ai();
                    while (child != null) {
                        IMimeNode nextChild = child.am();
                        if (child is MimeHeader) {
                            existing.e(child);
                            header.f(child);
                        }
                        child = nextChild;
                    }
                    header.a(false);
                    ((IMimeNode)this).b(existing);
                }
                this.f(header);
            }
        } while (current != 0);
    }

    internal override void Complete() {
        EndReached = true;
    }

    System.Collections.Generic.IEnumerator<MimeHeader> IEnumerable<MimeHeader>.GetEnumerator() {
        return new MimeEnumerator<MimeHeader>(this);
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
        return new MimeEnumerator<MimeHeader>(this);
    }

    /// <summary>
    /// Anything but a MimeHeader throws; with no same-named header, position comes back unchanged.
    /// </summary>
    internal override IMimeNode ReplacePart(IMimeNode node, IMimeNode position) {
        MimeHeader header = node as MimeHeader;
        if (header == null) {
            throw new ArgumentException();
        }
        MimeHeader existing = GetByName(header.c());
        if (existing == null) {
            return position;
        }
        // When the removed header is position itself, position steps back to its ap() first, so
        // the caller never gets the removed node.
        if ((object)existing == (object)position) {
            position = existing.ap();
        }
        ((IMimeNode)this).b((IMimeNode)existing);
        return position;
    }

    /// <summary>
    /// Override hook; returning false stops ParseBody before the current entry is added.
    /// </summary>
    internal virtual bool TryParseHeader(string name, ref ByteSegment value, bool flag) {
        return true;
    }

    /// <summary>
    /// lineLength restarts at 0; Finish runs first if needed so children exist, each child is
    /// preceded by ByteSegment2.l, and aql closes the output, all counted in the returned total.
    /// </summary>
    internal override long WriteTo(Stream stream, MimeEncodingOptions options, MimeWriteContext context, ref byte[] buffer, ref int lineLength) {
        lineLength = 0;
        long written = MimeEntity.a(stream, v(), ref buffer);
        lineLength += (int)written;
        if (!EndReached) {
            Finish();
        }
        written += WriteHeaders(stream, options, context, ref buffer, ref lineLength);
        IMimeNode child = ai();
        while (child != null) {
            stream.Write(ByteSegment2.l, 0, ByteSegment2.l.Length);
            written += ByteSegment2.l.Length;
            lineLength += ByteSegment2.l.Length;
            written += child.a(stream, options, context, ref buffer, ref lineLength);
            child = child.am();
        }
        stream.Write(ByteSegment2.aql, 0, ByteSegment2.aql.Length);
        return (written + ByteSegment2.aql.Length);
    }

    internal virtual long WriteHeaders(Stream stream, MimeEncodingOptions options, MimeWriteContext context, ref byte[] buffer, ref int lineLength) {
        long written = 0;
        string text = a();
        if ((null != text)) {
            // The buffer grows to the larger of 256 and text length + 1; a 300-character text
            // gives 301 bytes, the extra one for the leading space (32).
            if ((null == buffer || (buffer.Length < (text.Length + 1)))) {
                buffer = new byte[System.Math.Max(256, (text.Length + 1))];
            }
            buffer[0] = 32;
            ByteUtil.a(text, buffer, 1);
            stream.Write(buffer, 0, (text.Length + 1));
            written += (text.Length + 1);
            lineLength += (text.Length + 1);
        }
        return written;
    }

    /// <summary>
    /// A null name throws; otherwise the first child for which header.a(name) is true is returned,
    /// or null when none matches.
    /// </summary>
    internal MimeHeader GetByName(string name) {
        if ((null == name)) {
            throw new System.ArgumentNullException("name");
        }
        IMimeNode node = ai();
        while (node != null) {
            MimeHeader header = node as MimeHeader;
            if (header.a(name)) {
                return header;
            }
            node = node.am();
        }
        return null;
    }
}
#pragma warning restore 108, 1591

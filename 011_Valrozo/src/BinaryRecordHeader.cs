/*
 * Reads and writes a header record made of a 4-byte size slot, eight int fields and a label, all
 * kept in private fields with get and set pairs. Write fills the slot last, after measuring how
 * many bytes followed it. Read uses that count to leave the stream just past the record, even if
 * it did not consume every byte.
 */
using System;
using System.IO;

internal class BinaryRecordHeader {

public BinaryRecordHeader() {}

/// <summary>
/// Reads the header at the stream's current position right away.
/// </summary>
public BinaryRecordHeader(Stream stream) {
			Read(stream);
}

public void Read(Stream stream) {
		byte[] array = new byte[4];
		long position = stream.Position;
		// num is the count stored before the fields, and the fields must be read in the order
		// Write writes them.
		int num = StreamIO.a(stream, array);
		version = StreamIO.a(stream, array);
		count = StreamIO.a(stream, array);
		sequence = StreamIO.a(stream, array);
		kind = StreamIO.a(stream, array);
		flags = StreamIO.a(stream, array);
		reserved = StreamIO.a(stream, array);
		offset = StreamIO.a(stream, array);
		length = StreamIO.a(stream, array);
		label = StreamIO.a(stream);
		// Seeks by the stored count rather than by what was read, so if Write stored 40, the
		// stream ends at the start plus 44.
		stream.Position = position + num + 4;
}

public void Write(Stream stream) {
		long position = stream.Position;
		// Skips the 4-byte slot for the count, which is known only after the label is written.
		stream.Position = position + 4;
		StreamIO.a(stream, version);
		StreamIO.a(stream, count);
		StreamIO.a(stream, sequence);
		StreamIO.a(stream, kind);
		StreamIO.a(stream, flags);
		StreamIO.a(stream, reserved);
		StreamIO.a(stream, offset);
		StreamIO.a(stream, length);
		StreamIO.a(stream, label);
		long int64Value = stream.Position;
		// Counts the bytes written after the slot: a record ending 44 bytes past the start gives
		// 40.
		int num = (int)(int64Value - position) - 4;
		stream.Position = position;
		StreamIO.a(stream, num);
		// Returns to the end so the next record follows this one.
		stream.Position = int64Value;
}

public int GetKind() {
		return kind;
}

public void SetKind(int value) {
		kind = value;
}

public int GetSequence() {
		return sequence;
}

public void SetSequence(int value) {
		sequence = value;
}

public int GetVersion() {
		return version;
}

public void SetVersion(int value) {
		version = value;
}

public int GetFlags() {
		return flags;
}

public void SetFlags(int value) {
		flags = value;
}

public int GetOffset() {
		return offset;
}

public void SetOffset(int value) {
		offset = value;
}

public int GetReserved() {
		return reserved;
}

public void SetReserved(int value) {
		reserved = value;
}

public int GetLength() {
		return length;
}

public void SetLength(int value) {
		length = value;
}

public int GetCount() {
		return count;
}

public void SetCount(int value) {
		count = value;
}

public string GetLabel() {
		return label;
}

public void SetLabel(string value) {
		// Null and empty labels both raise ArgumentOutOfRangeException.
		if (value == null) {
		throw new ArgumentOutOfRangeException();
}
if (value.Length <= 0) {
		throw new ArgumentOutOfRangeException();
}
label = value;
}

private int sequence;

private int kind;

private int version;

private int flags;

private int reserved;

private int offset;

private int length;

private int count;

private string label;

}

/*
 * Walks a packed buffer of variable-length records, each opened by a 16-bit kind and a 16-bit
 * length, to serialize, search and re-lay out those records. WriteTo copies the records to a
 * writer, optionally passing each body through a keystream while the headers stay plain. The three
 * Find methods start at Locate(start), stop at the first record whose pointer passes limit, and
 * report hits as linear indexes built from pointer+1 and offset+1. Rebuild re-encodes every record
 * into a new buffer, checks its size against the size CollectEntries predicted, then swaps buffers
 * and sets bus to 8, which makes later Rebuild calls return at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

internal partial class BinaryTableReader : IDisposable, IArchiveWriter, CellHandle {
	public int WriteTo(BinaryWriter writer, BinaryAccessor scratch, IStreamWriter cipher, int streamOffset) {
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 11));
		// The scratch buffer's byte array is the staging area for batching records before each
		// write.
		ByteBuffer output = (ByteBuffer)scratch;
		byte[] bytes = output.GetBuffer;
		// With no cipher the whole Size bytes go out in a single copy.
		if (cipher == null) {
			buffer.WriteTo(writer, 0, Size, bytes);
			return Size;
		}
		int source = 0, used = 0, capacity = bytes.Length;
		while (source < Size)  {
			short id = buffer.ReadInt16(source);
			int length = buffer.ReadUInt16(source + 2);
			// The keystream offset counts header bytes even though headers are never transformed:
			// a body of 10 at streamOffset 0 is keyed from offset 4, and the next body is keyed
			// from 18.
			streamOffset += 4;
			source += 4;
			// Flush the staged bytes when this record and its 4-byte header would not fit behind
			// them.
			if (capacity < used + length + 4)  {
				output.WriteTo(writer, 0, used, bytes);
				used = 0;
			}
			output.WriteInt16(used, id);
			used += 2;
			output.WriteInt16(used, (short)length);
			used += 2;
			buffer.WriteBytes(source, bytes, used, length);
			// The keystream is applied in place to the staged copy of the body only, so the source
			// buffer is left unchanged.
			cipher.ApplyKeystream((BinaryAccessor)output, used, length, (long)streamOffset);
			used += length;
			streamOffset += length;
			source += length;
		}
		// Flush the last, partly filled batch.
		if (used != 0)
			output.WriteTo(writer, 0, used, bytes);
		return Size;
	}

	~BinaryTableReader() {
		Dispose();
	}

	/// <summary>
	/// Scans every record and adds the linear index of each kind-253 record whose index is in keys;
	/// with null or empty keys or no data, result is left unchanged.
	/// </summary>
	public void CollectEntries(IDictionary keys, ArrayList result) {
		if (keys == null || keys.Count == 0 || Size <= 0)
			return;
		int position = 0;
		while (position < Size)  {
			if (buffer.ReadInt16(position) == 253)  {
				int key = CellRecord2.ReadIndex(buffer, position, GetContext());
				if (keys.Contains(key))  {
					int offset = ReadOffset(position) + 1;
					int pointer = ReadPointer(position) + 1;
					result.Add(CellRange2.ToLinearIndex(pointer, offset));
				}
			}
			position = NextEntryOffset(position);
		}
	}

	private void PadTo(int position, int alignment) {
		if (buffer == null)
			throw new InvalidOperationException();
		// Rounds down to a multiple of alignment, then adds one step, so the result is always
		// strictly past position: 10 with alignment 8 gives 16, and 16 gives 24.
		int padded = position / alignment * alignment + alignment;
		buffer.ClearAt(padded);
	}

	/// <summary>
	/// Widens the two 16-bit fields at source into 32-bit values and copies the body behind them;
	/// the size written excludes the size field itself, so a non-extended length of 10 records 14
	/// and emits 16 bytes.
	/// </summary>
	private void WriteEntry(BinaryAccessor target, ref int position, int source, RecordKind2 kind, int length, int first, int second) {
		bool extended = kind == RecordKind2.Extended || kind == RecordKind2.ExtendedWide;
		int size = length + 4;
		if (extended)
			size += 2;
		target.WriteInt16(position, (short)size);
		position += 2;
		target.WriteInt32(position, first);
		position += 4;
		target.WriteInt32(position, second);
		position += 4;
		buffer.CopyTo2(source + 4, target, position, length);
		// The advance is length-4 because the copy began past the two 4-byte-wide source fields,
		// so only the body beyond them counts.
		position += length - 4;
		if (extended)  {
			// Extended kinds also widen their trailing 16-bit value, writing it over the last two
			// body bytes and growing the record by 2.
			int tail = buffer.ReadInt16(source + length - 2);
			target.WriteInt32(position - 2, tail);
			position += 2;
		}
	}

	private void WriteBlock(BinaryAccessor target, ref int position, CellBuffer block) {
		// The block is measured and written under the Long context, and its length fills the
		// 16-bit length slot after the kind.
		int size = ((RecordBase2)block).GetLength(SerializationContext.Long);
		target.WriteInt16(position, (short)size);
		position += 2;
		target.ClearAt(position + size);
		((RecordBase2)block).Write(target, position, SerializationContext.Long);
		position += size;
	}

	private void Rebuild(int alignment) {
		// Nothing to do when already rebuilt (bus is 8) or when the buffer is empty.
		if (bus == 8 || Size == 0)
			return;
		int source = 0;
		int target = 0;
		BinaryAccessor rebuilt = OwnerContext.Create(ZeroHandle(), GetContext());
		List<CellBuffer> blocks = new List<CellBuffer>();
		// The overload returns the rebuilt size that the final check expects and fills blocks,
		// which are taken in order, one for each Merged record.
		int expected = CollectEntries(blocks);
		// Same rounding as PadTo: the new buffer is prepared strictly past the expected size.
		rebuilt.ClearAt((expected / alignment + 1) * alignment);
		int blockIndex = 0;
		while (source < Size)  {
			RecordKind2 kind = (RecordKind2)buffer.ReadInt16(source);
			source += 2;
			int length = buffer.ReadInt16(source);
			source += 2;
			if (kind == RecordKind2.Embedded || kind == RecordKind2.Plain)  {
				if (kind == RecordKind2.Plain)  {
					// Plain records are re-read under the default context and re-serialized under
					// Long, so their length can change.
					RecordBase2 record = RecordFactory2.ReadRecord(buffer, source - 4, SerializationContext.Default2);
					int recordLength = record.GetLength(SerializationContext.Long);
					rebuilt.WriteInt16(target, (short)kind);
					target += 2;
					rebuilt.WriteInt16(target, (short)recordLength);
					target += 2;
					record.Write(rebuilt, target, SerializationContext.Long);
					target += recordLength;
				}
				else  {
					// Embedded records are copied verbatim, header included.
					int total = length + 4;
					buffer.CopyTo2(source - 4, rebuilt, target, total);
					target += total;
				}
			}
			else  {
				int first = buffer.ReadUInt16(source);
				int second = buffer.ReadUInt16(source + 2);
				rebuilt.WriteInt16(target, (short)kind);
				target += 2;
				if (kind == RecordKind2.Merged)  {
					CellBuffer block = blocks[blockIndex];
					// Each Merged record takes the next collected block, so the Merged records
					// must match that list in count and order.
					CellBuffer.SetShared(block.GetOwner(), false);
					blockIndex++;
					WriteBlock(rebuilt, ref target, block);
				}
				else  {
					WriteEntry(rebuilt, ref target, source, kind, length, first, second);
				}
			}
			// Advance past the body, since the 4 header bytes were already skipped.
			source += length;
		}
		// A size other than the predicted one aborts before any state is replaced, leaving the old
		// buffer in use.
		if (expected != target)
			throw new CryptoException(Module.Decode("", 17));
		// Commit: take the new size, reset both marks to -1, dispose the old buffer and adopt the
		// rebuilt one.
		Size = target;
		MarkEnd = -1;
		MarkStart = -1;
		buffer.Dispose();
		buffer = rebuilt;
		bus = 8;
	}

	/// <summary>
	/// Collects Linked records whose error flag equals isError and whose value equals code,
	/// starting at Locate(start); an empty list comes back when start and limit fall outside
	/// minOffset..maxOffset.
	/// </summary>
	public ArrayList FindEntries(int start, int limit, byte code, bool isError, bool firstOnly, Document2 document) {
		ArrayList result = new ArrayList();
		if (buffer == null || Size <= 0 || limit < minOffset || start > maxOffset)
			return result;
		bool found;
		int position = Locate(start, out found);
		while (position < Size)  {
			RecordKind2 kind = (RecordKind2)buffer.ReadInt16(position);
			int length = buffer.ReadInt16(position + 2);
			int offset = ReadOffset(position);
			int pointer = ReadPointer(position);
			found = false;
			// The scan ends at the first record whose pointer exceeds limit, so later records are
			// never examined.
			if (pointer > limit)
				return result;
			if (kind == RecordKind2.Merged)  {
				// After a Merged record, the following Plain and Embedded records are skipped as a
				// group, since position lands on the last of them before NextEntryOffset.
				int next = position + length + 4;
				if (next < Size)  {
					kind = (RecordKind2)buffer.ReadInt16(next);
					while ((next < Size && kind == RecordKind2.Plain) || kind == RecordKind2.Embedded)  {
						position = next;
						next = NextEntryOffset(next);
						kind = (RecordKind2)buffer.ReadInt16(next);
					}
				}
			}
			else if (kind == RecordKind2.Linked)  {
				ArrayValue value = (ArrayValue)RecordFactory2.ReadRecord(buffer, position, GetContext());
				found = value.IsError() == isError && value.GetValue() == code;
			}
			if (found)  {
				// Both coordinates are incremented by one before being turned into a linear index.
				result.Add(CellRange2.ToLinearIndex(pointer + 1, offset + 1));
				if (firstOnly)
					return result;
			}
			position = NextEntryOffset(position);
		}
		return result;
	}

	/// <summary>
	/// At least one of FormulaResults or Numbers is required; matches use exact double equality
	/// against a Merged record's result or a Dirty or Ephemeral record's IsFraction value.
	/// </summary>
	public ArrayList FindRanges(int start, int limit, double value, EntryFlags flags, bool firstOnly, Document2 document) {
		bool formulaResults = (flags & EntryFlags.FormulaResults) != 0;
		bool numbers = (flags & EntryFlags.Numbers) != 0;
		if (!formulaResults && !numbers)
			throw new ArgumentException(Module.Decode("", 1), Module.Decode("", 1));
		ArrayList result = new ArrayList();
		if (buffer == null || Size <= 0 || limit < minOffset || start > maxOffset)
			return result;
		// Search options are set before Locate, which comes next.
		SetSearchOptions(false, document.Owner().ai());
		bool found;
		int position = Locate(start, out found);
		while (position < Size)  {
			RecordKind2 kind = (RecordKind2)buffer.ReadInt16(position);
			int length = buffer.ReadInt16(position + 2);
			int offset = ReadOffset(position);
			int pointer = ReadPointer(position);
			found = false;
			if (pointer > limit)
				return result;
			if (kind == RecordKind2.Merged)  {
				if (formulaResults)  {
					CellBuffer cell = (CellBuffer)RecordFactory2.ReadRecord(buffer, position, GetContext());
					found = cell.GetResult() == value;
				}
				int next = position + length + 4;
				if (next < Size)  {
					kind = (RecordKind2)buffer.ReadInt16(next);
					while (kind == RecordKind2.Plain || kind == RecordKind2.Embedded)  {
						position = next;
						next = NextEntryOffset(next);
						kind = (RecordKind2)buffer.ReadInt16(next);
					}
				}
			}
			else if ((kind == RecordKind2.Dirty || kind == RecordKind2.Ephemeral) && numbers)  {
				IMeasurable number = (IMeasurable)RecordFactory2.ReadRecord(buffer, position, GetContext());
				found = number.IsFraction() == value;
			}
			if (found)  {
				result.Add(CellRange2.ToLinearIndex(pointer + 1, offset + 1));
				if (firstOnly)
					return result;
			}
			position = NextEntryOffset(position);
		}
		return result;
	}

	/// <summary>
	/// At least one of the four flags is required; text comparisons use string equality, so they
	/// are case-sensitive.
	/// </summary>
	public ArrayList FindByName(int start, int limit, string text, EntryFlags flags, int errorCode, bool firstOnly, Document2 document) {
		bool constants = (flags & EntryFlags.Constants) == EntryFlags.Constants;
		bool errors = (flags & EntryFlags.Errors) == EntryFlags.Errors;
		bool formulas = (flags & EntryFlags.Formulas) == EntryFlags.Formulas;
		bool notes = (flags & EntryFlags.Notes) == EntryFlags.Notes;
		if (!constants && !formulas && !errors && !notes)
			throw new ArgumentException(Module.Decode("", 15), Module.Decode("", 15));
		ArrayList result = new ArrayList();
		if (buffer == null || Size <= 0 || limit < minOffset || start > maxOffset)
			return result;
		bool found;
		int position = Locate(start, out found);
		while (position < Size)  {
			RecordKind2 kind = (RecordKind2)buffer.ReadInt16(position);
			int length = buffer.ReadInt16(position + 2);
			int offset = ReadOffset(position);
			int pointer = ReadPointer(position);
			found = false;
			if (pointer > limit)
				return result;
			switch (kind)  {
				case RecordKind2.Merged:
					if (formulas)  {
						CellBuffer cell = (CellBuffer)RecordFactory2.ReadRecord(buffer, position, GetContext());
						// A formula matches when its formatted text, prefixed with "=", equals
						// text exactly.
						found = "=" + document.GetFormulaFormatter().Format(cell) == text;
					}
					int next = position + length + 4;
					if (next < Size)  {
						RecordKind2 following = (RecordKind2)buffer.ReadInt16(next);
						// Only one following record is absorbed; an Embedded note can match too,
						// and its result replaces the formula match.
						if (following == RecordKind2.Embedded)  {
							position = next;
							if (notes)  {
								CellNote note = (CellNote)RecordFactory2.ReadRecord(buffer, next, GetContext());
								found = note.GetText() == text;
							}
						}
						else if (following == RecordKind2.Plain)  {
							position = next;
						}
					}
				break;
				case RecordKind2.Protected:
					if (constants)  {
						int index = CellRecord2.ReadIndex(buffer, position, GetContext());
						// Protected records hold an index into the document's shared strings,
						// whose entry text is compared.
						found = document.GetSharedStrings().GetEntry(index).GetText() == text;
					}
				break;
				case RecordKind2.Locked:
					if (constants)  {
						NullSpan span = (NullSpan)RecordFactory2.ReadRecord(buffer, position, GetContext());
						found = span.GetText() == text;
					}
				break;
				case RecordKind2.Linked:
					if (errors)  {
						ArrayValue value = (ArrayValue)RecordFactory2.ReadRecord(buffer, position, GetContext());
						// Unlike FindEntries, a Linked record matches here only if it is an error.
						found = value.IsError() && value.GetValue() == errorCode;
					}
				break;
			}
			if (found)  {
				result.Add(CellRange2.ToLinearIndex(pointer + 1, offset + 1));
				if (firstOnly)
					return result;
			}
			position = NextEntryOffset(position);
		}
		return result;
	}

	/// <summary>
	/// Returns the pointer of the record Locate finds for index, or fallback+1 when Locate lands at
	/// or past GetRecordLimit().
	/// </summary>
	public int NextOffset(int index, int fallback) {
		bool found;
		int position = Locate(index, out found);
		if (position >= GetRecordLimit())
			return fallback + 1;
		return ReadPointer(position);
	}
}

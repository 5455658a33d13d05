/*
 * Keeps a sparse list of BinaryTableReader entries and tracks the lowest and highest occupied
 * index in firstIndex and lastIndex, both -1 while nothing is stored. LoadFromStream reads
 * kind-215 blocks and hands each one to ReadBlock, which reads kind-520 headers and their data
 * into entries created on demand. Records gathered during that read wait in pendingEntries until
 * ApplyEntries runs. Most other methods walk firstIndex through lastIndex and forward one
 * operation to each non-null entry. Methods taking (row, column) are 1-based and subtract one
 * before the lookup, while index-based methods use the index as given.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;

internal partial class CellRow : ICloneable, IDisposable {
	/// <summary>
	/// Becomes null only in Dispose, which is why many methods check it first.
	/// </summary>
	private ItemList2 cells;
	/// <summary>
	/// Created lazily; ApplyEntries drains it and drops it.
	/// </summary>
	private ArrayList pendingEntries;
	private bool disposed;
	private Document2 context;
	/// <summary>
	/// Inclusive range of occupied indexes; -1 for both means the row holds nothing.
	/// </summary>
	private int firstIndex;
	private int lastIndex;
	/// <summary>
	/// Upper limit for indexes in IsCellFilled, the copy constructor and the indexer; Dispose sets
	/// it to -1.
	/// </summary>
	private int length;
	private Worksheet worksheet;

	public CellRow(int length, Worksheet worksheet) {
		this.cells = new ItemList2();
		this.firstIndex = -1;
		this.lastIndex = -1;
		this.worksheet = worksheet;
		this.context = worksheet.GetOwnerWorkbook();
		this.length = length;
	}

	internal CellRow(CellRow source, bool copyCells, Worksheet worksheet) {
		this.cells = new ItemList2();
		this.firstIndex = -1;
		this.lastIndex = -1;
		this.length = source.length;
		this.worksheet = worksheet;
		this.context = worksheet.GetOwnerWorkbook();
		// Only the bounds and the entries are carried over, and pendingEntries is not; each entry
		// passes through its own b call with the new workbook's fd() value.
		if (copyCells) {
			this.firstIndex = source.firstIndex;
			this.lastIndex = source.lastIndex;
			for (int i = 0; i < this.length; i++) {
				BinaryTableReader cell = source.Cells.b(i);
				if (cell == null) {
					continue;
				}
				this.cells.a(i, (BinaryTableReader)cell.b(this.context.fd()));
			}
		}
	}

	/// <summary>
	/// Runs only if Dispose was never called, since Dispose suppresses finalization.
	/// </summary>
	~CellRow() {
		Dispose();
	}

	/// <summary>
	/// Widens the bounds to include index. Example: bounds 5..9 with index 2 give 2..9; on an empty
	/// row the first call sets both bounds to the index.
	/// </summary>
	public void ExpandRange(int index) {
		if (this.firstIndex < 0) {
			this.firstIndex = index;
			this.lastIndex = index;
			return;
		}
		this.firstIndex = Math.Min(this.firstIndex, index);
		this.lastIndex = Math.Max(this.lastIndex, index);
	}

	public void AddPendingEntry(RecordBlock2 entry) {
		if (entry == null) {
			throw new ArgumentNullException(Module.Decode("剩䉫⹭嵯鑱々逳䡵", 14));
		}
		if (this.pendingEntries == null) {
			this.pendingEntries = new ArrayList();
		}
		this.pendingEntries.Add(entry);
	}

	public CellRow ExtractRegion(Rectangle bounds, int rowOffset, int columnOffset, ref int maxRow, ref int maxColumn) {
		CellRow result = new CellRow(this.length, this.worksheet);
		// Rows are clamped to the overlap of bounds.Y..bounds.Bottom and the occupied range.
		// maxRow and maxColumn only grow, so callers seed them and can carry them across several
		// calls.
		int first = Math.Max(bounds.Y, this.firstIndex);
		int last = Math.Min(bounds.Bottom, this.lastIndex);
		int left = bounds.X;
		int right = bounds.Right;
		int metrics = this.SecondaryMetrics.ai();
		for (int i = first; i <= last; i++) {
			BinaryTableReader source = this.cells.b(i);
			if (source == null) {
				continue;
			}
			BinaryTableReader part = source.c(left, right, this.SecondaryMetrics.ai());
			// When a part is produced, it is moved by the offsets and the same column span is
			// clipped out of the source entry.
			if (part != null) {
				part.ShiftBounds(rowOffset, columnOffset, metrics);
				source.ApplyClipRange(left, right, metrics);
				maxRow = Math.Max(maxRow, i + rowOffset);
				maxColumn = Math.Max(maxColumn, part.GetExtraCount());
			}
			result.SetCell(i + rowOffset, part);
		}
		// The result's bounds cover the whole shifted rectangle even where nothing was found.
		// Example: Y 3 and Height 4 (Bottom 7) with rowOffset 10 give 13..17.
		result.firstIndex = bounds.Y + rowOffset;
		result.lastIndex = bounds.Bottom + rowOffset;
		return result;
	}

	public void ClearCells() {
		if (this.firstIndex == -1) {
			return;
		}
		// Each slot is nulled before its entry is disposed, but firstIndex and lastIndex stay as
		// they were, so later walks meet only nulls.
		for (int i = this.firstIndex; i <= this.lastIndex; i++) {
			BinaryTableReader cell = this.cells.b(i);
			this.cells.a(i, (BinaryTableReader)null);
			if (cell != null) {
				cell.Dispose();
			}
		}
	}

	public virtual object Clone() {
		return new CellRow(this, true, this.worksheet);
	}

	public virtual object CloneWithWorkbook(Worksheet worksheet) {
		return new CellRow(this, true, worksheet);
	}

	public bool IsCellFilled(int index, int column) {
		// Checks index against 0..length-1 before the lookup and gives false for anything outside
		// that range.
		if (index < 0) {
			return false;
		}
		if (index >= this.length) {
			return false;
		}
		if (this.cells == null) {
			return false;
		}
		BinaryTableReader cell = this.cells.b(index);
		if (cell == null) {
			return false;
		}
		return cell.u(column);
	}

	public bool HasCell(int index) {
		if (this.cells == null) {
			return false;
		}
		// Unlike IsCellFilled, this bounds the index by the occupied range rather than by length.
		if (index < this.firstIndex) {
			return false;
		}
		if (index > this.lastIndex) {
			return false;
		}
		return !(this.cells.b(index) == null);
	}

	public void CopyFrom(CellRow source, DisplayOptions2 sourceOptions, DisplayOptions2 targetOptions, Dictionary<int, int> indexMap, Hashtable styleMap, IDictionary nameMap, IDictionary formatMap) {
		// Starts from a fresh list and the source's bounds. Each entry comes from the source
		// entry's b call with the two option sets and the four maps, and a source with no entries
		// leaves this row empty.
		this.firstIndex = source.firstIndex;
		this.lastIndex = source.lastIndex;
		this.cells = new ItemList2();
		if (source.firstIndex < 0) {
			return;
		}
		for (int i = this.firstIndex; i <= this.lastIndex; i++) {
			BinaryTableReader cell = source.cells.b(i);
			if (cell == null) {
				continue;
			}
			BinaryTableReader copy = cell.b(sourceOptions, targetOptions, indexMap, styleMap, nameMap, formatMap);
			SetCell(i, copy);
		}
	}

	public virtual BinaryTableReader CreateCell(int index, int column, SerializationContext mode) {
		// Every new entry gets the workbook's default style index; Long mode passes 8 to
		// SetPendingOffset and every other mode passes 4.
		BinaryTableReader cell = new BinaryTableReader(index, column, this.context.GetDefaultStyleIndex());
		cell.SetContext(mode);
		switch (mode) {
			case SerializationContext.Long:
				cell.SetPendingOffset(8, this.PrimaryMetrics.ai());
				return cell;
			default:
				cell.SetPendingOffset(4, this.PrimaryMetrics.ai());
				return cell;
		}
	}

	public void Dispose() {
		// Repeat calls return at once. Afterwards the bounds are -1 and cells is null, so the
		// methods that check those do nothing.
		if (this.disposed) {
			return;
		}
		if (this.firstIndex >= 0) {
			for (int i = this.firstIndex; i <= this.lastIndex; i++) {
				BinaryTableReader cell = this.cells.b(i);
				if (cell != null) {
					cell.Dispose();
				}
			}
		}
		this.firstIndex = -1;
		this.lastIndex = -1;
		this.length = -1;
		this.cells = null;
		this.disposed = true;
		this.context = null;
		if (this.pendingEntries != null) {
			this.pendingEntries.Clear();
			this.pendingEntries = null;
		}
		GC.SuppressFinalize(this);
	}

	public void RemoveCell(int index) {
		this.cells.EnsureCapacity(index);
	}

	public bool LoadFromStream(LayoutInfo layout, RecordReader reader, bool append, DisplayOptions2 options, Worksheet sheet) {
		// A null layout gives false without touching the stream.
		if (layout == null) {
			return false;
		}
		if (reader == null) {
			throw new ArgumentNullException(Module.Decode("", 4));
		}
		Stream stream = reader.Stream();
		long startPosition = stream.Position;
		_ = reader.Reader();
		BinaryAccessor decoder = reader.Decoder();
		byte[] buffer = reader.Buffer();
		WordArrayRecord block = (WordArrayRecord)RecordFactory2.Create(RecordKind2.b7);
		bool ok = true;
		int[] offsets = layout.h();
		int count = offsets.Length;
		// Stops at the first failure. Each offset must hold a 4-byte prefix of kind (16-bit at 0)
		// and size (16-bit at 2), with kind 215 and a size that fits the buffer after the prefix.
		for (int i = 0; i < count && ok; i++) {
			int offset = offsets[i];
			stream.Position = (long)offset;
			stream.Read(buffer, 0, 4);
			int kind = BitConverter.ToInt16(buffer, 0);
			// ToInt16 is signed, so a size above 32767 comes out negative and is rejected by the
			// check below.
			int size = BitConverter.ToInt16(buffer, 2);
			if (kind != 215) {
				ok = false;
				break;
			}
			if (size < 0 || size > buffer.Length - 4) {
				ok = false;
				break;
			}
			stream.Read(buffer, 4, size);
			block.y(size);
			// The block is parsed here, before ReadBlock runs, because ReadBlock reuses the same
			// buffer for headers and cell data.
			block.Read(decoder, 4, size, SerializationContext.Default2);
			((RecordBase2)block).a((long)offset);
			ok = ReadBlock(block, reader, append, options, sheet);
		}
		// Any failure rewinds the stream and clears every stored entry, including those added by
		// blocks that had already succeeded.
		if (!ok) {
			stream.Position = startPosition;
			ClearCells();
		}
		return ok;
	}

	private int ReadHeaderRecord(Header header, Stream stream, byte[] buffer, BinaryAccessor decoder) {
		// Reads the 4-byte prefix and the first 16 body bytes in one call, then the rest of the
		// body at offset 20 when size exceeds 16. Example: size 24 reads 8 more bytes into 20..27.
		// Returns the body size, or -1 for a kind other than 520 or a size that does not fit the
		// buffer.
		stream.Read(buffer, 0, 20);
		int kind = BitConverter.ToInt16(buffer, 0);
		int size = BitConverter.ToInt16(buffer, 2);
		if (kind != 520) {
			return -1;
		}
		if (size < 0 || size > buffer.Length - 4) {
			return -1;
		}
		if (16 < size) {
			stream.Read(buffer, 20, size - 16);
		}
		header.a(decoder, 4, size, SerializationContext.Default2);
		return size;
	}

	public ArrayList CollectEntries(IDictionary map) {
		ArrayList result = new ArrayList();
		// Returns an empty list, never null, when map is null or empty or the row has been
		// disposed.
		if (map == null) {
			return result;
		}
		if (map.Count == 0) {
			return result;
		}
		if (this.cells == null) {
			return result;
		}
		for (int i = this.firstIndex; i <= this.lastIndex; i++) {
			BinaryTableReader cell = this.cells.b(i);
			if (cell != null) {
				cell.CollectEntries(map, result);
			}
		}
		return result;
	}

	public ArrayList CollectRange(CellRange range, byte flag, bool matchAll, bool firstOnly, Document2 document) {
		if (range == null) {
			throw new ArgumentNullException(Module.Decode("", 2));
		}
		ArrayList result = new ArrayList();
		// The range's 1-based bounds become 0-based: columns run from FirstColumn()-1 to
		// GetColumnEnd()-1, and rows from FirstRow()-1 to GetRowStart()-1.
		int firstColumn = range.FirstColumn() - 1;
		int lastColumn = range.GetColumnEnd() - 1;
		if (this.cells == null) {
			return result;
		}
		int last = range.GetRowStart() - 1;
		for (int i = range.FirstRow() - 1; i <= last; i++) {
			BinaryTableReader cell = this.cells.b(i);
			if (cell != null) {
				result.AddRange((ICollection)cell.FindEntries(firstColumn, lastColumn, flag, matchAll, firstOnly, document));
			}
		}
		return result;
	}

	public ArrayList CollectNumericRange(CellRange range, double value, EntryFlags flags, bool firstOnly, Document2 document) {
		if (range == null) {
			throw new ArgumentNullException(Module.Decode("", 10));
		}
		// At least one of flags d and e is required, or an ArgumentException is thrown.
		bool matchValues = (flags & EntryFlags.d) != 0;
		bool matchFormulas = (flags & EntryFlags.e) != 0;
		if (!matchValues && !matchFormulas) {
			throw new ArgumentException(Module.Decode("", 10), Module.Decode("", 10));
		}
		ArrayList result = new ArrayList();
		int firstColumn = range.FirstColumn() - 1;
		int lastColumn = range.GetColumnEnd() - 1;
		if (this.cells == null) {
			return result;
		}
		int last = range.GetRowStart() - 1;
		for (int i = range.FirstRow() - 1; i <= last; i++) {
			BinaryTableReader cell = this.cells.b(i);
			if (cell == null) {
				continue;
			}
			result.AddRange((ICollection)cell.FindRanges(firstColumn, lastColumn, value, flags, firstOnly, document));
			// With firstOnly, the scan stops after the first row that yields anything.
			if (firstOnly && result.Count > 0) {
				return result;
			}
		}
		return result;
	}

	public ArrayList CollectNamedRange(CellRange range, string name, EntryFlags flags, bool firstOnly, Document2 document) {
		if (range == null) {
			throw new ArgumentNullException(Module.Decode("", 0));
		}
		// A null or empty name returns null, not an empty list.
		if (name == null) {
			return null;
		}
		if (name.Length == 0) {
			return null;
		}
		bool isKnown = ExcelReferenceParser.e().Contains(name);
		bool matchF = (flags & EntryFlags.f) == EntryFlags.f;
		bool matchA = (flags & EntryFlags.a) == EntryFlags.a;
		bool matchB = (flags & EntryFlags.b) == EntryFlags.b;
		bool matchC = (flags & EntryFlags.c) == EntryFlags.c;
		if (!matchF && !matchB && !matchA && !matchC) {
			throw new ArgumentException(Module.Decode("", 0), Module.Decode("", 0));
		}
		int code = 0;
		// Flag a counts only when name is a key of ExcelReferenceParser.e(), and then code takes
		// that key's value; the local matchA does not change the flags handed to FindByName.
		matchA = matchA ? isKnown : false;
		ArrayList result = new ArrayList();
		if (matchA) {
			code = (int)ExcelReferenceParser.e()[name];
		}
		int firstColumn = range.FirstColumn() - 1;
		int lastColumn = range.GetColumnEnd() - 1;
		if (this.cells == null) {
			return result;
		}
		int last = range.GetRowStart() - 1;
		for (int i = range.FirstRow() - 1; i <= last; i++) {
			BinaryTableReader cell = this.cells.b(i);
			if (cell != null) {
				result.AddRange((ICollection)cell.FindByName(firstColumn, lastColumn, name, flags, code, firstOnly, document));
			}
		}
		return result;
	}

	public StoredRecord ResolveReference(CellAddress reference) {
		if (reference == null) {
			throw new ArgumentNullException(Module.Decode("", 1));
		}
		// Resolves only Merged references whose token list is exactly one CellRecord3. Its Row is
		// used as the index as is, without the 1-based adjustment, and its Column goes to GetItem;
		// any other shape gives null.
		if (reference.ek() != RecordKind2.Merged) {
			return null;
		}
		CellBuffer buffer = (CellBuffer)reference;
		FormulaToken[] tokens = buffer.j();
		if (tokens == null) {
			return null;
		}
		if (tokens.Length != 1) {
			return null;
		}
		CellRecord3 target = tokens[0] as CellRecord3;
		if (target == null) {
			return null;
		}
		int row = target.Row;
		int column = target.Column;
		BinaryTableReader cell = Cells.b(row);
		if (cell == null) {
			return null;
		}
		return cell.GetItem(column);
	}

	public int GetIntValue(int row, int column) {
		// Each getter of this kind treats row and column as 1-based and returns a default when no
		// entry exists: 0, null, NaN or ExportState.a.
		BinaryTableReader cell = this.cells.b(row - 1);
		if (cell != null) {
			return cell.ReadFlags(column - 1);
		}
		return 0;
	}

	public Worksheet.ExportState GetValueKind(int row, int column, bool strict) {
		BinaryTableReader cell = Cells.b(row - 1);
		if (cell != null) {
			return cell.Classify(column - 1, strict);
		}
		return Worksheet.ExportState.a;
	}

	public string GetFormula(int row, int column) {
		BinaryTableReader cell = Cells.b(row - 1);
		if (cell != null) {
			return cell.ReadName(column - 1);
		}
		return null;
	}

	public int GetCellInt(int row, int column) {
		BinaryTableReader cell = this.cells.b(row - 1);
		if (cell != null) {
			return cell.ReadMode(column - 1);
		}
		return 0;
	}

	public string GetText(int row, int column) {
		BinaryTableReader cell = Cells.b(row - 1);
		if (cell != null) {
			return cell.ReadLabel(column - 1);
		}
		return null;
	}

	public double GetNumber(int row, int column) {
		BinaryTableReader cell = this.cells.b(row - 1);
		if (cell != null) {
			return cell.ReadDouble(column - 1);
		}
		return double.NaN;
	}

	public string GetDisplayText(int row, int column, DisplayOptions2 options) {
		BinaryTableReader cell = this.cells.b(row - 1);
		if (cell != null) {
			return cell.ReadStringAt(column - 1);
		}
		return null;
	}

	public FormulaToken[] GetTokens(int row, int column) {
		BinaryTableReader cell = this.cells.b(row - 1);
		if (cell != null) {
			return cell.ReadArray(column - 1);
		}
		return null;
	}

	public int MaxValueInRange(int first, int last) {
		// Entries whose GetRecordLimit() is 0 or less are skipped, and -1 means no entry qualified
		// or the row was disposed. The maximum is taken over GetExtraCount; the minimum below is
		// taken over GetBaseOffset.
		bool found = false;
		int result = int.MinValue;
		if (this.cells == null) {
			return -1;
		}
		for (int i = first; i <= last; i++) {
			BinaryTableReader cell = this.cells.b(i);
			if (cell == null) {
				continue;
			}
			if (cell.GetRecordLimit() <= 0) {
				continue;
			}
			result = Math.Max(result, cell.GetExtraCount());
			found = true;
		}
		if (found) {
			return result;
		}
		return -1;
	}

	public int MinValueInRange(int first, int last) {
		bool found = false;
		int result = int.MaxValue;
		if (this.cells == null) {
			return -1;
		}
		for (int i = first; i <= last; i++) {
			BinaryTableReader cell = this.cells.b(i);
			if (cell == null) {
				continue;
			}
			if (cell.GetRecordLimit() <= 0) {
				continue;
			}
			result = Math.Min(result, cell.GetBaseOffset());
			found = true;
		}
		if (found) {
			return result;
		}
		return -1;
	}

	public double GetDouble(int row, int column) {
		BinaryTableReader cell = this.cells.b(row - 1);
		if (cell != null) {
			return cell.ReadNumber(column - 1);
		}
		return double.NaN;
	}

	public BinaryTableReader GetOrCreateCell(int index, int column, bool create, SerializationContext mode) {
		// Creates an entry only when create is true. A new entry also widens the bounds and passes
		// index+1 to the worksheet's SetMinimumRow, so index 4 gives 5.
		BinaryTableReader cell = Cells.b(index);
		if (cell == null && create) {
			this.cells.a(index, cell = CreateCell(index, column, mode));
			ExpandRange(index);
			this.worksheet.SetMinimumRow(index + 1);
		}
		// An existing entry without a buffer gets one attached only when create is true.
		if (cell != null && create && cell.GetBuffer() == null) {
			cell.a(this.context.fd());
		}
		// The mode is applied to every entry returned, so the latest caller's mode replaces the
		// one the entry was created with.
		if (cell != null) {
			cell.SetContext(mode);
		}
		return cell;
	}

	public string GetString(int row, int column, DisplayOptions2 options) {
		BinaryTableReader cell = this.cells.b(row - 1);
		if (cell != null) {
			return cell.ReadString(column - 1, options);
		}
		return null;
	}

	public bool TestFlag(int index, int column) {
		// Unlike IsCellSet, index here is 0-based.
		BinaryTableReader cell = Cells.b(index);
		return cell != null && cell.IsValidEntry(column);
	}

	public bool IsCellSet(int row, int column) {
		BinaryTableReader cell = Cells.b(row - 1);
		if (cell != null) {
			return cell.IsLeaf(column - 1);
		}
		return false;
	}

	public void InsertCells(int index, int count) {
		// Does nothing when index lies past lastIndex, which includes an empty row. Example: with
		// lastIndex 9, inserting 2 at 4 first asks for capacity 12, moves the 6 slots 4..9 and
		// makes lastIndex 11; firstIndex is left alone.
		if (index > this.lastIndex) {
			return;
		}
		this.RemoveCell(this.lastIndex + count + 1);
		this.cells.InsertGap(index, count, this.lastIndex - index + 1);
		this.lastIndex += count;
	}

	public void ReadFlags(bool[] flags) {
		for (int i = this.firstIndex; i <= this.lastIndex; i++) {
			BinaryTableReader cell = this.cells.b(i);
			if (cell != null) {
				cell.WriteBooleans(flags);
			}
		}
	}

	private bool ReadBlock(WordArrayRecord block, RecordReader reader, bool append, DisplayOptions2 options, Worksheet sheet) {
		if (block == null) {
			throw new ArgumentNullException(Module.Decode("", 13));
		}
		if (reader == null) {
			throw new ArgumentNullException(Module.Decode("", 13));
		}
		Header header = (Header)RecordFactory2.Create(RecordKind2.e0);
		ushort[] sizes = block.GetWords();
		int count = sizes.Length;
		if (count == 0) {
			return true;
		}
		// Headers lie one after another from headerPosition, and their data regions one after
		// another from dataPosition; sizes[0] plus 20 separates the two starting points.
		long headerPosition = block.a3() - block.GetTag();
		byte[] buffer = reader.Buffer();
		BinaryAccessor decoder = reader.Decoder();
		Stream stream = reader.Stream();
		long dataPosition = headerPosition + sizes[0] + 16L + 4L;
		int size = 0;
		// Each pass reads one header, moves headerPosition past its 4-byte prefix and body, lets
		// the sheet take the header, then reads sizes[i] bytes of data. Example: with three words,
		// two passes run here and the third header is handled after the loop.
		for (int i = 1; i < count; i++) {
			stream.Position = headerPosition;
			int headerSize = ReadHeaderRecord(header, stream, buffer, decoder);
			if (headerSize < 0) {
				return false;
			}
			headerPosition += headerSize + 4;
			sheet.WriteRows(header, append);
			stream.Position = dataPosition;
			size = sizes[i];
			dataPosition += size;
			ReadCellData(header, stream, size, buffer, options);
		}
		// The last header has no size word. Its data length is a3() minus the position where the
		// previous data read stopped, or minus headerPosition+20 when there was only one word.
		long end = count > 1 ? stream.Position : headerPosition + 16L + 4L;
		size = (int)(block.a3() - end);
		stream.Position = headerPosition;
		// Here a header size of 0 also counts as failure, unlike in the loop.
		bool ok = ReadHeaderRecord(header, stream, buffer, decoder) > 0;
		if (!ok) {
			return ok;
		}
		sheet.WriteRows(header, append);
		stream.Position = dataPosition;
		ReadCellData(header, stream, size, buffer, options);
		return ok;
	}

	private void ReadCellData(Header header, Stream stream, int size, byte[] buffer, DisplayOptions2 options) {
		// A non-positive size adds nothing and creates no entry.
		if (size <= 0) {
			return;
		}
		BinaryTableReader cell = GetOrCreateCell((int)header.q(), 0, true, SerializationContext.Default2);
		cell.LoadHeader(header, this.SecondaryMetrics.f());
		int chunk = buffer.Length;
		// Data is fed to the entry in buffer-sized chunks; with a 4096-byte buffer, 10000 bytes
		// arrive as 4096, 4096 and 1808.
		while (size > 0) {
			int read = Math.Min(size, chunk);
			stream.Read(buffer, 0, read);
			cell.a(read, buffer, this.SecondaryMetrics.ai());
			size -= read;
		}
		// May create pendingEntries through the ref, for ApplyEntries to use later.
		cell.CollectRecords(options, ref this.pendingEntries);
	}

	public void ShiftColumns(int column) {
		if (this.cells == null) {
			return;
		}
		int metrics = this.context.h7().ai();
		for (int i = this.firstIndex; i <= this.lastIndex; i++) {
			BinaryTableReader cell = this.cells.b(i);
			if (cell != null) {
				cell.ApplyClipRange(column, column + 1, metrics);
			}
		}
	}

	public void TruncateAt(int index) {
		if (this.cells == null) {
			return;
		}
		// SetCell widens the bounds to index first, so the two scans start from a range that
		// includes it and then shrink it to the outermost remaining entries. Example: with entries
		// at 2, 5 and 8, truncating 2 gives 5..8; removing the only entry resets both bounds to
		// -1.
		BinaryTableReader cell = this.cells.b(index);
		if (cell != null) {
			cell.Dispose();
		}
		SetCell(index, (BinaryTableReader)null);
		bool found = false;
		for (int i = this.firstIndex; i <= this.lastIndex; i++) {
			if (this.cells.b(i) != null) {
				found = true;
				this.firstIndex = i;
				break;
			}
		}
		for (int i = this.lastIndex; i >= this.firstIndex; i--) {
			if (this.cells.b(i) != null) {
				found = true;
				this.lastIndex = i;
				break;
			}
		}
		if (!found) {
			this.firstIndex = -1;
			this.lastIndex = -1;
		}
	}

	public void ApplyEntries(Document2 document) {
		// The count is taken before the loop, and the list is dropped afterwards so each entry is
		// applied only once.
		int count = PendingCount;
		for (int i = 0; i < count; i++) {
			RecordBlock2 entry = (RecordBlock2)PendingEntries[i];
			ApplyEntry(document, entry);
		}
		this.pendingEntries = null;
	}

	public void ApplyEntry(Document2 document, RecordBlock2 entry) {
		// Applies the entry to indexes from Top() through Height(), inclusive.
		int first = entry.Top();
		int last = entry.Height();
		for (int i = first; i <= last; i++) {
			BinaryTableReader cell = this.cells.b(i);
			if (cell != null) {
				cell.BuildRecords(document, entry);
			}
		}
	}

	public void SetNumber(int row, int column, double value, CellNote note) {
		// There is no null check, so the entry at row-1 must already exist.
		BinaryTableReader cell = this.cells.b(row - 1);
		cell.WriteNumericRecord(column - 1, value, note, this.SecondaryMetrics.ai());
	}

	public void SetCell(int index, BinaryTableReader cell) {
		// Stores the entry without disposing one already there, and always widens the bounds, even
		// for null.
		Cells.a(index, cell);
		ExpandRange(index);
	}

	public void ApplyDefinitions(IDictionary map) {
		if (this.cells == null) {
			return;
		}
		if (this.firstIndex < 0) {
			return;
		}
		for (int i = this.firstIndex; i <= this.lastIndex; i++) {
			BinaryTableReader cell = this.cells.b(i);
			if (cell != null) {
				cell.ApplyRelocations(map, this.SecondaryMetrics.ai());
			}
		}
	}

	public void ApplyStyle(int style) {
		if (this.cells == null) {
			return;
		}
		if (this.firstIndex < 0) {
			return;
		}
		// The default style index is passed to every entry together with style.
		int offset = this.context.GetDefaultStyleIndex();
		for (int i = this.firstIndex; i <= this.lastIndex; i++) {
			BinaryTableReader cell = this.cells.b(i);
			if (cell != null) {
				cell.EmitEntry(style, offset);
			}
		}
	}

	public void CopyValues(int[] indexes) {
		if (this.cells == null) {
			return;
		}
		if (this.firstIndex < 0) {
			return;
		}
		for (int i = this.firstIndex; i <= this.lastIndex; i++) {
			BinaryTableReader cell = this.cells.b(i);
			if (cell != null) {
				cell.ApplyIndexedRelocations(indexes, this.SecondaryMetrics.ai());
			}
		}
	}

	public void ApplyRegion(int first, int count, Rectangle source, int mode, Rectangle target) {
		if (this.firstIndex < 0) {
			return;
		}
		if (this.cells == null) {
			return;
		}
		int metrics = this.SecondaryMetrics.ai();
		for (int i = this.firstIndex; i <= this.lastIndex; i++) {
			BinaryTableReader cell = this.cells.b(i);
			if (cell != null) {
				cell.WriteRecordWithBounds(first, count, source, mode, target, metrics, this.context);
			}
		}
	}

	internal void ApplyMap(IDictionary map) {
		if (this.cells == null) {
			return;
		}
		for (int i = this.firstIndex; i <= this.lastIndex; i++) {
			BinaryTableReader cell = this.cells.b(i);
			if (cell != null) {
				cell.WriteDictionary(map);
			}
		}
	}

	public void ApplyToContext(Document2 document, IDictionary map) {
		if (map == null) {
			throw new ArgumentNullException(Module.Decode("", 7));
		}
		if (this.firstIndex < 0) {
			return;
		}
		int metrics = this.SecondaryMetrics.ai();
		for (int i = this.firstIndex; i <= this.lastIndex; i++) {
			BinaryTableReader cell = this.cells.b(i);
			if (cell != null) {
				cell.EncodeBody(document, map, metrics);
			}
		}
	}

	public void ApplyIndexList(Document2 document, int[] indexes) {
		if (indexes == null) {
			throw new ArgumentNullException(Module.Decode("", 10));
		}
		if (this.firstIndex < 0) {
			return;
		}
		int metrics = this.SecondaryMetrics.ai();
		for (int i = this.firstIndex; i <= this.lastIndex; i++) {
			BinaryTableReader cell = this.cells.b(i);
			if (cell != null) {
				cell.WriteChildren(document, indexes, metrics);
			}
		}
	}

	public void ApplyIndices(int[] indexes) {
		for (int i = this.firstIndex; i <= this.lastIndex; i++) {
			BinaryTableReader cell = this.cells.b(i);
			if (cell != null) {
				cell.WriteIntArray(indexes);
			}
		}
	}

	public void ApplyList(ArrayList list) {
		if (list == null) {
			throw new ArgumentNullException(Module.Decode("", 18));
		}
		if (this.firstIndex < 0) {
			return;
		}
		for (int i = this.firstIndex; i <= this.lastIndex; i++) {
			BinaryTableReader cell = this.cells.b(i);
			if (cell != null) {
				cell.ApplyFixups(list);
			}
		}
	}

	public OwnerContext PrimaryMetrics {
		get { return this.context.h9(); }
	}

	public OwnerContext SecondaryMetrics {
		[DebuggerStepThrough]
		get { return this.context.h7(); }
	}

	public int FirstIndex {
		get { return this.firstIndex; }
	}

	public object this[int row, int column] {
		get {
			if (row >= this.length) {
				return null;
			}
			if (row < 0) {
				return null;
			}
			BinaryTableReader cell = Cells.b(row);
			if (cell == null) {
				return null;
			}
			return cell.CreateNode(column, this.SecondaryMetrics.ai());
		}
		set {
			// Rows outside 0..length-1 throw. A null value never creates an entry, so assigning
			// null to an empty slot does nothing, and any non-null value must be a CellAddress or
			// the cast throws.
			if (row >= this.length || row < 0) {
				throw new ArgumentOutOfRangeException(Module.Decode("", 1));
			}
			BinaryTableReader cell = GetOrCreateCell(row, this.worksheet.GetCurrentIndex(), !(value == null), this.context.GetFormat());
			if (cell != null) {
				cell.b(column, (CellAddress)value, this.SecondaryMetrics.ai());
			}
		}
	}

	public int LastIndex {
		get { return this.lastIndex; }
	}

	public int Length {
		get { return this.length; }
		set {
			// Shrinking clamps the bounds. Example: lastIndex 8 with a new length 5 gives
			// lastIndex 5, while -1 bounds stay -1.
			this.length = value;
			this.cells.SetCapacity(value);
			this.lastIndex = Math.Min(this.lastIndex, value);
			this.firstIndex = Math.Min(this.firstIndex, value);
		}
	}

	public ItemList2 Cells {
		get { return this.cells; }
	}

	/// <summary>
	/// Unlike PendingEntries, this never creates the list.
	/// </summary>
	private int PendingCount {
		get {
			if (this.pendingEntries == null) {
				return 0;
			}
			return this.pendingEntries.Count;
		}
	}

	public ArrayList PendingEntries {
		get {
			if (this.pendingEntries == null) {
				this.pendingEntries = new ArrayList();
			}
			return this.pendingEntries;
		}
	}

	public Document2 Context {
		get { return this.context; }
	}
}

/*
 * Turns a barcode object's text into an ECC200 Data Matrix module pattern and yields it as lines
 * of '0' and '1' characters. The constructor runs the whole pipeline once. It chooses ASCII or
 * full encoding, encodes to codewords and pads them to the smallest fitting square symbol's
 * capacity. It then adds Reed-Solomon error codewords, interleaved across blocks in larger
 * symbols, and places the codeword bits diagonally into a row-per-BitMatrix grid. Placement stores
 * the grid size and symbol index in fields that GetEnumerator later reads to wrap each data region
 * in border modules, with SymbolTable supplying per-symbol sizes and CodewordEncoder the encoders
 * and GF(256) tables.
 */
using System;
using Systems = System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Valrozo.Barcodes;

/// <summary>
/// All work happens in the constructor, so an instance is fixed to one text and enumerating it only
/// renders the stored grid.
/// </summary>
internal class DataMatrixBitStream : IEnumerable<char>
{
	/// <summary>
	/// Data Matrix 编码模式。
	/// </summary>
	private DataMatrixEncodingMode encodingMode;

	/// <summary>
	/// Set by PlaceModules: the data-area columns and rows, excluding region borders, and the
	/// SymbolTable row that was chosen.
	/// </summary>
	private int columnCount;
	private int rowCount;
	private int symbolIndex;

	/// <summary>
	/// One BitMatrix per data row, read as modules[row].GetBit(column); a true bit is emitted as
	/// '1'.
	/// </summary>
	private BitMatrix[] modules;

	/// <summary>
	/// Shape code matched against SymbolTable column 0; rows coded 1 have equal region width and
	/// height, so only square symbols are chosen.
	/// </summary>
	private readonly int shape = OneIndex;

	public DataMatrixBitStream(BarcodeObject barcodeObject)
	{
		DataMatrixBarcode dataMatrixBarcode = new DataMatrixBarcode(barcodeObject);
		// The barcode's mode is only a request; Initialize may widen ASCII to Full.
		this.encodingMode = dataMatrixBarcode.EncodingMode;
		this.Initialize(dataMatrixBarcode.Code);
	}

	private void Initialize(string text)
	{
		this.encodingMode = DataMatrixBitStream.SelectEncodingMode(text, this.encodingMode);
		StringBuilder stringBuilder = DataMatrixBitStream.EncodeData(text, this.shape, this.encodingMode);
		// The padded length equals the chosen symbol's capacity, so this lookup lands on the same
		// row EncodeData picked.
		int index = CodewordEncoder.FindVersionIndex(stringBuilder.Length, this.shape);
		StringBuilder stringBuilder2 = DataMatrixBitStream.AddErrorCorrection(stringBuilder, index);
		this.PlaceModules(stringBuilder2, index);
	}

	public IEnumerator<char> GetEnumerator()
	{
		// Despite the names, regionWidth counts rows per region (column 4) and regionHeight counts
		// columns per region (column 3), matching how PlaceModules sized the grid.
		int regionWidth = SymbolTable.SymbolSizes[this.symbolIndex, 4];
		int regionHeight = SymbolTable.SymbolSizes[this.symbolIndex, 3];
		// Each region across adds a solid left column and an alternating right column: an 8×8
		// single-region symbol gives 8 + 1*2 = 10.
		int totalWidth = this.columnCount + (int)CodewordEncoder.ColumnCounts[SymbolTable.SymbolSizes[this.symbolIndex, 5]] * 2;

		for (int row = 0; row < this.rowCount; row++)
		{
			// Before the first row of each region band comes a full-width line alternating 1,0,
			// starting with 1.
			if (row % regionWidth == 0)
			{
				for (int region = 0; region < totalWidth; region++)
				{
					yield return region % 2 == 0 ? '1' : '0';
				}
				yield return '\n';
			}

			for (int column = 0; column < this.columnCount; column++)
			{
				// A solid '1' opens the left border of each region.
				if (column % regionHeight == 0)
				{
					yield return '1';
				}
				yield return this.modules[row].GetBit(column) ? '1' : '0';
				if (column % regionHeight == regionHeight - 1)
				{
					// The right border of a region alternates with the data row's parity, with
					// even rows giving '1'.
					yield return row % 2 == 0 ? '1' : '0';
				}
			}
			yield return '\n';

			// After a band's last row, a solid line of '1's closes it, so an 8×8 symbol yields 10
			// lines of 10 characters, each ended by '\n'.
			if (row % regionWidth == regionWidth - 1)
			{
				for (int segment = 0; segment < totalWidth; segment++)
				{
					yield return '1';
				}
				yield return '\n';
			}
		}
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return this.GetEnumerator();
	}

	/// <summary>
	/// 根据输入的文本，根据文本自动选择最佳的编码方式。
	/// </summary>
	/// <param name="text"></param>
	/// <param name="mode"></param>
	/// <returns></returns>
	private static DataMatrixEncodingMode SelectEncodingMode(string text, DataMatrixEncodingMode mode)
	{
		// Full is kept as requested, while ASCII is overridden by any char above 127; empty text
		// yields ASCII.
		if (DataMatrixEncodingMode.Full == mode)
		{
			return mode;
		}

		// CHECK ALL CHARAS ARE ASCII MODE ENCODABLE (chars between 0 - 127)
		for (int index = 0; index < text.Length; index++)
		{
			if (text[index] > '\u007f')
			{
				return DataMatrixEncodingMode.Full;
			}
		}
		return DataMatrixEncodingMode.ASCII;
	}

	private static StringBuilder EncodeData(string text, int shape, DataMatrixEncodingMode mode)
	{
		StringBuilder stringBuilder = CodewordEncoder.EncodeSegment(text, mode, shape);
		// If the codewords exceed the largest square capacity, index is -1 and the next table
		// access throws IndexOutOfRangeException.
		int index = CodewordEncoder.FindVersionIndex(stringBuilder.Length, shape);
		int capacity = SymbolTable.SymbolSizes[index, 1];
		// The first pad character is a plain 129.
		if (stringBuilder.Length < capacity)
		{
			stringBuilder.Append('\u0081');
			while (stringBuilder.Length < capacity)
			{
				// Later pads are randomized by their 1-based position. With 3 data codewords and
				// capacity 5, position 4 holds plain 129, and position 5 gets 129 + (149*5 % 253 +
				// 1) = 369, reduced to 115.
				stringBuilder.Append(DataMatrixBitStream.Randomize253('\u0081', stringBuilder.Length + 1));
			}
		}
		return stringBuilder;
	}

	private static bool IsLargestSymbol(int index)
	{
		// 29 is the last SymbolTable row, whose block layout is irregular.
		return index == 29;
	}

	/// <summary>
	/// 根据编码后的成块数组，补齐空白 ECC 数据，计算每个数据块的纠错码，然后将所有数据块拼合成一个整体。返回最终用于生成条码的编码字符串。
	/// </summary>
	/// <param name="data">编码后的数据字符串。</param>
	/// <param name="index">数据区域大小参数索引。</param>
	/// <returns>最终用于生成条码的原始数据流。</returns>
	private static StringBuilder AddErrorCorrection(StringBuilder data, int index)
	{
		// Sized to the symbol's data capacity plus its total error codewords.
		StringBuilder result = new StringBuilder(SymbolTable.SymbolSizes[index, 1] + SymbolTable.SymbolSizes[index, 2]);
		result.Append(data);
		int blockCount = DataMatrixBitStream.BlockCount(index);
		if (blockCount == 1)
		{
			// With a single block, error codewords cover all the data and follow it directly.
			char[] errorCodewords = CodewordEncoder.ComputeErrorCodewords(data, SymbolTable.SymbolSizes[index, 2]);
			result.Append(errorCodewords);
			return result;
		}

		// Pads with '\0' up to the capacity requested above, so the interleaved error codewords
		// can be written by index after the data.
		result.Length = result.Capacity;
		int[] array = new int[blockCount];
		int[] array2 = new int[blockCount];
		for (int block = 0; block < blockCount; block++)
		{
			array[block] = DataMatrixBitStream.BlockDataLength(index, block + 1);
			// Every block of a symbol uses the same error count, taken from column 7.
			array2[block] = SymbolTable.SymbolSizes[index, 7];
		}

		if (DataMatrixBitStream.IsLargestSymbol(index))
		{
			// For the largest symbol, each block is built as its data followed by its own error
			// codewords, and the blocks are then interleaved codeword by codeword into a new
			// builder.
			ArrayList arrayList = new ArrayList();
			for (int block = 0; block < blockCount; block++)
			{
				StringBuilder stringBuilder = new StringBuilder(array[block]);
				// De-interleaves: block b takes data codewords b, b+blockCount, b+2*blockCount and
				// so on; in the largest symbol blocks 0-7 get 156 and blocks 8-9 get 155 of the
				// 1558.
				for (int j = block; j < SymbolTable.SymbolSizes[index, 1]; j += blockCount)
				{
					stringBuilder.Append(data[j]);
				}
				char[] array4 = CodewordEncoder.ComputeErrorCodewords(stringBuilder, array2[block]);
				stringBuilder.Append(array4);
				arrayList.Add(stringBuilder);
			}

			StringBuilder stringBuilder2 = new StringBuilder();
			StringBuilder[] array5 = new StringBuilder[arrayList.Count];
			for (int k = 0; k < array5.Length; k++)
			{
				array5[k] = (StringBuilder)arrayList[k];
			}
			// Block 0 is a longest block (156+62 = 218); the length check drops the 217-codeword
			// blocks 8 and 9 in the last round, giving 2178 codewords in all.
			int num2 = array5[0].Length;
			for (int l = 0; l < num2; l++)
			{
				for (int m = 0; m < blockCount; m++)
				{
					if (l < array5[m].Length)
					{
						stringBuilder2.Append(array5[m][l]);
					}
				}
			}
			return stringBuilder2;
		}

		// For other multi-block symbols the data keeps its interleaved order, and error codeword k
		// of block b goes to capacity + b + k*blockCount. For index 20 (204 data, 2 blocks of 42),
		// block 1's codewords go to 205, 207 and so on up to 287.
		for (int block = 0; block < blockCount; block++)
		{
			StringBuilder blockData = new StringBuilder(array[block]);
			for (int j = block; j < SymbolTable.SymbolSizes[index, 1]; j += blockCount)
			{
				blockData.Append(data[j]);
			}
			char[] errorCodewords = CodewordEncoder.ComputeErrorCodewords(blockData, array2[block]);
			int next = 0;
			for (int position = block; position < array2[block] * blockCount; position += blockCount)
			{
				result[SymbolTable.SymbolSizes[index, 1] + position] = errorCodewords[next++];
			}
		}
		return result;
	}

	/// <summary>
	/// 将最终的码字流按 ECC200 排列规则放置到二维点阵数据结构（this.modules）中。
	/// </summary>
	/// <param name="data">带纠错码的码字流。</param>
	/// <param name="index">数据区域大小参数索引。</param>
	private void PlaceModules(StringBuilder data, int index)
	{
		// Data-area width is region columns times regions across: index 15 gives 14 * 2 = 28; the
		// height is worked out the same way from rows.
		int m = SymbolTable.SymbolSizes[index, 3] * (int)CodewordEncoder.ColumnCounts[SymbolTable.SymbolSizes[index, 5]]; // Matrix 宽度。
		int n = SymbolTable.SymbolSizes[index, 4] * (int)CodewordEncoder.RowCounts[SymbolTable.SymbolSizes[index, 5]]; // Matrix 高度。
		this.modules = new BitMatrix[n];
		// Marks which modules have been assigned; the sweeps skip used anchors and the final
		// corner check reads it.
		BitMatrix[] array = new BitMatrix[n];
		for (int k = 0; k < this.modules.Length; k++)
		{
			this.modules[k] = new BitMatrix(m);
			array[k] = new BitMatrix(m);
		}
		this.PlaceCodewords(data, array, m, n);
		// These fields are set only after placement, and GetEnumerator depends on all three.
		this.columnCount = m;
		this.rowCount = n;
		this.symbolIndex = index;
	}

	private void PlaceCodewords(StringBuilder data, BitMatrix[] used, int columns, int rows)
	{
		// Walks the grid in diagonal sweeps from row 4, column 0, placing codewords in order as
		// 8-module shapes anchored at (row, column); the corner cases insert special shapes when
		// the sweep reaches certain edge positions for this grid size.
		int codeword = 0;
		int row = 4;
		int column = 0;
		do
		{
			// Corner shape 1 is triggered when the sweep starts just below the grid at column 0.
			if (row == rows && column == 0)
			{
				PlaceBit(rows - 1, 0, codeword, 1, rows, columns, this.modules, used, data);
				PlaceBit(rows - 1, 1, codeword, 2, rows, columns, this.modules, used, data);
				PlaceBit(rows - 1, 2, codeword, 3, rows, columns, this.modules, used, data);
				PlaceBit(0, columns - 2, codeword, 4, rows, columns, this.modules, used, data);
				PlaceBit(0, columns - 1, codeword, 5, rows, columns, this.modules, used, data);
				PlaceBit(1, columns - 1, codeword, 6, rows, columns, this.modules, used, data);
				PlaceBit(2, columns - 1, codeword, 7, rows, columns, this.modules, used, data);
				PlaceBit(3, columns - 1, codeword, 8, rows, columns, this.modules, used, data);
				++codeword;
			}
			// Corner shape 2 is for widths not divisible by 4; shape 3 below needs columns % 8 ==
			// 4, which is divisible by 4, so at most one of the two runs.
			if (row == rows - 2 && column == 0 && columns % 4 != 0)
			{
				PlaceBit(rows - 3, 0, codeword, 1, rows, columns, this.modules, used, data);
				PlaceBit(rows - 2, 0, codeword, 2, rows, columns, this.modules, used, data);
				PlaceBit(rows - 1, 0, codeword, 3, rows, columns, this.modules, used, data);
				PlaceBit(0, columns - 4, codeword, 4, rows, columns, this.modules, used, data);
				PlaceBit(0, columns - 3, codeword, 5, rows, columns, this.modules, used, data);
				PlaceBit(0, columns - 2, codeword, 6, rows, columns, this.modules, used, data);
				PlaceBit(0, columns - 1, codeword, 7, rows, columns, this.modules, used, data);
				PlaceBit(1, columns - 1, codeword, 8, rows, columns, this.modules, used, data);
				++codeword;
			}
			if (row == rows - 2 && column == 0 && columns % 8 == 4)
			{
				PlaceBit(rows - 3, 0, codeword, 1, rows, columns, this.modules, used, data);
				PlaceBit(rows - 2, 0, codeword, 2, rows, columns, this.modules, used, data);
				PlaceBit(rows - 1, 0, codeword, 3, rows, columns, this.modules, used, data);
				PlaceBit(0, columns - 2, codeword, 4, rows, columns, this.modules, used, data);
				PlaceBit(0, columns - 1, codeword, 5, rows, columns, this.modules, used, data);
				PlaceBit(1, columns - 1, codeword, 6, rows, columns, this.modules, used, data);
				PlaceBit(2, columns - 1, codeword, 7, rows, columns, this.modules, used, data);
				PlaceBit(3, columns - 1, codeword, 8, rows, columns, this.modules, used, data);
				++codeword;
			}
			// Corner shape 4 is for widths divisible by 8 and is triggered four rows past the
			// bottom at column 2.
			if (row == rows + 4 && column == 2 && columns % 8 == 0)
			{
				PlaceBit(rows - 1, 0, codeword, 1, rows, columns, this.modules, used, data);
				PlaceBit(rows - 1, columns - 1, codeword, 2, rows, columns, this.modules, used, data);
				PlaceBit(0, columns - 3, codeword, 3, rows, columns, this.modules, used, data);
				PlaceBit(0, columns - 2, codeword, 4, rows, columns, this.modules, used, data);
				PlaceBit(0, columns - 1, codeword, 5, rows, columns, this.modules, used, data);
				PlaceBit(1, columns - 3, codeword, 6, rows, columns, this.modules, used, data);
				PlaceBit(1, columns - 2, codeword, 7, rows, columns, this.modules, used, data);
				PlaceBit(1, columns - 1, codeword, 8, rows, columns, this.modules, used, data);
				++codeword;
			}

			// Up-right sweep: a shape is placed wherever the anchor is inside the grid and unused,
			// moving two rows up and two columns right each step.
			do
			{
				if (row < rows && column >= 0 && !used[row].GetBit(column))
				{
					PlaceBit(row - 2, column - 2, codeword, 1, rows, columns, this.modules, used, data);
					PlaceBit(row - 2, column - 1, codeword, 2, rows, columns, this.modules, used, data);
					PlaceBit(row - 1, column - 2, codeword, 3, rows, columns, this.modules, used, data);
					PlaceBit(row - 1, column - 1, codeword, 4, rows, columns, this.modules, used, data);
					PlaceBit(row - 1, column, codeword, 5, rows, columns, this.modules, used, data);
					PlaceBit(row, column - 2, codeword, 6, rows, columns, this.modules, used, data);
					PlaceBit(row, column - 1, codeword, 7, rows, columns, this.modules, used, data);
					PlaceBit(row, column, codeword, 8, rows, columns, this.modules, used, data);
					++codeword;
				}
				row -= 2;
				column += 2;
			}
			while (row >= 0 && column < columns);
			// Steps from the end of one sweep to the start of the opposite one.
			row += 1;
			column += 3;

			// Down-left sweep: the same shape, moving two rows down and two columns left each
			// step.
			do
			{
				if (row >= 0 && column < columns && !used[row].GetBit(column))
				{
					PlaceBit(row - 2, column - 2, codeword, 1, rows, columns, this.modules, used, data);
					PlaceBit(row - 2, column - 1, codeword, 2, rows, columns, this.modules, used, data);
					PlaceBit(row - 1, column - 2, codeword, 3, rows, columns, this.modules, used, data);
					PlaceBit(row - 1, column - 1, codeword, 4, rows, columns, this.modules, used, data);
					PlaceBit(row - 1, column, codeword, 5, rows, columns, this.modules, used, data);
					PlaceBit(row, column - 2, codeword, 6, rows, columns, this.modules, used, data);
					PlaceBit(row, column - 1, codeword, 7, rows, columns, this.modules, used, data);
					PlaceBit(row, column, codeword, 8, rows, columns, this.modules, used, data);
					++codeword;
				}
				row += 2;
				column -= 2;
			}
			while (row < rows && column >= 0);
			row += 3;
			column += 1;
		}
		while (row < rows || column < columns);

		// If the bottom-right module was never reached, it and the module diagonally up-left of it
		// are both set to 1.
		if (!used[rows - 1].GetBit(columns - 1))
		{
			SetModule(columns - 1, rows - 1, true, this.modules, used);
			SetModule(columns - 2, rows - 2, true, this.modules, used);
		}
	}

	/// <summary>
	/// Shape bit 1 is the codeword's most significant bit (mask 1 &lt;&lt; 7) and bit 8 its least
	/// significant.
	/// </summary>
	private static void PlaceBit(int row, int column, int codeword, int bit, int numRows, int numCols, BitMatrix[] bMatrix, BitMatrix[] used, StringBuilder dataCodeWords)
	{
		// Negative coordinates wrap to the opposite edge with a shift. With 10 rows, row -1
		// becomes 9 and the column moves by 4 - (14 % 8) = -2; with 8 rows the shift is 0.
		if (row < 0)
		{
			row += numRows;
			column += 4 - ((numRows + 4) % 8);
		}
		if (column < 0)
		{
			column += numCols;
			row += 4 - ((numCols + 4) % 8);
		}
		// Data is read by codeword index, so it must hold at least as many codewords as the
		// placement visits.
		int value = dataCodeWords[codeword];
		value &= 1 << (8 - bit);

		SetModule(column, row, value != 0, bMatrix, used);
	}

	private static void SetModule(int column, int row, bool fact, BitMatrix[] bMatrix, BitMatrix[] used)
	{
		// Parameters run column first, but the matrix is indexed by row.
		bMatrix[row].SetBit(column, fact);
		used[row].SetBit(column, true);
	}

	/// <summary>
	/// 获取指定数据区域大小中指定交错数据块的数据码字数量。
	/// </summary>
	/// <param name="index">数据区域大小索引号。</param>
	/// <param name="block">数据块序号（从 1 开始）。</param>
	/// <returns>该数据块的数据码字数量。</returns>
	private static int BlockDataLength(int index, int block)
	{
		// The last row stores -1 as its block length, so it is computed here for 1-based blocks:
		// eight blocks of 156, then two of 155, so 8*156 + 2*155 = 1558.
		if (index >= 29)
		{
			if (block <= 8)
			{
				return 156;
			}
			return 155;
		}
		return SymbolTable.SymbolSizes[index, 6];
	}

	/// <summary>
	/// 获取指定条码数据区域对应的交错数据块数量。
	/// </summary>
	/// <param name="index">数据区域大小索引号。</param>
	/// <returns>指定条码数据区域对应的数据块数量。</returns>
	private static int BlockCount(int index)
	{
		if (index < 29)
		{
			// Capacity divided by per-block data length: index 20 gives 204 / 102 = 2, and index
			// 27 gives 1050 / 175 = 6.
			return SymbolTable.SymbolSizes[index, 1] / SymbolTable.SymbolSizes[index, 6];
		}
		// The last row has no usable block length, so its 10 blocks are fixed here.
		return 10;
	}

	// 对填充码字进行 253 状态随机化。
	private static char Randomize253(char value, int position)
	{
		// Randomizes over 253 states: it adds 149*position mod 253 plus 1, and values above 254
		// are reduced by 254.
		int sum = 149 * position % 0xfd + 1;
		int num2 = value + sum;
		if (num2 <= 0xfe)
		{
			return (char)num2;
		}
		return (char)(num2 - 254);
	}

	/// <summary>
	/// Shape codes for FindVersionIndex; ZeroIndex accepts any row, while other values must equal
	/// SymbolTable column 0.
	/// </summary>
	internal static readonly int ZeroIndex = 0;
	internal static readonly int OneIndex = 1;
	internal static readonly int TwoIndex = 2;

	/// <summary>
	/// Column meanings as this class uses them: 0 shape code, 1 data capacity, 2 total error
	/// codewords, 3 and 4 columns and rows per region, 5 region count (a RowCounts/ColumnCounts
	/// key), 6 data codewords per block, 7 error codewords per block. Capacities ascend within each
	/// shape.
	/// </summary>
	private class SymbolTable
	{
		internal static int[,] SymbolSizes = new int[,]
		{
			{1, 3, 5, 8, 8, 1, 3, 5},
			{1, 5, 7, 10, 10, 1, 5, 7},
			{2, 5, 7, 16, 6, 1, 5, 7},
			{1, 8, 10, 12, 12, 1, 8, 10},
			{2, 10, 11, 14, 6, 2, 10, 11},
			{1, 12, 12, 14, 14, 1, 12, 12},
			{2, 16, 14, 24, 10, 1, 16, 14},
			{1, 18, 14, 16, 16, 1, 18, 14},
			{1, 22, 18, 18, 18, 1, 22, 18},
			{2, 22, 18, 16, 10, 2, 22, 18},
			{1, 30, 20, 20, 20, 1, 30, 20},
			{2, 32, 24, 16, 14, 2, 32, 24},
			{1, 36, 24, 22, 22, 1, 36, 24},
			{1, 44, 28, 24, 24, 1, 44, 28},
			{2, 49, 28, 22, 14, 2, 49, 28},
			{1, 62, 36, 14, 14, 4, 62, 36},
			{1, 86, 42, 16, 16, 4, 86, 42},
			{1, 114, 48, 18, 18, 4, 114, 48},
			{1, 144, 56, 20, 20, 4, 144, 56},
			{1, 174, 68, 22, 22, 4, 174, 68},
			{1, 204, 84, 24, 24, 4, 102, 42},
			{1, 280, 112, 14, 14, 16, 140, 56},
			{1, 368, 144, 16, 16, 16, 92, 36},
			{1, 456, 192, 18, 18, 16, 114, 48},
			{1, 576, 224, 20, 20, 16, 144, 56},
			{1, 696, 272, 22, 22, 16, 174, 68},
			{1, 816, 336, 24, 24, 16, 136, 56},
			{1, 1050, 408, 18, 18, 36, 175, 68},
			{1, 1304, 496, 20, 20, 36, 163, 62},
			{1, 1558, 620, 22, 22, 36, -1, 62}
		};
	}

	/// <summary>
	/// Holds the codeword encoders, the symbol size lookup and the Reed-Solomon computation over
	/// GF(256).
	/// </summary>
	private class CodewordEncoder
	{
		/// <summary>
		/// LogTable maps a nonzero field element to its exponent, and AntilogTable maps exponents
		/// 0-254 back; LogTable[0] is never filled.
		/// </summary>
		internal static readonly int[] LogTable;
		internal static readonly int[] AntilogTable;
		/// <summary>
		/// Map the region count in SymbolTable column 5 to regions down (RowCounts) and across
		/// (ColumnCounts); key 2 gives 1 down and 2 across, and a key outside the five would unbox
		/// null and throw.
		/// </summary>
		internal static readonly Systems.Collections.Hashtable RowCounts;
		internal static readonly Systems.Collections.Hashtable ColumnCounts;

		/// <summary>
		/// Allowed error codeword counts; the position of a count selects the generator polynomial
		/// at the same position.
		/// </summary>
		private static readonly int[] ErrorCodewordCounts = new[] { 05, 07, 10, 11, 12, 14, 18, 20, 24, 28, 36, 42, 48, 56, 62, 68 };

		private static readonly int[][] GeneratorPolynomials = new[]
		{
			new[] { 228, 48, 15, 111, 62 },
			new[] { 23, 68, 144, 134, 240, 92, 254 },
			new[] { 28, 24, 185, 166, 223, 248, 116, 255, 110, 61 },
			new[] { 175, 138, 205, 12, 194, 168, 39, 245, 60, 97, 120 },
			new[] { 41, 153, 158, 91, 61, 42, 142, 213, 97, 178, 100, 242 },
			new[] { 156, 97, 192, 252, 95, 9, 157, 119, 138, 45, 18, 186, 83, 185 },
			new[] { 83, 195, 100, 39, 188, 75, 66, 61, 241, 213, 109, 129, 94, 254, 225, 48, 90, 188 },
			new[] { 15, 195, 244, 9, 233, 71, 168, 2, 188, 160, 153, 145, 253, 79, 108, 82, 27, 174, 186, 172 },
			new[] { 52, 190, 88, 205, 109, 39, 176, 21, 155, 197, 251, 223, 155, 21, 5, 172, 254, 124, 12, 181, 184, 96, 50, 193 },
			new[] { 211, 231, 43, 97, 71, 96, 103, 174, 37, 151, 170, 53, 75, 34, 249, 121, 17, 138, 110, 213, 141, 136, 120, 151, 233, 168, 93, 255 },
			new[] { 245, 127, 242, 218, 130, 250, 162, 181, 102, 120, 84, 179, 220, 251, 80, 182, 229, 18, 2, 4, 68, 33, 101, 137, 95, 119, 115, 44, 175, 184, 59, 25, 225, 98, 81, 112 },
			new[] { 77, 193, 137, 31, 19, 38, 22, 153, 247, 105, 122, 2, 245, 133, 242, 8, 175, 95, 100, 9, 167, 105, 214, 111, 57, 121, 21, 1, 253, 57, 54, 101, 248, 202, 69, 50, 150, 177, 226, 5, 9, 5 },
			new[] { 245, 132, 172, 223, 96, 32, 117, 22, 238, 133, 238, 231, 205, 188, 237, 87, 191, 106, 16, 147, 118, 23, 37, 90, 170, 205, 131, 88, 120, 100, 66, 138, 186, 240, 82, 44, 176, 87, 187, 147, 160, 175, 69, 213, 92, 253, 225, 19 },
			new[] { 175, 9, 223, 238, 12, 17, 220, 208, 100, 29, 175, 170, 230, 192, 215, 235, 150, 159, 36, 223, 38, 200, 132, 54, 228, 146, 218, 234, 117, 203, 29, 232, 144, 238, 22, 150, 201, 117, 62, 207, 164, 13, 137, 245, 127, 67, 247, 28, 155, 43, 203, 107, 233, 53, 143, 46 },
			new[] { 242, 93, 169, 50, 144, 210, 39, 118, 202, 188, 201, 189, 143, 108, 196, 37, 185, 112, 134, 230, 245, 63, 197, 190, 250, 106, 185, 221, 175, 64, 114, 71, 161, 44, 147, 6, 27, 218, 51, 63, 87, 10, 40, 130, 188, 17, 163, 31, 176, 170, 4, 107, 232, 7, 94, 166, 224, 124, 86, 47, 11, 204 },
			new[] { 220, 228, 173, 89, 251, 149, 159, 56, 89, 33, 147, 244, 154, 36, 73, 127, 213, 136, 248, 180, 234, 197, 158, 177, 68, 122, 93, 213, 15, 160, 227, 236, 66, 139, 153, 185, 202, 167, 179, 25, 220, 232, 96, 210, 231, 136, 223, 239, 181, 241, 59, 52, 172, 25, 49, 232, 211, 189, 64, 54, 108, 153, 132, 63, 96, 103, 82, 186 }
		};

		static CodewordEncoder()
		{
			LogTable = new int[256];
			AntilogTable = new int[255];

			// Repeated doubling fills both tables: x starts at 1, and any overflow past 8 bits is
			// reduced by XOR with 0x12D, e.g. 128*2 = 256 becomes 256 ^ 301 = 45.
			int x = 1;
			for (int i = 0; i < 255; i++)
			{
				AntilogTable[i] = x;
				LogTable[x] = i;
				x <<= 1;

				// Primitive polynomial = 100101101 = 301
				if ((x & 0x100) != 0)
					x ^= 0x12d;
			}

			RowCounts = new Systems.Collections.Hashtable();
			ColumnCounts = new Systems.Collections.Hashtable();

			RowCounts.Add(1, 1);
			RowCounts.Add(2, 1);
			RowCounts.Add(4, 2);
			RowCounts.Add(16, 4);
			RowCounts.Add(36, 6);

			ColumnCounts.Add(1, 1);
			ColumnCounts.Add(2, 2);
			ColumnCounts.Add(4, 2);
			ColumnCounts.Add(16, 4);
			ColumnCounts.Add(36, 6);
		}

		/// <summary>
		/// 按照指定的编码模式编码数据。
		/// </summary>
		/// <param name="text"></param>
		/// <param name="mode"></param>
		/// <param name="maxNumCodeWords"></param>
		/// <returns></returns>
		internal static StringBuilder EncodeSegment(string text, DataMatrixEncodingMode mode, int maxNumCodeWords)
		{
			// Any mode other than ASCII goes to the full encoder, and the third argument is
			// forwarded as its shape, which is what EncodeData passes.
			if (mode == DataMatrixEncodingMode.ASCII)
			{
				return EncodeASCII(text);
			}
			return EncodeFull(text, maxNumCodeWords);
		}

		private static StringBuilder EncodeASCII(string text)
		{
			StringBuilder encoded = new StringBuilder();
			for (int i = 0; i < text.Length; i++)
			{
				// Chars 128-255 become 235 followed by the char minus 127, e.g. 233 becomes 235,
				// 106.
				if (IsFullWidth(text[i]))
				{
					encoded.Append('\u00eb');
					encoded.Append((char)(text[i] - 127));
				}
				else if ((i + 1) < text.Length && IsDigit(text.Substring(i, 2)))
				{
					// Two digits pack into one codeword of 130 plus their value ("42" becomes
					// 172), and the loop skips the second digit.
					encoded.Append(Encode(text[i], text[i + 1]));
					i += 1;
				}
				else
				{
					// Any other char is its code plus one: 'A' (65) becomes 66.
					encoded.Append((char)(text[i] + 1));
				}
			}
			return encoded;
		}

		/// <summary>
		/// 判断两个字符是否能够被放入连续的 2 数字模式中
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		private static bool IsDigit(string s)
		{
			// Null or empty input is rejected; callers pass two-char substrings, and both chars
			// must be 0-9.
			if (s == null || s.Length == 0) return false;
			for (int i = 0; i < s.Length; ++i)
			{
				if (s[i] < '0' || s[i] > '9') return false;
			}
			return true;
		}

		private static StringBuilder EncodeFull(string text, int shape)
		{
			StringBuilder encoded = new StringBuilder();
			// Codeword 231 leads the full segment; a length field and the raw chars follow, all
			// randomized below.
			encoded.Append('\u00e7');

			StringBuilder encoded2 = new StringBuilder();
			// Placeholder for the length field, overwritten below only when the symbol has spare
			// room.
			encoded2.Append('\0');

			for (int i = 0; i < text.Length; i++)
			{
				encoded2.Append(text[i]);
			}

			int count = encoded2.Length - 1;
			// Codewords needed: the text plus the one-byte length placeholder plus the leading
			// 231.
			int numberOfCharsThatFit = encoded2.Length + encoded.Length;
			int bestMode = FindVersionIndex(numberOfCharsThatFit, shape);
			if (bestMode < 0)
			{
				throw new BarcodeException("Version error.");
			}
			// A real length is written only when capacity exceeds that count; on an exact fit the
			// placeholder stays '\0'.
			bool flag = SymbolTable.SymbolSizes[bestMode, 1] - numberOfCharsThatFit > 0;
			if (flag)
			{
				if (count <= 249)
				{
					encoded2[0] = (char)count;
				}
				else if (count <= 1555)
				{
					// Lengths 250-1555 take two bytes, e.g. 300 becomes 250, 50.
					encoded2[0] = (char)((count / 250) + 249);
					encoded2.Insert(1, new[] { (char)(count % 250) });
				}
				else
				{
					throw new BarcodeException("Text too long.");
				}
			}

			int length = encoded2.Length;
			for (int i = 0; i < length; i++)
			{
				// Each byte is randomized by its 1-based position, counting the leading 231: the
				// first, at position 2, adds 149*2 % 255 + 1 = 44, so a length of 5 becomes 49.
				encoded.Append(delta(encoded2[i], encoded.Length + 1));
			}

			return encoded;
		}

		private static char delta(char value, int position)
		{
			// A 255-state variant: it adds 149*position mod 255 plus 1 and subtracts 256 from
			// results above 255.
			int sum = 149 * position % 255 + 1;
			int num2 = value + sum;
			if (num2 <= 255)
			{
				return (char)num2;
			}
			return (char)(num2 - 256);
		}

		internal static int FindVersionIndex(int numCodewords, int shape)
		{
			// Returns the first row in table order that fits and matches the shape, i.e. the
			// smallest fit. For example, 10 codewords with shape 1 skip capacities 3, 5 and 8 and
			// get row 5 (capacity 12); -1 means nothing fits.
			for (int index = 0; index < SymbolTable.SymbolSizes.GetLength(0); index++)
			{
				if (numCodewords <= SymbolTable.SymbolSizes[index, 1] && (shape == ZeroIndex || shape == SymbolTable.SymbolSizes[index, 0]))
				{
					return index;
				}
			}
			return -1;
		}

		internal static char[] ComputeErrorCodewords(StringBuilder basedata, int maxNumCodeWords)
		{
			return ComputeErrorCodewords(basedata, 0, basedata.Length, maxNumCodeWords);
		}

		private static char[] ComputeErrorCodewords(StringBuilder basedata, int offset, int len, int errorCount)
		{
			// An error count not listed in ErrorCodewordCounts throws.
			int index1 = -1;
			for (int index2 = 0; index2 < ErrorCodewordCounts.Length; index2++)
			{
				if (ErrorCodewordCounts[index2] == errorCount)
				{
					index1 = index2;
					break;
				}
			}
			if (index1 < 0)
			{
				throw new BarcodeException("Block error.");
			}
			int[] polinomial = GeneratorPolynomials[index1];
			char[] chArray = new char[errorCount];
			int index3 = 0;
			while (index3 < errorCount)
			{
				chArray[index3] = '\0';
				++index3;
			}
			// Polynomial division as a shift register: the feedback is the top cell XOR the next
			// data codeword, each cell takes its lower neighbour XOR feedback times its
			// coefficient, and cell 0 takes just the product.
			for (int num3 = offset; num3 < (offset + len); num3++)
			{
				int num4 = chArray[errorCount - 1] ^ basedata[num3];
				for (int index4 = errorCount - 1; index4 > 0; index4--)
				{
					if (num4 != 0 && polinomial[index4] != 0)
					{
						// GF(256) multiply by adding logs mod 255; zero operands skip it because
						// their log is undefined.
						chArray[index4] = (char)(chArray[index4 - 1] ^ AntilogTable[(LogTable[num4] + LogTable[polinomial[index4]]) % 255]);
					}
					else
					{
						chArray[index4] = chArray[index4 - 1];
					}
				}
				if (num4 != 0 && polinomial[0] != 0)
				{
					chArray[0] = (char)AntilogTable[(LogTable[num4] + LogTable[polinomial[0]]) % 255];
				}
				else
				{
					chArray[0] = '\0';
				}
			}
			char[] chArray2 = new char[errorCount];
			for (int num5 = 0; num5 < errorCount; num5++)
			{
				// The register is returned top cell first.
				chArray2[num5] = chArray[errorCount - num5 - 1];
			}
			return chArray2;
		}

		private static bool IsFullWidth(char ch)
		{
			// True only for 128-255.
			return (ch > '\u007f') && (ch < '\u0100');
		}

		private static char Encode(char ch1, char ch2)
		{
			int code;
			if (IsAlpha(ch1) && IsAlpha(ch2))
			{
				// A digit pair's value, 00-99, plus 130 gives 130-229.
				code = ((ch1 - 0x30) * 10) + (ch2 - 0x30);
				return (char)(code + 130);
			}
			throw new BarcodeException("Encoding failed.");
		}

		private static bool IsAlpha(char ch)
		{
			// Accepts only '0'-'9'.
			return (ch >= '0' && ch <= '9');
		}
	}
}

/*
 * Builds a decode table for canonical prefix codes from per-symbol code lengths, then decodes one
 * symbol at a time from an Inflater's bit buffer. The first 512 entries are indexed by the next 9
 * input bits in bit-reversed order, and each entry packs symbol<<4 | length. A code longer than 9
 * bits goes through a negative entry that points to a subtree stored after those slots. A counting
 * pass sizes the table and finds each length's first code, and a filling pass then writes the
 * entries.
 */
using System;

internal class HuffmanTree
{
	#region Static ctor
	static HuffmanTree()
	{
		try
		{
			byte[] arrCodeLengths = new byte[288];
			int iIndex = 0;
			// Symbols 0-143, 144-255, 256-279 and 280-287 get lengths 8, 9, 7 and 8. These fill
			// the code space exactly: 144/256 + 112/512 + 24/128 + 8/256 = 1.
			while (iIndex < 144)
				arrCodeLengths[iIndex++] = 8;
			while (iIndex < 256)
				arrCodeLengths[iIndex++] = 9;
			while (iIndex < 280)
				arrCodeLengths[iIndex++] = 7;
			while (iIndex < 288)
				arrCodeLengths[iIndex++] = 8;
			literalTree = new HuffmanTree(arrCodeLengths);

			arrCodeLengths = new byte[32];
			iIndex = 0;
			while (iIndex < 32)
				arrCodeLengths[iIndex++] = 5;
			distanceTree = new HuffmanTree(arrCodeLengths);
		}
		catch (Exception te)
		{
			throw new Exception(Module.Decode("", 7), te);
		}
	}
	#endregion Static ctor

	#region Constructor
	internal HuffmanTree(byte[] arrCodeLengths)
	{
		CreateHuffmanTree(arrCodeLengths);
	}
	#endregion Constructor

	#region CreateHuffmanTree
	private void CreateHuffmanTree(byte[] arrCodeLengths)
	{
		int iTreeSize;
		int[] arrCodeCounts = new int[MAXLENGTH+1];
		int[] arrNextCodes = new int[MAXLENGTH+1];
		int iCode = FindCodeCountsByCodeLengths(arrCodeCounts, arrNextCodes, arrCodeLengths, out iTreeSize);

		decode_table = CreateTableFromCodeLengths(arrCodeCounts, arrNextCodes, arrCodeLengths, iCode, iTreeSize);
	}
	#endregion CreateHuffmanTree

	#region FindCodeCountsByCodeLengths
	/// <summary>
	/// Codes are left-aligned in 16 bits, so a length-n code spans 1&lt;&lt;(16-n) values.
	/// arrNextCodes[n] gets the first such code. The returned iCode is the end of the used space,
	/// which is 65536 for a complete code.
	/// </summary>
	private int FindCodeCountsByCodeLengths(
		int[] arrCodeCounts,
		int[] arrNextCodes,
		byte[] arrCodeLengths,
		out int iTreeSize)
	{
		int iCode = 0;
		iTreeSize = 512;

		for (int iIndex = 0; iIndex < arrCodeLengths.Length; iIndex++)
		{
			int iLength = arrCodeLengths[iIndex];
			if (iLength > 0)
				arrCodeCounts[iLength]++;
		}

		for (int iBits = 1; iBits <= MAXLENGTH; iBits++)
		{
			arrNextCodes[iBits] = iCode;
			iCode += arrCodeCounts[iBits] << (16 - iBits);
			if (iBits >= 10)
			{
				//codes longer than 9 bits need room in a subtree
				int iStart = arrNextCodes[iBits] & SubTreeMask;
				int iEnd = iCode & SubTreeMask;
				iTreeSize += (iEnd - iStart) >> (16 - iBits);
			}
		}

		return iCode;
	}
	#endregion FindCodeCountsByCodeLengths

	#region CreateTableFromCodeLengths
	private short[] CreateTableFromCodeLengths(
		int[] arrCodeCounts,
		int[] arrNextCodes,
		byte[] arrCodeLengths,
		int iCode,
		int iTreeSize)
	{
		short[] decodeTable = new short[iTreeSize];
		int iTreePointer = 512;
		int iIncrement = 128;

		//reserve the subtrees for the long codes
		for (int iBits = MAXLENGTH; iBits >= 10; iBits--)
		{
			int iEnd = iCode & SubTreeMask;
			iCode -= arrCodeCounts[iBits] << (16 - iBits);
			int iStart = iCode & SubTreeMask;
			for (; iStart < iEnd; iStart += iIncrement)
			{
				// iStart is a multiple of 128, so its reversed value is below 512, which is that
				// prefix's direct slot. The entry is negative, which tells DecodeSymbol to descend
				// into the subtree.
				decodeTable[BitReverser.ReverseBits(iStart)] = (short)((-iTreePointer << 4) | iBits);
				iTreePointer += 1 << (iBits - 9);
			}
		}

		//fill in the symbols
		for (int iSymbol = 0; iSymbol < arrCodeLengths.Length; iSymbol++)
		{
			int iBits = arrCodeLengths[iSymbol];
			if (iBits == 0)
				continue;

			iCode = arrNextCodes[iBits];
			int iReversed = BitReverser.ReverseBits(iCode);
			// A short code is copied into every direct slot whose low iBits bits match; for
			// example, a 7-bit code fills 512/128 = 4 slots.
			if (iBits <= 9)
			{
				do
				{
					decodeTable[iReversed] = (short)((iSymbol << 4) | iBits);
					iReversed += 1 << iBits;
				} while (iReversed < 512);
			}
			else
			{
				// The prefix entry gives the subtree start and, in its low 4 bits, the longest
				// length under it. OR-ing in the bits above the ninth picks the slot, and the
				// stride 1<<iBits repeats shorter codes.
				int iSubTree = decodeTable[iReversed & 511];
				int iTreeLength = 1 << (iSubTree & CodeDigitMask);
				iSubTree = -(iSubTree >> 4);
				do
				{
					decodeTable[iSubTree | (iReversed >> 9)] = (short)((iSymbol << 4) | iBits);
					iReversed += 1 << iBits;
				} while (iReversed < iTreeLength);
			}
			arrNextCodes[iBits] = iCode + (1 << (16 - iBits));
		}

		return decodeTable;
	}
	#endregion CreateTableFromCodeLengths

	#region DecodeSymbol
	/// <summary>
	/// Returns the next symbol and consumes exactly its code length. It returns -1, consuming
	/// nothing, when the buffered bits cannot complete a code; a negative PeekBits result is
	/// treated as too few bits.
	/// </summary>
	internal int DecodeSymbol(Inflater rdr)
	{
		int iLookahead = rdr.PeekBits(9);
		int iSymbol;

		if (iLookahead >= 0)
		{
			iSymbol = decode_table[iLookahead];
			if (iSymbol >= 0)
			{
				rdr.SkipBits(iSymbol & CodeDigitMask);
				return iSymbol >> 4;
			}

			/* Look further in the subtree for codes longer than 9 bits */
			int iSubTree = -(iSymbol >> 4);
			int iBitLength = iSymbol & CodeDigitMask;
			iLookahead = rdr.PeekBits(iBitLength);
			if (iLookahead >= 0)
			{
				iSymbol = decode_table[iSubTree | (iLookahead >> 9)];
				rdr.SkipBits(iSymbol & CodeDigitMask);
				return iSymbol >> 4;
			}

			// Near the end of input, this peeks whatever is buffered and accepts the entry only if
			// its length fits in those bits.
			int iAvailable = rdr.BufferedBits();
			iLookahead = rdr.PeekBits(iAvailable);
			iSymbol = decode_table[iSubTree | (iLookahead >> 9)];
			if ((iSymbol & CodeDigitMask) <= iAvailable)
			{
				rdr.SkipBits(iSymbol & CodeDigitMask);
				return iSymbol >> 4;
			}
			return -1;
		}
		else
		{
			int iAvailable = rdr.BufferedBits();
			iLookahead = rdr.PeekBits(iAvailable);
			iSymbol = decode_table[iLookahead];
			if (iSymbol >= 0 && (iSymbol & CodeDigitMask) <= iAvailable)
			{
				rdr.SkipBits(iSymbol & CodeDigitMask);
				return iSymbol >> 4;
			}
			return -1;
		}
	}
	#endregion DecodeSymbol

	#region Private Fields
	private const int MAXLENGTH   = 15;
	private const int CodeDigitMask = 0xF;
	private const int SubTreeMask = 0x1FF80;
	private short[] decode_table;
	#endregion Private Fields

	#region Static fields
	private static HuffmanTree distanceTree;
	private static HuffmanTree literalTree;
	#endregion Static fields

	#region Properties
	internal static HuffmanTree FixedDistanceTree
	{
		get { return distanceTree; }
	}

	internal static HuffmanTree FixedLiteralTree
	{
		get { return literalTree; }
	}
	#endregion Properties
}

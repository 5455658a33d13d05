/*
 * Decides which code page can represent a piece of text by counting its characters per character
 * class and intersecting per-class code-page bit masks. Callers first allocate the counters with
 * ResetCharCounts, feed characters through the Count methods, and then query SelectCodePage,
 * ScoreCodePages, GetCodePageConfidence or GetBestCodePage. The SlotData tables supply the class
 * of each char, the mask of each class, and the code page and mask of each slot. The static
 * ClassMask holds the bits of the code pages that CodePageProber reports as available, and it
 * narrows results when availability is requested.
 */
using System;
using System.Linq;
using System.Security;

/// <summary>
/// 文字の出現数から、テキストに適したコードページを判別します。
/// </summary>
internal struct CharsetDetector
{
	/// <summary>
	/// この環境で使用可能なコードページの判別値を取得または設定します。
	/// </summary>
	internal static uint ClassMask;

	/// <summary>
	/// 最適なコードページの選択で集計の対象となる判別値です。
	/// </summary>
	private const uint CandidateMask = 0x0F7FE000U;

	/// <summary>
	/// 文字の種類ごとの出現数を保持します。
	/// </summary>
	private Int32[] _calculatingEncodings;

	/// <summary>
	/// コードページごとの集計値を保持します。
	/// </summary>
	private Int32[] _slotTotals;

	/// <summary>
	/// 判別用の整数配列を初期化します。
	/// </summary>
	public void ResetCharCounts() { this._calculatingEncodings = new Int32[SlotData.Words.Length]; }

	/// <summary>
	/// コードページが判別の対象に含まれるかどうかを判断します。
	/// </summary>
	/// <param name="codepage">コードページを指定します。</param>
	/// <param name="checkAvailable">この環境で使用可能かどうかも調べるなら true を指定します。</param>
	/// <returns>コードページが判別の対象に含まれれば true を返します。</returns>
	public static Boolean MatchesCodePage(Int32 codepage, Boolean checkAvailable)
	{
		// Bytes acts as a hash table keyed by code page modulo its length; the value 255 marks an
		// empty bucket, so codepage 0 or any unmapped page ends up here.
		var slot = SlotData.Bytes[codepage % SlotData.Bytes.Length];
		if (slot == 255)
			return false;

		Int32 id = SlotData.Slots[slot].CodePage;
		// The bucket may hold a different page with the same remainder, so the slot's own code
		// page must match; 28598 and 54936 are also accepted for the slots holding 38598 and 936.
		if (id != codepage
			&& !(id == 38598 && codepage == 28598)
			&& !(id == 936 && codepage == 54936))
			return false;

		if (!checkAvailable)
			return true;

		return (ClassMask & SlotData.Slots[slot].Mask) != 0;
	}

	/// <summary>
	/// 文字表の複製を取得します。
	/// </summary>
	/// <returns>文字表の複製を返します。</returns>
	public static Char[] CloneCharTable() { return SlotData.Symbols.Clone() as Char[]; }

	/// <summary>
	/// 判別の対象となるコードページの配列を取得します。
	/// </summary>
	/// <returns>コードページの配列を返します。</returns>
	public static Int32[] GetCodePageIds()
	{
		var outcome = new Int32[SlotData.Slots.Length];
		for (int i = 0; i < SlotData.Slots.Length; ++i)
		{
			outcome[i] = SlotData.Slots[i].CodePage;
		}

		return outcome;
	}

	/// <summary>
	/// 判別用の整数配列をゼロで初期化します。
	/// </summary>
	public void ClearCharCounts()
	{
		// Requires ResetCharCounts to have run; because the counter array is a reference, copies
		// of this struct share and clear the same counts.
		for (int i = 0; i < this._calculatingEncodings.Length; ++i)
		{
			this._calculatingEncodings[i] = 0;
		}
	}

	/// <summary>
	/// 一文字分の計算を行います。
	/// </summary>
	/// <param name="code">Unicode の一文字を指定します。</param>
	public void CountChar(Char code) { ++(this._calculatingEncodings[SlotData.Payload[code]]); }

	/// <summary>
	/// 文字列分の計算を行います。
	/// </summary>
	/// <param name="buffer">文字列の入った配列を指定します。</param>
	/// <param name="offset">開始位置を指定します。</param>
	/// <param name="length">有効な文字列長を指定します。</param>
	public void CountCharSpan(char[] buffer, int offset, int length)
	{
		// Pre-incrementing makes the loop body run exactly length times, so length 0 counts
		// nothing.
		++length;
		while ((--length) != 0)
		{
			++(this._calculatingEncodings[SlotData.Payload[buffer[offset]]]);
			++offset;
		}
	}

	/// <summary>
	/// 文字列分の計算を行います。
	/// </summary>
	/// <param name="buffer">文字列を指定します。</param>
	/// <param name="offset">開始位置を指定します。</param>
	/// <param name="length">有効な文字数を指定します。</param>
	public void CountStringChars(String buffer, Int32 offset, Int32 length)
	{
		++length;
		while ((--length) != 0)
		{
			++(this._calculatingEncodings[SlotData.Payload[buffer[offset]]]);
			++offset;
		}
	}

	/// <summary>
	/// 文字列分の計算を行います。
	/// </summary>
	/// <param name="source">文字列の入った <see cref="System.IO.TextReader"/> を指定します。</param>
	/// <param name="length">有効な文字数を指定します。</param>
	public void CountReaderChars(System.IO.TextReader source, Int32 length)
	{
		const Int32 BufferLength = 1024;
		// Reads in chunks of at most 1024 chars; for length 2500 the requests are 1024, 1024 and
		// then 452.
		for (var code = new Char[BufferLength]; length != 0; )
		{
			var min = System.Math.Min(code.Length, length);
			var read = source.Read(code, 0, min);
			// A reader that runs out early ends counting without error, leaving the partial counts
			// in place.
			if (read == 0)
				return;

			length -= read;
			for (var ro = 0; ro < read; ++ro)
			{
				++(this._calculatingEncodings[SlotData.Payload[code[ro]]]);
			}
		}
	}

	/// <summary>
	/// 集計した文字をすべて表せるコードページを判別します。
	/// </summary>
	/// <param name="usableSequence">優先するコードページの配列を指定します。null なら既定の順序で選びます。</param>
	/// <param name="includeFlagged">代替の判別値を持つ文字について、その判別値も使うかどうか。</param>
	/// <param name="includeAll">すべての文字について代替の判別値を使うかどうか。</param>
	/// <param name="availableOnly">この環境で使用可能なコードページに限るかどうか。</param>
	/// <returns>判別された Windows コードページを返します。</returns>
	public int SelectCodePage(int[] usableSequence, bool includeFlagged, bool includeAll, bool availableOnly)
	{
		// Starts with every bit set and keeps only the code pages that can represent every class
		// seen at least once.
		uint seqv = uint.MaxValue;
		for (int i = 0; i < this._calculatingEncodings.Length; ++i)
		{
			if (this._calculatingEncodings[i] == 0)
				continue;

			uint encs = SlotData.Words[i];
			// The low bit of Offsets flags a class that has alternate code pages; it is masked off
			// before those alternates are added to the mask.
			if (includeAll || (includeFlagged && (SlotData.Offsets[i] & 1u) != 0))
				encs |= SlotData.Offsets[i] & 0xFFFFFFFEu;

			seqv &= encs;
			// Once no code page remains, further classes cannot change the result.
			if (seqv == 0)
				break;
		}

		if (availableOnly)
			seqv &= ClassMask;

		return CharsetDetector.ChooseCodePage(ref seqv, usableSequence);
	}

	/// <summary>
	/// 判別された Windows コードページの値を返します。
	/// </summary>
	/// <param name="documentEncodings">使用できる判別値を参照します。選ばれたコードページの判別値は取り除かれます。</param>
	/// <param name="usableSequence">優先するコードページの配列を指定します。</param>
	/// <returns>判別された Windows コードページを返します。該当するものがなければ UTF-8 を返します。</returns>
	internal static Int32 ChooseCodePage(ref UInt32 documentEncodings, Int32[] usableSequence)
	{
		// An empty mask means nothing fits, so UTF-8 (65001) is the answer.
		if (documentEncodings == 0)
			return 65001;

		if (usableSequence != null)
		{
			for (var attempts = 0; attempts < usableSequence.Length; ++attempts)
			{
				// Preferred pages are tried in the caller's order, using the same bucket lookup
				// and aliases as MatchesCodePage.
				var slot = SlotData.Bytes[usableSequence[attempts] % SlotData.Bytes.Length];
				if (slot == 255 || (documentEncodings & SlotData.Slots[slot].Mask) == 0)
					continue;

				Int32 id = SlotData.Slots[slot].CodePage;
				if (id == usableSequence[attempts]
					|| (id == 38598 && usableSequence[attempts] == 28598)
					|| (id == 936 && usableSequence[attempts] == 54936))
				{
					// The chosen slot's bits are removed through the ref parameter, so repeated
					// calls yield each remaining page only once.
					documentEncodings &= ~SlotData.Slots[slot].Mask;
					return usableSequence[attempts];
				}
			}
		}

		// Without a preferred match, the first slot in table order that is still present in the
		// mask wins.
		for (var token = 0; token < SlotData.Slots.Length; ++token)
		{
			if ((documentEncodings & SlotData.Slots[token].Mask) == 0)
				continue;

			documentEncodings &= ~SlotData.Slots[token].Mask;
			return SlotData.Slots[token].CodePage;
		}

		return 65001;
	}

	/// <summary>
	/// 立っているビットの数に 1 を加えた値を返します。
	/// </summary>
	/// <param name="documentEncodings">判別値を指定します。</param>
	/// <returns>立っているビットの数に 1 を加えた値を返します。</returns>
	internal static int BitLength(uint documentEncodings)
	{
		// Starting at 1 reserves a trailing entry; for 0b1011 the result is 4.
		var count = 1;
		while (documentEncodings != 0)
		{
			if ((documentEncodings & 1u) != 0)
				++count;

			documentEncodings >>= 1;
		}

		return count;
	}

	/// <summary>
	/// 集計した文字をすべて表せるコードページを優先順に出力します。
	/// </summary>
	/// <param name="usableSequence">優先するコードページの配列を指定します。</param>
	/// <param name="includeFlagged">代替の判別値を持つ文字について、その判別値も使うかどうか。</param>
	/// <param name="includeAll">すべての文字について代替の判別値を使うかどうか。</param>
	/// <param name="availableOnly">この環境で使用可能なコードページに限るかどうか。</param>
	/// <returns>優先順に並べたコードページの配列を返します。最後の要素は UTF-8 です。</returns>
	public Int32[] ScoreCodePages(Int32[] usableSequence, bool includeFlagged, bool includeAll, bool availableOnly)
	{
		var encs = uint.MaxValue;
		for (int i = 0; i < this._calculatingEncodings.Length; ++i)
		{
			if (this._calculatingEncodings[i] == 0)
				continue;

			uint usableEncodings = SlotData.Words[i];
			if (includeAll || (includeFlagged && (SlotData.Offsets[i] & 1u) != 0))
				usableEncodings |= SlotData.Offsets[i] & 0xFFFFFFFEu;

			encs &= usableEncodings;
			if (encs == 0)
				break;
		}

		if (availableOnly)
			encs &= ClassMask;

		// The array has one entry per remaining mask bit plus the final UTF-8 entry.
		var outcome = new Int32[CharsetDetector.BitLength(encs)];
		var f = 0;
		while (encs != 0)
		{
			outcome[f++] = CharsetDetector.ChooseCodePage(ref encs, usableSequence);
		}

		outcome[f] = 65001;
		return outcome;
	}

	/// <summary>
	/// ClassMask is computed once, when the type is first used.
	/// </summary>
	static CharsetDetector()
	{
		ClassMask = CharsetDetector.ComputeClassMask();
	}

	/// <summary>
	/// 集計した文字のうち、指定したコードページで表せる文字の割合を求めます。
	/// </summary>
	/// <param name="charset">コードページを指定します。</param>
	/// <returns>割合を百分率で返します。</returns>
	public Int32 GetCodePageConfidence(Int32 charset)
	{
		var enabler = 0x00000000U;
		Int32 allProb = 0, charsetHits = 0;

		// Only a code page that resolves to a slot gets a non-zero mask; otherwise both sums stay
		// 0 and the result is 0.
		var slot = SlotData.Bytes[charset % SlotData.Bytes.Length];
		if (slot != 255)
		{
			Int32 id = SlotData.Slots[slot].CodePage;
			if (id == charset
				|| (id == 38598 && charset == 28598)
				|| (id == 936 && charset == 54936))
				enabler = SlotData.Slots[slot].Mask;
		}

		if (enabler != 0)
		{
			for (var j = 0; j < this._calculatingEncodings.Length; ++j)
			{
				// A class counts as a hit only when its mask contains every bit of the slot, for
				// example 150 hits out of 300 characters gives 50.
				if (enabler == (SlotData.Words[j] & enabler))
					charsetHits += this._calculatingEncodings[j];

				allProb += this._calculatingEncodings[j];
			}
		}

		if (allProb == 0)
			return 0;

		// The product is taken in long so large counts times 100 do not overflow Int32.
		return (Int32)(charsetHits * 100L / allProb);
	}

	/// <summary>
	/// 集計した文字を最も多く表せるコードページを判別します。
	/// </summary>
	/// <param name="includeFlagged">代替の判別値を持つ文字について、その判別値も使うかどうか。</param>
	/// <param name="includeAll">すべての文字について代替の判別値を使うかどうか。</param>
	/// <returns>判別された Windows コードページを返します。</returns>
	public Int32 GetBestCodePage(Boolean includeFlagged, Boolean includeAll)
	{
		if (this._slotTotals == null)
		{
			// Totals are indexed by bit position and read back by slot index, so slot i is counted
			// through bit i.
			this._slotTotals = new Int32[SlotData.Slots.Length + 1];
		}
		else
		{
			for (var i = 0; i < this._slotTotals.Length; ++i)
			{
				this._slotTotals[i] = 0;
			}
		}

		for (Int32 i = 0; i < this._calculatingEncodings.Length; ++i)
		{
			if (this._calculatingEncodings[i] == 0)
				continue;

			var encs = SlotData.Words[i];
			if (includeAll || (includeFlagged && (SlotData.Offsets[i] & 1u) != 0))
				encs |= SlotData.Offsets[i] & 0xFFFFFFFEu;

			// Only the candidate bits contribute to the totals.
			encs &= CandidateMask;
			for (var bit = 0; encs != 0; ++bit, encs >>= 1)
			{
				if ((encs & 1u) != 0)
					this._slotTotals[bit] += this._calculatingEncodings[i];
			}
		}

		Int32 best = 0, bestIndex = 0;
		var remaining = CandidateMask;
		// The loop walks slots from 0 and stops once every candidate bit has been cleared by some
		// slot's mask; slots with no candidate bits keep a total of 0.
		for (var i = 0; remaining != 0; ++i)
		{
			if (SlotData.Slots[i].Selectable && this._slotTotals[i] > best)
			{
				best = this._slotTotals[i];
				bestIndex = i;
			}
			else if (this._slotTotals[i] == best && SlotData.Slots[i].CodePage == 1252)
			{
				bestIndex = i;
			}

			remaining &= ~SlotData.Slots[i].Mask;
		}

		return SlotData.Slots[bestIndex].CodePage;
	}

	/// <summary>
	/// この環境で使用可能なコードページの判別値を作成します。
	/// </summary>
	private static UInt32 ComputeClassMask()
	{
		var usableEncodings = 0x00000000U;
		for (int i = 0; i < SlotData.Slots.Length; ++i)
		{
			CodePageProber prober;
			// A slot contributes to ClassMask only when a prober exists for its code page and
			// reports it as available.
			if (!CodePageProber.TryGet(SlotData.Slots[i].CodePage, out prober) || !prober.IsAvailable())
				continue;

			usableEncodings |= SlotData.Slots[i].Mask;
		}

		return usableEncodings;
	}
}

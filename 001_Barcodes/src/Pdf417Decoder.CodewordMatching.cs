/*
 * Maps a run of measured element widths to a value from CodeTable: each width is scaled, divided
 * by the run's total width and rounded to a whole count, and the counts are packed as decimal
 * digits into the lookup key. Encode tries four roundings (forward and backward error carry, each
 * with and without flipping the rounding of the element with the largest leftover) and lets the
 * matches inside [minValue, maxValue] vote, breaking ties by the smallest summed rounding error.
 * When nothing matches and the range spans 928, it retries by moving one count between two
 * elements. All work goes through instance arrays that each call overwrites.
 */
using System;

internal partial class Pdf417Decoder : SymbolDecoder {
	private int Encode(int[] widths, int offset, int count, int scale, int minValue, int maxValue, int bias) {
		int found = 0;
		int total = 0;
		int i;
		for (i = 0; i < count; i++) {
			int shift = 0;
			// Even-indexed elements shrink by bias and odd-indexed ones grow by it before scaling;
			// any element that ends up zero or negative makes the whole run invalid.
			if (bias > 0) {
				shift = i % 2 == 0 ? -bias : bias;
			}
			this.CodeWords[i] = (widths[offset + i] + shift) * scale;
			if (this.CodeWords[i] <= 0) {
				return -1;
			}
			// The total uses the raw, unshifted widths, so the shifted and scaled CodeWords are
			// divided by a total that ignores bias.
			total += widths[offset + i];
		}
		// Ranges holding only 2787 or 2788 are settled by width shape alone, and if the shape test
		// fails they fall through to the normal lookup.
		if (minValue == 2787 && maxValue == 2787) {
			int first = widths[offset] + (bias > 0 ? -1 : 0);
			if (first >= total / 3) {
				int k = 1;
				// For 2787 every middle element must be narrower than the last one; stopping early
				// leaves k short of count - 1.
				while (k < count - 1 && this.CodeWords[k] < this.CodeWords[count - 1]) {
					k++;
				}
				if (k == count - 1) {
					return 2787;
				}
			}
		} else if (minValue == 2788 && maxValue == 2788) {
			if (widths[offset] >= total / 3) {
				return 2788;
			}
		}

		// Pass 1 runs forward: the signed remainder of each element is carried into the next one,
		// so rounding errors do not pile up.
		int cost = 0;
		for (i = 0; i < count; i++) {
			this.CodeLengths[i] = this.CodeWords[i];
		}
		for (i = 0; i < count; i++) {
			int quotient = this.CodeLengths[i] / total;
			int remainder = this.CodeLengths[i] % total;
			// A quotient of 0 is always raised to 1. For example, with total 34 and a scaled width
			// of 85, the quotient is 2 and the remainder is 17; since 17 is not above 17 the count
			// stays 2, and 17 carries forward.
			if (quotient == 0 || remainder > total / 2) {
				quotient++;
				remainder -= total;
			}
			// These remainders pick the worst-rounded element for pass 2.
			this.CodeCounts[i] = remainder;
			if (i < count - 1) {
				this.CodeLengths[i + 1] += remainder;
			}
			this.CodeLengths[i] = quotient;
			cost += Math.Abs(remainder);
		}
		int value = 0;
		int result = -1;
		for (i = 0; i < count; i++) {
			value = value * 10 + this.CodeLengths[i];
		}
		this.ModeFlags[0] = value;
		// A key missing from CodeTable leaves result at -1, which fails the range check unless
		// minValue is negative or lower.
		object entry = CodeTable[value];
		if (entry != null) {
			result = (int)entry;
		}
		// ModeCounts holds the candidate values, ModeSums their votes and ModeSlots their summed
		// absolute remainders.
		if (result >= minValue && result <= maxValue) {
			this.ModeCounts[0] = result;
			this.ModeSums[0] = 1;
			this.ModeSlots[0] = cost;
			found = 1;
		}

		int worst = 0;
		int worstSize = Math.Abs(this.CodeCounts[0]);
		cost = 0;
		// The search skips the last element, because nothing after it can take up its remainder.
		for (i = 1; i < count - 1; i++) {
			if (Math.Abs(this.CodeCounts[i]) > worstSize) {
				worstSize = Math.Abs(this.CodeCounts[i]);
				worst = i;
			}
		}
		for (i = 0; i < count; i++) {
			this.CodeLengths[i] = this.CodeWords[i];
		}
		for (i = 0; i < count; i++) {
			int quotient = this.CodeLengths[i] / total;
			int remainder = this.CodeLengths[i] % total;
			if (quotient == 0) {
				quotient++;
				remainder -= total;
			} else if (i == worst ? remainder <= total / 2 : remainder > total / 2) {
				quotient++;
				remainder -= total;
			}
			if (i < count - 1) {
				this.CodeLengths[i + 1] += remainder;
			}
			this.CodeLengths[i] = quotient;
			cost += Math.Abs(remainder);
		}
		value = 0;
		result = -1;
		for (i = 0; i < count; i++) {
			value = value * 10 + this.CodeLengths[i];
		}
		this.ModeFlags[1] = value;
		entry = CodeTable[value];
		if (entry != null) {
			result = (int)entry;
		}
		if (result >= minValue && result <= maxValue) {
			int slot = 0;
			// A value already seen gains a vote and adds its cost instead of taking a new slot.
			while (slot < found && this.ModeCounts[slot] != result) {
				slot++;
			}
			if (slot < found) {
				this.ModeSums[slot]++;
				this.ModeSlots[slot] += cost;
			} else {
				this.ModeCounts[found] = result;
				this.ModeSums[found] = 1;
				this.ModeSlots[found] = cost;
				found++;
			}
		}

		// Pass 3 mirrors pass 1 but carries remainders backward, toward the first element.
		cost = 0;
		for (i = 0; i < count; i++) {
			this.CodeLengths[i] = this.CodeWords[i];
		}
		for (i = count - 1; i >= 0; i--) {
			int quotient = this.CodeLengths[i] / total;
			int remainder = this.CodeLengths[i] % total;
			if (quotient == 0 || remainder > total / 2) {
				quotient++;
				remainder -= total;
			}
			this.CodeCounts[i] = remainder;
			if (i > 0) {
				this.CodeLengths[i - 1] += remainder;
			}
			this.CodeLengths[i] = quotient;
			cost += Math.Abs(remainder);
		}
		value = 0;
		result = -1;
		for (i = 0; i < count; i++) {
			value = value * 10 + this.CodeLengths[i];
		}
		this.ModeFlags[2] = value;
		entry = CodeTable[value];
		if (entry != null) {
			result = (int)entry;
		}
		if (result >= minValue && result <= maxValue) {
			int slot = 0;
			while (slot < found && this.ModeCounts[slot] != result) {
				slot++;
			}
			if (slot < found) {
				this.ModeSums[slot]++;
				this.ModeSlots[slot] += cost;
			} else {
				this.ModeCounts[found] = result;
				this.ModeSums[found] = 1;
				this.ModeSlots[found] = cost;
				found++;
			}
		}

		cost = 0;
		// Pass 4 picks its worst element from pass 3's remainders, skipping element 0, which has
		// nothing before it.
		worst = count - 1;
		worstSize = Math.Abs(this.CodeCounts[worst]);
		for (i = count - 1; i > 0; i--) {
			if (Math.Abs(this.CodeCounts[i]) > worstSize) {
				worstSize = Math.Abs(this.CodeCounts[i]);
				worst = i;
			}
		}
		for (i = 0; i < count; i++) {
			this.CodeLengths[i] = this.CodeWords[i];
		}
		for (i = count - 1; i >= 0; i--) {
			int quotient = this.CodeLengths[i] / total;
			int remainder = this.CodeLengths[i] % total;
			if (quotient == 0) {
				quotient++;
				remainder -= total;
			} else if (i == worst ? remainder <= total / 2 : remainder > total / 2) {
				quotient++;
				remainder -= total;
			}
			if (i > 0) {
				this.CodeLengths[i - 1] += remainder;
			}
			this.CodeLengths[i] = quotient;
			cost += Math.Abs(remainder);
		}
		value = 0;
		result = -1;
		for (i = 0; i < count; i++) {
			value = value * 10 + this.CodeLengths[i];
		}
		this.ModeFlags[3] = value;
		entry = CodeTable[value];
		if (entry != null) {
			result = (int)entry;
		}
		if (result >= minValue && result <= maxValue) {
			int slot = 0;
			while (slot < found && this.ModeCounts[slot] != result) {
				slot++;
			}
			if (slot < found) {
				this.ModeSums[slot]++;
				this.ModeSlots[slot] += cost;
			} else {
				this.ModeCounts[found] = result;
				this.ModeSums[found] = 1;
				this.ModeSlots[found] = cost;
				found++;
			}
		}

		if (found == 0) {
			result = -1;
		} else if (found == 1) {
			result = this.ModeCounts[0];
		} else {
			int best = 0;
			int bestIndex = 0;
			for (i = 0; i < found; i++) {
				if (this.ModeSums[i] > best) {
					best = this.ModeSums[i];
					bestIndex = i;
				}
			}
			int ties = 0;
			for (i = 0; i < found; i++) {
				if (this.ModeSums[i] == best) {
					ties++;
				}
			}
			result = this.ModeCounts[bestIndex];
			// With tied votes, the candidate with the smallest summed rounding error wins, and the
			// earliest one wins if costs are also equal.
			if (ties != 1) {
				int lowest = int.MaxValue;
				int pick = bestIndex;
				for (i = 0; i < found; i++) {
					if (this.ModeSums[i] == best && this.ModeSlots[i] < lowest) {
						lowest = this.ModeSlots[i];
						pick = i;
					}
				}
				result = this.ModeCounts[pick];
			}
		}
		// The fallback runs only when no pass matched and maxValue - minValue is exactly 928.
		if (result != -1 || maxValue - minValue != 928) {
			return result;
		}

		for (int row = 0; row < 4; row++) {
			for (i = 0; i < 8; i++) {
				// This step assumes eight elements and consumes ModeFlags, leaving each entry at
				// 0.
				this.SegmentBuffer[7 - i] = this.ModeFlags[row] % 10;
				this.ModeFlags[row] /= 10;
			}
			for (i = 0; i < 8; i++) {
				// Each element's error is its scaled width minus count × total, so an exact fit
				// gives 0.
				this.CodeCounts[i] = this.CodeWords[i] - this.SegmentBuffer[i] * total;
			}
			int peak = 0;
			int peakIndex = 0;
			for (i = 0; i < 8; i++) {
				if (Math.Abs(this.CodeCounts[i]) > peak) {
					peak = Math.Abs(this.CodeCounts[i]);
					peakIndex = i;
				}
			}
			if (peak == 0) {
				continue;
			}
			int error = this.CodeCounts[peakIndex];
			// Each attempt starts again from the original counts and moves one unit between the
			// element with the largest error and the element that differs most from it, which
			// keeps the total count the same.
			for (int attempt = 0; attempt < 3; attempt++) {
				int spread = 0;
				int farIndex = 0;
				for (i = 0; i < 8; i++) {
					if (Math.Abs(error - this.CodeCounts[i]) > spread) {
						spread = Math.Abs(error - this.CodeCounts[i]);
						farIndex = i;
					}
				}
				// The far element's error is set equal to the peak error, so the next attempt
				// picks a different partner.
				this.CodeCounts[farIndex] = error;
				if (spread == 0) {
					break;
				}
				for (i = 0; i < 8; i++) {
					this.SegmentIndex[i] = this.SegmentBuffer[i];
				}
				if (error < 0 && this.SegmentIndex[peakIndex] > 1) {
					this.SegmentIndex[peakIndex]--;
					this.SegmentIndex[farIndex]++;
				} else if (error > 0 && this.SegmentIndex[farIndex] > 1) {
					this.SegmentIndex[peakIndex]++;
					this.SegmentIndex[farIndex]--;
				}
				value = 0;
				for (i = 0; i < count; i++) {
					value = value * 10 + this.SegmentIndex[i];
				}
				entry = CodeTable[value];
				if (entry != null) {
					result = (int)entry;
				}
				if (result >= minValue && result <= maxValue) {
					int slot = 0;
					while (slot < found && this.ModeCounts[slot] != result) {
						slot++;
					}
					if (slot < found) {
						this.ModeSums[slot]++;
					} else {
						this.ModeCounts[found] = result;
						this.ModeSums[found] = 1;
						found++;
					}
					break;
				}
			}
			result = -1;
		}

		if (found == 0) {
			return -1;
		}
		if (found == 1) {
			return this.ModeCounts[0];
		}
		// Here the first candidate with the most votes wins, and cost plays no part.
		int most = 0;
		int mostIndex = 0;
		for (i = 0; i < found; i++) {
			if (this.ModeSums[i] > most) {
				most = this.ModeSums[i];
				mostIndex = i;
			}
		}
		return this.ModeCounts[mostIndex];
	}
}

/*
 * Decoder that recognises seven-run patterns in a sequence of run lengths. Classify turns seven
 * runs into a seven-digit code of 1s for narrow runs and 2s for wide ones, then looks that code up
 * in codeIndex. Scan slides this test across a row two runs at a time, while TryMatch applies it
 * once to the runs it is given. Each match's code is passed to a(...).
 */
using System.Collections;

internal class PatchPattern : DecoderBase {
    private const int PatternLength = 7;
    private static string[] patchNames = new string[]{"Patch I", "Patch II", "Patch III", "Patch IV", "Patch VI", "Patch T"};
    private static int[] patternCodes = new int[]{2121111, 2111112, 2111211, 1121211, 1111212, 1121112};
    /// <summary>
    /// Maps each pattern code to its index in patternCodes and patchNames; filled once by the
    /// static constructor.
    /// </summary>
    private static Hashtable codeIndex = new Hashtable();
    private int variant;

    static PatchPattern() {
        for (int index = 0; index < patternCodes.Length; index++) {
            codeIndex[patternCodes[index]] = index;
        }
    }

    /// <summary>
    /// The hash depends only on the type name and variant, so every PatchPattern with the same
    /// variant counts as a duplicate in FeatureRegistry's dedupe.
    /// </summary>
    internal override int ComputeHash() {
        string separator = "-";
        string[] parts = new string[2];
        parts[0] = base.GetType().Name;
        parts[1] = this.variant.ToString();
        return string.Join(separator, parts).GetHashCode();
    }

    internal static DecoderBase[] Create(GrayImage image) {
        DecoderBase[] decoders = new DecoderBase[1];
        decoders[0] = new PatchPattern();
        return decoders;
    }

    internal PatchPattern() {
        this.variant = 1;
    }

    internal override void Apply(GrayImage image) {
    }

    internal override long GetFlag() {
        return 2048L;
    }

    internal override double GetWeight() {
        return 1d;
    }

    /// <summary>
    /// Uses the first char's numeric value as the index into patchNames. A value of 2 gives Patch
    /// III; values of 6 or more throw IndexOutOfRangeException.
    /// </summary>
    internal override string GetPatchName(string value) {
        return patchNames[(int)value[0]];
    }

    internal override int GetLevel(int length) {
        if (length == 7) {
            return 1;
        }
        return -1;
    }

    internal override bool TryMatch(int index, int[] runs, BoundingBox first, BoundingBox second) {
        int code = this.Classify(runs, 0, 7, 12);
        if (code != -1) {
            ObjectList values = new ObjectList(1);
            values.Add(code);
            this.a(values, -1, first, second);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sums the first seven-run window, starting at run 3 when runs[0] is 0 and at run 1 otherwise,
    /// then advances two runs per step, updating the sum incrementally. A window is classified only
    /// when two conditions hold. The run before it must exceed sum/(2*variant), unless it is the
    /// first window. The run after it must exceed sum/2, unless the window ends at count-1. Returns
    /// the smallest sum among windows that classified, or int.MaxValue if none did.
    /// </summary>
    internal override int Scan(int row, int column, int count, int[] runs, int offset, int flags) {
        int start;
        if (runs[0] == 0) {
            start = 3;
        }
        else {
            start = 1;
        }
        int sum = runs[start];
        int index;
        for (index = 1; index < 7; index++) {
            sum += runs[start + index];
        }
        int best = int.MaxValue;
        int divisor = 2 * this.variant;
        while ((start + 7) <= count) {
            if ((start == 1) || (runs[start - 1] > (sum / divisor))) {
                if ((start + 7) == (count - 1) || (runs[start + 7] > (sum / 2))) {
                    int code = this.Classify(runs, start, 7, 12);
                    if (code != -1) {
                        this.a(row, column, runs, start, 7, offset, code, true, flags);
                        if (sum < best) {
                            best = sum;
                        }
                        this.a(row, column, runs, start, 7, offset, code, false, flags);
                        if (sum < best) {
                            best = sum;
                        }
                    }
                }
            }
            sum -= runs[start] + runs[start + 1];
            start += 2;
            sum += runs[start + 5] + runs[start + 6];
        }
        return best;
    }

    internal override double GetFactor() {
        return 1;
    }

    /// <summary>
    /// Rejects windows totalling under 40; unit is total/(length-1). A run below unit/4 or above
    /// 4*unit rejects the window, a run up to unit scores 1, and anything larger scores 2. Example:
    /// runs 10,5,10,5,5,5,5 total 45, unit 7, code 2121111, index 0.
    /// </summary>
    private int Classify(int[] runs, int start, int length, int limit) {
        int total = 0;
        int index;
        for (index = 0; index < length; index++) {
            total += runs[start + index];
        }
        if (total < 40) {
            return -1;
        }
        int unit = total / (length - 1);
        int code = 0;
        int position = 0;
        while (position < length) {
            code *= 10;
            if (runs[start + position] >= (unit / 4)) {
                if (runs[start + position] <= unit) {
                    code++;
                }
                else {
                    if (runs[start + position] > (unit * 4)) {
                        return -1;
                    }
                    code += 2;
                }
                position++;
            }
            else {
                return -1;
            }
        }
        object found = codeIndex[code];
        if (found == null) {
            return -1;
        }
        return (int)found;
    }

    internal override bool IsFinal() {
        return false;
    }
}

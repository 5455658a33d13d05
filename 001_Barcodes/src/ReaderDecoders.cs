using System;
using System.Collections.Generic;
using System.Drawing;
using Valrozo.Barcodes;
using ZXing;
using ZXing.Common;

/// <summary>
/// Base of the line decoders whose symbols the library's code does not decode: each scan line is
/// handed to a ZXing.Net row reader; where it finds a symbol, the first and last bar become the
/// start and stop guards of the engine, and the line traced between them is decoded again in
/// TryFit, so the placement gathers the readings of all lines.
/// </summary>
internal abstract class RowReaderDecoder : SymbolDecoder
{
    private long flags;

    /// <summary>The ZXing.Net row reader of the symbology.</summary>
    protected abstract Result DecodeRow(BitArray row);

    /// <summary>Decoder flags of the symbology read for the given reader mask.</summary>
    protected abstract long FlagsFor(long limit);

    internal override void Prepare(ScanSource context)
    {
        flags = FlagsFor(context.GetFlags());
    }

    internal override long GetFlags() { return flags; }

    internal override double Measure() { return 0; }

    internal override double Weight() { return 0; }

    internal override bool IsDirectional() { return false; }

    internal override string TranslateName(string text) { return text; }

    /// <summary>A traced symbol starts and ends with a bar, so it has an odd number of runs.</summary>
    internal override int Transform(int count)
    {
        return count >= 5 && count % 2 == 1 ? count : -1;
    }

    /// <summary>Builds a row of modules from runs (bars first) with a quiet zone on both sides.</summary>
    private static BitArray ToRow(int[] runs, int start, int count)
    {
        int total = 0;
        for (int i = 0; i < count; i++)
            total += runs[start + i];
        int quiet = Math.Max(10, total / 5);
        BitArray row = new BitArray(total + 2 * quiet);
        int position = quiet;
        for (int i = 0; i < count; i++)
        {
            if (i % 2 == 0)
                row.setRange(position, position + runs[start + i]);
            position += runs[start + i];
        }
        return row;
    }

    private Result Decode(BitArray row)
    {
        try
        {
            return DecodeRow(row);
        }
        catch (ReaderException)
        {
            return null;
        }
        catch (ArgumentException)
        {
            return null;
        }
        catch (IndexOutOfRangeException)
        {
            return null;
        }
    }

    internal override bool TryFit(int count, int[] runs, Segment first, Segment second)
    {
        if (count < 0 || runs == null)
            return false;
        Result result = Decode(ToRow(runs, 0, count));
        if (result == null || string.IsNullOrEmpty(result.Text))
            return false;
        DigitList characters = new DigitList(result.Text.Length);
        foreach (char c in result.Text)
            characters.Add(c);
        BuildSegment(characters, -1, first, second);
        return true;
    }

    /// <summary>
    /// Decodes the whole scan line; a symbol found on it gives a start guard at its first bar and
    /// a stop guard at its last. Returns the symbol's width, or int.MaxValue when there is none.
    /// </summary>
    internal override int ComputeSpan(int x, int y, int count, int[] runs, int angle, int threshold)
    {
        // runs[0] is the bright run before the first bar; the line holds count - 1 runs.
        int lineRuns = count - 1;
        if (lineRuns < 7)
            return int.MaxValue;
        Result result = Decode(ToRow(runs, 1, lineRuns));
        if (result == null || result.ResultPoints == null || result.ResultPoints.Length < 2)
            return int.MaxValue;
        int quiet = 0;
        int total = 0;
        for (int i = 1; i < count; i++)
            total += runs[i];
        quiet = Math.Max(10, total / 5);
        // The reported points lie inside the start and stop patterns; the symbol reaches out from
        // them to the first wide space (a quiet zone of at least five narrowest elements).
        float left = result.ResultPoints[0].X - quiet;
        float right = result.ResultPoints[result.ResultPoints.Length - 1].X - quiet;
        int[] starts = new int[count + 1];
        int narrow = int.MaxValue;
        for (int i = 1; i < count; i++)
        {
            starts[i + 1] = starts[i] + runs[i];
            if (starts[i] >= left && starts[i] <= right)
                narrow = Math.Min(narrow, runs[i]);
        }
        if (narrow == int.MaxValue)
            return int.MaxValue;
        int first = 1;
        while (first + 2 < count && starts[first + 2] <= left)
            first += 2;
        while (first > 1 && runs[first - 1] < 5 * narrow)
            first -= 2;
        int last = count - 1 - (count % 2 == 0 ? 1 : 0);
        if (last % 2 == 0)
            last--;
        while (last - 2 >= 1 && starts[last - 2] + runs[last - 2] >= right)
            last -= 2;
        while (last + 2 < count && runs[last + 1] < 5 * narrow)
            last += 2;
        if (last <= first)
            return int.MaxValue;
        CreateRun(x, y, runs, first, 1, angle, 0, true, threshold);
        CreateRun(x, y, runs, last, 1, angle, 0, false, threshold);
        int width = 0;
        for (int i = first; i <= last; i++)
            width += runs[i];
        return width;
    }
}

/// <summary>
/// Code 128 decoder (ZXing.Net's Code128Reader). Run is the preparation of each scan; EnableGs1() makes
/// the decoder read GS1-128: the leading FNC1 is required and later ones become the group
/// separator.
/// </summary>
internal class StepBase : RowReaderDecoder
{
    private bool gs1;

    internal override void Prepare(ScanSource context)
    {
        Run(context);
    }

    internal virtual void Run(ScanSource context)
    {
        base.Prepare(context);
    }

    internal void EnableGs1()
    {
        gs1 = true;
    }

    protected override long FlagsFor(long limit) { return GetFlags() == 0 ? 4L : GetFlags(); }

    internal override long GetFlags()
    {
        long own = base.GetFlags();
        return own == 0 ? 4L : own;
    }

    protected override Result DecodeRow(BitArray row)
    {
        Dictionary<DecodeHintType, object> hints = new Dictionary<DecodeHintType, object>();
        if (gs1)
            hints[DecodeHintType.ASSUME_GS1] = true;
        return new ZXing.OneD.Code128Reader().decodeRow(0, row, hints);
    }
}

/// <summary>
/// Interleaved 2 of 5 (also ITF-14) and Matrix 2 of 5 decoder. The reader's mask tells which:
/// ITF is read by ZXing.Net's ITFReader; Matrix 2 of 5 (start: wide bar and five narrow
/// elements, digits of three bars and three spaces with two wide, stop: wide bar and four narrow
/// elements) is decoded here and a last digit that is its mod-10 check digit is dropped.
/// </summary>
internal class Interleaved2Of5BarcodeDecoder : RowReaderDecoder
{
    private const long MatrixFlag = 17592186044416L;
    private static readonly string[] MatrixDigits = { "001100", "100010", "010010", "110000", "001010", "101000", "011000", "000110", "100100", "010100" };

    protected override long FlagsFor(long limit)
    {
        if (limit != -1 && (limit & MatrixFlag) != 0)
            return MatrixFlag;
        if (limit != -1 && (limit & 1024L) != 0)
            return 1024L;
        return 512L;
    }

    protected override Result DecodeRow(BitArray row)
    {
        if (GetFlags() == MatrixFlag)
            return DecodeMatrix(row);
        Dictionary<DecodeHintType, object> hints = new Dictionary<DecodeHintType, object>();
        List<int> lengths = new List<int>();
        for (int length = 2; length <= 80; length += 2)
            lengths.Add(length);
        hints[DecodeHintType.ALLOWED_LENGTHS] = lengths.ToArray();
        return new ZXing.OneD.ITFReader().decodeRow(0, row, hints);
    }

    /// <summary>Wide/narrow flags of the elements: wide is more than 1.5 times the narrowest.</summary>
    private static string Classify(List<int> runs, int start, int count)
    {
        int narrow = int.MaxValue;
        for (int i = 0; i < count; i++)
            narrow = Math.Min(narrow, runs[start + i]);
        char[] flags = new char[count];
        for (int i = 0; i < count; i++)
            flags[i] = runs[start + i] * 2 > narrow * 3 ? '1' : '0';
        return new string(flags);
    }

    private static Result DecodeMatrix(BitArray row)
    {
        List<int> runs = new List<int>();
        List<int> starts = new List<int>();
        int position = row.getNextSet(0);
        while (position < row.Size)
        {
            bool bar = row[position];
            int end = bar ? row.getNextUnset(position) : row.getNextSet(position);
            starts.Add(position);
            runs.Add(end - position);
            position = end;
        }
        // The last run is the trailing quiet zone.
        int elements = runs.Count - 1;
        if (elements < 17 || (elements - 11) % 6 != 0)
            return null;
        if (Classify(runs, 0, 6) != "100000" || Classify(runs, elements - 5, 5) != "10000")
            return null;
        System.Text.StringBuilder digits = new System.Text.StringBuilder();
        for (int start = 6; start < elements - 5; start += 6)
        {
            int digit = Array.IndexOf(MatrixDigits, Classify(runs, start, 6));
            if (digit < 0)
                return null;
            digits.Append((char)('0' + digit));
        }
        string text = digits.ToString();
        int sum = 0;
        for (int i = text.Length - 2, weight = 3; i >= 0; i--, weight = 4 - weight)
            sum += (text[i] - '0') * weight;
        // The check digit is optional (CheckCharacters is off): a last digit that is not the check
        // of the others is data.
        if ((10 - sum % 10) % 10 == text[text.Length - 1] - '0')
            text = text.Substring(0, text.Length - 1);
        return new Result(text, null,
            new ResultPoint[] { new ResultPoint(starts[0], 0), new ResultPoint(starts[elements - 1] + runs[elements - 1], 0) }, BarcodeFormat.All_1D);
    }
}

/// <summary>Code 93 decoder (ZXing.Net's Code93Reader).</summary>
internal class Code93Decoder : RowReaderDecoder
{
    protected override long FlagsFor(long limit) { return 33554432L; }

    protected override Result DecodeRow(BitArray row)
    {
        return new ZXing.OneD.Code93Reader().decodeRow(0, row, null);
    }
}

/// <summary>Code 93 decoder with the full ASCII shift pairs decoded (ZXing.Net's Code93Reader).</summary>
internal class Code93ExtendedBarcodeDecoder : Code93Decoder
{
    protected override long FlagsFor(long limit) { return 32L; }
}

/// <summary>MSI decoder (ZXing.Net's MSIReader, mod-10 check digit verified).</summary>
internal class MSIDecoder : RowReaderDecoder
{
    protected override long FlagsFor(long limit) { return 67108864L; }

    protected override Result DecodeRow(BitArray row)
    {
        return new ZXing.OneD.MSIReader(true).decodeRow(0, row, null);
    }
}

/// <summary>
/// QR Code decoder: locates and decodes the symbols of the whole image with ZXing.Net's
/// QRCodeReader and adds a placement framed by the finder patterns for each.
/// </summary>
internal class QRCodeDecoder : SymbolDecoder
{
    internal override void Prepare(ScanSource context) { }
    internal override long GetFlags() { return 131072L; }
    internal override double Measure() { return 0; }
    internal override double Weight() { return 0; }
    internal override bool IsDirectional() { return false; }
    internal override string TranslateName(string text) { return text; }
    internal override int Transform(int count) { return -1; }
    internal override bool TryFit(int count, int[] runs, Segment first, Segment second) { return false; }
    internal override int ComputeSpan(int x, int y, int count, int[] runs, int angle, int threshold) { return int.MaxValue; }

    internal override void RenderFrame(ScanSource context, Orientation2 orientation, int[] widths, PlacementList results)
    {
    }

    internal override void PrepareScan(ScanSource context, int[] thresholds, RegionSet regions, ScanOptions canvas)
    {
        int width = context.GetImageWidth();
        int height = context.GetImageHeight();
        byte[] gray = new byte[width * height];
        for (int y = 0; y < height; y++)
            for (int x = 0; x < width; x++)
                gray[y * width + x] = (byte)context.GetPixelValue(x, y);
        BinaryBitmap image = new BinaryBitmap(new HybridBinarizer(new RGBLuminanceSource(gray, width, height, RGBLuminanceSource.BitmapFormat.Gray8)));
        Dictionary<DecodeHintType, object> hints = new Dictionary<DecodeHintType, object>();
        hints[DecodeHintType.TRY_HARDER] = true;
        Result result;
        try
        {
            result = new ZXing.QrCode.QRCodeReader().decode(image, hints);
        }
        catch (ReaderException)
        {
            return;
        }
        if (result == null || result.ResultPoints == null || result.ResultPoints.Length < 3)
            return;
        // Finder centres: bottom-left, top-left, top-right; the fourth corner completes the square.
        ResultPoint bottomLeft = result.ResultPoints[0], topLeft = result.ResultPoints[1], topRight = result.ResultPoints[2];
        int[] xs = { (int)topLeft.X, (int)topRight.X, (int)(topRight.X + bottomLeft.X - topLeft.X), (int)bottomLeft.X };
        int[] ys = { (int)topLeft.Y, (int)topRight.Y, (int)(topRight.Y + bottomLeft.Y - topLeft.Y), (int)bottomLeft.Y };
        int size = (int)Math.Max(1, topLeft.X < topRight.X ? (topRight.X - topLeft.X) / 10 : 1);
        regions.TryAddRegion(new WordPlacement(result.Text, new BoardFrame(xs, ys, 4), 0, GetFlags(), size, null));
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Valrozo.Barcodes;

/// <summary>
/// What a decoder reads from: the image, its pixel reader and the scan settings. The scanner
/// (BitmapBarcodeScanner) implements it.
/// </summary>
internal abstract class ScanSource
{
    internal abstract int GetPixelValue(int x, int y);
    internal abstract Color GetBackColor();
    internal abstract bool IsInverted();
    internal abstract Bitmap GetSourceBitmap();
    internal abstract int GetBitmapHeight();
    internal abstract int GetBitmapWidth();
    internal abstract bool IsMirrored();
    internal abstract bool IsScanEnabled();
    internal abstract Bitmap GetBitmap();
    internal abstract Rectangle GetScanRegion();
    internal abstract PixelReader GetPixelSource();
    internal abstract Orientation GetMode();
    internal abstract int GetImageWidth();
    internal abstract int GetImageHeight();
    internal abstract ScanOptions GetScanOptions();
    internal abstract ResultHandler GetResultHandler();
    internal abstract bool IsPartial();
    internal abstract int GetSampleStep();
    internal abstract long GetEvaluationLimit();
    internal abstract void SetResultHandler(ResultHandler handler);
    internal abstract bool IsComplete();

    internal Bitmap Image() { return GetSourceBitmap(); }
    internal PixelReader Reader() { return GetPixelSource(); }
    internal Rectangle Area() { return GetScanRegion(); }
    internal int OriginX() { return GetImageWidth(); }
    internal int OriginY() { return GetImageHeight(); }
    internal int GetWidth() { return GetImageWidth(); }
    internal int GetHeight() { return GetImageHeight(); }
    internal int GetPixel(int x, int y) { return GetPixelValue(x, y); }

    /// <summary>The reader's flag mask; decoders that serve several symbologies read theirs from it.</summary>
    internal long GetFlags() { return GetEvaluationLimit(); }

    /// <summary>Guard runs left out of a Both pass; no reader sets any.</summary>
    internal SegmentList Exclusions() { return null; }

    /// <summary>Whether the codes carry check characters that the decoders verify (Code 39 and
    /// 2 of 5 check character, Code 11 second check digit); off unless set.</summary>
    internal bool CheckCharacters;

    /// <summary>Whether decoded postal placements keep the spans found while decoding.</summary>
    internal bool KeepSpans;

}

/// <summary>
/// Base of the decoders that look their element widths up in a pattern table.
/// </summary>
internal abstract class EncoderBase : SymbolDecoder
{
    private readonly Hashtable patterns;

    internal EncoderBase(Hashtable patterns)
    {
        this.patterns = patterns;
    }

    /// <summary>
    /// Reads count runs from start as a pattern of the given number of modules: each width is
    /// rounded to whole modules (at least one, at most four), the widths are written as decimal
    /// digits (3, 2, 1, 1 gives 3211) and looked up in the pattern table. Returns the code when it
    /// lies between min and max, otherwise -1.
    /// </summary>
    internal int MatchPattern(int[] runs, int start, int count, int modules, int min, int max)
    {
        int total = 0;
        for (int i = 0; i < count; i++)
            total += runs[start + i];
        if (total <= 0)
            return -1;
        int[] widths = new int[count];
        double[] errors = new double[count];
        int sum = 0;
        for (int i = 0; i < count; i++)
        {
            double exact = (double)runs[start + i] * modules / total;
            widths[i] = Math.Max(1, Math.Min(4, (int)Math.Round(exact)));
            errors[i] = exact - widths[i];
            sum += widths[i];
        }
        // A sum off by a module is corrected on the element that was rounded the most.
        while (sum != modules)
        {
            int worst = -1;
            for (int i = 0; i < count; i++)
            {
                bool can = sum < modules ? widths[i] < 4 : widths[i] > 1;
                if (can && (worst < 0 || (sum < modules ? errors[i] > errors[worst] : errors[i] < errors[worst])))
                    worst = i;
            }
            if (worst < 0)
                return -1;
            int step = sum < modules ? 1 : -1;
            widths[worst] += step;
            errors[worst] -= step;
            sum += step;
        }
        int key = 0;
        for (int i = 0; i < count; i++)
            key = key * 10 + widths[i];
        object code = patterns[key];
        if (code == null)
            return -1;
        int value = (int)code;
        return value >= min && value <= max ? value : -1;
    }

    // A decoder overrides either these names or the SymbolDecoder ones they stand for.
    internal virtual void ResetState(ScanSource context) { }
    internal virtual long GetFormatFlags() { return 0; }
    internal virtual double GetMaxAverageVariance() { return 0; }
    internal virtual string DecodeDigitString(string text) { return text; }
    internal virtual int MatchStartGuard(int count) { return -1; }
    internal virtual bool DecodeRow(int count, int[] widths, Segment first, Segment second) { return false; }
    internal virtual int FindPatternEnd(int x, int y, int count, int[] widths, int angle, int threshold) { return int.MaxValue; }
    internal virtual double GetMaxIndividualVariance() { return 0; }
    internal virtual bool UsesChecksum() { return false; }
    protected internal virtual void ValidateChecksum(WordPlacement placement) { }

    internal override void Prepare(ScanSource context) { ResetState(context); }
    internal override long GetFlags() { return GetFormatFlags(); }
    internal override double Measure() { return GetMaxAverageVariance(); }
    internal override string TranslateName(string name) { return DecodeDigitString(name); }
    internal override int Transform(int value) { return MatchStartGuard(value); }
    internal override bool TryFit(int index, int[] widths, Segment first, Segment second) { return DecodeRow(index, widths, first, second); }
    internal override int ComputeSpan(int x, int y, int angle, int[] widths, int start, int count) { return FindPatternEnd(x, y, angle, widths, start, count); }
    internal override double Weight() { return GetMaxIndividualVariance(); }
    internal override bool IsDirectional() { return UsesChecksum(); }
    protected internal override void OnSegmentAdded(WordPlacement placement) { ValidateChecksum(placement); }
}

internal enum Orientation
{
    Quarter = 1,
    Half = 2,
    ThreeQuarter = 4,
    Full2 = 8
}

internal enum Orientation2
{
    Normal,
    Rotated,
    Alternate,
    Both
}


/// <summary>Placements (decoded words) found by a decoder.</summary>
internal class PlacementList : List<WordPlacement>
{
    internal WordPlacement ItemAt(int index) { return this[index]; }
    internal void Append(WordPlacement placement) { Add(placement); }
    internal void AddCode(WordPlacement placement) { Add(placement); }
    internal void Delete(WordPlacement placement) { Remove(placement); }
    internal void AddItems(PlacementList placements) { AddRange(placements); }
    internal WordPlacement GetItem(int index) { return this[index]; }
}

/// <summary>Guard runs (segments) found on the scan lines.</summary>
internal class SegmentList : List<Segment>
{
    internal Segment ItemAt(int index) { return this[index]; }
    internal void Append(Segment segment) { Add(segment); }
}

/// <summary>Decoded symbol values of one row, in order.</summary>
internal class DigitList : List<int>
{
    internal DigitList() { }
    internal DigitList(int capacity) : base(capacity) { }
    internal void SetValue(int index, int value) { this[index] = value; }
    internal int DigitAt(int index) { return this[index]; }
    internal int GetValue(int index) { return this[index]; }
}

/// <summary>Regions (candidates) found by a region scanner.</summary>
internal class PointList : List<Candidate> { }

internal class DecoderList : List<SymbolDecoder>
{
    internal SymbolDecoder ItemAt(int index) { return this[index]; }
}

/// <summary>
/// One pass of the reading pipeline over a decode context.
/// </summary>
internal abstract class IProcessingStage
{
    internal abstract void Collect(DecodeContext context);
}

/// <summary>
/// The scanner being read and the list the stages fill with placements.
/// </summary>
internal class DecodeContext
{
    private readonly ScanSource source;
    private readonly PlacementList results;

    internal DecodeContext(ScanSource source, PlacementList results)
    {
        this.source = source;
        this.results = results;
    }

    internal ScanSource GetSource() { return source; }
    internal PlacementList GetResults() { return results; }
}

/// <summary>
/// Runs its stages in order over the same context.
/// </summary>
internal abstract class PipelineBase : IProcessingStage
{
    private IProcessingStage[] stages = new IProcessingStage[0];

    internal void SetStages(IProcessingStage[] stages)
    {
        this.stages = stages;
    }

    internal abstract void Configure(DecodeContext context);

    internal override void Collect(DecodeContext context)
    {
        Configure(context);
        foreach (IProcessingStage stage in stages)
            stage.Collect(context);
    }
}

/// <summary>
/// Locates two-dimensional symbols: the decoder scans the image for symbol regions
/// (SymbolDecoder.PrepareScan) and adds a placement for each one it decodes. Line decoders
/// locate nothing here.
/// </summary>
internal class LocateStage<T0> : IProcessingStage where T0 : SymbolDecoder, new()
{
    internal override void Collect(DecodeContext context)
    {
        ScanSource render = context.GetSource();
        SymbolDecoder renderer = new T0();
        renderer.Prepare(render);
        ScanOptions canvas = render.GetScanOptions();
        using (new ScanSession(render.GetPixelSource()))
            renderer.PrepareScan(render, new int[] { canvas.GetThreshold(128) }, new RegionSet(context.GetResults()), canvas);
    }
}

/// <summary>
/// Orders the placements from top to bottom and left to right, as they stand in the image.
/// </summary>
internal class ScanStage : IProcessingStage
{
    internal override void Collect(DecodeContext context)
    {
        context.GetResults().Sort(delegate(WordPlacement first, WordPlacement second)
        {
            int byRow = first.Bounds().Y.CompareTo(second.Bounds().Y);
            return byRow != 0 ? byRow : first.Bounds().X.CompareTo(second.Bounds().X);
        });
    }
}

/// <summary>
/// Drops placements without a decoded word and, of two placements with the same word over the
/// same area (one symbol found in two passes), keeps the one read on more lines.
/// </summary>
internal class ResultStage : IProcessingStage
{
    internal override void Collect(DecodeContext context)
    {
        PlacementList results = context.GetResults();
        results.RemoveAll(delegate(WordPlacement placement) { return placement.Word() == null; });
        for (int i = results.Count - 1; i > 0; i--)
        {
            for (int j = i - 1; j >= 0; j--)
            {
                if (results[i].Word() == results[j].Word() && results[i].Bounds().IntersectsWith(results[j].Bounds()))
                {
                    if (results[i].Usage() > results[j].Usage())
                        results[j] = results[i];
                    results.RemoveAt(i);
                    break;
                }
            }
        }
    }
}

/// <summary>
/// Keeps the placements of the symbologies asked for: the reader's limit is the mask of decoder
/// flags it accepts (-1 accepts all).
/// </summary>
internal class DecodeStage : IProcessingStage
{
    internal override void Collect(DecodeContext context)
    {
        long limit = context.GetSource().GetEvaluationLimit();
        if (limit == -1L)
            return;
        context.GetResults().RemoveAll(delegate(WordPlacement placement) { return (placement.Tag() & limit) == 0; });
    }
}

/// <summary>
/// The runner of a scanner with no decoder of its own: it reads the image with each line
/// decoder in turn, then orders, cleans and filters the results like ReaderRegistry.
/// </summary>
internal class SimpleScanRunner : PipelineBase
{
    internal SimpleScanRunner()
    {
        SetStages(new IProcessingStage[]
        {
            new RotatedDecodeStage<Ean13Reader>(),
            new RotatedDecodeStage<Ean8Reader>(),
            new RotatedDecodeStage<UpcADecoder>(),
            new RotatedDecodeStage<Code39Decoder>(),
            new RotatedDecodeStage<StepBase>(),
            new RotatedDecodeStage<CodabarReader>(),
            new RotatedDecodeStage<Interleaved2Of5BarcodeDecoder>(),
            new RotatedDecodeStage<Code93Decoder>(),
            new ScanStage(),
            new ResultStage(),
            new DecodeStage()
        });
    }

    internal override void Configure(DecodeContext context)
    {
    }
}

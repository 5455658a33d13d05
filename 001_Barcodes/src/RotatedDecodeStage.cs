/*
 * Decodes with one symbol decoder type in up to three passes, Normal, Rotated and Alternate, and
 * skips the later passes once results exist. Each pass builds a pixel buffer, traces the angles
 * chosen by the mode bits, then has the decoder render the frame into a placement list. For
 * inverted sources, the first placement carrying one of four tags gets an extra supplement
 * decoding. One decoder instance, prepared once, serves every pass.
 */
using System;

/// <summary>
/// Runs one symbol decoder over the image in up to three orientations and adds each pass's segments
/// to the shared results.
/// </summary>
internal class RotatedDecodeStage<T0> : IProcessingStage where T0 : SymbolDecoder, new()
{
    /// <summary>
    /// Mode bits 1, 2, 4 and 8 select angles 90, 180, 270 and 360, tried in that order, so mode 5
    /// traces 90 then 270. Normal uses FindBestPath, whose returned step feeds the next angle's
    /// call. Rotated uses FillPatternRowsAlt and leaves the step as given. Any other orientation
    /// traces nothing and returns the step unchanged.
    /// </summary>
    private static int TraceAngles(SymbolDecoder renderer, Orientation2 orientation, int[] buffer, int step, ScanSource context)
    {
        if (((int) context.GetMode() & 1) > 0)
        {
            if (orientation == Orientation2.Normal)
            {
                step = ContourTracer.FindBestPath(context.GetScanOptions(), context.GetPixelSource(), context.GetResultHandler(), context.GetImageWidth(), context.GetImageHeight(), renderer, buffer, step, 90, context.GetSampleStep());
            }
            else if (orientation == Orientation2.Rotated)
            {
                ContourTracer.FillPatternRowsAlt(context.GetScanOptions(), context.GetPixelSource(), context.GetResultHandler(), context.GetImageWidth(), context.GetImageHeight(), renderer, buffer, 90, context.GetSampleStep());
            }
        }
        if (((int) context.GetMode() & 2) > 0)
        {
            if (orientation == Orientation2.Normal)
            {
                step = ContourTracer.FindBestPath(context.GetScanOptions(), context.GetPixelSource(), context.GetResultHandler(), context.GetImageWidth(), context.GetImageHeight(), renderer, buffer, step, 180, context.GetSampleStep());
            }
            else if (orientation == Orientation2.Rotated)
            {
                ContourTracer.FillPatternRowsAlt(context.GetScanOptions(), context.GetPixelSource(), context.GetResultHandler(), context.GetImageWidth(), context.GetImageHeight(), renderer, buffer, 180, context.GetSampleStep());
            }
        }
        if (((int) context.GetMode() & 4) > 0)
        {
            if (orientation == Orientation2.Normal)
            {
                step = ContourTracer.FindBestPath(context.GetScanOptions(), context.GetPixelSource(), context.GetResultHandler(), context.GetImageWidth(), context.GetImageHeight(), renderer, buffer, step, 270, context.GetSampleStep());
            }
            else if (orientation == Orientation2.Rotated)
            {
                ContourTracer.FillPatternRowsAlt(context.GetScanOptions(), context.GetPixelSource(), context.GetResultHandler(), context.GetImageWidth(), context.GetImageHeight(), renderer, buffer, 270, context.GetSampleStep());
            }
        }
        if (((int) context.GetMode() & 8) > 0)
        {
            if (orientation == Orientation2.Normal)
            {
                step = ContourTracer.FindBestPath(context.GetScanOptions(), context.GetPixelSource(), context.GetResultHandler(), context.GetImageWidth(), context.GetImageHeight(), renderer, buffer, step, 360, context.GetSampleStep());
            }
            else if (orientation == Orientation2.Rotated)
            {
                ContourTracer.FillPatternRowsAlt(context.GetScanOptions(), context.GetPixelSource(), context.GetResultHandler(), context.GetImageWidth(), context.GetImageHeight(), renderer, buffer, 360, context.GetSampleStep());
            }
        }
        return step;
    }

    private static PlacementList BuildSegments(SymbolDecoder renderer, Orientation2 orientation, ScanSource context)
    {
        int[] buffer = null;
        // The step starts at 0x80 (128) and is refined only when the options both allow refinement
        // and ask for a quick scan.
        int step = 0x80;
        if (context.GetScanOptions().CanRefine() && context.GetScanOptions().IsQuickScan())
        {
            step = context.GetScanOptions().Refine(step);
        }
        using (ScanSession session = new ScanSession(context.GetPixelSource()))
        {
            // The buffer holds width plus height entries with a floor of 100: a 640x480 image gets
            // 1120 and a 40x30 image gets 100.
            buffer = new int[Math.Max(context.GetImageWidth() + context.GetImageHeight(), 100)];
            step = TraceAngles(renderer, orientation, buffer, step, context);
            PlacementList segments = new PlacementList();
            renderer.RenderFrame(context, orientation, buffer, segments);
            if (context.IsInverted())
            {
                foreach (WordPlacement placement in segments)
                {
                    // Only the first placement carrying one of these four tags is handled, because
                    // the break after it skips the rest.
                    if (placement.Tag() == 128L || placement.Tag() == 256L || placement.Tag() == 4194304L || placement.Tag() == 8388608L)
                    {
                        SupplementDecoder writer = new SupplementDecoder(2);
                        writer.DrawSymbol(placement, context, buffer);
                        // If variant 2 left the placement without a match, it is drawn again with
                        // variant 5.
                        if (placement.Match() == null)
                        {
                            writer.SetVariant(5);
                            writer.DrawSymbol(placement, context, buffer);
                        }
                        break;
                    }
                }
            }
            // The session is disposed as the using block exits on return, and the list outlives
            // it.
            return segments;
        }
    }

    internal override void Collect(DecodeContext context)
    {
        // The result handler on the shared source is cleared before any pass runs, so the tracing
        // calls in this stage receive null.
        context.GetSource().SetResultHandler(null);
        SymbolDecoder renderer = new T0();
        renderer.Prepare(context.GetSource());
        PlacementList segments = BuildSegments(renderer, Orientation2.Normal, context.GetSource());
        context.GetResults().AddItems(segments);
        // The count is of the whole shared results collection, not only this pass's segments.
        if (context.GetResults().Count >= 1)
        {
            return;
        }
        // A quick scan never goes past the Normal pass.
        if (context.GetSource().GetScanOptions().IsQuickScan())
        {
            return;
        }
        segments = BuildSegments(renderer, Orientation2.Rotated, context.GetSource());
        context.GetResults().AddItems(segments);
        if (context.GetResults().Count != 0)
        {
            return;
        }
        // Alternate runs only when both earlier passes found nothing. TraceAngles traces no angles
        // for it, so only RenderFrame and the inverted handling act.
        segments = BuildSegments(renderer, Orientation2.Alternate, context.GetSource());
        context.GetResults().AddItems(segments);
    }
}

/*
 * Applies a wrapped ImageFilter2 Repeats times in a chain. Each pass feeds its output into the
 * next, and each intermediate result is disposed once consumed. It offers Bitmap, BitmapData,
 * Frame and into-destination entry points, and reports the inner filter's pixel formats as its
 * own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

internal class RepeatFilter : ImageFilter2, IPixelFormatSource
{
    private int repeats = 1;
    private ImageFilter2 inner;
    Dictionary<PixelFormat, PixelFormat> IPixelFormatSource.a()
    {
        return this.SupportedFormats;
    }

    public Dictionary<PixelFormat, PixelFormat> SupportedFormats
    {
        // The cast throws InvalidCastException if the inner filter does not implement
        // IPixelFormatSource.
        get { return ((IPixelFormatSource) this.inner).a(); }
    }

    public ImageFilter2 Inner
    {
        get { return this.inner; }
        set { this.inner = value; }
    }

    public int Repeats
    {
        get { return this.repeats; }
        // Clamps to 1..255: 0 becomes 1, and 300 becomes 255.
        set { this.repeats = Math.Max(1, Math.Min(byte.MaxValue, value)); }
    }

    public RepeatFilter(ImageFilter2 filter)
    {
        this.inner = filter;
    }

    public RepeatFilter(ImageFilter2 filter, int count)
    {
        this.inner = filter;
        this.repeats = count;
    }

    public Bitmap Apply(Bitmap image)
    {
        BitmapData data = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, image.PixelFormat);
        Bitmap result = this.ApplyData(data);
        image.UnlockBits(data);
        return result;
    }

    public Bitmap ApplyData(BitmapData data)
    {
        // The first pass reads the locked data. With Repeats = 3 there are three calls, and two
        // intermediates are disposed; the caller owns the returned bitmap.
        Bitmap bitmap1 = this.inner.a(data);
        for (int index = 1; index < this.repeats; ++index)
        {
            Bitmap bitmap2 = bitmap1;
            bitmap1 = this.inner.a(bitmap2);
            bitmap2.Dispose();
        }
        return bitmap1;
    }

    public Frame ApplyFrame(Frame source)
    {
        Frame result = this.inner.a(source);
        for (int index = 1; index < this.repeats; ++index)
        {
            Frame previous = result;
            result = this.inner.a(previous);
            previous.Dispose();
        }
        return result;
    }

    public void ApplyInPlace(Frame source, Frame destination)
    {
        // With a single pass, the filter writes straight into destination.
        if (this.repeats == 1)
        {
            this.inner.a(source, destination);
        }
        else
        {
            Frame result = this.inner.a(source);
            int count = this.repeats - 1;
            // Runs repeats - 1 passes into new frames before the final pass into destination. With
            // 3 repeats: a(source), one loop pass, then a(result, destination).
            for (int index = 1; index < count; ++index)
            {
                Frame previous = result;
                result = this.inner.a(previous);
                previous.Dispose();
            }
            this.inner.a(result, destination);
            // Only the last intermediate is disposed; source and destination are left to the
            // caller.
            result.Dispose();
        }
    }
}

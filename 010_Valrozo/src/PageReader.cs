/*
 * Inspects a PageSource block by block until it can choose a ConversionMode, then creates the
 * matching processor through options and forwards every later TryAdvance and Advance call to it.
 * Until that switch, Advance runs the inspection and TryAdvance returns false after running it.
 * blockCount limits how many blocks are examined before the choice falls back to Complete.
 */
using System;

internal class PageReader : ConverterBase3, IDisposable
{
    ConverterBase3 next;
    /// <summary>
    /// Counts inspected Ready and Partial blocks.
    /// </summary>
    int blockCount;
    TextWriterBase output;
    PageSource source;
    ConversionOptions2 options;

    public PageReader(PageSource source, TextWriterBase output, ConversionOptions2 options)
    {
        this.source = source;
        this.output = output;
        this.options = options;
    }

    public override bool TryAdvance()
    {
        if(next != null)
            return next.TryAdvance();
        Advance();
        return false;
    }

    void Transform()
    {
        while(true)
        {
            // When ai reports a block, its kind decides; otherwise al may force Complete, or
            // b(false) is asked for more input and the loop repeats.
            if(source.ai())
            {
                var kind = source.ad();
                // End returns without choosing a mode, so the next Advance inspects again.
                if(kind == BlockKind.End)
                    return;
                if(kind == BlockKind.Ready)
                {
                    // Only a Ready block met before any other counted block is passed over; a
                    // later one switches to Complete.
                    if(blockCount++ != 0)
                        SwitchTo(ConversionMode.Complete);
                    return;
                }
                if(kind != BlockKind.Partial)
                {
                    SwitchTo(ConversionMode.Complete);
                    return;
                }
                // Post-increment: the Partial block that finds blockCount already at 11 switches
                // to Complete.
                if(blockCount++ > 10)
                {
                    SwitchTo(ConversionMode.Complete);
                    return;
                }
                if(source.ab() == 291)
                {
                    if(source.ak() < 1)
                        SwitchTo(ConversionMode.Complete);
                    else
                        SwitchTo(ConversionMode.Empty);
                    return;
                }
                if(source.ab() == 328)
                    SwitchTo(ConversionMode.Fail);
                // Other Partial values leave the mode undecided until more blocks arrive.
                return;
            }
            if(source.al())
            {
                SwitchTo(ConversionMode.Complete);
                return;
            }
            // If b(false) returns false, inspection pauses until the next Advance.
            if(!source.b(false))
                return;
        }
    }

    void SwitchTo(ConversionMode mode)
    {
        // source.p runs before the processor is created from the same source.
        source.p();
        next = options.CreateProcessor(mode, source, output);
    }

    public override void Advance()
    {
        if(next != null)
        {
            next.Advance();
            return;
        }
        Transform();
    }

    void IDisposable.Dispose()
    {
        // Only source and output are released here; next is not disposed.
        if(source is IDisposable)
            ((IDisposable)source).Dispose();

        if(output != null)
            ((IDisposable)output).Dispose();

        source = null;
        output = null;
        GC.SuppressFinalize(this);
    }
}

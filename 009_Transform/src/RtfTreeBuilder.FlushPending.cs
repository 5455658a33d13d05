using System;

internal partial class RtfTreeBuilder : FormatTreeBuilder, IDisposable
{
    private void FlushPending()
    {
        // While a marked level is set, each call drops one level and returns; only on reaching the
        // marked level is the mark cleared and pending work resumed.
        if(this.tokenReader.MarkedLevel != 0)
        {
            if(this.tokenReader.Level != this.tokenReader.MarkedLevel)
            {
                this.tokenReader.Level--;
                return;
            }

            this.tokenReader.MarkedLevel = 0;
        }

        this.endPending = false;

        // Tokens are processed only while still inside a group, that is at a level above zero.
        if(this.tokenReader.Level > 0)
        {
            this.ProcessTokens2();
        }
    }

    private void RunSession()
    {
        while(this.ReadNextHandle().Key() != ElementKind.GroupEnd)
        {
            this.SkipHandle();
        }

        // With a buffered connection, a second group is skipped before the session closes.
        if(this.connection != null && this.connection.IsBuffered())
        {
            while(this.ReadNextHandle().Key() != ElementKind.GroupEnd)
            {
                this.SkipHandle();
            }
        }

        this.CloseSession();
        this.inTable = true;
    }
}

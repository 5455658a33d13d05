/// <summary>
/// Adapts an ArchiveReader to DataSourceBase. Each indexed lookup, character read, flag setter and
/// enable switch is passed straight to the reader given at construction. Only GetDescription
/// combines several calls to choose its result.
/// </summary>
internal class StoreWrapper : DataSourceBase
{
    private ArchiveReader reader;

    public StoreWrapper(ArchiveReader reader) { this.reader = reader; }

    internal override EntryInfo GetEntry(int index) { return reader.bf(index); }

    internal override string GetName(int index) { return reader.bg(index); }

    internal override ColorBrush GetSegment(int index) { return reader.bh(index); }

    internal override string GetText(int index) { return reader.be(index); }

    /// <summary>
    /// When ag() cast to a byte is above 6, that byte indexes CodeTable.g directly, so 9 returns
    /// CodeTable.g[9].d. Lower values build the text from reader.ay instead. If the cursor test in
    /// either branch is false, the method returns an empty string.
    /// </summary>
    internal override string GetDescription()
    {
        if ((byte)this.ag() > 6)
        {
            Cursor lh;
            if ((lh = this.ad()).d() == true)
            {
                return CodeTable.g[(byte)this.ag()].d;
            }
        }
        else
        {
            Cursor lk;
            if ((lk = this.ad()).e() == true)
            {
                ScanState.TextBuilder ni = reader.ay.w();
                return ni.a(int.MaxValue);
            }
        }

        return string.Empty;
    }


    internal override int ReadChars(int position, char[] buffer, int offset, int count) { return reader.cd(position, buffer, offset, count); }

    internal override void SetFlags(int index, bool first, bool second) { reader.cb(index, first, second); }

    internal override void SetEnabled(bool enabled) { reader.ao(enabled); }
}

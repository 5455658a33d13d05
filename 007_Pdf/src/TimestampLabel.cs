/*
 * Shows a fixed timestamp rather than the current time. Each constructor records the local time
 * once and sets a format string. FormatNow formats that stored time on every call, and DateFormat
 * can replace the format afterwards.
 */
using System;

internal partial class TimestampLabel : ElementBase
{
    public TimestampLabel() : base()
    {
        var key = 12;
        createdAt = System.DateTime.Now;
        dateFormat = Module.a("", key);
    }

    public TimestampLabel(GridContext tooltipProvider)
        : base(tooltipProvider)
    {
        var key = 5;
        createdAt = System.DateTime.Now;
        dateFormat = Module.a("", key);
    }

    public TimestampLabel(GridContext tooltipProvider, CellStyle element)
        : base(tooltipProvider, element)
    {
        var key = 16;
        createdAt = System.DateTime.Now;
        dateFormat = Module.a("", key);
    }

    public TimestampLabel(GridContext tooltipProvider, System.Drawing.RectangleF rectangle)
        : base(tooltipProvider, rectangle)
    {
        var key = 11;
        createdAt = System.DateTime.Now;
        dateFormat = Module.a("", key);
    }

    protected internal override string FormatNow(RenderTarget binding)
    {
        // Because createdAt is set only at construction, repeated renders show the same moment. A
        // null format falls back to DateTime's general format.
        return createdAt.ToString(dateFormat);
    }

    public string DateFormat
    {
        get { return dateFormat; }
        set { dateFormat = value; }
    }
}

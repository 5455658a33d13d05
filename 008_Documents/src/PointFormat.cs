using Valrozo.Documents.Drawing;
using Valrozo.Documents.Drawing.Charts;

/// <summary>
/// Formatting for a single point, identified by an optional index.
/// </summary>
internal class PointFormat
{
    public int? Index { get; set; }

    public ShapeProperties Shape { get; set; }

    public Marker Marker { get; set; }

    public DataLabel DataLabel { get; set; }
}

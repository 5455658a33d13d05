/*
 * Keeps a nullable index together with shape properties, a marker and a data label. Each is stored
 * in a private field behind a getter and a SetX method that assigns the value without checks.
 */
using Valrozo.Documents.Drawing;
using Valrozo.Documents.Drawing.Charts;

internal class PointFormat
{
    private int? index;

    public int? Index()
    {
        return this.index;
    }

    public void SetIndex(int? value)
    {
        this.index = value;
    }

    private ShapeProperties shape;

    public ShapeProperties Shape()
    {
        return this.shape;
    }

    public void SetShape(ShapeProperties value)
    {
        this.shape = value;
    }

    private Marker marker;

    public Marker Marker()
    {
        return this.marker;
    }

    public void SetMarker(Marker value)
    {
        this.marker = value;
    }

    private DataLabel dataLabel;

    public DataLabel DataLabel()
    {
        return this.dataLabel;
    }

    public void SetDataLabel(DataLabel value)
    {
        this.dataLabel = value;
    }
}

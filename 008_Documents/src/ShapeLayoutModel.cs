using System.Collections.Generic;

/// <summary>
/// The legacy VML drawing of a worksheet, the part that holds the comment boxes: its shape layout
/// (o:shapelayout), its shape types (v:shapetype) and its shapes (v:shape). Both lists always
/// exist, so the reader adds to them directly. The accessors carry the writers' letters.
/// </summary>
internal class ShapeLayoutModel
{
    /// <summary>The shape-type number (o:spt) of the text box that comment shapes use.</summary>
    internal readonly ShapeTypeNumber dgr = new ShapeTypeNumber(202);

    private ContainerRecord shapeLayout;
    private ServiceContext textBoxType;
    private readonly List<ServiceContext> shapeTypes = new List<ServiceContext>();
    private readonly List<Shape2> shapes = new List<Shape2>();
    // Shapes of id map 1 are numbered from 1025.
    private int lastShapeId = 1024;

    public ContainerRecord c()
    {
        return this.shapeLayout;
    }

    public void a(ContainerRecord value)
    {
        this.shapeLayout = value;
    }

    /// <summary>The text-box shape type that comment shapes refer to.</summary>
    public ServiceContext a()
    {
        return this.textBoxType;
    }

    public void a(ServiceContext value)
    {
        this.textBoxType = value;
    }

    public List<ServiceContext> f()
    {
        return this.shapeTypes;
    }

    public List<Shape2> d()
    {
        return this.shapes;
    }

    /// <summary>The id of the text-box shape type.</summary>
    public string e()
    {
        return "_x0000_t" + this.dgr.c();
    }

    /// <summary>A new shape id.</summary>
    public string b()
    {
        this.lastShapeId++;
        return "_x0000_s" + this.lastShapeId;
    }

    /// <summary>A VML shape-type number (o:spt).</summary>
    internal sealed class ShapeTypeNumber
    {
        private readonly int number;

        public ShapeTypeNumber(int number)
        {
            this.number = number;
        }

        public int c()
        {
            return this.number;
        }
    }
}

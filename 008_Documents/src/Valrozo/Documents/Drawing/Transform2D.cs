namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// The position, size, rotation and flips of a shape. Every member is optional.
    /// </summary>
    public class Transform2D
    {
        public Point2D Offset { get; set; }
        public Size2D Extents { get; set; }
        public int? Rotation { get; set; }
        public bool? HorizontalFlip { get; set; }
        public bool? VerticalFlip { get; set; }
    }

    /// <summary>
    /// The transform of a group shape: its own transform plus the offset and size of the child
    /// coordinate space.
    /// </summary>
    public class TransformGroup : Transform2D
    {
        public Point2D ChildOffset { get; set; }
        public Size2D ChildExtents { get; set; }
    }

    /// <summary>
    /// A 3D vector; each component is optional.
    /// </summary>
    public class Vector3D
    {
        public long? Dx { get; set; }
        public long? Dy { get; set; }
        public long? Dz { get; set; }
    }

    /// <summary>
    /// How a picture fill is tiled: offsets, scale ratios, flip and alignment, each optional.
    /// </summary>
    public class Tile
    {
        public long? HorizontalOffset { get; set; }
        public long? VerticalOffset { get; set; }
        public int? HorizontalRatio { get; set; }
        public int? VerticalRatio { get; set; }
        public TileFlipType? Flip { get; set; }
        public RectangleAlignmentType? Alignment { get; set; }
    }
}

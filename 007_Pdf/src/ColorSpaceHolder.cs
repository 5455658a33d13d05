/// <summary>
/// Keeps the color space given at construction and exposes it read-only as Parent.
/// </summary>
internal abstract class ColorSpaceHolder
{
    protected ColorSpace ParentSpace;

    public ColorSpaceHolder(ColorSpace space)
    {
        ParentSpace = space;
    }

    public ColorSpace Parent => ParentSpace;
}

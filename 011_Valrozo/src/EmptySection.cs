/// <summary>
/// A section whose Prepare and Restore do nothing; construction calls z.
/// </summary>
internal class EmptySection : SectionBase
{
    public EmptySection()
    {
        this.z(0x7f);
    }

    public override void Prepare(SerializationContext A_0)
    {
    }

    public override void Restore()
    {
    }
}

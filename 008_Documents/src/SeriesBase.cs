/// <summary>
/// Base of the leaf chart elements that name their schema facts under their own spellings
/// (DropZoneSeriesItem: c14:dropZoneSeries); passes them on to XmlNode's.
/// </summary>
internal abstract class SeriesBase : ContainerElement
{
    public abstract XmlNode ToView(bool asView);

    internal abstract int SeriesId();

    public abstract string DropZoneSeries();

    public override XmlNode CloneNode(bool deep)
    {
        return this.ToView(deep);
    }

    internal override int Id()
    {
        return this.SeriesId();
    }

    public override string XmlTagName()
    {
        return this.DropZoneSeries();
    }
}

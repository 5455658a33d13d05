/// <summary>
/// The wavAudioFile element (WaveAudioFile, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class EmbeddedWavAudioXml : EmbeddedAudioBaseXml
{
    public EmbeddedWavAudioXml()
    {
    }

    public override string ElementName
    {
        get { return "wavAudioFile"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<EmbeddedWavAudioXml>(deep);
    }
}

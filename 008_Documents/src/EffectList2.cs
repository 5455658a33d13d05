/// <summary>
/// The snd element (HyperlinkSound, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class EffectList2 : EmbeddedAudioBaseXml
{
    public EffectList2()
    {
    }

    public override string ElementName
    {
        get { return "snd"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<EffectList2>(deep);
    }
}

/// <summary>
/// Answers each IStringResources label request by calling Module.Decode with an empty first
/// argument and a number fixed per label. No label text is held in fields, and some labels pass
/// identical arguments, as prefix and caption both do.
/// </summary>
internal class LocalizedLabels : IStringResources
{
    public string TitleLabel()
    {
        return Module.Decode("", 6);
    }

    public string HeaderLabel()
    {
        return Module.Decode("", 15);
    }

    public string FooterLabel()
    {
        return Module.Decode("", 10);
    }

    public string PrefixLabel()
    {
        return Module.Decode("", 4);
    }

    public string SuffixLabel()
    {
        return Module.Decode("", 16);
    }

    public string CaptionLabel()
    {
        return Module.Decode("", 4);
    }

    public string TooltipLabel()
    {
        return Module.Decode("", 15);
    }

    public string HintLabel()
    {
        return Module.Decode("", 14);
    }
}

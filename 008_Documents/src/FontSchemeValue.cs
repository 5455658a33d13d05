/// <summary>The values of the val attribute of FontSchemeElement (tokens as the schema spells them).</summary>
internal enum FontSchemeValue
{
    [EnumValue("none")]
    None = 0,

    [EnumValue("major")]
    Major = 1,

    [EnumValue("minor")]
    Minor = 2,
}

/// <summary>The values of the val attribute of UnderlineElement (tokens as the schema spells them).</summary>
internal enum AccountingKind
{
    [EnumValue("single")]
    Single = 0,

    [EnumValue("double")]
    Double = 1,

    [EnumValue("singleAccounting")]
    SingleAccounting = 2,

    [EnumValue("doubleAccounting")]
    DoubleAccounting = 3,

    [EnumValue("none")]
    None = 4,
}

/// <summary>The values of the errors attribute of PageSetupElement (tokens as the schema spells them).</summary>
internal enum DisplayBlanksAs2
{
    [EnumValue("displayed")]
    Displayed = 0,

    [EnumValue("blank")]
    Blank = 1,

    [EnumValue("dash")]
    Dash = 2,

    [EnumValue("NA")]
    NA = 3,
}

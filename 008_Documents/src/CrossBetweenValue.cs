internal enum CrossBetweenValue
{
    [EnumValue("between")]
    Between = 0,

    [EnumValue("midCat")]
    MidpointCategory = 1,
}

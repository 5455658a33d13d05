/// <summary>
/// Ten control kinds whose EnumValue texts match the member names exactly, case included; EditBox
/// is 9, after Spin at 8, so numbers differ from listing order.
/// </summary>
internal enum ControlType
{
    [EnumValue("Button")]
    Button = 0,

    [EnumValue("CheckBox")]
    CheckBox = 1,

    [EnumValue("Drop")]
    Drop = 2,

    [EnumValue("EditBox")]
    EditBox = 9,

    [EnumValue("GBox")]
    GBox = 3,

    [EnumValue("Label")]
    Label = 4,

    [EnumValue("List")]
    List = 5,

    [EnumValue("Radio")]
    Radio = 6,

    [EnumValue("Scroll")]
    Scroll = 7,

    [EnumValue("Spin")]
    Spin = 8,
}

/// <summary>The values of the val attribute of SystemColorElement (tokens as the schema spells them).</summary>
internal enum SystemColorRole
{
    [EnumValue("scrollBar")]
    ScrollBar = 0,
    [EnumValue("background")]
    Background = 1,
    [EnumValue("activeCaption")]
    ActiveCaption = 2,
    [EnumValue("inactiveCaption")]
    InactiveCaption = 3,
    [EnumValue("menu")]
    Menu = 4,
    [EnumValue("window")]
    Window = 5,
    [EnumValue("windowFrame")]
    WindowFrame = 6,
    [EnumValue("menuText")]
    MenuText = 7,
    [EnumValue("windowText")]
    WindowText = 8,
    [EnumValue("captionText")]
    CaptionText = 9,
    [EnumValue("activeBorder")]
    ActiveBorder = 10,
    [EnumValue("inactiveBorder")]
    InactiveBorder = 11,
    [EnumValue("appWorkspace")]
    ApplicationWorkspace = 12,
    [EnumValue("highlight")]
    Highlight = 13,
    [EnumValue("highlightText")]
    HighlightText = 14,
    [EnumValue("btnFace")]
    ButtonFace = 15,
    [EnumValue("btnShadow")]
    ButtonShadow = 16,
    [EnumValue("grayText")]
    GrayText = 17,
    [EnumValue("btnText")]
    ButtonText = 18,
    [EnumValue("inactiveCaptionText")]
    InactiveCaptionText = 19,
    [EnumValue("btnHighlight")]
    ButtonHighlight = 20,
    [EnumValue("3dDkShadow")]
    ThreeDDarkShadow = 21,
    [EnumValue("3dLight")]
    ThreeDLight = 22,
    [EnumValue("infoText")]
    InfoText = 23,
    [EnumValue("infoBk")]
    InfoBack = 24,
    [EnumValue("hotLight")]
    HotLight = 25,
    [EnumValue("gradientActiveCaption")]
    GradientActiveCaption = 26,
    [EnumValue("gradientInactiveCaption")]
    GradientInactiveCaption = 27,
    [EnumValue("menuHighlight")]
    MenuHighlight = 28,
    [EnumValue("menuBar")]
    MenuBar = 29
}

/*
 * Names the system colours as an enum numbered from 0 to 29 without gaps. The members carry no
 * token attributes, so their names and numbers are all that identify them, and inserting or
 * reordering members would shift the numbers of every later member.
 */
namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// The system colours; the values are those of the sysClr val attribute.
    /// </summary>
    public enum SystemColorType
    {
        ScrollBar = 0,
        Background = 1,
        ActiveCaption = 2,
        InactiveCaption = 3,
        Menu = 4,
        Window = 5,
        WindowFrame = 6,
        MenuText = 7,
        WindowText = 8,
        CaptionText = 9,
        ActiveBorder = 10,
        InactiveBorder = 11,
        ApplicationWorkspace = 12,
        Highlight = 13,
        HighlightText = 14,
        ButtonFace = 15,
        ButtonShadow = 16,
        GrayText = 17,
        ButtonText = 18,
        InactiveCaptionText = 19,
        ButtonHighlight = 20,
        ThreeDDarkShadow = 21,
        ThreeDLight = 22,
        InfoText = 23,
        InfoBack = 24,
        HotLight = 25,
        GradientActiveCaption = 26,
        GradientInactiveCaption = 27,
        MenuHighlight = 28,
        MenuBar = 29
    }
}

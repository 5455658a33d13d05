using System.Collections.Generic;

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// A document theme: its colour, font and format schemes, the defaults of new shapes and the
    /// extra colour schemes. Every part may be null.
    /// </summary>
    public class Theme
    {
        public string Name { get; set; }
        public ThemeElements ThemeElements { get; set; }
        public ObjectDefaults ObjectDefaults { get; set; }
        public ExtraColorSchemeList ExtraColorSchemeList { get; set; }
        public CustomColorList CustomColorList { get; set; }
    }

    /// <summary>
    /// The three schemes of a theme.
    /// </summary>
    public class ThemeElements
    {
        public ColorScheme ColorScheme { get; set; }
        public FontScheme FontScheme { get; set; }
        public FormatScheme FormatScheme { get; set; }
    }

    /// <summary>
    /// The fonts of headings (major) and of body text (minor).
    /// </summary>
    public class FontScheme
    {
        public string Name { get; set; }
        public MajorFont MajorFont { get; set; }
        public MinorFont MinorFont { get; set; }
    }

    /// <summary>
    /// The heading fonts of a font scheme.
    /// </summary>
    public class MajorFont : FontCollection
    {
    }

    /// <summary>
    /// The body fonts of a font scheme.
    /// </summary>
    public class MinorFont : FontCollection
    {
    }

    /// <summary>
    /// The fill, line, effect and background styles that shapes refer to by index.
    /// </summary>
    public class FormatScheme
    {
        public string Name { get; set; }
        public FillStyleList FillStyleList { get; set; }
        public LineStyleList LineStyleList { get; set; }
        public EffectStyleList EffectStyleList { get; set; }
        public BackgroundFillStyleList BackgroundFillStyleList { get; set; }
    }

    /// <summary>
    /// Plain list of line styles, kept in the order added.
    /// </summary>
    public class LineStyleList : List<LineProperties>
    {
    }

    /// <summary>
    /// One effect style: an effect list or an effect container, with the 3D scene and shape.
    /// </summary>
    public class EffectStyle
    {
        public EffectList EffectList { get; set; }
        public EffectContainer EffectDag { get; set; }
        public Scene3D Scene3DType { get; set; }
        public Shape3D Shape3DType { get; set; }
    }

    /// <summary>
    /// Plain list of effect styles, kept in the order added.
    /// </summary>
    public class EffectStyleList : List<EffectStyle>
    {
    }

    /// <summary>
    /// A further colour scheme with its colour mapping.
    /// </summary>
    public class ExtraColorScheme
    {
        public ColorScheme ColorScheme { get; set; }
        public ColorMapping ColorMap { get; set; }
    }

    /// <summary>
    /// Plain list of extra colour schemes, kept in the order added.
    /// </summary>
    public class ExtraColorSchemeList : List<ExtraColorScheme>
    {
    }

    /// <summary>
    /// The definitions new shapes, lines and text boxes start from. Each may be null.
    /// </summary>
    public class ObjectDefaults
    {
        public DefaultShapeDefinition ShapeDefault { get; set; }
        public DefaultShapeDefinition LineDefault { get; set; }
        public DefaultShapeDefinition TextDefault { get; set; }
    }
}

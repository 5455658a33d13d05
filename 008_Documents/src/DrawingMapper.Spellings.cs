/*
 * Gives the DrawingMapper conversions extra entry points. Each method forwards its arguments,
 * unchanged and in the same order, to one member that does the work, so both spellings always
 * behave alike. Methods whose source is an XML element and whose target is a model object forward
 * to Read members, and the reverse pairs forward to Write members. Most spellings are overloads of
 * a, told apart only by parameter types, so the compiler picks the direction from the static types
 * of source and target. Nothing is returned; the outcome is whatever the called member does with
 * target.
 */
using Valrozo.Documents.Drawing;

/// <summary>
/// The other spellings under which the converters call the DrawingMapper members; each forwards to
/// the member that does the work.
/// </summary>
internal partial class DrawingMapper
{
    /// <summary>
    /// Under this name a GraphicElement is read into a ChartDataHolder through ReadChartData.
    /// </summary>
    internal static void ReadGraphic(GraphicElement source, ChartDataHolder target)
    {
        DrawingMapper.ReadChartData(source, target);
    }

    /// <summary>
    /// The WriteContext is only handed on; these shims never inspect it.
    /// </summary>
    internal static void a(Valrozo.Documents.Drawing.EffectList source, EffectListElement target, WriteContext context)
    {
        DrawingMapper.WriteEffectList(source, target, context);
    }

    internal static void a(Valrozo.Documents.Drawing.EffectContainer source, EffectDagElement target)
    {
        DrawingMapper.WriteEffectDag(source, target);
    }

    internal static void a(Scene3D source, Scene3DNode target)
    {
        DrawingMapper.WriteScene3D(source, target);
    }

    internal static void a(Shape3D source, Shape3DNode target)
    {
        DrawingMapper.WriteShape3D(source, target);
    }

    /// <summary>
    /// Reverse of the overload above: swapping the argument types turns a write into a read, so
    /// a(shapeNode, shape) calls ReadShape3D.
    /// </summary>
    internal static void a(Shape3DNode source, Shape3D target)
    {
        DrawingMapper.ReadShape3D(source, target);
    }

    internal static void a(GradientFillElement source, Valrozo.Documents.Drawing.GradientFill target)
    {
        DrawingMapper.ReadGradientFill(source, target);
    }

    internal static void a(Scene3DNode source, Scene3D target)
    {
        DrawingMapper.ReadScene3D(source, target);
    }

    /// <summary>
    /// The PictureProvider is passed through unchanged to ReadEffectList, as the WriteContext is on
    /// the write side.
    /// </summary>
    internal static void a(EffectListElement source, Valrozo.Documents.Drawing.EffectList target, PictureProvider provider)
    {
        DrawingMapper.ReadEffectList(source, target, provider);
    }

    internal static void a(EffectDagElement source, Valrozo.Documents.Drawing.EffectContainer target)
    {
        DrawingMapper.ReadEffectDag(source, target);
    }

    /// <summary>
    /// One of two spellings for the hex color read; the a overload with the same parameter types
    /// does the same.
    /// </summary>
    internal static void ReadRgbColorHex(HexColorXml source, RgbColorModelHex target)
    {
        DrawingMapper.ReadRgbColorModelHex(source, target);
    }

    internal static void ReadRgbColorPercentage(PercentageColorXml source, RgbColorModelPercentage target)
    {
        DrawingMapper.ReadRgbColorModelPercentage(source, target);
    }

    /// <summary>
    /// The FillRefElement and EffectRefElement overloads share a StyleMatrixReference source, so
    /// the target type alone selects WriteFillRef or WriteEffectRef.
    /// </summary>
    internal static void a(Valrozo.Documents.Drawing.StyleMatrixReference source, FillRefElement target)
    {
        DrawingMapper.WriteFillRef(source, target);
    }

    internal static void a(Valrozo.Documents.Drawing.StyleMatrixReference source, EffectRefElement target)
    {
        DrawingMapper.WriteEffectRef(source, target);
    }

    internal static void a(Valrozo.Documents.Drawing.FontReference source, FontRefElement target)
    {
        DrawingMapper.WriteFontReference(source, target);
    }

    internal static void a(EffectRefElement source, Valrozo.Documents.Drawing.StyleMatrixReference target)
    {
        DrawingMapper.ReadEffectRef(source, target);
    }

    internal static void a(FillRefElement source, Valrozo.Documents.Drawing.StyleMatrixReference target)
    {
        DrawingMapper.ReadFillRef(source, target);
    }

    internal static void a(FontRefElement source, Valrozo.Documents.Drawing.FontReference target)
    {
        DrawingMapper.ReadFontReference(source, target);
    }

    /// <summary>
    /// Same forward as ReadRgbColorHex; either name reaches ReadRgbColorModelHex.
    /// </summary>
    internal static void a(HexColorXml source, RgbColorModelHex target)
    {
        DrawingMapper.ReadRgbColorModelHex(source, target);
    }

    /// <summary>
    /// Duplicates ReadRgbColorPercentage under the a spelling.
    /// </summary>
    internal static void a(PercentageColorXml source, RgbColorModelPercentage target)
    {
        DrawingMapper.ReadRgbColorModelPercentage(source, target);
    }

    internal static void a(SchemeColorNode source, SchemeColor target)
    {
        DrawingMapper.ReadSchemeColor(source, target);
    }

    /// <summary>
    /// Shares WriteRectangle with WriteRectangleBase further down.
    /// </summary>
    internal static void a(Rectangle source, RectangleBaseElement target)
    {
        DrawingMapper.WriteRectangle(source, target);
    }

    internal static void a(RectangleBaseElement source, Rectangle target)
    {
        DrawingMapper.ReadRectangle(source, target);
    }

    /// <summary>
    /// Differs from the RectangleBaseElement overload by its target type, so a FillRectElement
    /// target routes to WriteFillRect.
    /// </summary>
    internal static void a(Valrozo.Documents.Drawing.Rectangle source, FillRectElement target)
    {
        DrawingMapper.WriteFillRect(source, target);
    }

    internal static void a(FillRectElement source, Valrozo.Documents.Drawing.Rectangle target)
    {
        DrawingMapper.ReadFillRect(source, target);
    }

    internal static void a(Valrozo.Documents.Drawing.TextFont source, EastAsianFontElement target)
    {
        DrawingMapper.WriteEastAsianFont(source, target);
    }

    internal static void a(EastAsianFontElement source, Valrozo.Documents.Drawing.TextFont target)
    {
        DrawingMapper.ReadEastAsianFont(source, target);
    }

    internal static void a(Rotation source, RotationNode target)
    {
        DrawingMapper.WriteRotation(source, target);
    }

    internal static void WriteHexColor(RgbColorModelHex source, HexColorXml target)
    {
        DrawingMapper.WriteRgbColorModelHex(source, target);
    }

    internal static void WritePercentageColor(RgbColorModelPercentage source, PercentageColorXml target)
    {
        DrawingMapper.WriteRgbColorModelPercentage(source, target);
    }

    internal static void WriteRectangleBase(Valrozo.Documents.Drawing.Rectangle source, RectangleBaseElement target)
    {
        DrawingMapper.WriteRectangle(source, target);
    }

    /// <summary>
    /// Same forward as the a overload taking a RectangleBaseElement source.
    /// </summary>
    internal static void ReadRectangleBase(RectangleBaseElement source, Valrozo.Documents.Drawing.Rectangle target)
    {
        DrawingMapper.ReadRectangle(source, target);
    }

    /// <summary>
    /// Reverse of the a overload taking a Rotation source: a RotationNode is read into a Rotation
    /// through ReadRotation.
    /// </summary>
    internal static void a(RotationNode source, Rotation target)
    {
        DrawingMapper.ReadRotation(source, target);
    }
}

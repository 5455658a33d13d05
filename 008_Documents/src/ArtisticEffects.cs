/*
 * Sixteen ContainerElement subclasses, all marked with the same Display attribute, each describe
 * one artistic effect through an effect name, a shared menu category of 0x30, a type id and a pair
 * of property names whose first entry is always "trans". Their type ids fill 0x31C0 through 0x31CF
 * with no repeats, so every class can be told apart by its id even where two classes share the
 * same property names. GetProperty hands out a fresh IntConverter for either of a class's two
 * names in group 0 and passes every other request to the base class. The typed Get/Set pairs read
 * and write attribute slots 0 and 1, and SupportsFlags passes exactly when the Options value has
 * the bit worth 2 set.
 */
using System;

/// <summary>
/// Cutout effect pairing "trans" with "numberOfShades" under type id 0x31c3; copying this class as
/// a template without changing the id would give two effects the same id.
/// </summary>
[Display(Options.Excel2010)]
internal class CutoutEffect : ContainerElement
{
    public override String EffectName { get { return "artisticCutout"; } }

    internal override Byte MenuCategory { get { return 0x30; } }

    internal override Int32 TypeId { get { return 0x31c3; } }

    /// <summary>
    /// Returns the static _data array itself rather than a copy, so anything written into it is
    /// seen by every CutoutEffect instance.
    /// </summary>
    internal override Byte[] PropertyTypes { get { return _data; } }

    internal override String[] PropertyNames { get { return _props; } }

    /// <summary>
    /// Only the bit worth 2 is tested: an Options value of 3 gives 2 &amp; 3 = 2 and returns true,
    /// while 1 or 4 gives 0 and returns false.
    /// </summary>
    internal override Boolean SupportsFlags(Options value)
    {
        return (2 & (int)value) > 0;
    }

    /// <summary>
    /// The deeply flag is forwarded unchanged, and the type argument names this class; when this
    /// pattern is copied into a new effect the argument must be changed to match.
    /// </summary>
    public override XmlNode CreateProperties(bool deeply)
    {
        return this.TypedClone<CutoutEffect>(deeply);
    }

    /// <summary>
    /// Only group 0 is handled here: "trans" or "numberOfShades" each get a new IntConverter per
    /// call, so callers never share a converter instance. A different group, any other name, or a
    /// null name (no case matches null) ends at the base lookup.
    /// </summary>
    internal override ChildElement GetProperty(Byte group, String name)
    {
        switch (group)
        {
            case 0:
                switch (name)
                {
                    case "trans":
                        return new IntConverter();
                    case "numberOfShades":
                        return new IntConverter();
                }
                // Names in group 0 that match no case leave the switch here and reach the same
                // base call used for every other group.
                break;
        }

        return base.GetProperty(group, name);
    }

    /// <summary>
    /// Reads slot 0, the same position "trans" holds in _props, and needs AttributeSlots to supply
    /// at least two entries. The cast throws InvalidCastException if the slot holds another element
    /// type, and a null slot comes back as null.
    /// </summary>
    public IntConverter GetFirstValue()
    {
        return (IntConverter)AttributeSlots()[0];
    }

    /// <summary>
    /// Stores the value in slot 0 with no null or type check, replacing whatever was there.
    /// </summary>
    public void SetFirstValue(IntConverter value)
    {
        AttributeSlots()[0] = value;
    }

    /// <summary>
    /// Slot 1 matches "numberOfShades" by its position in _props; the same cast rules as
    /// GetFirstValue apply.
    /// </summary>
    public IntConverter GetSecondValue()
    {
        return (IntConverter)AttributeSlots()[1];
    }

    public void SetSecondValue(IntConverter value)
    {
        AttributeSlots()[1] = value;
    }

    /// <summary>
    /// Holds one byte per property name and has the same length as _props, so index i in one array
    /// has a partner at index i in the other.
    /// </summary>
    private static readonly Byte[] _data = new Byte[2];
    private static readonly String[] _props = new String[] { "trans", "numberOfShades" };
}

/// <summary>
/// Paint-strokes effect with type id 0x31cc, pairing "trans" with "intensity"; GlowDiffusedEffect
/// uses the same two names, so only the type id and effect name tell these classes apart.
/// </summary>
[Display(Options.Excel2010)]
internal class PaintStrokesEffect : ContainerElement
{
    public override String EffectName { get { return "artisticPaintStrokes"; } }

    internal override Byte MenuCategory { get { return 0x30; } }

    internal override Int32 TypeId { get { return 0x31cc; } }

    internal override Byte[] PropertyTypes { get { return _data; } }

    internal override String[] PropertyNames { get { return _props; } }

    internal override Boolean SupportsFlags(Options value)
    {
        // True only when the Options value includes the bit worth 2, whatever its other bits are.
        return (2 & (int)value) > 0;
    }

    public override XmlNode CreateProperties(bool deeply)
    {
        return this.TypedClone<PaintStrokesEffect>(deeply);
    }

    /// <summary>
    /// "trans" and "intensity" in group 0 each yield a new IntConverter; every other group or name
    /// is resolved by ContainerElement.
    /// </summary>
    internal override ChildElement GetProperty(Byte group, String name)
    {
        switch (group)
        {
            case 0:
                switch (name)
                {
                    case "trans":
                        return new IntConverter();
                    case "intensity":
                        return new IntConverter();
                }
                break;
        }

        return base.GetProperty(group, name);
    }

    public IntConverter GetFirstValue()
    {
        return (IntConverter)AttributeSlots()[0];
    }

    public void SetFirstValue(IntConverter value)
    {
        AttributeSlots()[0] = value;
    }

    public IntConverter GetSecondValue()
    {
        // Slot 1 is the "intensity" position in _props; the cast fails with InvalidCastException
        // if some other element type was stored there.
        return (IntConverter)AttributeSlots()[1];
    }

    public void SetSecondValue(IntConverter value)
    {
        AttributeSlots()[1] = value;
    }

    private static readonly Byte[] _data = new Byte[2];
    /// <summary>
    /// GetProperty tests these same literals in its own case labels, so renaming an entry here also
    /// requires changing the matching case there.
    /// </summary>
    private static readonly String[] _props = new String[] { "trans", "intensity" };
}

/// <summary>
/// Glass effect, type id 0x31c5, with "trans" and "scaling"; PastelsSmoothEffect shares this name
/// pair.
/// </summary>
[Display(Options.Excel2010)]
internal class GlassEffect : ContainerElement
{
    public override String EffectName { get { return "artisticGlass"; } }

    internal override Byte MenuCategory { get { return 0x30; } }

    internal override Int32 TypeId { get { return 0x31c5; } }

    internal override Byte[] PropertyTypes { get { return _data; } }

    internal override String[] PropertyNames { get { return _props; } }

    internal override Boolean SupportsFlags(Options value)
    {
        return (2 & (int)value) > 0;
    }

    /// <summary>
    /// Forwards deeply to TypedClone with GlassEffect as the type argument.
    /// </summary>
    public override XmlNode CreateProperties(bool deeply)
    {
        return this.TypedClone<GlassEffect>(deeply);
    }

    /// <summary>
    /// A new IntConverter is created on every matching call, so two lookups of "scaling" return two
    /// distinct objects.
    /// </summary>
    internal override ChildElement GetProperty(Byte group, String name)
    {
        switch (group)
        {
            case 0:
                switch (name)
                {
                    case "trans":
                        return new IntConverter();
                    case "scaling":
                        return new IntConverter();
                }
                break;
        }

        return base.GetProperty(group, name);
    }

    public IntConverter GetFirstValue()
    {
        return (IntConverter)AttributeSlots()[0];
    }

    public void SetFirstValue(IntConverter value)
    {
        AttributeSlots()[0] = value;
    }

    public IntConverter GetSecondValue()
    {
        // Returns slot 1, the "scaling" position, and throws InvalidCastException if another
        // element type sits there.
        return (IntConverter)AttributeSlots()[1];
    }

    public void SetSecondValue(IntConverter value)
    {
        AttributeSlots()[1] = value;
    }

    private static readonly Byte[] _data = new Byte[2];
    /// <summary>
    /// These names and the case labels in GetProperty must change together.
    /// </summary>
    private static readonly String[] _props = new String[] { "trans", "scaling" };
}

/// <summary>
/// Diffused-glow effect, type id 0x31c6, whose names "trans" and "intensity" match
/// PaintStrokesEffect exactly.
/// </summary>
[Display(Options.Excel2010)]
internal class GlowDiffusedEffect : ContainerElement
{
    public override String EffectName { get { return "artisticGlowDiffused"; } }

    internal override Byte MenuCategory { get { return 0x30; } }

    internal override Int32 TypeId { get { return 0x31c6; } }

    internal override Byte[] PropertyTypes { get { return _data; } }

    internal override String[] PropertyNames { get { return _props; } }

    internal override Boolean SupportsFlags(Options value)
    {
        return (2 & (int)value) > 0;
    }

    /// <summary>
    /// Forwards deeply to TypedClone with GlowDiffusedEffect as the type argument.
    /// </summary>
    public override XmlNode CreateProperties(bool deeply)
    {
        return this.TypedClone<GlowDiffusedEffect>(deeply);
    }

    /// <summary>
    /// A group other than 0 skips the inner switch entirely and goes straight to the base lookup.
    /// </summary>
    internal override ChildElement GetProperty(Byte group, String name)
    {
        switch (group)
        {
            case 0:
                switch (name)
                {
                    case "trans":
                        return new IntConverter();
                    case "intensity":
                        return new IntConverter();
                }
                break;
        }

        return base.GetProperty(group, name);
    }

    public IntConverter GetFirstValue()
    {
        return (IntConverter)AttributeSlots()[0];
    }

    /// <summary>
    /// Overwrites slot 0 with no null or type check.
    /// </summary>
    public void SetFirstValue(IntConverter value)
    {
        AttributeSlots()[0] = value;
    }

    public IntConverter GetSecondValue()
    {
        return (IntConverter)AttributeSlots()[1];
    }

    public void SetSecondValue(IntConverter value)
    {
        AttributeSlots()[1] = value;
    }

    private static readonly Byte[] _data = new Byte[2];
    private static readonly String[] _props = new String[] { "trans", "intensity" };
}

/// <summary>
/// Glowing-edges effect, type id 0x31c7, pairing "trans" with "smoothness".
/// </summary>
[Display(Options.Excel2010)]
internal class GlowEdgesEffect : ContainerElement
{
    public override String EffectName { get { return "artisticGlowEdges"; } }

    internal override Byte MenuCategory { get { return 0x30; } }

    internal override Int32 TypeId { get { return 0x31c7; } }

    internal override Byte[] PropertyTypes { get { return _data; } }

    internal override String[] PropertyNames { get { return _props; } }

    /// <summary>
    /// For example, an Options value of 2 or 6 passes, while 0, 1 and 4 do not.
    /// </summary>
    internal override Boolean SupportsFlags(Options value)
    {
        return (2 & (int)value) > 0;
    }

    public override XmlNode CreateProperties(bool deeply)
    {
        return this.TypedClone<GlowEdgesEffect>(deeply);
    }

    /// <summary>
    /// "smoothness" in group 0 yields a fresh IntConverter. The string switch is case-sensitive, so
    /// "Smoothness" is passed to the base class instead.
    /// </summary>
    internal override ChildElement GetProperty(Byte group, String name)
    {
        switch (group)
        {
            case 0:
                switch (name)
                {
                    case "trans":
                        return new IntConverter();
                    case "smoothness":
                        return new IntConverter();
                }
                break;
        }

        return base.GetProperty(group, name);
    }

    public IntConverter GetFirstValue()
    {
        return (IntConverter)AttributeSlots()[0];
    }

    public void SetFirstValue(IntConverter value)
    {
        AttributeSlots()[0] = value;
    }

    /// <summary>
    /// Slot 1 corresponds by position to "smoothness" in _props.
    /// </summary>
    public IntConverter GetSecondValue()
    {
        return (IntConverter)AttributeSlots()[1];
    }

    public void SetSecondValue(IntConverter value)
    {
        AttributeSlots()[1] = value;
    }

    /// <summary>
    /// Static and shared by every instance of this class, like _props below.
    /// </summary>
    private static readonly Byte[] _data = new Byte[2];
    private static readonly String[] _props = new String[] { "trans", "smoothness" };
}

/// <summary>
/// Light-screen effect, type id 0x31c8, with "trans" and "gridSize".
/// </summary>
[Display(Options.Excel2010)]
internal class LightScreenEffect : ContainerElement
{
    public override String EffectName { get { return "artisticLightScreen"; } }

    internal override Byte MenuCategory { get { return 0x30; } }

    internal override Int32 TypeId { get { return 0x31c8; } }

    internal override Byte[] PropertyTypes { get { return _data; } }

    internal override String[] PropertyNames { get { return _props; } }

    internal override Boolean SupportsFlags(Options value)
    {
        return (2 & (int)value) > 0;
    }

    public override XmlNode CreateProperties(bool deeply)
    {
        return this.TypedClone<LightScreenEffect>(deeply);
    }

    /// <summary>
    /// Uses the same group-0 rule as the other classes, with "gridSize" as the second matched name.
    /// </summary>
    internal override ChildElement GetProperty(Byte group, String name)
    {
        switch (group)
        {
            case 0:
                switch (name)
                {
                    case "trans":
                        return new IntConverter();
                    case "gridSize":
                        return new IntConverter();
                }
                break;
        }

        return base.GetProperty(group, name);
    }

    /// <summary>
    /// The slot-1 accessors appear before the slot-0 ones here. Their order in the class has no
    /// effect, because the index in each body decides which slot is used.
    /// </summary>
    public IntConverter GetSecondValue()
    {
        return (IntConverter)AttributeSlots()[1];
    }

    public void SetSecondValue(IntConverter value)
    {
        AttributeSlots()[1] = value;
    }

    public IntConverter GetFirstValue()
    {
        return (IntConverter)AttributeSlots()[0];
    }

    /// <summary>
    /// Writes slot 0, the "trans" position, without validation.
    /// </summary>
    public void SetFirstValue(IntConverter value)
    {
        AttributeSlots()[0] = value;
    }

    private static readonly Byte[] _data = new Byte[2];
    private static readonly String[] _props = new String[] { "trans", "gridSize" };
}

/// <summary>
/// Line-drawing effect, type id 0x31c9, with "trans" and "pencilSize"; PencilGrayscaleEffect uses
/// the same names under id 0x31cf.
/// </summary>
[Display(Options.Excel2010)]
internal class LineDrawingEffect : ContainerElement
{
    public override String EffectName { get { return "artisticLineDrawing"; } }

    internal override Byte MenuCategory { get { return 0x30; } }

    internal override Int32 TypeId { get { return 0x31c9; } }

    internal override Byte[] PropertyTypes { get { return _data; } }

    internal override String[] PropertyNames { get { return _props; } }

    internal override Boolean SupportsFlags(Options value)
    {
        return (2 & (int)value) > 0;
    }

    public override XmlNode CreateProperties(bool deeply)
    {
        return this.TypedClone<LineDrawingEffect>(deeply);
    }

    /// <summary>
    /// Group 0 with "trans" or "pencilSize" creates a new IntConverter; anything else falls through
    /// to the base lookup.
    /// </summary>
    internal override ChildElement GetProperty(Byte group, String name)
    {
        switch (group)
        {
            case 0:
                switch (name)
                {
                    case "trans":
                        return new IntConverter();
                    case "pencilSize":
                        return new IntConverter();
                }
                break;
        }

        return base.GetProperty(group, name);
    }

    /// <summary>
    /// Reads slot 1 ("pencilSize" by position) and throws InvalidCastException if it holds another
    /// element type.
    /// </summary>
    public IntConverter GetSecondValue()
    {
        return (IntConverter)AttributeSlots()[1];
    }

    public void SetSecondValue(IntConverter value)
    {
        AttributeSlots()[1] = value;
    }

    public IntConverter GetFirstValue()
    {
        return (IntConverter)AttributeSlots()[0];
    }

    public void SetFirstValue(IntConverter value)
    {
        AttributeSlots()[0] = value;
    }

    private static readonly Byte[] _data = new Byte[2];
    private static readonly String[] _props = new String[] { "trans", "pencilSize" };
}

/// <summary>
/// Paint-brush effect, type id 0x31cd, with "trans" and "brushSize".
/// </summary>
[Display(Options.Excel2010)]
internal class PaintBrushEffect : ContainerElement
{
    public override String EffectName { get { return "artisticPaintBrush"; } }

    internal override Byte MenuCategory { get { return 0x30; } }

    internal override Int32 TypeId { get { return 0x31cd; } }

    internal override Byte[] PropertyTypes { get { return _data; } }

    internal override String[] PropertyNames { get { return _props; } }

    internal override Boolean SupportsFlags(Options value)
    {
        return (2 & (int)value) > 0;
    }

    public override XmlNode CreateProperties(bool deeply)
    {
        return this.TypedClone<PaintBrushEffect>(deeply);
    }

    /// <summary>
    /// Only the exact strings "trans" and "brushSize" in group 0 are answered here.
    /// </summary>
    internal override ChildElement GetProperty(Byte group, String name)
    {
        switch (group)
        {
            case 0:
                switch (name)
                {
                    case "trans":
                        return new IntConverter();
                    case "brushSize":
                        return new IntConverter();
                }
                break;
        }

        return base.GetProperty(group, name);
    }

    public IntConverter GetSecondValue()
    {
        return (IntConverter)AttributeSlots()[1];
    }

    /// <summary>
    /// Stores into slot 1 with no validation of the value.
    /// </summary>
    public void SetSecondValue(IntConverter value)
    {
        AttributeSlots()[1] = value;
    }

    public IntConverter GetFirstValue()
    {
        return (IntConverter)AttributeSlots()[0];
    }

    public void SetFirstValue(IntConverter value)
    {
        AttributeSlots()[0] = value;
    }

    private static readonly Byte[] _data = new Byte[2];
    private static readonly String[] _props = new String[] { "trans", "brushSize" };
}

/// <summary>
/// Marker effect, type id 0x31ca, pairing "trans" with the plain second name "size".
/// </summary>
[Display(Options.Excel2010)]
internal class MarkerEffect : ContainerElement
{
    public override String EffectName { get { return "artisticMarker"; } }

    internal override Byte MenuCategory { get { return 0x30; } }

    internal override Int32 TypeId { get { return 0x31ca; } }

    internal override Byte[] PropertyTypes { get { return _data; } }

    internal override String[] PropertyNames { get { return _props; } }

    internal override Boolean SupportsFlags(Options value)
    {
        return (2 & (int)value) > 0;
    }

    public override XmlNode CreateProperties(bool deeply)
    {
        return this.TypedClone<MarkerEffect>(deeply);
    }

    /// <summary>
    /// Only an exact "size" matches, so names such as "brushSize" or "grainSize" from other classes
    /// in this file go to the base lookup here.
    /// </summary>
    internal override ChildElement GetProperty(Byte group, String name)
    {
        switch (group)
        {
            case 0:
                switch (name)
                {
                    case "trans":
                        return new IntConverter();
                    case "size":
                        return new IntConverter();
                }
                break;
        }

        return base.GetProperty(group, name);
    }

    public IntConverter GetSecondValue()
    {
        return (IntConverter)AttributeSlots()[1];
    }

    public void SetSecondValue(IntConverter value)
    {
        AttributeSlots()[1] = value;
    }

    /// <summary>
    /// Reads slot 0, the "trans" position, with the same cast rules as the other accessors.
    /// </summary>
    public IntConverter GetFirstValue()
    {
        return (IntConverter)AttributeSlots()[0];
    }

    public void SetFirstValue(IntConverter value)
    {
        AttributeSlots()[0] = value;
    }

    private static readonly Byte[] _data = new Byte[2];
    private static readonly String[] _props = new String[] { "trans", "size" };
}

/// <summary>
/// Grayscale-pencil effect, type id 0x31cf, the highest id in this file; it shares "trans" and
/// "pencilSize" with LineDrawingEffect.
/// </summary>
[Display(Options.Excel2010)]
internal class PencilGrayscaleEffect : ContainerElement
{
    public override String EffectName { get { return "artisticPencilGrayscale"; } }

    internal override Byte MenuCategory { get { return 0x30; } }

    internal override Int32 TypeId { get { return 0x31cf; } }

    internal override Byte[] PropertyTypes { get { return _data; } }

    internal override String[] PropertyNames { get { return _props; } }

    internal override Boolean SupportsFlags(Options value)
    {
        return (2 & (int)value) > 0;
    }

    /// <summary>
    /// Forwards deeply to TypedClone with PencilGrayscaleEffect as the type argument.
    /// </summary>
    public override XmlNode CreateProperties(bool deeply)
    {
        return this.TypedClone<PencilGrayscaleEffect>(deeply);
    }

    internal override ChildElement GetProperty(Byte group, String name)
    {
        switch (group)
        {
            case 0:
                switch (name)
                {
                    case "trans":
                        return new IntConverter();
                    case "pencilSize":
                        return new IntConverter();
                }
                break;
        }

        return base.GetProperty(group, name);
    }

    /// <summary>
    /// Slot 1 lines up with "pencilSize" in _props.
    /// </summary>
    public IntConverter GetSecondValue()
    {
        return (IntConverter)AttributeSlots()[1];
    }

    public void SetSecondValue(IntConverter value)
    {
        AttributeSlots()[1] = value;
    }

    public IntConverter GetFirstValue()
    {
        return (IntConverter)AttributeSlots()[0];
    }

    public void SetFirstValue(IntConverter value)
    {
        AttributeSlots()[0] = value;
    }

    private static readonly Byte[] _data = new Byte[2];
    private static readonly String[] _props = new String[] { "trans", "pencilSize" };
}

/// <summary>
/// Smooth-pastels effect, type id 0x31ce, with the same "trans" and "scaling" names as GlassEffect.
/// </summary>
[Display(Options.Excel2010)]
internal class PastelsSmoothEffect : ContainerElement
{
    public override String EffectName { get { return "artisticPastelsSmooth"; } }

    internal override Byte MenuCategory { get { return 0x30; } }

    internal override Int32 TypeId { get { return 0x31ce; } }

    internal override Byte[] PropertyTypes { get { return _data; } }

    internal override String[] PropertyNames { get { return _props; } }

    /// <summary>
    /// Same test as the other classes: (2 &amp; value) is either 0 or 2, so the result is true only
    /// in the second case.
    /// </summary>
    internal override Boolean SupportsFlags(Options value)
    {
        return (2 & (int)value) > 0;
    }

    public override XmlNode CreateProperties(bool deeply)
    {
        return this.TypedClone<PastelsSmoothEffect>(deeply);
    }

    internal override ChildElement GetProperty(Byte group, String name)
    {
        switch (group)
        {
            case 0:
                switch (name)
                {
                    case "trans":
                        return new IntConverter();
                    case "scaling":
                        return new IntConverter();
                }
                break;
        }

        return base.GetProperty(group, name);
    }

    public IntConverter GetFirstValue()
    {
        return (IntConverter)AttributeSlots()[0];
    }

    public void SetFirstValue(IntConverter value)
    {
        AttributeSlots()[0] = value;
    }

    /// <summary>
    /// Reads slot 1, the "scaling" position.
    /// </summary>
    public IntConverter GetSecondValue()
    {
        return (IntConverter)AttributeSlots()[1];
    }

    public void SetSecondValue(IntConverter value)
    {
        AttributeSlots()[1] = value;
    }

    private static readonly Byte[] _data = new Byte[2];
    private static readonly String[] _props = new String[] { "trans", "scaling" };
}

/// <summary>
/// Crisscross-etching effect, type id 0x31C2, written in upper-case hex but numerically in the same
/// run as the others. It uses "trans" and "pressure", the same pair as MosaicBubblesEffect and
/// ChalkSketchEffect.
/// </summary>
[Display(Options.Excel2010)]
internal class CrisscrossEtchingEffect : ContainerElement
{
    public override String EffectName { get { return "artisticCrisscrossEtching"; } }

    internal override Byte MenuCategory { get { return 0x30; } }

    internal override Int32 TypeId { get { return 0x31C2; } }

    internal override Byte[] PropertyTypes { get { return _data; } }

    internal override String[] PropertyNames { get { return _props; } }

    internal override Boolean SupportsFlags(Options value)
    {
        return (2 & (int)value) > 0;
    }

    public override XmlNode CreateProperties(bool deeply)
    {
        return this.TypedClone<CrisscrossEtchingEffect>(deeply);
    }

    /// <summary>
    /// For "pressure" or "trans" in group 0 this returns a new IntConverter; anything else is
    /// resolved by ContainerElement.
    /// </summary>
    internal override ChildElement GetProperty(Byte group, String name)
    {
        switch (group)
        {
            case 0:
                switch (name)
                {
                    case "trans":
                        return new IntConverter();
                    case "pressure":
                        return new IntConverter();
                }
                break;
        }

        return base.GetProperty(group, name);
    }

    public IntConverter GetFirstValue()
    {
        return (IntConverter)AttributeSlots()[0];
    }

    public void SetFirstValue(IntConverter value)
    {
        AttributeSlots()[0] = value;
    }

    /// <summary>
    /// Returns slot 1, the "pressure" position in _props.
    /// </summary>
    public IntConverter GetSecondValue()
    {
        return (IntConverter)AttributeSlots()[1];
    }

    public void SetSecondValue(IntConverter value)
    {
        AttributeSlots()[1] = value;
    }

    private static readonly Byte[] _data = new Byte[2];
    private static readonly String[] _props = new String[] { "trans", "pressure" };
}

/// <summary>
/// Mosaic-bubbles effect, type id 0x31cb, with "trans" and "pressure".
/// </summary>
[Display(Options.Excel2010)]
internal class MosaicBubblesEffect : ContainerElement
{
    public override String EffectName { get { return "artisticMosiaicBubbles"; } }

    internal override Byte MenuCategory { get { return 0x30; } }

    internal override Int32 TypeId { get { return 0x31cb; } }

    internal override Byte[] PropertyTypes { get { return _data; } }

    internal override String[] PropertyNames { get { return _props; } }

    internal override Boolean SupportsFlags(Options value)
    {
        return (2 & (int)value) > 0;
    }

    public override XmlNode CreateProperties(bool deeply)
    {
        return this.TypedClone<MosaicBubblesEffect>(deeply);
    }

    /// <summary>
    /// Identical group-0 names to CrisscrossEtchingEffect, so the two classes build the same
    /// converters for the same requests.
    /// </summary>
    internal override ChildElement GetProperty(Byte group, String name)
    {
        switch (group)
        {
            case 0:
                switch (name)
                {
                    case "trans":
                        return new IntConverter();
                    case "pressure":
                        return new IntConverter();
                }
                break;
        }

        return base.GetProperty(group, name);
    }

    public IntConverter GetFirstValue()
    {
        return (IntConverter)AttributeSlots()[0];
    }

    public void SetFirstValue(IntConverter value)
    {
        AttributeSlots()[0] = value;
    }

    /// <summary>
    /// Slot 1 by position holds the "pressure" value, read through an IntConverter cast.
    /// </summary>
    public IntConverter GetSecondValue()
    {
        return (IntConverter)AttributeSlots()[1];
    }

    public void SetSecondValue(IntConverter value)
    {
        AttributeSlots()[1] = value;
    }

    private static readonly Byte[] _data = new Byte[2];
    private static readonly String[] _props = new String[] { "trans", "pressure" };
}

/// <summary>
/// Chalk-sketch effect, type id 0x31c1, again with "trans" and "pressure".
/// </summary>
[Display(Options.Excel2010)]
internal class ChalkSketchEffect : ContainerElement
{
    public override String EffectName { get { return "artisticChalkSketch"; } }

    internal override Byte MenuCategory { get { return 0x30; } }

    internal override Int32 TypeId { get { return 0x31c1; } }

    internal override Byte[] PropertyTypes { get { return _data; } }

    internal override String[] PropertyNames { get { return _props; } }

    internal override Boolean SupportsFlags(Options value)
    {
        return (2 & (int)value) > 0;
    }

    /// <summary>
    /// Forwards deeply to TypedClone with ChalkSketchEffect as the type argument.
    /// </summary>
    public override XmlNode CreateProperties(bool deeply)
    {
        return this.TypedClone<ChalkSketchEffect>(deeply);
    }

    internal override ChildElement GetProperty(Byte group, String name)
    {
        switch (group)
        {
            case 0:
                switch (name)
                {
                    case "trans":
                        return new IntConverter();
                    case "pressure":
                        return new IntConverter();
                }
                break;
        }

        return base.GetProperty(group, name);
    }

    public IntConverter GetFirstValue()
    {
        return (IntConverter)AttributeSlots()[0];
    }

    /// <summary>
    /// Replaces slot 0 with the given converter, null included.
    /// </summary>
    public void SetFirstValue(IntConverter value)
    {
        AttributeSlots()[0] = value;
    }

    public IntConverter GetSecondValue()
    {
        return (IntConverter)AttributeSlots()[1];
    }

    public void SetSecondValue(IntConverter value)
    {
        AttributeSlots()[1] = value;
    }

    private static readonly Byte[] _data = new Byte[2];
    private static readonly String[] _props = new String[] { "trans", "pressure" };
}

/// <summary>
/// Cement effect with type id 0x31C0, the lowest in this file, pairing "trans" with "crackSpacing".
/// </summary>
[Display(Options.Excel2010)]
internal class CementEffect : ContainerElement
{
    public override String EffectName { get { return "artisticCement"; } }

    internal override Byte MenuCategory { get { return 0x30; } }

    internal override Int32 TypeId { get { return 0x31C0; } }

    internal override Byte[] PropertyTypes { get { return _data; } }

    internal override String[] PropertyNames { get { return _props; } }

    internal override Boolean SupportsFlags(Options value)
    {
        return (2 & (int)value) > 0;
    }

    public override XmlNode CreateProperties(bool deeply)
    {
        return this.TypedClone<CementEffect>(deeply);
    }

    /// <summary>
    /// "crackSpacing" and "trans" in group 0 each get their own new IntConverter; any other group
    /// or name goes to the base lookup.
    /// </summary>
    internal override ChildElement GetProperty(Byte group, String name)
    {
        switch (group)
        {
            case 0:
                switch (name)
                {
                    case "trans":
                        return new IntConverter();
                    case "crackSpacing":
                        return new IntConverter();
                }
                break;
        }

        return base.GetProperty(group, name);
    }

    public IntConverter GetFirstValue()
    {
        return (IntConverter)AttributeSlots()[0];
    }

    public void SetFirstValue(IntConverter value)
    {
        AttributeSlots()[0] = value;
    }

    /// <summary>
    /// Reads slot 1, the "crackSpacing" position, and throws InvalidCastException on another
    /// element type.
    /// </summary>
    public IntConverter GetSecondValue()
    {
        return (IntConverter)AttributeSlots()[1];
    }

    public void SetSecondValue(IntConverter value)
    {
        AttributeSlots()[1] = value;
    }

    private static readonly Byte[] _data = new Byte[2];
    private static readonly String[] _props = new String[] { "trans", "crackSpacing" };
}

/// <summary>
/// Film-grain effect, type id 0x31c4, with "trans" and "grainSize".
/// </summary>
[Display(Options.Excel2010)]
internal class FilmGrainEffect : ContainerElement
{
    public override String EffectName { get { return "artisticFilmGrain"; } }

    internal override Byte MenuCategory { get { return 0x30; } }

    internal override Int32 TypeId { get { return 0x31c4; } }

    internal override Byte[] PropertyTypes { get { return _data; } }

    internal override String[] PropertyNames { get { return _props; } }

    internal override Boolean SupportsFlags(Options value)
    {
        return (2 & (int)value) > 0;
    }

    public override XmlNode CreateProperties(bool deeply)
    {
        return this.TypedClone<FilmGrainEffect>(deeply);
    }

    /// <summary>
    /// Only exact matches in group 0 create a converter here; "size" or "GrainSize" go to the base
    /// lookup.
    /// </summary>
    internal override ChildElement GetProperty(Byte group, String name)
    {
        switch (group)
        {
            case 0:
                switch (name)
                {
                    case "trans":
                        return new IntConverter();
                    case "grainSize":
                        return new IntConverter();
                }
                break;
        }

        return base.GetProperty(group, name);
    }

    /// <summary>
    /// As in several classes here, the slot-1 accessors come before the slot-0 ones; behaviour does
    /// not depend on that order.
    /// </summary>
    public IntConverter GetSecondValue()
    {
        return (IntConverter)AttributeSlots()[1];
    }

    public void SetSecondValue(IntConverter value)
    {
        AttributeSlots()[1] = value;
    }

    public IntConverter GetFirstValue()
    {
        return (IntConverter)AttributeSlots()[0];
    }

    /// <summary>
    /// Writes slot 0, the "trans" position, without checks.
    /// </summary>
    public void SetFirstValue(IntConverter value)
    {
        AttributeSlots()[0] = value;
    }

    private static readonly Byte[] _data = new Byte[2];
    /// <summary>
    /// Position 1 holds "grainSize", matching the index used by GetSecondValue and SetSecondValue.
    /// </summary>
    private static readonly String[] _props = new String[] { "trans", "grainSize" };
}

/*
 * Bevel presets numbered implicitly from 0 to 11 in the order they are declared. Reordering them
 * changes their numbers and breaks the match with BevelPreset.
 */
namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Perset bevel type
    /// </summary>
    public enum BevelPresetType
    {
        RelaxedInset,
        Circle,
        Slope,
        Cross,
        Angle,
        SoftRound,
        Convex,
        CoolSlant,
        Divot,
        Riblet,
        HardEdge,
        ArtDeco
    }
}

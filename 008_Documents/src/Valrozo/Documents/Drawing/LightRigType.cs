/*
 * Light rig presets numbered implicitly from 0 to 26 in declaration order. LegacyFlat1 is 0 and
 * BrightRoom is 26, so inserting or moving a member shifts the number of every member after it.
 */
namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Perset light rig types
    /// </summary>
    public enum LightRigType
    {
        LegacyFlat1,
        LegacyFlat2,
        LegacyFlat3,
        LegacyFlat4,
        LegacyNormal1,
        LegacyNormal2,
        LegacyNormal3,
        LegacyNormal4,
        LegacyHarsh1,
        LegacyHarsh2,
        LegacyHarsh3,
        LegacyHarsh4,
        /// <summary>
        /// The twelve legacy members take 0 to 11, so ThreePoints is 12.
        /// </summary>
        ThreePoints,
        Balanced,
        Soft,
        Harsh,
        Flood,
        Contrasting,
        Morning,
        Sunrise,
        Sunset,
        Chilly,
        Freezing,
        Flat,
        TwoPoints,
        Glow,
        BrightRoom
    }
}

/*
 * Hands out one shared brush per named System.Drawing color, built on first request and reused
 * afterward. Each static property passes its KnownColor to GetElementColor. That method locks the
 * shared dictionary and returns the cached brush for the color, or has CreateBrush build one.
 * CreateBrush converts the KnownColor through Color.FromKnownColor into an RgbColor, wraps it in
 * an ImmutableColorBrush, and stores it in the dictionary before returning it. Because the
 * dictionary is static, every caller in the process gets the same Brush2 instance for a given
 * color after the first request.
 */
using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// Sealed, with only a private constructor and static members, so the class acts purely as a static
/// lookup and no instance ever holds state.
/// </summary>
internal sealed class KnownBrushes
{
    /// <summary>
    /// Private and empty so no code outside the class can create an instance; all access goes
    /// through the static properties.
    /// </summary>
    private KnownBrushes()
    {
    }

    /// <summary>
    /// Like every property below, this is an expression-bodied getter, so the lookup runs on each
    /// read. The first read of AliceBlue builds and caches the brush, and every later read returns
    /// that same object from the dictionary.
    /// </summary>
    public static Brush2 AliceBlue => GetElementColor(KnownColor.AliceBlue);

    public static Brush2 AntiqueWhite => GetElementColor(KnownColor.AntiqueWhite);

    public static Brush2 Aqua => GetElementColor(KnownColor.Aqua);

    public static Brush2 Aquamarine => GetElementColor(KnownColor.Aquamarine);

    public static Brush2 Azure => GetElementColor(KnownColor.Azure);

    public static Brush2 Beige => GetElementColor(KnownColor.Beige);

    public static Brush2 Bisque => GetElementColor(KnownColor.Bisque);

    /// <summary>
    /// Reads of Black, like any other color here, cost one locked dictionary lookup after the first
    /// call; only the first call pays for building the brush.
    /// </summary>
    public static Brush2 Black => GetElementColor(KnownColor.Black);

    public static Brush2 BlanchedAlmond => GetElementColor(KnownColor.BlanchedAlmond);

    public static Brush2 Blue => GetElementColor(KnownColor.Blue);

    public static Brush2 BlueViolet => GetElementColor(KnownColor.BlueViolet);

    public static Brush2 Brown => GetElementColor(KnownColor.Brown);

    public static Brush2 BurlyWood => GetElementColor(KnownColor.BurlyWood);

    public static Brush2 CadetBlue => GetElementColor(KnownColor.CadetBlue);

    public static Brush2 Chartreuse => GetElementColor(KnownColor.Chartreuse);

    public static Brush2 Chocolate => GetElementColor(KnownColor.Chocolate);

    public static Brush2 Coral => GetElementColor(KnownColor.Coral);

    public static Brush2 CornflowerBlue => GetElementColor(KnownColor.CornflowerBlue);

    public static Brush2 Cornsilk => GetElementColor(KnownColor.Cornsilk);

    public static Brush2 Crimson => GetElementColor(KnownColor.Crimson);

    public static Brush2 Cyan => GetElementColor(KnownColor.Cyan);

    public static Brush2 DarkBlue => GetElementColor(KnownColor.DarkBlue);

    public static Brush2 DarkCyan => GetElementColor(KnownColor.DarkCyan);

    public static Brush2 DarkGoldenrod => GetElementColor(KnownColor.DarkGoldenrod);

    public static Brush2 DarkGray => GetElementColor(KnownColor.DarkGray);

    public static Brush2 DarkGreen => GetElementColor(KnownColor.DarkGreen);

    public static Brush2 DarkKhaki => GetElementColor(KnownColor.DarkKhaki);

    public static Brush2 DarkMagenta => GetElementColor(KnownColor.DarkMagenta);

    public static Brush2 DarkOliveGreen => GetElementColor(KnownColor.DarkOliveGreen);

    public static Brush2 DarkOrange => GetElementColor(KnownColor.DarkOrange);

    public static Brush2 DarkOrchid => GetElementColor(KnownColor.DarkOrchid);

    public static Brush2 DarkRed => GetElementColor(KnownColor.DarkRed);

    public static Brush2 DarkSalmon => GetElementColor(KnownColor.DarkSalmon);

    public static Brush2 DarkSeaGreen => GetElementColor(KnownColor.DarkSeaGreen);

    public static Brush2 DarkSlateBlue => GetElementColor(KnownColor.DarkSlateBlue);

    public static Brush2 DarkSlateGray => GetElementColor(KnownColor.DarkSlateGray);

    public static Brush2 DarkTurquoise => GetElementColor(KnownColor.DarkTurquoise);

    public static Brush2 DarkViolet => GetElementColor(KnownColor.DarkViolet);

    public static Brush2 DeepPink => GetElementColor(KnownColor.DeepPink);

    public static Brush2 DeepSkyBlue => GetElementColor(KnownColor.DeepSkyBlue);

    public static Brush2 DimGray => GetElementColor(KnownColor.DimGray);

    public static Brush2 DodgerBlue => GetElementColor(KnownColor.DodgerBlue);

    public static Brush2 Firebrick => GetElementColor(KnownColor.Firebrick);

    public static Brush2 FloralWhite => GetElementColor(KnownColor.FloralWhite);

    public static Brush2 ForestGreen => GetElementColor(KnownColor.ForestGreen);

    public static Brush2 Fuchsia => GetElementColor(KnownColor.Fuchsia);

    public static Brush2 Gainsboro => GetElementColor(KnownColor.Gainsboro);

    public static Brush2 GhostWhite => GetElementColor(KnownColor.GhostWhite);

    public static Brush2 Gold => GetElementColor(KnownColor.Gold);

    public static Brush2 Goldenrod => GetElementColor(KnownColor.Goldenrod);

    public static Brush2 Gray => GetElementColor(KnownColor.Gray);

    public static Brush2 Green => GetElementColor(KnownColor.Green);

    public static Brush2 GreenYellow => GetElementColor(KnownColor.GreenYellow);

    public static Brush2 Honeydew => GetElementColor(KnownColor.Honeydew);

    public static Brush2 HotPink => GetElementColor(KnownColor.HotPink);

    public static Brush2 IndianRed => GetElementColor(KnownColor.IndianRed);

    public static Brush2 Indigo => GetElementColor(KnownColor.Indigo);

    public static Brush2 Ivory => GetElementColor(KnownColor.Ivory);

    public static Brush2 Khaki => GetElementColor(KnownColor.Khaki);

    public static Brush2 Lavender => GetElementColor(KnownColor.Lavender);

    public static Brush2 LavenderBlush => GetElementColor(KnownColor.LavenderBlush);

    public static Brush2 LawnGreen => GetElementColor(KnownColor.LawnGreen);

    public static Brush2 LemonChiffon => GetElementColor(KnownColor.LemonChiffon);

    public static Brush2 LightBlue => GetElementColor(KnownColor.LightBlue);

    public static Brush2 LightCoral => GetElementColor(KnownColor.LightCoral);

    public static Brush2 LightCyan => GetElementColor(KnownColor.LightCyan);

    public static Brush2 LightGoldenrodYellow => GetElementColor(KnownColor.LightGoldenrodYellow);

    public static Brush2 LightGray => GetElementColor(KnownColor.LightGray);

    public static Brush2 LightGreen => GetElementColor(KnownColor.LightGreen);

    public static Brush2 LightPink => GetElementColor(KnownColor.LightPink);

    public static Brush2 LightSalmon => GetElementColor(KnownColor.LightSalmon);

    public static Brush2 LightSeaGreen => GetElementColor(KnownColor.LightSeaGreen);

    public static Brush2 LightSkyBlue => GetElementColor(KnownColor.LightSkyBlue);

    public static Brush2 LightSlateGray => GetElementColor(KnownColor.LightSlateGray);

    public static Brush2 LightSteelBlue => GetElementColor(KnownColor.LightSteelBlue);

    public static Brush2 LightYellow => GetElementColor(KnownColor.LightYellow);

    public static Brush2 Lime => GetElementColor(KnownColor.Lime);

    public static Brush2 LimeGreen => GetElementColor(KnownColor.LimeGreen);

    public static Brush2 Linen => GetElementColor(KnownColor.Linen);

    public static Brush2 Magenta => GetElementColor(KnownColor.Magenta);

    public static Brush2 Maroon => GetElementColor(KnownColor.Maroon);

    public static Brush2 MediumAquamarine => GetElementColor(KnownColor.MediumAquamarine);

    public static Brush2 MediumBlue => GetElementColor(KnownColor.MediumBlue);

    public static Brush2 MediumOrchid => GetElementColor(KnownColor.MediumOrchid);

    public static Brush2 MediumPurple => GetElementColor(KnownColor.MediumPurple);

    public static Brush2 MediumSeaGreen => GetElementColor(KnownColor.MediumSeaGreen);

    public static Brush2 MediumSlateBlue => GetElementColor(KnownColor.MediumSlateBlue);

    public static Brush2 MediumSpringGreen => GetElementColor(KnownColor.MediumSpringGreen);

    public static Brush2 MediumTurquoise => GetElementColor(KnownColor.MediumTurquoise);

    public static Brush2 MediumVioletRed => GetElementColor(KnownColor.MediumVioletRed);

    public static Brush2 MidnightBlue => GetElementColor(KnownColor.MidnightBlue);

    public static Brush2 MintCream => GetElementColor(KnownColor.MintCream);

    public static Brush2 MistyRose => GetElementColor(KnownColor.MistyRose);

    public static Brush2 Moccasin => GetElementColor(KnownColor.Moccasin);

    public static Brush2 NavajoWhite => GetElementColor(KnownColor.NavajoWhite);

    public static Brush2 Navy => GetElementColor(KnownColor.Navy);

    public static Brush2 OldLace => GetElementColor(KnownColor.OldLace);

    public static Brush2 Olive => GetElementColor(KnownColor.Olive);

    public static Brush2 OliveDrab => GetElementColor(KnownColor.OliveDrab);

    public static Brush2 Orange => GetElementColor(KnownColor.Orange);

    public static Brush2 OrangeRed => GetElementColor(KnownColor.OrangeRed);

    public static Brush2 Orchid => GetElementColor(KnownColor.Orchid);

    public static Brush2 PaleGoldenrod => GetElementColor(KnownColor.PaleGoldenrod);

    public static Brush2 PaleGreen => GetElementColor(KnownColor.PaleGreen);

    public static Brush2 PaleTurquoise => GetElementColor(KnownColor.PaleTurquoise);

    public static Brush2 PaleVioletRed => GetElementColor(KnownColor.PaleVioletRed);

    public static Brush2 PapayaWhip => GetElementColor(KnownColor.PapayaWhip);

    public static Brush2 PeachPuff => GetElementColor(KnownColor.PeachPuff);

    public static Brush2 Peru => GetElementColor(KnownColor.Peru);

    public static Brush2 Pink => GetElementColor(KnownColor.Pink);

    public static Brush2 Plum => GetElementColor(KnownColor.Plum);

    public static Brush2 PowderBlue => GetElementColor(KnownColor.PowderBlue);

    public static Brush2 Purple => GetElementColor(KnownColor.Purple);

    public static Brush2 Red => GetElementColor(KnownColor.Red);

    public static Brush2 RosyBrown => GetElementColor(KnownColor.RosyBrown);

    public static Brush2 RoyalBlue => GetElementColor(KnownColor.RoyalBlue);

    public static Brush2 SaddleBrown => GetElementColor(KnownColor.SaddleBrown);

    public static Brush2 Salmon => GetElementColor(KnownColor.Salmon);

    public static Brush2 SandyBrown => GetElementColor(KnownColor.SandyBrown);

    public static Brush2 SeaGreen => GetElementColor(KnownColor.SeaGreen);

    public static Brush2 SeaShell => GetElementColor(KnownColor.SeaShell);

    public static Brush2 Sienna => GetElementColor(KnownColor.Sienna);

    public static Brush2 Silver => GetElementColor(KnownColor.Silver);

    public static Brush2 SkyBlue => GetElementColor(KnownColor.SkyBlue);

    public static Brush2 SlateBlue => GetElementColor(KnownColor.SlateBlue);

    public static Brush2 SlateGray => GetElementColor(KnownColor.SlateGray);

    public static Brush2 Snow => GetElementColor(KnownColor.Snow);

    public static Brush2 SpringGreen => GetElementColor(KnownColor.SpringGreen);

    public static Brush2 SteelBlue => GetElementColor(KnownColor.SteelBlue);

    public static Brush2 Tan => GetElementColor(KnownColor.Tan);

    public static Brush2 Teal => GetElementColor(KnownColor.Teal);

    public static Brush2 Thistle => GetElementColor(KnownColor.Thistle);

    public static Brush2 Tomato => GetElementColor(KnownColor.Tomato);

    /// <summary>
    /// Transparent comes from Color.FromKnownColor(KnownColor.Transparent), whose alpha is zero;
    /// how that alpha is carried further is decided by RgbColor and ImmutableColorBrush.
    /// </summary>
    public static Brush2 Transparent => GetElementColor(KnownColor.Transparent);

    public static Brush2 Turquoise => GetElementColor(KnownColor.Turquoise);

    public static Brush2 Violet => GetElementColor(KnownColor.Violet);

    public static Brush2 Wheat => GetElementColor(KnownColor.Wheat);

    public static Brush2 White => GetElementColor(KnownColor.White);

    public static Brush2 WhiteSmoke => GetElementColor(KnownColor.WhiteSmoke);

    public static Brush2 Yellow => GetElementColor(KnownColor.Yellow);

    /// <summary>
    /// The last named color; each property in this list maps to exactly one KnownColor key, so the
    /// dictionary can hold at most one entry per color listed here.
    /// </summary>
    public static Brush2 YellowGreen => GetElementColor(KnownColor.YellowGreen);

    /// <summary>
    /// Returns the cached brush for the color or creates and caches a new one. The lock covers both
    /// the lookup and the creation, so two threads asking for the same color for the first time
    /// cannot both build a brush. The second thread waits and then finds the entry the first one
    /// stored.
    /// </summary>
    private static Brush2 GetElementColor(KnownColor colorself)
    {
        // The lock target is the dictionary itself, and Dictionary is not safe for concurrent
        // reads and writes. Any other code that touches _ColorName must take this same lock;
        // CreateBrush writes to it and is only reached while this lock is held.
        lock (_ColorName)
        {
            Brush2 brush = null;
            object cached;
            // The enum is boxed into an object key, and boxed enums compare by value. A fresh box
            // for the same color still matches: a second read of Red boxes KnownColor.Red anew,
            // Equals matches the stored key, and the stored brush is returned.
            if (_ColorName.TryGetValue(colorself, out cached))
            {
                // The as cast yields null if the stored value is not a Brush2; the shown code only
                // ever stores Brush2 values, so in practice a hit gives a brush.
                brush = cached as Brush2;
            }
            // The brush is null either when the key was missing or when the stored value was not a
            // brush; in both cases a new brush is built and written over the key.
            if (brush == null)
            {
                brush = CreateBrush(colorself);
            }
            return brush;
        }
    }

    /// <summary>
    /// Builds a brush for one known color and records it in the cache. The caller must already hold
    /// the lock on _ColorName, because this method writes to the dictionary without locking on its
    /// own.
    /// </summary>
    private static Brush2 CreateBrush(KnownColor colorself)
    {
        // FromKnownColor yields the named color with its ARGB values; for example, KnownColor.Red
        // gives A=255, R=255, G=0, B=0.
        var sdColor = Color.FromKnownColor(colorself);
        var argb = new RgbColor(sdColor);
        // The second constructor argument is always true for brushes made here; what it controls
        // is defined by ImmutableColorBrush.
        Brush2 foo = new ImmutableColorBrush(argb, true);
        // The indexer assignment adds the key or overwrites an existing entry. The brush is stored
        // before it is returned, so the next GetElementColor call for this color hits the cache
        // instead of creating again.
        _ColorName[colorself] = foo;
        return foo;
    }

    /// <summary>
    /// Cache shared by all properties, keyed by boxed KnownColor and holding the brushes. It is
    /// typed object to object, so nothing at compile time checks keys or values. It gains at most
    /// one entry per distinct color requested, and nothing in this class ever removes entries. It
    /// also serves as the lock object in GetElementColor.
    /// </summary>
    private static Dictionary<object, object> _ColorName = new Dictionary<object, object>();
}

/*
 * Maps twenty style fields, each named "BarcodeStyle." plus the field name, onto the wrapped
 * BarcodeStyle. They can be read as raw values through the indexer, read as strings through
 * TryGetText and written from strings through SetText. A name is first checked for a dot and the
 * "BarcodeStyle" prefix, then looked up in a static name-to-index map, and the index picks the
 * property in a switch. The map is shared by every instance and is built lazily by whichever of
 * the three members runs first. Names with no dot, another prefix or no map entry give null, false
 * or no change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

using Microsoft.ReportingServices.Interfaces;

using Valrozo.Barcodes;

/// <summary>
/// The reporting service extension BarcodeStyle class.
/// </summary>
internal class BarcodeStyleDescriptor : CustomPropertyStore
{
    /// <summary>
    /// Construct BarcodeStyle with BarcodeStyle.
    /// </summary>
    /// <param name="barcodeStyle">The BarcodeStyle</param>
    public BarcodeStyleDescriptor(BarcodeStyle barcodeStyle)
    {
        // SetText assigns through Style, so writes change the wrapped style object in place.
        Style = barcodeStyle;
    }

    /// <summary>
    /// Gets or sets the BarcodeStyle.
    /// </summary>
    /// <value>The barcode style.</value>
    public BarcodeStyle Style { get; private set; }

    /// <summary>
    /// Keys are the full prefixed names and values are indices 0 to 19 used by the switches below.
    /// The three members each carry an identical copy of the filling code, and the first one to run
    /// builds the map for all. A field added to one copy must therefore be added to all three with
    /// the same index, or lookups would depend on call order.
    /// </summary>
    private static Dictionary<string, int> _BarcodeStyleFieldMap;

    /// <summary>
    /// Gets or sets the <see cref="BarcodeStyleDescriptor"/> with the specified name.
    /// </summary>
    /// <param name="name">The name.</param>
    public object this[string name]
    {
        get
        {
            // A null name throws here. "BarcodeStyle" with no field has one part and returns null.
            string[] parts = name.Split('.');
            if (parts.Length > 1)
            {
                switch (parts[0])
                {
                    case "BarcodeStyle":
                        // Only the first lookup through any of the three members fills the map;
                        // later calls reuse it.
                        if (_BarcodeStyleFieldMap == null)
                        {
                            // Capacity 20 matches the twenty entries added below, so the
                            // dictionary need not grow while being filled.
                            _BarcodeStyleFieldMap = new Dictionary<string, int>(20);
                            _BarcodeStyleFieldMap.Add("BarcodeStyle.AspectRatio", 0);
                            _BarcodeStyleFieldMap.Add("BarcodeStyle.BackgroundColor", 1);
                            _BarcodeStyleFieldMap.Add("BarcodeStyle.BarHeight", 2);
                            _BarcodeStyleFieldMap.Add("BarcodeStyle.TopLabel", 3);
                            _BarcodeStyleFieldMap.Add("BarcodeStyle.Dimension", 4);
                            _BarcodeStyleFieldMap.Add("BarcodeStyle.ForeColor", 5);
                            _BarcodeStyleFieldMap.Add("BarcodeStyle.GraphicsUnit", 6);
                            _BarcodeStyleFieldMap.Add("BarcodeStyle.ImageFitMode", 7);
                            _BarcodeStyleFieldMap.Add("BarcodeStyle.ImageHeight", 8);
                            _BarcodeStyleFieldMap.Add("BarcodeStyle.Margins", 9);
                            _BarcodeStyleFieldMap.Add("BarcodeStyle.Resolution", 10);
                            _BarcodeStyleFieldMap.Add("BarcodeStyle.RotationAngle", 11);
                            _BarcodeStyleFieldMap.Add("BarcodeStyle.SecondaryBarHeight", 12);
                            _BarcodeStyleFieldMap.Add("BarcodeStyle.SupplementSpace", 13);
                            _BarcodeStyleFieldMap.Add("BarcodeStyle.TextAlignment", 14);
                            _BarcodeStyleFieldMap.Add("BarcodeStyle.TextColor", 15);
                            _BarcodeStyleFieldMap.Add("BarcodeStyle.TextFont", 16);
                            _BarcodeStyleFieldMap.Add("BarcodeStyle.TextSpace", 17);
                            _BarcodeStyleFieldMap.Add("BarcodeStyle.TextVisible", 18);
                            _BarcodeStyleFieldMap.Add("BarcodeStyle.WideNarrowRatio", 19);
                        }

                        int i;

                        // TryGetValue is an exact, case-sensitive match with the default comparer,
                        // so "BarcodeStyle.barheight" misses and the getter returns null.
                        if(null != _BarcodeStyleFieldMap && _BarcodeStyleFieldMap.TryGetValue(name, out i))
                        {
                            // Cases are listed in no index order; only the pairing of index to
                            // property matters. Each value is returned as the property holds it,
                            // with no conversion to text.
                            switch(i)
                            {
                                case 7: return Style.ImageFitMode;
                                case 10: return Style.Resolution;
                                case 13: return Style.SupplementSpace;
                                case 6: return Style.GraphicsUnit;
                                case 14: return Style.TextAlignment;
                                case 2: return Style.BarHeight;
                                case 9: return Style.Margins;
                                case 11: return Style.RotationAngle;
                                case 0: return Style.AspectRatio;
                                case 12: return Style.SecondaryBarHeight;
                                case 3: return Style.TopLabel;
                                case 1: return Style.BackgroundColor;
                                case 16: return Style.TextFont;
                                case 8: return Style.ImageHeight;
                                case 4: return Style.Dimension;
                                case 15: return Style.TextColor;
                                case 19: return Style.WideNarrowRatio;
                                case 18: return Style.TextVisible;
                                case 17: return Style.TextSpace;
                                case 5: return Style.ForeColor;
                            }
                        }

                        break;
                }
            }

            // This is also the result for a correct prefix with an unknown field, since the inner
            // break lands here.
            return null;
        }
    }

    internal override bool TryGetText(string name, out string value)
    {
        value = null;
        string[] parts = name.Split('.');
        if (parts.Length > 1)
        {
            switch (parts[0])
            {
                case "BarcodeStyle":

                    // Converters are created on each call, before the name is looked up.
                    // colorConverter serves all three colour fields.
                    System.Drawing.ColorConverter colorConverter = new System.Drawing.ColorConverter();
                    LabelConverter labelConverter = new LabelConverter();
                    DimensionConverter dimensionConverter = new DimensionConverter();
                    System.Drawing.FontConverter fontConverter = new System.Drawing.FontConverter();
                    MarginsConverter marginsConverter = new MarginsConverter();
                    ResolutionConverter resolutionConverter = new ResolutionConverter();

                    if (_BarcodeStyleFieldMap == null)
                    {
                        _BarcodeStyleFieldMap = new Dictionary<string, int>(20);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.AspectRatio", 0);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.BackgroundColor", 1);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.BarHeight", 2);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.TopLabel", 3);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.Dimension", 4);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.ForeColor", 5);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.GraphicsUnit", 6);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.ImageFitMode", 7);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.ImageHeight", 8);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.Margins", 9);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.Resolution", 10);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.RotationAngle", 11);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.SecondaryBarHeight", 12);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.SupplementSpace", 13);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.TextAlignment", 14);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.TextColor", 15);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.TextFont", 16);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.TextSpace", 17);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.TextVisible", 18);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.WideNarrowRatio", 19);
                    }

                    int i;

                    // An unmatched name leaves value null and returns false.
                    if(null != _BarcodeStyleFieldMap && _BarcodeStyleFieldMap.TryGetValue(name, out i))
                    {
                        switch(i)
                        {
                        	// Enums and booleans use plain ToString. Floats are written in the
                        	// invariant culture, for example 2.5 stays "2.5" under a comma-decimal
                        	// culture, and SetText reads the invariant form first, so the round
                        	// trip holds across cultures.
                        	case 7: { value = Style.ImageFitMode.ToString(); return true; }
                        	// Resolution, margins, label and dimension are turned into strings by
                        	// their converters in the invariant form, which is the same form
                        	// SetText reads back with ConvertFromInvariantString.
                        	case 10: { value = resolutionConverter.ConvertToInvariantString(Style.Resolution); return true; }
                        	case 13: { value = Style.SupplementSpace.ToString(CultureInfo.InvariantCulture); return true; }
                        	case 6: { value = Style.GraphicsUnit.ToString(); return true; }
                        	case 14: { value = Style.TextAlignment.ToString(); return true; }
                        	case 2: { value = Style.BarHeight.ToString(CultureInfo.InvariantCulture); return true; }
                        	case 9: { value = marginsConverter.ConvertToInvariantString(Style.Margins); return true; }
                        	case 11: { value = Style.RotationAngle.ToString(); return true; }
                        	case 0: { value = Style.AspectRatio.ToString(CultureInfo.InvariantCulture); return true; }
                        	case 12: { value = Style.SecondaryBarHeight.ToString(CultureInfo.InvariantCulture); return true; }
                        	case 3: { value = labelConverter.ConvertToInvariantString(Style.TopLabel); return true; }
                        	case 1: { value = colorConverter.ConvertToInvariantString(Style.BackgroundColor); return true; }
                        	// The font's invariant string is the text SetText compares against
                        	// before building a new font. Writing back an unchanged value
                        	// therefore creates and disposes nothing.
                        	case 16: { value = fontConverter.ConvertToInvariantString(Style.TextFont); return true; }
                        	case 8: { value = Style.ImageHeight.ToString(CultureInfo.InvariantCulture); return true; }
                        	case 4: { value = dimensionConverter.ConvertToInvariantString(Style.Dimension); return true; }
                        	case 15: { value = colorConverter.ConvertToInvariantString(Style.TextColor); return true; }
                        	case 19: { value = Style.WideNarrowRatio.ToString(CultureInfo.InvariantCulture); return true; }
                        	case 18: { value = Style.TextVisible.ToString(); return true; }
                        	case 17: { value = Style.TextSpace.ToString(CultureInfo.InvariantCulture); return true; }
                        	case 5: { value = colorConverter.ConvertToInvariantString(Style.ForeColor); return true; }
                        }
                    }

                    break;
            }
        }

        return false;
    }

    internal override void SetText(string name, string value)
    {
        // As in the other members, a name with no dot or another prefix returns without change,
        // and so does a prefixed name missing from the map.
        string[] parts = name.Split('.');
        if (parts.Length > 1)
        {
            switch (parts[0])
            {
                case "BarcodeStyle":

                    if (_BarcodeStyleFieldMap == null)
                    {
                        _BarcodeStyleFieldMap = new Dictionary<string, int>(20);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.AspectRatio", 0);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.BackgroundColor", 1);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.BarHeight", 2);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.TopLabel", 3);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.Dimension", 4);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.ForeColor", 5);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.GraphicsUnit", 6);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.ImageFitMode", 7);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.ImageHeight", 8);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.Margins", 9);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.Resolution", 10);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.RotationAngle", 11);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.SecondaryBarHeight", 12);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.SupplementSpace", 13);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.TextAlignment", 14);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.TextColor", 15);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.TextFont", 16);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.TextSpace", 17);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.TextVisible", 18);
                        _BarcodeStyleFieldMap.Add("BarcodeStyle.WideNarrowRatio", 19);
                    }

                    int i;

                    if(null != _BarcodeStyleFieldMap && _BarcodeStyleFieldMap.TryGetValue(name, out i))
                    {
                        switch(i)
                        {
                            case 7: { 
                                    // Enum.Parse here is case-sensitive and accepts a member name
                                    // or a numeric string. Any other text throws
                                    // ArgumentException, and the property keeps its old value.
                                    Style.ImageFitMode = (Valrozo.Barcodes.ImageFitMode)System.Enum.Parse(typeof(Valrozo.Barcodes.ImageFitMode), value);
                                    return;
                                }
                            case 10: { 
                                    // A new converter is made for each write. The object it
                                    // returns is cast to the property type.
                                    Style.Resolution = (Valrozo.Barcodes.Resolution)new ResolutionConverter().ConvertFromInvariantString(value);
                                    return;
                                }
                            // ParseSingle tries the invariant culture first, so "0.5" reads as one
                            // half whatever the current culture is.
                            case 13: { Style.SupplementSpace = ParseSingle(value); return; }
                            case 6: { 
                                    Style.GraphicsUnit = (System.Drawing.GraphicsUnit)System.Enum.Parse(typeof(System.Drawing.GraphicsUnit), value);
                                    return;
                                }
                            case 14: { 
                                    Style.TextAlignment = (System.Drawing.StringAlignment)System.Enum.Parse(typeof(System.Drawing.StringAlignment), value);
                                    return;
                                }
                            case 2: { Style.BarHeight = ParseSingle(value); return; }
                            case 9: {
                                    Style.Margins = (Valrozo.Barcodes.Margins)new MarginsConverter().ConvertFromInvariantString(value);
                                    return;
                                }
                            case 11: { 
                                    Style.RotationAngle = (Valrozo.Barcodes.RotationAngle)System.Enum.Parse(typeof(Valrozo.Barcodes.RotationAngle), value);
                                    return;
                                }
                            case 0: { Style.AspectRatio = ParseSingle(value); return; }
                            case 12: { Style.SecondaryBarHeight = ParseSingle(value); return; }
                            case 3: { 
                                    // Label, dimension, margins and resolution each go through
                                    // their own converter's ConvertFromInvariantString, the
                                    // inverse of the ConvertToInvariantString calls in TryGetText.
                                    Style.TopLabel = (Valrozo.Barcodes.Label)new LabelConverter().ConvertFromInvariantString(value);
                                    return;
                                }
                            case 1: {
                                    // ColorConverter accepts known colour names and, in the
                                    // invariant culture, numeric forms such as "255, 0, 0". The
                                    // same converter type writes the string TryGetText returns.
                                    Style.BackgroundColor = (System.Drawing.Color)new System.Drawing.ColorConverter().ConvertFromInvariantString(value);
                                    return;
                                }
                            case 16: 
                                {
                                    System.Drawing.FontConverter f1 = new System.Drawing.FontConverter();
                                    string fInvariantString = f1.ConvertToInvariantString(Style.TextFont);

                                    // The comparison ignores case, so a value that differs from
                                    // the current font's invariant string only in letter case
                                    // leaves the font in place and allocates nothing.
                                    if(string.Compare(fInvariantString, value, true)!=0)
                                    {
                                        // Conversion happens before the old font is touched. If
                                        // the text cannot be parsed, the exception leaves the
                                        // current font assigned and undisposed.
                                        System.Drawing.Font f = (System.Drawing.Font)f1.ConvertFromInvariantString(value);
                                        System.Drawing.Font oldFont = Style.TextFont;
                                        try
                                        {
                                            Style.TextFont = f;
                                        }
                                        finally
                                        {
                                            // The replaced font is disposed in finally, so it is
                                            // released even if assigning the new one throws. After
                                            // this, the old Font object must not be used.
                                            if (oldFont != null) ((IDisposable)oldFont).Dispose();
                                        }
                                    }

                                    return; 
                                }
                            case 8: { Style.ImageHeight = ParseSingle(value); return; }
                            case 4: {
                                    Style.Dimension = (Valrozo.Barcodes.Dimension)new DimensionConverter().ConvertFromInvariantString(value);
                                    return;
                                }
                            case 15: { 
                                    Style.TextColor = (System.Drawing.Color)new System.Drawing.ColorConverter().ConvertFromInvariantString(value);
                                    return; 
                                }
                            // Float fields are read back through ParseSingle, so the invariant
                            // text that TryGetText produces is read on the first, invariant
                            // attempt.
                            case 19: { Style.WideNarrowRatio = ParseSingle(value); return; }
                            case 18: { 
                                    // bool.Parse accepts "True" or "False" in any case with
                                    // surrounding whitespace, matching what TryGetText writes.
                                    // Other text throws FormatException.
                                    Style.TextVisible = bool.Parse(value); 
                                    return; 
                                }
                            case 17: { Style.TextSpace = ParseSingle(value); return; }
                            case 5: { 
                                    Style.ForeColor = (System.Drawing.Color)new System.Drawing.ColorConverter().ConvertFromInvariantString(value);
                                    return;
                                }
                        }
                    }

                    // Reached only when a "BarcodeStyle." name is not in the map, since every
                    // index 0 to 19 has a case. The style is left unchanged.
                    break;
            }
        }
    }

    /// <summary>
    /// Reads a float written in the invariant culture, or else in the current culture.
    /// </summary>
    private static float ParseSingle(string value)
    {
        float result;
        // NumberStyles.Float allows surrounding whitespace, a leading sign, a decimal point and an
        // exponent, but no group separators. So "1e3" reads as 1000, while "1,5" fails here and
        // falls through to the current culture, where a comma-decimal culture reads it as 1.5.
        if (Single.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
        {
            return result;
        }
        // This fallback parses in the current culture and throws FormatException when that also
        // fails. A null value fails TryParse and throws ArgumentNullException here.
        return Single.Parse(value);
    }
}

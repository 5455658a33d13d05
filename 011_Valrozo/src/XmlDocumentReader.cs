/*
 * Reads document XML into workbook objects and converts colours between RGB and a
 * hue/saturation/luminance form in which each channel runs from 0 to 255. The constructor ties the
 * reader to one Document2 and registers element readers under numeric keys. Several private
 * parsers map fixed attribute tokens to enum values: most throw on unknown input, while ParseToken
 * and ParseColorName report a miss through an out flag. ColorToHsl and HslToColor are inverse
 * steps that ShadeColor chains to lighten or darken a colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;

internal partial class XmlDocumentReader
{
  private const byte MaxRed = 255;
  private const byte MaxGreen = 255;
  private const double BlueHue = 170d;
  private Document2 documentContext;
  private Dictionary<string, Color> namedColors;
  private ExcelReferenceParser styleResolver;
  private List<Color> colors;
  private Dictionary<int, XmlElementReaderBase> entries = new Dictionary<int, XmlElementReaderBase>();

  public XmlDocumentReader(Document2 context)
  {
    if (context == null)
      throw new ArgumentNullException("context");

    documentContext = context;
    // The parser is built over the invariant number format, so decimal text reads the same
    // whatever the current culture is; it also receives the comma and semicolon characters.
    styleResolver = new ExcelReferenceParser(documentContext.h7(), documentContext, NumberFormatInfo.InvariantInfo, ',', ';');
    // Element readers are keyed by number; Dictionary.Add throws if the same key is registered
    // twice.
    entries.Add(202, new SectionSerializer());
    entries.Add(201, new ResourceReader());
    entries.Add(75, new ImageElementReader());
  }

  private void ApplyRegions(string areas, CellFormat3 format, Worksheet worksheet)
  {
    Region2 region = new Region2(format);
    // Addresses are separated by single spaces, and each token is merged into one region that is
    // attached to the worksheet once the loop ends.
    string[] tokens = areas.Split(' ');
    Document2 document = worksheet.GetWorkbook();

    for (int i = 0, iMax = tokens.Length; i < iMax; i++)
    {
      int row, column, row2, column2;

      CellRange2.ParseAddress(tokens[i], document, out row, out column, out row2, out column2);

      // One is taken off every bound. A token parsed as row 1, column 1 through row 1, column 1
      // becomes a rectangle at 0,0 whose right and bottom edges equal its left and top, so it has
      // zero width and height.
      Rectangle range = Rectangle.FromLTRB(column - 1, row - 1, column2 - 1, row2 - 1);

      region.MergeRectangle(range);
    }

    worksheet.GetFocusRing().a(region);
  }

  private ShapeFlags ReadOptions(XmlReader reader, string attributeName, ShapeFlags flag, bool defaultValue, ShapeFlags flags)
  {
    if (reader == null)
      throw new ArgumentNullException("attributeName");
    if (attributeName == null || attributeName.Length == 0)
      throw new ArgumentOutOfRangeException("string.Empty");

    // If the attribute is absent the default decides; XmlConvert.ToBoolean accepts "true",
    // "false", "1" and "0" and throws FormatException on any other text.
    bool value = defaultValue;

    if (reader.MoveToAttribute(attributeName))
      value = XmlConvert.ToBoolean(reader.Value);

    // Only the bits in flag change: they are set when the value is true and cleared otherwise, and
    // every other bit of flags is returned unchanged.
    if (value)
    {
      flags |= flag;
      return flags;
    }
    flags &= ~flag;
    return flags;
  }

  private Message2 ParseMode(string stringValue)
  {
    string stringValue2 = stringValue;

    if (stringValue2 != null)
    {
      if (stringValue2 == "sticky")
        return Message2.None2;
      if (stringValue2 == "upload")
        return Message2.Center2;
      if (stringValue2 == "download")
        return Message2.Auto2;
      if (stringValue2 == "dropdown")
        return Message2.Tile;
      if (stringValue2 == "inherit")
        return Message2.Fill;
      if (stringValue2 == "mode6")
        return Message2.Stretch;
    }
    // Null and any unlisted string both end here.
    throw new ArgumentOutOfRangeException("stringValue");
  }

  private AlignmentKind ParseColorName(string value, out bool known)
  {
    known = true;

    if (value == null)
      throw new ArgumentOutOfRangeException("value");

    // The lookup table is static, so it is filled on the first call and reused by every later
    // call.
    if (Lookups.TokenTable03 == null)
    {
      Dictionary<string, int> table = new Dictionary<string, int>(12);
      table.Add("color0", 0);
      table.Add("color1", 1);
      table.Add("color2", 2);
      table.Add("color3", 3);
      table.Add("color4", 4);
      table.Add("color5", 5);
      table.Add("color6", 6);
      table.Add("color7", 7);
      table.Add("color8", 8);
      table.Add("color9", 9);
      table.Add("color10", 10);
      table.Add("color11", 11);
      Lookups.TokenTable03 = table;
    }

    int index;
    if (!Lookups.TokenTable03.TryGetValue(value, out index))
      throw new ArgumentOutOfRangeException("value");

    switch (index)
    {
      case 0:
        return AlignmentKind.Brown;
      case 1:
        return AlignmentKind.Crimson;
      case 2:
        return AlignmentKind.Coral;
      case 3:
        return AlignmentKind.Azure;
      case 4:
        return AlignmentKind.Blue;
      case 5:
        return AlignmentKind.Aqua;
      case 6:
        return AlignmentKind.Amber;
      case 7:
        return AlignmentKind.Black2;
      case 8:
        return AlignmentKind.Cyan;
      case 9:
      case 10:
      case 11:
        // These three tokens are accepted without an exception but have no mapping of their own;
        // the caller receives Brown and must check known to tell them apart from color0.
        known = false;
        return AlignmentKind.Brown;
    }
    throw new ArgumentOutOfRangeException("value");
  }

  private LineStyle2 ParseToken(string value, out bool found)
  {
    found = true;

    if (value != null)
    {
      if (value == "token0")
        return LineStyle2.Empty2;
      if (value == "token1")
        return LineStyle2.Identifier;
      if (value == "token2")
        return LineStyle2.Symbol;
      if (value == "token3")
        return LineStyle2.Number;
      if (value == "token4")
        return LineStyle2.Text2;
    }
    // Unlike the other parsers, an unknown or null token does not throw; it yields Empty2 with
    // found false.
    found = false;
    return LineStyle2.Empty2;
  }

  internal Color ScaleColor(Color color, double factor)
  {
    // Every channel, alpha included, is multiplied and then truncated. Color.FromArgb throws if a
    // result falls outside 0 to 255, so factor must keep every channel in range.
    int alpha = (int)(color.A * factor);
    int red = (int)(color.R * factor);
    int green = (int)(color.G * factor);
    int blue = (int)(color.B * factor);

    return Color.FromArgb(alpha, red, green, blue);
  }

  internal static Color ShadeColor(Color color, double tint)
  {
    double hue, luminance, saturation;

    ColorToHsl(color, out hue, out luminance, out saturation);

    // A negative tint scales luminance toward 0, and a positive tint moves it toward 255 by that
    // fraction. With luminance 128.5, a tint of -0.5 gives 64.25 and a tint of 0.5 gives 64.25 +
    // 127.5 = 191.75.
    if (tint < 0d)
      luminance *= 1d + tint;
    else if (tint > 0d)
      luminance = luminance * (1d - tint) + (255d - 255d * (1d - tint));

    return HslToColor(hue, luminance, saturation);
  }

  private AlertStyleKind ParseValueKind2(string value)
  {
    if (value == null || value == string.Empty)
      throw new ArgumentNullException("value");

    if (value == "kind0")
      return AlertStyleKind.Hex;
    if (value == "kind1")
      return AlertStyleKind.Named;
    if (value == "kind2")
      return AlertStyleKind.Rgb;

    throw new ArgumentOutOfRangeException("value");
  }

  private FileKind ParseChannelKind(string value)
  {
    if (value == null || value == string.Empty)
      throw new ArgumentNullException("value");

    if (Lookups.TokenTable04 == null)
    {
      Dictionary<string, int> table = new Dictionary<string, int>(8);
      table.Add("channel0", 0);
      table.Add("channel1", 1);
      table.Add("channel2", 2);
      table.Add("channel3", 3);
      table.Add("channel4", 4);
      table.Add("channel5", 5);
      table.Add("channel6", 6);
      table.Add("channel7", 7);
      Lookups.TokenTable04 = table;
    }

    int index;
    if (!Lookups.TokenTable04.TryGetValue(value, out index))
      throw new ArgumentOutOfRangeException("value");

    switch (index)
    {
      case 0:
        return FileKind.Alpha;
      case 1:
        return FileKind.Blend;
      case 2:
        return FileKind.Green;
      case 3:
        return FileKind.Red;
      case 4:
        return FileKind.Lightness;
      case 5:
        return FileKind.Hue;
      case 6:
        return FileKind.Blue;
      case 7:
        return FileKind.Gray;
    }
    throw new ArgumentOutOfRangeException("value");
  }

  private Alignment4 ParseDirection(string value)
  {
    if (value == null || value == string.Empty)
      throw new ArgumentNullException("value");

    if (Lookups.TokenTable05 == null)
    {
      Dictionary<string, int> table = new Dictionary<string, int>(8);
      table.Add("direction0", 0);
      table.Add("direction1", 1);
      table.Add("direction2", 2);
      table.Add("direction3", 3);
      table.Add("direction4", 4);
      table.Add("direction5", 5);
      table.Add("direction6", 6);
      table.Add("direction7", 7);
      Lookups.TokenTable05 = table;
    }

    int index;
    if (!Lookups.TokenTable05.TryGetValue(value, out index))
      throw new ArgumentOutOfRangeException("value");

    switch (index)
    {
      case 0:
        return Alignment4.Up;
      case 1:
        return Alignment4.Forward;
      case 2:
        return Alignment4.Right2;
      case 3:
        return Alignment4.Left2;
      case 4:
        return Alignment4.Down;
      case 5:
        return Alignment4.Top2;
      case 6:
        return Alignment4.Middle;
      case 7:
        return Alignment4.Bottom2;
    }
    throw new ArgumentOutOfRangeException("value");
  }

  internal static Color HslToColor(double hue, double luminance, double saturation)
  {
    int red = 0;
    int green = 0;
    int blue = 0;

    // With no saturation the colour is grey, and each channel is the luminance truncated to an
    // integer.
    if (saturation == 0d)
    {
      blue = (int)(luminance * 255d / 255d);
      red = blue;
      green = blue;
    } else
    {
      double upper;

      // The upper bound is built differently for the darker and lighter halves of the 0 to 255
      // luminance scale; lower mirrors it around luminance.
      if (luminance <= 127d)
        upper = (luminance * (255d + saturation) + 127d) / 255d;
      else
        upper = luminance + saturation - (luminance * saturation + 127d) / 255d;

      double lower = 2d * luminance - upper;

      // An offset of 85 is one third of the 255-step hue circle, so red and blue are read one
      // third ahead of and behind green.
      red = (int)((InterpolateComponent(lower, upper, hue + 85d) * 255d + 127d) / 255d);
      green = (int)((InterpolateComponent(lower, upper, hue) * 255d + 127d) / 255d);
      blue = (int)((InterpolateComponent(lower, upper, hue - 85d) * 255d + 127d) / 255d);
    }

    // The channels are clamped to 0 to 255 so that rounding cannot push Color.FromArgb out of
    // range.
    if (red < 0)
      red = 0;
    if (green < 0)
      green = 0;
    if (blue < 0)
      blue = 0;
    if (red > 255)
      red = 255;
    if (green > 255)
      green = 255;
    if (blue > 255)
      blue = 255;

    return Color.FromArgb(0, red, green, blue);
  }

  internal static void ColorToHsl(Color color, out double hue, out double luminance, out double saturation)
  {
    hue = 0d;
    luminance = 0d;
    saturation = 0d;

    byte red = color.R;
    byte green = color.G;
    byte blue = color.B;
    byte min = Math.Min(red, Math.Min(green, blue));
    byte max = Math.Max(red, Math.Max(green, blue));
    double delta = max - min;
    double sum = max + min;

    // Luminance is the midpoint of the largest and smallest channel on a 0 to 255 scale. Grey
    // 128,128,128 gives (256 * 255 + 255) / 510 = 128.5, which HslToColor truncates back to 128.
    luminance = (sum * 255d + 255d) / 510d;

    if (max == min)
    {
      saturation = 0d;
      // A grey has no hue; it is given 170 with saturation 0, and HslToColor ignores the hue in
      // that case.
      hue = 170d;
    } else
    {
      if (luminance <= 127d)
        saturation = (delta * 255d + sum / 2d) / sum;
      else
        saturation = (delta * 255d + (510d - sum) / 2d) / (510d - sum);

      // The distance of each channel from the maximum is scaled by 42, about one sixth of 255, and
      // half of delta is added before dividing so that the result rounds.
      double redDelta = ((max - red) * 42 + delta / 2d) / delta;
      double greenDelta = ((max - green) * 42 + delta / 2d) / delta;
      double blueDelta = ((max - blue) * 42 + delta / 2d) / delta;

      // For pure red 255,0,0, redDelta is 0.5 and greenDelta and blueDelta are both 42.5, so the
      // hue is 42.5 - 42.5 = 0. Green and blue maxima start at 85 and 170.
      if (red == max)
        hue = blueDelta - greenDelta;
      else if (green == max)
        hue = 85d + redDelta - blueDelta;
      else
        hue = 170d + greenDelta - redDelta;

      // A hue that falls off either end of the 0 to 255 circle is wrapped back onto it.
      if (hue < 0d)
        hue = hue + 255d;
      if (hue > 255d)
        hue = hue - 255d;
    }

    // Saturation can pass 255 through rounding; pure red computes to 255.5 before this clamp.
    if (saturation < 0d)
      saturation = 0d;
    if (saturation > 255d)
      saturation = 255d;
    if (luminance < 0d)
      luminance = 0d;
    if (luminance > 255d)
      luminance = 255d;
  }

  private static CellStyleKey LookupColorValue(string styleName)
  {
    // The registry result is cast directly, so a value of any other type raises
    // InvalidCastException.
    ResourceValue byStyle = (ResourceValue)StylePropertyRegistry.Instance.a(styleName);

    return (CellStyleKey)byStyle;
  }
}

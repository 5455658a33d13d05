/*
 * Holds the visual settings for drawing a barcode and moves them to and from two text forms. The
 * first is XML elements, through the MyReader and MyWriter hooks it overrides from CustomProperty.
 * The second is a compact "Name:value;" string. The readers assign through the properties, so the
 * checks in those setters also apply to parsed input. Both writers emit only settings that differ
 * from StyleDefaults.Instance, so a reader fills in only what was written and the rest keeps the
 * object's current values. GetHashCode is built from that same string, and Dispose releases the
 * text font and the two labels.
 */
using System;
using System.ComponentModel;
using System.Text;

using System.Drawing;

namespace Valrozo.Barcodes.Writing {
  /// <summary>
  /// Marked Serializable and given BarcodeStyleConverter as its type converter, so code that asks
  /// TypeDescriptor for a converter for this type gets that class.
  /// </summary>
  [Serializable]
  [TypeConverterAttribute(typeof(BarcodeStyleConverter))]
  public class BarcodeStyle : CustomProperty, IDisposable {

    /// <summary>
    /// Leaves every field at its initializer, which takes most numeric values and the Dimension and
    /// Resolution values from StyleDefaults.Instance.
    /// </summary>
    public BarcodeStyle() {}
    /// <summary>
    /// Copy a Barcode Style
    /// </summary>
    /// <param name="style">Style to copy</param>
    public BarcodeStyle(BarcodeStyle style) {
      // A null source throws ArgumentException, with the parameter name as its message, before any
      // value is copied.
      if (style == null)
        throw new ArgumentException("style");
      // Field initializers have already run, so each assignment below replaces a starting value;
      // assignments go through the properties, so their checks run again on the copied values.
      AutoSize = style.AutoSize;
      ImageFitMode = style.ImageFitMode;
      ImageWidth = style.ImageWidth;
      ImageHeight = style.ImageHeight;
      // A new Dimension is built from X and Y so the copy does not share the source's instance.
      Dimension = new Dimension(style.Dimension.X, style.Dimension.Y);
      BarHeight = style.BarHeight;
      // The font is cloned rather than shared because Dispose on either style disposes its own
      // textFont; a shared Font would be disposed under the other style.
      TextFont = (Font)style.TextFont.Clone();
      TextVisible = style.TextVisible;
      // Colors and enums are value types and copy by plain assignment.
      TextColor = style.TextColor;
      BackgroundColor = style.BackgroundColor;
      ForeColor = style.ForeColor;
      TextAlignment = style.TextAlignment;
      RotationAngle = style.RotationAngle;
      GraphicsUnit = style.GraphicsUnit;
      // Border, both labels, margins and resolution are taken from their Clone methods, so the new
      // style holds the objects those calls return rather than the source's references.
      Border = style.Border.Clone();
      TopLabel = style.TopLabel.Clone();
      BottomLabel = style.BottomLabel.Clone();
      Margins = style.Margins.Clone();
      Resolution = style.Resolution.Clone();
      WideNarrowRatio = style.WideNarrowRatio;
      AspectRatio = style.AspectRatio;
      TextSpace = style.TextSpace;
      SecondaryBarHeight = style.SecondaryBarHeight;
      SupplementSpace = style.SupplementSpace;
    }
    /// <summary>
    /// Specify the auto size aspect
    /// </summary>
    private bool AutoSize {
      // Private, so only this class reads or sets it; it is copied and compared in Equals but is
      // not read from or written to XML or the style string.
      get { return autoSize; }
      set { SetFieldValue(ref autoSize, value); }
    }
    /// <summary>
    /// Specify the fit style
    /// </summary>
    public ImageFitMode ImageFitMode {
      get { return imageFitMode; }
      set { SetFieldValue(ref imageFitMode, value); }
    }
    /// <summary>
    /// Specify the image width
    /// </summary>
    public float ImageWidth {
      get { return imageWidth; }
      set {
        // The negated test rejects zero, negatives and NaN, since NaN > 0 is false; for example
        // 0.0f or float.NaN throws, while 0.1f is stored.
        if (!(value > 0.0f))
            throw new System.ArgumentException();
        SetFieldValue(ref imageWidth, value);
      }
    }
    /// <summary>
    /// Specify the image height
    /// </summary>
    public float ImageHeight {
      get { return imageHeight; }
      set {
        // Same rule as ImageWidth: only values strictly above zero are kept, anything else throws
        // before the field changes.
        if (!(value > 0.0f))
          throw new System.ArgumentException();
        SetFieldValue(ref imageHeight, value);
      }
    }
    /// <summary>
    /// Specify the dimensions
    /// </summary>
    public Dimension Dimension {
      get { return dimension; }
      set {
        // Null throws here, so this setter never hands a null Dimension to Equals, ToString or the
        // XML writer.
        if (value == null)
          throw new ArgumentException();
        SetFieldValue(ref dimension, value);
      }
    }
    /// <summary>
    /// Specify the height of the primary bars
    /// </summary>
    public float BarHeight {
      get { return barHeight; }
      set {
        // Same strictly-positive rule as the image size; a zero bar height throws
        // ArgumentException.
        if (!(value > 0.0f))
          throw new System.ArgumentException();
        SetFieldValue(ref barHeight, value);
      }
    }
    /// <summary>
    /// Specify the text font
    /// </summary>
    public Font TextFont {
      get { return textFont; }
      // A null font is ignored and the current font kept, unlike Dimension where null throws.
      set { if (value != null) SetFieldValue(ref textFont, value); }
    }
    /// <summary>
    /// Specify whether the textual data is visible or not
    /// </summary>
    public bool TextVisible {
      get { return textVisible; }
      set { SetFieldValue(ref textVisible, value); }
    }
    /// <summary>
    /// Specify the text color
    /// </summary>
    public Color TextColor {
      get { return textColor; }
      set { SetFieldValue(ref textColor, value); }
    }
    /// <summary>
    /// Specify the background color
    /// </summary>
    public Color BackgroundColor {
      get { return backgroundColor; }
      set { SetFieldValue(ref backgroundColor, value); }
    }
    /// <summary>
    /// Specify the fore color
    /// </summary>
    public Color ForeColor {
      get { return foreColor; }
      set { SetFieldValue(ref foreColor, value); }
    }
    /// <summary>
    /// Specify the text alignment
    /// </summary>
    public StringAlignment TextAlignment {
      get { return textAlignment; }
      set { SetFieldValue(ref textAlignment, value); }
    }
    /// <summary>
    /// Specify the rotation angle
    /// </summary>
    public RotationAngle RotationAngle {
      get { return rotationAngle; }
      set { SetFieldValue(ref rotationAngle, value); }
    }
    /// <summary>
    /// Specify the graphical unit used
    /// </summary>
    public GraphicsUnit GraphicsUnit {
      get { return graphicsUnit; }
      set { SetFieldValue(ref graphicsUnit, value); }
    }
    /// <summary>
    /// Specify the border
    /// </summary>
    public Border Border {
      get { return border; }
      set {
        // Null does not clear the border: the existing Border object stays and is only hidden by
        // setting its Visible to false.
        if (value != null) {
          SetFieldValue(ref border, value);
        } else border.Visible = false;
      }
    }
    /// <summary>
    /// Specify the bottom label
    /// </summary>
    private Label BottomLabel {
      // Private like AutoSize; it is filled only by the XML reader and FromString within this
      // class and is not part of Equals, ToString or the XML writer.
      get { return bottomLabel; }
      set {
        if (value != null) {
          SetFieldValue(ref bottomLabel, value);
        }
        else bottomLabel.Visible = false;
      }
    }
    /// <summary>
    /// Specify the top label
    /// </summary>
    public Label TopLabel {
      get { return topLabel; }
      set {
        // As with Border, null keeps the existing label and only hides it.
        if (value != null) {
          SetFieldValue(ref topLabel, value);
        } else topLabel.Visible = false;
      }
    }
    /// <summary>
    /// Specify the margins
    /// </summary>
    public Margins Margins {
      get { return margins; }
      set {
        // Margins must not be null: null throws instead of being ignored or hidden.
        if (value != null) {
          SetFieldValue(ref margins, value);
        }
        else throw new ArgumentException();
      }
    }
    /// <summary>
    /// Specify the Resolution
    /// </summary>
    public Resolution Resolution {
      get { return resolution; }
      // Unlike Dimension and Margins, no null check is made before storing.
      set { SetFieldValue(ref resolution, value); }
    }
    /// <summary>
    /// Specify the Wide/Narrow Ratio 
    /// </summary>
    public float WideNarrowRatio {
      // No range check here; any float, zero or negative included, is stored.
      get { return wideNarrowRatio; }
      set { SetFieldValue(ref wideNarrowRatio, value); }
    }
    /// <summary>
    /// Specify the aspect ratio
    /// </summary>
    public float AspectRatio {
      get { return aspectRatio; }
      set { SetFieldValue(ref aspectRatio, value); }
    }
    /// <summary>
    /// Specify the Text Space
    /// </summary>
    public float TextSpace {
      get { return textSpace; }
      set { SetFieldValue(ref textSpace, value); }
    }
    /// <summary>
    /// Specify the Secondary Bar Height
    /// </summary>
    public float SecondaryBarHeight {
      get { return secondaryBarHeight; }
      set { SetFieldValue(ref secondaryBarHeight, value); }
    }
    /// <summary>
    /// Specify the Supplemental Bar Space
    /// </summary>
    public float SupplementSpace {
      get { return supplementSpace; }
      set { SetFieldValue(ref supplementSpace, value); }
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    public void Dispose() {
      // Each resource is disposed and then nulled, so a second call finds null and skips it; after
      // Dispose, TopLabel and TextFont return null. Border, Margins and Resolution are not
      // disposed here.
      if (topLabel != null) {
        topLabel.Dispose();
        topLabel = null;
      }
      if (bottomLabel != null) {
        bottomLabel.Dispose();
        bottomLabel = null;
      }
      if (textFont != null) {
        textFont.Dispose();
        textFont = null;
      }
    }
    /// <summary>
    /// Read XML Element
    /// </summary>
    /// <param name="reader">XmlReader to read from</param>
    /// <returns>True if element matched, false if not</returns>
    internal override bool TryReadElementFromXml(MyReader reader) {
      // Dispatches on the current element's local name; a recognised name is assigned through the
      // matching property and the method returns true, while a null or unknown name is passed to
      // the base class, whose answer is returned.
      string value, needle;
      FontConverter fontConverter;
      ColorConverter colorConverter;
      if ((needle = reader.LocalName) == null) return base.TryReadElementFromXml(reader);
      switch (needle) {
        case "ImageFitMode":
          ImageFitMode = reader.GetValue<ImageFitMode>();
          break;
        // Scalar values go through the property setters, so a non-positive width, height or bar
        // height read here throws ArgumentException, which this method does not catch.
        case "ImageWidth":
          ImageWidth = reader.GetValue<float>();
          break;
        case "ImageHeight":
          ImageHeight = reader.GetValue<float>();
          break;
        case "BarHeight":
          BarHeight = reader.GetValue<float>();
          break;
        case "TextFont":
          // An empty or missing string leaves the current font; otherwise FontConverter parses the
          // culture-invariant form that WriteElementsToXml produces.
          if (!string.IsNullOrEmpty(value = reader.GetString())) {
            fontConverter = new FontConverter();
            TextFont = (Font)fontConverter.ConvertFromInvariantString(value);
          }
          break;
        case "TextVisible":
          TextVisible = reader.GetValue<bool>();
          break;
        case "TextColor":
          // Colors follow the font's rule: an empty string keeps the current color, any other text
          // is parsed from its invariant form.
          if (!string.IsNullOrEmpty(value = reader.GetString())) {
            colorConverter = new ColorConverter();
            TextColor = (Color)colorConverter.ConvertFromInvariantString(value);
          }
          break;
        case "BackgroundColor":
          if (!string.IsNullOrEmpty(value = reader.GetString())) {
            colorConverter = new ColorConverter();
            BackgroundColor = (Color)colorConverter.ConvertFromInvariantString(value);
          }
          break;
        case "ForeColor":
          if (!string.IsNullOrEmpty(value = reader.GetString())) {
            colorConverter = new ColorConverter();
            ForeColor = (Color)colorConverter.ConvertFromInvariantString(value);
          }
          break;
        case "TextAlignment":
          TextAlignment = reader.GetValue<StringAlignment>();
          break;
        case "RotationAngle":
          RotationAngle = reader.GetValue<RotationAngle>();
          break;
        case "GraphicsUnit":
          GraphicsUnit = reader.GetValue<System.Drawing.GraphicsUnit>();
          break;
        case "WideNarrowRatio":
          WideNarrowRatio = reader.GetValue<float>();
          break;
        case "Dimension":
          // The composite is loaded into a fresh object and assigned only after LoadFromXml
          // returns; any exception from the load or the setter is swallowed by the empty catch,
          // leaving the previous Dimension in place.
          try {
            Dimension dimension = new Dimension();
            dimension.LoadFromXml(reader, reader.LocalName);
            Dimension = dimension;
          } catch { } 
          break;
        case "Margins":
          try {
            Margins margins = new Margins();
            margins.LoadFromXml(reader, reader.LocalName);
            Margins = margins;
          } catch { } 
          break;
        case "Resolution":
          try {
            Resolution resolution = new Resolution();
            resolution.LoadFromXml(reader, reader.LocalName);
            Resolution = resolution;
          } catch { } 
          break;
        case "TopLabel":
          try {
            Label label = new Label();
            label.LoadFromXml(reader, reader.LocalName);
            // The old label is captured by the using variable, replaced by the new one, and
            // disposed when the using block ends, so the label being replaced is released; if the
            // old label is null, the using skips disposal.
            using (Label topLabel = TopLabel)
              TopLabel = label;
          } catch { } 
          break;
        case "BottomLabel":
          try {
            Label label = new Label();
            label.LoadFromXml(reader, reader.LocalName);
            // Same replace-then-dispose order as TopLabel, through the private BottomLabel setter.
            using (Label bottomLabel = BottomLabel)
              BottomLabel = label;
          } catch { } 
          break;
        case "Border":
          try {
            // A new Border replaces the current one; the old Border is not disposed.
            Border border = new Border();
            border.LoadFromXml(reader, reader.LocalName);
            Border = border;
          } catch { } 
          break;
        case "AspectRatio":
          AspectRatio = reader.GetValue<float>();
          break;
        case "TextSpace":
          TextSpace = reader.GetValue<float>();
          break;
        case "SecondaryBarHeight":
          SecondaryBarHeight = reader.GetValue<float>();
          break;
        case "SupplementSpace":
          SupplementSpace = reader.GetValue<float>();
          break;
        default:
          return base.TryReadElementFromXml(reader);
      }
      // Reached only for the recognised names; the default case returns the base result before
      // this point.
      return true;
    }
    /// <summary>
    /// Write values to Xml
    /// </summary>
    /// <param name="writer">MyWriter to write to</param>
    internal override void WriteElementsToXml(MyWriter writer) {
      // Base elements are written first; each setting below is written only when it differs from
      // StyleDefaults.Instance, so a style left at the defaults adds nothing beyond the base
      // output.
      base.WriteElementsToXml(writer);
      // One converter of each kind is created and reused for every font and color written below.
      FontConverter fontConverter = new FontConverter();
      ColorConverter colorConverter = new ColorConverter();
      if (StyleDefaults.Instance.ImageFitMode != this.ImageFitMode)
        writer.Write(XmlNamespace.Uri, "ImageFitMode", this.ImageFitMode);
      // Floats are compared with FloatUtil.AreEqual instead of the != operator used for enums and
      // booleans.
      if (!FloatUtil.AreEqual(ImageWidth, StyleDefaults.Instance.ImageWidth))
        writer.Write(XmlNamespace.Uri, "ImageWidth", ImageWidth);
      if (!FloatUtil.AreEqual(ImageHeight, StyleDefaults.Instance.ImageHeight))
        writer.Write(XmlNamespace.Uri, "ImageHeight", ImageHeight);
      if (!FloatUtil.AreEqual(BarHeight, StyleDefaults.Instance.BarHeight))
        writer.Write(XmlNamespace.Uri, "BarHeight", BarHeight);
      // The font and colors are written as invariant-culture strings so TryReadElementFromXml can
      // parse them back with ConvertFromInvariantString.
      if (!StyleDefaults.Instance.TextFont.Equals(TextFont))
        writer.Write(XmlNamespace.Uri, "TextFont", fontConverter.ConvertToInvariantString(TextFont));
      if (StyleDefaults.Instance.TextVisible != this.TextVisible)
        writer.Write(XmlNamespace.Uri, "TextVisible", TextVisible);
      if (!StyleDefaults.Instance.TextColor.Equals(TextColor))
        writer.Write(XmlNamespace.Uri, "TextColor", colorConverter.ConvertToInvariantString(TextColor));
      if (StyleDefaults.Instance.TextAlignment != this.TextAlignment)
        writer.Write(XmlNamespace.Uri, "TextAlignment", TextAlignment);
      if (!StyleDefaults.Instance.BackgroundColor.Equals(BackgroundColor))
        writer.Write(XmlNamespace.Uri, "BackgroundColor", colorConverter.ConvertToInvariantString(BackgroundColor));
      if (!StyleDefaults.Instance.ForeColor.Equals(ForeColor))
        writer.Write(XmlNamespace.Uri, "ForeColor", colorConverter.ConvertToInvariantString(ForeColor));
      if (StyleDefaults.Instance.RotationAngle != this.RotationAngle)
        writer.Write(XmlNamespace.Uri, "RotationAngle", RotationAngle);
      if (StyleDefaults.Instance.GraphicsUnit != this.GraphicsUnit)
        writer.Write(XmlNamespace.Uri, "GraphicsUnit", GraphicsUnit);
      if (!FloatUtil.AreEqual(StyleDefaults.Instance.WideNarrowRatio, WideNarrowRatio))
        writer.Write(XmlNamespace.Uri, "WideNarrowRatio", WideNarrowRatio);
      if (!FloatUtil.AreEqual(StyleDefaults.Instance.AspectRatio, AspectRatio))
        writer.Write(XmlNamespace.Uri, "AspectRatio", AspectRatio);
      if (!FloatUtil.AreEqual(StyleDefaults.Instance.TextSpace, TextSpace))
        writer.Write(XmlNamespace.Uri, "TextSpace", TextSpace);
      if (!FloatUtil.AreEqual(StyleDefaults.Instance.SupplementSpace, SupplementSpace))
        writer.Write(XmlNamespace.Uri, "SupplementSpace", SupplementSpace);
      if (!FloatUtil.AreEqual(StyleDefaults.Instance.SecondaryBarHeight, SecondaryBarHeight))
        writer.Write(XmlNamespace.Uri, "SecondaryBarHeight", SecondaryBarHeight);
      // Composite values write their own child element under the given name, which
      // TryReadElementFromXml matches by LocalName.
      if (!StyleDefaults.Instance.Dimension.Equals(Dimension))
        Dimension.WriteToXml(writer, "Dimension");
      if (!StyleDefaults.Instance.Margins.Equals(Margins))
        Margins.WriteToXml(writer, "Margins");
      if (!StyleDefaults.Instance.Resolution.Equals(Resolution))
        Resolution.WriteToXml(writer, "Resolution");
      if (!StyleDefaults.Instance.TopLabel.Equals(TopLabel))
        TopLabel.WriteToXml(writer, "TopLabel");
      if (!StyleDefaults.Instance.Border.Equals(Border))
        Border.WriteToXml(writer, "Border");
    }
    /// <summary>
    /// Create a Barcode Style from a string
    /// </summary>
    /// <param name="value">String representation</param>
    /// <returns>Barcode Style</returns>
    public static BarcodeStyle FromString(string value) {
      // Starts from a new style, so every name absent from the string keeps the constructor's
      // starting value.
      BarcodeStyle style = new BarcodeStyle();
      // The value must not be null, since Split is called on it directly. For example
      // "BarHeight:12;TextVisible:False;" splits into "BarHeight:12", "TextVisible:False" and a
      // trailing empty item.
      string[] items = value.Split(';');
      for (int i = 0; i < items.Length; i++) {
        string item = items[i];
        int index = item.IndexOf(':');
        // Items with no colon (IndexOf gives -1, as for the trailing empty item) or with a colon
        // at position 0 are skipped. Only the first colon splits, so the value part may itself
        // contain colons, but a value containing ';' has already been cut there by the Split.
        if (index <= 0) continue;
        string name = item.Substring(0, index);
        string text = item.Substring(index + 1);
        // Names are matched case-sensitively and unknown names fall through with no effect; enum
        // values, in contrast, are parsed ignoring case.
        switch (name) {
          case "ImageFitMode":
            style.ImageFitMode = (ImageFitMode)Enum.Parse(
              typeof(ImageFitMode), text, true);
            break;
          case "ImageWidth":
            // float.Parse without a format provider uses the current culture, as does AppendFormat
            // in ToString, so numbers round-trip only under the same culture. Malformed text
            // throws FormatException, and a non-positive width still fails in the setter.
            style.ImageWidth = float.Parse(text);
            break;
          case "ImageHeight":
            style.ImageHeight = float.Parse(text);
            break;
          case "BarHeight":
            style.BarHeight = float.Parse(text);
            break;
          case "TextFont":
            if (!string.IsNullOrEmpty(text)) {
              FontConverter fontConverter = new FontConverter();
              style.TextFont = (Font)fontConverter.ConvertFromInvariantString(text);
            }
            break;
          case "TextVisible":
            style.TextVisible = bool.Parse(text);
            break;
          case "TextColor":
            if (!string.IsNullOrEmpty(text)) {
              ColorConverter colorConverter = new ColorConverter();
              style.TextColor = (Color)colorConverter.ConvertFromInvariantString(text);
            }
            break;
          case "BackgroundColor":
            if (!string.IsNullOrEmpty(text)) {
              ColorConverter colorConverter = new ColorConverter();
              style.BackgroundColor = (Color)colorConverter.ConvertFromInvariantString(text);
            }
            break;
          case "ForeColor":
            if (!string.IsNullOrEmpty(text)) {
              ColorConverter colorConverter = new ColorConverter();
              style.ForeColor = (Color)colorConverter.ConvertFromInvariantString(text);
            }
            break;
          case "TextAlignment":
            style.TextAlignment = (StringAlignment)Enum.Parse(
              typeof(StringAlignment), text, true);
            break;
          case "RotationAngle":
            style.RotationAngle = (RotationAngle)Enum.Parse(
              typeof(RotationAngle), text, true);
            break;
          case "GraphicsUnit":
            style.GraphicsUnit = (GraphicsUnit)Enum.Parse(
              typeof(GraphicsUnit), text, true);
            break;
          case "WideNarrowRatio":
            style.WideNarrowRatio = float.Parse(text);
            break;
          case "Dimension":
            // Nested values are handed to each type's own FromString and then pass through the
            // property setters, so a null Dimension or Margins result throws there.
            style.Dimension = Dimension.FromString(text);
            break;
          case "Margins":
            style.Margins = Margins.FromString(text);
            break;
          case "Resolution":
            style.Resolution = Resolution.FromString(text);
            break;
          case "TopLabel":
            style.TopLabel = Label.FromString(text);
            break;
          case "BottomLabel":
            // BottomLabel is reachable here through its private setter because this method is
            // inside the class.
            style.BottomLabel = Label.FromString(text);
            break;
          case "Border":
            style.Border = Border.FromString(text);
            break;
          case "AspectRatio":
            style.AspectRatio = float.Parse(text);
            break;
          case "TextSpace":
            style.TextSpace = float.Parse(text);
            break;
          case "SecondaryBarHeight":
            style.SecondaryBarHeight = float.Parse(text);
            break;
          case "SupplementSpace":
            style.SupplementSpace = float.Parse(text);
            break;
        }
      }
      return style;
    }
    /// <summary>
    /// Create a string representation
    /// </summary>
    /// <returns>Barcode Style string</returns>
    public override string ToString() {
      // Builds the same "Name:value;" pairs that FromString reads, emitting only settings that
      // differ from StyleDefaults.Instance. A style matching the defaults gives an empty string,
      // and one whose only difference is a bar height of 12 gives "BarHeight:12;".
      StringBuilder sb = new StringBuilder();
      if (StyleDefaults.Instance.ImageFitMode != this.ImageFitMode)
        sb.AppendFormat("ImageFitMode:{0};", this.ImageFitMode);
      if (!FloatUtil.AreEqual(ImageWidth, StyleDefaults.Instance.ImageWidth)) 
        sb.AppendFormat("ImageWidth:{0};", ImageWidth);
      if (!FloatUtil.AreEqual(ImageHeight, StyleDefaults.Instance.ImageHeight))
        sb.AppendFormat("ImageHeight:{0};", ImageHeight);
      if (!FloatUtil.AreEqual(BarHeight, StyleDefaults.Instance.BarHeight))
        sb.AppendFormat("BarHeight:{0};", BarHeight);
      if (!StyleDefaults.Instance.TextFont.Equals(TextFont)) {
        FontConverter c = new FontConverter();
        sb.AppendFormat("TextFont:{0};", c.ConvertToInvariantString(TextFont));
      }
      if (StyleDefaults.Instance.TextVisible != this.TextVisible) 
        sb.AppendFormat("TextVisible:{0};", TextVisible);
      if (!StyleDefaults.Instance.TextColor.Equals(TextColor)) {
        ColorConverter c = new ColorConverter();
        sb.AppendFormat("TextColor:{0};", c.ConvertToInvariantString(TextColor));
      }
      if (StyleDefaults.Instance.TextAlignment != this.TextAlignment) 
        sb.AppendFormat("{0}:{1};", "TextAlignment", TextAlignment);
      if (!StyleDefaults.Instance.BackgroundColor.Equals(BackgroundColor)) {
        ColorConverter c = new ColorConverter();
        sb.AppendFormat("{0}:{1};", "BackgroundColor", c.ConvertToInvariantString(BackgroundColor));
      }
      if (!StyleDefaults.Instance.ForeColor.Equals(ForeColor)) {
        ColorConverter c = new ColorConverter();
        sb.AppendFormat("{0}:{1};", "ForeColor", c.ConvertToInvariantString(ForeColor));
      }
      if (StyleDefaults.Instance.RotationAngle != this.RotationAngle) 
        sb.AppendFormat("{0}:{1};", "RotationAngle", this.RotationAngle);
      if (StyleDefaults.Instance.GraphicsUnit != this.GraphicsUnit) 
        sb.AppendFormat("{0}:{1};", "GraphicsUnit", GraphicsUnit);
      if (!FloatUtil.AreEqual(StyleDefaults.Instance.WideNarrowRatio, WideNarrowRatio)) 
        sb.AppendFormat("{0}:{1};", "WideNarrowRatio", WideNarrowRatio);
      if (!StyleDefaults.Instance.Dimension.Equals(Dimension))
        sb.AppendFormat("{0}:{1};", "Dimension", this.Dimension.ToString());
      if (!StyleDefaults.Instance.Margins.Equals(Margins))
        sb.AppendFormat("{0}:{1};", "Margins", this.Margins.ToString());
      if (!StyleDefaults.Instance.Resolution.Equals(Resolution))
        sb.AppendFormat("{0}:{1};", "Resolution", this.Resolution.ToString());
      if (!StyleDefaults.Instance.TopLabel.Equals(TopLabel)) {
        // TopLabel is formatted through LabelConverter, while Dimension, Margins, Resolution and
        // Border use their own ToString.
        LabelConverter c = new LabelConverter();
        sb.AppendFormat("{0}:{1};", "TopLabel", c.ConvertToInvariantString(this.TopLabel));
      }
      if (!StyleDefaults.Instance.Border.Equals(Border))
        sb.AppendFormat("{0}:{1};", "Border", this.Border.ToString());
      return sb.ToString();
    }
    /// <summary>
    /// Create a HashCode
    /// </summary>
    /// <returns>Barcode Style HashCode</returns>
    public override int GetHashCode() {
      // Hashes the ToString text, so styles that produce the same string get the same hash code;
      // an empty string, as for a style matching the defaults, gives 0.
      string hashCode;
      if (!string.IsNullOrEmpty(hashCode = ToString()))
        return hashCode.GetHashCode();
      return 0;
    }
    /// <summary>
    /// Compare this object with another
    /// </summary>
    /// <param name="obj">Source object</param>
    /// <returns>True if equal, false if not</returns>
    public override bool Equals(object obj) {
      // A null argument or one of another type fails the is test and returns false.
      if (!(obj is BarcodeStyle)) return false;
      BarcodeStyle style = (BarcodeStyle)obj;
      // Compares this object's properties with the other style's fields directly, floats through
      // FloatUtil.AreEqual and the rest through Equals or ==; the && chain stops at the first
      // mismatch.
      return
        this.AutoSize == style.autoSize &&
        this.ImageFitMode == style.imageFitMode &&
        FloatUtil.AreEqual(this.ImageWidth, style.imageWidth) &&
        FloatUtil.AreEqual(this.ImageHeight, style.imageHeight) &&
        this.Dimension.Equals(style.dimension) &&
        FloatUtil.AreEqual(this.BarHeight, style.barHeight) &&
        this.TextFont.Equals(style.textFont) &&
        this.TextVisible.Equals(style.textVisible) &&
        this.TextColor.Equals(style.textColor) &&
        this.BackgroundColor.Equals(style.backgroundColor) &&
        this.ForeColor.Equals(style.foreColor) &&
        this.TextAlignment.Equals(style.textAlignment) &&
        this.RotationAngle.Equals(style.rotationAngle) &&
        this.GraphicsUnit.Equals(style.graphicsUnit) &&
        this.Border.Equals(style.border) &&
        this.TopLabel.Equals(style.topLabel) &&
        this.Margins.Equals(style.margins) &&
        this.Resolution.Equals(style.resolution) &&
        FloatUtil.AreEqual(this.WideNarrowRatio, style.wideNarrowRatio) &&
        FloatUtil.AreEqual(this.AspectRatio, style.aspectRatio) &&
        FloatUtil.AreEqual(this.TextSpace, style.textSpace) &&
        FloatUtil.AreEqual(this.SecondaryBarHeight, style.secondaryBarHeight) &&
        FloatUtil.AreEqual(this.SupplementSpace, style.supplementSpace);
    }

    private bool autoSize = true;
    private ImageFitMode imageFitMode;
    private float imageWidth = StyleDefaults.Instance.ImageWidth;
    private float imageHeight = StyleDefaults.Instance.ImageHeight;
    private float secondaryBarHeight = StyleDefaults.Instance.SecondaryBarHeight;
    private float barHeight = StyleDefaults.Instance.BarHeight;
    private bool textVisible = true;
    private float wideNarrowRatio = StyleDefaults.Instance.WideNarrowRatio;
    private float aspectRatio = StyleDefaults.Instance.AspectRatio;
    /// <summary>
    /// Dimension and Resolution are built as new objects from the default values instead of
    /// referring to the objects StyleDefaults.Instance holds, so each style has its own instance.
    /// </summary>
    private Dimension dimension = new Dimension(StyleDefaults.Instance.Dimension.X,
      StyleDefaults.Instance.Dimension.Y);
    /// <summary>
    /// Starts at 0, not at a StyleDefaults value like the other floats.
    /// </summary>
    private float textSpace;
    private Resolution resolution = new Resolution(StyleDefaults.Instance.Resolution.DpiX,
      StyleDefaults.Instance.Resolution.DpiY);
    private Color textColor = StyleDefaults.Instance.TextColor;
    /// <summary>
    /// Alignment and the fore and background colors start from fixed values rather than from
    /// StyleDefaults.Instance, so whether they are written out depends on how these compare with
    /// the defaults.
    /// </summary>
    private StringAlignment textAlignment = StringAlignment.Center;
    private Color foreColor = Color.Black;
    private Color backgroundColor = Color.White;
    private float supplementSpace = StyleDefaults.Instance.SupplementSpace;
    private GraphicsUnit graphicsUnit = GraphicsUnit.Millimeter;
    private RotationAngle rotationAngle;
    private Border border = new Border();
    private Margins margins = new Margins(3, 3, 3, 3);
    /// <summary>
    /// Each style creates its own font and label objects, which Dispose releases.
    /// </summary>
    private Font textFont = new Font("Arial", 8);
    private Label topLabel = new Label("Label1", false, 
        StringAlignment.Center, 0, Color.Black, new Font("Arial", 8));
    private Label bottomLabel = new Label("Label1", false, 
        StringAlignment.Center, 0, Color.Black, new Font("Arial", 8));
  }
}

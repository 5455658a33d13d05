/*
 * Converts a Label to and from a one-line text form, and to an InstanceDescriptor for designer
 * code, and lets property grids expand and rebuild it. ConvertFrom reads text, visibility,
 * alignment and spacing from comma fields, then colour and font from bracketed sections, and
 * ConvertTo writes the same layout. InstanceDescriptor creation, CreateInstance and GetProperties
 * all use the same six values in the order of the six-argument Label constructor.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using Valrozo.Barcodes;
internal sealed class LabelConverter : ExpandableObjectConverter {
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        if (destinationType == typeof(InstanceDescriptor))
        {
            return true;
        }
        if (destinationType == typeof(string))
        {
            return true;
        }
        return base.CanConvertTo(context, destinationType);
    }

    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
        if (sourceType == typeof(string))
        {
            return true;
        }
        return base.CanConvertFrom(context, sourceType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
        // Non-string input, like blank text below, yields a default Label with text "Label",
        // visible, Near alignment, zero spacing, black and Arial 8.
        if ((value is string) == false)
        {
            return new Label("Label", true, global::System.Drawing.StringAlignment.Near, 0f, global::System.Drawing.Color.Black, new global::System.Drawing.Font("Arial", 8f));
        }
        string text = ((string) value).Trim();
        if (text.Length == 0)
        {
            return new Label("Label", true, global::System.Drawing.StringAlignment.Near, 0f, global::System.Drawing.Color.Black, new global::System.Drawing.Font("Arial", 8f));
        }
        if (culture == null)
        {
            culture = CultureInfo.CurrentCulture;
        }
        char separator = ',';
        char[] separators = new char[] { separator };
        // The text is everything before the first comma, trimmed. For "A, True, Near, 0,
        // [ForeColor:Black], [Font:Arial, 8pt]" the pieces are "A", " True", " Near", " 0",
        // followed by pieces of the bracketed sections, and the font's own comma adds one more
        // piece.
        string[] parts = text.Split(separators);
        Label label = new Label();
        if (parts.Length >= 1)
        {
            label.Text = parts[0].Trim();
        }
        // At least four comma fields are needed to read visibility, alignment and spacing, and
        // with fewer they keep what the parameterless constructor set. The fields are parsed in
        // order inside one try, so a bad value leaves itself and every later field unset, and the
        // exception is swallowed.
        if (parts.Length > 3)
        {
            try
            {
                label.Visible = bool.Parse(parts[1].Trim());
                // Alignment names are matched without regard to case.
                label.TextAlignment = (global::System.Drawing.StringAlignment) Enum.Parse(typeof(global::System.Drawing.StringAlignment), parts[2], true);
                TypeConverter floatConverter = TypeDescriptor.GetConverter(typeof(float));
                // Spacing is read with the invariant culture, as ConvertTo writes it, so "0.5"
                // parses the same under any current culture.
                label.Space = (float) floatConverter.ConvertFromString(context, CultureInfo.InvariantCulture, parts[3]);
            }
            catch (Exception)
            {
            }
        }
        char[] brackets = new char[] { '[', ']' };
        // Splitting the example on '[' and ']' gives five sections: the comma fields,
        // "ForeColor:Black", ", ", "Font:Arial, 8pt" and an empty tail. In this layout the colour
        // is section 1 and the font is section 3.
        string[] sections = text.Split(brackets);
        if (sections.Length >= 5)
        {
            if (sections[1].StartsWith("forecolor:", StringComparison.InvariantCultureIgnoreCase))
            {
                try
                {
                    global::System.Drawing.ColorConverter colorConverter = new global::System.Drawing.ColorConverter();
                    // 10 is the length of the "forecolor:" prefix that StartsWith matched, and a
                    // colour that fails to convert keeps the earlier value.
                    string colorText = sections[1].Substring(10);
                    label.ForeColor = (global::System.Drawing.Color) colorConverter.ConvertFromString(colorText);
                }
                catch (Exception)
                {
                }
            }
            if (sections[3].StartsWith("font:", StringComparison.InvariantCultureIgnoreCase))
            {
                try
                {
                    global::System.Drawing.FontConverter fontConverter = new global::System.Drawing.FontConverter();
                    // 5 skips "font:", and the rest, such as "Arial, 8pt", goes to FontConverter
                    // whole. Its comma does not matter here because this section comes from the
                    // bracket split.
                    label.Font = (global::System.Drawing.Font) fontConverter.ConvertFromString(sections[3].Substring(5));
                }
                catch (Exception)
                {
                }
            }
        }
        // The result is a fresh Label built through the six-argument constructor from the parsed
        // values.
        return new Label(label.Text, label.Visible, label.TextAlignment, label.Space, label.ForeColor, label.Font);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        if (destinationType == null)
        {
            throw new ArgumentNullException("destinationType");
        }
        if (value is Label)
        {
            Label label = (Label) value;
            if (destinationType == typeof(string))
            {
                // Joins the fields with ", ". The colour and font are written through the
                // converters with the given culture, but the bool uses the current culture and
                // the float the invariant culture.
                string separator = new string(new char[] { ',' }) + " ";
                string[] parts = new string[6];
                int index = 0;
                parts[index++] = label.Text;
                parts[index++] = label.Visible.ToString();
                parts[index++] = global::System.Enum.GetName(typeof(global::System.Drawing.StringAlignment), label.TextAlignment);
                parts[index++] = label.Space.ToString(CultureInfo.InvariantCulture);
                TypeConverter colorConverter = new global::System.Drawing.ColorConverter();
                parts[index++] = string.Format("[ForeColor:{0}]", (string) colorConverter.ConvertTo(context, culture, label.ForeColor, destinationType));
                global::System.Drawing.FontConverter fontConverter = new global::System.Drawing.FontConverter();
                parts[index++] = string.Format("[Font:{0}]", (string) fontConverter.ConvertTo(context, culture, label.Font, destinationType));
                return string.Join(separator, parts);
            }
            if (destinationType == typeof(InstanceDescriptor))
            {
                // The values and the type array follow the constructor's parameter order, so
                // GetConstructor finds the constructor whose parameters have exactly these types.
                object[] arguments = new object[] { label.Text, label.Visible, label.TextAlignment, label.Space, label.ForeColor, label.Font };
                Type[] types = new Type[] { typeof(string), typeof(bool), typeof(global::System.Drawing.StringAlignment), typeof(float), typeof(global::System.Drawing.Color), typeof(global::System.Drawing.Font) };
                return new InstanceDescriptor(typeof(Label).GetConstructor(types), arguments);
            }
        }
        // Any other destination, or a value that is not a Label, goes to the base converter.
        return base.ConvertTo(context, culture, value, destinationType);
    }

    public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
    {
        // Each of the six keys must be present with a value of the listed type, or the cast
        // throws.
        return new Label((string) propertyValues["Text"], (bool) propertyValues["Visible"], (global::System.Drawing.StringAlignment) propertyValues["TextAlignment"], (float) propertyValues["Space"], (global::System.Drawing.Color) propertyValues["ForeColor"], (global::System.Drawing.Font) propertyValues["Font"]);
    }

    public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
    {
        return true;
    }

    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
    {
        // Sorting by these names lists the properties in the same order as the text form and the
        // constructor.
        return TypeDescriptor.GetProperties(typeof(Label), attributes).Sort(new string[] { "Text", "Visible", "TextAlignment", "Space", "ForeColor", "Font" });
    }

    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
    {
        return true;
    }
}

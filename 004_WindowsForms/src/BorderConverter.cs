/*
 * Converts a Border to and from one line of text and to an InstanceDescriptor, and exposes its
 * four properties for expansion in a property grid. ConvertTo joins Visible with bracketed
 * Margins, Thickness and Color segments, each rendered by that type's own converter. ConvertFrom
 * finds the same bracket tags and hands the enclosed text back to those converters. CreateInstance
 * and the InstanceDescriptor both go through Border's four-argument constructor, in the order
 * Visible, Margins, Thickness, Color.
 */
using System;
using System.Collections;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using Valrozo.Barcodes.Writing.WindowsForms;

internal sealed class BorderConverter : ExpandableObjectConverter
{
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
        if (sourceType == typeof(string))
            return true;
        return base.CanConvertFrom(context, sourceType);
    }

    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        return destinationType == typeof(string)
            || destinationType == typeof(InstanceDescriptor)
            || base.CanConvertTo(context, destinationType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
        if (value is string)
        {
            string text = ((string)value).Trim();

            // Empty or all-whitespace input gives a default Border rather than an error.
            if (text.Length == 0)
            {
                return new Border();
            }

            if (culture == null)
            {
                culture = CultureInfo.CurrentCulture;
            }

            char[] charArray = new char[1] { ',' };
            string[] values = text.Split(charArray);
            var border = new Border();

            if (values.Length < 1)
            {
                return new Border();
            }

            // Visible is read from the first comma field only when the text has more than one
            // field. A parse failure is swallowed, so Visible keeps the default that new Border()
            // gives it.
            if (values.Length > 1)
            {
                try
                {
                    border.Visible = bool.Parse(values[0].Trim());
                }
                catch (Exception) { }
            }

            // A tag counts only when it is found past index zero, because the Visible field comes
            // before it. The value is the text between the tag and the next ']'. For "True,
            // [Color:Red]", the tag is at 6 and ']' is at 16, so Substring(6 + 7, 16 - 6 - 7)
            // gives "Red".
            int margin = text.IndexOf("[Margins:");
            if (margin > 0)
            {
                MarginsConverter marginsConverter = new MarginsConverter();
                int end = text.IndexOf(']', margin + 1);
                border.Margins = (Margins)marginsConverter.ConvertFromString(context, culture, text.Substring(margin + "[Margins:".Length, end - margin - "[Margins:".Length));
            }

            int thickness = text.IndexOf("[Thickness:");
            if (thickness > 0)
            {
                ThicknessConverter thicknessConverter = new ThicknessConverter();
                int end = text.IndexOf(']', thickness + 1);
                border.Thickness = (Thickness)thicknessConverter.ConvertFromString(context, culture, text.Substring(thickness + "[Thickness:".Length, end - thickness - "[Thickness:".Length));
            }

            int color = text.IndexOf("[Color:");
            if (color > 0)
            {
                var colorConverter = new ColorConverter();
                int end = text.IndexOf(']', color + 1);
                border.Color = (Color)colorConverter.ConvertFromString(context, culture, text.Substring(color + "[Color:".Length, end - color - "[Color:".Length));
            }

            return border;
        }
        // Input that is not a string yields a default Border and does not fall through to the base
        // conversion.
        return new Border();
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        if (destinationType == null)
        {
            throw new ArgumentNullException("destinationType");
        }

        if (destinationType == typeof(string))
        {
            // For string output, the value is cast straight to Border.
            var str = (Border)value;
            string sep = ", ";

            var args1 = new string[4];
            int index = 0;

            args1[index++] = str.Visible.ToString();
            // Each nested converter gets the same string destination and culture, so its text is
            // what ConvertFrom later passes back to that converter.
            args1[index++] = "[Margins:" + (string)new MarginsConverter().ConvertTo(context, culture, str.Margins, destinationType) + "]";
            args1[index++] = "[Thickness:" + (string)new ThicknessConverter().ConvertTo(context, culture, str.Thickness, destinationType) + "]";
            args1[index++] = "[Color:" + (string)new ColorConverter().ConvertTo(context, culture, str.Color, destinationType) + "]";
            // The result has the form "True, [Margins:…], [Thickness:…], [Color:…]", matching the
            // tags that ConvertFrom searches for.
            return string.Join(sep, args1);
        }

        if (destinationType == typeof(InstanceDescriptor) && value is Border)
        {
            var par = (Border)value;

            object[] args = new object[]
            {
                par.Visible,
                par.Margins,
                par.Thickness,
                par.Color
            };

            Type[] types = new Type[]
            {
                typeof(bool),
                typeof(Margins),
                typeof(Thickness),
                typeof(Color)
            };

            // The types array must match a Border constructor parameter for parameter and in
            // order. If no such constructor exists, control falls through to the base conversion.
            ConstructorInfo constructorInfo = typeof(Border).GetConstructor(types);
            if (constructorInfo != null)
            {
                return new InstanceDescriptor(constructorInfo, args);
            }
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }

    public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
    {
        // The keys must be the Border property names, because the grid fills propertyValues from
        // the descriptors returned by GetProperties.
        return new Border((bool)propertyValues["Visible"],
                          (Margins)propertyValues["Margins"],
                          (Thickness)propertyValues["Thickness"],
                          (Color)propertyValues["Color"]);
    }

    public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
    {
        // Returning true makes the grid rebuild the whole Border through CreateInstance whenever
        // one of its sub-properties is edited.
        return true;
    }

    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
    {
        PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(Border), attributes);
        // Sorting by this list fixes the display order of the expanded sub-properties in the grid,
        // instead of alphabetical order.
        return properties.Sort(new string[4]
        {
            "Visible",
            "Margins",
            "Thickness",
            "Color"
        });
    }

    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
    {
        return true;
    }
}

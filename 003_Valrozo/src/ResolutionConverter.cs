/*
 * Lets design-time tooling handle Resolution values. It parses a string of two culture-formatted
 * floats into a Resolution and formats a Resolution back the same way. It also produces an
 * InstanceDescriptor that names the two-float constructor, so designer serialization can emit a
 * constructor call. Because it derives from ExpandableObjectConverter, DpiX and DpiY appear as
 * child properties in a fixed order. Editing a child rebuilds a whole new Resolution through
 * CreateInstance.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using Valrozo.Barcodes;

internal sealed class ResolutionConverter : ExpandableObjectConverter
{
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
        if (sourceType == typeof(string))
            return true;
        return base.CanConvertFrom(context, sourceType);
    }
    /// <summary>
    /// InstanceDescriptor support is what lets designer serialization write out a constructor call.
    /// </summary>
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        if (destinationType == typeof(InstanceDescriptor))
            return true;
        return base.CanConvertTo(context, destinationType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
        if (value is string)
        {
            // Blank or whitespace-only input yields null rather than an error.
            String strValue = ((String)value).Trim();
            if (strValue.Length == 0)
                return null;

            if (culture == null)
                culture = CultureInfo.CurrentCulture;

            // Only the first character of the culture's list separator splits the text, so
            // decimal-comma numbers still parse where that separator is a semicolon. With a comma
            // separator, "96,120" gives DpiX 96 and DpiY 120.
            char separator = culture.TextInfo.ListSeparator[0];
            String[] tokens = strValue.Split(new char[] { separator });
            float[] values = new float[tokens.Length];
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(float));
            for (int i = 0; i < values.Length; i++)
                values[i] = (float)converter.ConvertFromString(context, culture, tokens[i]);

            // Any token count other than two returns null instead of throwing.
            if (2 == values.Length)
                return new Resolution(values[0], values[1]);

            return null;
        }

        return base.ConvertFrom(context, culture, value);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        if (destinationType == null)
            throw new ArgumentNullException("destinationType");

        if (value is Resolution && destinationType == typeof(string))
        {
            Resolution resolution = (Resolution)value;
            if (culture == null)
                culture = CultureInfo.CurrentCulture;
            // Joins with the separator plus a space, so DpiX 96 and DpiY 96 under a comma
            // separator format as "96, 96".
            string sep = culture.TextInfo.ListSeparator + " ";
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(float));
            string[] values = new string[2];
            int num = 0;
            values[num++] = converter.ConvertToString(context, culture, resolution.DpiX);
            values[num++] = converter.ConvertToString(context, culture, resolution.DpiY);
            return string.Join(sep, values);
        }

        if (value is Resolution && destinationType == typeof(InstanceDescriptor))
        {
            Resolution resolution = (Resolution)value;
            Type[] types = new Type[] { typeof(float), typeof(float) };
            // If no two-float constructor is found, control falls through to the base converter.
            ConstructorInfo ci = typeof(Resolution).GetConstructor(types);
            if (ci != null)
            {
                object[] args = new object[] { resolution.DpiX, resolution.DpiY };
                return new InstanceDescriptor(ci, args);
            }
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }

    public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
    {
        // Called when a child property is edited and builds a fresh Resolution from both child
        // values. A missing key unboxes null and throws.
        return new Resolution((float)propertyValues["DpiX"], (float)propertyValues["DpiY"]);
    }

    public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
    {
        return true;
    }

    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
    {
        // Sorting by this name list fixes the display order as DpiX, then DpiY, whatever order
        // reflection reports.
        PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(typeof(Resolution), attributes);
        string[] names = new string[] { "DpiX", "DpiY" };
        return pdc.Sort(names);
    }
}

/*
 * Lets design-time tooling handle Thickness values. It parses a string of four culture-formatted
 * floats into a Thickness, formats one back with the list separator and a space, and yields an
 * InstanceDescriptor for the four-float constructor so designer serialization can emit it. The
 * component order is Left, Right, Top, Bottom everywhere: in parsing, in formatting, in
 * constructor arguments, in CreateInstance and in the property grid. Being expandable, it shows
 * the four sides as child properties and rebuilds the whole Thickness from them when one is
 * edited.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using Valrozo.Barcodes;

internal sealed class ThicknessConverter : ExpandableObjectConverter
{
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
        if (sourceType == typeof(string))
            return true;
        return base.CanConvertFrom(context, sourceType);
    }
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        // InstanceDescriptor support lets designer serialization write a four-argument constructor
        // call for a Thickness.
        if (destinationType == typeof(InstanceDescriptor))
            return true;
        return base.CanConvertTo(context, destinationType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
        if (value is string)
        {
            String strValue = ((String)value).Trim();
            // Blank or whitespace-only input yields null rather than a Thickness.
            if (strValue.Length == 0)
                return null;

            if (culture == null)
                culture = CultureInfo.CurrentCulture;

            // Splits on the first character of the culture's list separator, so decimal-comma
            // numbers survive where that separator is a semicolon. A token that is not a number
            // makes the float converter throw.
            char separator = culture.TextInfo.ListSeparator[0];
            String[] tokens = strValue.Split(new char[] { separator });
            float[] values = new float[tokens.Length];
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(float));
            for (int i = 0; i < values.Length; i++)
                values[i] = (float)converter.ConvertFromString(context, culture, tokens[i]);

            // With a comma separator, "1,2,3,4" gives Left 1, Right 2, Top 3, Bottom 4. ConvertTo,
            // the InstanceDescriptor arguments, CreateInstance and GetProperties all use that same
            // order, so changing it in one place means changing it in all.
            if (4 == values.Length)
                return new Thickness(values[0], values[1], values[2], values[3]);

            // Unlike ResolutionConverter, a wrong element count throws instead of returning null.
            throw new ArgumentException("Thickness elements' number not correct");
        }

        return base.ConvertFrom(context, culture, value);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        if (destinationType == null)
            throw new ArgumentNullException("destinationType");

        if (value is Thickness && destinationType == typeof(string))
        {
            Thickness thickness = (Thickness)value;
            if (culture == null)
                culture = CultureInfo.CurrentCulture;
            // The separator is followed by a space, so Left 1, Right 2, Top 3 and Bottom 4 under a
            // comma separator format as "1, 2, 3, 4".
            string sep = culture.TextInfo.ListSeparator + " ";
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(float));
            string[] values = new string[4];
            int num = 0;
            values[num++] = converter.ConvertToString(context, culture, thickness.Left);
            values[num++] = converter.ConvertToString(context, culture, thickness.Right);
            values[num++] = converter.ConvertToString(context, culture, thickness.Top);
            values[num++] = converter.ConvertToString(context, culture, thickness.Bottom);
            return String.Join(sep, values);
        }

        if (value is Thickness && destinationType == typeof(InstanceDescriptor))
        {
            Thickness thickness = (Thickness)value;
            Type[] types = new Type[] { 
                typeof(float), typeof(float), typeof(float), typeof(float)
            };
            // If no four-float constructor is found, control falls through to the base converter.
            ConstructorInfo ci = typeof(Thickness).GetConstructor(types);
            if (ci != null)
            {
                object[] args = new object[] { thickness.Left, thickness.Right, thickness.Top, thickness.Bottom };
                return new InstanceDescriptor(ci, args);
            }
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }

    public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
    {
        // Builds a new Thickness from the four edited child values. A key missing from
        // propertyValues unboxes null and throws.
        return new Thickness((float)propertyValues["Left"], (float)propertyValues["Right"], (float)propertyValues["Top"], (float)propertyValues["Bottom"]);
    }

    public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
    {
        return true;
    }

    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
    {
        // Sorting by the name list makes the grid show Left, Right, Top, Bottom, the same order
        // the string form uses.
        PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(typeof(Thickness), attributes);
        string[] names = new string[] { "Left", "Right", "Top", "Bottom" };
        return pdc.Sort(names);
    }
}

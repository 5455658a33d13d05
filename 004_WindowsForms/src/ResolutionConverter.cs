/*
 * Lets designers and property grids handle a Resolution as text and as expandable DpiX and DpiY
 * sub-properties. Text is read and written as two culture-formatted floats joined by the culture's
 * list separator. Designer serialization describes the value as a call to the two-float
 * constructor, and the grid builds a new instance from edited DpiX and DpiY values.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Collections;
using System.Globalization;
using Valrozo.Barcodes.Writing.WindowsForms;

/// <summary>
/// Provides type conversion to and from <see cref="Resolution"/> objects.
/// </summary>
internal sealed class ResolutionConverter : ExpandableObjectConverter
{
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
        if (sourceType == typeof(string))
            return true;
        return base.CanConvertFrom(context, sourceType);
    }
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        // Reporting InstanceDescriptor lets designer code serialization ask ConvertTo for a
        // constructor call.
        if (destinationType == typeof(InstanceDescriptor))
            return true;
        return base.CanConvertTo(context, destinationType);
    }
    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
        if (value is string)
        {
            string text = ((string)value).Trim();
            // Empty or whitespace-only text returns null rather than throwing.
            if (0 < text.Length)
            {
                if (culture == null)
                    culture = CultureInfo.CurrentCulture;
                // Only the first character of the list separator is used for splitting, so en-US
                // text "96, 120" splits on ',' into "96" and " 120".
                char separator = culture.TextInfo.ListSeparator[0];
                string[] parts = text.Split(separator);
                float[] values = new float[parts.Length];
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(float));
                for (int i = 0; i < values.Length; i++)
                    values[i] = (float)converter.ConvertFromString(context, culture, parts[i]);
                // Any count other than two yields null, so "96" or "96,96,96" gives no Resolution.
                if (values.Length == 2)
                    return new Resolution(values[0], values[1]);
            }
            return null;
        }
        return base.ConvertFrom(context, culture, value);
    }
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        if (destinationType == null)
            throw new ArgumentNullException("destinationType");
        if (value is Resolution)
        {
            if (destinationType == typeof(string))
            {
                if (culture == null)
                    culture = CultureInfo.CurrentCulture;
                // A space follows the separator, so en-US output for 96 and 120 is "96, 120",
                // which ConvertFrom splits back into two parts.
                string chSep = culture.TextInfo.ListSeparator + " ";
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(float));
                string[] parts = new string[2];
                int num = 0;
                parts[num++] = converter.ConvertToString(context, culture, ((Resolution)value).DpiX);
                parts[num++] = converter.ConvertToString(context, culture, ((Resolution)value).DpiY);
                return String.Join(chSep, parts);
            }
            if (
                destinationType == typeof(InstanceDescriptor))
            {
                Type[] types = new Type[] { typeof(float), typeof(float) };
                ConstructorInfo ci = typeof(Resolution).GetConstructor(types);
                // If the two-float constructor is not found, the request falls through to the base
                // converter.
                if (ci != null)
                {
                    Resolution res = (Resolution)value;
                    object[] args = new object[] { res.DpiX, res.DpiY };
                    return new InstanceDescriptor(ci, args);
                }
            }
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }
    public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
    {
        // Both keys must be present and hold boxed floats, or the cast throws.
        return new Resolution((float)propertyValues["DpiX"], (float)propertyValues["DpiY"]);
    }
    public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
    {
        return true;
    }
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
    {
        PropertyDescriptorCollection propDescCollection = TypeDescriptor.GetProperties(typeof(Resolution), attributes);
        string[] propertyNames =  {
          "DpiX", "DpiY"
        };
        // Sorting by these names lists DpiX before DpiY in the grid.
        return propDescCollection.Sort(propertyNames);
    }
}

using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using Valrozo.Barcodes;

/// <summary>
/// Converts Margins to and from "left, right, top, bottom" text, like ThicknessConverter.
/// </summary>
internal sealed class MarginsConverter : ExpandableObjectConverter
{
    private static readonly string[] SideNames = new string[] { "Left", "Right", "Top", "Bottom" };

    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
        return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
    }

    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        return destinationType == typeof(InstanceDescriptor) || base.CanConvertTo(context, destinationType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
        if (value is string)
        {
            string text = ((string)value).Trim();
            if (text.Length == 0)
                return null;
            if (culture == null)
                culture = CultureInfo.CurrentCulture;
            string[] tokens = text.Split(culture.TextInfo.ListSeparator[0]);
            if (tokens.Length != 4)
                throw new ArgumentException("Margins elements' number not correct");
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(float));
            float[] values = new float[4];
            for (int i = 0; i < 4; i++)
                values[i] = (float)converter.ConvertFromString(context, culture, tokens[i]);
            return new Margins(values[0], values[1], values[2], values[3]);
        }
        return base.ConvertFrom(context, culture, value);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        if (destinationType == null)
            throw new ArgumentNullException("destinationType");
        Margins margins = value as Margins;
        if (margins != null && destinationType == typeof(string))
        {
            if (culture == null)
                culture = CultureInfo.CurrentCulture;
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(float));
            return string.Join(culture.TextInfo.ListSeparator + " ", new string[] {
                converter.ConvertToString(context, culture, margins.Left),
                converter.ConvertToString(context, culture, margins.Right),
                converter.ConvertToString(context, culture, margins.Top),
                converter.ConvertToString(context, culture, margins.Bottom) });
        }
        if (margins != null && destinationType == typeof(InstanceDescriptor))
        {
            ConstructorInfo ci = typeof(Margins).GetConstructor(new Type[] { typeof(float), typeof(float), typeof(float), typeof(float) });
            return new InstanceDescriptor(ci, new object[] { margins.Left, margins.Right, margins.Top, margins.Bottom });
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }

    public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
    {
        return new Margins((float)propertyValues["Left"], (float)propertyValues["Right"], (float)propertyValues["Top"], (float)propertyValues["Bottom"]);
    }

    public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
    {
        return true;
    }

    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
    {
        return TypeDescriptor.GetProperties(typeof(Margins), attributes).Sort(SideNames);
    }
}

/*
 * Converts BarcodeType values for design-time tooling. It parses trimmed text into a BarcodeType,
 * turns values back into strings, and describes a value for code serialization as a call to the
 * constructor that takes one string. It derives from ExpandableObjectConverter and reports
 * create-instance support, so a property grid can show a BarcodeType's own properties and rebuild
 * the value through CreateInstance after one of them is edited.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace Valrozo.Barcodes
{
    public sealed class BarcodeTypeConverter : ExpandableObjectConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(BarcodeType))
            {
                return true;
            }

            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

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

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Empty or whitespace-only text yields null, not a BarcodeType. Any other text goes to
            // BarcodeType.FromString trimmed, so "  x  " is parsed as "x".
            if (value is string)
            {
                String text = ((string)value).Trim();
                if (text.Length == 0)
                {
                    return null;
                }

                if (culture == null)
                {
                    culture = CultureInfo.CurrentCulture;
                }

                return BarcodeType.FromString(text);
            }

            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string text;

            if (destinationType == null)
            {
                throw new ArgumentNullException("destinationType");
            }

            if (destinationType == typeof(string))
            {
                // A null value becomes the empty string, which ConvertFrom turns back into null,
                // so null round-trips.
                return value == null ? string.Empty : value.ToString();
            }

            if (destinationType == typeof(InstanceDescriptor))
            {
                // The descriptor's single constructor argument is the type's Name; for any other
                // value, ToString() supplies the text.
                if (value is BarcodeType)
                {
                    BarcodeType source = (BarcodeType)value;
                    text = source.Name;
                }
                else
                {
                    text = value.ToString();
                }

                var constructorInfo = typeof(BarcodeType).GetConstructor(new Type[] { typeof(string) });
                // If BarcodeType has no public constructor taking one string, the request falls
                // through to the base converter.
                if (constructorInfo != null)
                {
                    return new InstanceDescriptor(constructorInfo, new object[] { text });
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
        {
            // Only the "Name" entry of the edited property values is used to build the new
            // instance.
            return new BarcodeType((string)propertyValues["Name"]);
        }

        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // Returns BarcodeType's properties filtered by the given attributes; the particular
            // value passed in is not consulted.
            return TypeDescriptor.GetProperties(typeof(BarcodeType), attributes);
        }
    }
}

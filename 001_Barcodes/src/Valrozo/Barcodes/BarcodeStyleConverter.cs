using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Valrozo.Barcodes
{
    /// <summary>
    /// Lets the designer serialize a BarcodeStyle as a call to its parameterless constructor; the
    /// descriptor is incomplete, so the designer then writes the style's properties one by one.
    /// </summary>
    public class BarcodeStyleConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Any exception here, including the one for a null destinationType, is swallowed, and
            // the method returns null instead.
            try
            {
                if (destinationType == null)
                {
                    throw new ArgumentNullException("destinationType");
                }

                if (destinationType == typeof(InstanceDescriptor) && value is BarcodeStyle)
                {
                    var style = typeof(BarcodeStyle);
                    var method = style.GetConstructor(Type.EmptyTypes);
                    return new InstanceDescriptor(method, null, false);
                }

                // Conversions other than BarcodeStyle to InstanceDescriptor are left to the base
                // converter.
                return base.ConvertTo(context, culture, value, destinationType);
            }
            catch
            {
                // Do Nothing
            }

            return null;
        }
    }
}

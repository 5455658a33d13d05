/// <summary>
/// Converts a Dimension to and from a two-number string and to an InstanceDescriptor, and exposes X
/// and Y as expandable properties. Both directions use the culture's list separator and the float
/// converter with that same culture. Text written under one culture is therefore meant to be read
/// back under the same culture.
/// </summary>
internal sealed class DimensionConverter : System.ComponentModel.ExpandableObjectConverter {
    public DimensionConverter()  {
    }

    public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Type sourceType) {

        if (sourceType == typeof(string)) {

        return true;
        }
  
        return base.CanConvertFrom(context, sourceType);
    }

    /// <summary>
    /// String is not listed here because the base converter already accepts string as a
    /// destination; ConvertTo below handles it.
    /// </summary>
    public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType) {

        if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) {

        return true;
        }
  
        return base.CanConvertTo(context, destinationType);
    }


    /// <summary>
    /// Splits on only the first character of the list separator and converts each piece with the
    /// float converter. A piece that is not a number throws from that converter before the count
    /// check runs.
    /// </summary>
    public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
            if (value is string) {
                string text = ((string)value).Trim();

                // Blank text returns null rather than a Dimension; non-string input goes to the
                // base converter.
                if (text.Length != 0) {
        
            if (culture == null) {
    
        culture = System.Globalization.CultureInfo.CurrentCulture;

            }

        string[] text2 = text.Split(culture.TextInfo.ListSeparator[0]);

    float[] array = new float[text2.Length];

            System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(float));
    
            for (int i = 0; i < array.Length; i++) {

            array[i] = (float)converter.ConvertFromString(context, culture, text2[i]);

    
        }

        // Exactly two numbers are required, so "1, 2, 3" parses all three pieces and then throws.
        if (array.Length != 2) {

        throw new System.ArgumentException("Dimension elements' number not correct");
        }

        return new Valrozo.Barcodes.Dimension(array[0], array[1]);
        }
                // Note that this null comes from blank text, unlike the default objects the other
                // converters in this project return.
                return null;
            }

          
            return base.ConvertFrom(context, culture, value);
    }

    public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType) {

        if (destinationType == null) {
            throw new System.ArgumentNullException("destinationType");
        }

        if (destinationType == typeof(string) && value is Valrozo.Barcodes.Dimension) {

        object obj = (Valrozo.Barcodes.Dimension)value;

            if (culture == null) {

        culture = System.Globalization.CultureInfo.CurrentCulture;

            }

        object[] args = new object[2]
        {
            ((Valrozo.Barcodes.Dimension)obj).X,
            ((Valrozo.Barcodes.Dimension)obj).Y
        }
        ;
        // With a list separator of ",", X = 1.5 and Y = 2 are written as "1.5, 2". When
        // ConvertFrom splits that text, the added space stays at the start of the second piece.
        string text = culture.TextInfo.ListSeparator + " ";

            System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(float));
    
            string[] array = new string[2]
            {
            converter.ConvertToString(context, culture, args[0]),
            converter.ConvertToString(context, culture, args[1])
            }
            ;
    
            return string.Join(text, array);

        }
        else if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) {

        if (!(value is Valrozo.Barcodes.Dimension)) {

        return base.ConvertTo(context, culture, value, destinationType);
        }

        // Looks up the (float, float) constructor; if Dimension lacks one, the call falls through
        // to the base converter.
        Valrozo.Barcodes.Dimension dimension = (Valrozo.Barcodes.Dimension)value;

            System.Type[] array2 = new System.Type[2];
            array2[0] = typeof(float);
            array2[1] = typeof(float);

        System.Type[] types = array2;

            var constructor = typeof(Valrozo.Barcodes.Dimension).GetConstructor(types);

            if (constructor != null) {

        object[] array3 = new object[2];
            array3[0] = dimension.X;
            array3[1] = dimension.Y;

        object[] arguments = array3;

        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(constructor, arguments);

            }

        }


        // Reached for other destinations, for string when the value is not a Dimension, and when
        // no constructor is found.
        return base.ConvertTo(context, culture, value, destinationType);
    }


    /// <summary>
    /// X and Y must both be present as floats; a missing entry makes the unboxing cast throw.
    /// </summary>
    public override object CreateInstance(System.ComponentModel.ITypeDescriptorContext context, System.Collections.IDictionary propertyValues) {
        return new Valrozo.Barcodes.Dimension((float)propertyValues["X"], (float)propertyValues["Y"]);
    }


    public override bool GetCreateInstanceSupported(System.ComponentModel.ITypeDescriptorContext context) {
        return true;
    }

    public override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, object value, System.Attribute[] attributes) {


        var properties = System.ComponentModel.TypeDescriptor.GetProperties(typeof(Valrozo.Barcodes.Dimension), attributes);
    // Fixes the grid order to X then Y, matching the string and constructor order.
    return properties.Sort(new string[2]
        {
            "X",
            "Y"
        }
        );

    }
}

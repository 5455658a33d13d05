/// <summary>
/// Converts a Border to and from a one-line string and to an InstanceDescriptor, and lets a
/// property grid expand it into Visible, Margins, Thickness and Color. The string starts with the
/// Visible flag and is followed by three bracketed tags. The Margins, Thickness and Color
/// converters handle the contents of those tags, so ConvertFrom reads back what ConvertTo writes.
/// CreateInstance and the InstanceDescriptor path both use the four-argument Border constructor.
/// </summary>
internal sealed class BorderConverter : System.ComponentModel.ExpandableObjectConverter {
    public BorderConverter() {
    }

    public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType) {
        if (destinationType == typeof(string)) {

        return true;
        }
        if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) {
        return true;
        }
        return base.CanConvertTo(context, destinationType);
    
    }

    public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Type sourceType) {
        if (sourceType == typeof(string)) {

        return true;
        }

        return base.CanConvertFrom(context, sourceType);

    }



    /// <summary>
    /// Null, non-string and blank input all give a default Border rather than an error.
    /// </summary>
    public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
        if (value != null) {

        if (value is string) {

        string text = ((string)value).Trim();

        if (text.Length == 0) {
            return new Valrozo.Barcodes.Border();
        }

                // The culture is passed only to the nested converters; the Visible flag is read
                // with bool.Parse.
                if (culture == null) {

        culture = System.Globalization.CultureInfo.CurrentCulture;

            }

        // Only the first piece of this split is used, as the Visible flag. The tags are found by
        // searching the whole text, because their contents may hold commas of their own.
        string[] text3 = text.Split(',');

        var border = new Valrozo.Barcodes.Border();

                // With a single piece, or a flag that does not parse, Visible keeps its default
                // and the error is discarded.
                if (text3.Length > 1) {
        try {
        border.Visible = bool.Parse(text3[0].Trim());
        }
                    catch (System.Exception) {
        }
        }

            int num = text.IndexOf("[Margins:");

            // The test is greater than zero, so a tag at the very start of the text is ignored. In
            // ConvertTo output every tag follows the Visible flag.
            if (num > 0) {

        var marginsConverter = new MarginsConverter();

        int num2 = text.IndexOf(']', num + 1);

        // The contents run from just after the 9-character "[Margins:" to the first ']' after it.
        // For "[Margins:X]" at position p, the substring starts at p+9 with length (index of ']')
        // - p - 9, giving "X".
        border.Margins = (Valrozo.Barcodes.Margins)marginsConverter.ConvertFromString(context, culture, text.Substring(num + "[Margins:".Length, num2 - num - "[Margins:".Length));
            }

            int num3 = text.IndexOf("[Thickness:");

        if (num3 > 0) {

        var thicknessConverter = new ThicknessConverter();

        int num4 = text.IndexOf(']', num3 + 1);

        // Thickness is extracted the same way. A tag that is absent leaves that property at the
        // Border default.
        border.Thickness = (Valrozo.Barcodes.Thickness)thicknessConverter.ConvertFromString(context, culture, text.Substring(num3 + "[Thickness:".Length, num4 - num3 - "[Thickness:".Length));
                    }

        int num5 = text.IndexOf("[Color:");

            if (num5 > 0) {

        var colorConverter = new System.Drawing.ColorConverter();

        int num6 = text.IndexOf(']', num5 + 1);

        border.Color = (System.Drawing.Color)colorConverter.ConvertFromString(context, culture, text.Substring(num5 + "[Color:".Length, num6 - num5 - "[Color:".Length));
                    }

                return border;
        }
        return new Valrozo.Barcodes.Border();

            }
        
            return new Valrozo.Barcodes.Border();
    
    }

    public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType) {
        if (destinationType == null) {
            throw new System.ArgumentNullException("destinationType");
        }

        if (value != null) {


        if (destinationType == typeof(string)) {

        Valrozo.Barcodes.Border border = (Valrozo.Barcodes.Border)value;
    
        // The separator is a comma and a space, as in "True, [Margins:...], [Thickness:...],
        // [Color:Red]".
        string text = string.Concat(new object[]
        {
            ',',
            ' '
        }
        );




        string[] array = new string[4];
            int num = 0;
            array[num++] = border.Visible.ToString();
            // The nested converters receive the same culture and string destination, so
            // ConvertFrom can hand the tag contents straight back to them.
            array[num++] = "[Margins:" + (string)new MarginsConverter().ConvertTo(context, culture, border.Margins, destinationType) + "]";
            array[num++] = "[Thickness:" + (string)new ThicknessConverter().ConvertTo(context, culture, border.Thickness, destinationType) + "]";
            array[num++] = "[Color:" + (string)new System.Drawing.ColorConverter().ConvertTo(context, culture, border.Color, destinationType) + "]";
        return string.Join(text, array);


        }



        // Arguments and their types are collected in the order of the (bool, Margins, Thickness,
        // Color) constructor. If Border has no such constructor, the call falls through to the
        // base converter.
        if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) {

            if (!(value is Valrozo.Barcodes.Border)) {

        return base.ConvertTo(context, culture, value, destinationType);
        }

        Valrozo.Barcodes.Border border = (Valrozo.Barcodes.Border)value;

        object[] array4 = new object[4];
        System.Type[] array5 = new System.Type[4];

        array4[0] = border.Visible;
        array5[0] = typeof(bool);

        array4[1] = border.Margins;
        array5[1] = typeof(Valrozo.Barcodes.Margins);

        array4[2] = border.Thickness;
        array5[2] = typeof(Valrozo.Barcodes.Thickness);

        array4[3] = border.Color;

        array5[3] = typeof(System.Drawing.Color);

        var constructor = typeof(Valrozo.Barcodes.Border).GetConstructor(array5);

            if (constructor != null) {

        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(constructor, array4);
        }
        

            }
        }



            return base.ConvertTo(context, culture, value, destinationType);
        
    }


    /// <summary>
    /// Rebuilds a Border from the values a property grid collected. A missing Visible or Color
    /// entry makes the unboxing cast throw.
    /// </summary>
    public override object CreateInstance(System.ComponentModel.ITypeDescriptorContext context, System.Collections.IDictionary propertyValues) {
        return new Valrozo.Barcodes.Border((bool)propertyValues["Visible"], (Valrozo.Barcodes.Margins)propertyValues["Margins"], (Valrozo.Barcodes.Thickness)propertyValues["Thickness"], (System.Drawing.Color)propertyValues["Color"]);
    
    }


    public override bool GetCreateInstanceSupported(System.ComponentModel.ITypeDescriptorContext context) {
        return true;
    }
    public override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, object value, System.Attribute[] attributes) {



        var properties = System.ComponentModel.TypeDescriptor.GetProperties(typeof(Valrozo.Barcodes.Border), attributes);
    // Fixes the expanded grid order to match the string form and the constructor, instead of
    // alphabetical order.
    return properties.Sort(new string[4]
        {
            "Visible",
            "Margins",
            "Thickness",
            "Color"
        }
        );
    }

    public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context) {
        return true;
    }
}

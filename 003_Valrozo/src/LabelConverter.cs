/// <summary>
/// Converts a Label to and from a one-line string and to an InstanceDescriptor, and lets a property
/// grid expand its six properties. The string holds Text, Visible, alignment and Space as plain
/// comma-separated fields, followed by bracketed ForeColor and Font tags. ConvertFrom reads the
/// plain fields by position and finds the tags by splitting on brackets. CreateInstance and the
/// InstanceDescriptor path both use the six-argument Label constructor.
/// </summary>
internal sealed class LabelConverter : System.ComponentModel.ExpandableObjectConverter {
    public LabelConverter() {
   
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
    /// Null, non-string and blank input give a fixed default label: text "Label", visible, near
    /// alignment, zero space, black, 8-point Arial.
    /// </summary>
    public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {

        if (value != null) {
       

        if (value is string) {
                string text = ((string)value).Trim();

        if (text.Length != 0) {

        if (culture == null) {
    
        culture = System.Globalization.CultureInfo.CurrentCulture;

        }

        // The first piece is always taken as Text. The next three fields are read only when there
        // are at least four pieces.
        string[] array = text.Split(',');


        var label = new Valrozo.Barcodes.Label();

        if (array.Length >= 1) {
        label.Text = array[0].Trim();
        }

        if (array.Length > 3) {

        // One try block covers all three fields, so a failure stops at that field and the later
        // ones keep the new Label's values. The error is discarded.
        try {

            label.Visible = bool.Parse(array[1].Trim());
            label.TextAlignment = (System.Drawing.StringAlignment)System.Enum.Parse(typeof(System.Drawing.StringAlignment), array[2], true);
            // Space is read with the invariant culture because ConvertTo writes it that way, for
            // example "2.5" whatever the current culture.
            label.Space = (float)System.ComponentModel.TypeDescriptor.GetConverter(typeof(float)).ConvertFromString(context, System.Globalization.CultureInfo.InvariantCulture, array[3]);

            }
            catch (System.Exception) {
     
            }
        }

        string str1 = text.Trim();
        char[] incomPAT = new char[2];

        incomPAT[0] = '[';
        incomPAT[1] = ']';

        // For "Hi, True, Near, 0, [ForeColor:Black], [Font:Arial, 8pt]" the pieces are "Hi, True,
        // Near, 0, ", "ForeColor:Black", ", ", "Font:Arial, 8pt" and "". Index 1 therefore holds
        // the colour tag and index 3 the font tag. With fewer than five pieces, both tags are
        // skipped.
        string[] text2 = str1.Split(incomPAT);

        if (text2.Length >= 5) {

       if (text2[1].StartsWith("forecolor:", System.StringComparison.InvariantCultureIgnoreCase)) {
        try {

        // Drops the ten characters of "forecolor:", leaving for example "Black". The prefix test
        // ignores case, so "[ForeColor:" as written by ConvertTo matches.
        string text3 = text2[1].Substring(10);
            label.ForeColor = (System.Drawing.Color)new System.Drawing.ColorConverter().ConvertFromString(text3);
        }
                catch (System.Exception) {
        
        }

        }

   if (text2[3].StartsWith("font:", System.StringComparison.InvariantCultureIgnoreCase)) {
    try {

                        // Substring(5) drops "font:". A font that fails to parse leaves the
                        // label's font unchanged.
                        label.Font = (System.Drawing.Font)new System.Drawing.FontConverter().ConvertFromString(text2[3].Substring(5));
        }
                    catch (System.Exception) {

        }
        }
        }

        // The parsed values go into a fresh Label through the six-argument constructor.
        return new Valrozo.Barcodes.Label(label.Text, label.Visible, label.TextAlignment, label.Space, label.ForeColor, label.Font);
        }
        }

        }

        return new Valrozo.Barcodes.Label("Label", true, System.Drawing.StringAlignment.Near, 0f, System.Drawing.Color.Black, new System.Drawing.Font("Arial", 8f));
    }



    /// <summary>
    /// Handles only Label values; any other value, or any other destination, goes to the base
    /// converter.
    /// </summary>
    public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType) {

        if (destinationType == null) {
           
            throw new System.ArgumentNullException("destinationType");
        }

        if (value is Valrozo.Barcodes.Label) {

        if (destinationType == typeof(string)) {


        Valrozo.Barcodes.Label label = (Valrozo.Barcodes.Label)value;

            string text = ", ";

            string[] array = new string[6];

            int num = 0;
    
            array[num++] = label.Text;
            array[num++] = label.Visible.ToString();
            array[num++] = System.Enum.GetName(typeof(System.Drawing.StringAlignment), label.TextAlignment);
            // Space uses the invariant culture so that ConvertFrom, which also parses it
            // invariantly, reads it back. The colour and font tags use the given culture.
            array[num++] = label.Space.ToString(System.Globalization.CultureInfo.InvariantCulture);
    
            var converter = new System.Drawing.ColorConverter();
    
            array[num++] = string.Format("[ForeColor:{0}]", (string)converter.ConvertTo(context, culture, label.ForeColor, destinationType));
    
            var converter2 = new System.Drawing.FontConverter();

            array[num++] = string.Format("[Font:{0}]", (string)converter2.ConvertTo(context, culture, label.Font, destinationType));
    
            return string.Join(text, array);


        }
        
        if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) {

        Valrozo.Barcodes.Label label2 = (Valrozo.Barcodes.Label)value;
    
        // Values and types line up with the (string, bool, StringAlignment, float, Color, Font)
        // constructor.
        object[] array2 = new object[6];
        System.Type[] array3 = new System.Type[6];
    
        array2[0] = label2.Text;

        array3[0] = typeof(string);

        array2[1] = label2.Visible;

        array3[1] = typeof(bool);
    
        array2[2] = label2.TextAlignment;

        array3[2] = typeof(System.Drawing.StringAlignment);

        array2[3] = label2.Space;

        array3[3] = typeof(float);

        array2[4] = label2.ForeColor;

        array3[4] = typeof(System.Drawing.Color);

        array2[5] = label2.Font;

        array3[5] = typeof(System.Drawing.Font);
        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(typeof(Valrozo.Barcodes.Label).GetConstructor(array3), array2);
        }
    
    }




        return base.ConvertTo(context, culture, value, destinationType);
    }

   
    public override object CreateInstance(System.ComponentModel.ITypeDescriptorContext context, System.Collections.IDictionary propertyValues) {
        // All six keys are expected. A missing Visible, TextAlignment, Space or ForeColor entry
        // makes the unboxing cast throw.
        return new Valrozo.Barcodes.Label((string)propertyValues["Text"], (bool)propertyValues["Visible"], (System.Drawing.StringAlignment)propertyValues["TextAlignment"], (float)propertyValues["Space"], (System.Drawing.Color)propertyValues["ForeColor"], (System.Drawing.Font)propertyValues["Font"]);
    
    }



    public override bool GetCreateInstanceSupported(System.ComponentModel.ITypeDescriptorContext context) {
        return true;
    }


    public override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, object value, System.Attribute[] attributes) {

        var properties = System.ComponentModel.TypeDescriptor.GetProperties(typeof(Valrozo.Barcodes.Label), attributes);
    // Fixes the grid order to the string and constructor order rather than alphabetical order.
    return properties.Sort(new string[6]
        {
            "Text",
            "Visible",
            "TextAlignment",
            "Space",
            "ForeColor",
            "Font"
        }
        );
    }

    public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context) {
        return true;
    }
}

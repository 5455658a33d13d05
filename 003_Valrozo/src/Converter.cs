using System;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Linq;
using Valrozo.Barcodes;

// LabelConverter: a copy of 001's (built there, used here through InternalsVisibleTo).
#if VALROZO_DUPLICATE
/// <summary>
/// TypeConverter converts Label to another representation.
/// </summary>
internal sealed class LabelConverter : TypeConverter 
{
	/// <summary>
	/// Returns whether this converter can convert the object to the specified type, using the specified context.
	/// </summary>
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
	{
		// String conversion feeds the property grid, and InstanceDescriptor lets the designer
		// serialize a Label through its six-argument constructor.
		if (destinationType == typeof(string)) return true;
		
		if (destinationType == typeof(InstanceDescriptor)) return true;
		
		return base.CanConvertTo(context, destinationType);
	}
	
	/// <summary>
	/// Returns whether this converter can convert from a source type to a Label type.
	/// </summary>
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
    {
		if (sourceType == typeof(string)) return true;
		
        return base.CanConvertFrom(context, sourceType);
    }
            
	/// <summary>
	/// Convert a source object to a Label type.
	/// </summary>
	/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
	/// <param name="culture">The culture to use as the current culture.</param>
	/// <param name="value">The Object to convert to a Label type.</param>
	/// <returns>An instance of Label.</returns>
    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) 
    {
        if (value is string)
        {
        	// Text is expected as "Text, Visible, Alignment, Space, [ForeColor:...], [Font:...]",
        	// the form written by ConvertTo.
        	var label = ((string)value).Trim();
			// Blank input yields a visible "Label" caption instead of an empty one.
			if (label.Length == 0) return new Label("Label", true, StringAlignment.Near, 0f, Color.Black, new Font("Arial", 8f));
			if (culture == null) culture = CultureInfo.CurrentCulture;
			var commaChars = new[] { ',' };
			var valueList = label.Split(commaChars);
			var labelSetting = new Label {};				
			
			// Visible, alignment and space are read only when more than three comma fields exist;
			// any parse failure leaves the remaining settings at the Label defaults.
			if (valueList.Length > 3)
			{
				try 
				{
					labelSetting.Visible = bool.Parse(valueList[1].Trim());
					labelSetting.TextAlignment = (StringAlignment)Enum.Parse(typeof(StringAlignment), valueList[2], true);
					var converter = TypeDescriptor.GetConverter(typeof(float));
					// Space is parsed with the invariant culture, so it never carries a decimal comma
					// that would split the field and break the comma-based layout.
					labelSetting.Space = (float)converter.ConvertFromString(context, CultureInfo.InvariantCulture, valueList[3]);
				} 
				catch {} 
			}
			
			// Split always returns at least one element, so the first field is always taken as the
			// caption text.
			if (valueList.Length >= 1) labelSetting.Text = valueList[0].Trim();
			else return new Label("Caption", true, StringAlignment.Near, 0f, Color.Black, new Font("Arial", 8f));
			
			// Splitting on brackets puts the colour text at index 1 and the font text at index 3,
			// e.g. "A, True, Near, 0, [ForeColor:Red], [Font:Arial, 8pt]" gives "ForeColor:Red"
			// and "Font:Arial, 8pt".
			var layout = label.Split(new [] { '[', ']' });
			if (layout.Length >= 5)
			{
				if (layout[1].ToLower().StartsWith("forecolor:"))
				{
					try
					{
						var colorConverter = new ColorConverter();
						// Ten characters is the length of the "forecolor:" prefix.
						var text = layout[1].Substring(10);
						labelSetting.ForeColor = (Color)colorConverter.ConvertFromString(text);
					}
					catch {}
				}
				
				if (layout[3].ToLower().StartsWith("font:"))
				{
					try
					{
						var fontConverter = new FontConverter();
						// Five characters is the length of the "font:" prefix; a bad font string
						// keeps the current font.
						labelSetting.Font = (Font)fontConverter.ConvertFromString(layout[3].Substring(5));
					}
					catch {}
				}
			}

        	return new Label(labelSetting.Text, labelSetting.Visible, labelSetting.TextAlignment, labelSetting.Space, labelSetting.ForeColor, labelSetting.Font);
        }
        // Any non-string input is replaced by a default visible caption instead of being rejected.
        return new Label("Label", true, StringAlignment.Near, 0f, Color.Black, new Font("Arial", 8f));
    }
	
	/// <summary>
	/// Convert a Label type to a specified type.
	/// </summary>
	/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
	/// <param name="culture">The culture to use as the current culture.</param>
	/// <param name="value">A Label to convert.</param>
	/// <param name="destinationType">The Type to convert the value parameter to.</param>
	/// <returns>A specified type that value is be converted to</returns>
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
    {   
        if (destinationType == null) throw new ArgumentNullException("destinationType");

		if (destinationType == typeof(string))
		{
			var label = (Label)value;
			const string separator = ", ";
			var valueList = new string[6];
			var index = 0;
			valueList[index++] = label.Text;
			valueList[index++] = label.Visible.ToString();
			valueList[index++] = Enum.GetName(typeof(StringAlignment), label.TextAlignment);
			// The same invariant float form is read back by ConvertFrom.
			valueList[index++] = label.Space.ToString(CultureInfo.InvariantCulture);
			
			var colorConverter = new ColorConverter();
			// Colour and font are wrapped in brackets so their own commas can be told apart from
			// the field separators when the text is parsed back.
			valueList[index++] = "[ForeColor:" + 
				(string)colorConverter.ConvertTo(context, culture, label.ForeColor, destinationType) + "]";
			
			var fontConverter = new FontConverter();
			valueList[index++] = "[Font:" + 
				(string)fontConverter.ConvertTo(context, culture, label.Font, destinationType) + "]";				

			return (string.Join(separator, valueList));
		}

		if (destinationType == typeof(InstanceDescriptor) && value is Label)
		{				
			var label = (Label)value;
			// The order of values and types must match the Label constructor parameter order, or
			// GetConstructor finds nothing.
			var values = new object[] { label.Text, label.Visible, label.TextAlignment, label.Space, label.ForeColor, label.Font };
			var types = new[] { typeof(string), typeof(bool), typeof(StringAlignment), typeof(float), typeof(Color), typeof(Font) };
			var ctr = typeof(Label).GetConstructor(types);
			// If no constructor matches, this falls through to the base converter.
			if (ctr != null)
				return new InstanceDescriptor(ctr, values);
		}
		
		return base.ConvertTo(context, culture, value, destinationType);
    }
	
	/// <summary>
	/// Create Label by given properties.
	/// </summary>
	/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
	/// <param name="propertyValues">The Label property values to be contained.</param>
	/// <returns>An instance of Label.</returns>
    public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues) 
    {				
    	// Each key must exist with the right type; a missing or wrongly typed entry throws on the
    	// cast.
    	return new Label((string)propertyValues["Text"], (bool)propertyValues["Visible"], 
			(StringAlignment)propertyValues["TextAlignment"],
			(float)propertyValues["Space"], (Color)propertyValues["ForeColor"], (Font)propertyValues["Font"]);
    }
	
	/// <summary>
	/// Determines whether this Label requires to create a new instance.
	/// </summary>
    public override bool GetCreateInstanceSupported(ITypeDescriptorContext context) { return true; }

	/// <summary>
	/// Retrieve properties when context business changed.
	/// </summary>
	/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
	/// <param name="value">The Label value that contain a set of propertis.</param>
	/// <param name="attributes">An array of attributes to discover properties by.</param>
	/// <returns>A collection of properties based on the specified context for the Label type.</returns>
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)	
    {
        var propertyDescriptorCollection = TypeDescriptor.GetProperties(typeof(Label), attributes);
        var names = new[] { "Text", "Visible", "TextAlignment", "Space", "ForeColor", "Font" };
        
        // Sorting by this list shows the properties in the grid in constructor order.
        return propertyDescriptorCollection.Sort(names);
    }
	
	/// <summary>
	/// Determines whether this object uses GetProperties to find properties for this object.
	/// </summary>
	/// <returns>true if Labels  GetProperties; otherwise, false.</returns>
    public override bool GetPropertiesSupported(ITypeDescriptorContext context) { return true; }
}
#endif

///<summary>
/// TypeConverter converts from/to GraphicsUnit.
///</summary>
internal class UnitConverter : EnumConverter
{
	/// <summary>
	/// Initializes a new instance of the UnitConverter class for the specified type.
	/// </summary>
	public UnitConverter() : base (typeof(GraphicsUnit)) {}
	
	/// <summary>
	/// Gets a collection of standard values for the GraphicsUnit type, without Display, World, Document and Point.
	/// </summary>
	/// <returns>
	/// A System.ComponentModel.TypeConverter.StandardValuesCollection that holds a standard set of valid values.
	/// </returns>
	public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) 
	{
		// The filtered list is built once and cached in Values for later calls.
		if (Values == null)
		{
			// The base call fills Values with every GraphicsUnit, which is then copied and
			// filtered.
			base.GetStandardValues(context);
			
			var arrayList = new System.Collections.ArrayList(Values);
			arrayList.Remove(GraphicsUnit.Display);
			arrayList.Remove(GraphicsUnit.World);
			arrayList.Remove(GraphicsUnit.Document);
			// Point is removed from the choices even though the conversion methods below handle
			// it.
			arrayList.Remove(GraphicsUnit.Point);
			
		    Values = new System.ComponentModel.TypeConverter.StandardValuesCollection(arrayList);
		}
		
		return Values;
    }

	/// <summary>
	/// Convert a value in the specified unit to pixels.
	/// </summary>
	/// <param name="fromUnit">The unit of source value.</param>
	/// <param name="dpi">The dots per inch of target image.</param>
	/// <param name="fromValue">The float value to be converted.</param>
	public static float ToPixels(GraphicsUnit fromUnit, float dpi, float fromValue)
	{
		var toValue = 0f;
		
		// Units without a case here, such as World, give 0.
		switch (fromUnit)
		{
			case GraphicsUnit.Inch:
			  toValue = fromValue * dpi;
			  break;
			case GraphicsUnit.Millimeter:
			  // At 96 dpi, 25.4 mm becomes 96 pixels.
			  toValue = fromValue * dpi / 25.4f;
			  break;
			case GraphicsUnit.Point:
			  // At 96 dpi, 72 points become 96 pixels.
			  toValue = fromValue * dpi / 72f;
			  break;
			case GraphicsUnit.Display:
			  toValue = fromValue * dpi / 75f;
			  break;
			case GraphicsUnit.Document:
			  toValue = fromValue * dpi / 300f;
			  break;
			case GraphicsUnit.Pixel:
			  toValue = fromValue;
			  break;
		}
		
		return toValue;
	}
	
	/// <summary>
	/// Convert a value in pixels to the specified unit.
	/// </summary>
	/// <param name="toUnit">The unit of target value.</param>
	/// <param name="dpi">The dots per inch of target image.</param>
	/// <param name="fromValue">The float value to be converted.</param>
	public static float FromPixels(GraphicsUnit toUnit, float dpi, float fromValue)
	{
		var toValue = 0f;
		
		switch (toUnit)
		{
			case GraphicsUnit.Inch:
			  // A dpi of zero gives infinity or NaN instead of throwing, since this is float
			  // division.
			  toValue = fromValue / dpi;
			  break;
			case GraphicsUnit.Millimeter:
			  toValue = fromValue * 25.4f / dpi;
			  break;
			case GraphicsUnit.Point:
			  toValue = fromValue * 72f / dpi;
			  break;
			case GraphicsUnit.Display:
			  toValue = fromValue * 75f / dpi;
			  break;
			case GraphicsUnit.Document:
			  toValue = fromValue * 300f / dpi;
			  break;
			case GraphicsUnit.Pixel:
			  toValue = fromValue;
			  break;
		}
		
		return toValue;
	}
	
	/// <summary>
	/// Convert a value in the specified unit to millimeters.
	/// </summary>
	/// <param name="fromUnit">The unit of source value.</param>
	/// <param name="dpi">The dots per inch of source image.</param>
	/// <param name="fromValue">The float value to be converted.</param>
	public static float ToMillimeters(GraphicsUnit fromUnit, float dpi, float fromValue)
	{
		var toValue = 0f;
		
		switch (fromUnit)
		{
			case GraphicsUnit.Millimeter:
			  toValue = fromValue;
			  break;
			case GraphicsUnit.Inch:
			  toValue = fromValue * 25.4f;
			  break;
			case GraphicsUnit.Display:
			  // The factors are rounded, so at 96 dpi a round trip through millimetres can drift
			  // slightly.
			  toValue = fromValue * 0.339f;
			  break;
			case GraphicsUnit.Point:
			  toValue = fromValue * 0.353f;
			  break;
			case GraphicsUnit.Pixel:
			  toValue = fromValue * 25.4f / dpi;
			  break;
			case GraphicsUnit.Document:
			  toValue = fromValue * 0.085f;
			  break;
		}
		
		return toValue;
	}
	
	/// <summary>
	/// Convert a value in millimeters to the specified unit.
	/// </summary>
	/// <param name="toUnit">The unit of target value.</param>
	/// <param name="dpi">The dots per inch of target image.</param>
	/// <param name="fromValue">The float value to be converted.</param>
	public static float ToInches(GraphicsUnit toUnit, float dpi, float fromValue)
	{
		var toValue = 0f;
		
		switch (toUnit)
		{
			case GraphicsUnit.Millimeter:
			  toValue = fromValue;
			  break;
			case GraphicsUnit.Inch:
			  toValue = fromValue / 25.4f;
			  break;
			case GraphicsUnit.Display:
			  toValue = fromValue * 2.953f;
			  break;
			case GraphicsUnit.Point:
			  toValue = fromValue * 2.835f;
			  break;
			case GraphicsUnit.Pixel:
			  toValue = fromValue * dpi / 25.4f;
			  break;
			case GraphicsUnit.Document:
			  toValue = fromValue * 11.811f;
			  break;
		}
		
		return toValue;
	}
	
	/// <summary>
	/// Convert a value in inches to the specified unit.
	/// </summary>
	/// <param name="toUnit">The unit of target value.</param>
	/// <param name="dpi">The dots per inch of target image.</param>
	/// <param name="fromValue">The float value to be converted.</param>
	public static float ToPoints(GraphicsUnit toUnit, float dpi, float fromValue)
	{
		var toValue = 0f;
		
		switch (toUnit)
		{
			case GraphicsUnit.Millimeter:
			  toValue = fromValue * 25.4f;
			  break;
			case GraphicsUnit.Inch:
			  toValue = fromValue;
			  break;
			case GraphicsUnit.Display:
			  toValue = fromValue * 75f;
			  break;
			case GraphicsUnit.Point:
			  toValue = fromValue * 72f;
			  break;
			case GraphicsUnit.Pixel:
			  toValue = fromValue * dpi;
			  break;
			case GraphicsUnit.Document:
			  toValue = fromValue * 300f;
			  break;
		}
		
		return toValue;
	}
	
	/// <summary>
	/// Convert a value in the specified unit to inches.
	/// </summary>
	/// <param name="fromUnit">The unit of source value.</param>
	/// <param name="dpi">The dots per inch of source image.</param>
	/// <param name="fromValue">The float value to be converted.</param>
	public static float ToDocuments(GraphicsUnit fromUnit, float dpi, float fromValue)
	{
		var toValue = 0f;
		
		switch (fromUnit)
		{
			case GraphicsUnit.Millimeter:
			  toValue = fromValue / 25.4f;
			  break;
			case GraphicsUnit.Inch:
			  toValue = fromValue;
			  break;
			case GraphicsUnit.Display:
			  toValue = fromValue / 75f;
			  break;
			case GraphicsUnit.Point:
			  toValue = fromValue / 72f;
			  break;
			case GraphicsUnit.Pixel:
			  toValue = fromValue / dpi;
			  break;
			case GraphicsUnit.Document:
			  toValue = fromValue / 300f;
			  break;
		}
		
		return toValue;
	}
}

/*
 * Converts PointCoordinate to and from strings of the form "x<separator> y", using the culture's
 * list separator. It can also produce an InstanceDescriptor that names the (float, float)
 * constructor, and build a point from a dictionary of property values. Each number goes through
 * the standard float converter with the same culture, and GetProperties lists X before Y.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

internal sealed class PointCoordinateConverter : ExpandableObjectConverter
{
	public PointCoordinateConverter()
	{
	}

	public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
	{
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
		return base.CanConvertTo(context, destinationType);
	}

	public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
	{
		if (!(value is string))
		{
			return base.ConvertFrom(context, culture, value);
		}
		// After trimming, blank or whitespace-only text returns null instead of a point.
		string text = ((string)value).Trim();
		if (text.Length == 0)
		{
			return null;
		}
		if (culture == null)
		{
			culture = CultureInfo.CurrentCulture;
		}
		// Only the first character of the list separator is used to split, and a null culture
		// means the current culture. With the invariant culture, "2, 5" splits into "2" and " 5".
		char separator = culture.TextInfo.ListSeparator[0];
		string[] parts = text.Split(new char[] { separator });
		float[] values = new float[parts.Length];
		TypeConverter floatConverter = TypeDescriptor.GetConverter(typeof(float));
		for (int i = 0; i < values.Length; i++)
		{
			values[i] = (float)floatConverter.ConvertFromString(context, culture, parts[i]);
		}
		// Every part is parsed before the count is checked, so a bad number throws from the float
		// converter first. Only after that does a count other than two, such as "1, 2, 3", throw
		// ArgumentException. Negative values throw from the PointCoordinate constructor.
		if (values.Length != 2)
		{
			throw new ArgumentException("Dimension elements' number not correct");
		}
		return new PointCoordinate(values[0], values[1]);
	}

	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		if (destinationType == null)
		{
			throw new ArgumentNullException("destinationType");
		}
		if (destinationType == typeof(string) && value is PointCoordinate)
		{
			PointCoordinate point = (PointCoordinate)value;
			if (culture == null)
			{
				culture = CultureInfo.CurrentCulture;
			}
			// Joins with the separator followed by a space; ConvertFrom splits on the separator
			// alone.
			string separator = culture.TextInfo.ListSeparator + " ";
			TypeConverter floatConverter = TypeDescriptor.GetConverter(typeof(float));
			string[] parts = new string[]
			{
				floatConverter.ConvertToString(context, culture, point.X),
				floatConverter.ConvertToString(context, culture, point.Y)
			};
			return string.Join(separator, parts);
		}
		// The descriptor describes the point as a call to its two-float constructor with the
		// current X and Y.
		if (destinationType == typeof(InstanceDescriptor) && value is PointCoordinate)
		{
			PointCoordinate point = (PointCoordinate)value;
			Type[] parameterTypes = new Type[]
			{
				typeof(float),
				typeof(float)
			};
			ConstructorInfo constructor = typeof(PointCoordinate).GetConstructor(parameterTypes);
			if (constructor != null)
			{
				return new InstanceDescriptor(constructor, new object[]
				{
					point.X,
					point.Y
				});
			}
		}
		return base.ConvertTo(context, culture, value, destinationType);
	}

	public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
	{
		// The entries are unboxed as float, so X and Y must be stored as floats; any other type
		// throws InvalidCastException.
		return new PointCoordinate((float)propertyValues["X"], (float)propertyValues["Y"]);
	}

	public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
	{
		return true;
	}

	public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
	{
		PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(PointCoordinate), attributes);
		string[] order = new string[2];
		order[0] = "X";
		order[1] = "Y";
		// Fixes the displayed property order to X, then Y.
		return properties.Sort(order);
	}
}

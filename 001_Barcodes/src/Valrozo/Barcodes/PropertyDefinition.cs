using System;
using System.Globalization;

namespace Valrozo.Barcodes
{
    /// <summary>
    /// Describes one property of a schema: its XML element name, its storage key and its options.
    /// </summary>
    [Serializable]
    public abstract class PropertyDefinition
    {
        private string name;
        private readonly string xmlElementName;
        private readonly string key;
        private readonly ConverterOptions options;

        internal PropertyDefinition(string xmlElementName, string key, ConverterOptions options)
        {
            this.name = xmlElementName;
            this.xmlElementName = xmlElementName;
            this.key = key;
            this.options = options;
        }

        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        public string Name
        {
            get { return name; }
            internal set { name = value; }
        }

        internal string XmlElementName
        {
            get { return xmlElementName; }
        }

        internal string Key
        {
            get { return key; }
        }

        /// <summary>
        /// A property without the d (Print) option is internal: copies of a barcode leave it out.
        /// </summary>
        internal bool IsInternal
        {
            get { return !HasAttribute(ConverterOptions.d); }
        }

        internal bool HasAttribute(ConverterOptions option)
        {
            return (options & option) == option;
        }

        internal abstract object ReadValue(XmlBarcodeReader reader);

        internal abstract void WriteValue(XmlBarcodeWriter writer, object value);

        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// Property whose value is a CustomProperty (BarcodeType, BarcodeStyle) written as a nested element.
    /// </summary>
    [Serializable]
    internal class EnumListPropertyDefinition<T> : PropertyDefinition where T : CustomProperty, new()
    {
        internal EnumListPropertyDefinition(string xmlElementName, string key, ConverterOptions options)
            : base(xmlElementName, key, options)
        {
        }

        internal override object ReadValue(XmlBarcodeReader reader)
        {
            T value = new T();
            value.LoadFromXml(reader, XmlElementName);
            return value;
        }

        internal override void WriteValue(XmlBarcodeWriter writer, object value)
        {
            ((T)value).WriteToXml(writer, XmlElementName);
        }
    }

    /// <summary>
    /// Property holding a value of the enum T, stored under the member name.
    /// </summary>
    [Serializable]
    internal class EnumPropertyDefinition<T> : ValueConverter where T : struct
    {
        internal EnumPropertyDefinition(string xmlElementName, string key, ConverterOptions options)
            : base(xmlElementName, key, options)
        {
        }

        internal override object ParseValue(string text)
        {
            return (T)Enum.Parse(typeof(T), text, true);
        }
    }

    /// <summary>
    /// Property holding an integer, stored in invariant culture.
    /// </summary>
    [Serializable]
    internal class IntegerPropertyDefinition : ValueConverter
    {
        internal IntegerPropertyDefinition(string xmlElementName, string key, ConverterOptions options)
            : base(xmlElementName, key, options)
        {
        }

        internal override object ParseValue(string text)
        {
            return int.Parse(text, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Names the XML element that holds an object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class ElementNameAttribute : Attribute
    {
        internal ElementNameAttribute(string name)
        {
            Name = name;
        }

        internal string Name { get; private set; }
    }
}

/// <summary>
/// Options of a property definition; a..e carry the same values as Read, Write2, Export, Print
/// and Validate.
/// </summary>
[Flags]
internal enum ConverterOptions
{
    None = 0,
    a = 1,
    b = 2,
    c = 4,
    d = 8,
    e = 16,
    Hidden = 32,
    Read = a,
    Write2 = b,
    Export = c,
    Print = d,
    Validate = e
}

/// <summary>
/// Property whose value is written as the text of one element.
/// </summary>
[Serializable]
internal class ValueConverter : Valrozo.Barcodes.PropertyDefinition
{
    internal ValueConverter(string xmlElementName, string key)
        : this(xmlElementName, key, ConverterOptions.None)
    {
    }

    internal ValueConverter(string xmlElementName, string key, ConverterOptions options)
        : base(xmlElementName, key, options)
    {
    }

    internal virtual bool IsNullable
    {
        get { return false; }
    }

    internal virtual object ParseValue(string text)
    {
        return ConvertValue(text);
    }

    internal virtual object ConvertValue(string text)
    {
        return text;
    }

    internal virtual string FormatValue(object value)
    {
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    internal override object ReadValue(Valrozo.Barcodes.XmlBarcodeReader reader)
    {
        return ParseValue(reader.ReadElementString());
    }

    internal override void WriteValue(Valrozo.Barcodes.XmlBarcodeWriter writer, object value)
    {
        writer.WriteElementObject(Valrozo.Barcodes.XmlNodeKind.c, XmlElementName, value == null ? null : FormatValue(value));
    }
}

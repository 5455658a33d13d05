using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// An attribute value of enum type T. Its XML text is the token of the member's [EnumValue]; a
/// text that no member carries leaves the value unset.
/// </summary>
internal class EnumConverter<T> : SimpleValue<T> where T : struct
{
    private static Dictionary<string, T> byToken;
    private static Dictionary<T, string> byValue;

    public EnumConverter()
    {
    }

    public EnumConverter(T value)
        : base(value)
    {
    }

    public static EnumConverter<T> a(T value)
    {
        return new EnumConverter<T>(value);
    }

    public static EnumConverter<T> b(T value)
    {
        return new EnumConverter<T>(value);
    }

    public static EnumConverter<T> Create(T value)
    {
        return new EnumConverter<T>(value);
    }

    public static EnumConverter<T> From(T value)
    {
        return new EnumConverter<T>(value);
    }

    public static EnumConverter<T> FromValue(T value)
    {
        return new EnumConverter<T>(value);
    }

    public static EnumConverter<T> FromEnum(T value)
    {
        return new EnumConverter<T>(value);
    }

    public static EnumConverter<T> ToValue(T value)
    {
        return new EnumConverter<T>(value);
    }

    public static EnumConverter<T> ToXmlValue(T value)
    {
        return new EnumConverter<T>(value);
    }

    /// <summary>Sets the value (the converters' setter spelling).</summary>
    public void c(T value)
    {
        this.SetValue(value);
    }

    private static void BuildTables()
    {
        if (byToken != null)
        {
            return;
        }
        Dictionary<string, T> tokens = new Dictionary<string, T>();
        Dictionary<T, string> values = new Dictionary<T, string>();
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            EnumValueAttribute attribute = (EnumValueAttribute)Attribute.GetCustomAttribute(field, typeof(EnumValueAttribute));
            if (attribute == null)
            {
                continue;
            }
            T value = (T)field.GetValue(null);
            if (!tokens.ContainsKey(attribute.Value))
            {
                tokens.Add(attribute.Value, value);
            }
            if (!values.ContainsKey(value))
            {
                values.Add(value, attribute.Value);
            }
        }
        byValue = values;
        byToken = tokens;
    }

    protected override bool TryParse(string text, out T result)
    {
        BuildTables();
        return byToken.TryGetValue(text, out result);
    }

    protected override string Format(T value)
    {
        BuildTables();
        string token;
        return byValue.TryGetValue(value, out token) ? token : value.ToString();
    }

    internal override ChildElement CloneValue()
    {
        EnumConverter<T> copy = new EnumConverter<T>();
        copy.SetText(this.Text);
        return copy;
    }
}

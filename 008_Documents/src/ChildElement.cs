using System;

/// <summary>
/// Base of the attribute values of the element layer. A value keeps the text it was read from or
/// the text its typed value renders to; the typed classes parse the text on demand.
/// </summary>
internal abstract class ChildElement
{
    private string text;

    protected ChildElement()
    {
    }

    /// <summary>Sets the value from its XML text (as read from an attribute).</summary>
    internal virtual void SetXmlText(string value)
    {
        this.SetText(value);
    }

    internal virtual void ParseText(string value)
    {
        this.SetXmlText(value);
    }

    public virtual void SetText(string value)
    {
        this.text = value;
    }

    /// <summary>The XML text of the value, or null when there is none.</summary>
    public virtual string Text
    {
        get { return this.text; }
    }

    public string InnerText
    {
        get { return this.Text; }
        set { this.SetText(value); }
    }

    /// <summary>True when the value is set and, for typed values, its text parses.</summary>
    public virtual bool HasValueCore()
    {
        return this.text != null;
    }

    /// <summary>True when the value is set (the property spelling; HasValue() is in ValueSpellings).</summary>
    public bool HasValue
    {
        get { return this.HasValueCore(); }
    }

    public bool IsValid()
    {
        return this.HasValueCore();
    }

    /// <summary>True when the value is set (the VML converters' spelling of IsSet).</summary>
    public bool IsDefined()
    {
        return this.IsSet();
    }

    public bool IsSet()
    {
        return this.HasValueCore();
    }

    public string Render()
    {
        return this.Text;
    }

    internal abstract ChildElement CloneValue();

    public override string ToString()
    {
        return this.Text;
    }
}

/// <summary>
/// A value of a struct type T with its XML text form.
/// </summary>
internal abstract class SimpleValue<T> : ChildElement where T : struct
{
    private T? value;

    protected SimpleValue()
    {
    }

    protected SimpleValue(T value)
    {
        this.SetValue(value);
    }

    protected abstract bool TryParse(string text, out T result);

    protected abstract string Format(T value);

    public override void SetText(string value)
    {
        base.SetText(value);
        T result;
        this.value = value != null && this.TryParse(value, out result) ? result : (T?)null;
    }

    public override string Text
    {
        get
        {
            if (base.Text == null && this.value.HasValue)
            {
                base.SetText(this.Format(this.value.Value));
            }
            return base.Text;
        }
    }

    public void SetValue(T value)
    {
        this.value = value;
        base.SetText(this.Format(value));
    }

    public override bool HasValueCore()
    {
        return this.value.HasValue;
    }

    /// <summary>The typed value; throws when the text does not parse.</summary>
    public T a()
    {
        if (!this.value.HasValue)
        {
            throw new FormatException("The attribute value '" + base.Text + "' is not valid.");
        }
        return this.value.Value;
    }

    public void a(T value)
    {
        this.SetValue(value);
    }

    public T GetValue()
    {
        return this.a();
    }

    /// <summary>The typed value (the property spelling; Value() and Value(v) are in ValueSpellings).</summary>
    public T Value
    {
        get { return this.a(); }
        set { this.SetValue(value); }
    }

    public T? NullableValue()
    {
        return this.value;
    }
}

/// <summary>
/// The method spellings of HasValue and Value that some converters use; the properties of the
/// value classes come first in member lookup, so these are found for the calls with parentheses.
/// </summary>
internal static class ValueSpellings
{
    public static bool HasValue(this ChildElement value)
    {
        return value.HasValueCore();
    }

    public static T Value<T>(this SimpleValue<T> value) where T : struct
    {
        return value.a();
    }

    public static void Value<T>(this SimpleValue<T> value, T newValue) where T : struct
    {
        value.SetValue(newValue);
    }

    public static string Value(this StringValue value)
    {
        return value.a();
    }

    /// <summary>The value of a boolean attribute (the VML converters' spellings).</summary>
    public static bool ToBoolean(this SimpleValue<bool> value)
    {
        return value.a();
    }

    public static bool GetBoolean(this SimpleValue<bool> value)
    {
        return value.a();
    }

    public static bool b(this SimpleValue<bool> value)
    {
        return value.a();
    }

    /// <summary>The text of a text element (the method spelling of TextElement.Text).</summary>
    public static string Text(this TextElement element)
    {
        return element.Text;
    }
}

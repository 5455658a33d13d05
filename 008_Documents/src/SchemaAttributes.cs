using System;

/// <summary>
/// The token that stands for an enum member in the XML, e.g. [EnumValue("solid")]. EnumConverter maps
/// members to tokens and back through it.
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
internal sealed class EnumValueAttribute : Attribute
{
    private readonly string value;

    public EnumValueAttribute(string value)
    {
        this.value = value;
    }

    public string Value
    {
        get { return value; }
    }
}

/// <summary>
/// The file format versions in which an element class or enum member appears.
/// </summary>
[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
internal sealed class DisplayAttribute : Attribute
{
    private readonly Options options;

    public DisplayAttribute(Options options)
    {
        this.options = options;
    }

    public Options Options
    {
        get { return options; }
    }
}

/// <summary>
/// A child element type that an element class may hold, and the versions in which it may.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
internal sealed class ChildTypeAttribute : Attribute
{
    private readonly Type type;
    private readonly Options options;

    public ChildTypeAttribute(Type type)
        : this(type, Options.None)
    {
    }

    public ChildTypeAttribute(Type type, Options options)
    {
        this.type = type;
        this.options = options;
    }

    public Type Type
    {
        get { return type; }
    }

    public Options Options
    {
        get { return options; }
    }
}

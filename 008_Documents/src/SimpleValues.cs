/*
 * Typed XML simple values: each class derives from SimpleValue<T> (StringValue from ChildElement),
 * supplies TryParse to read text into T and Format to write T back out, and CloneValue to copy
 * itself. Shared lexical rules live in ValueText, which the boolean, floating-point and date
 * classes call, while the integer and decimal classes parse with invariant culture directly. Every
 * class offers a row of static factories that only wrap a value in a new instance, plus a static b
 * that hands an instance to its a(). Base64Value reuses StringValue's storage and keeps base64
 * text as written.
 */
using System;
using System.Globalization;
using System.Xml;

/// <summary>An xsd:boolean value: reads true, false, 1 and 0; writes 1 or 0.</summary>
internal class BoolValue : SimpleValue<bool>
{

    /// <summary>
    /// This overload is picked by argument type: b(BoolValue) returns value.a(), while b(bool)
    /// builds a new instance. A null argument throws NullReferenceException because value is
    /// dereferenced, unlike StringValue.b, which maps null to null.
    /// </summary>
    public static bool b(BoolValue value)
    {
        return value.a();
    }
    /// <summary>
    /// Parameterless constructor, used by CloneValue and by element CreateChild code such as
    /// SkewModel's.
    /// </summary>
    public BoolValue()
    {
    }

    public BoolValue(bool value)
        : base(value)
    {
    }

    /// <summary>
    /// Every static factory here (a, b, Create, From, FromValue, FromBoolean, FromBool) does the
    /// same thing: it wraps value in a new instance through the typed constructor. The results are
    /// identical whichever name is called.
    /// </summary>
    public static BoolValue a(bool value)
    {
        return new BoolValue(value);
    }

    public static BoolValue b(bool value)
    {
        return new BoolValue(value);
    }

    public static BoolValue Create(bool value)
    {
        return new BoolValue(value);
    }

    public static BoolValue From(bool value)
    {
        return new BoolValue(value);
    }

    public static BoolValue FromValue(bool value)
    {
        return new BoolValue(value);
    }

    public static BoolValue FromBoolean(bool value)
    {
        return new BoolValue(value);
    }

    public static BoolValue FromBool(bool value)
    {
        return new BoolValue(value);
    }

    /// <summary>
    /// Delegates to ValueText.ParseBoolean, so 1, 0, true and false are accepted after trimming,
    /// matched case-sensitively. Input such as True or yes returns false.
    /// </summary>
    protected override bool TryParse(string text, out bool result)
    {
        return ValueText.ParseBoolean(text, out result);
    }

    /// <summary>
    /// Writes the numeric form, so a value read from the text true is written back as 1.
    /// </summary>
    protected override string Format(bool value)
    {
        return value ? "1" : "0";
    }

    /// <summary>
    /// Builds the copy from the held Text via SetText instead of the typed constructor, so no typed
    /// value is read out of the original.
    /// </summary>
    internal override ChildElement CloneValue()
    {
        BoolValue copy = new BoolValue();
        copy.SetText(this.Text);
        return copy;
    }
}

/// <summary>A boolean value written as true or false.</summary>
internal class BoolConverter : SimpleValue<bool>
{

    /// <summary>
    /// Passes the instance to its a(); the argument must not be null.
    /// </summary>
    public static bool b(BoolConverter value)
    {
        return value.a();
    }
    public BoolConverter()
    {
    }

    public BoolConverter(bool value)
        : base(value)
    {
    }

    public static BoolConverter a(bool value)
    {
        return new BoolConverter(value);
    }

    public static BoolConverter b(bool value)
    {
        return new BoolConverter(value);
    }

    public static BoolConverter Create(bool value)
    {
        return new BoolConverter(value);
    }

    public static BoolConverter From(bool value)
    {
        return new BoolConverter(value);
    }

    public static BoolConverter FromValue(bool value)
    {
        return new BoolConverter(value);
    }

    public static BoolConverter FromBoolean(bool value)
    {
        return new BoolConverter(value);
    }

    /// <summary>
    /// Reads with the same rules as BoolValue (1, 0, true, false), so it accepts more spellings
    /// than Format produces. For example, text 1 parses to true and is written back as true.
    /// </summary>
    protected override bool TryParse(string text, out bool result)
    {
        return ValueText.ParseBoolean(text, out result);
    }

    /// <summary>
    /// Word form; this output spelling is the only difference from BoolValue.
    /// </summary>
    protected override string Format(bool value)
    {
        return value ? "true" : "false";
    }

    internal override ChildElement CloneValue()
    {
        // Same text-based copy as BoolValue.CloneValue.
        BoolConverter copy = new BoolConverter();
        copy.SetText(this.Text);
        return copy;
    }
}

/// <summary>A VML boolean: reads t, f, true and false; writes t or f.</summary>
internal class BoolConverter2 : SimpleValue<bool>
{

    public static bool b(BoolConverter2 value)
    {
        return value.a();
    }
    public BoolConverter2()
    {
    }

    public BoolConverter2(bool value)
        : base(value)
    {
    }

    public static BoolConverter2 a(bool value)
    {
        return new BoolConverter2(value);
    }

    public static BoolConverter2 b(bool value)
    {
        return new BoolConverter2(value);
    }

    public static BoolConverter2 Create(bool value)
    {
        return new BoolConverter2(value);
    }

    public static BoolConverter2 From(bool value)
    {
        return new BoolConverter2(value);
    }

    public static BoolConverter2 FromValue(bool value)
    {
        return new BoolConverter2(value);
    }

    public static BoolConverter2 FromBoolean(bool value)
    {
        return new BoolConverter2(value);
    }

    /// <summary>
    /// Uses ParseTrueFalse, which accepts t, f, true and false but not 1 or 0. Text 1 therefore
    /// makes TryParse return false.
    /// </summary>
    protected override bool TryParse(string text, out bool result)
    {
        return ValueText.ParseTrueFalse(text, out result);
    }

    protected override string Format(bool value)
    {
        // Writes the one-letter form, so text true is written back as t.
        return value ? "t" : "f";
    }

    internal override ChildElement CloneValue()
    {
        BoolConverter2 copy = new BoolConverter2();
        copy.SetText(this.Text);
        return copy;
    }
}

/// <summary>An xsd:unsignedInt value.</summary>
internal class UIntValue : SimpleValue<uint>
{

    public static uint b(UIntValue value)
    {
        return value.a();
    }
    public UIntValue()
    {
    }

    public UIntValue(uint value)
        : base(value)
    {
    }

    public static UIntValue a(uint value)
    {
        return new UIntValue(value);
    }

    public static UIntValue b(uint value)
    {
        return new UIntValue(value);
    }

    public static UIntValue Create(uint value)
    {
        return new UIntValue(value);
    }

    public static UIntValue From(uint value)
    {
        return new UIntValue(value);
    }

    public static UIntValue FromValue(uint value)
    {
        return new UIntValue(value);
    }

    public static UIntValue FromUInt32(uint value)
    {
        return new UIntValue(value);
    }

    public static UIntValue FromUInt(uint value)
    {
        return new UIntValue(value);
    }

    /// <summary>
    /// NumberStyles.Integer allows surrounding whitespace and a leading sign, but no group
    /// separators or decimal point. Values outside 0 to 4294967295, such as -1 or 4294967296,
    /// return false.
    /// </summary>
    protected override bool TryParse(string text, out uint result)
    {
        return uint.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
    }

    protected override string Format(uint value)
    {
        // Invariant culture keeps the output free of locale-specific signs, matching what TryParse
        // accepts.
        return value.ToString(CultureInfo.InvariantCulture);
    }

    internal override ChildElement CloneValue()
    {
        UIntValue copy = new UIntValue();
        copy.SetText(this.Text);
        return copy;
    }
}

/// <summary>An xsd:int value.</summary>
internal class IntConverter : SimpleValue<int>
{

    public static int b(IntConverter value)
    {
        return value.a();
    }
    public IntConverter()
    {
    }

    public IntConverter(int value)
        : base(value)
    {
    }

    public static IntConverter a(int value)
    {
        return new IntConverter(value);
    }

    public static IntConverter b(int value)
    {
        return new IntConverter(value);
    }

    public static IntConverter Create(int value)
    {
        return new IntConverter(value);
    }

    public static IntConverter From(int value)
    {
        return new IntConverter(value);
    }

    public static IntConverter FromValue(int value)
    {
        return new IntConverter(value);
    }

    public static IntConverter FromInt32(int value)
    {
        return new IntConverter(value);
    }

    public static IntConverter FromInt(int value)
    {
        return new IntConverter(value);
    }

    /// <summary>
    /// The range is -2147483648 to 2147483647; 2147483648 returns false rather than wrapping.
    /// </summary>
    protected override bool TryParse(string text, out int result)
    {
        return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
    }

    protected override string Format(int value)
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    internal override ChildElement CloneValue()
    {
        IntConverter copy = new IntConverter();
        copy.SetText(this.Text);
        return copy;
    }
}

/// <summary>An xsd:long value.</summary>
internal class LongConverter : SimpleValue<long>
{

    public static long b(LongConverter value)
    {
        return value.a();
    }
    public LongConverter()
    {
    }

    public LongConverter(long value)
        : base(value)
    {
    }

    public static LongConverter a(long value)
    {
        return new LongConverter(value);
    }

    public static LongConverter b(long value)
    {
        return new LongConverter(value);
    }

    public static LongConverter Create(long value)
    {
        return new LongConverter(value);
    }

    public static LongConverter From(long value)
    {
        return new LongConverter(value);
    }

    public static LongConverter FromValue(long value)
    {
        return new LongConverter(value);
    }

    public static LongConverter FromInt64(long value)
    {
        return new LongConverter(value);
    }

    /// <summary>
    /// Same rules as IntConverter, but over the 64-bit signed range.
    /// </summary>
    protected override bool TryParse(string text, out long result)
    {
        return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
    }

    protected override string Format(long value)
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    internal override ChildElement CloneValue()
    {
        LongConverter copy = new LongConverter();
        copy.SetText(this.Text);
        return copy;
    }
}

/// <summary>An xsd:integer value.</summary>
internal class LongConverter2 : SimpleValue<long>
{

    public static long b(LongConverter2 value)
    {
        return value.a();
    }
    public LongConverter2()
    {
    }

    public LongConverter2(long value)
        : base(value)
    {
    }

    public static LongConverter2 a(long value)
    {
        return new LongConverter2(value);
    }

    public static LongConverter2 b(long value)
    {
        return new LongConverter2(value);
    }

    public static LongConverter2 Create(long value)
    {
        return new LongConverter2(value);
    }

    public static LongConverter2 From(long value)
    {
        return new LongConverter2(value);
    }

    public static LongConverter2 FromValue(long value)
    {
        return new LongConverter2(value);
    }

    public static LongConverter2 FromInt64(long value)
    {
        return new LongConverter2(value);
    }

    /// <summary>
    /// Parses exactly as LongConverter does, so integer text beyond the long range, such as
    /// 9223372036854775808, returns false.
    /// </summary>
    protected override bool TryParse(string text, out long result)
    {
        return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
    }

    protected override string Format(long value)
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    internal override ChildElement CloneValue()
    {
        LongConverter2 copy = new LongConverter2();
        copy.SetText(this.Text);
        return copy;
    }
}

/// <summary>An xsd:unsignedShort value.</summary>
internal class UShortConverter : SimpleValue<ushort>
{

    public static ushort b(UShortConverter value)
    {
        return value.a();
    }
    public UShortConverter()
    {
    }

    public UShortConverter(ushort value)
        : base(value)
    {
    }

    public static UShortConverter a(ushort value)
    {
        return new UShortConverter(value);
    }

    public static UShortConverter b(ushort value)
    {
        return new UShortConverter(value);
    }

    public static UShortConverter Create(ushort value)
    {
        return new UShortConverter(value);
    }

    public static UShortConverter From(ushort value)
    {
        return new UShortConverter(value);
    }

    public static UShortConverter FromValue(ushort value)
    {
        return new UShortConverter(value);
    }

    public static UShortConverter FromUInt16(ushort value)
    {
        return new UShortConverter(value);
    }

    /// <summary>
    /// Accepts 0 to 65535; 65536 returns false.
    /// </summary>
    protected override bool TryParse(string text, out ushort result)
    {
        return ushort.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
    }

    protected override string Format(ushort value)
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    internal override ChildElement CloneValue()
    {
        UShortConverter copy = new UShortConverter();
        copy.SetText(this.Text);
        return copy;
    }
}

/// <summary>An xsd:byte value.</summary>
internal class SByteConverter : SimpleValue<sbyte>
{

    public static sbyte b(SByteConverter value)
    {
        return value.a();
    }
    public SByteConverter()
    {
    }

    public SByteConverter(sbyte value)
        : base(value)
    {
    }

    public static SByteConverter a(sbyte value)
    {
        return new SByteConverter(value);
    }

    public static SByteConverter b(sbyte value)
    {
        return new SByteConverter(value);
    }

    public static SByteConverter Create(sbyte value)
    {
        return new SByteConverter(value);
    }

    public static SByteConverter From(sbyte value)
    {
        return new SByteConverter(value);
    }

    public static SByteConverter FromValue(sbyte value)
    {
        return new SByteConverter(value);
    }

    public static SByteConverter FromSByte(sbyte value)
    {
        return new SByteConverter(value);
    }

    /// <summary>
    /// Accepts -128 to 127, so 128 returns false even though it fits in a byte.
    /// </summary>
    protected override bool TryParse(string text, out sbyte result)
    {
        return sbyte.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
    }

    protected override string Format(sbyte value)
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    internal override ChildElement CloneValue()
    {
        SByteConverter copy = new SByteConverter();
        copy.SetText(this.Text);
        return copy;
    }
}

/// <summary>An xsd:unsignedByte value.</summary>
internal class ByteValue : SimpleValue<byte>
{

    public static byte b(ByteValue value)
    {
        return value.a();
    }
    public ByteValue()
    {
    }

    public ByteValue(byte value)
        : base(value)
    {
    }

    public static ByteValue a(byte value)
    {
        return new ByteValue(value);
    }

    public static ByteValue b(byte value)
    {
        return new ByteValue(value);
    }

    public static ByteValue Create(byte value)
    {
        return new ByteValue(value);
    }

    public static ByteValue From(byte value)
    {
        return new ByteValue(value);
    }

    public static ByteValue FromValue(byte value)
    {
        return new ByteValue(value);
    }

    public static ByteValue FromByte(byte value)
    {
        return new ByteValue(value);
    }

    /// <summary>
    /// Accepts 0 to 255; -1 and 256 both return false.
    /// </summary>
    protected override bool TryParse(string text, out byte result)
    {
        return byte.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
    }

    protected override string Format(byte value)
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    internal override ChildElement CloneValue()
    {
        ByteValue copy = new ByteValue();
        copy.SetText(this.Text);
        return copy;
    }
}

/// <summary>An xsd:double value (INF, -INF and NaN included).</summary>
internal class DoubleValue2 : SimpleValue<double>
{

    public static double b(DoubleValue2 value)
    {
        return value.a();
    }
    public DoubleValue2()
    {
    }

    public DoubleValue2(double value)
        : base(value)
    {
    }

    public static DoubleValue2 a(double value)
    {
        return new DoubleValue2(value);
    }

    public static DoubleValue2 b(double value)
    {
        return new DoubleValue2(value);
    }

    public static DoubleValue2 Create(double value)
    {
        return new DoubleValue2(value);
    }

    public static DoubleValue2 From(double value)
    {
        return new DoubleValue2(value);
    }

    public static DoubleValue2 FromValue(double value)
    {
        return new DoubleValue2(value);
    }

    public static DoubleValue2 FromDouble(double value)
    {
        return new DoubleValue2(value);
    }

    protected override bool TryParse(string text, out double result)
    {
        // ValueText.ParseDouble follows XmlConvert rules, so INF, -INF and NaN parse, while a
        // culture decimal comma such as 1,5 does not.
        return ValueText.ParseDouble(text, out result);
    }

    protected override string Format(double value)
    {
        // Formatting is delegated so that the written text is the form ParseDouble reads back.
        return ValueText.FormatDouble(value);
    }

    internal override ChildElement CloneValue()
    {
        DoubleValue2 copy = new DoubleValue2();
        copy.SetText(this.Text);
        return copy;
    }
}

/// <summary>An xsd:float value.</summary>
internal class FloatConverter : SimpleValue<float>
{

    public static float b(FloatConverter value)
    {
        return value.a();
    }
    public FloatConverter()
    {
    }

    public FloatConverter(float value)
        : base(value)
    {
    }

    public static FloatConverter a(float value)
    {
        return new FloatConverter(value);
    }

    public static FloatConverter b(float value)
    {
        return new FloatConverter(value);
    }

    public static FloatConverter Create(float value)
    {
        return new FloatConverter(value);
    }

    public static FloatConverter From(float value)
    {
        return new FloatConverter(value);
    }

    public static FloatConverter FromValue(float value)
    {
        return new FloatConverter(value);
    }

    public static FloatConverter FromSingle(float value)
    {
        return new FloatConverter(value);
    }

    protected override bool TryParse(string text, out float result)
    {
        // Single-precision XmlConvert parsing; text with more digits than a float holds is rounded
        // to the nearest float.
        return ValueText.ParseSingle(text, out result);
    }

    protected override string Format(float value)
    {
        return ValueText.FormatSingle(value);
    }

    internal override ChildElement CloneValue()
    {
        FloatConverter copy = new FloatConverter();
        copy.SetText(this.Text);
        return copy;
    }
}

/// <summary>An xsd:decimal value.</summary>
internal class DecimalConverter : SimpleValue<decimal>
{

    public static decimal b(DecimalConverter value)
    {
        return value.a();
    }
    public DecimalConverter()
    {
    }

    public DecimalConverter(decimal value)
        : base(value)
    {
    }

    public static DecimalConverter a(decimal value)
    {
        return new DecimalConverter(value);
    }

    public static DecimalConverter b(decimal value)
    {
        return new DecimalConverter(value);
    }

    public static DecimalConverter Create(decimal value)
    {
        return new DecimalConverter(value);
    }

    public static DecimalConverter From(decimal value)
    {
        return new DecimalConverter(value);
    }

    public static DecimalConverter FromValue(decimal value)
    {
        return new DecimalConverter(value);
    }

    public static DecimalConverter FromDecimal(decimal value)
    {
        return new DecimalConverter(value);
    }

    protected override bool TryParse(string text, out decimal result)
    {
        // NumberStyles.Float allows whitespace, a leading sign, a decimal point and an exponent,
        // so 1.5E2 parses to 150. Thousands separators such as 1,000 return false, and so does
        // INF.
        return decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result);
    }

    protected override string Format(decimal value)
    {
        // Decimal keeps its scale, so a value parsed from 1.50 is written as 1.50, not 1.5.
        return value.ToString(CultureInfo.InvariantCulture);
    }

    internal override ChildElement CloneValue()
    {
        DecimalConverter copy = new DecimalConverter();
        copy.SetText(this.Text);
        return copy;
    }
}

/// <summary>An xsd:dateTime value.</summary>
internal class DateTimeValue : SimpleValue<DateTime>
{

    public static DateTime b(DateTimeValue value)
    {
        return value.a();
    }
    public DateTimeValue()
    {
    }

    public DateTimeValue(DateTime value)
        : base(value)
    {
    }

    public static DateTimeValue a(DateTime value)
    {
        return new DateTimeValue(value);
    }

    public static DateTimeValue b(DateTime value)
    {
        return new DateTimeValue(value);
    }

    public static DateTimeValue Create(DateTime value)
    {
        return new DateTimeValue(value);
    }

    public static DateTimeValue From(DateTime value)
    {
        return new DateTimeValue(value);
    }

    public static DateTimeValue FromValue(DateTime value)
    {
        return new DateTimeValue(value);
    }

    public static DateTimeValue FromDateTime(DateTime value)
    {
        return new DateTimeValue(value);
    }

    protected override bool TryParse(string text, out DateTime result)
    {
        // ValueText.ParseDateTime treats text without an offset as UTC and converts text that has
        // an offset to UTC.
        return ValueText.ParseDateTime(text, out result);
    }

    protected override string Format(DateTime value)
    {
        // The output has no fractional seconds and no zone designator, so 10:30:00.750 is written
        // as 10:30:00.
        return value.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
    }

    internal override ChildElement CloneValue()
    {
        DateTimeValue copy = new DateTimeValue();
        copy.SetText(this.Text);
        return copy;
    }
}

/// <summary>The parsing rules that several value classes share.</summary>
internal static class ValueText
{
    /// <summary>
    /// Trims, then matches exactly and case-sensitively: " 1 " gives true, while TRUE makes the
    /// method return false. text must not be null, since Trim is called on it.
    /// </summary>
    public static bool ParseBoolean(string text, out bool result)
    {
        switch (text.Trim())
        {
            case "1":
            case "true":
                result = true;
                return true;
            case "0":
            case "false":
                result = false;
                return true;
        }
        // Unmatched input reports failure; result is set only because an out parameter must be
        // assigned.
        result = false;
        return false;
    }

    /// <summary>
    /// Same shape as ParseBoolean, with t and f in place of 1 and 0.
    /// </summary>
    public static bool ParseTrueFalse(string text, out bool result)
    {
        switch (text.Trim())
        {
            case "t":
            case "true":
                result = true;
                return true;
            case "f":
            case "false":
                result = false;
                return true;
        }
        result = false;
        return false;
    }

    public static bool ParseDouble(string text, out double result)
    {
        try
        {
            result = XmlConvert.ToDouble(text);
            return true;
        }
        catch (FormatException)
        {
            result = 0;
            return false;
        }
        catch (OverflowException)
        {
            result = 0;
            return false;
        }
    }

    public static bool ParseSingle(string text, out float result)
    {
        // Mirror of ParseDouble for float, with the same two exceptions mapped to false.
        try
        {
            result = XmlConvert.ToSingle(text);
            return true;
        }
        catch (FormatException)
        {
            result = 0;
            return false;
        }
        catch (OverflowException)
        {
            result = 0;
            return false;
        }
    }

    public static string FormatDouble(double value)
    {
        // XmlConvert formatting is culture-independent and spells infinities and NaN as INF, -INF
        // and NaN, all of which ParseDouble accepts.
        return XmlConvert.ToString(value);
    }

    public static string FormatSingle(float value)
    {
        return XmlConvert.ToString(value);
    }

    public static bool ParseDateTime(string text, out DateTime result)
    {
        // AssumeUniversal treats text without an offset as UTC, and AdjustToUniversal converts a
        // stated offset, so 12:30:00+02:00 yields 10:30:00 with Kind Utc. Any other text that
        // DateTime.TryParse accepts under the invariant culture also succeeds, not only the
        // xsd:dateTime form.
        return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out result);
    }
}

/// <summary>A string value, kept as it is written.</summary>
internal class StringValue : ChildElement
{
    /// <summary>
    /// Empty constructor, used by element CreateChild code such as SkewModel's.
    /// </summary>
    public StringValue()
    {
    }

    public StringValue(string value)
    {
        // Stores the text through SetText, the same path that SetValue uses.
        this.SetText(value);
    }

    /// <summary>
    /// The static a, b, Create, From, FromString, FromValue and GetValue(string) all build a new
    /// instance. Note that GetValue(string) creates a value, while GetValue(StringValue) reads one.
    /// </summary>
    public static StringValue a(string value)
    {
        return new StringValue(value);
    }

    public static StringValue b(string value)
    {
        return new StringValue(value);
    }

    /// <summary>The text of a value, or null for no value (the converters' static reading spellings).</summary>
    public static string b(StringValue value)
    {
        // Unlike the typed classes' b readers, a null instance here returns null instead of
        // throwing.
        return value == null ? null : value.a();
    }

    public static string GetValue(StringValue value)
    {
        // Same result as b(StringValue), including null for a null instance.
        return value == null ? null : value.a();
    }

    public static StringValue Create(string value)
    {
        return new StringValue(value);
    }

    public static StringValue From(string value)
    {
        return new StringValue(value);
    }

    public static StringValue FromString(string value)
    {
        return new StringValue(value);
    }

    public static StringValue FromValue(string value)
    {
        return new StringValue(value);
    }

    public static StringValue GetValue(string value)
    {
        return new StringValue(value);
    }

    public string a()
    {
        // a(), GetValue() and Value all return Text unchanged; no trimming or parsing happens
        // here.
        return this.Text;
    }

    public string GetValue()
    {
        return this.Text;
    }

    public string Value
    {
        get
        {
            return this.Text;
        }
    }

    public void SetValue(string value)
    {
        // Replaces the text through SetText; there is no typed form to check it against.
        this.SetText(value);
    }

    internal override ChildElement CloneValue()
    {
        // Copies through the text constructor, which always produces a plain StringValue;
        // Base64Value overrides this to keep its own type.
        return new StringValue(this.Text);
    }
}

/// <summary>An xsd:base64Binary value, kept as its base64 text.</summary>
internal class Base64Value : StringValue
{
    public Base64Value()
    {
    }

    public Base64Value(string value)
        : base(value)
    {
    }

    /// <summary>
    /// new hides StringValue.a(string), so a called through Base64Value yields a Base64Value. A
    /// call made through StringValue still gets a StringValue, because static members bind to the
    /// type named.
    /// </summary>
    public static new Base64Value a(string value)
    {
        return new Base64Value(value);
    }

    public static new Base64Value From(string value)
    {
        return new Base64Value(value);
    }

    public static new Base64Value FromString(string value)
    {
        return new Base64Value(value);
    }

    internal override ChildElement CloneValue()
    {
        // Overrides the base clone so the copy stays a Base64Value; the text is copied as it is,
        // with no base64 decoding or check.
        return new Base64Value(this.Text);
    }
}

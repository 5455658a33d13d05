/*
 * Represents the "variant" container element, which has one typed property for each of the 35
 * names in typeNames, including a nested variant, a vector and an array. CreateByTypeName turns an
 * element name under namespace id 5 into a new instance of the matching class. Each typed property
 * passes the index that its name has in typeNames, so the name list, the creation chain and the
 * property indices must agree. For example, "cf" is typeNames[34], ClipboardFormatItem uses 34,
 * and CreateByTypeName builds a ClipboardFormatValue for it.
 */
using System.Collections.Generic;
using Valrozo.Documents.Spreadsheets.Office.O12;
using Valrozo.Documents.Spreadsheets.Office.Powerpoint.O12;
using Valrozo.Documents.Spreadsheets.Office.Visio.JV;
using Valrozo.Documents.Spreadsheets.Office.Vml;
using Valrozo.Documents.Spreadsheets.Office.Vml.O12;
using Valrozo.Documents.Spreadsheets.Office.Word.JWord;
using Valrozo.Documents.Spreadsheets.Office.Word.O12;
using Valrozo.Documents.Spreadsheets.Office.Word.Wx;
using Valrozo.Documents.Spreadsheets.Office.Word.WX;
using Valrozo.Documents.Spreadsheets.Office.Word.X2006;
using Valrozo.Features.Documents;

internal class VariantValue : CompositeSchemaElement
{
    public VariantValue()
    {
    }

    /// <summary>
    /// The params and IEnumerable overloads pass the initial children straight to the base class;
    /// the string overload passes text.
    /// </summary>
    public VariantValue(params XmlNode[] children) : base(children)
    {
    }

    public VariantValue(System.Collections.Generic.IEnumerable<XmlNode> children) : base(children)
    {
    }

    public VariantValue(string text) : base(text)
    {
    }

    /// <summary>
    /// Delegates to TypedClone with VariantValue as the type and the caller's deep flag.
    /// </summary>
    public override XmlNode Duplicate(bool deep)
    {
        return this.TypedClone<VariantValue>(deep);
    }

    /// <summary>
    /// Matches element names against a fixed chain checked in typeNames order, and every branch
    /// requires namespace id 5. For example, (5, "i4") yields a new I4Value, while (0, "i4") falls
    /// through to null.
    /// </summary>
    internal override XmlNode CreateByTypeName(byte namespaceId, string localName)
    {
        // A nested "variant" produces another VariantValue, so variants can appear inside
        // variants.
        if (5 == namespaceId && "variant" == localName)
        {
            return new VariantValue();
        }

        if (5 == namespaceId && "vector" == localName)
        {
            return new VectorValue();
        }

        if (5 == namespaceId && "array" == localName)
        {
            return new ArrayValue();
        }

        if (5 == namespaceId && "blob" == localName)
        {
            return new BlobValue();
        }

        if (5 == namespaceId && "oblob" == localName)
        {
            return new OBlobValue();
        }

        if (5 == namespaceId && "empty" == localName)
        {
            return new EmptyValue();
        }

        if (5 == namespaceId && "null" == localName)
        {
            return new NullValue();
        }

        if (5 == namespaceId && "i1" == localName)
        {
            return new I1Value();
        }

        if (5 == namespaceId && "i2" == localName)
        {
            return new I2Value();
        }

        if (5 == namespaceId && "i4" == localName)
        {
            return new I4Value();
        }

        if (5 == namespaceId && "i8" == localName)
        {
            return new I8Value();
        }

        if (5 == namespaceId && "int" == localName)
        {
            return new IntValue();
        }

        if (5 == namespaceId && "ui1" == localName)
        {
            return new UI1Value();
        }

        if (5 == namespaceId && "ui2" == localName)
        {
            return new UI2Value();
        }

        if (5 == namespaceId && "ui4" == localName)
        {
            return new UI4Value();
        }

        if (5 == namespaceId && "ui8" == localName)
        {
            return new UI8Value();
        }

        // "uint" builds UIntValue2; UIntValue is a different class, which ClipboardFormatValue
        // uses for its "size" attribute.
        if (5 == namespaceId && "uint" == localName)
        {
            return new UIntValue2();
        }

        if (5 == namespaceId && "r4" == localName)
        {
            return new R4Value();
        }

        if (5 == namespaceId && "r8" == localName)
        {
            return new R8Value();
        }

        if (5 == namespaceId && "decimal" == localName)
        {
            return new DecimalValue();
        }

        if (5 == namespaceId && "lpstr" == localName)
        {
            return new LpStrValue();
        }

        if (5 == namespaceId && "lpwstr" == localName)
        {
            return new LpWStrValue();
        }

        if (5 == namespaceId && "bstr" == localName)
        {
            return new BStrValue();
        }

        if (5 == namespaceId && "date" == localName)
        {
            return new DateValue();
        }

        if (5 == namespaceId && "filetime" == localName)
        {
            return new FileTimeValue();
        }

        // "bool" builds BoolValue2, whose own CreateValue uses BoolValue for the text.
        if (5 == namespaceId && "bool" == localName)
        {
            return new BoolValue2();
        }

        if (5 == namespaceId && "cy" == localName)
        {
            return new CurrencyValue();
        }

        if (5 == namespaceId && "error" == localName)
        {
            return new ErrorValue();
        }

        if (5 == namespaceId && "stream" == localName)
        {
            return new StreamValue();
        }

        if (5 == namespaceId && "ostream" == localName)
        {
            return new OStreamValue();
        }

        if (5 == namespaceId && "storage" == localName)
        {
            return new StorageValue();
        }

        if (5 == namespaceId && "ostorage" == localName)
        {
            return new OStorageValue();
        }

        if (5 == namespaceId && "vstream" == localName)
        {
            return new VStreamValue();
        }

        if (5 == namespaceId && "clsid" == localName)
        {
            return new ClsIdValue();
        }

        // ClipboardFormatValue also accepts "format" and "size" attributes through its
        // CreateByKeyName.
        if (5 == namespaceId && "cf" == localName)
        {
            return new ClipboardFormatValue();
        }

        // Names outside the listed ones, and any name under another namespace id, return null
        // rather than throwing.
        return null;
    }

    /// <summary>
    /// Access needs the 1 or 2 bit of options, the same test the value classes use: 3 &amp; 2 = 2
    /// passes, 3 &amp; 4 = 0 fails.
    /// </summary>
    internal override bool HasAccess(Options options)
    {
        return (3 & (int)options) > 0;
    }

    /// <summary>
    /// Returns the same static array instance each time, so a write to an element through it would
    /// change the codes seen by every VariantValue.
    /// </summary>
    internal override byte[] TypeCodes
    {
        get { return typeCodes; }
    }

    /// <summary>
    /// Likewise returns the static typeNames array itself, whose order fixes the index each
    /// property below uses.
    /// </summary>
    internal override string[] TypeNames
    {
        get { return typeNames; }
    }

    internal override int TypeId
    {
        get { return 10963; }
    }

    /// <summary>
    /// Index 0 is "variant" in typeNames, so this property addresses a nested variant.
    /// </summary>
    public VariantValue NestedVariant
    {
        get { return this.a<VariantValue>(0); }
        set { this.a<VariantValue>(0, value); }
    }

    public override string TypeName
    {
        get { return "variant"; }
    }

    /// <summary>
    /// Reports 5, the same value as the namespace id checked in CreateByTypeName and as every entry
    /// in typeCodes.
    /// </summary>
    internal override byte VariantType
    {
        get { return 5; }
    }

    internal override Quadrant2 Kind
    {
        get { return Quadrant2.c; }
    }

    /// <summary>
    /// Index 2 is "array" in typeNames. The properties below are not declared in index order, so
    /// check each index against typeNames when adding or moving one.
    /// </summary>
    public ArrayValue ArrayItem
    {
        get { return this.a<ArrayValue>(2); }
        set { this.a<ArrayValue>(2, value); }
    }

    public BlobValue BlobItem
    {
        get { return this.a<BlobValue>(3); }
        set { this.a<BlobValue>(3, value); }
    }

    public BoolValue2 BoolItem
    {
        get { return this.a<BoolValue2>(25); }
        set { this.a<BoolValue2>(25, value); }
    }

    public BStrValue BStrItem
    {
        get { return this.a<BStrValue>(22); }
        set { this.a<BStrValue>(22, value); }
    }

    public I1Value I1Item
    {
        get { return this.a<I1Value>(7); }
        set { this.a<I1Value>(7, value); }
    }

    public ClsIdValue ClsIdItem
    {
        get { return this.a<ClsIdValue>(33); }
        set { this.a<ClsIdValue>(33, value); }
    }

    /// <summary>
    /// Index 34, the last position in typeNames, matches "cf".
    /// </summary>
    public ClipboardFormatValue ClipboardFormatItem
    {
        get { return this.a<ClipboardFormatValue>(34); }
        set { this.a<ClipboardFormatValue>(34, value); }
    }

    public CurrencyValue CurrencyItem
    {
        get { return this.a<CurrencyValue>(26); }
        set { this.a<CurrencyValue>(26, value); }
    }

    public DateValue DateItem
    {
        get { return this.a<DateValue>(23); }
        set { this.a<DateValue>(23, value); }
    }

    public DecimalValue DecimalItem
    {
        get { return this.a<DecimalValue>(19); }
        set { this.a<DecimalValue>(19, value); }
    }

    public R8Value R8Item
    {
        get { return this.a<R8Value>(18); }
        set { this.a<R8Value>(18, value); }
    }

    public EmptyValue EmptyItem
    {
        get { return this.a<EmptyValue>(5); }
        set { this.a<EmptyValue>(5, value); }
    }

    public ErrorValue ErrorItem
    {
        get { return this.a<ErrorValue>(27); }
        set { this.a<ErrorValue>(27, value); }
    }

    public FileTimeValue FileTimeItem
    {
        get { return this.a<FileTimeValue>(24); }
        set { this.a<FileTimeValue>(24, value); }
    }

    /// <summary>
    /// Index 17 here and R8Item's 18 are adjacent in typeNames even though the two properties are
    /// declared apart.
    /// </summary>
    public R4Value R4Item
    {
        get { return this.a<R4Value>(17); }
        set { this.a<R4Value>(17, value); }
    }

    public I4Value I4Item
    {
        get { return this.a<I4Value>(9); }
        set { this.a<I4Value>(9, value); }
    }

    public I8Value I8Item
    {
        get { return this.a<I8Value>(10); }
        set { this.a<I8Value>(10, value); }
    }

    public IntValue IntItem
    {
        get { return this.a<IntValue>(11); }
        set { this.a<IntValue>(11, value); }
    }

    public LpStrValue LpStrItem
    {
        get { return this.a<LpStrValue>(20); }
        set { this.a<LpStrValue>(20, value); }
    }

    public LpWStrValue LpWStrItem
    {
        get { return this.a<LpWStrValue>(21); }
        set { this.a<LpWStrValue>(21, value); }
    }

    public NullValue NullItem
    {
        get { return this.a<NullValue>(6); }
        set { this.a<NullValue>(6, value); }
    }

    public OBlobValue OBlobItem
    {
        get { return this.a<OBlobValue>(4); }
        set { this.a<OBlobValue>(4, value); }
    }

    public OStorageValue OStorageItem
    {
        get { return this.a<OStorageValue>(31); }
        set { this.a<OStorageValue>(31, value); }
    }

    public OStreamValue OStreamItem
    {
        get { return this.a<OStreamValue>(29); }
        set { this.a<OStreamValue>(29, value); }
    }

    public I2Value I2Item
    {
        get { return this.a<I2Value>(8); }
        set { this.a<I2Value>(8, value); }
    }

    public StorageValue StorageItem
    {
        get { return this.a<StorageValue>(30); }
        set { this.a<StorageValue>(30, value); }
    }

    public StreamValue StreamItem
    {
        get { return this.a<StreamValue>(28); }
        set { this.a<StreamValue>(28, value); }
    }

    public UI1Value UI1Item
    {
        get { return this.a<UI1Value>(12); }
        set { this.a<UI1Value>(12, value); }
    }

    public UI4Value UI4Item
    {
        get { return this.a<UI4Value>(14); }
        set { this.a<UI4Value>(14, value); }
    }

    public UI8Value UI8Item
    {
        get { return this.a<UI8Value>(15); }
        set { this.a<UI8Value>(15, value); }
    }

    /// <summary>
    /// Index 16 is "uint", typed as UIntValue2 to match what CreateByTypeName builds for that name.
    /// </summary>
    public UIntValue2 UIntItem
    {
        get { return this.a<UIntValue2>(16); }
        set { this.a<UIntValue2>(16, value); }
    }

    public UI2Value UI2Item
    {
        get { return this.a<UI2Value>(13); }
        set { this.a<UI2Value>(13, value); }
    }

    /// <summary>
    /// Index 1, "vector", comes right after the variant slot in typeNames.
    /// </summary>
    public VectorValue VectorItem
    {
        get { return this.a<VectorValue>(1); }
        set { this.a<VectorValue>(1, value); }
    }

    public VStreamValue VStreamItem
    {
        get { return this.a<VStreamValue>(32); }
        set { this.a<VStreamValue>(32, value); }
    }

    /// <summary>
    /// Every entry is 5, the namespace id CreateByTypeName requires for each name.
    /// </summary>
    private static readonly byte[] typeCodes = new byte[] { 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5 };

    /// <summary>
    /// Order matters: position n here is the index the matching property passes to a, and
    /// CreateByTypeName checks the same names in the same order. A new type therefore needs its
    /// name appended here, a matching branch there and a property using the new index.
    /// </summary>
    private static readonly string[] typeNames = new string[] { "variant", "vector", "array", "blob", "oblob", "empty", "null", "i1", "i2", "i4", "i8", "int", "ui1", "ui2", "ui4", "ui8", "uint", "r4", "r8", "decimal", "lpstr", "lpwstr", "bstr", "date", "filetime", "bool", "cy", "error", "stream", "ostream", "storage", "ostorage", "vstream", "clsid", "cf" };
}

/*
 * Defines typed schema elements for a spreadsheet XML vocabulary: a cell-format base with seven
 * child slots and the "dxf" element built on it, the "dxfs", "dimensions" and "discretePr" lists,
 * single "dimension" entries, drawing and header/footer drawing references, a dynamic filter, and
 * object properties with an anchor child. The classes share one pattern. ResolveChild turns an
 * attribute's namespace id and local name into an empty typed value object. CreateChild does the
 * same for child element names, returning null for names it does not know. Static name and code
 * arrays fix positions, and the accessors use those positions as indexes into attribute or child
 * slots. Adding a member means keeping the arrays, the ResolveChild branches and the accessor
 * indexes in step.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// Abstract base holding up to seven child elements in the fixed order given by childNames.
/// DifferentialFormat supplies the tag name and identity on top of it.
/// </summary>
internal abstract class CellFormatBase : CompositeSchemaElement
{
    /// <summary>
    /// One namespace code per child slot, matched by position with childNames. All seven are 22,
    /// the same value CreateChild tests for.
    /// </summary>
    private static readonly byte[] childKinds = new byte[7]
    {
      (byte) 22,
      (byte) 22,
      (byte) 22,
      (byte) 22,
      (byte) 22,
      (byte) 22,
      (byte) 22
    };
    /// <summary>
    /// Position here is the slot index the accessors pass: font 0, numFmt 1, fill 2, alignment 3,
    /// border 4, protection 5, extLst 6. Reordering this array without changing the numbers in the
    /// accessors would, for example, make Fill() read the border slot.
    /// </summary>
    private static readonly string[] childNames = new string[7]
    {
      "font",
      "numFmt",
      "fill",
      "alignment",
      "border",
      "protection",
      "extLst"
    };

    /// <summary>
    /// The four constructors forward straight to the base class: empty, from a sequence of child
    /// nodes, from an xml string, or from a params array. The list classes below repeat the same
    /// set.
    /// </summary>
    protected CellFormatBase()
    {
    }

    protected CellFormatBase(IEnumerable<XmlNode> children) : base(children)
    {
    }

    protected CellFormatBase(string xml) : base(xml)
    {
    }

    protected CellFormatBase(params XmlNode[] children) : base(children)
    {
    }

    /// <summary>
    /// Maps a child element name to a fresh, empty node, but only when the namespace id is 22. For
    /// example, (22, "fill") gives a FillElement, while (0, "fill") or (22, "color") falls through
    /// every branch. String == is ordinal and case-sensitive, so "Font" is not matched.
    /// </summary>
    internal override XmlNode CreateChild(byte namespaceId, string localName)
    {
      if (namespaceId == (byte) 22 && "font" == localName)
        return (XmlNode) new FontElement();
      if (namespaceId == (byte) 22 && "numFmt" == localName)
        return (XmlNode) new NumberFormatElement2();
      if (namespaceId == (byte) 22 && "fill" == localName)
        return (XmlNode) new FillElement();
      if (namespaceId == (byte) 22 && "alignment" == localName)
        return (XmlNode) new AlignmentElement();
      if (namespaceId == (byte) 22 && "border" == localName)
        return (XmlNode) new BorderElement();
      if (namespaceId == (byte) 22 && "protection" == localName)
        return (XmlNode) new ProtectionElement();
      // Last branch folded into a conditional: extLst gives an ExtensionListElement, and anything
      // else gives null.
      return namespaceId == (byte) 22 && "extLst" == localName ? (XmlNode) new ExtensionListElement() : (XmlNode) null;
    }

    /// <summary>
    /// The getters and setters are plain method pairs marked SpecialName rather than C# properties.
    /// The byte each one passes is the child's position in childNames; alignment is 3.
    /// </summary>
    [SpecialName]
    public AlignmentElement Alignment()
    {
      return this.a<AlignmentElement>((byte) 3);
    }

    [SpecialName]
    public void Alignment(AlignmentElement value)
    {
      this.a<AlignmentElement>((byte) 3, value);
    }

    [SpecialName]
    public BorderElement Border()
    {
      return this.a<BorderElement>((byte) 4);
    }

    [SpecialName]
    public void Border(BorderElement value)
    {
      this.a<BorderElement>((byte) 4, value);
    }

    /// <summary>
    /// Returns the shared static array itself, not a copy, so every instance of every derived type
    /// sees the same object.
    /// </summary>
    [SpecialName]
    internal override byte[] ChildTypeCodes()
    {
      return CellFormatBase.childKinds;
    }

    [SpecialName]
    internal override string[] ChildNameList()
    {
      return CellFormatBase.childNames;
    }

    [SpecialName]
    public ExtensionListElement ExtensionList()
    {
      return this.a<ExtensionListElement>((byte) 6);
    }

    [SpecialName]
    public void ExtensionList(ExtensionListElement value)
    {
      this.a<ExtensionListElement>((byte) 6, value);
    }

    [SpecialName]
    public FillElement Fill()
    {
      return this.a<FillElement>((byte) 2);
    }

    [SpecialName]
    public void Fill(FillElement value)
    {
      this.a<FillElement>((byte) 2, value);
    }

    /// <summary>
    /// Font uses slot 0, the first entry in childNames.
    /// </summary>
    [SpecialName]
    public FontElement Font()
    {
      return this.a<FontElement>((byte) 0);
    }

    [SpecialName]
    public void Font(FontElement value)
    {
      this.a<FontElement>((byte) 0, value);
    }

    /// <summary>
    /// NumberFormat is stored under the numFmt name at slot 1.
    /// </summary>
    [SpecialName]
    public NumberFormatElement2 NumberFormat()
    {
      return this.a<NumberFormatElement2>((byte) 1);
    }

    [SpecialName]
    public void NumberFormat(NumberFormatElement2 value)
    {
      this.a<NumberFormatElement2>((byte) 1, value);
    }

    [SpecialName]
    internal override Quadrant2 ElementKind()
    {
      return Quadrant2.b;
    }

    [SpecialName]
    public ProtectionElement Protection()
    {
      return this.a<ProtectionElement>((byte) 5);
    }

    [SpecialName]
    public void Protection(ProtectionElement value)
    {
      this.a<ProtectionElement>((byte) 5, value);
    }
  }

  /// <summary>
  /// Concrete "dxf" element. It adds cloning, option checking and identity values to the seven
  /// inherited child slots and declares no attributes of its own.
  /// </summary>
  internal class DifferentialFormat : CellFormatBase
  {
    public DifferentialFormat()
    {
    }

    public DifferentialFormat(IEnumerable<XmlNode> children)
      : base(children)
    {
    }

    public DifferentialFormat(string xml)
      : base(xml)
    {
    }

    public DifferentialFormat(params XmlNode[] children)
      : base(children)
    {
    }

    /// <summary>
    /// Passes the concrete type to TypedClone so the result is typed as DifferentialFormat. The
    /// deep flag is handed through unchanged.
    /// </summary>
    public override XmlNode CreateElement(bool deep)
    {
      return this.TypedClone<DifferentialFormat>(deep);
    }

    /// <summary>
    /// True when either of the two lowest option bits is set. Options 1, 2 and 3 pass; 4 gives 3
    /// &amp; 4 = 0 and fails.
    /// </summary>
    internal override bool IsValidFor(Options options)
    {
      return (3 & (int) options) > 0;
    }

    /// <summary>
    /// Fixed number for this element type. Every class here returns its own value, for example
    /// 11364 for "dxfs".
    /// </summary>
    [SpecialName]
    internal override int Id()
    {
      return 11176;
    }

    [SpecialName]
    public override string XmlTagName()
    {
      return "dxf";
    }

    [SpecialName]
    internal override byte SchemaId()
    {
      return 22;
    }
  }

  /// <summary>
  /// "dxfs" list element. Its only recognised child is "dxf" and its only typed attribute is
  /// "count".
  /// </summary>
  internal class DifferentialFormats : CompositeSchemaElement
  {
    /// <summary>
    /// A single zero code for the count attribute, the same namespace id ResolveChild checks for
    /// "count".
    /// </summary>
    private static byte[] attributeKinds = new byte[1];
    private static string[] attributeNames = new string[1]
    {
      "count"
    };

    public DifferentialFormats()
    {
    }

    public DifferentialFormats(params XmlNode[] children)
      : base(children)
    {
    }

    public DifferentialFormats(IEnumerable<XmlNode> children)
      : base(children)
    {
    }

    public DifferentialFormats(string xml)
      : base(xml)
    {
    }

    /// <summary>
    /// An unprefixed "count" yields a new UIntValue to receive the parsed text. Any other name,
    /// including "count" in another namespace, is left to the base class.
    /// </summary>
    internal override ChildElement ResolveChild(byte namespaceId, string localName)
    {
      if (namespaceId == (byte) 0 && "count" == localName)
        return (ChildElement) new UIntValue();
      return base.ResolveChild(namespaceId, localName);
    }

    public override XmlNode CreateElement(bool deep)
    {
      return this.TypedClone<DifferentialFormats>(deep);
    }

    /// <summary>
    /// Only "dxf" in namespace 22 produces a child. Any other element name returns null here.
    /// </summary>
    internal override XmlNode CreateChild(byte namespaceId, string localName)
    {
      if (namespaceId == (byte) 22 && "dxf" == localName)
        return (XmlNode) new DifferentialFormat();
      return (XmlNode) null;
    }

    internal override bool IsValidFor(Options options)
    {
      return (3 & (int) options) > 0;
    }

    [SpecialName]
    internal override byte[] AttributeTypeCodes()
    {
      return DifferentialFormats.attributeKinds;
    }

    [SpecialName]
    internal override string[] ColorNames()
    {
      return DifferentialFormats.attributeNames;
    }

    /// <summary>
    /// Slot 0 is the position of "count" in attributeNames.
    /// </summary>
    [SpecialName]
    public UIntValue Count()
    {
      return (UIntValue) this.AttributeSlots()[0];
    }

    [SpecialName]
    public void Count(UIntValue value)
    {
      // Stores the value as given. Nothing in this class ties count to the number of dxf children
      // actually present.
      this.AttributeSlots()[0] = value;
    }

    [SpecialName]
    internal override int Id()
    {
      return 11364;
    }

    [SpecialName]
    public override string XmlTagName()
    {
      return "dxfs";
    }

    [SpecialName]
    internal override byte SchemaId()
    {
      return 22;
    }
  }

  /// <summary>
  /// "dimension" entry with four attributes and no child elements or child-taking constructors.
  /// measure is a boolean; name, uniqueName and caption are strings.
  /// </summary>
  internal class Dimension : ContainerElement
  {
    /// <summary>
    /// Four zero namespace codes, one per name below, in the same order.
    /// </summary>
    private static byte[] attributeKinds = new byte[4];
    private static string[] attributeNames = new string[4]
    {
      "measure",
      "name",
      "uniqueName",
      "caption"
    };

    /// <summary>
    /// measure resolves to a BoolValue and the other three names to StringValue, all only in
    /// namespace 0.
    /// </summary>
    internal override ChildElement ResolveChild(byte namespaceId, string localName)
    {
      if (namespaceId == (byte) 0 && "measure" == localName)
        return (ChildElement) new BoolValue();
      if (namespaceId == (byte) 0 && "name" == localName)
        return (ChildElement) new StringValue();
      if (namespaceId == (byte) 0 && "uniqueName" == localName)
        return (ChildElement) new StringValue();
      if (namespaceId == (byte) 0 && "caption" == localName)
        return (ChildElement) new StringValue();
      return base.ResolveChild(namespaceId, localName);
    }

    public override XmlNode CreateElement(bool deep)
    {
      return this.TypedClone<Dimension>(deep);
    }

    internal override bool IsValidFor(Options options)
    {
      return (3 & (int) options) > 0;
    }

    [SpecialName]
    internal override byte[] AttributeTypeCodes()
    {
      return Dimension.attributeKinds;
    }

    [SpecialName]
    internal override string[] ColorNames()
    {
      return Dimension.attributeNames;
    }

    /// <summary>
    /// caption is the fourth name, so it sits at slot 3.
    /// </summary>
    [SpecialName]
    public StringValue Caption()
    {
      return (StringValue) this.AttributeSlots()[3];
    }

    [SpecialName]
    public void Caption(StringValue value)
    {
      this.AttributeSlots()[3] = value;
    }

    [SpecialName]
    internal override int Id()
    {
      return 11116;
    }

    [SpecialName]
    public override string XmlTagName()
    {
      return "dimension";
    }

    /// <summary>
    /// measure sits at slot 0.
    /// </summary>
    [SpecialName]
    public BoolValue Measure()
    {
      return (BoolValue) this.AttributeSlots()[0];
    }

    [SpecialName]
    public void Measure(BoolValue value)
    {
      this.AttributeSlots()[0] = value;
    }

    /// <summary>
    /// name sits at slot 1, and uniqueName at slot 2.
    /// </summary>
    [SpecialName]
    public StringValue Name()
    {
      return (StringValue) this.AttributeSlots()[1];
    }

    [SpecialName]
    public void Name(StringValue value)
    {
      this.AttributeSlots()[1] = value;
    }

    [SpecialName]
    internal override byte SchemaId()
    {
      return 22;
    }

    [SpecialName]
    public StringValue UniqueName()
    {
      return (StringValue) this.AttributeSlots()[2];
    }

    [SpecialName]
    public void UniqueName(StringValue value)
    {
      this.AttributeSlots()[2] = value;
    }
  }

  /// <summary>
  /// "dimensions" list holding "dimension" children. It has a count attribute handled exactly like
  /// the one in DifferentialFormats.
  /// </summary>
  internal class Dimensions : CompositeSchemaElement
  {
    private static byte[] attributeKinds = new byte[1];
    private static string[] attributeNames = new string[1]
    {
      "count"
    };

    public Dimensions()
    {
    }

    public Dimensions(params XmlNode[] children)
      : base(children)
    {
    }

    public Dimensions(IEnumerable<XmlNode> children)
      : base(children)
    {
    }

    public Dimensions(string xml)
      : base(xml)
    {
    }

    /// <summary>
    /// Only the unprefixed "count" is typed here; the rest goes to the base.
    /// </summary>
    internal override ChildElement ResolveChild(byte namespaceId, string localName)
    {
      if (namespaceId == (byte) 0 && "count" == localName)
        return (ChildElement) new UIntValue();
      return base.ResolveChild(namespaceId, localName);
    }

    public override XmlNode CreateElement(bool deep)
    {
      return this.TypedClone<Dimensions>(deep);
    }

    /// <summary>
    /// "dimension" in namespace 22 gives a new Dimension; other names give null.
    /// </summary>
    internal override XmlNode CreateChild(byte namespaceId, string localName)
    {
      if (namespaceId == (byte) 22 && "dimension" == localName)
        return (XmlNode) new Dimension();
      return (XmlNode) null;
    }

    internal override bool IsValidFor(Options options)
    {
      return (3 & (int) options) > 0;
    }

    [SpecialName]
    internal override byte[] AttributeTypeCodes()
    {
      return Dimensions.attributeKinds;
    }

    [SpecialName]
    internal override string[] ColorNames()
    {
      return Dimensions.attributeNames;
    }

    /// <summary>
    /// Reads slot 0, the only attribute position.
    /// </summary>
    [SpecialName]
    public UIntValue Count()
    {
      return (UIntValue) this.AttributeSlots()[0];
    }

    [SpecialName]
    public void Count(UIntValue value)
    {
      this.AttributeSlots()[0] = value;
    }

    [SpecialName]
    internal override int Id()
    {
      return 11452;
    }

    [SpecialName]
    public override string XmlTagName()
    {
      return "dimensions";
    }

    [SpecialName]
    internal override byte SchemaId()
    {
      return 22;
    }
  }

  /// <summary>
  /// "discretePr" list whose children are named "x" and are built as PointElement. It carries a
  /// count attribute.
  /// </summary>
  internal class DiscretePr : CompositeSchemaElement
  {
    private static byte[] attributeKinds = new byte[1];
    private static string[] attributeNames = new string[1]
    {
      "count"
    };

    public DiscretePr()
    {
    }

    public DiscretePr(params XmlNode[] children) : base(children)
    {
    }

    public DiscretePr(IEnumerable<XmlNode> children)
      : base(children)
    {
    }

    public DiscretePr(string xml) : base(xml)
    {
    }

    internal override ChildElement ResolveChild(byte namespaceId, string localName)
    {
      if (namespaceId == (byte) 0 && "count" == localName)
        return (ChildElement) new UIntValue();
      return base.ResolveChild(namespaceId, localName);
    }

    public override XmlNode CreateElement(bool deep)
    {
      return this.TypedClone<DiscretePr>(deep);
    }

    /// <summary>
    /// Only the local name "x" under namespace 22 yields a child, so an "x" in another namespace
    /// returns null.
    /// </summary>
    internal override XmlNode CreateChild(byte namespaceId, string localName)
    {
      if (namespaceId == (byte) 22 && "x" == localName)
        return (XmlNode) new PointElement();
      return (XmlNode) null;
    }

    internal override bool IsValidFor(Options options)
    {
      return (3 & (int) options) > 0;
    }

    [SpecialName]
    internal override byte[] AttributeTypeCodes()
    {
      return DiscretePr.attributeKinds;
    }

    [SpecialName]
    internal override string[] ColorNames()
    {
      return DiscretePr.attributeNames;
    }

    /// <summary>
    /// count is read from slot 0, matching its single entry in attributeNames.
    /// </summary>
    [SpecialName]
    public UIntValue Count()
    {
      return (UIntValue) this.AttributeSlots()[0];
    }

    [SpecialName]
    public void Count(UIntValue value)
    {
      this.AttributeSlots()[0] = value;
    }

    [SpecialName]
    internal override int Id()
    {
      return 11123;
    }

    [SpecialName]
    public override string XmlTagName()
    {
      return "discretePr";
    }

    [SpecialName]
    internal override byte SchemaId()
    {
      return 22;
    }
  }

    /// <summary>
    /// "drawing" element with a single id attribute in namespace 19. Its type number comes from
    /// Code(). Id here is a property declared new that hides an inherited member of the same name
    /// and maps to attribute slot 0.
    /// </summary>
    internal class Drawing2 : ContainerElement
    {
        /// <summary>
        /// Code 19 for id, the same id that ResolveChild requires.
        /// </summary>
        private static byte[] attributeKinds = new byte[1]
        {
            (byte)19
        };
        private static string[] attributeNames = new string[1]
        {
            "id"
        };

        /// <summary>
        /// Only (19, "id") resolves to a StringValue. An unprefixed "id" is passed to the base
        /// class instead.
        /// </summary>
        internal override ChildElement ResolveChild(byte namespaceId, string localName)
        {
            if (namespaceId == (byte)19 && localName == "id")
                return (ChildElement)new StringValue();
            return base.ResolveChild(namespaceId, localName);
        }

        public override XmlNode CreateElement(bool deep)
        {
            return (XmlNode)this.TypedClone<Drawing2>(deep);
        }

        internal override bool IsValidFor(Options options)
        {
            // Same two-low-bit test as the other elements, written with the operands swapped.
            return ((int)options & 3) > 0;
        }

        [SpecialName]
        internal override int Code()
        {
            return 11374;
        }

        /// <summary>
        /// Slot 0 is the position of "id" in attributeNames.
        /// </summary>
        [SpecialName]
        public new StringValue Id
        {
            get
            {
                return (StringValue)this.AttributeSlots()[0];
            }
            set
            {
                this.AttributeSlots()[0] = value;
            }
        }

        [SpecialName]
        public override string XmlTagName()
        {
            return "drawing";
        }
        [SpecialName]
        internal override byte SchemaId()
        {
            return 22;
        }
        [SpecialName]
        internal override byte[] AttributeTypeCodes()
        {
            return Drawing2.attributeKinds;
        }
        [SpecialName]
        internal override string[] ColorNames()
        {
            return Drawing2.attributeNames;
        }
    }

  /// <summary>
  /// "drawingHF" element with nineteen attributes: an id in namespace 19 plus eighteen unsigned
  /// integers. Each integer covers one combination of header or footer, left, center or right, and
  /// odd, even or first.
  /// </summary>
  [DisplayAttribute(Options.c)]
  internal class DrawingHeaderFooter2 : ContainerElement
  {
    /// <summary>
    /// The first entry, 19, belongs to id. The other eighteen are 0, matching the namespace
    /// ResolveChild checks for the remaining names.
    /// </summary>
    private static byte[] attributeKinds = new byte[19]
    {
      (byte) 19,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0
    };
    /// <summary>
    /// Layout after id: the nine header names, then the nine footer names. Each group runs left,
    /// center, right, and each of those odd, even, first. So index = 1 + 9·footer + 3·position +
    /// variant. For example, cfe is footer 1, center 1, even 1, giving 1 + 9 + 3 + 1 = 14.
    /// </summary>
    private static string[] attributeNames = new string[19]
    {
      "id",
      "lho",
      "lhe",
      "lhf",
      "cho",
      "che",
      "chf",
      "rho",
      "rhe",
      "rhf",
      "lfo",
      "lfe",
      "lff",
      "cfo",
      "cfe",
      "cff",
      "rfo",
      "rfe",
      "rff"
    };

    /// <summary>
    /// The checks run in order and stop at the first match. id resolves only under namespace 19 and
    /// all eighteen short names only under namespace 0.
    /// </summary>
    internal override ChildElement ResolveChild(byte namespaceId, string localName)
    {
      if (namespaceId == (byte) 19 && "id" == localName)
        return (ChildElement) new StringValue();
      if (namespaceId == (byte) 0 && "lho" == localName)
        return (ChildElement) new UIntValue();
      if (namespaceId == (byte) 0 && "lhe" == localName)
        return (ChildElement) new UIntValue();
      if (namespaceId == (byte) 0 && "lhf" == localName)
        return (ChildElement) new UIntValue();
      if (namespaceId == (byte) 0 && "cho" == localName)
        return (ChildElement) new UIntValue();
      if (namespaceId == (byte) 0 && "che" == localName)
        return (ChildElement) new UIntValue();
      if (namespaceId == (byte) 0 && "chf" == localName)
        return (ChildElement) new UIntValue();
      if (namespaceId == (byte) 0 && "rho" == localName)
        return (ChildElement) new UIntValue();
      if (namespaceId == (byte) 0 && "rhe" == localName)
        return (ChildElement) new UIntValue();
      if (namespaceId == (byte) 0 && "rhf" == localName)
        return (ChildElement) new UIntValue();
      // These branches drop the explicit cast but return the same UIntValue as the branches above.
      if (namespaceId == (byte) 0 && "lfo" == localName)
        return new UIntValue();
      if (namespaceId == (byte) 0 && "lfe" == localName)
        return new UIntValue();
      if (namespaceId == (byte) 0 && "lff" == localName)
        return new UIntValue();
      if (namespaceId == (byte) 0 && "cfo" == localName)
        return new UIntValue();
      if (namespaceId == (byte) 0 && "cfe" == localName)
        return new UIntValue();
      if (namespaceId == (byte) 0 && "cff" == localName)
        return new UIntValue();
      if (namespaceId == (byte) 0 && "rfo" == localName)
        return new UIntValue();
      if (namespaceId == (byte) 0 && "rfe" == localName)
        return new UIntValue();
      if (namespaceId == (byte) 0 && "rff" == localName)
        return new UIntValue();
      return base.ResolveChild(namespaceId, localName);
    }

    public override XmlNode CreateElement(bool deep)
    {
      return this.TypedClone<DrawingHeaderFooter2>(deep);
    }

    internal override bool IsValidFor(Options options)
    {
      // Tests only the value 2 bit, unlike the other elements. Options 2 and 3 pass; 1 fails
      // because 1 & 2 = 0.
      return ((int) options & 2) > 0;
    }

    [SpecialName]
    internal override byte[] AttributeTypeCodes()
    {
      return DrawingHeaderFooter2.attributeKinds;
    }

    [SpecialName]
    internal override string[] ColorNames()
    {
      return DrawingHeaderFooter2.attributeNames;
    }

    /// <summary>
    /// Slot 14 follows from the layout rule: 1 + 9 (footer) + 3 (center) + 1 (even).
    /// </summary>
    [SpecialName]
    public UIntValue CenterFooterEven
    {
        get
        {
          return (UIntValue) this.AttributeSlots()[14];
        }
        set
        {
          this.AttributeSlots()[14] = value;
        }
    }

    [SpecialName]
    public UIntValue CenterFooterFirst
    {
        get
        {
          return (UIntValue) this.AttributeSlots()[15];
        }
        set
        {
          this.AttributeSlots()[15] = value;
        }
    }

    [SpecialName]
    public UIntValue CenterFooterOdd
    {
        get
        {
          return (UIntValue) this.AttributeSlots()[13];
        }
        set
        {
          this.AttributeSlots()[13] = value;
        }
    }

    /// <summary>
    /// Header properties skip the footer term: center even is 1 + 3 + 1 = 5.
    /// </summary>
    [SpecialName]
    public UIntValue CenterHeaderEven
    {
        get
        {
          return (UIntValue) this.AttributeSlots()[5];
        }
        set
        {
          this.AttributeSlots()[5] = value;
        }
    }

    [SpecialName]
    public UIntValue CenterHeaderFirst
    {
        get
        {
          return (UIntValue) this.AttributeSlots()[6];
        }
        set
        {
          this.AttributeSlots()[6] = value;
        }
    }

    [SpecialName]
    public UIntValue CenterHeaderOdd
    {
        get
        {
          return (UIntValue) this.AttributeSlots()[4];
        }
        set
        {
          this.AttributeSlots()[4] = value;
        }
    }

    [SpecialName]
    internal override int Code()
    {
      return 11377;
    }

    /// <summary>
    /// Declared new to hide an inherited Id member; maps to slot 0.
    /// </summary>
    [SpecialName]
    public new StringValue Id
    {
        get
        {
          return (StringValue) this.AttributeSlots()[0];
        }
        set
        {
          this.AttributeSlots()[0] = value;
        }
    }

    [SpecialName]
    public UIntValue LeftFooterEven
    {
        get
        {
          return (UIntValue) this.AttributeSlots()[11];
        }
        set
        {
          this.AttributeSlots()[11] = value;
        }
    }

    [SpecialName]
    public UIntValue LeftFooterFirst
    {
        get
        {
          return (UIntValue) this.AttributeSlots()[12];
        }
        set
        {
          this.AttributeSlots()[12] = value;
        }
    }

    [SpecialName]
    public UIntValue LeftFooterOdd
    {
        get
        {
          return (UIntValue) this.AttributeSlots()[10];
        }
        set
        {
          this.AttributeSlots()[10] = value;
        }
    }

    [SpecialName]
    public UIntValue LeftHeaderEven
    {
        get
        {
          return (UIntValue) this.AttributeSlots()[2];
        }
        set
        {
          this.AttributeSlots()[2] = value;
        }
    }

    [SpecialName]
    public UIntValue LeftHeaderFirst
    {
        get
        {
          return (UIntValue) this.AttributeSlots()[3];
        }
        set
        {
          this.AttributeSlots()[3] = value;
        }
    }

    [SpecialName]
    public UIntValue LeftHeaderOdd
    {
        get
        {
          return (UIntValue) this.AttributeSlots()[1];
        }
        set
        {
          this.AttributeSlots()[1] = value;
        }
    }

    [SpecialName]
    public override string XmlTagName()
    {
      return "drawingHF";
    }

    [SpecialName]
    internal override byte SchemaId()
    {
      return 22;
    }

    /// <summary>
    /// Right footer even: 1 + 9 + 6 + 1 = 17.
    /// </summary>
    [SpecialName]
    public UIntValue RightFooterEven
    {
        get
        {
          return (UIntValue) this.AttributeSlots()[17];
        }
        set
        {
          this.AttributeSlots()[17] = value;
        }
    }

    [SpecialName]
    public UIntValue RightFooterFirst
    {
        get
        {
          return (UIntValue) this.AttributeSlots()[18];
        }
        set
        {
          this.AttributeSlots()[18] = value;
        }
    }

    [SpecialName]
    public UIntValue RightFooterOdd
    {
        get
        {
          return (UIntValue) this.AttributeSlots()[16];
        }
        set
        {
          this.AttributeSlots()[16] = value;
        }
    }

    [SpecialName]
    public UIntValue RightHeaderEven
    {
        get
        {
          return (UIntValue) this.AttributeSlots()[8];
        }
        set
        {
          this.AttributeSlots()[8] = value;
        }
    }

    [SpecialName]
    public UIntValue RightHeaderFirst
    {
        get
        {
          return (UIntValue) this.AttributeSlots()[9];
        }
        set
        {
          this.AttributeSlots()[9] = value;
        }
    }

    /// <summary>
    /// Right header odd: 1 + 0 + 6 + 0 = 7.
    /// </summary>
    [SpecialName]
    public UIntValue RightHeaderOdd
    {
        get
        {
          return (UIntValue) this.AttributeSlots()[7];
        }
        set
        {
          this.AttributeSlots()[7] = value;
        }
    }
  }

  /// <summary>
  /// "dynamicFilter" element with five attributes and no children. It has an enum type, two doubles
  /// and two date-time values.
  /// </summary>
  internal class DynamicFilter2 : ContainerElement
  {
    /// <summary>
    /// Five zero namespace codes aligned with the names below.
    /// </summary>
    private static byte[] attributeKinds = new byte[5];
    private static string[] attributeNames = new string[5]
    {
      "type",
      "val",
      "maxVal",
      "valIso",
      "maxValIso"
    };

    /// <summary>
    /// type maps to EnumConverter&lt;DateRangeType&gt;, val and maxVal to DoubleValue2, and valIso
    /// and maxValIso to DateTimeValue. All are matched only in namespace 0.
    /// </summary>
    internal override ChildElement ResolveChild(byte namespaceId, string localName)
    {
      if (namespaceId == (byte) 0 && "type" == localName)
        return (ChildElement) new EnumConverter<DateRangeType>();
      if (namespaceId == (byte) 0 && "val" == localName)
        return (ChildElement) new DoubleValue2();
      if (namespaceId == (byte) 0 && "maxVal" == localName)
        return (ChildElement) new DoubleValue2();
      if (namespaceId == (byte) 0 && "valIso" == localName)
        return (ChildElement) new DateTimeValue();
      if (namespaceId == (byte) 0 && "maxValIso" == localName)
        return (ChildElement) new DateTimeValue();
      return base.ResolveChild(namespaceId, localName);
    }

    public override XmlNode CreateElement(bool deep)
    {
      return this.TypedClone<DynamicFilter2>(deep);
    }

    internal override bool IsValidFor(Options options)
    {
      return ((int) options & 3) > 0;
    }

    [SpecialName]
    internal override byte[] AttributeTypeCodes()
    {
      return DynamicFilter2.attributeKinds;
    }

    [SpecialName]
    internal override string[] ColorNames()
    {
      return DynamicFilter2.attributeNames;
    }

    [SpecialName]
    internal override int Id()
    {
      return 11470;
    }

    [SpecialName]
    public override string XmlTagName()
    {
      return "dynamicFilter";
    }

    /// <summary>
    /// maxVal is the third name, so it uses slot 2. val uses slot 1.
    /// </summary>
    [SpecialName]
    public DoubleValue2 MaxVal()
    {
      return (DoubleValue2) this.AttributeSlots()[2];
    }

    [SpecialName]
    public void MaxVal(DoubleValue2 value)
    {
      this.AttributeSlots()[2] = value;
    }

    /// <summary>
    /// maxValIso uses slot 4, the last position. valIso uses slot 3.
    /// </summary>
    [SpecialName]
    public DateTimeValue MaxValIso()
    {
      return (DateTimeValue) this.AttributeSlots()[4];
    }

    [SpecialName]
    public void MaxValIso(DateTimeValue value)
    {
      this.AttributeSlots()[4] = value;
    }

    [SpecialName]
    internal override byte SchemaId()
    {
      return 22;
    }

    /// <summary>
    /// type is the first name and sits at slot 0.
    /// </summary>
    [SpecialName]
    public EnumConverter<DateRangeType> Type()
    {
      return (EnumConverter<DateRangeType>) this.AttributeSlots()[0];
    }

    [SpecialName]
    public void Type(EnumConverter<DateRangeType> value)
    {
      this.AttributeSlots()[0] = value;
    }

    [SpecialName]
    public DoubleValue2 Val()
    {
      return (DoubleValue2) this.AttributeSlots()[1];
    }

    [SpecialName]
    public void Val(DoubleValue2 value)
    {
      this.AttributeSlots()[1] = value;
    }

    [SpecialName]
    public DateTimeValue ValIso()
    {
      return (DateTimeValue) this.AttributeSlots()[3];
    }

    [SpecialName]
    public void ValIso(DateTimeValue value)
    {
      this.AttributeSlots()[3] = value;
    }
  }

  /// <summary>
  /// "objectPr" element with twelve attributes and one optional "anchor" child. It declares both
  /// attribute arrays and child arrays, and its option check uses only the value 2 bit.
  /// </summary>
  [ChildTypeAttribute(typeof (AnchorElement), Options.c)]
  [DisplayAttribute(Options.c)]
  internal class ObjectProperties : CompositeSchemaElement
  {
    /// <summary>
    /// Eleven zero codes followed by 19 for the final id, matching the namespaces ResolveChild
    /// tests.
    /// </summary>
    private static byte[] attributeKinds = new byte[12]
    {
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 0,
      (byte) 19
    };
    /// <summary>
    /// Slot indexes follow this order. For example, altText at 9, dde at 10 and id at 11.
    /// </summary>
    private static string[] attributeNames = new string[12]
    {
      "locked",
      "defaultSize",
      "print",
      "disabled",
      "uiObject",
      "autoFill",
      "autoLine",
      "autoPict",
      "macro",
      "altText",
      "dde",
      "id"
    };
    private static readonly byte[] childKinds = new byte[1]
    {
      (byte) 22
    };
    private static readonly string[] childNames = new string[1]
    {
      "anchor"
    };

    public ObjectProperties()
    {
    }

    public ObjectProperties(IEnumerable<XmlNode> children)
      : base(children)
    {
    }

    public ObjectProperties(params XmlNode[] children)
      : base(children)
    {
    }

    public ObjectProperties(string xml)
      : base(xml)
    {
    }

    /// <summary>
    /// Nine of the names resolve to BoolValue. macro and altText resolve to StringValue, and id
    /// does so only in namespace 19. Unmatched pairs go to the base class.
    /// </summary>
    internal override ChildElement ResolveChild(byte namespaceId, string localName)
    {
      if (namespaceId == (byte) 0 && "locked" == localName)
        return (ChildElement) new BoolValue();
      if (namespaceId == (byte) 0 && "defaultSize" == localName)
        return (ChildElement) new BoolValue();
      if (namespaceId == (byte) 0 && "print" == localName)
        return (ChildElement) new BoolValue();
      if (namespaceId == (byte) 0 && "disabled" == localName)
        return (ChildElement) new BoolValue();
      if (namespaceId == (byte) 0 && "uiObject" == localName)
        return (ChildElement) new BoolValue();
      if (namespaceId == (byte) 0 && "autoFill" == localName)
        return (ChildElement) new BoolValue();
      if (namespaceId == (byte) 0 && "autoLine" == localName)
        return (ChildElement) new BoolValue();
      if (namespaceId == (byte) 0 && "autoPict" == localName)
        return (ChildElement) new BoolValue();
      if (namespaceId == (byte) 0 && "macro" == localName)
        return (ChildElement) new StringValue();
      if (namespaceId == (byte) 0 && "altText" == localName)
        return (ChildElement) new StringValue();
      if (namespaceId == (byte) 0 && "dde" == localName)
        return (ChildElement) new BoolValue();
      if (namespaceId == (byte) 19 && "id" == localName)
        return (ChildElement) new StringValue();
      return base.ResolveChild(namespaceId, localName);
    }

    public override XmlNode CreateElement(bool deep)
    {
      return this.TypedClone<ObjectProperties>(deep);
    }

    /// <summary>
    /// Only "anchor" in namespace 22 gives a child node; anything else returns null.
    /// </summary>
    internal override XmlNode CreateChild(byte namespaceId, string localName)
    {
      if (namespaceId == (byte) 22 && "anchor" == localName)
        return (XmlNode) new AnchorElement();
      return (XmlNode) null;
    }

    /// <summary>
    /// Passes for options 2 and 3 and fails for 1, since only the value 2 bit is tested.
    /// </summary>
    internal override bool IsValidFor(Options options)
    {
      return (2 & (int) options) > 0;
    }

    /// <summary>
    /// altText is the tenth name, index 9.
    /// </summary>
    [SpecialName]
    public StringValue AltText
    {
        get
        {
          return (StringValue) this.AttributeSlots()[9];
        }
        set
        {
          this.AttributeSlots()[9] = value;
        }
    }

    [SpecialName]
    internal override byte[] AttributeTypeCodes()
    {
      return ObjectProperties.attributeKinds;
    }

    [SpecialName]
    internal override string[] ColorNames()
    {
      return ObjectProperties.attributeNames;
    }

    [SpecialName]
    public BoolValue AutoFill
    {
        get
        {
          return (BoolValue) this.AttributeSlots()[5];
        }
        set
        {
          this.AttributeSlots()[5] = value;
        }
    }

    [SpecialName]
    public BoolValue AutoLine
    {
        get
        {
          return (BoolValue) this.AttributeSlots()[6];
        }
        set
        {
          this.AttributeSlots()[6] = value;
        }
    }

    [SpecialName]
    public BoolValue AutoPict
    {
        get
        {
          return (BoolValue) this.AttributeSlots()[7];
        }
        set
        {
          this.AttributeSlots()[7] = value;
        }
    }

    [SpecialName]
    public BoolValue Dde
    {
        get
        {
          return (BoolValue) this.AttributeSlots()[10];
        }
        set
        {
          this.AttributeSlots()[10] = value;
        }
    }

    [SpecialName]
    public BoolValue DefaultSize
    {
        get
        {
          return (BoolValue) this.AttributeSlots()[1];
        }
        set
        {
          this.AttributeSlots()[1] = value;
        }
    }

    [SpecialName]
    public BoolValue Disabled
    {
        get
        {
          return (BoolValue) this.AttributeSlots()[3];
        }
        set
        {
          this.AttributeSlots()[3] = value;
        }
    }

    /// <summary>
    /// The child arrays have one entry, so anchor is child slot 0.
    /// </summary>
    [SpecialName]
    internal override byte[] ChildTypeCodes()
    {
      return ObjectProperties.childKinds;
    }

    [SpecialName]
    internal override string[] ChildNameList()
    {
      return ObjectProperties.childNames;
    }

    [SpecialName]
    internal override int Code()
    {
      return 11369;
    }

    /// <summary>
    /// Declared new over an inherited Id member. It reads slot 11, the last attribute position,
    /// which is the one with namespace code 19.
    /// </summary>
    [SpecialName]
    public new StringValue Id
    {
        get
        {
          return (StringValue) this.AttributeSlots()[11];
        }
        set
        {
          this.AttributeSlots()[11] = value;
        }
    }

    [SpecialName]
    public override string XmlTagName()
    {
      return "objectPr";
    }

    [SpecialName]
    public BoolValue Locked
    {
        get
        {
          return (BoolValue) this.AttributeSlots()[0];
        }
        set
        {
          this.AttributeSlots()[0] = value;
        }
    }

    /// <summary>
    /// macro sits at slot 8, just before altText.
    /// </summary>
    [SpecialName]
    public StringValue Macro
    {
        get
        {
          return (StringValue) this.AttributeSlots()[8];
        }
        set
        {
          this.AttributeSlots()[8] = value;
        }
    }

    [SpecialName]
    internal override byte SchemaId()
    {
      return 22;
    }

    /// <summary>
    /// Passes child index 0, the single position in childNames.
    /// </summary>
    [SpecialName]
    public AnchorElement Anchor()
    {
      return this.a<AnchorElement>((byte) 0);
    }

    [SpecialName]
    public void Anchor(AnchorElement value)
    {
      this.a<AnchorElement>((byte) 0, value);
    }

    [SpecialName]
    internal override Quadrant2 ElementKind()
    {
      return Quadrant2.b;
    }

    /// <summary>
    /// print is the third name, slot 2.
    /// </summary>
    [SpecialName]
    public BoolValue Print
    {
        get
        {
          return (BoolValue) this.AttributeSlots()[2];
        }
        set
        {
          this.AttributeSlots()[2] = value;
        }
    }

    [SpecialName]
    public BoolValue UiObject
    {
        get
        {
          return (BoolValue) this.AttributeSlots()[4];
        }
        set
        {
          this.AttributeSlots()[4] = value;
        }
    }
  }

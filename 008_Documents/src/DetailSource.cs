/// <summary>
/// The stroke of a VML shape (v:stroke): colours, weight, dash, arrow heads and the like, each null
/// until set. The accessors carry the converters' names.
/// </summary>
internal class DetailSource
{
    /// <summary>
    /// All twenty-eight value fields start null, and each getter returns exactly what its paired
    /// setter last stored, so null means the value was never given rather than some default.
    /// </summary>
    private string field1;
    private string field2;
    private string field3;
    private string field4;
    /// <summary>
    /// The first arrow head's style, length and width sit here and in the next two fields; field24
    /// to field26 hold the same three types for the second arrow head, which is why Stage?,
    /// BorderStyle2? and LimitValue? each appear twice.
    /// </summary>
    private Stage? field5;
    private BorderStyle2? field6;
    private LimitValue? field7;
    private CellAlignment? field8;
    private Bits? field9;
    private bool? field10;
    private string field11;
    private string field12;
    private bool? field13;
    private Mode3e? field14;
    private string field15;
    private bool? field16;
    private Option? field17;
    private Shade2? field18;
    private string field19;
    private bool? field20;
    private string field21;
    private string field22;
    private string field23;
    private Stage? field24;
    private BorderStyle2? field25;
    private LimitValue? field26;
    private string field27;
    private string field28;

    public string GetText1()
    {
        return this.field1;
    }

    /// <summary>
    /// Setters have single-letter names and are overloaded on parameter type, so the argument's
    /// static type, not only the letter, decides which field changes: f(string) writes field1, but
    /// b(string) writes field11.
    /// </summary>
    public void f(string value)
    {
        this.field1 = value;
    }

    public string GetText2()
    {
        return this.field2;
    }

    public void c(string value)
    {
        this.field2 = value;
    }

    public string GetText3()
    {
        return this.field3;
    }

    public void i(string value)
    {
        this.field3 = value;
    }

    public string GetText4()
    {
        return this.field4;
    }

    public void m(string value)
    {
        this.field4 = value;
    }

    public Stage? GetFirstArrowHead()
    {
        return this.field5;
    }

    /// <summary>
    /// b and a are both overloaded for Stage?, BorderStyle2? and LimitValue?; b writes the first
    /// arrow head's fields and a writes the second's, so choosing the wrong letter sets the other
    /// end of the line.
    /// </summary>
    public void b(Stage? value)
    {
        this.field5 = value;
    }

    public BorderStyle2? GetFirstArrowLength()
    {
        return this.field6;
    }

    public void b(BorderStyle2? value)
    {
        this.field6 = value;
    }

    public LimitValue? GetFirstArrowWidth()
    {
        return this.field7;
    }

    public void b(LimitValue? value)
    {
        this.field7 = value;
    }

    public CellAlignment? GetEndCap()
    {
        return this.field8;
    }

    public void a(CellAlignment? value)
    {
        this.field8 = value;
    }

    public Bits? GetFillType()
    {
        return this.field9;
    }

    public void a(Bits? value)
    {
        this.field9 = value;
    }

    public bool? GetFlag1()
    {
        return this.field10;
    }

    /// <summary>
    /// There are four bool? setters, d, a, c and b, and they write field10, field13, field16 and
    /// field20 in that order, which GetFlag1 to GetFlag4 read back.
    /// </summary>
    public void d(bool? value)
    {
        this.field10 = value;
    }

    public string GetText5()
    {
        return this.field11;
    }

    /// <summary>
    /// A bare null passed to b, or to a, does not compile, because several overloads accept null;
    /// the caller must cast, for example b((string)null), to clear field11.
    /// </summary>
    public void b(string value)
    {
        this.field11 = value;
    }

    public string GetText6()
    {
        return this.field12;
    }

    public void h(string value)
    {
        this.field12 = value;
    }

    public bool? GetFlag2()
    {
        return this.field13;
    }

    public void a(bool? value)
    {
        this.field13 = value;
    }

    public Mode3e? GetImageAspect()
    {
        return this.field14;
    }

    public void a(Mode3e? value)
    {
        this.field14 = value;
    }

    public string GetText7()
    {
        return this.field15;
    }

    public void e(string value)
    {
        this.field15 = value;
    }

    public bool? GetFlag3()
    {
        return this.field16;
    }

    public void c(bool? value)
    {
        this.field16 = value;
    }

    public Option? GetJoinStyle()
    {
        return this.field17;
    }

    public void a(Option? value)
    {
        this.field17 = value;
    }

    public Shade2? GetLineStyle()
    {
        return this.field18;
    }

    public void a(Shade2? value)
    {
        this.field18 = value;
    }

    public string GetText8()
    {
        return this.field19;
    }

    public void d(string value)
    {
        this.field19 = value;
    }

    public bool? GetFlag4()
    {
        return this.field20;
    }

    public void b(bool? value)
    {
        this.field20 = value;
    }

    public string GetText9()
    {
        return this.field21;
    }

    public void k(string value)
    {
        this.field21 = value;
    }

    public string GetText10()
    {
        return this.field22;
    }

    public void g(string value)
    {
        this.field22 = value;
    }

    public string GetText11()
    {
        return this.field23;
    }

    public void j(string value)
    {
        this.field23 = value;
    }

    public Stage? GetSecondArrowHead()
    {
        return this.field24;
    }

    public void a(Stage? value)
    {
        this.field24 = value;
    }

    public BorderStyle2? GetSecondArrowLength()
    {
        return this.field25;
    }

    public void a(BorderStyle2? value)
    {
        this.field25 = value;
    }

    public LimitValue? GetSecondArrowWidth()
    {
        return this.field26;
    }

    public void a(LimitValue? value)
    {
        this.field26 = value;
    }

    public string GetText12()
    {
        return this.field27;
    }

    /// <summary>
    /// a(string) writes field27, which GetText12 returns; a is the most overloaded name in the
    /// class, so the argument's type alone picks which of its many fields is written.
    /// </summary>
    public void a(string value)
    {
        this.field27 = value;
    }

    public string GetText13()
    {
        return this.field28;
    }

    public void l(string value)
    {
        this.field28 = value;
    }

    // The stroke's sub-strokes (o:bottom, o:column, o:left, o:right, o:top).
    private BottomBorder3 bottomStroke;

    private ExtendedOptions columnStroke;

    private RecordExtension leftStroke;

    private AuditRecord rightStroke;

    private DefaultHandler2 topStroke;

    /// <summary>
    /// For each sub-stroke the getter takes no argument and the setter takes one: b() reads
    /// bottomStroke while a(BottomBorder3) writes it, and every sub-stroke stays null until
    /// assigned.
    /// </summary>
    public BottomBorder3 b()
    {
        return this.bottomStroke;
    }

    public void a(BottomBorder3 value)
    {
        this.bottomStroke = value;
    }

    public ExtendedOptions t()
    {
        return this.columnStroke;
    }

    public void a(ExtendedOptions value)
    {
        this.columnStroke = value;
    }

    public RecordExtension v()
    {
        return this.leftStroke;
    }

    public void a(RecordExtension value)
    {
        this.leftStroke = value;
    }

    /// <summary>
    /// m() reads rightStroke, but m(string) writes field4; the two share only a name and are told
    /// apart by their parameter lists.
    /// </summary>
    public AuditRecord m()
    {
        return this.rightStroke;
    }

    public void a(AuditRecord value)
    {
        this.rightStroke = value;
    }

    public DefaultHandler2 o()
    {
        return this.topStroke;
    }

    public void a(DefaultHandler2 value)
    {
        this.topStroke = value;
    }
}

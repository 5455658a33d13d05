using System;
using Valrozo.Documents.Spreadsheets;

using AnchorLockInfo = StyleSource;
using BorderBottomInfo = TextStyleValues;
using BorderLeftInfo = BoxStyleValues;
using BorderRightInfo = FrameStyleValues;
using BorderTopInfo = FontStyleValues;
using WrapInfo = FullStyleValues;

/// <summary>
/// A VML shape (v:shape): the attributes it shares with a shape type, three of its own, and its
/// child parts (fill, stroke, text box, client data...), each null until set. The accessors carry
/// the shape converter's letters.
/// </summary>
internal class Shape2 : ContextBase
{
    private string fab;
    private string faa;
    private string fz;
    private FilterState partR;
    private DocumentSettings partI;
    private ProfileOptions partJ;
    private CellSet partW;
    private DisplayOptions partV;
    private BorderRightInfo partB;
    private TextHolder partG;
    private RequestContext partP;
    private TagList partY;
    private RowList partU;
    private ContactRecord partC;
    private DetailSource partF;
    private Discount partX;
    private Billing partN;
    private AnchorLockInfo partL;
    private SessionOptions partK;
    private ConnectionInfo partS;
    private FlagSet partE;
    private NameHolder partO;
    private BorderLeftInfo partA;
    private WrapInfo partM;
    private ItemRecord2 partT;
    private BorderTopInfo partH;
    private BorderBottomInfo partD;
    private SpreadsheetCellStyle partQ;

    /// <summary>The equation XML (equationxml).</summary>
    public string ab()
    {
        return this.fab;
    }

    public void b(string value)
    {
        this.fab = value;
    }

    /// <summary>The shape type reference (type, "#" and the id of a shape type).</summary>
    public string aa()
    {
        return this.faa;
    }

    public new void a(string value)
    {
        this.faa = value;
    }

    /// <summary>The base64 graphics data (o:gfxdata).</summary>
    public string z()
    {
        return this.fz;
    }

    public void c(string value)
    {
        this.fz = value;
    }

    public FilterState r()
    {
        return this.partR;
    }

    public void a(FilterState value)
    {
        this.partR = value;
    }

    public DocumentSettings i()
    {
        return this.partI;
    }

    public void a(DocumentSettings value)
    {
        this.partI = value;
    }

    public ProfileOptions j()
    {
        return this.partJ;
    }

    public void a(ProfileOptions value)
    {
        this.partJ = value;
    }

    public CellSet w()
    {
        return this.partW;
    }

    public void a(CellSet value)
    {
        this.partW = value;
    }

    public DisplayOptions v()
    {
        return this.partV;
    }

    public void a(DisplayOptions value)
    {
        this.partV = value;
    }

    public BorderRightInfo b()
    {
        return this.partB;
    }

    public void a(BorderRightInfo value)
    {
        this.partB = value;
    }

    public TextHolder g()
    {
        return this.partG;
    }

    public void a(TextHolder value)
    {
        this.partG = value;
    }

    public RequestContext p()
    {
        return this.partP;
    }

    public void a(RequestContext value)
    {
        this.partP = value;
    }

    public TagList y()
    {
        return this.partY;
    }

    public void a(TagList value)
    {
        this.partY = value;
    }

    public RowList u()
    {
        return this.partU;
    }

    public void a(RowList value)
    {
        this.partU = value;
    }

    public ContactRecord c()
    {
        return this.partC;
    }

    public void a(ContactRecord value)
    {
        this.partC = value;
    }

    public DetailSource f()
    {
        return this.partF;
    }

    public void a(DetailSource value)
    {
        this.partF = value;
    }

    public Discount x()
    {
        return this.partX;
    }

    public void a(Discount value)
    {
        this.partX = value;
    }

    public Billing n()
    {
        return this.partN;
    }

    public void a(Billing value)
    {
        this.partN = value;
    }

    public AnchorLockInfo l()
    {
        return this.partL;
    }

    public void a(AnchorLockInfo value)
    {
        this.partL = value;
    }

    public SessionOptions k()
    {
        return this.partK;
    }

    public void a(SessionOptions value)
    {
        this.partK = value;
    }

    public ConnectionInfo s()
    {
        return this.partS;
    }

    public void a(ConnectionInfo value)
    {
        this.partS = value;
    }

    public FlagSet e()
    {
        return this.partE;
    }

    public void a(FlagSet value)
    {
        this.partE = value;
    }

    public NameHolder o()
    {
        return this.partO;
    }

    public void a(NameHolder value)
    {
        this.partO = value;
    }

    public BorderLeftInfo a()
    {
        return this.partA;
    }

    public void a(BorderLeftInfo value)
    {
        this.partA = value;
    }

    public WrapInfo m()
    {
        return this.partM;
    }

    public void a(WrapInfo value)
    {
        this.partM = value;
    }

    public new ItemRecord2 t()
    {
        return this.partT;
    }

    public void a(ItemRecord2 value)
    {
        this.partT = value;
    }

    public BorderTopInfo h()
    {
        return this.partH;
    }

    public void a(BorderTopInfo value)
    {
        this.partH = value;
    }

    public BorderBottomInfo d()
    {
        return this.partD;
    }

    public void a(BorderBottomInfo value)
    {
        this.partD = value;
    }

    public SpreadsheetCellStyle q()
    {
        return this.partQ;
    }

    public void a(SpreadsheetCellStyle value)
    {
        this.partQ = value;
    }
}

/// <summary>
/// The attributes that a VML shape and a shape type share (the model side of v:shapetype and
/// v:shape): each is null until set. The shape converters reach them under their letters, the copy
/// of the property copier under numbered names; the two sets are kept apart as the converters keep
/// them.
/// </summary>
internal abstract class ContextBase
{
    private string fas;
    private bool? fbp;
    private bool? fba;
    private string fbo;
    private Step? fah;
    private string fa5;
    private string fbd;
    private string fbb;
    private string fal;
    private bool? faw;
    private bool? fbh;
    private string faz;
    private bool? fam;
    private bool? fap;
    private FourStepKind? fbn;
    private string fbc;
    private string fau;
    private long? fa4;
    private long? fav;
    private long? fa1;
    private bool? fbm;
    private string fbg;
    private string fai;
    private bool? fa8;
    private bool? faf;
    private bool? fat;
    private Mode3d? fbj;
    private bool? fa0;
    private float? fa3;
    private bool? far;
    private string fac;
    private string fa7;
    private ToggleState3? fbs;
    private bool? faq;
    private string ft;
    private Step? fad;
    private bool? fak;
    private bool? fan;
    private bool? fay;
    private int? faj;
    private string fa2;
    private bool? fbf;
    private bool? fax;
    private Step? fbi;
    private long? fa6;
    private string fbl;
    private bool? fao;
    private string fae;
    private SimpleValueWrapper fbq;
    private string fbr;
    private string fbe;
    private bool? fa9;
    private bool? fag;
    private string fbk;
    private string _text1;
    private bool? _flag1;
    private bool? _flag2;
    private string _text2;
    private string _text3;
    private string _text4;
    private string _text5;
    private string _text6;
    private bool? _flag3;
    private bool? _flag4;
    private string _text7;
    private bool? _flag5;
    private bool? _flag6;
    private string _text8;
    private string _text9;
    private long? _number1;
    private long? _number2;
    private long? _number3;
    private bool? _flag7;
    private string _text10;
    private string _text11;
    private bool? _flag8;
    private bool? _flag9;
    private bool? _flag10;
    private bool? _flag11;
    private float? _ratio;
    private bool? _flag12;
    private string _text12;
    private string _text13;
    private ToggleState3? _sizingMode;
    private bool? _flag13;
    private string _label;
    private Step? _colorMode2;
    private bool? _flag14;
    private bool? _flag15;
    private bool? _flag16;
    private int? _integer;
    private string _text14;
    private bool? _flag17;
    private bool? _flag18;
    private Step? _colorMode3;
    private long? _number4;
    private string _text15;
    private bool? _flag19;
    private string _text16;
    private string _text17;
    private string _text18;
    private bool? _flag20;
    private bool? _flag21;
    private string _text19;

    public string @as()
    {
        return this.fas;
    }

    public void h(string value)
    {
        this.fas = value;
    }

    public bool? bp()
    {
        return this.fbp;
    }

    public void i(bool? value)
    {
        this.fbp = value;
    }

    public bool? ba()
    {
        return this.fba;
    }

    public void j(bool? value)
    {
        this.fba = value;
    }

    public string bo()
    {
        return this.fbo;
    }

    public void s(string value)
    {
        this.fbo = value;
    }

    public Step? ah()
    {
        return this.fah;
    }

    public void a(Step? value)
    {
        this.fah = value;
    }

    public string a5()
    {
        return this.fa5;
    }

    public void p(string value)
    {
        this.fa5 = value;
    }

    public string bd()
    {
        return this.fbd;
    }

    public void d(string value)
    {
        this.fbd = value;
    }

    public string bb()
    {
        return this.fbb;
    }

    public void j(string value)
    {
        this.fbb = value;
    }

    public string al()
    {
        return this.fal;
    }

    public void f(string value)
    {
        this.fal = value;
    }

    public bool? aw()
    {
        return this.faw;
    }

    public void r(bool? value)
    {
        this.faw = value;
    }

    public bool? bh()
    {
        return this.fbh;
    }

    public void f(bool? value)
    {
        this.fbh = value;
    }

    public string az()
    {
        return this.faz;
    }

    public void v(string value)
    {
        this.faz = value;
    }

    public bool? am()
    {
        return this.fam;
    }

    public void h(bool? value)
    {
        this.fam = value;
    }

    public bool? ap()
    {
        return this.fap;
    }

    public void g(bool? value)
    {
        this.fap = value;
    }

    public FourStepKind? bn()
    {
        return this.fbn;
    }

    public void a(FourStepKind? value)
    {
        this.fbn = value;
    }

    public string bc()
    {
        return this.fbc;
    }

    public void e(string value)
    {
        this.fbc = value;
    }

    public string au()
    {
        return this.fau;
    }

    public void t(string value)
    {
        this.fau = value;
    }

    public long? a4()
    {
        return this.fa4;
    }

    public void d(long? value)
    {
        this.fa4 = value;
    }

    public long? av()
    {
        return this.fav;
    }

    public void b(long? value)
    {
        this.fav = value;
    }

    public long? a1()
    {
        return this.fa1;
    }

    public void c(long? value)
    {
        this.fa1 = value;
    }

    public bool? bm()
    {
        return this.fbm;
    }

    public void a(bool? value)
    {
        this.fbm = value;
    }

    public string bg()
    {
        return this.fbg;
    }

    public void m(string value)
    {
        this.fbg = value;
    }

    public string ai()
    {
        return this.fai;
    }

    public void r(string value)
    {
        this.fai = value;
    }

    public bool? a8()
    {
        return this.fa8;
    }

    public void d(bool? value)
    {
        this.fa8 = value;
    }

    public bool? af()
    {
        return this.faf;
    }

    public void l(bool? value)
    {
        this.faf = value;
    }

    public bool? at()
    {
        return this.fat;
    }

    public void n(bool? value)
    {
        this.fat = value;
    }

    public Mode3d? bj()
    {
        return this.fbj;
    }

    public void a(Mode3d? value)
    {
        this.fbj = value;
    }

    public bool? a0()
    {
        return this.fa0;
    }

    public void c(bool? value)
    {
        this.fa0 = value;
    }

    public float? a3()
    {
        return this.fa3;
    }

    public void a(float? value)
    {
        this.fa3 = value;
    }

    public bool? ar()
    {
        return this.far;
    }

    public void e(bool? value)
    {
        this.far = value;
    }

    public string ac()
    {
        return this.fac;
    }

    public void u(string value)
    {
        this.fac = value;
    }

    public string a7()
    {
        return this.fa7;
    }

    public void n(string value)
    {
        this.fa7 = value;
    }

    public ToggleState3? bs()
    {
        return this.fbs;
    }

    public void a(ToggleState3? value)
    {
        this.fbs = value;
    }

    public bool? aq()
    {
        return this.faq;
    }

    public void q(bool? value)
    {
        this.faq = value;
    }

    public string t()
    {
        return this.ft;
    }

    public void a(string value)
    {
        this.ft = value;
    }

    public Step? ad()
    {
        return this.fad;
    }

    public void c(Step? value)
    {
        this.fad = value;
    }

    public bool? ak()
    {
        return this.fak;
    }

    public void s(bool? value)
    {
        this.fak = value;
    }

    public bool? an()
    {
        return this.fan;
    }

    public void m(bool? value)
    {
        this.fan = value;
    }

    public bool? ay()
    {
        return this.fay;
    }

    public void t(bool? value)
    {
        this.fay = value;
    }

    public int? aj()
    {
        return this.faj;
    }

    public void a(int? value)
    {
        this.faj = value;
    }

    public string a2()
    {
        return this.fa2;
    }

    public void l(string value)
    {
        this.fa2 = value;
    }

    public bool? bf()
    {
        return this.fbf;
    }

    public void o(bool? value)
    {
        this.fbf = value;
    }

    public bool? ax()
    {
        return this.fax;
    }

    public void p(bool? value)
    {
        this.fax = value;
    }

    public Step? bi()
    {
        return this.fbi;
    }

    public void b(Step? value)
    {
        this.fbi = value;
    }

    public long? a6()
    {
        return this.fa6;
    }

    public void a(long? value)
    {
        this.fa6 = value;
    }

    public string bl()
    {
        return this.fbl;
    }

    public void o(string value)
    {
        this.fbl = value;
    }

    public bool? ao()
    {
        return this.fao;
    }

    public void k(bool? value)
    {
        this.fao = value;
    }

    public string ae()
    {
        return this.fae;
    }

    public void g(string value)
    {
        this.fae = value;
    }

    public SimpleValueWrapper bq()
    {
        return this.fbq;
    }

    public void a(SimpleValueWrapper value)
    {
        this.fbq = value;
    }

    public string br()
    {
        return this.fbr;
    }

    public void i(string value)
    {
        this.fbr = value;
    }

    public string be()
    {
        return this.fbe;
    }

    public void q(string value)
    {
        this.fbe = value;
    }

    public bool? a9()
    {
        return this.fa9;
    }

    public void u(bool? value)
    {
        this.fa9 = value;
    }

    public bool? ag()
    {
        return this.fag;
    }

    public void b(bool? value)
    {
        this.fag = value;
    }

    public string bk()
    {
        return this.fbk;
    }

    public void k(string value)
    {
        this.fbk = value;
    }

    public string GetText1()
    {
        return this._text1;
    }

    public void SetText1(string value)
    {
        this._text1 = value;
    }

    public bool? GetFlag1()
    {
        return this._flag1;
    }

    public void SetFlag1(bool? value)
    {
        this._flag1 = value;
    }

    public bool? GetFlag2()
    {
        return this._flag2;
    }

    public void SetFlag2(bool? value)
    {
        this._flag2 = value;
    }

    public string GetText2()
    {
        return this._text2;
    }

    public void SetText2(string value)
    {
        this._text2 = value;
    }

    public string GetText3()
    {
        return this._text3;
    }

    public void SetText3(string value)
    {
        this._text3 = value;
    }

    public string GetText4()
    {
        return this._text4;
    }

    public void SetText4(string value)
    {
        this._text4 = value;
    }

    public string GetText5()
    {
        return this._text5;
    }

    public void SetText5(string value)
    {
        this._text5 = value;
    }

    public string GetText6()
    {
        return this._text6;
    }

    public void SetText6(string value)
    {
        this._text6 = value;
    }

    public bool? GetFlag3()
    {
        return this._flag3;
    }

    public void SetFlag3(bool? value)
    {
        this._flag3 = value;
    }

    public bool? GetFlag4()
    {
        return this._flag4;
    }

    public void SetFlag4(bool? value)
    {
        this._flag4 = value;
    }

    public string GetText7()
    {
        return this._text7;
    }

    public void SetText7(string value)
    {
        this._text7 = value;
    }

    public bool? GetFlag5()
    {
        return this._flag5;
    }

    public void SetFlag5(bool? value)
    {
        this._flag5 = value;
    }

    public bool? GetFlag6()
    {
        return this._flag6;
    }

    public void SetFlag6(bool? value)
    {
        this._flag6 = value;
    }

    public string GetText8()
    {
        return this._text8;
    }

    public void SetText8(string value)
    {
        this._text8 = value;
    }

    public string GetText9()
    {
        return this._text9;
    }

    public void SetText9(string value)
    {
        this._text9 = value;
    }

    public long? GetNumber1()
    {
        return this._number1;
    }

    public void SetNumber1(long? value)
    {
        this._number1 = value;
    }

    public long? GetNumber2()
    {
        return this._number2;
    }

    public void SetNumber2(long? value)
    {
        this._number2 = value;
    }

    public long? GetNumber3()
    {
        return this._number3;
    }

    public void SetNumber3(long? value)
    {
        this._number3 = value;
    }

    public bool? GetFlag7()
    {
        return this._flag7;
    }

    public void SetFlag7(bool? value)
    {
        this._flag7 = value;
    }

    public string GetText10()
    {
        return this._text10;
    }

    public void SetText10(string value)
    {
        this._text10 = value;
    }

    public string GetText11()
    {
        return this._text11;
    }

    public void SetText11(string value)
    {
        this._text11 = value;
    }

    public bool? GetFlag8()
    {
        return this._flag8;
    }

    public void SetFlag8(bool? value)
    {
        this._flag8 = value;
    }

    public bool? GetFlag9()
    {
        return this._flag9;
    }

    public void SetFlag9(bool? value)
    {
        this._flag9 = value;
    }

    public bool? GetFlag10()
    {
        return this._flag10;
    }

    public void SetFlag10(bool? value)
    {
        this._flag10 = value;
    }

    public bool? GetFlag11()
    {
        return this._flag11;
    }

    public void SetFlag11(bool? value)
    {
        this._flag11 = value;
    }

    public float? GetRatio()
    {
        return this._ratio;
    }

    public void SetRatio(float? value)
    {
        this._ratio = value;
    }

    public bool? GetFlag12()
    {
        return this._flag12;
    }

    public void SetFlag12(bool? value)
    {
        this._flag12 = value;
    }

    public string GetText12()
    {
        return this._text12;
    }

    public void SetText12(string value)
    {
        this._text12 = value;
    }

    public string GetText13()
    {
        return this._text13;
    }

    public void SetText13(string value)
    {
        this._text13 = value;
    }

    public ToggleState3? GetSizingMode()
    {
        return this._sizingMode;
    }

    public void SetSizingMode(ToggleState3? value)
    {
        this._sizingMode = value;
    }

    public bool? GetFlag13()
    {
        return this._flag13;
    }

    public void SetFlag13(bool? value)
    {
        this._flag13 = value;
    }

    public string GetLabel()
    {
        return this._label;
    }

    public void SetLabel(string value)
    {
        this._label = value;
    }

    public Step? GetColorMode2()
    {
        return this._colorMode2;
    }

    public void SetColorMode2(Step? value)
    {
        this._colorMode2 = value;
    }

    public bool? GetFlag14()
    {
        return this._flag14;
    }

    public void SetFlag14(bool? value)
    {
        this._flag14 = value;
    }

    public bool? GetFlag15()
    {
        return this._flag15;
    }

    public void SetFlag15(bool? value)
    {
        this._flag15 = value;
    }

    public bool? GetFlag16()
    {
        return this._flag16;
    }

    public void SetFlag16(bool? value)
    {
        this._flag16 = value;
    }

    public int? GetInteger()
    {
        return this._integer;
    }

    public void SetInteger(int? value)
    {
        this._integer = value;
    }

    public string GetText14()
    {
        return this._text14;
    }

    public void SetText14(string value)
    {
        this._text14 = value;
    }

    public bool? GetFlag17()
    {
        return this._flag17;
    }

    public void SetFlag17(bool? value)
    {
        this._flag17 = value;
    }

    public bool? GetFlag18()
    {
        return this._flag18;
    }

    public void SetFlag18(bool? value)
    {
        this._flag18 = value;
    }

    public Step? GetColorMode3()
    {
        return this._colorMode3;
    }

    public void SetColorMode3(Step? value)
    {
        this._colorMode3 = value;
    }

    public long? GetNumber4()
    {
        return this._number4;
    }

    public void SetNumber4(long? value)
    {
        this._number4 = value;
    }

    public string GetText15()
    {
        return this._text15;
    }

    public void SetText15(string value)
    {
        this._text15 = value;
    }

    public bool? GetFlag19()
    {
        return this._flag19;
    }

    public void SetFlag19(bool? value)
    {
        this._flag19 = value;
    }

    public string GetText16()
    {
        return this._text16;
    }

    public void SetText16(string value)
    {
        this._text16 = value;
    }

    public string GetText17()
    {
        return this._text17;
    }

    public void SetText17(string value)
    {
        this._text17 = value;
    }

    public string GetText18()
    {
        return this._text18;
    }

    public void SetText18(string value)
    {
        this._text18 = value;
    }

    public bool? GetFlag20()
    {
        return this._flag20;
    }

    public void SetFlag20(bool? value)
    {
        this._flag20 = value;
    }

    public bool? GetFlag21()
    {
        return this._flag21;
    }

    public void SetFlag21(bool? value)
    {
        this._flag21 = value;
    }

    public string GetText19()
    {
        return this._text19;
    }

    public void SetText19(string value)
    {
        this._text19 = value;
    }
}

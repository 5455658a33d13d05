/// <summary>
/// An image of a legacy drawing (v:image): its attributes, each null until set. The accessors
/// carry the copier's letters.
/// </summary>
internal class SourceRecord3
{
    /// <summary>
    /// Every field starts as null and stays null until its setter runs. A reader can therefore tell
    /// an attribute that was never set from one set to an empty string, false or zero. No setter
    /// checks or converts the value it is given.
    /// </summary>
    private string _id;
    private string _style;
    private string _href;
    private string _target;
    private string _class;
    private string _title;
    private string _alt;
    private string _coordsize;
    private string _wrapcoords;
    private bool? _print;
    private string _spid;
    private bool? _oned;
    private long? _regroupid;
    private bool? _doubleclicknotify;
    private bool? _button;
    private bool? _userhidden;
    private bool? _bullet;
    private bool? _hr;
    private bool? _hrstd;
    private bool? _hrnoshade;
    private float? _hrpct;
    /// <summary>
    /// Mode3d, ToggleState3, FourStepKind and Step are held as nullable enums, so a missing
    /// attribute stays null instead of reading as the enum's zero member.
    /// </summary>
    private Mode3d? _hralign;
    private bool? _allowincell;
    private bool? _allowoverlap;
    private bool? _userdrawn;
    private string _bordertopcolor;
    private string _borderleftcolor;
    private string _borderbottomcolor;
    private string _borderrightcolor;
    private long? _dgmlayout;
    private long? _dgmnodekind;
    private long? _dgmlayoutmru;
    private ToggleState3? _insetmode;
    private bool? _filled;
    private string _fillcolor;
    private bool? _stroked;
    private string _strokecolor;
    private string _strokeweight;
    private bool? _insetpen;
    private int? _spt;
    private FourStepKind? _connectortype;
    /// <summary>
    /// bwmode, bwpure and bwnormal share the Step type. They are written by a(Step?), b(Step?) and
    /// c(Step?) and read by h(), i() and b(). So b() returns bwnormal while b(Step?) writes bwpure.
    /// </summary>
    private Step? _bwmode;
    private Step? _bwpure;
    private Step? _bwnormal;
    private bool? _forcedash;
    private bool? _oleicon;
    private bool? _ole;
    private bool? _preferrelative;
    private bool? _cliptowrap;
    private bool? _clip;
    private string _src;
    /// <summary>
    /// The crop values, blacklevel and gamma are kept as the raw attribute text; nothing in this
    /// class parses them or checks their range.
    /// </summary>
    private string _cropleft;
    private string _croptop;
    private string _cropright;
    private string _cropbottom;
    private string _blacklevel;
    private string _gamma;
    private bool? _grayscale;
    private bool? _bilevel;
    private string _gfxdata;

    /// <summary>id.</summary>
    public string at()
    {
        return this._id;
    }

    /// <summary>
    /// No getter shares its setter's letter. id is read by at() but written by p(string), and
    /// p(bool?) writes hr. Find a field's setter by the field it assigns, not by the letter of its
    /// getter.
    /// </summary>
    public void p(string value)
    {
        this._id = value;
    }

    /// <summary>style.</summary>
    public string a4()
    {
        return this._style;
    }

    /// <summary>
    /// Letters such as p, q and r are overloaded for both string and bool?, so a bare null argument
    /// fits both and does not compile. Cast it: q((string)null) clears style, while q((bool?)null)
    /// clears preferrelative.
    /// </summary>
    public void q(string value)
    {
        this._style = value;
    }

    /// <summary>href.</summary>
    public string a()
    {
        return this._href;
    }

    /// <summary>
    /// w(string) writes href, but the parameterless w() reads blacklevel and w(bool?) writes
    /// userdrawn; only the argument's type decides which field changes.
    /// </summary>
    public void w(string value)
    {
        this._href = value;
    }

    /// <summary>target.</summary>
    public string ac()
    {
        return this._target;
    }

    /// <summary>
    /// j(string) writes target and j(bool?) writes allowoverlap, while j() returns fillcolor.
    /// </summary>
    public void j(string value)
    {
        this._target = value;
    }

    /// <summary>class.</summary>
    public string ad()
    {
        return this._class;
    }

    /// <summary>
    /// r is used three ways: r(string) sets class, r(bool?) sets print, and r() returns insetpen.
    /// </summary>
    public void r(string value)
    {
        this._class = value;
    }

    /// <summary>title.</summary>
    public string ar()
    {
        return this._title;
    }

    /// <summary>
    /// The a overloads form the largest group. Besides title they write regroupid (long?),
    /// doubleclicknotify (bool?), hrpct (float?), hralign, insetmode, spt (int?), connectortype and
    /// bwmode, each chosen only by the argument type. The parameterless a() reads href.
    /// </summary>
    public void a(string value)
    {
        this._title = value;
    }

    /// <summary>alt.</summary>
    public string a2()
    {
        return this._alt;
    }

    public void c(string value)
    {
        this._alt = value;
    }

    /// <summary>coordsize.</summary>
    public string c()
    {
        return this._coordsize;
    }

    /// <summary>
    /// v(string) writes coordsize, v(bool?) writes oned, and v() returns hr.
    /// </summary>
    public void v(string value)
    {
        this._coordsize = value;
    }

    /// <summary>wrapcoords.</summary>
    public string ay()
    {
        return this._wrapcoords;
    }

    /// <summary>
    /// d(string) writes wrapcoords, d(long?) writes dgmlayout and d(bool?) writes grayscale, while
    /// d() reads regroupid. So rec.d(rec.d()) copies regroupid into dgmlayout rather than back into
    /// itself.
    /// </summary>
    public void d(string value)
    {
        this._wrapcoords = value;
    }

    /// <summary>print.</summary>
    public bool? aa()
    {
        return this._print;
    }

    public void r(bool? value)
    {
        this._print = value;
    }

    /// <summary>spid.</summary>
    public string ag()
    {
        return this._spid;
    }

    public void k(string value)
    {
        this._spid = value;
    }

    /// <summary>oned.</summary>
    public bool? ab()
    {
        return this._oned;
    }

    public void v(bool? value)
    {
        this._oned = value;
    }

    /// <summary>regroupid.</summary>
    public long? d()
    {
        return this._regroupid;
    }

    public void a(long? value)
    {
        this._regroupid = value;
    }

    /// <summary>doubleclicknotify.</summary>
    public bool? a0()
    {
        return this._doubleclicknotify;
    }

    public void a(bool? value)
    {
        this._doubleclicknotify = value;
    }

    /// <summary>button.</summary>
    public bool? au()
    {
        return this._button;
    }

    public void f(bool? value)
    {
        this._button = value;
    }

    /// <summary>userhidden.</summary>
    public bool? a5()
    {
        return this._userhidden;
    }

    public void n(bool? value)
    {
        this._userhidden = value;
    }

    /// <summary>bullet.</summary>
    public bool? z()
    {
        return this._bullet;
    }

    public void t(bool? value)
    {
        this._bullet = value;
    }

    /// <summary>hr.</summary>
    public bool? v()
    {
        return this._hr;
    }

    /// <summary>
    /// hr is written here and read by v(). The related hrstd, hrnoshade and hrpct are set through
    /// e, c and a, and the four are independent fields with no check between them.
    /// </summary>
    public void p(bool? value)
    {
        this._hr = value;
    }

    /// <summary>hrstd.</summary>
    public bool? s()
    {
        return this._hrstd;
    }

    /// <summary>hrnoshade.</summary>
    public bool? ae()
    {
        return this._hrnoshade;
    }

    public void c(bool? value)
    {
        this._hrnoshade = value;
    }

    /// <summary>hrpct.</summary>
    public float? ah()
    {
        return this._hrpct;
    }

    /// <summary>
    /// a(0.5f) lands here. a(5) instead resolves to a(int?) and sets spt, and a(5L) resolves to
    /// a(long?) and sets regroupid, because int? and long? are better conversion targets for those
    /// literals than float?.
    /// </summary>
    public void a(float? value)
    {
        this._hrpct = value;
    }

    /// <summary>hralign.</summary>
    public Mode3d? u()
    {
        return this._hralign;
    }

    public void a(Mode3d? value)
    {
        this._hralign = value;
    }

    /// <summary>allowincell.</summary>
    public bool? a6()
    {
        return this._allowincell;
    }

    public void i(bool? value)
    {
        this._allowincell = value;
    }

    /// <summary>allowoverlap.</summary>
    public bool? ao()
    {
        return this._allowoverlap;
    }

    public void j(bool? value)
    {
        this._allowoverlap = value;
    }

    /// <summary>userdrawn.</summary>
    public bool? an()
    {
        return this._userdrawn;
    }

    public void w(bool? value)
    {
        this._userdrawn = value;
    }

    /// <summary>bordertopcolor.</summary>
    public string n()
    {
        return this._bordertopcolor;
    }

    public void g(string value)
    {
        this._bordertopcolor = value;
    }

    /// <summary>borderleftcolor.</summary>
    public string t()
    {
        return this._borderleftcolor;
    }

    public void b(string value)
    {
        this._borderleftcolor = value;
    }

    /// <summary>borderbottomcolor.</summary>
    public string aw()
    {
        return this._borderbottomcolor;
    }

    public void o(string value)
    {
        this._borderbottomcolor = value;
    }

    /// <summary>borderrightcolor.</summary>
    public string l()
    {
        return this._borderrightcolor;
    }

    public void i(string value)
    {
        this._borderrightcolor = value;
    }

    /// <summary>dgmlayout.</summary>
    public long? aj()
    {
        return this._dgmlayout;
    }

    public void d(long? value)
    {
        this._dgmlayout = value;
    }

    /// <summary>dgmnodekind.</summary>
    public long? af()
    {
        return this._dgmnodekind;
    }

    /// <summary>
    /// dgmlayout, dgmnodekind and dgmlayoutmru are all long?. They are set by d, c and b
    /// respectively, and their getters are aj, af and y.
    /// </summary>
    public void c(long? value)
    {
        this._dgmnodekind = value;
    }

    /// <summary>dgmlayoutmru.</summary>
    public long? y()
    {
        return this._dgmlayoutmru;
    }

    public void b(long? value)
    {
        this._dgmlayoutmru = value;
    }

    /// <summary>insetmode.</summary>
    public ToggleState3? a7()
    {
        return this._insetmode;
    }

    public void a(ToggleState3? value)
    {
        this._insetmode = value;
    }

    /// <summary>filled.</summary>
    public bool? am()
    {
        return this._filled;
    }

    public void b(bool? value)
    {
        this._filled = value;
    }

    /// <summary>fillcolor.</summary>
    public string j()
    {
        return this._fillcolor;
    }

    public void s(string value)
    {
        this._fillcolor = value;
    }

    /// <summary>stroked.</summary>
    public bool? p()
    {
        return this._stroked;
    }

    public void k(bool? value)
    {
        this._stroked = value;
    }

    /// <summary>strokecolor.</summary>
    public string ax()
    {
        return this._strokecolor;
    }

    public void h(string value)
    {
        this._strokecolor = value;
    }

    /// <summary>strokeweight.</summary>
    public string a3()
    {
        return this._strokeweight;
    }

    public void e(string value)
    {
        this._strokeweight = value;
    }

    /// <summary>insetpen.</summary>
    public bool? r()
    {
        return this._insetpen;
    }

    public void s(bool? value)
    {
        this._insetpen = value;
    }

    /// <summary>spt.</summary>
    public int? k()
    {
        return this._spt;
    }

    public void a(int? value)
    {
        this._spt = value;
    }

    /// <summary>connectortype.</summary>
    public FourStepKind? a1()
    {
        return this._connectortype;
    }

    public void a(FourStepKind? value)
    {
        this._connectortype = value;
    }

    /// <summary>bwmode.</summary>
    public Step? h()
    {
        return this._bwmode;
    }

    public void a(Step? value)
    {
        this._bwmode = value;
    }

    /// <summary>bwpure.</summary>
    public Step? i()
    {
        return this._bwpure;
    }

    public void b(Step? value)
    {
        this._bwpure = value;
    }

    /// <summary>bwnormal.</summary>
    public Step? b()
    {
        return this._bwnormal;
    }

    public void c(Step? value)
    {
        this._bwnormal = value;
    }

    /// <summary>forcedash.</summary>
    public bool? e()
    {
        return this._forcedash;
    }

    public void m(bool? value)
    {
        this._forcedash = value;
    }

    /// <summary>oleicon.</summary>
    public bool? av()
    {
        return this._oleicon;
    }

    public void o(bool? value)
    {
        this._oleicon = value;
    }

    /// <summary>ole.</summary>
    public bool? f()
    {
        return this._ole;
    }

    public void u(bool? value)
    {
        this._ole = value;
    }

    /// <summary>preferrelative.</summary>
    public bool? @as()
    {
        return this._preferrelative;
    }

    public void q(bool? value)
    {
        this._preferrelative = value;
    }

    /// <summary>cliptowrap.</summary>
    public bool? ak()
    {
        return this._cliptowrap;
    }

    public void g(bool? value)
    {
        this._cliptowrap = value;
    }

    /// <summary>clip.</summary>
    public bool? o()
    {
        return this._clip;
    }

    public void h(bool? value)
    {
        this._clip = value;
    }

    /// <summary>src.</summary>
    public string q()
    {
        return this._src;
    }

    /// <summary>
    /// t(string) stores src exactly as given. t(bool?) writes bullet, and t() returns
    /// borderleftcolor.
    /// </summary>
    public void t(string value)
    {
        this._src = value;
    }

    /// <summary>cropleft.</summary>
    public string aq()
    {
        return this._cropleft;
    }

    public void f(string value)
    {
        this._cropleft = value;
    }

    /// <summary>croptop.</summary>
    public string ap()
    {
        return this._croptop;
    }

    public void m(string value)
    {
        this._croptop = value;
    }

    /// <summary>cropright.</summary>
    public string ai()
    {
        return this._cropright;
    }

    public void n(string value)
    {
        this._cropright = value;
    }

    /// <summary>cropbottom.</summary>
    public string m()
    {
        return this._cropbottom;
    }

    public void y(string value)
    {
        this._cropbottom = value;
    }

    /// <summary>blacklevel.</summary>
    public string w()
    {
        return this._blacklevel;
    }

    public void l(string value)
    {
        this._blacklevel = value;
    }

    /// <summary>gamma.</summary>
    public string al()
    {
        return this._gamma;
    }

    public void u(string value)
    {
        this._gamma = value;
    }

    /// <summary>grayscale.</summary>
    public bool? x()
    {
        return this._grayscale;
    }

    public void d(bool? value)
    {
        this._grayscale = value;
    }

    /// <summary>bilevel.</summary>
    public bool? g()
    {
        return this._bilevel;
    }

    public void l(bool? value)
    {
        this._bilevel = value;
    }

    /// <summary>gfxdata.</summary>
    public string az()
    {
        return this._gfxdata;
    }

    public void x(string value)
    {
        this._gfxdata = value;
    }

    /// <summary>Sets hrstd, under the letter of the copier from the element.</summary>
    public void e(bool? value)
    {
        // This is the setter that pairs with s(), the hrstd getter. e(string) writes strokeweight
        // and e() returns forcedash.
        this._hrstd = value;
    }
}

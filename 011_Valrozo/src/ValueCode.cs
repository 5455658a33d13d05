/*
 * Gives names to numeric spreadsheet function codes, from Count at 0 up to VarA at 367, with None
 * at 65535. The System.ComponentModel import supplies DefaultValueAttribute and
 * DescriptionAttribute. These attach metadata that only reflection can read and leave the enum
 * values unchanged. After the descriptive members come short letter aliases and then alternate
 * spellings. These reuse values already defined, so lookup by number is unaffected, while lookup
 * by name accepts any of the spellings.
 */
using System.ComponentModel;

internal enum ValueCode : int
{
	/// <summary>
	/// Where a function takes a fixed number of arguments, the DefaultValue number matches that
	/// count: ABS 1, ATAN2 2, DATE 3. It can be read by reflection, for example with GetField(name)
	/// and then GetCustomAttribute&lt;DefaultValueAttribute&gt;().
	/// </summary>
	[DefaultValue(1)]
	Abs = 24,
	[DefaultValue(0)]
	AbsRef = 79,
	[DefaultValue(1)]
	Acos = 99,
	[DefaultValue(1)]
	Acosh = 233,
	[DefaultValue(0)]
	ActiveCell = 94,
	[DefaultValue(1)]
	AddBar = 151,
	[DefaultValue(1)]
	AddCommand = 153,
	[DefaultValue(1)]
	AddMenu = 152,
	/// <summary>
	/// Members without DefaultValue, such as Address here and Sum, If or And elsewhere, are
	/// functions whose argument count varies, so no single number fits.
	/// </summary>
	Address = 219,
	[DefaultValue(1)]
	AddToolbar = 253,
	And = 36,
	[DefaultValue(0)]
	AppTitle = 262,
	[DefaultValue(1)]
	Areas = 75,
	[DefaultValue(1)]
	Argument = 81,
	[DefaultValue(1)]
	Asc = 214,
	[DefaultValue(1)]
	Asin = 98,
	[DefaultValue(1)]
	Asinh = 232,
	[DefaultValue(1)]
	Atan = 18,
	/// <summary>
	/// ATAN2 takes an x and a y, hence 2.
	/// </summary>
	[DefaultValue(2)]
	Atan2 = 97,
	[DefaultValue(1)]
	Atanh = 234,
	AveDev = 269,
	Average = 5,
	AverageA = 361,
	BetaDist = 270,
	BetaInv = 272,
	[DefaultValue(4)]
	BinomDist = 273,
	[DefaultValue(1)]
	Call = 150,
	[DefaultValue(0)]
	Caller = 89,
	[DefaultValue(0)]
	CancelKey = 170,
	[DefaultValue(2)]
	Ceiling = 288,
	Cell = 125,
	[DefaultValue(1)]
	Char = 111,
	[DefaultValue(1)]
	CheckCommand = 155,
	[DefaultValue(2)]
	ChiDist = 274,
	[DefaultValue(2)]
	ChiInv = 275,
	[DefaultValue(2)]
	ChiTest = 306,
	Choose = 100,
	[DefaultValue(1)]
	Clean = 162,
	[DefaultValue(1)]
	Code = 121,
	Column = 9,
	[DefaultValue(1)]
	Columns = 77,
	[DefaultValue(2)]
	Combin = 276,
	Concatenate = 336,
	[DefaultValue(3)]
	Confidence = 277,
	[DefaultValue(2)]
	Correl = 307,
	[DefaultValue(1)]
	Cos = 16,
	[DefaultValue(1)]
	Cosh = 230,
	/// <summary>
	/// Count is 0, so default(ValueCode) and any unset ValueCode field read as Count, not None.
	/// </summary>
	Count = 0,
	CountA = 169,
	[DefaultValue(1)]
	CountBlank = 347,
	[DefaultValue(2)]
	CountIf = 346,
	[DefaultValue(2)]
	Covar = 308,
	[DefaultValue(1)]
	CreateObject = 236,
	[DefaultValue(3)]
	CritBinom = 278,
	/// <summary>
	/// CustomFunction, Unknown and UserDefined all equal 255, so converting 255 back to a name may
	/// give any of the three.
	/// </summary>
	CustomFunction = 255,
	Unknown = CustomFunction,
	UserDefined = CustomFunction,
	[DefaultValue(1)]
	CustomRepeat = 240,
	[DefaultValue(1)]
	CustomUndo = 239,
	[DefaultValue(3)]
	Date = 65,
	[DefaultValue(3)]
	DateDif = 351,
	[DefaultValue(1)]
	DateString = 352,
	[DefaultValue(1)]
	DateValue = 140,
	[DefaultValue(3)]
	DAverage = 42,
	[DefaultValue(1)]
	Day = 67,
	Days360 = 220,
	Db = 247,
	[DefaultValue(1)]
	Dbcs = 215,
	[DefaultValue(3)]
	DCount = 40,
	[DefaultValue(3)]
	DCountA = 199,
	Ddb = 144,
	[DefaultValue(1)]
	Degrees = 343,
	[DefaultValue(1)]
	DeleteBar = 200,
	[DefaultValue(1)]
	DeleteCommand = 159,
	[DefaultValue(1)]
	DeleteMenu = 158,
	[DefaultValue(1)]
	DeleteToolbar = 254,
	[DefaultValue(1)]
	Deref = 90,
	DevSq = 318,
	[DefaultValue(3)]
	DGet = 235,
	[DefaultValue(1)]
	DialogBox = 161,
	[DefaultValue(1)]
	Directory = 123,
	[DefaultValue(3)]
	DMax = 44,
	[DefaultValue(3)]
	DMin = 43,
	[DefaultValue(1)]
	Documents = 93,
	Dollar = 13,
	[DefaultValue(3)]
	DProduct = 189,
	[DefaultValue(3)]
	DStdev = 45,
	[DefaultValue(3)]
	DStdevP = 195,
	[DefaultValue(3)]
	DSum = 41,
	[DefaultValue(3)]
	DVar = 47,
	[DefaultValue(3)]
	DVarP = 196,
	[DefaultValue(1)]
	Echo = 87,
	[DefaultValue(1)]
	EnableCommand = 154,
	[DefaultValue(1)]
	EnableTool = 265,
	Error = 84,
	/// <summary>
	/// ErrorType is the only member with a Description, which holds the dotted name ERROR.TYPE that
	/// a C# identifier cannot contain.
	/// </summary>
	[Description("ERROR.TYPE")]
	[DefaultValue(1)]
	ErrorType = 261,
	[DefaultValue(1)]
	Evaluate = 257,
	[DefaultValue(1)]
	Even = 279,
	[DefaultValue(2)]
	Exact = 117,
	[DefaultValue(1)]
	Exec = 110,
	[DefaultValue(1)]
	Execute = 178,
	[DefaultValue(1)]
	Exp = 21,
	[DefaultValue(3)]
	ExponDist = 280,
	[DefaultValue(1)]
	Fact = 184,
	/// <summary>
	/// False and True, like Pi, Now, Rand and Today, carry DefaultValue(0) because they are called
	/// with no arguments.
	/// </summary>
	[DefaultValue(0)]
	False = 35,
	[DefaultValue(1)]
	FClose = 133,
	[DefaultValue(3)]
	FDist = 281,
	[DefaultValue(1)]
	Files = 166,
	Find = 124,
	FindB = 205,
	[DefaultValue(3)]
	FInv = 282,
	[DefaultValue(1)]
	Fisher = 283,
	[DefaultValue(1)]
	FisherInv = 284,
	Fixed = 14,
	[DefaultValue(2)]
	Floor = 285,
	[DefaultValue(1)]
	FOpen = 132,
	[DefaultValue(3)]
	Forecast = 309,
	[DefaultValue(1)]
	FormulaConvert = 241,
	[DefaultValue(1)]
	FPos = 139,
	[DefaultValue(1)]
	FRead = 136,
	[DefaultValue(1)]
	FReadLn = 135,
	[DefaultValue(2)]
	Frequency = 252,
	[DefaultValue(1)]
	FSize = 134,
	[DefaultValue(2)]
	FTest = 310,
	Fv = 57,
	[DefaultValue(1)]
	FWrite = 138,
	[DefaultValue(1)]
	FWriteLn = 137,
	[DefaultValue(4)]
	GammaDist = 286,
	[DefaultValue(3)]
	GammaInv = 287,
	[DefaultValue(1)]
	GammaLn = 271,
	GeoMean = 319,
	[DefaultValue(1)]
	GetBar = 182,
	[DefaultValue(1)]
	GetCell = 185,
	[DefaultValue(1)]
	GetChartItem = 160,
	[DefaultValue(1)]
	GetDef = 145,
	[DefaultValue(0)]
	GetDocument = 188,
	[DefaultValue(1)]
	GetFormula = 106,
	[DefaultValue(1)]
	GetLinkInfo = 242,
	[DefaultValue(1)]
	GetMovie = 335,
	[DefaultValue(1)]
	GetName = 107,
	[DefaultValue(1)]
	GetNote = 191,
	[DefaultValue(1)]
	GetObject = 246,
	GetPivotData = 358,
	[DefaultValue(1)]
	GetPivotField = 340,
	[DefaultValue(1)]
	GetPivotItem = 341,
	[DefaultValue(1)]
	GetPivotTable = 339,
	[DefaultValue(1)]
	GetTool = 259,
	[DefaultValue(1)]
	GetToolbar = 258,
	[DefaultValue(1)]
	GetWindow = 187,
	[DefaultValue(1)]
	GetWorkbook = 268,
	[DefaultValue(1)]
	GetWorkspace = 186,
	[DefaultValue(1)]
	Goto = 53,
	[DefaultValue(1)]
	Group = 245,
	Growth = 52,
	[DefaultValue(1)]
	Halt = 54,
	HarMean = 320,
	[DefaultValue(1)]
	Help = 181,
	HLookup = 101,
	[DefaultValue(1)]
	Hour = 71,
	Hyperlink = 359,
	[DefaultValue(4)]
	HypGeomDist = 289,
	If = 1,
	Index = 29,
	Indirect = 148,
	[DefaultValue(1)]
	Info = 244,
	[DefaultValue(0)]
	Initiate = 175,
	[DefaultValue(0)]
	Input = 104,
	[DefaultValue(1)]
	Int = 25,
	[DefaultValue(2)]
	Intercept = 311,
	IPmt = 167,
	Irr = 62,
	[DefaultValue(1)]
	IsBlank = 129,
	[DefaultValue(1)]
	IsErr = 126,
	[DefaultValue(1)]
	IsError = 3,
	[DefaultValue(1)]
	IsLogical = 198,
	[DefaultValue(1)]
	IsNa = 2,
	[DefaultValue(1)]
	IsNonText = 190,
	[DefaultValue(1)]
	IsNumber = 128,
	[DefaultValue(4)]
	IsPmt = 350,
	[DefaultValue(1)]
	IsRef = 105,
	[DefaultValue(1)]
	IsText = 127,
	Kurt = 322,
	[DefaultValue(2)]
	Large = 325,
	[DefaultValue(0)]
	LastError = 238,
	Left = 115,
	LeftB = 208,
	[DefaultValue(1)]
	Len = 32,
	[DefaultValue(1)]
	LenB = 211,
	Linest = 49,
	[DefaultValue(0)]
	Links = 103,
	[DefaultValue(1)]
	Ln = 22,
	Log = 109,
	[DefaultValue(1)]
	Log10 = 23,
	Logest = 51,
	[DefaultValue(3)]
	LogInv = 291,
	[DefaultValue(3)]
	LogNormDist = 290,
	Lookup = 28,
	[DefaultValue(1)]
	Lower = 112,
	Match = 64,
	Max = 7,
	MaxA = 362,
	[DefaultValue(1)]
	MDeterm = 163,
	Median = 227,
	[DefaultValue(3)]
	Mid = 31,
	[DefaultValue(3)]
	MidB = 210,
	Min = 6,
	MinA = 363,
	[DefaultValue(1)]
	Minute = 72,
	[DefaultValue(1)]
	MInverse = 164,
	[DefaultValue(3)]
	Mirr = 61,
	[DefaultValue(2)]
	MMult = 165,
	[DefaultValue(2)]
	Mod = 39,
	Mode = 330,
	[DefaultValue(1)]
	Month = 68,
	[DefaultValue(1)]
	MovieCommand = 334,
	[DefaultValue(1)]
	N = 131,
	[DefaultValue(0)]
	Na = 10,
	[DefaultValue(1)]
	Names = 122,
	[DefaultValue(3)]
	NegBinomDist = 292,
	/// <summary>
	/// None is 65535, the largest 16-bit unsigned value and far above every real code in this enum,
	/// which tops out at 367.
	/// </summary>
	None = 65535,
	[DefaultValue(4)]
	NormDist = 293,
	[DefaultValue(3)]
	NormInv = 295,
	[DefaultValue(1)]
	NormSDist = 294,
	[DefaultValue(1)]
	NormSInv = 296,
	[DefaultValue(1)]
	Not = 38,
	[DefaultValue(1)]
	Note = 192,
	[DefaultValue(0)]
	Now = 74,
	NPer = 58,
	Npv = 11,
	[DefaultValue(1)]
	NumberString = 353,
	[DefaultValue(1)]
	Odd = 298,
	Offset = 78,
	[DefaultValue(1)]
	OpenDialog = 355,
	[DefaultValue(1)]
	OptionsListsGet = 349,
	Or = 37,
	[DefaultValue(0)]
	Pause = 248,
	[DefaultValue(2)]
	Pearson = 312,
	[DefaultValue(2)]
	Percentile = 328,
	PercentRank = 329,
	[DefaultValue(2)]
	Permut = 299,
	[DefaultValue(0)]
	Pi = 19,
	[DefaultValue(1)]
	PivotAddData = 338,
	Pmt = 59,
	[DefaultValue(3)]
	Poisson = 300,
	[DefaultValue(1)]
	Poke = 177,
	[DefaultValue(2)]
	Power = 337,
	PPmt = 168,
	[DefaultValue(1)]
	PressTool = 266,
	Prob = 317,
	Product = 183,
	[DefaultValue(1)]
	Proper = 114,
	Pv = 56,
	[DefaultValue(2)]
	Quartile = 327,
	[DefaultValue(1)]
	Radians = 342,
	[DefaultValue(0)]
	Rand = 63,
	/// <summary>
	/// Inside this enum, the simple names Rank, Mode and Step refer to these members (216, 330 and
	/// 85), not to the enum types of the same name.
	/// </summary>
	Rank = 216,
	Rate = 60,
	[DefaultValue(1)]
	RefText = 146,
	[DefaultValue(1)]
	Register = 149,
	[DefaultValue(1)]
	RegisterId = 267,
	[DefaultValue(1)]
	RelRef = 80,
	[DefaultValue(2)]
	RenameCommand = 156,
	/// <summary>
	/// REPLACE takes old text, start, count and new text, hence 4, and ReplaceB matches it.
	/// </summary>
	[DefaultValue(4)]
	Replace = 119,
	[DefaultValue(4)]
	ReplaceB = 207,
	[DefaultValue(2)]
	Rept = 30,
	[DefaultValue(1)]
	Request = 176,
	[DefaultValue(1)]
	ResetToolbar = 256,
	[DefaultValue(0)]
	Restart = 180,
	[DefaultValue(0)]
	Result = 96,
	[DefaultValue(0)]
	Resume = 251,
	Right = 116,
	RightB = 209,
	Roman = 354,
	[DefaultValue(2)]
	Round = 27,
	[DefaultValue(2)]
	RoundDown = 213,
	[DefaultValue(2)]
	RoundUp = 212,
	Row = 8,
	[DefaultValue(1)]
	Rows = 76,
	[DefaultValue(2)]
	Rsq = 313,
	[DefaultValue(0)]
	SaveDialog = 356,
	[DefaultValue(0)]
	SaveToolbar = 264,
	[DefaultValue(0)]
	ScenarioGet = 348,
	Search = 82,
	SearchB = 206,
	[DefaultValue(1)]
	Second = 73,
	[DefaultValue(0)]
	Selection = 95,
	[DefaultValue(1)]
	Series = 92,
	[DefaultValue(1)]
	SetName = 88,
	[DefaultValue(1)]
	SetValue = 108,
	[DefaultValue(0)]
	ShowBar = 157,
	[DefaultValue(1)]
	Sign = 26,
	[DefaultValue(1)]
	Sin = 15,
	[DefaultValue(1)]
	Sinh = 229,
	Skew = 323,
	[DefaultValue(3)]
	Sln = 142,
	[DefaultValue(2)]
	Slope = 315,
	[DefaultValue(2)]
	Small = 326,
	[DefaultValue(1)]
	SpellingCheck = 260,
	[DefaultValue(1)]
	Sqrt = 20,
	[DefaultValue(3)]
	Standardize = 297,
	Stdev = 12,
	StdevA = 366,
	StdevP = 193,
	StdevPA = 364,
	[DefaultValue(1)]
	Step = 85,
	[DefaultValue(2)]
	Steyx = 314,
	Substitute = 120,
	Subtotal = 344,
	Sum = 4,
	SumIf = 345,
	SumProduct = 228,
	SumSq = 321,
	[DefaultValue(2)]
	SumX2MY2 = 304,
	[DefaultValue(2)]
	SumX2PY2 = 305,
	[DefaultValue(2)]
	SumXMY2 = 303,
	Syd = 143,
	[DefaultValue(1)]
	T = 130,
	[DefaultValue(1)]
	Tan = 17,
	[DefaultValue(1)]
	Tanh = 231,
	[DefaultValue(3)]
	TDist = 301,
	[DefaultValue(1)]
	Terminate = 179,
	[DefaultValue(2)]
	Text = 48,
	[DefaultValue(1)]
	TextBox = 243,
	[DefaultValue(1)]
	TextRef = 147,
	[DefaultValue(3)]
	Time = 66,
	[DefaultValue(1)]
	TimeValue = 141,
	[DefaultValue(2)]
	TInv = 332,
	[DefaultValue(0)]
	Today = 221,
	[DefaultValue(1)]
	Transpose = 83,
	Trend = 50,
	[DefaultValue(1)]
	Trim = 118,
	[DefaultValue(2)]
	TrimMean = 331,
	[DefaultValue(0)]
	True = 34,
	Trunc = 197,
	[DefaultValue(4)]
	TTest = 316,
	[DefaultValue(1)]
	Type = 86,
	[DefaultValue(1)]
	Unregister = 201,
	[DefaultValue(1)]
	Upper = 113,
	[DefaultValue(1)]
	UsDollar = 204,
	[DefaultValue(1)]
	Value = 33,
	Var = 46,
	VarA = 367,
	VarP = 194,
	VarPA = 365,
	Vdb = 222,
	VLookup = 102,
	[DefaultValue(1)]
	Volatile = 237,
	Weekday = 70,
	[DefaultValue(4)]
	Weibull = 302,
	[DefaultValue(1)]
	Windows = 91,
	[DefaultValue(1)]
	WindowTitle = 263,
	[DefaultValue(1)]
	Year = 69,
	ZTest = 324,
	/// <summary>
	/// The letter names from a through ja each alias one descriptive member, following the order of
	/// the list above. Each alias names its target explicitly, so adding a member above changes
	/// none of their values. Unknown and UserDefined get no letter.
	/// </summary>
	a = Abs,
	b = AbsRef,
	c = Acos,
	d = Acosh,
	e = ActiveCell,
	f = AddBar,
	g = AddCommand,
	h = AddMenu,
	i = Address,
	j = AddToolbar,
	k = And,
	l = AppTitle,
	m = Areas,
	n = Argument,
	o = Asc,
	p = Asin,
	q = Asinh,
	r = Atan,
	s = Atan2,
	t = Atanh,
	u = AveDev,
	v = Average,
	w = AverageA,
	x = BetaDist,
	y = BetaInv,
	z = BinomDist,
	aa = Call,
	ab = Caller,
	ac = CancelKey,
	ad = Ceiling,
	ae = Cell,
	af = Char,
	ag = CheckCommand,
	ah = ChiDist,
	ai = ChiInv,
	aj = ChiTest,
	ak = Choose,
	al = Clean,
	am = Code,
	an = Column,
	ao = Columns,
	ap = Combin,
	aq = Concatenate,
	ar = Confidence,
	/// <summary>
	/// as, do, if, in and is are C# keywords, so these members need the @ prefix. The stored name
	/// has no @, so Enum.Parse("as") finds this member.
	/// </summary>
	@as = Correl,
	at = Cos,
	au = Cosh,
	/// <summary>
	/// av is 0, the same as Count, so ToString on default(ValueCode) may print av instead of Count.
	/// </summary>
	av = Count,
	aw = CountA,
	ax = CountBlank,
	ay = CountIf,
	az = Covar,
	a0 = CreateObject,
	a1 = CritBinom,
	a2 = CustomFunction,
	a3 = CustomRepeat,
	a4 = CustomUndo,
	a5 = Date,
	a6 = DateDif,
	a7 = DateString,
	a8 = DateValue,
	a9 = DAverage,
	ba = Day,
	bb = Days360,
	bc = Db,
	bd = Dbcs,
	be = DCount,
	bf = DCountA,
	bg = Ddb,
	bh = Degrees,
	bi = DeleteBar,
	bj = DeleteCommand,
	bk = DeleteMenu,
	bl = DeleteToolbar,
	bm = Deref,
	bn = DevSq,
	bo = DGet,
	bp = DialogBox,
	bq = Directory,
	br = DMax,
	bs = DMin,
	bt = Documents,
	bu = Dollar,
	bv = DProduct,
	bw = DStdev,
	bx = DStdevP,
	by = DSum,
	bz = DVar,
	b0 = DVarP,
	b1 = Echo,
	b2 = EnableCommand,
	b3 = EnableTool,
	b4 = Error,
	b5 = ErrorType,
	b6 = Evaluate,
	b7 = Even,
	b8 = Exact,
	b9 = Exec,
	ca = Execute,
	cb = Exp,
	cc = ExponDist,
	cd = Fact,
	ce = False,
	cf = FClose,
	cg = FDist,
	ch = Files,
	ci = Find,
	cj = FindB,
	ck = FInv,
	cl = Fisher,
	cm = FisherInv,
	cn = Fixed,
	co = Floor,
	cp = FOpen,
	cq = Forecast,
	cr = FormulaConvert,
	cs = FPos,
	ct = FRead,
	cu = FReadLn,
	cv = Frequency,
	cw = FSize,
	cx = FTest,
	cy = Fv,
	cz = FWrite,
	c0 = FWriteLn,
	c1 = GammaDist,
	c2 = GammaInv,
	c3 = GammaLn,
	c4 = GeoMean,
	c5 = GetBar,
	c6 = GetCell,
	c7 = GetChartItem,
	c8 = GetDef,
	c9 = GetDocument,
	da = GetFormula,
	db = GetLinkInfo,
	dc = GetMovie,
	dd = GetName,
	de = GetNote,
	df = GetObject,
	dg = GetPivotData,
	dh = GetPivotField,
	di = GetPivotItem,
	dj = GetPivotTable,
	dk = GetTool,
	dl = GetToolbar,
	dm = GetWindow,
	dn = GetWorkbook,
	@do = GetWorkspace,
	dp = Goto,
	dq = Group,
	dr = Growth,
	ds = Halt,
	dt = HarMean,
	du = Help,
	dv = HLookup,
	dw = Hour,
	dx = Hyperlink,
	dy = HypGeomDist,
	dz = If,
	d0 = Index,
	d1 = Indirect,
	d2 = Info,
	d3 = Initiate,
	d4 = Input,
	d5 = Int,
	d6 = Intercept,
	d7 = IPmt,
	d8 = Irr,
	d9 = IsBlank,
	ea = IsErr,
	eb = IsError,
	ec = IsLogical,
	ed = IsNa,
	ee = IsNonText,
	ef = IsNumber,
	eg = IsPmt,
	eh = IsRef,
	ei = IsText,
	ej = Kurt,
	ek = Large,
	el = LastError,
	em = Left,
	en = LeftB,
	eo = Len,
	ep = LenB,
	eq = Linest,
	er = Links,
	es = Ln,
	et = Log,
	eu = Log10,
	ev = Logest,
	ew = LogInv,
	ex = LogNormDist,
	ey = Lookup,
	ez = Lower,
	e0 = Match,
	e1 = Max,
	e2 = MaxA,
	e3 = MDeterm,
	e4 = Median,
	e5 = Mid,
	e6 = MidB,
	e7 = Min,
	e8 = MinA,
	e9 = Minute,
	fa = MInverse,
	fb = Mirr,
	fc = MMult,
	fd = Mod,
	/// <summary>
	/// fe = Mode takes this enum's member Mode (330), because name lookup finds the member before
	/// the Mode enum type.
	/// </summary>
	fe = Mode,
	ff = Month,
	fg = MovieCommand,
	fh = N,
	fi = Na,
	fj = Names,
	fk = NegBinomDist,
	/// <summary>
	/// fl equals None, 65535, so it too lies outside the real code range.
	/// </summary>
	fl = None,
	fm = NormDist,
	fn = NormInv,
	fo = NormSDist,
	fp = NormSInv,
	fq = Not,
	fr = Note,
	fs = Now,
	ft = NPer,
	fu = Npv,
	fv = NumberString,
	fw = Odd,
	fx = Offset,
	fy = OpenDialog,
	fz = OptionsListsGet,
	f0 = Or,
	f1 = Pause,
	f2 = Pearson,
	f3 = Percentile,
	f4 = PercentRank,
	f5 = Permut,
	f6 = Pi,
	f7 = PivotAddData,
	f8 = Pmt,
	f9 = Poisson,
	ga = Poke,
	gb = Power,
	gc = PPmt,
	gd = PressTool,
	ge = Prob,
	gf = Product,
	gg = Proper,
	gh = Pv,
	gi = Quartile,
	gj = Radians,
	gk = Rand,
	gl = Rank,
	gm = Rate,
	gn = RefText,
	go = Register,
	gp = RegisterId,
	gq = RelRef,
	gr = RenameCommand,
	gs = Replace,
	gt = ReplaceB,
	gu = Rept,
	gv = Request,
	gw = ResetToolbar,
	gx = Restart,
	gy = Result,
	gz = Resume,
	g0 = Right,
	g1 = RightB,
	g2 = Roman,
	g3 = Round,
	g4 = RoundDown,
	g5 = RoundUp,
	g6 = Row,
	g7 = Rows,
	g8 = Rsq,
	g9 = SaveDialog,
	ha = SaveToolbar,
	hb = ScenarioGet,
	hc = Search,
	hd = SearchB,
	he = Second,
	hf = Selection,
	hg = Series,
	hh = SetName,
	hi = SetValue,
	hj = ShowBar,
	hk = Sign,
	hl = Sin,
	hm = Sinh,
	hn = Skew,
	ho = Sln,
	hp = Slope,
	hq = Small,
	hr = SpellingCheck,
	hs = Sqrt,
	ht = Standardize,
	hu = Stdev,
	hv = StdevA,
	hw = StdevP,
	hx = StdevPA,
	/// <summary>
	/// hy = Step likewise resolves to the member Step (85), not to the Step enum type.
	/// </summary>
	hy = Step,
	hz = Steyx,
	h0 = Substitute,
	h1 = Subtotal,
	h2 = Sum,
	h3 = SumIf,
	h4 = SumProduct,
	h5 = SumSq,
	h6 = SumX2MY2,
	h7 = SumX2PY2,
	h8 = SumXMY2,
	h9 = Syd,
	ia = T,
	ib = Tan,
	ic = Tanh,
	id = TDist,
	ie = Terminate,
	@if = Text,
	ig = TextBox,
	ih = TextRef,
	ii = Time,
	ij = TimeValue,
	ik = TInv,
	il = Today,
	im = Transpose,
	@in = Trend,
	io = Trim,
	ip = TrimMean,
	iq = True,
	ir = Trunc,
	@is = TTest,
	it = Type,
	iu = Unregister,
	iv = Upper,
	iw = UsDollar,
	ix = Value,
	iy = Var,
	iz = VarA,
	i0 = VarP,
	i1 = VarPA,
	i2 = Vdb,
	i3 = VLookup,
	i4 = Volatile,
	i5 = Weekday,
	i6 = Weibull,
	i7 = Windows,
	i8 = WindowTitle,
	i9 = Year,
	ja = ZTest,
	// Codes of the macro-sheet functions ([MS-XLS] 2.5.198.17 Ftab) that 008's function table names.
	Return = 55,
	For = 171,
	While = 172,
	Break = 173,
	Next = 174,
	Else = 223,
	ElseIf = 224,
	EndIf = 225,
	ForCell = 226,
	ViewGet = 357,
	Phonetic = 360,
	// The spellings 008's function table uses for members above.
	ABS = Abs,
	ACosh = Acosh,
	ASinh = Asinh,
	ATan = Atan,
	ATanh = Atanh,
	Averagea = AverageA,
	/// <summary>
	/// Ceil is one more name for Ceiling, so parsing "Ceil" or "Ceiling" both give 288.
	/// </summary>
	Ceil = Ceiling,
	Chiinv = ChiInv,
	Critbinom = CritBinom,
	DB = Db,
	DDB = Ddb,
	DStDev = DStdev,
	DStDevP = DStdevP,
	DeleteCmd = DeleteCommand,
	Devsq = DevSq,
	/// <summary>
	/// ExpondDist is an extra name for ExponDist, 280, and adds no new code.
	/// </summary>
	ExpondDist = ExponDist,
	FV = Fv,
	Gammainv = GammaInv,
	Gammaln = GammaLn,
	HyperLink = Hyperlink,
	IPMT = IPmt,
	IRR = Irr,
	ISBlank = IsBlank,
	ISErr = IsErr,
	ISNumber = IsNumber,
	ISPMT = IsPmt,
	IsLogic = IsLogical,
	IsNA = IsNa,
	Istext = IsText,
	/// <summary>
	/// LinEst and LineSt both name Linest, so three names, plus eq, parse to 49.
	/// </summary>
	LinEst = Linest,
	LineSt = Linest,
	LogEst = Logest,
	MIRR = Mirr,
	Maxa = MaxA,
	Mina = MinA,
	MovieCmd = MovieCommand,
	NA = Na,
	NPV = Npv,
	NormSdist = NormSDist,
	NormSinv = NormSInv,
	OptionListsGet = OptionsListsGet,
	PMT = Pmt,
	PPMT = PPmt,
	PV = Pv,
	RSQ = Rsq,
	RenameCmd = RenameCommand,
	SLN = Sln,
	STDEV = Stdev,
	STDevP = StdevP,
	STEYX = Steyx,
	SYD = Syd,
	/// <summary>
	/// Stdev (12) now answers to Stdev, STDEV and StDev as well as hu. StdevP, Steyx and StdevPA
	/// each gain two more spellings in the same way.
	/// </summary>
	StDev = Stdev,
	StDevA = StdevA,
	StDevP = StdevP,
	StDevPA = StdevPA,
	StEyx = Steyx,
	Stdevpa = StdevPA,
	SumX2mY2 = SumX2MY2,
	SumX2pY2 = SumX2PY2,
	SumXmY2 = SumXMY2,
	UnRegister = Unregister,
	VDB = Vdb,
	/// <summary>
	/// Every name in this block reuses an existing value, so Enum.GetValues returns such values
	/// more than once. Deduplicate before counting distinct codes.
	/// </summary>
	Varpa = VarPA,
}

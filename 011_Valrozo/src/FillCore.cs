using System.Drawing;

/// <summary>
/// A fill of a shape, chart element or gradient cell fill (<see cref="PatternFill"/>), as the public fill format
/// (<see cref="Valrozo.Documents.Xls.XlsFillFormat"/>) and the readers reach it: getters f-v, setters and the
/// gradient, pattern, picture and texture choices under the short names they call.
/// </summary>
internal interface FillCore
{
	void c();
	void a(Phase value);
	void a(Phase value, Alignment3 corner);
	void d();
	void e();
	void b(Phase value);
	void b(Phase value, Alignment3 corner);
	void a(BorderKind value);
	void a(PageType kind);
	void a(string path);
	void a(Image image, string name);
	void b(string path);
	void b(Image image, string name);

	Color f();
	void a(Color value);
	Alignment2 g();
	Direction h();
	void a(Direction value);
	Color i();
	void b(Color value);
	Alignment2 j();
	GradientColorCode k();
	void a(GradientColorCode value);
	double l();
	void a(double value);
	Phase m();
	void c(Phase value);
	Alignment3 n();
	void a(Alignment3 value);
	BorderKind o();
	void b(BorderKind value);
	Image p();
	string q();
	PageType r();
	void b(PageType value);
	ColorStyleKind s();
	void b(ColorStyleKind value);
	double t();
	void b(double value);
	double u();
	void c(double value);
	bool v();
	void a(bool value);
}

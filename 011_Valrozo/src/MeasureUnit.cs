/// <summary>
/// The units UnitConversion converts between, in the order of its factors: display units (1/75 in),
/// document units (1/300 in), inches, millimetres, centimetres, pixels, points, EMU and twips. The
/// paper table of PageSetup gives its metric sizes as Points, which are millimetres.
/// </summary>
internal enum MeasureUnit
{
	Display,
	Document,
	Inch,
	Millimeter,
	Centimeter,
	Pixel,
	Point,
	Emu,
	Twips,
	a = Display,
	b = Document,
	c = Inch,
	d = Millimeter,
	e = Centimeter,
	f = Pixel,
	g = Point,
	h = Emu,
	Inches = Inch,
	Pixels = Pixel,
	Points = Millimeter,
}

/// <summary>
/// Converts between twips, twentieths of a point, and other units: TwipValue multiplies its value
/// by 20, and LengthUnits takes twips, dividing by 20 for points or 1440 for inches.
/// </summary>
internal class TwipValue
{
    private double value;
    public TwipValue(double value) { this.value = value; }
    public double ToTwips() { return value * 20d; }
}

internal class LengthUnits
{
    public const double PointsPerInch = 72d;
    private double twips;
    public LengthUnits(double value) { twips = value; }
    public double ToPoints() { return twips / 20d; }
    public double ToInches() { return twips / 1440d; }
    public double ToMillimeters() { return ToInches() * 25.399931; }
    public double ToCentimeters() { return ToMillimeters() / 10d; }
}

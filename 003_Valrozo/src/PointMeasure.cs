/// <summary>
/// Holds a length in twentieths of a point (1440 per inch) and converts it; 2880 gives 144 points,
/// 2 inches and about 50.8 millimeters.
/// </summary>
internal class PointMeasure
{
    public const double PointsPerInch = 72.0d;
    private double measure;
    public PointMeasure(double measure) { this.measure = measure; } 
    
    public double ToPoints() { return measure / 20.0d; } 
    public double ToInches() { return measure / 1440.0d; }
    public double ToMillimeters() { return this.ToInches() * 25.399931; } 
    public double ToCentimeters() { return this.ToMillimeters() / 10.0d; }
}

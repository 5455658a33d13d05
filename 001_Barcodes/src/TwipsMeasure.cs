/// <summary>
/// Conversion from twips to points, inches, millimeters and centimeters.
/// </summary>
internal class TwipsMeasure
{
	/// <summary>
	/// Points an inch.
	/// </summary>
	public const double PointsPerInch = 72.0;

	/// <summary>
	/// Twips.
	/// </summary>
	private double m_value;

	/// <summary>
	/// Creates a value from twips.
	/// </summary>
	public TwipsMeasure(double value)
	{
		this.m_value = value;
	}

	/// <summary>
	/// Converts twips to points.
	/// </summary>
	public double ToPoints()
	{
		return this.m_value / 20;
	}

	/// <summary>
	/// Converts twips to inches.
	/// </summary>
	public double ToInches()
	{
		return this.m_value / 1440.0;
	}

	/// <summary>
	/// Converts twips to millimeters.
	/// </summary>
	public double ToMillimeters()
	{
		return this.ToInches() * 25.399931;
	}

	/// <summary>
	/// Converts twips to centimeters.
	/// </summary>
	public double ToCentimeters()
	{
		return this.ToMillimeters() / 10.0;
	}
}

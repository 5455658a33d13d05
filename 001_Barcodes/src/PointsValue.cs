/// <summary>
/// Helper class for unit conversion.
/// </summary>
internal class PointsValue
{
	/// <summary>
	/// Points value.
	/// </summary>
	private double m_value;

	/// <summary>
	/// Creates a value from points.
	/// </summary>
	public PointsValue(double value)
	{
		this.m_value = value;
	}

	/// <summary>
	/// Converts points to twips.
	/// </summary>
	public double ToTwips()
	{
		return this.m_value * 20d;
	}
}

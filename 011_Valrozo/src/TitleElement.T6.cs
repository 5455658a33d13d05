internal partial class TitleElement
{
	/// <summary>The zoom in percent.</summary>
	internal int GetPercent() { return this.denominator == 0 ? 100 : this.numerator * 100 / this.denominator; }
}

/// <summary>The getters of a cell's fill the palette interface declares, over the fill's values.</summary>
internal partial class ColorControl
{
	System.Drawing.Color IColorCollection.ForeColor()
	{
		return this.BaseColor;
	}

	Alignment2 IColorCollection.Justification()
	{
		return this.BaseIndex;
	}

	ColorValue IColorCollection.d()
	{
		return this.PrimaryValue;
	}
}

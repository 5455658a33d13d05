/*
 * Holds one L*a*b* color for a LabColorSpace parent and rejects components outside their allowed
 * ranges.
 */
using System;

class LabColor : ColorSpaceHolder
{
	#region Fields
	private Double _A;
	private Double _B;
	private Double _L;
	#endregion

	#region Constructors
	public LabColor(ColorSpace colorSpace)
		: base(colorSpace)
	{

	}
	#endregion

	#region Properties
	public Double GetComponentA()
	{
		return _A;
	}

	public void SetComponentA(Double value)
	{
		LabColorSpace sc = Parent as LabColorSpace;

		// A is checked against Range[0] and Range[1] only when the parent defines a range; Range
		// {-100,100,-50,50} makes SetComponentA(120) throw.
		if(sc.Range != null)
		{
			if(value < sc.Range[0] || value > sc.Range[1])
			{
				throw new ArgumentOutOfRangeException("A");
			}
		}
		_A = value; 
	}

	public Double GetComponentB()
	{
		return _B;
	}

	public void SetComponentB(Double value)
	{
		LabColorSpace sc = Parent as LabColorSpace;

		// B uses Range[2] and Range[3]; with the same range, SetComponentB(60) throws.
		if(sc.Range != null)
		{
			if(value < sc.Range[2] || value > sc.Range[3])
			{
				throw new ArgumentOutOfRangeException("B");
			}
		}
		_B = value; 
	}

	public Double GetLightness()
	{
		return _L;
	}

	public void SetLightness(Double value)
	{
		// Lightness ignores the parent's range and must always lie between 0 and 100.
		if (value < 0 || value > 100)
		{
			throw new ArgumentOutOfRangeException("L");
		}
		_L = value; 
	}
	#endregion
}

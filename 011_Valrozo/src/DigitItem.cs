using System;
using System.Globalization;

internal abstract class DigitItem : MarkedFormatter
{
	private bool m_bShowSign;

	internal override string FormatText(string strValue, bool isFullFormat)
	{
		return strValue;
	}

	internal override string FormatNumber(ref double dValue,bool isShowThousendSeparator,CultureInfo culture,NumberFormatter convert)
	{
		int iDecimalPlacesInStringValue=SplitLastDigit(ref dValue);

		return FormatNumber(dValue, iDecimalPlacesInStringValue,isShowThousendSeparator);
	}

	internal int SplitLastDigit(ref double dValue)
	{
		dValue= NumberFormatter.RoundValue(dValue);

		//Takes last digit after delimeter
		int iDecimalPlacesInStringValue= (int)(dValue%10);

		//delite last digit after delimeter
		dValue= dValue/10;

		//get decimal digit sign
		int iSign=Math.Sign(dValue);

		if(dValue>0)
			dValue=Math.Floor(dValue);
		else
			dValue=Math.Ceiling(dValue);
		//add sign to last digit
		dValue=dValue+iSign*(0.1);			

		return iDecimalPlacesInStringValue;
	}

	internal virtual string FormatDigit(double dValue,int decmalCount,bool isShowThousendSeparator)
	{
		if(decmalCount<0)
			decmalCount=Math.Abs(decmalCount);

		if(decmalCount>9)
			throw new System.ArgumentOutOfRangeException("decmalCount",decmalCount,"decmalCount");

		return decmalCount.ToString();
	}

	internal bool ShowSign
	{
		get{return m_bShowSign;}
		set{m_bShowSign=value;}
	}

	protected DigitItem()
	{
	}

	/// <summary>Formats the digit <paramref name="decmalCount"/> of a value; a token may show nothing instead.</summary>
	internal virtual string FormatNumber(double dValue, int decmalCount, bool isShowThousendSeparator)
	{
		return FormatDigit(dValue, decmalCount, isShowThousendSeparator);
	}

	/// <summary>The character of the digit placeholder.</summary>
	internal virtual char Symbol()
	{
		return this.Marker();
	}

	internal override char Marker()
	{
		return this.Symbol();
	}

	/// <summary>Whether the digit carries the sign (<see cref="ShowSign"/>).</summary>
	internal bool e()
	{
		return this.ShowSign;
	}

	internal void b(bool value)
	{
		this.ShowSign = value;
	}
}

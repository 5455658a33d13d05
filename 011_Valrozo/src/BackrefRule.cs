using System;
using System.Globalization;

internal class BackrefRule : ValueFormatter
{
	private const string StandartFormat="AM";
	private	const int NoonHours=12;
	private const string PMFormat="PM";
	private const string AMPMFormat="AM/PM";
	private static readonly int MinLengthFormat;

	internal override string FormatText(string strValue, bool isFullFormat)
	{
		throw new NotSupportedException();
	}

	internal override string FormatNumber(ref double dValue,bool isShowThousendSeparator,CultureInfo culture,NumberFormatter convert)
	{
		DateTime d=DateTime.FromOADate(dValue);
		if (d.Hour<NoonHours)
			return culture.DateTimeFormat.AMDesignator;
		else
			return culture.DateTimeFormat.PMDesignator;

	}

	/// <summary>
	/// find the end position of format AM/PM
	/// </summary>
	/// <param name="strFormat">string with format AM/PM</param>
	/// <param name="iStartIndex">start index to find </param>
	/// <returns>position after AM/PM if it starts at the start index, otherwise the start index</returns>
	/// <exception cref="ArgumentNullException"/>
	/// <exception cref="ArgumentException"/>
	/// <exception cref="ArgumentOutOfRangeException"/>
	internal override int ScanToken(string strFormat,int iStartIndex)
	{
		int iLength=0;
		if(strFormat==null)
			throw new ArgumentNullException("strFormat");

		iLength=strFormat.Length;

		if(iLength==0)
			throw new System.ArgumentException("strFormat");
		
		if(iStartIndex<0||iStartIndex>iLength-1)
			throw new System.ArgumentOutOfRangeException("iStartIndex",iStartIndex,"iStartIndex");

		if(string.Compare(strFormat,iStartIndex,PMFormat,0,MinLengthFormat,true)==0)
		{
			Token=Module.Decode("", 15);
			iStartIndex=iStartIndex+MinLengthFormat;
		}

		return iStartIndex;
	}

	internal override TokenKind2 Kind() { return TokenKind2.sut_AMPM; }
	static BackrefRule()
	{
		MinLengthFormat=AMPMFormat.Length;
	}
}

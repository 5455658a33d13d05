/// <summary>
/// A '?' digit placeholder. When the digit count is zero, no thousands separator is shown and the
/// value is below 1, it yields a single space; otherwise DigitItem formats the digit.
/// </summary>
internal class ConditionalRule : DigitItem
{
	private const string str_number_sign=" ";
	private const char NoValueCharSplitter='?';
	/// <summary>What a '?' digit shows for an insignificant zero.</summary>
	private const string StringValue_0=str_number_sign;

	internal override string FormatDigit( double dValue, int idecimalPlaces, bool isShowThousendSeparator )
	{
		if (idecimalPlaces==0 && !isShowThousendSeparator && dValue<1)
			return StringValue_0;

		return base.FormatDigit(dValue, idecimalPlaces, isShowThousendSeparator);
	}

	internal override char Marker() { return '?'; }
	internal override TokenKind2 Kind() { return TokenKind2.sued_MitCent; }
}

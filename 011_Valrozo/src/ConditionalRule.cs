internal class ConditionalRule : DigitItem
{
	private const string str_number_sign=" ";
	private const char NoValueCharSplitter='?';

	internal override string FormatDigit( double dValue, int idecimalPlaces, bool isShowThousendSeparator )
	{
		if (idecimalPlaces==0 && !isShowThousendSeparator && dValue<1)
			return StringValue_0;

		return base.FormatDigit(dValue, idecimalPlaces, isShowThousendSeparator);
	}

	internal override char Marker{get{return '?'; }}
	internal override TokenKind2 Kind{get{return TokenKind2.sued_MitCent; }}
}

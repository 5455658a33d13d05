// 数式作成：桁指定子（0）
internal class ZeroDigitToken : DigitItem
{
    private const char ZeroChar = '0';

    // (外構Overrides) テキスト文字
    internal override char Symbol()
    {
        // Returns the literal '0' rather than ZeroChar; both hold the same character.
        return '0';
    }

    internal override TokenKind2 Kind()
    {
        return TokenKind2.s;
    }
}

// 数式トークン生成クラス
internal class TokenFactory : UnsupportedTokenFactory
{
    /// <summary>
    /// Both factory methods return a new MemNoMemoryNToken, and CreateFromText passes the given
    /// text to its constructor.
    /// </summary>
    internal override FormulaToken Create()
    {
        return new MemNoMemoryNToken();
    }

    internal override FormulaToken CreateFromText(string text)
    {
        return new MemNoMemoryNToken(text);
    }
}

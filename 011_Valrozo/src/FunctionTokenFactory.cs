class FunctionTokenFactory : UnsupportedTokenFactory
{
    internal override FormulaToken Create()
    {
        return new a1e();
    }

    internal override FormulaToken CreateFromTextWithFormat(string text, Document2 format)
    {
        return new a1e(text, format);
    }
}

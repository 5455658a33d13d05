/// <summary>
/// Creates RefError3dToken instances, either empty or from text; every other creation method throws
/// NotSupportedException.
/// </summary>
class FunctionTokenFactory : UnsupportedTokenFactory
{
    internal override FormulaToken Create()
    {
        return new RefError3dToken();
    }

    internal override FormulaToken CreateFromTextWithFormat(string text, Document2 format)
    {
        return new RefError3dToken(text, format);
    }
}

/// <summary>
/// Abstract contract for subclasses that create a ParserEvent, initialize themselves from an
/// IAutoFlushable, and return an HtmlToken.
/// </summary>
internal abstract class HtmlTokenSource
{
    public abstract ParserEvent CreateEncoder();

    public abstract void Initialize(IAutoFlushable A_0);

    public abstract HtmlToken Options();
}

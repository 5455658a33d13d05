using IPictureCursor = IAutoFlushable;
using IEncoder = ParserEvent;
using ScanState = Document;
/// <summary>
/// Subclasses must supply an encoder, its setup and its options.
/// </summary>
internal abstract class EncoderFactory
{
    public abstract IEncoder CreateEncoder();

    public abstract void Initialize(IPictureCursor A_0);

    public abstract ScanState Options();
}

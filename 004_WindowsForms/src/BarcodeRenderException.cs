/// <summary>
/// An exception with the three usual constructors, each passing its arguments to System.Exception.
/// </summary>
internal sealed class BarcodeRenderException : System.Exception
{
    public BarcodeRenderException() { }
    public BarcodeRenderException(string message) : base(message) { }
    public BarcodeRenderException(string message, System.Exception innerException) : base(message, innerException) { }
}

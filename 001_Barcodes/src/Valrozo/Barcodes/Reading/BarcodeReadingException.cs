namespace Valrozo.Barcodes.Reading;

/// <summary>
///     Errors that occur during barcode reading.
/// </summary>
public class BarcodeReadingException : BarcodeException {

    /// <summary>
    /// Internal, so only this assembly raises the exception.
    /// </summary>
    internal BarcodeReadingException(System.String message) : base(message) {
    }

    /// <summary>
    /// Callers get a fixed message when no detail is given.
    /// </summary>
    internal BarcodeReadingException() : base("Unknown barcode reading exception.") {
    }
}

/// <summary>
/// Subtype of ArgumentSizeException, caught by handlers for it or AnnotationException; its three
/// constructors forward arguments unchanged.
/// </summary>
internal class InvalidSizeException : ArgumentSizeException {
    public InvalidSizeException() {
    }
    public InvalidSizeException(string message) : base(message) {
    }
    public InvalidSizeException(string message, System.Exception innerException) : base(message, innerException) {
    }
}

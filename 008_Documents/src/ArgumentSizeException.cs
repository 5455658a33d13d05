/// <summary>
/// Exception type derived from AnnotationException, whose empty, message and message-plus-inner
/// constructors pass their arguments straight to the base.
/// </summary>
internal class ArgumentSizeException : AnnotationException {
    public ArgumentSizeException() {
    }
    public ArgumentSizeException(string message) : base(message) {
    }
    public ArgumentSizeException(string message, System.Exception innerException) : base(message, innerException) {
    }
}

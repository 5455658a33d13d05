/// <summary>
/// Signals annotation content errors; the parameterless and inner-exception-only constructors pass
/// the fixed default text, and every constructor ends in the InvalidContentException base.
/// </summary>
internal class AnnotationException : InvalidContentException {
    private const string DefaultMessage = "Annotation exception.";
    public AnnotationException() : this("Annotation exception.") {
    }
    public AnnotationException(System.Exception innerException) : this("Annotation exception.", innerException) {
    }
    public AnnotationException(string message) : base(message) {
    }
    public AnnotationException(string message, System.Exception innerException) : base(message, innerException) {
    }
}

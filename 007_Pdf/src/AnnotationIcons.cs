/// <summary>
/// Maps each of four AnnotationIcon values to its PDF icon name; any other value falls out of the
/// switch and throws ArgumentException.
/// </summary>
internal static class AnnotationIcons {
    public static string GetIconName(AnnotationIcon icon) {
        switch (icon) {
            case AnnotationIcon.PushPin:
                return "PushPin";
            case AnnotationIcon.Tag:
                return "Tag";
            case AnnotationIcon.Graph:
                return "Graph";
            case AnnotationIcon.Paperclip:
                return "Paperclip";
        }
        throw new System.ArgumentException();
    }
}

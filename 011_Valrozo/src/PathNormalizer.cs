/// <summary>
/// Prefixes a non-empty path with '/' when it lacks one; null and empty strings come back
/// unchanged.
/// </summary>
internal class PathNormalizer : ITextFormatter
{
    public string Format(string path)
    {
        if (path == null)
        {
            return path;
        }
        if (path.Length > 0 && path[0] != '/')
        {
            path = string.Concat('/', path);
        }
        return path;
    }
}

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Perset effect container types
    /// </summary>
    public enum EffectContainerType
    {
        Sibling,
        Tree
    }
}

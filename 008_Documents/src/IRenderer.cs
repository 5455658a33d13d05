/// <summary>
/// Implementers write their own output into the caller-supplied RecordStreamWriter.
/// </summary>
internal interface IRenderer
{
    void Render(RecordStreamWriter writer);
}

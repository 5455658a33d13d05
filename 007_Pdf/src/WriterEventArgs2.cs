/// <summary>
/// Event arguments carrying a Serializer; the constructor rejects null, so GetWriter never returns
/// null.
/// </summary>
internal class WriterEventArgs2 : System.EventArgs {
    private Serializer writer;
    internal WriterEventArgs2(Serializer writer) {
        if (writer == null) {
            throw new System.ArgumentNullException("writer");
        }
        this.writer = writer;
    }
    internal Serializer GetWriter() {
        return writer;
    }
}

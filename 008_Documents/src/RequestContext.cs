/// <summary>
/// Moves text between a TextHolder and a Document. ExportText passes Text through StringValue.a
/// into document.a only when Text is non-null. ImportText copies back document.a().a() only when
/// document.a() is non-null and its HasValueCore() returns true.
/// </summary>
internal class RequestContext
{
    public RequestContext() { }
}

internal class MessageMapper
{
    public MessageMapper() { }

    public static void Bind(RequestContext context, IsCommentModel model)
    {
        return;
    }


    public static void Bind(IsCommentModel model, RequestContext context)
    {
        return;
    }

    /// <summary>
    /// When Text is unset, no call reaches the document, so any value already held there stays in
    /// place.
    /// </summary>
    public static void ExportText(TextHolder holder, Document document)
    {
        if (holder.Text != null)
        {
            document.a(StringValue.a(holder.Text));
        }
    }

    public static void ImportText(Document document, TextHolder holder)
    {
        if (document.a() != null && document.a().HasValueCore())
        {
            holder.Text = document.a().a();
        }
    }
}

internal class TextHolder
{
    private string text;

    public TextHolder() { }

    public string Text
    {
        get
        {
            return this.text;
        }
        set
        {
            this.text = value;
        }
    }
}

/*
 * Link annotation whose action is a UriAction. WriteSubtype writes the Link subtype and puts that
 * action in the A entry. The URI is stored on the action and must be non-null and non-empty.
 */
using System.Drawing;

/// <summary>
/// This class represents a link annotation that opens an URI.
/// </summary>
internal class LinkAnnotation : ActionLinkBase
{
    #region Fields (1)

    private UriAction uriAction;

    #endregion Fields

    #region Constructors (2)

    public LinkAnnotation(RectangleF rectangle) : base(rectangle)
    {
        this.uriAction = new UriAction();
    }
    public LinkAnnotation(RectangleF rectangle, string uri) : base(rectangle)
    {
        // The action is created before validation so that SetUri below has an object to write
        // into. Null or empty input throws.
        this.uriAction = new UriAction();

        if (uri == null)
            throw new System.ArgumentNullException("uri");

        if (uri.Length == 0)
            throw new System.ArgumentException("uri");

        this.SetUri(uri);
    }

    #endregion Constructors

    #region Methods (1)

    protected override void WriteSubtype()
    {
        base.WriteSubtype();

        this.Dictionary.Set("Subtype", new PdfName("Link"));
        this.Dictionary.Set("A", this.uriAction);
    }

    #endregion Methods

    #region Properties (3)

    public override Action Action()
    {
        return base.Action();
    }

    public override void Action(Action value)
    {
            base.Action(value);
            // Passes the value to both the base class and the URI action, so the A entry written
            // later reflects it.
            this.uriAction.SetAction(value);
    }
    public string GetUri()
    {
        return this.uriAction.Uri;
    }
    public void SetUri(string value)
    {
        if (value == null)
            throw new System.ArgumentNullException("uri");

        if (value.Length == 0)
            throw new System.ArgumentException("Uri");

        if (this.uriAction.Uri != value)
            this.uriAction.Uri = value;
    }

    #endregion Properties
}

/// <summary>
/// Holds one article's values in private nullable fields. Each field is read by a parameterless
/// getter and written by a setter that stores its argument unchanged. There is no constructor or
/// initializer, so every getter returns null until its setter runs. Several setters share a name
/// across different parameter types, so C# overload resolution on the argument's static type
/// decides which field a call writes. The comments below map each such overload to its field.
/// </summary>
internal class ArticleRecord
{
    #region Fields
    /// <summary>
    /// Nothing here validates, trims or cross-checks values, so for example isDraft and isPublished
    /// can both be true at once.
    /// </summary>
    bool? isApproved;
    bool? isReviewed;
    string summary;
    bool? isPublished;
    bool? isHidden;
    string author;
    string editor;
    string publisher;
    long? views;
    long? likes;
    long? shares;
    bool? isFeatured;
    Sequence? genre;
    bool? isLocalized;
    Mode3d? tier;
    bool? isSponsored;
    float? score;
    bool? isPinned;
    string headline;
    string subtitle;
    ToggleState3? stamp;
    bool? isExported;
    string slug;
    bool? isIndexed;
    long? size;
    string body;
    string caption;
    string footer;
    string header;
    string tagline;
    bool? isCached;
    bool? isDraft;
    string path;
    #endregion

    #region Properties

    public bool? IsApproved()
    {
        return this.isApproved;
    }

    /// <summary>
    /// This SetGenre overload takes bool? and writes isApproved, so SetGenre(true) sets
    /// IsApproved(). A bare SetGenre(null) does not compile because several overloads accept null;
    /// cast it instead, as in SetGenre((bool?)null).
    /// </summary>
    public void SetGenre(bool? A_0)
    {
        this.isApproved = A_0;
    }

    public bool? IsReviewed()
    {
        return this.isReviewed;
    }

    public void SetIsReviewed(bool? A_0)
    {
        this.isReviewed = A_0;
    }

    public string Summary()
    {
        return this.summary;
    }

    public void SetSummary(string A_0)
    {
        this.summary = A_0;
    }

    public bool? IsPublished()
    {
        return this.isPublished;
    }

    public void SetIsPublished(bool? A_0)
    {
        this.isPublished = A_0;
    }

    public bool? IsHidden()
    {
        return this.isHidden;
    }

    public void SetIsHidden(bool? A_0)
    {
        this.isHidden = A_0;
    }

    public string Author()
    {
        return this.author;
    }

    public void SetAuthor(string A_0)
    {
        this.author = A_0;
    }

    public string Editor()
    {
        return this.editor;
    }

    public void SetEditor(string A_0)
    {
        this.editor = A_0;
    }

    public string Publisher()
    {
        return this.publisher;
    }

    public void SetPublisher(string A_0)
    {
        this.publisher = A_0;
    }

    public long? Views()
    {
        return this.views;
    }

    /// <summary>
    /// Takes long? and writes views, which Views() reads. SetIsPinned(true) instead picks the bool?
    /// overload, which writes isPinned.
    /// </summary>
    public void SetIsPinned(long? A_0)
    {
        this.views = A_0;
    }

    public long? Likes()
    {
        return this.likes;
    }

    /// <summary>
    /// Takes long? and writes likes, which Likes() reads. SetIsCached(true) goes to the bool?
    /// overload, which writes isCached.
    /// </summary>
    public void SetIsCached(long? A_0)
    {
        this.likes = A_0;
    }

    public long? Shares()
    {
        return this.shares;
    }

    /// <summary>
    /// Takes long? and writes shares, which Shares() reads. A bool? argument goes to the overload
    /// that writes isIndexed.
    /// </summary>
    public void SetIsIndexed(long? A_0)
    {
        this.shares = A_0;
    }

    public bool? IsFeatured()
    {
        return this.isFeatured;
    }

    public void SetIsFeatured(bool? A_0)
    {
        this.isFeatured = A_0;
    }

    public Sequence? Genre()
    {
        return this.genre;
    }

    /// <summary>
    /// Takes Sequence? and is the only SetGenre overload that writes genre, the field Genre()
    /// returns.
    /// </summary>
    public void SetGenre(Sequence? A_0)
    {
        this.genre = A_0;
    }

    public bool? IsLocalized()
    {
        return this.isLocalized;
    }

    public void SetIsLocalized(bool? A_0)
    {
        this.isLocalized = A_0;
    }

    public Mode3d? Tier()
    {
        return this.tier;
    }

    /// <summary>
    /// Writes tier, which Tier() reads, when the argument's static type is Mode3d?.
    /// </summary>
    public void SetGenre(Mode3d? A_0)
    {
        this.tier = A_0;
    }

    public bool? IsSponsored()
    {
        return this.isSponsored;
    }

    public void SetIsSponsored(bool? A_0)
    {
        this.isSponsored = A_0;
    }

    public float? Score()
    {
        return this.score;
    }

    /// <summary>
    /// Writes score, which Score() reads. An int argument such as 5 converts to both long? and
    /// float?, and C# prefers long?, so SetGenre(5) lands in size instead; pass 5f to reach score.
    /// </summary>
    public void SetGenre(float? A_0)
    {
        this.score = A_0;
    }

    public bool? IsPinned()
    {
        return this.isPinned;
    }

    public void SetIsPinned(bool? A_0)
    {
        this.isPinned = A_0;
    }

    public string Headline()
    {
        return this.headline;
    }

    public void SetHeadline(string A_0)
    {
        this.headline = A_0;
    }

    public string Subtitle()
    {
        return this.subtitle;
    }

    public void SetSubtitle(string A_0)
    {
        this.subtitle = A_0;
    }

    public ToggleState3? Stamp()
    {
        return this.stamp;
    }

    /// <summary>
    /// Writes stamp, which Stamp() reads, for ToggleState3? arguments.
    /// </summary>
    public void SetGenre(ToggleState3? A_0)
    {
        this.stamp = A_0;
    }

    public bool? IsExported()
    {
        return this.isExported;
    }

    public void SetIsExported(bool? A_0)
    {
        this.isExported = A_0;
    }

    public string Slug()
    {
        return this.slug;
    }

    public void SetSlug(string A_0)
    {
        this.slug = A_0;
    }

    public bool? IsIndexed()
    {
        return this.isIndexed;
    }

    public void SetIsIndexed(bool? A_0)
    {
        this.isIndexed = A_0;
    }

    public long? Size()
    {
        return this.size;
    }

    /// <summary>
    /// Writes size, which Size() reads. Integer arguments such as SetGenre(5) resolve to this
    /// overload rather than the float? one.
    /// </summary>
    public void SetGenre(long? A_0)
    {
        this.size = A_0;
    }

    public string Body()
    {
        return this.body;
    }

    public void SetBody(string A_0)
    {
        this.body = A_0;
    }

    public string Caption()
    {
        return this.caption;
    }

    public void SetCaption(string A_0)
    {
        this.caption = A_0;
    }

    public string Footer()
    {
        return this.footer;
    }

    public void SetFooter(string A_0)
    {
        this.footer = A_0;
    }

    public string Header()
    {
        return this.header;
    }

    public void SetHeader(string A_0)
    {
        this.header = A_0;
    }

    public string Tagline()
    {
        return this.tagline;
    }

    public void SetTagline(string A_0)
    {
        this.tagline = A_0;
    }

    public bool? IsCached()
    {
        return this.isCached;
    }

    public void SetIsCached(bool? A_0)
    {
        this.isCached = A_0;
    }

    public bool? IsDraft()
    {
        return this.isDraft;
    }

    public void SetIsDraft(bool? A_0)
    {
        this.isDraft = A_0;
    }

    public string Path()
    {
        return this.path;
    }

    public void SetPath(string A_0)
    {
        this.path = A_0;
    }

    #endregion
}

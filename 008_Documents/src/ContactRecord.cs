/// <summary>
/// Holds one contact's values, address parts and a parent SchedulePair in private fields. Each
/// field is read by a parameterless getter and written by a setter that stores its argument
/// unchanged. Fields start at their default value and stay there until set. Five overloads named
/// SetIsArchived write different fields, chosen by the argument's static type, so the field a call
/// changes depends on what the caller passes.
/// </summary>
internal class ContactRecord
{
    #region Fields
    /// <summary>
    /// No field is checked against another, and setting isLocked or isDeleted does not stop later
    /// setter calls from changing values.
    /// </summary>
    bool? isEnabled;
    string title;
    decimal? price;
    Mode3e? status;
    string description;
    string code;
    string owner;
    bool? isVisible;
    string notes;
    string region;
    string category;
    string email;
    string phone;
    Priority2? priority;
    bool? isArchived;
    string street;
    string city;
    string country;
    string postalCode;
    bool? isLocked;
    string alias;
    bool? isDeleted;
    string label;
    string comment;
    string reference;
    Index2? level;
    SchedulePair parent;
    #endregion

    #region Properties

    public bool? IsEnabled()
    {
        return this.isEnabled;
    }

    public void SetIsEnabled(bool? A_0)
    {
        this.isEnabled = A_0;
    }

    public string Title()
    {
        return this.title;
    }

    public void SetTitle(string A_0)
    {
        this.title = A_0;
    }

    public decimal? Price()
    {
        return this.price;
    }

    /// <summary>
    /// Takes decimal? and writes price, which Price() reads. A decimal literal such as 9.99m
    /// resolves to this overload.
    /// </summary>
    public void SetIsArchived(decimal? A_0)
    {
        this.price = A_0;
    }

    public Mode3e? Status()
    {
        return this.status;
    }

    /// <summary>
    /// Writes status, which Status() reads, for Mode3e? arguments.
    /// </summary>
    public void SetIsArchived(Mode3e? A_0)
    {
        this.status = A_0;
    }

    public string Description()
    {
        return this.description;
    }

    public void SetDescription(string A_0)
    {
        this.description = A_0;
    }

    public string Code()
    {
        return this.code;
    }

    public void SetCode(string A_0)
    {
        this.code = A_0;
    }

    public string Owner()
    {
        return this.owner;
    }

    public void SetOwner(string A_0)
    {
        this.owner = A_0;
    }

    public bool? IsVisible()
    {
        return this.isVisible;
    }

    public void SetIsVisible(bool? A_0)
    {
        this.isVisible = A_0;
    }

    public string Notes()
    {
        return this.notes;
    }

    public void SetNotes(string A_0)
    {
        this.notes = A_0;
    }

    public string Region()
    {
        return this.region;
    }

    public void SetRegion(string A_0)
    {
        this.region = A_0;
    }

    public string Category()
    {
        return this.category;
    }

    public void SetCategory(string A_0)
    {
        this.category = A_0;
    }

    public string Email()
    {
        return this.email;
    }

    /// <summary>
    /// Stores the text as given, with no format check.
    /// </summary>
    public void SetEmail(string A_0)
    {
        this.email = A_0;
    }

    public string Phone()
    {
        return this.phone;
    }

    public void SetPhone(string A_0)
    {
        this.phone = A_0;
    }

    public Priority2? Priority()
    {
        return this.priority;
    }

    /// <summary>
    /// Writes priority, which Priority() reads, for Priority2? arguments.
    /// </summary>
    public void SetIsArchived(Priority2? A_0)
    {
        this.priority = A_0;
    }

    public bool? IsArchived()
    {
        return this.isArchived;
    }

    /// <summary>
    /// This bool? overload is the only one that writes isArchived. A bare null argument matches
    /// several overloads and does not compile, so cast it, as in SetIsArchived((bool?)null).
    /// </summary>
    public void SetIsArchived(bool? A_0)
    {
        this.isArchived = A_0;
    }

    public string Street()
    {
        return this.street;
    }

    public void SetStreet(string A_0)
    {
        this.street = A_0;
    }

    public string City()
    {
        return this.city;
    }

    public void SetCity(string A_0)
    {
        this.city = A_0;
    }

    public string Country()
    {
        return this.country;
    }

    public void SetCountry(string A_0)
    {
        this.country = A_0;
    }

    public string PostalCode()
    {
        return this.postalCode;
    }

    /// <summary>
    /// Kept as a string, so leading zeros and letters pass through exactly as given.
    /// </summary>
    public void SetPostalCode(string A_0)
    {
        this.postalCode = A_0;
    }

    public bool? IsLocked()
    {
        return this.isLocked;
    }

    public void SetIsLocked(bool? A_0)
    {
        this.isLocked = A_0;
    }

    public string Alias()
    {
        return this.alias;
    }

    public void SetAlias(string A_0)
    {
        this.alias = A_0;
    }

    public bool? IsDeleted()
    {
        return this.isDeleted;
    }

    public void SetIsDeleted(bool? A_0)
    {
        this.isDeleted = A_0;
    }

    public string Label()
    {
        return this.label;
    }

    public void SetLabel(string A_0)
    {
        this.label = A_0;
    }

    public string Comment()
    {
        return this.comment;
    }

    public void SetComment(string A_0)
    {
        this.comment = A_0;
    }

    public string Reference()
    {
        return this.reference;
    }

    public void SetReference(string A_0)
    {
        this.reference = A_0;
    }

    public Index2? Level()
    {
        return this.level;
    }

    /// <summary>
    /// Writes level, which Level() reads, for Index2? arguments.
    /// </summary>
    public void SetIsArchived(Index2? A_0)
    {
        this.level = A_0;
    }

    public SchedulePair Parent()
    {
        return this.parent;
    }

    /// <summary>
    /// Stores the given SchedulePair with no check, and Parent() returns whatever was last passed
    /// here.
    /// </summary>
    public void SetParent(SchedulePair A_0)
    {
        this.parent = A_0;
    }

    #endregion
}

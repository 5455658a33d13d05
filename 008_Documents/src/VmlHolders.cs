/// <summary>
/// Plain data holders with no logic: each private field has a getter method named for it and, in
/// most classes, a Set method. Neither checks, copies nor converts what passes through, so a getter
/// returns exactly the value or reference last stored. Every field is nullable or a reference type,
/// so a new instance reports null everywhere until set. Records link only through reference fields,
/// such as OrderRecord to FlagSet and ContainerRecord to NoteRecord, DateHolder and TimeHolder, so
/// setting one shares the object rather than copying it.
/// </summary>
internal class FilterState {
    /// <summary>
    /// Nullable, so null stays distinct from false.
    /// </summary>
    private bool? flag;

    public bool? Flag()
    {
        return this.flag;
    }

    public void SetFlag(bool? value)
    {
        this.flag = value;
    }
    private string text;

    public string Text()
    {
        return this.text;
    }

    /// <summary>
    /// The setter is an overload of Text taking a string, not a SetText method; calling Text with
    /// an argument writes, without one reads.
    /// </summary>
    public void Text(string value)
    {
        this.text = value;
    }
    public FilterState() {
    }
}
/// <summary>
/// This adds no members of its own, so it carries only what BaseOptions provides.
/// </summary>
internal class RecordExtension : BaseOptions {
    public RecordExtension() {
    }
}
/// <summary>
/// With no members, an instance only marks that the part is present, and a null reference marks it
/// absent.
/// </summary>
internal class ExtraInfo {
    public ExtraInfo() {
    }
}
/// <summary>
/// Each flag is bool?, which allows three states: null means not set, as distinct from false.
/// </summary>
internal class FlagSet {
    /// <summary>
    /// Like every flag in this class, starts null and returns to null only when SetIsValid is given
    /// null.
    /// </summary>
    private bool? isValid;

    public bool? IsValid()
    {
        return this.isValid;
    }

    public void SetIsValid(bool? value)
    {
        this.isValid = value;
    }
    private bool? isSelected;

    public bool? IsSelected()
    {
        return this.isSelected;
    }

    public void SetIsSelected(bool? value)
    {
        this.isSelected = value;
    }
    private bool? isEnabled;

    public bool? IsEnabled()
    {
        return this.isEnabled;
    }

    public void SetIsEnabled(bool? value)
    {
        this.isEnabled = value;
    }
    /// <summary>
    /// ExpiresAt is typed OrderKind? rather than a date type, so it takes only values of that type,
    /// and null leaves it unset.
    /// </summary>
    private OrderKind? expiresAt;

    public OrderKind? ExpiresAt()
    {
        return this.expiresAt;
    }

    /// <summary>
    /// Stores the value as given; any OrderKind? is accepted, with no range check.
    /// </summary>
    public void SetExpiresAt(OrderKind? value)
    {
        this.expiresAt = value;
    }
    private bool? isApproved;

    public bool? IsApproved()
    {
        return this.isApproved;
    }

    public void SetIsApproved(bool? value)
    {
        this.isApproved = value;
    }
    private bool? isArchived;

    public bool? IsArchived()
    {
        return this.isArchived;
    }

    public void SetIsArchived(bool? value)
    {
        this.isArchived = value;
    }
    private bool? isDeleted;

    public bool? IsDeleted()
    {
        return this.isDeleted;
    }

    public void SetIsDeleted(bool? value)
    {
        this.isDeleted = value;
    }
    private bool? isReviewed;

    public bool? IsReviewed()
    {
        return this.isReviewed;
    }

    public void SetIsReviewed(bool? value)
    {
        this.isReviewed = value;
    }
    private bool? isPublished;

    public bool? IsPublished()
    {
        return this.isPublished;
    }

    public void SetIsPublished(bool? value)
    {
        this.isPublished = value;
    }
    private bool? isHidden;

    public bool? IsHidden()
    {
        return this.isHidden;
    }

    public void SetIsHidden(bool? value)
    {
        this.isHidden = value;
    }
    private bool? isFeatured;

    public bool? IsFeatured()
    {
        return this.isFeatured;
    }

    public void SetIsFeatured(bool? value)
    {
        this.isFeatured = value;
    }
    private bool? isPinned;

    public bool? IsPinned()
    {
        return this.isPinned;
    }

    public void SetIsPinned(bool? value)
    {
        this.isPinned = value;
    }
    /// <summary>
    /// Leaves every flag null; nothing here sets defaults.
    /// </summary>
    public FlagSet() {
    }
}
/// <summary>
/// No members, so a MetaInfo held by RequestRecord can only be present or null.
/// </summary>
internal class MetaInfo {
    public MetaInfo() {
    }
}
/// <summary>
/// Every field starts null, and no member checks one field against another, so any mix of set and
/// unset values can occur.
/// </summary>
internal class RequestRecord {
    private StatusCode? status;

    public StatusCode? Status()
    {
        return this.status;
    }

    public void SetStatus(StatusCode? value)
    {
        this.status = value;
    }
    /// <summary>
    /// Title, description, reference and notes are strings stored as given; null and empty stay
    /// distinct.
    /// </summary>
    private string title;

    public string Title()
    {
        return this.title;
    }

    public void SetTitle(string value)
    {
        this.title = value;
    }
    private string description;

    public string Description()
    {
        return this.description;
    }

    public void SetDescription(string value)
    {
        this.description = value;
    }
    private string reference;

    public string Reference()
    {
        return this.reference;
    }

    public void SetReference(string value)
    {
        this.reference = value;
    }
    private string notes;

    public string Notes()
    {
        return this.notes;
    }

    public void SetNotes(string value)
    {
        this.notes = value;
    }
    private Flag2? priority;

    public Flag2? Priority()
    {
        return this.priority;
    }

    public void SetPriority(Flag2? value)
    {
        this.priority = value;
    }
    /// <summary>
    /// Result is a ToggleState? and priority a Flag2?, both stored and returned as given.
    /// </summary>
    private ToggleState? result;

    public ToggleState? Result()
    {
        return this.result;
    }

    public void SetResult(ToggleState? value)
    {
        this.result = value;
    }
    /// <summary>
    /// The ExtraInfo reference is stored as given, so two records set with the same instance share
    /// it.
    /// </summary>
    private ExtraInfo extra;

    public ExtraInfo Extra()
    {
        return this.extra;
    }

    public void SetExtra(ExtraInfo value)
    {
        this.extra = value;
    }
    private MetaInfo meta;

    public MetaInfo Meta()
    {
        return this.meta;
    }

    public void SetMeta(MetaInfo value)
    {
        this.meta = value;
    }
    /// <summary>
    /// Owner holds the RequestDefaults reference as given; RequestRecord does not read anything
    /// from it.
    /// </summary>
    private RequestDefaults owner;

    public RequestDefaults Owner()
    {
        return this.owner;
    }

    public void SetOwner(RequestDefaults value)
    {
        this.owner = value;
    }
    public RequestRecord() {
    }
}
internal class ItemRecord {
    /// <summary>
    /// Count is int?, so null, meaning unset, stays distinct from a count of zero, and negative
    /// values are not rejected.
    /// </summary>
    private int? count;

    public int? Count()
    {
        return this.count;
    }

    public void SetCount(int? value)
    {
        this.count = value;
    }
    /// <summary>
    /// IsActive and IsDefault are separate three-state flags; nothing links them, so both can be
    /// true at once.
    /// </summary>
    private bool? isActive;

    public bool? IsActive()
    {
        return this.isActive;
    }

    public void SetIsActive(bool? value)
    {
        this.isActive = value;
    }
    /// <summary>
    /// Label is stored as given; an empty string and null remain different values.
    /// </summary>
    private string label;

    public string Label()
    {
        return this.label;
    }

    public void SetLabel(string value)
    {
        this.label = value;
    }
    private bool? isDefault;

    public bool? IsDefault()
    {
        return this.isDefault;
    }

    public void SetIsDefault(bool? value)
    {
        this.isDefault = value;
    }
    public ItemRecord() {
    }
}
internal class DateHolder {
    /// <summary>
    /// Dates in these holders are OrderKind? values, not DateTime, so reading them as calendar
    /// dates needs a conversion outside these classes.
    /// </summary>
    private OrderKind? date;

    public OrderKind? Date()
    {
        return this.date;
    }

    /// <summary>
    /// Stores the OrderKind? unchanged; no conversion or validation happens here.
    /// </summary>
    public void SetDate(OrderKind? value)
    {
        this.date = value;
    }
    public DateHolder() {
    }
}
/// <summary>
/// Names and email are stored as given, with no trimming or format check; ContactRecord2 is a
/// distinct class from ContactRecord, which OrderRecord uses for shipTo.
/// </summary>
internal class ContactRecord2 {
    private string firstName;

    public string FirstName()
    {
        return this.firstName;
    }

    public void SetFirstName(string value)
    {
        this.firstName = value;
    }
    private string lastName;

    public string LastName()
    {
        return this.lastName;
    }

    public void SetLastName(string value)
    {
        this.lastName = value;
    }
    /// <summary>
    /// Birthday, like the other dates in these holders, is an OrderKind? value.
    /// </summary>
    private OrderKind? birthday;

    public OrderKind? Birthday()
    {
        return this.birthday;
    }

    public void SetBirthday(OrderKind? value)
    {
        this.birthday = value;
    }
    private string email;

    public string Email()
    {
        return this.email;
    }

    public void SetEmail(string value)
    {
        this.email = value;
    }
    public ContactRecord2() {
    }
}
/// <summary>
/// Same shape as DateHolder, one OrderKind? date, but a separate class, so one cannot be passed
/// where the other is expected.
/// </summary>
internal class StampHolder {
    private OrderKind? date;

    public OrderKind? Date()
    {
        return this.date;
    }

    public void SetDate(OrderKind? value)
    {
        this.date = value;
    }
    public StampHolder() {
    }
}
/// <summary>
/// Adds nothing to BaseOptions, the same as RecordExtension, yet the two are separate types.
/// </summary>
internal class AuditRecord : BaseOptions {
    public AuditRecord() {
    }
}
/// <summary>
/// Kind and state use the Spacing2? and Mode3c? types; name and code are strings stored without
/// checks.
/// </summary>
internal class LinkRecord {
    private Spacing2? kind;

    public Spacing2? Kind()
    {
        return this.kind;
    }

    public void SetKind(Spacing2? value)
    {
        this.kind = value;
    }
    private string name;

    public string Name()
    {
        return this.name;
    }

    public void SetName(string value)
    {
        this.name = value;
    }
    private string code;

    public string Code()
    {
        return this.code;
    }

    public void SetCode(string value)
    {
        this.code = value;
    }
    private Mode3c? state;

    public Mode3c? State()
    {
        return this.state;
    }

    public void SetState(Mode3c? value)
    {
        this.state = value;
    }
    public LinkRecord() {
    }
}
/// <summary>
/// Holds one OrderKind? timestamp; ContainerRecord refers to it through its stamp field.
/// </summary>
internal class TimeHolder {
    private OrderKind? timestamp;

    public OrderKind? Timestamp()
    {
        return this.timestamp;
    }

    public void SetTimestamp(OrderKind? value)
    {
        this.timestamp = value;
    }
    public TimeHolder() {
    }
}
/// <summary>
/// Every member is nullable or a reference that starts as null, so a new OrderRecord has nothing
/// set and readers must check each value before use.
/// </summary>
internal class OrderRecord {
    /// <summary>
    /// IsRequired, IsShipped, IsPaid and IsCancelled are independent three-state flags; nothing
    /// prevents combinations such as shipped and cancelled together.
    /// </summary>
    private bool? isRequired;

    public bool? IsRequired()
    {
        return this.isRequired;
    }

    public void SetIsRequired(bool? value)
    {
        this.isRequired = value;
    }
    private bool? isShipped;

    public bool? IsShipped()
    {
        return this.isShipped;
    }

    public void SetIsShipped(bool? value)
    {
        this.isShipped = value;
    }
    private bool? isPaid;

    public bool? IsPaid()
    {
        return this.isPaid;
    }

    public void SetIsPaid(bool? value)
    {
        this.isPaid = value;
    }
    /// <summary>
    /// DueDate is an OrderKind? like the dates elsewhere, so null leaves it unset.
    /// </summary>
    private OrderKind? dueDate;

    public OrderKind? DueDate()
    {
        return this.dueDate;
    }

    public void SetDueDate(OrderKind? value)
    {
        this.dueDate = value;
    }
    private string remarks;

    public string Remarks()
    {
        return this.remarks;
    }

    public void SetRemarks(string value)
    {
        this.remarks = value;
    }
    /// <summary>
    /// Delivery is a ToggleState3?, a different type from the ToggleState? used by RequestRecord's
    /// result.
    /// </summary>
    private ToggleState3? delivery;

    public ToggleState3? Delivery()
    {
        return this.delivery;
    }

    public void SetDelivery(ToggleState3? value)
    {
        this.delivery = value;
    }
    private bool? isCancelled;

    public bool? IsCancelled()
    {
        return this.isCancelled;
    }

    public void SetIsCancelled(bool? value)
    {
        this.isCancelled = value;
    }
    /// <summary>
    /// Total is a whole-number long?, so it cannot hold fractional amounts directly, and null is
    /// distinct from a total of zero.
    /// </summary>
    private long? total;

    public long? Total()
    {
        return this.total;
    }

    public void SetTotal(long? value)
    {
        this.total = value;
    }
    private string sku;

    public string Sku()
    {
        return this.sku;
    }

    public void SetSku(string value)
    {
        this.sku = value;
    }
    private string summary;

    public string Summary()
    {
        return this.summary;
    }

    public void SetSummary(string value)
    {
        this.summary = value;
    }
    /// <summary>
    /// ShipTo is a ContactRecord, not the ContactRecord2 class above, so the two contact types are
    /// not interchangeable here.
    /// </summary>
    private ContactRecord shipTo;

    public ContactRecord ShipTo()
    {
        return this.shipTo;
    }

    public void SetShipTo(ContactRecord value)
    {
        this.shipTo = value;
    }
    /// <summary>
    /// Customer holds a SessionOptions reference stored as given, shared with any other holder of
    /// the same object.
    /// </summary>
    private SessionOptions customer;

    public SessionOptions Customer()
    {
        return this.customer;
    }

    public void SetCustomer(SessionOptions value)
    {
        this.customer = value;
    }
    private DetailSource shipment;

    public DetailSource Shipment()
    {
        return this.shipment;
    }

    public void SetShipment(DetailSource value)
    {
        this.shipment = value;
    }
    private Billing billing;

    public Billing Billing()
    {
        return this.billing;
    }

    public void SetBilling(Billing value)
    {
        this.billing = value;
    }
    private Discount discount;

    public Discount Discount()
    {
        return this.discount;
    }

    public void SetDiscount(Discount value)
    {
        this.discount = value;
    }
    /// <summary>
    /// Tax holds a ConnectionInfo and totals a DocumentSettings; each is stored as given, and a
    /// null leaves it unset.
    /// </summary>
    private ConnectionInfo tax;

    public ConnectionInfo Tax()
    {
        return this.tax;
    }

    public void SetTax(ConnectionInfo value)
    {
        this.tax = value;
    }
    private DocumentSettings totals;

    public DocumentSettings Totals()
    {
        return this.totals;
    }

    public void SetTotals(DocumentSettings value)
    {
        this.totals = value;
    }
    private ProfileOptions supplier;

    public ProfileOptions Supplier()
    {
        return this.supplier;
    }

    public void SetSupplier(ProfileOptions value)
    {
        this.supplier = value;
    }
    /// <summary>
    /// Flags holds a FlagSet by reference, so changes made through that FlagSet show through this
    /// order too.
    /// </summary>
    private FlagSet flags;

    public FlagSet Flags()
    {
        return this.flags;
    }

    public void SetFlags(FlagSet value)
    {
        this.flags = value;
    }
    private TagEntry approval;

    public TagEntry Approval()
    {
        return this.approval;
    }

    public void SetApproval(TagEntry value)
    {
        this.approval = value;
    }
    private ReportFilter note;

    public ReportFilter Note()
    {
        return this.note;
    }

    public void SetNote(ReportFilter value)
    {
        this.note = value;
    }
    public OrderRecord() {
    }
}
/// <summary>
/// Text and creation time, each settable through its Set method or an a overload below.
/// </summary>
internal class NoteRecord {
    private string text;

    public string Text()
    {
        return this.text;
    }

    public void SetText(string value)
    {
        this.text = value;
    }
    private OrderKind? created;

    public OrderKind? Created()
    {
        return this.created;
    }

    public void SetCreated(OrderKind? value)
    {
        this.created = value;
    }
    /// <summary>
    /// Leaves text and created null.
    /// </summary>
    public NoteRecord() {
    }

    /// <summary>The writer's spellings: a(OrderKind?) sets the extension mode, a(string) the data.</summary>
    public void a(OrderKind? value) { SetCreated(value); }

    /// <summary>
    /// Forwards to SetText, so a(string) and SetText write the same field, while a(OrderKind?)
    /// forwards to SetCreated; a literal null matches both overloads, so it needs a cast to pick
    /// one.
    /// </summary>
    public void a(string value) { SetText(value); }
}
/// <summary>
/// Holds an update time plus references to a NoteRecord, a DateHolder and a TimeHolder, all stored
/// as given and shared rather than copied.
/// </summary>
internal class ContainerRecord {
    private OrderKind? updated;

    public OrderKind? Updated()
    {
        return this.updated;
    }

    public void SetUpdated(OrderKind? value)
    {
        this.updated = value;
    }
    private NoteRecord note;

    public NoteRecord Note()
    {
        return this.note;
    }

    public void SetNote(NoteRecord value)
    {
        this.note = value;
    }
    /// <summary>
    /// Dates and stamp hold separate DateHolder and TimeHolder objects, each with its own single
    /// OrderKind? field.
    /// </summary>
    private DateHolder dates;

    public DateHolder Dates()
    {
        return this.dates;
    }

    public void SetDates(DateHolder value)
    {
        this.dates = value;
    }
    private TimeHolder stamp;

    public TimeHolder Stamp()
    {
        return this.stamp;
    }

    public void SetStamp(TimeHolder value)
    {
        this.stamp = value;
    }
    /// <summary>
    /// Leaves all four fields null.
    /// </summary>
    public ContainerRecord() {
    }

    /// <summary>The writer's spellings: a(OrderKind?) sets the extension mode, a(NoteRecord) the id map.</summary>
    public void a(OrderKind? value) { SetUpdated(value); }

    /// <summary>
    /// Forwards to SetNote, while a(OrderKind?) forwards to SetUpdated, so the argument type picks
    /// the field; a literal null matches both overloads and needs a cast to choose one.
    /// </summary>
    public void a(NoteRecord value) { SetNote(value); }
}

internal class FilterState {
    public bool? Flag { get; set; }
    public string Text { get; set; }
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
    public bool? IsValid { get; set; }
    public bool? IsSelected { get; set; }
    public bool? IsEnabled { get; set; }
    /// <summary>
    /// ExpiresAt is typed OrderKind? rather than a date type, so it takes only values of that type,
    /// and null leaves it unset.
    /// </summary>
    public OrderKind? ExpiresAt { get; set; }
    public bool? IsApproved { get; set; }
    public bool? IsArchived { get; set; }
    public bool? IsDeleted { get; set; }
    public bool? IsReviewed { get; set; }
    public bool? IsPublished { get; set; }
    public bool? IsHidden { get; set; }
    public bool? IsFeatured { get; set; }
    public bool? IsPinned { get; set; }
    public FlagSet() {
    }
}
internal class MetaInfo {
    public MetaInfo() {
    }
}
internal class RequestRecord {
    public StatusCode? Status { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public string Reference { get; set; }
    public string Notes { get; set; }
    public Flag2? Priority { get; set; }
    public ToggleState? Result { get; set; }
    public ExtraInfo Extra { get; set; }
    public MetaInfo Meta { get; set; }
    public RequestDefaults Owner { get; set; }
    public RequestRecord() {
    }
}
internal class ItemRecord {
    public int? Count { get; set; }
    public bool? IsActive { get; set; }
    public string Label { get; set; }
    public bool? IsDefault { get; set; }
    public ItemRecord() {
    }
}
internal class DateHolder {
    /// <summary>
    /// Dates in these holders are OrderKind? values, not DateTime, so reading them as calendar
    /// dates needs a conversion outside these classes.
    /// </summary>
    public OrderKind? Date { get; set; }
    public DateHolder() {
    }
}
internal class ContactRecord2 {
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public OrderKind? Birthday { get; set; }
    public string Email { get; set; }
    public ContactRecord2() {
    }
}
internal class StampHolder {
    public OrderKind? Date { get; set; }
    public StampHolder() {
    }
}
internal class AuditRecord : BaseOptions {
    public AuditRecord() {
    }
}
internal class LinkRecord {
    public Spacing2? Kind { get; set; }
    public string Name { get; set; }
    public string Code { get; set; }
    public Mode3c? State { get; set; }
    public LinkRecord() {
    }
}
internal class TimeHolder {
    public OrderKind? Timestamp { get; set; }
    public TimeHolder() {
    }
}
/// <summary>
/// Every member is nullable or a reference that starts as null, so a new OrderRecord has nothing
/// set and readers must check each value before use.
/// </summary>
internal class OrderRecord {
    public bool? IsRequired { get; set; }
    public bool? IsShipped { get; set; }
    public bool? IsPaid { get; set; }
    public OrderKind? DueDate { get; set; }
    public string Remarks { get; set; }
    public ToggleState3? Delivery { get; set; }
    public bool? IsCancelled { get; set; }
    /// <summary>
    /// Total is a whole-number long?, so it cannot hold fractional amounts directly, and null is
    /// distinct from a total of zero.
    /// </summary>
    public long? Total { get; set; }
    public string Sku { get; set; }
    public string Summary { get; set; }
    public ContactRecord ShipTo { get; set; }
    public SessionOptions Customer { get; set; }
    public DetailSource Shipment { get; set; }
    public Billing Billing { get; set; }
    public Discount Discount { get; set; }
    public ConnectionInfo Tax { get; set; }
    public DocumentSettings Totals { get; set; }
    public ProfileOptions Supplier { get; set; }
    public FlagSet Flags { get; set; }
    public TagEntry Approval { get; set; }
    public ReportFilter Note { get; set; }
    public OrderRecord() {
    }
}
internal class NoteRecord {
    public string Text { get; set; }
    public OrderKind? Created { get; set; }
    public NoteRecord() {
    }
}
internal class ContainerRecord {
    public OrderKind? Updated { get; set; }
    public NoteRecord Note { get; set; }
    public DateHolder Dates { get; set; }
    public TimeHolder Stamp { get; set; }
    public ContainerRecord() {
    }
}

/// <summary>
/// Holds one profile as 52 independent values (twenty-one nullable flags, nineteen strings, six
/// nullable values of four enum types and six nullable numbers), each exposed through a property
/// that reads or writes its field with no checks. The constructor assigns nothing, so every
/// property starts as null and stays so until set. Callers can therefore tell a value that was
/// never supplied from false, zero or an empty string. No setter updates another field or validates
/// its input, so properties can be read and written in any order.
/// </summary>
internal class ProfileRecord {
    private bool? isEnabled;
    private bool? isSelected;
    /// <summary>
    /// Name is stored apart from FirstName, LastName and Nickname, and nothing here builds one from
    /// the others, so setting only FirstName and LastName still leaves Name null.
    /// </summary>
    private string name;
    /// <summary>
    /// Kind, Origin and Source all use Step but are stored separately, so setting one leaves the
    /// other two unchanged; comparing them with == on the nullable values treats two nulls as
    /// equal.
    /// </summary>
    private Step? kind;
    private string address;
    private string email;
    private string phone;
    private string city;
    private bool? isVerified;
    private bool? isApproved;
    private string province;
    private bool? isActive;
    /// <summary>
    /// IsDeleted, IsArchived and IsDraft are separate flags with no rule between them here, so all
    /// three may be true at once.
    /// </summary>
    private bool? isDeleted;
    private FourStepKind? category;
    private string code;
    private string reference;
    /// <summary>
    /// The three tick fields are plain long? values with no conversion here; a comparison such as
    /// CreatedTicks &lt; UpdatedTicks yields false, and does not throw, when either side is null.
    /// </summary>
    private long? createdTicks;
    private long? updatedTicks;
    /// <summary>
    /// No setter keeps ExpiresTicks or UpdatedTicks later than CreatedTicks, so any ordering
    /// between them must be checked by the caller.
    /// </summary>
    private long? expiresTicks;
    private bool? isPinned;
    private string comment;
    /// <summary>
    /// IsLocked only records a value; no setter in this class reads it, so a profile with IsLocked
    /// true still accepts changes to every property.
    /// </summary>
    private bool? isLocked;
    private bool? isHidden;
    private bool? isFeatured;
    private Mode3d? priority;
    private bool? isArchived;
    /// <summary>
    /// Arithmetic on a float? carries null through: with Weight unset, Weight * 2 is null,
    /// Weight.Value throws InvalidOperationException, and GetValueOrDefault() gives 0.
    /// </summary>
    private float? weight;
    private bool? isDraft;
    private string summary;
    private string tag;
    /// <summary>
    /// Level's null is distinct from every ToggleState3 member, including whichever member has the
    /// value zero, because a nullable enum keeps a separate has-value flag.
    /// </summary>
    private ToggleState3? level;
    private bool? isShared;
    private Step? origin;
    private bool? isExported;
    private bool? isRequired;
    private bool? isMuted;
    /// <summary>
    /// Rank accepts any int, zero and negatives included; with Rank null, both Rank &gt; 0 and Rank
    /// &lt;= 0 are false, so nulls need their own place in any sort by Rank.
    /// </summary>
    private int? rank;
    private string firstName;
    private string lastName;
    private bool? isConfirmed;
    private bool? isTrusted;
    private Step? source;
    /// <summary>
    /// As a long?, SizeBytes holds sizes above int.MaxValue (2,147,483,647) without overflow, and
    /// nothing here rejects negative values.
    /// </summary>
    private long? sizeBytes;
    private string nickname;
    private bool? isRemote;
    private string department;
    private string team;
    private string street;
    /// <summary>
    /// This Title belongs only to ProfileRecord; it shares no code or state with ItemRecord2.Title.
    /// </summary>
    private string title;
    private bool? isOptional;
    private bool? isVisibleToAll;
    private string website;
    public ProfileRecord() {
    }
    /// <summary>
    /// Each property below returns its field unchanged, and its setter stores the value as passed,
    /// null included, so assigning null clears a value that was set earlier.
    /// </summary>
    public bool? IsEnabled {
        get {
            return this.isEnabled;
        }
        set {
            this.isEnabled = value;
        }
    }
    public bool? IsSelected {
        get {
            return this.isSelected;
        }
        set {
            this.isSelected = value;
        }
    }
    public string Name {
        get {
            return this.name;
        }
        set {
            this.name = value;
        }
    }
    public Step? Kind {
        get {
            return this.kind;
        }
        set {
            this.kind = value;
        }
    }
    public string Address {
        get {
            return this.address;
        }
        set {
            this.address = value;
        }
    }
    public string Email {
        get {
            return this.email;
        }
        set {
            this.email = value;
        }
    }
    public string Phone {
        get {
            return this.phone;
        }
        set {
            this.phone = value;
        }
    }
    public string City {
        get {
            return this.city;
        }
        set {
            this.city = value;
        }
    }
    public bool? IsVerified {
        get {
            return this.isVerified;
        }
        set {
            this.isVerified = value;
        }
    }
    public bool? IsApproved {
        get {
            return this.isApproved;
        }
        set {
            this.isApproved = value;
        }
    }
    public string Province {
        get {
            return this.province;
        }
        set {
            this.province = value;
        }
    }
    public bool? IsActive {
        get {
            return this.isActive;
        }
        set {
            this.isActive = value;
        }
    }
    public bool? IsDeleted {
        get {
            return this.isDeleted;
        }
        set {
            this.isDeleted = value;
        }
    }
    public FourStepKind? Category {
        get {
            return this.category;
        }
        set {
            this.category = value;
        }
    }
    public string Code {
        get {
            return this.code;
        }
        set {
            this.code = value;
        }
    }
    public string Reference {
        get {
            return this.reference;
        }
        set {
            this.reference = value;
        }
    }
    public long? CreatedTicks {
        get {
            return this.createdTicks;
        }
        set {
            this.createdTicks = value;
        }
    }
    public long? UpdatedTicks {
        get {
            return this.updatedTicks;
        }
        set {
            this.updatedTicks = value;
        }
    }
    public long? ExpiresTicks {
        get {
            return this.expiresTicks;
        }
        set {
            this.expiresTicks = value;
        }
    }
    public bool? IsPinned {
        get {
            return this.isPinned;
        }
        set {
            this.isPinned = value;
        }
    }
    public string Comment {
        get {
            return this.comment;
        }
        set {
            this.comment = value;
        }
    }
    public bool? IsLocked {
        get {
            return this.isLocked;
        }
        set {
            this.isLocked = value;
        }
    }
    public bool? IsHidden {
        get {
            return this.isHidden;
        }
        set {
            this.isHidden = value;
        }
    }
    public bool? IsFeatured {
        get {
            return this.isFeatured;
        }
        set {
            this.isFeatured = value;
        }
    }
    public Mode3d? Priority {
        get {
            return this.priority;
        }
        set {
            this.priority = value;
        }
    }
    public bool? IsArchived {
        get {
            return this.isArchived;
        }
        set {
            this.isArchived = value;
        }
    }
    public float? Weight {
        get {
            return this.weight;
        }
        set {
            this.weight = value;
        }
    }
    public bool? IsDraft {
        get {
            return this.isDraft;
        }
        set {
            this.isDraft = value;
        }
    }
    public string Summary {
        get {
            return this.summary;
        }
        set {
            this.summary = value;
        }
    }
    public string Tag {
        get {
            return this.tag;
        }
        set {
            this.tag = value;
        }
    }
    public ToggleState3? Level {
        get {
            return this.level;
        }
        set {
            this.level = value;
        }
    }
    public bool? IsShared {
        get {
            return this.isShared;
        }
        set {
            this.isShared = value;
        }
    }
    public Step? Origin {
        get {
            return this.origin;
        }
        set {
            this.origin = value;
        }
    }
    public bool? IsExported {
        get {
            return this.isExported;
        }
        set {
            this.isExported = value;
        }
    }
    public bool? IsRequired {
        get {
            return this.isRequired;
        }
        set {
            this.isRequired = value;
        }
    }
    public bool? IsMuted {
        get {
            return this.isMuted;
        }
        set {
            this.isMuted = value;
        }
    }
    public int? Rank {
        get {
            return this.rank;
        }
        set {
            this.rank = value;
        }
    }
    public string FirstName {
        get {
            return this.firstName;
        }
        set {
            this.firstName = value;
        }
    }
    public string LastName {
        get {
            return this.lastName;
        }
        set {
            this.lastName = value;
        }
    }
    public bool? IsConfirmed {
        get {
            return this.isConfirmed;
        }
        set {
            this.isConfirmed = value;
        }
    }
    public bool? IsTrusted {
        get {
            return this.isTrusted;
        }
        set {
            this.isTrusted = value;
        }
    }
    public Step? Source {
        get {
            return this.source;
        }
        set {
            this.source = value;
        }
    }
    public long? SizeBytes {
        get {
            return this.sizeBytes;
        }
        set {
            this.sizeBytes = value;
        }
    }
    public string Nickname {
        get {
            return this.nickname;
        }
        set {
            this.nickname = value;
        }
    }
    public bool? IsRemote {
        get {
            return this.isRemote;
        }
        set {
            this.isRemote = value;
        }
    }
    public string Department {
        get {
            return this.department;
        }
        set {
            this.department = value;
        }
    }
    public string Team {
        get {
            return this.team;
        }
        set {
            this.team = value;
        }
    }
    public string Street {
        get {
            return this.street;
        }
        set {
            this.street = value;
        }
    }
    public string Title {
        get {
            return this.title;
        }
        set {
            this.title = value;
        }
    }
    public bool? IsOptional {
        get {
            return this.isOptional;
        }
        set {
            this.isOptional = value;
        }
    }
    /// <summary>
    /// IsVisibleToAll and IsHidden are independent, and nothing here prevents both from being true.
    /// </summary>
    public bool? IsVisibleToAll {
        get {
            return this.isVisibleToAll;
        }
        set {
            this.isVisibleToAll = value;
        }
    }
    /// <summary>
    /// Website, like Email and Phone, is stored as given with no format check, trimming or case
    /// change, so two spellings of the same address compare as different strings.
    /// </summary>
    public string Website {
        get {
            return this.website;
        }
        set {
            this.website = value;
        }
    }
}

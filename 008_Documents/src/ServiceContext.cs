// A shape type keeps its wrap (w10:wrap) and anchor lock (w10:anchorlock) in the holders a shape uses.
using QueueSettings = FullStyleValues;
using SessionState = StyleSource;

/// <summary>
/// Holds nineteen values of unrelated types in private fields, each reached only through its own
/// Get/Set pair, and inherits a string label from TaggedContext. Nothing is computed or validated.
/// The type of each field, not its name, says what it holds: for example, codec is a Discount and
/// validator is an ItemRecord2.
/// </summary>
internal class ServiceContext : TaggedContext
{
    /// <summary>
    /// Every field keeps its type's default value until its setter runs, because the constructor
    /// assigns nothing. A getter called first returns that default.
    /// </summary>
    private DocumentSettings primary;

    private SpreadsheetCellStyle secondary;

    private StatusHolder cache;

    private TagList journal;

    private RowList index;

    private ContactRecord router;

    private DetailSource resolver;

    private Discount codec;

    private Billing mapper;

    private CellSet loader;

    private SessionOptions reader;

    private ConnectionInfo writer;

    private ItemRecord2 validator;

    private ProfileOptions scheduler;

    private FlagSet formatter;

    private NameHolder registry;

    private DisplayOptions monitor;

    /// <summary>
    /// QueueSettings is the alias declared at the top of the file for FullStyleValues, so this
    /// field, GetQueue and SetQueue all work with FullStyleValues.
    /// </summary>
    private QueueSettings queue;

    /// <summary>
    /// SessionState is likewise the file's alias for StyleSource, and GetSession and SetSession use
    /// the same alias.
    /// </summary>
    private SessionState session;

    /// <summary>
    /// Each getter returns the stored field as it is, with no fallback when it was never set.
    /// </summary>
    public DocumentSettings GetPrimary()
    {
        return this.primary;
    }

    /// <summary>
    /// Each setter overwrites a single field without checks and touches no other field, so setters
    /// can run in any order and the last call for a field wins.
    /// </summary>
    public void SetPrimary(DocumentSettings value)
    {
        this.primary = value;
    }

    public SpreadsheetCellStyle GetSecondary()
    {
        return this.secondary;
    }

    public void SetSecondary(SpreadsheetCellStyle value)
    {
        this.secondary = value;
    }

    public StatusHolder GetCache()
    {
        return this.cache;
    }

    public void SetCache(StatusHolder value)
    {
        this.cache = value;
    }

    public TagList GetJournal()
    {
        return this.journal;
    }

    public void SetJournal(TagList value)
    {
        this.journal = value;
    }

    public RowList GetIndex()
    {
        return this.index;
    }

    public void SetIndex(RowList value)
    {
        this.index = value;
    }

    public ContactRecord GetRouter()
    {
        return this.router;
    }

    public void SetRouter(ContactRecord value)
    {
        this.router = value;
    }

    public DetailSource GetResolver()
    {
        return this.resolver;
    }

    public void SetResolver(DetailSource value)
    {
        this.resolver = value;
    }

    public Discount GetCodec()
    {
        return this.codec;
    }

    public void SetCodec(Discount value)
    {
        this.codec = value;
    }

    public Billing GetMapper()
    {
        return this.mapper;
    }

    public void SetMapper(Billing value)
    {
        this.mapper = value;
    }

    public CellSet GetLoader()
    {
        return this.loader;
    }

    public void SetLoader(CellSet value)
    {
        this.loader = value;
    }

    public SessionOptions GetReader()
    {
        return this.reader;
    }

    public void SetReader(SessionOptions value)
    {
        this.reader = value;
    }

    public ConnectionInfo GetWriter()
    {
        return this.writer;
    }

    public void SetWriter(ConnectionInfo value)
    {
        this.writer = value;
    }

    public ItemRecord2 GetValidator()
    {
        return this.validator;
    }

    public void SetValidator(ItemRecord2 value)
    {
        this.validator = value;
    }

    public ProfileOptions GetScheduler()
    {
        return this.scheduler;
    }

    public void SetScheduler(ProfileOptions value)
    {
        this.scheduler = value;
    }

    public FlagSet GetFormatter()
    {
        return this.formatter;
    }

    public void SetFormatter(FlagSet value)
    {
        this.formatter = value;
    }

    public NameHolder GetRegistry()
    {
        return this.registry;
    }

    public void SetRegistry(NameHolder value)
    {
        this.registry = value;
    }

    public DisplayOptions GetMonitor()
    {
        return this.monitor;
    }

    public void SetMonitor(DisplayOptions value)
    {
        this.monitor = value;
    }

    public QueueSettings GetQueue()
    {
        return this.queue;
    }

    public void SetQueue(QueueSettings value)
    {
        this.queue = value;
    }

    public SessionState GetSession()
    {
        return this.session;
    }

    public void SetSession(SessionState value)
    {
        this.session = value;
    }

    /// <summary>
    /// Assigns no fields, so a new instance starts with defaults everywhere, including the label
    /// inherited from TaggedContext.
    /// </summary>
    public ServiceContext()
    {
    }
}

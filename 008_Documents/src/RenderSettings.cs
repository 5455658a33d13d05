/// <summary>
/// Carries rendering and behavior settings as independent properties, each a direct pass-through to
/// its own private field. No setter validates, clamps or converts, and no property depends on
/// another, so any combination of values can be stored. Every field starts as null: value-type
/// settings use nullable types so null stays distinct from false or zero, and strings default to
/// null rather than empty. Values are held only in memory; the class itself reads and writes
/// nothing elsewhere.
/// </summary>
internal class RenderSettings
{
	public bool? AutoSave { get { return autoSave; } set { autoSave = value; } }
	private bool? autoSave;

	public bool? ShowGrid { get { return showGrid; } set { showGrid = value; } }
	private bool? showGrid;

	public string Caption { get { return caption; } set { caption = value; } }
	private string caption;

	/// <summary>
	/// Alignment, Stage and Phase share the Step type but keep separate fields, so setting one
	/// leaves the others unchanged.
	/// </summary>
	public Step? Alignment { get { return alignment; } set { alignment = value; } }
	private Step? alignment;

	public string Prefix { get { return prefix; } set { prefix = value; } }
	private string prefix;

	public string Suffix { get { return suffix; } set { suffix = value; } }
	private string suffix;

	public string Format { get { return format; } set { format = value; } }
	private string format;

	public string Locale { get { return locale; } set { locale = value; } }
	private string locale;

	public bool? IsReadOnly { get { return isReadOnly; } set { isReadOnly = value; } }
	private bool? isReadOnly;

	public bool? AllowEdit { get { return allowEdit; } set { allowEdit = value; } }
	private bool? allowEdit;

	public string Theme { get { return theme; } set { theme = value; } }
	private string theme;

	public bool? ShowHeader { get { return showHeader; } set { showHeader = value; } }
	private bool? showHeader;

	public bool? ShowFooter { get { return showFooter; } set { showFooter = value; } }
	private bool? showFooter;

	public FourStepKind? Direction { get { return direction; } set { direction = value; } }
	private FourStepKind? direction;

	/// <summary>
	/// Url and Email are kept as given, with no format check, so any string, an empty one, or null
	/// is accepted.
	/// </summary>
	public string Url { get { return url; } set { url = value; } }
	private string url;

	public string Email { get { return email; } set { email = value; } }
	private string email;

	/// <summary>
	/// MaxSize and MinSize are stored separately and never compared, so a MinSize of 10 with a
	/// MaxSize of 5 is kept as is.
	/// </summary>
	public long? MaxSize { get { return maxSize; } set { maxSize = value; } }
	private long? maxSize;

	public long? MinSize { get { return minSize; } set { minSize = value; } }
	private long? minSize;

	/// <summary>
	/// Timeout accepts any long, including zero or negative values; this class fixes no unit for
	/// it.
	/// </summary>
	public long? Timeout { get { return timeout; } set { timeout = value; } }
	private long? timeout;

	public bool? IsCompressed { get { return isCompressed; } set { isCompressed = value; } }
	private bool? isCompressed;

	public string Version { get { return version; } set { version = value; } }
	private string version;

	public bool? IsHidden { get { return isHidden; } set { isHidden = value; } }
	private bool? isHidden;

	public bool? IsPinned { get { return isPinned; } set { isPinned = value; } }
	private bool? isPinned;

	public bool? IsSelected { get { return isSelected; } set { isSelected = value; } }
	private bool? isSelected;

	public Mode3d? Kind { get { return kind; } set { kind = value; } }
	private Mode3d? kind;

	public bool? IsFrozen { get { return isFrozen; } set { isFrozen = value; } }
	private bool? isFrozen;

	/// <summary>
	/// Opacity is not clamped, so a value such as 1.5 or -0.2 is stored unchanged.
	/// </summary>
	public float? Opacity { get { return opacity; } set { opacity = value; } }
	private float? opacity;

	public bool? IsExpanded { get { return isExpanded; } set { isExpanded = value; } }
	private bool? isExpanded;

	/// <summary>
	/// Key and Token are plain strings returned exactly as set.
	/// </summary>
	public string Key { get { return key; } set { key = value; } }
	private string key;

	public string Token { get { return token; } set { token = value; } }
	private string token;

	/// <summary>
	/// Priority holds a ToggleState3 value or null; no default is applied.
	/// </summary>
	public ToggleState3? Priority { get { return priority; } set { priority = value; } }
	private ToggleState3? priority;

	public bool? IsDirty { get { return isDirty; } set { isDirty = value; } }
	private bool? isDirty;

	public Step? Stage { get { return stage; } set { stage = value; } }
	private Step? stage;

	public bool? IsRunning { get { return isRunning; } set { isRunning = value; } }
	private bool? isRunning;

	public bool? IsQueued { get { return isQueued; } set { isQueued = value; } }
	private bool? isQueued;

	public bool? IsLoaded { get { return isLoaded; } set { isLoaded = value; } }
	private bool? isLoaded;

	/// <summary>
	/// RetryCount takes any int, negative numbers included, and null is distinct from 0.
	/// </summary>
	public int? RetryCount { get { return retryCount; } set { retryCount = value; } }
	private int? retryCount;

	public string Region { get { return region; } set { region = value; } }
	private string region;

	public bool? IsBackground { get { return isBackground; } set { isBackground = value; } }
	private bool? isBackground;

	public bool? IsTransient { get { return isTransient; } set { isTransient = value; } }
	private bool? isTransient;

	public Step? Phase { get { return phase; } set { phase = value; } }
	private Step? phase;

	/// <summary>
	/// Offset, like the size fields, is an unchecked long.
	/// </summary>
	public long? Offset { get { return offset; } set { offset = value; } }
	private long? offset;

	public string Subtitle { get { return subtitle; } set { subtitle = value; } }
	private string subtitle;

	public bool? IsMuted { get { return isMuted; } set { isMuted = value; } }
	private bool? isMuted;

	public string Filter { get { return filter; } set { filter = value; } }
	private string filter;

	public string Sort { get { return sort; } set { sort = value; } }
	private string sort;

	public string Group { get { return group; } set { group = value; } }
	private string group;

	public string Pattern { get { return pattern; } set { pattern = value; } }
	private string pattern;

	/// <summary>
	/// IsRequired and IsOptional are independent flags, so both may be true at once.
	/// </summary>
	public bool? IsRequired { get { return isRequired; } set { isRequired = value; } }
	private bool? isRequired;

	public bool? IsOptional { get { return isOptional; } set { isOptional = value; } }
	private bool? isOptional;

	/// <summary>
	/// Hint, like every other string here, remains null until it is set.
	/// </summary>
	public string Hint { get { return hint; } set { hint = value; } }
	private string hint;
}

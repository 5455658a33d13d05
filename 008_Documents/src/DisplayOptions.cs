/// <summary>
/// Bundles display strings, flags and a Mode value as plain get/set properties over private fields.
/// Nothing is validated or derived, so callers read back exactly what they stored. Every flag and
/// Mode is nullable, so each starts as null and can be reset to null.
/// </summary>
internal class DisplayOptions
{
	public string Title { get { return title; } set { title = value; } }
	private string title;

	public bool? Enabled { get { return enabled; } set { enabled = value; } }
	private bool? enabled;

	public OrderKind? Mode { get { return mode; } set { mode = value; } }
	private OrderKind? mode;

	public string Label { get { return label; } set { label = value; } }
	private string label;

	public bool? IsVisible { get { return isVisible; } set { isVisible = value; } }
	private bool? isVisible;

	public string Description { get { return description; } set { description = value; } }
	private string description;

	/// <summary>
	/// IsLocked does not stop other setters from running; no property here checks another.
	/// </summary>
	public bool? IsLocked { get { return isLocked; } set { isLocked = value; } }
	private bool? isLocked;

	public string Path { get { return path; } set { path = value; } }
	private string path;

	public string Tag { get { return tag; } set { tag = value; } }
	private string tag;

	public bool? IsDefault { get { return isDefault; } set { isDefault = value; } }
	private bool? isDefault;

	public string Owner { get { return owner; } set { owner = value; } }
	private string owner;

	public string Source { get { return source; } set { source = value; } }
	private string source;

	public string Target { get { return target; } set { target = value; } }
	private string target;
}

/// <summary>
/// Holds connection-related values as settable properties, each backed by a private field with no
/// checks; the nullable Level and IsEnabled can stay null, apart from any set value.
/// </summary>
internal class ConnectionInfo
{
	public OrderKind? Level { get { return level; } set { level = value; } }
	private OrderKind? level;

	public string Name { get { return name; } set { name = value; } }
	private string name;

	public string Host { get { return host; } set { host = value; } }
	private string host;

	public string Address { get { return address; } set { address = value; } }
	private string address;

	public bool? IsEnabled { get { return isEnabled; } set { isEnabled = value; } }
	private bool? isEnabled;

	public string Comment { get { return comment; } set { comment = value; } }
	private string comment;
}

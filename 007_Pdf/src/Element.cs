/// <summary>
/// Holds one element's display state: visibility mode, owning host, enabled flag, active flag and
/// text rendering mode. It starts visible, enabled, inactive and set to Fill, and only code in this
/// assembly can set Owner or IsActive.
/// </summary>
internal class Element
{
	private Visibility mode = Visibility.Visible;
	private ElementHost owner;
	private bool isEnabled = true;
	private bool isActive;
	private TextRenderingMode style = TextRenderingMode.Fill;

	public Visibility Mode
	{
		get { return mode; }
		set { mode = value; }
	}

	internal ElementHost Owner
	{
		get { return owner; }
		set { owner = value; }
	}

	public bool IsEnabled
	{
		get { return isEnabled; }
		set { isEnabled = value; }
	}

	public bool IsActive
	{
		get { return isActive; }
		internal set
		{
			if(isActive != value)
			{
				isActive = value;
			}
		}
	}

	public TextRenderingMode Style
	{
		get { return style; }
		set { style = value; }
	}
}

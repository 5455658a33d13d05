/// <summary>
/// Renders a date cell as text using a stored format string, which every constructor initialises to
/// empty. FormatTimestamp chooses the source of the date by the type of node the target yields and
/// returns null for any other node type.
/// </summary>
internal class DateColumn : CellBase
{
	private string dateFormat;
	public string DateFormat
	{
		get { return this.dateFormat; }
		set { this.dateFormat = value; }
	}
	public DateColumn()
	{
		this.dateFormat = "";
	}
	public DateColumn(GridContext style) : base(style)
	{
		this.dateFormat = "";
	}
	public DateColumn(GridContext style, CellStyle position) : base(style, position)
	{
		this.dateFormat = "";
	}
	public DateColumn(GridContext style, System.Drawing.RectangleF bounds) : base(style, bounds)
	{
		this.dateFormat = "";
	}
	protected internal override string FormatTimestamp(RenderTarget target)
	{
		string result = null;
		// A content node uses its DateHolder when one is present and otherwise falls back to a
		// second lookup.
		if (target.p() is ContentNode)
		{
			ContentNode at = NodeResolver.c(target);
			if (at.g().vn is DateHolder)
			{
				DateHolder bm = at.g().vn as DateHolder;
				System.DateTime time = bm.w().b();
				return time.ToString(this.dateFormat);
			}
			else
			{
				System.DateTime time = at.i().w().b();
				return time.ToString(this.dateFormat);
			}
		}
		else
		{
			// A field node reads its date from the DateHolder found through the resolver.
			if (target.p() is FieldNode)
			{
				DateHolder ad2 = NodeResolver.d(target).g() as DateHolder;
				System.DateTime time = ad2.w().b();
				result = time.ToString(this.dateFormat);
			}
		}
		// This is null when the target's node is neither a ContentNode nor a FieldNode.
		return result;
	}
}

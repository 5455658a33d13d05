/// <summary>
/// Holds four optional textbox settings: three strings and one nullable flag, where null means
/// unset. Each has a named getter and setter and also a letter alias.
/// </summary>
internal class Billing
{
	private string label;

	private string tooltip;

	private bool? enabled = null;

	private string hint;

	public string GetLabel()
	{
		return label;
	}

	public void SetLabel(string A_0)
	{
		label = A_0;
	}

	public string GetTooltip()
	{
		return tooltip;
	}

	public void SetTooltip(string A_0)
	{
		tooltip = A_0;
	}

	public bool? GetEnabled()
	{
		return enabled;
	}

	public void SetEnabled(bool? A_0)
	{
		enabled = A_0;
	}

	public string GetHint()
	{
		return hint;
	}

	public void SetHint(string A_0)
	{
		hint = A_0;
	}

	// The copier's letters for the accessors above (the v:textbox attributes id, inset, singleclick and style, in that order).
	public string b() { return this.label; }
	public string d() { return this.tooltip; }
	public bool? a() { return this.enabled; }
	public string c() { return this.hint; }
	/// <summary>
	/// The letter setters do not pair by letter with the getters. b() reads label but b(string)
	/// writes hint, so match aliases by field, not by letter.
	/// </summary>
	public void c(string A_0) { this.label = A_0; }
	public void a(string A_0) { this.tooltip = A_0; }
	public void a(bool? A_0) { this.enabled = A_0; }
	public void b(string A_0) { this.hint = A_0; }
}

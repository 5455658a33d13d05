using System;

/// <summary>
/// Names a function that the evaluator could not find, and the cell (with its sheet) where it was called.
/// </summary>
internal class ResolvedEventArgs : EventArgs
{
	private string name;
	private string scope;

	public void SetName(string value)
	{
		this.name = value;
	}

	public void SetScope(string value)
	{
		this.scope = value;
	}
}

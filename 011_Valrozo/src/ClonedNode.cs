/*
 * Builds visibility nodes from text: Resolve looks the contents up in LookupRegistry and returns a
 * clone carrying the found VisibilityMode, which Accept hands to the visitor.
 */
using System;

internal class ClonedNode : RangeSettings
{
	private VisibilityMode visibility;

	public override void Accept(IVisitor output)
	{
		if (output == null)
		{
			throw new ArgumentNullException("output");
		}
		output.a(this.visibility);
	}

	public override RangeSettings Resolve(string contents)
	{
		// Empty or null text and a failed lookup both give null.
		if (contents == null || contents.Length == 0)
		{
			return null;
		}
		object value = LookupRegistry.Instance.a(contents);
		ClonedNode node = null;
		if (value != null)
		{
			node = (ClonedNode)Clone();
			node.visibility = (VisibilityMode)value;
		}
		return node;
	}

	public override bool IsTerminal
	{
		get
		{
			return true;
		}
	}
}

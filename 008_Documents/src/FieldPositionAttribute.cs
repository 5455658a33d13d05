/*
 * Attribute that attaches an unsigned position number to a field.
 */
using System;

[AttributeUsage(AttributeTargets.Field)]
internal class FieldPositionAttribute: Attribute
{
	public uint Position;
	public FieldPositionAttribute(uint position)
	{
		this.Position = position;
	}
}

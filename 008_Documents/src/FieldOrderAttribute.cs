/*
 * Attribute that attaches an unsigned order number to a field.
 */
using System;

[AttributeUsage(AttributeTargets.Field)]
internal class FieldOrderAttribute: Attribute
{
	public uint Order;
	public FieldOrderAttribute(uint order)
	{
		this.Order = order;
	}
}

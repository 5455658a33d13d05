/*
 * Attribute that attaches a 64-bit flags value to a field.
 */
using System;

[AttributeUsage(AttributeTargets.Field)]
internal class FieldFlagsAttribute: Attribute
{
	public ulong Flags;
	public FieldFlagsAttribute(ulong flags)
	{
		this.Flags = flags;
	}
}

/*
 * Attribute that tags a field with a numeric identifier, held in Id.
 */
using System;

[AttributeUsage(AttributeTargets.Field)]
internal class FieldIdAttribute : Attribute
{
	// Fields
	public ulong Id;
	
	// Methods
	public FieldIdAttribute(ulong id)
	{
		this.Id = id;
	}
}

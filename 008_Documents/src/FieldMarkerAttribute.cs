/*
 * Parameterless attribute that marks a field and carries no data.
 */
using System;

[AttributeUsage(AttributeTargets.Field)]
internal class FieldMarkerAttribute : Attribute
{
	// Methods
	public FieldMarkerAttribute()
	{
	}
}

/*
 * Marker attribute allowed once per class and not inherited by derived classes.
 */
using System;
using System.Runtime.CompilerServices;

[AttributeUsage(AttributeTargets.Class, Inherited=false, AllowMultiple=false)]
internal sealed class ClassOnlyAttribute : Attribute
{
	// Methods
	internal ClassOnlyAttribute()
	{
	}
}

/*
 * Attribute without data, allowed once per class and not inherited.
 */
using System;

namespace Valrozo.Barcodes;


[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
internal sealed class ClassMarkerAttribute : Attribute
{
	internal ClassMarkerAttribute()
	{
	}
}

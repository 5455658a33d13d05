/*
 * Declares an empty internal attribute, usable at most once per assembly, class or method, that
 * only marks its target and carries no data.
 */
using System;
using System.Runtime.CompilerServices;

[AttributeUsage(AttributeTargets.Assembly|AttributeTargets.Class|AttributeTargets.Method, AllowMultiple = false)]
internal sealed class ObfuscationMarkerAttribute : Attribute
{
  public ObfuscationMarkerAttribute()
  {
  }
}

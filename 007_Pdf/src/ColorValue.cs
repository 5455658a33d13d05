/*
 * Wraps a single bw value as the struct's only field.
 */
using System.Runtime;
using System.Runtime.Versioning;
using System.Security;

internal struct ColorValue
{
	public bw Value;
}

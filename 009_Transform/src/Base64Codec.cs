/*
 * Defines a plain value record pairing a ushort index with a uint value and an enabled flag.
 */
using System;

internal partial class Base64Codec
{
	internal struct LookupEntry
	{
		public ushort Index;
		public uint Value;
		public bool IsEnabled;
		/// <summary>
		/// Stores the arguments as given, without range checks.
		/// </summary>
		public LookupEntry(ushort index, uint value, bool isEnabled)
		{
			this.Index = index;
			this.Value = value;
			this.IsEnabled = isEnabled;
		}
	}
}

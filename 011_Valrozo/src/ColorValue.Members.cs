/// <summary>The members of <see cref="ColorValue"/> under the names its callers use.</summary>
internal partial class ColorValue
{
	internal void a(ColorValue source, bool notify) { this.CopyFrom(source, notify); }
	internal void Assign(ColorValue source, bool notify) { this.CopyFrom(source, notify); }
}

/// <summary>The declaration of <see cref="DisplayOptions2"/> that is lost.</summary>
internal partial class DisplayOptions2
{
	/// <summary>The SST record read, whose strings are taken into the table when it is first used.</summary>
	private BufferResizer _block;
}

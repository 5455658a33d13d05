/// <summary>
/// A font name paired with a ThreadHandle, an id and native handle.
/// </summary>
internal struct FontReference
{
	public string Name;
	public ThreadHandle Handle;
}

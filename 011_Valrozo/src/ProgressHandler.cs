/// <summary>
/// Subscribers receive bah event data.
/// </summary>
internal delegate void ProgressHandler(object sender, bah e);

/// <summary>
/// Subscribers receive ProgressArgs event data.
/// </summary>
internal delegate void ProgressHandler(object sender, ProgressArgs e);

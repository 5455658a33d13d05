/// <summary>
/// Event handler shape taking a sender and a RegionEventArgs argument.
/// </summary>
internal delegate void PrintEventHandler(object sender, RegionEventArgs e);

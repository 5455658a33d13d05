/// <summary>
/// Event handler shape taking a sender and a RegionBase argument.
/// </summary>
internal delegate void DrawEventHandler(object sender, RegionBase e);

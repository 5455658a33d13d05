/// <summary>
/// A delegate that takes no arguments and returns an array of RecordBase2 records.
/// </summary>
internal delegate RecordBase2[] FrameOptions();

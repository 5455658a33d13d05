/// <summary>
/// Event handler shape taking a sender and a j8 argument.
/// </summary>
internal delegate void TimerEventHandler(object sender, j8 e);

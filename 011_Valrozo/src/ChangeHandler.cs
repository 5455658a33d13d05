/// <summary>
/// Event callback that takes the sender and an ErrorDetail and returns nothing.
/// </summary>
internal delegate void ChangeHandler(object sender, ErrorDetail e);

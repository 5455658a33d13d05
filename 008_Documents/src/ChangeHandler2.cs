/// <summary>
/// Handler signature that takes a sender object and a ChangeEventArgs2 and returns nothing.
/// </summary>
internal delegate void ChangeHandler2(object sender, ChangeEventArgs2 args);

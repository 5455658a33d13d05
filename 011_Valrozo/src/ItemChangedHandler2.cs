/// <summary>
/// Handler taking a sender and DataChangedEventArgs and returning nothing.
/// </summary>
internal delegate void ItemChangedHandler2(object sender, DataChangedEventArgs e);

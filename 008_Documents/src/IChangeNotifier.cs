/// <summary>
/// Called by a style part when one of its values changes.
/// </summary>
internal delegate void ChangeHandler();

/// <summary>
/// A style part that tells its owner about changes: the owner attaches its handler, or removes
/// it. The parts implement one pair of names each; callers use several, so every pair is here and
/// each part forwards the pairs it does not implement to its own.
/// </summary>
internal interface IChangeNotifier
{
    void a(ChangeHandler handler);

    void a();

    void Attach(ChangeHandler handler);

    void Detach();

    void Register(ChangeHandler handler);

    void UnRegister();

    void SetChangeHandler(ChangeHandler handler);

    void Dispose();

    void RegisterChangeNotificationHandler(ChangeHandler handler);

    void UnregisterChangeNotificationHandler();

    void AddSpreadsheetChangedHandler(ChangeHandler handler);

    void RemoveSpreadsheetChangedHandler();
}

/// <summary>
/// Wraps one string that Text() returns and SetText replaces, null until set.
/// </summary>
internal class TagItem
{
    #region Fields
    string text;
    #endregion

    #region Properties

    public string Text()
    {
        return this.text;
    }

    public void SetText(string A_0)
    {
        this.text = A_0;
    }

    #endregion
}

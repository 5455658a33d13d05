/// <summary>
/// Both bounds are optional and no ordering between From and To is enforced here.
/// </summary>
internal class PageRange
{
    public int? From { get; set; }

    public int? To { get; set; }
}

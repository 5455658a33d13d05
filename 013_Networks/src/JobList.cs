internal class JobList : ItemList<Job>
{
    public JobList()
    {
    }

    /// <summary>
    /// The name argument is taken but not kept; only the items are stored.
    /// </summary>
    public JobList(string name, Job[] items)
    {
        this.SetItems(items);
    }

    public JobList(string name, Job item)
    {
        this.SetItems(new Job[]
        {
            item
        });
    }

    /// <summary>
    /// Scans from the end, so the latest job in the matching state wins; returns null on an empty
    /// list or no match.
    /// </summary>
    public Job FindLast()
    {
        for (int num = this.Items().Length - 1; num >= 0; num--)
        {
            if (this.Items()[num].GetState() == AuthStatus.Status)
            {
                return this.Items()[num];
            }
        }
        return null;
    }
}

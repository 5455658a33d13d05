/// <summary>
/// Holds one BiffRecord beside a list of BiffRecords. Because this is a struct, copies of it share
/// the same List instance, and a default-initialized value has Items null.
/// </summary>
struct ItemGroup
{
    public BiffRecord Item;
    public System.Collections.Generic.List<BiffRecord> Items;
}

/// <summary>
/// Parses a 0x0200 header followed by zero or more groups, each made of a 0x1065 record and the run
/// of 0x0201, 0x0203, 0x0204 or 0x0205 records after it. No closing record is expected: parsing
/// stops at the first record that fits neither loop. TryParse returns false only when the header is
/// missing.
/// </summary>
internal class RecordGroup
{
    public BiffRecord Header;
    public System.Collections.Generic.List<ItemGroup> Entries;

    public RecordGroup()
    {
        Entries = new System.Collections.Generic.List<ItemGroup>();
    }

    public static bool IsStartRecord(BiffRecord anchor)
    {
        return anchor.Biff12RecType() == 0x200; // 02 00
    }

    public static bool TryParse(BiffRecord input, IdFilterEnumerator tokenizer, out RecordGroup output)
    {
        tokenizer.Unread(input);

        output = new RecordGroup();

        if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x200)) // 02 00
        {
            output.Header = tokenizer.Current;
            output.Entries = new System.Collections.Generic.List<ItemGroup>();

            // Example: 0x1065, 0x0203, 0x0201, 0x1065, then any other record gives two groups; the
            // first holds 0x0203 and 0x0201, and the second has an empty Items list.
            while (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x1065))
            {
                var subCollection = new ItemGroup { Items = new System.Collections.Generic.List<BiffRecord>() };
                subCollection.Item = tokenizer.Current;

                while (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x203 || i.Biff12RecType() == 0x205 || i.Biff12RecType() == 0x201 || i.Biff12RecType() == 0x204)) // 02 03 | 02 05 | 02 01 | 02 04
                    subCollection.Items.Add( tokenizer.Current );

                output.Entries.Add(subCollection);
            }

            return true;
        }
        else
            return false;
    }
}

/*
 * Sorts storage handles by offset and throws StorageException whenever two handles' byte ranges
 * overlap, so sorting with it also validates the layout.
 */
using Valrozo.Documents.Compression;
using System.Collections;

class StorageKeyComparer : IComparer
{
    /// <summary>
    /// Orders storage handles by their position and rejects handles whose ranges overlap.
    /// </summary>
    public int Compare(object x, object y)
    {
        var first = x as StorageHandle;
        var second = y as StorageHandle;
        if (first == null || second == null)
        {
            throw new StorageException("Invalid item comparison.");
        }
        if (ReferenceEquals(first, second))
        {
            return 0;
        }
        if (first.Offset() < second.Offset())
        {
            // Ranges are half-open. A handle at offset 0 with length 10 ends at 10, so one
            // starting at 10 sorts after it, while one starting at 9 throws.
            if (first.Offset() + first.TotalLength() <= second.Offset())
            {
                return -1;
            }
            throw new StorageException("Overlapping storage keys.");
        }
        if (first.Offset() > second.Offset())
        {
            if (second.Offset() + second.TotalLength() <= first.Offset())
            {
                return 1;
            }
            throw new StorageException("Overlapping storage keys.");
        }
        if (first.TotalLength() > 0L && second.TotalLength() > 0L)
        {
            throw new StorageException("Overlapping storage keys.");
        }
        if (first.TotalLength() + second.TotalLength() > 0L)
        {
            // At a shared offset, a zero-length handle sorts first. For example, lengths 0 and 5
            // give -1.
            return first.TotalLength() == 0L ? -1 : 1;
        }
        // Two empty handles at one offset are ordered by hash code, so distinct handles never
        // compare as 0.
        return first.GetHashCode() < second.GetHashCode() ? -1 : 1;
    }
}

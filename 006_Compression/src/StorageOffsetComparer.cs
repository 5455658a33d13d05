using Valrozo.Documents.Compression;
using System;
using System.Collections.Generic;
using System.Collections;
using Valrozo.Documents.Compression.Tar;

/// <summary>
/// Performs comparisons used in various sorting algorithms.
/// Internal, not intended for direct use.
/// </summary>
internal class StorageOffsetComparer : IComparer {

	/// <summary>
	/// Prevents a default instance of the StorageOffsetComparer class from being created.
	/// </summary>
	private StorageOffsetComparer() { }

	/// <summary>
	/// Gets An instance of the class of type <see cref="StorageOffsetComparer"/>.
	/// </summary>
	public static IComparer Instance = new StorageOffsetComparer();

	/// <summary>
	/// Compares two objects and returns a value indicating whether one is less than, equal to or greater than the other.
	/// </summary>
	/// <param name="obj1">The first object to compare.</param>
	/// <param name="obj2">The second object to compare.</param>
	/// <returns>
	/// Value Condition Less than zero<paramref name="obj1"/> is less than <paramref name="obj2"/>
	/// Zero<paramref name="obj1"/> equals <paramref name="obj2"/>
	/// Greater than zero<paramref name="obj1"/> is greater than <paramref name="obj2"/>
	/// </returns>
	public int Compare(object obj1, object obj2) {
		TarFile tarFile;
		TarDirectory tarDirectory;

		long val1 = 0L;
		long val2 = 0L;

		// Both arguments must be ItemPair instances wrapping a TarFile or TarDirectory; anything
		// else, including null, throws StorageException instead of sorting it.
		ItemPair capacityTable1 = obj1 as ItemPair;
		ItemPair capacityTable2 = obj2 as ItemPair;

		if (capacityTable1 == null || capacityTable2 == null)
			throw new StorageException("Invalid parameter types for IComparer implementation.");

		// Files and directories are read separately because each type exposes its own
		// StorageOffset.
		if ((tarFile = capacityTable1.Item as TarFile) != null)
			val1 = tarFile.StorageOffset;
		else if ((tarDirectory = capacityTable1.Item as TarDirectory) != null)
			val1 = tarDirectory.StorageOffset;
		else
			throw new StorageException("Invalid parameter types for IComparer implementation.");

		if ((tarFile = capacityTable2.Item as TarFile) != null)
			val2 = tarFile.StorageOffset;
		else if ((tarDirectory = capacityTable2.Item as TarDirectory) != null)
			val2 = tarDirectory.StorageOffset;
		else
			throw new StorageException("Invalid parameter types for IComparer implementation.");
		// Sorts ascending by storage offset, so entries come out in the order they sit in the
		// archive; equal offsets compare as equal.
		return val1.CompareTo(val2);
	}
}

using System;

namespace Valrozo.Documents.Compression
{
	/// <summary>
	/// Base class of the folders of the Compression component.
	/// </summary>
	public abstract class CompressedDirectory : CompressedItem
	{
		internal CompressedDirectory()
		{
		}

		/// <summary>
		/// Gets the file of the given name in this folder; it need not exist.
		/// </summary>
		public abstract CompressedFile GetFile(string name);

		/// <summary>
		/// Gets a file of this folder with a new, unique name, for temporary data.
		/// </summary>
		internal virtual CompressedFile o()
		{
			throw new NotSupportedException("The folder does not hold temporary files.");
		}
	}
}

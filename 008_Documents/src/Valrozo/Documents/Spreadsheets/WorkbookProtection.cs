/*
 * Workbook protection settings: lock flags for revisions, structure and windows, plus, for
 * revisions and for the workbook, an algorithm name, hash, password, salt and spin count.
 */
#region


#endregion

namespace Valrozo.Documents.Spreadsheets
{
	public class WorkbookProtection
	{
		public WorkbookProtection()
		{
		}

		public bool? LockRevision { get; set; }
		public bool? LockStructure { get; set; }
		public bool? LockWindows { get; set; }
		/// <summary>
		/// Values are stored as plain strings, and nothing in this class computes or checks the
		/// hashes.
		/// </summary>
		public string RevisionsAlgorithmName { get; set; }
		public string RevisionsHashValue { get; set; }
		public string RevisionsPassword { get; set; }
		public string RevisionsSaltValue { get; set; }
		public int? RevisionsSpinCount { get; set; }
		public string WorkbookAlgorithmName { get; set; }
		public string WorkbookHashValue { get; set; }
		public string WorkbookPassword { get; set; }
		public string WorkbookSaltValue { get; set; }
		public int? WorkbookSpinCount { get; set; }
	}
}

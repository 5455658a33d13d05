namespace Valrozo.Documents.Spreadsheets {
	/// <summary>
	/// This class specifies the chart sheet protection options for the
	/// containing chart sheet.
	/// </summary>
	public class ChartsheetProtection {
		/// <summary>
		/// Allows getting / setting the AlgorithmName
		/// </summary>
		public string AlgorithmName { get; set; }

		/// <summary>
		/// Allows getting / setting the Content
		/// </summary>
		public bool? Content { get; set; }

		/// <summary>
		/// Allows getting / setting the HashValue
		/// </summary>
		public string HashValue { get; set; }

		/// <summary>
		/// Allows getting / setting the Objects
		/// </summary>
		public bool? Objects { get; set; }

		/// <summary>
		/// Allows getting / setting the Password
		/// </summary>
		public string Password { get; set; }

		/// <summary>
		/// Allows getting / setting the SaltValue
		/// </summary>
		public string SaltValue { get; set; }

		/// <summary>
		/// Allows getting / setting the SpinCount
		/// </summary>
		public int? SpinCount { get; set; }
	}
}

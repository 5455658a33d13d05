using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets {
	/// <summary>
	/// This class represents a specific chart sheet views element that defines
	/// properties for a view of this chart sheet displayed in the spreadsheet
	/// application.
	/// </summary>
	public class ChartsheetView {
		/// <summary>
		/// Allows getting / setting of the TabSelected property.
		/// </summary>
		public bool? TabSelected { get; set; }

		/// <summary>
		/// Allows getting / setting of the WorkbookViewId property.
		/// </summary>
		public int? WorkbookViewId { get; set; }

		/// <summary>
		/// Allows getting / setting of the ZoomScale property.
		/// </summary>
		public int? ZoomScale { get; set; }

		/// <summary>
		/// Allows getting / setting of the ZoomToFit property.
		/// </summary>
		public bool? ZoomToFit { get; set; }
	}
	
	/// <summary>
	/// This class represents a collection of views describing how chart sheet
	/// data is displayed on screen in a spreadsheetML document.
	/// </summary>
	public class ChartsheetViews : System.Collections.Generic.List<ChartsheetView> {
		/// <summary>
		/// Constructor
		/// </summary>
		public ChartsheetViews() : base() {
		}
	}
}

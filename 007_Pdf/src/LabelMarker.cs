using System;

/// <summary>
/// A text block that can carry a numbered marker. Every constructor path ends in the Marker setter,
/// so Marker is never null once construction succeeds.
/// </summary>
internal class LabelMarker : TextItemBase {
	private NumberLabel marker;

	/// <summary>
	/// Starts false in every constructor; only the Enabled setter changes it.
	/// </summary>
	private bool enabled;

	/// <summary>
	/// Initializes a new instance of LabelMarker class with default marker settings.
	/// </summary>
	public LabelMarker() : this(CreateMarker(NumberedHeadingStyle.Decimal)) {
	}

	/// <summary>
	/// Initializes a new instance of LabelMarker class with specified font and default marker settings.
	/// </summary>
	/// <param name="font">
	/// The font of the text.
	/// </param>
	public LabelMarker(Font font) : base(font) {
		Marker = CreateMarker(NumberedHeadingStyle.Decimal);
	}

	/// <summary>
	/// Initializes a new instance of LabelMarker class with specified items and default marker settings.
	/// </summary>
	/// <param name="items">
	/// The collection of text items.
	/// </param>
	public LabelMarker(ItemCollection3 items) : this(items, CreateMarker(NumberedHeadingStyle.Decimal)) {
	}

	/// <summary>
	/// Initializes a new instance of LabelMarker class with specified marker.
	/// </summary>
	/// <param name="marker">
	/// The instance of NumberLabel class to use for markers.
	/// </param>
	public LabelMarker(NumberLabel marker) {
		this.Marker = marker;
	}

	/// <summary>
	/// Initializes a new instance of LabelMarker class with default marker settings
	/// for the specified numbering style.
	/// </summary>
	/// <param name="style">
	/// The numbering style.
	/// </param>
	public LabelMarker(NumberedHeadingStyle style) {
		this.Marker = CreateMarker(style);
	}

	/// <summary>
	/// Initializes a new instance of LabelMarker class from specified text and default marker settings.
	/// </summary>
	/// <param name="text">
	/// String that contains the text.
	/// </param>
	public LabelMarker(string text) : this(text, CreateMarker(NumberedHeadingStyle.Decimal)) {
	}

	/// <summary>
	/// Initializes a new instance of LabelMarker class with specified items and specified marker.
	/// </summary>
	/// <param name="items">
	/// The collection of text items.
	/// </param>
	/// <param name="marker">
	/// The instance of NumberLabel class to use for markers.
	/// </param>
	public LabelMarker(ItemCollection3 items, NumberLabel marker) : base(items) {
		this.Marker = marker;
	}

	/// <summary>
	/// Initializes a new instance of LabelMarker class from specified string, using the specified marker.
	/// </summary>
	/// <param name="text">
	/// String that contains the text.
	/// </param>
	/// <param name="marker">
	/// The instance of NumberLabel class to use for markers.
	/// </param>
	public LabelMarker(string text, NumberLabel marker) : this(TextItemBase.SplitLines(text), marker) {
	}

	/// <summary>
	/// Creates an instance of NumberLabel class for the specified numbering style.
	/// </summary>
	/// <param name="style">
	/// The numbering style.
	/// </param>
	private static NumberLabel CreateMarker(NumberedHeadingStyle style) {
		// Builds a new NumberLabel on each call. LabelMarker instances made with defaults never
		// share one, so changing Base or Offset on one leaves the others alone.
		return new NumberLabel(style, (Font)null);
	}

	/// <summary>
	/// Gets or sets the instance of NumberLabel class to use for markers.
	/// </summary>
	public NumberLabel Marker {
		get {
			return marker;
		}
		set {
			// Rejecting null keeps Marker non-null. The exception names "marker" whichever
			// constructor or caller passed the null.
			if (value == null) {
				throw new ArgumentNullException("marker");
			}
			marker = value;
		}
	}

	/// <summary>
	/// Gets or sets a value indicating whether the marker is enabled.
	/// </summary>
	public bool Enabled {
		get {
			return enabled;
		}
		set {
			enabled = value;
		}
	}
}

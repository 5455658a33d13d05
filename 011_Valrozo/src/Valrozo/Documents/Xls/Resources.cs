/*
 * Supplies fixed strings through static read-only properties; each getter returns one literal and
 * builds nothing. The first 53 properties, from format_standard to format_20_accent6, return cell
 * style names. Callers receive the returned text, not the property name: format_percent returns
 * "RowLevel_" and format_exp returns "Title". The last three return a font name and two words.
 */
namespace Valrozo.Documents.Xls.Properties
{
	/// <summary>
	/// The library's string resources: the built-in cell style names in the order of their BIFF style ids
	/// (CellStyle3.Names), the font of the Title style and two argument names.
	/// </summary>
	internal static class Resources
	{
		internal static string format_standard { get { return "Normal"; } }
		/// <summary>
		/// This value and the next one end in an underscore, which is part of the returned text.
		/// </summary>
		internal static string format_percent { get { return "RowLevel_"; } }
		internal static string format_percent2d { get { return "ColLevel_"; } }
		internal static string format_fract1d { get { return "Comma"; } }
		internal static string format_fract2d { get { return "Currency"; } }
		internal static string format_numeric { get { return "Percent"; } }
		/// <summary>
		/// The bracketed [0] is part of the style name itself, as in "Currency [0]" on the next
		/// property.
		/// </summary>
		internal static string format_numeric_currency { get { return "Comma [0]"; } }
		internal static string format_numeric_currency_minus { get { return "Currency [0]"; } }
		internal static string format_numeric_sign { get { return "Hyperlink"; } }
		internal static string format_date_shortdate { get { return "Followed Hyperlink"; } }
		internal static string format_date_longdate { get { return "Note"; } }
		internal static string format_time_short_h_m_am { get { return "Warning Text"; } }
		internal static string format_time_long_h_m_s_am { get { return "Emphasis 1"; } }
		internal static string format_time_short_h_m { get { return "Emphasis 2"; } }
		internal static string format_exp { get { return "Title"; } }
		internal static string format_numeric2d { get { return "Heading 1"; } }
		internal static string format_numeric_comma { get { return "Heading 2"; } }
		internal static string format_numeric_comma2d { get { return "Heading 3"; } }
		internal static string format_numeric_currency2d { get { return "Heading 4"; } }
		internal static string format_numeric_currency_minus2d { get { return "Input"; } }
		internal static string format_numeric_sign2d { get { return "Output"; } }
		internal static string format_heading_contact1 { get { return "Calculation"; } }
		internal static string format_heading_contact2 { get { return "Check Cell"; } }
		internal static string format_heading_contact3 { get { return "Linked Cell"; } }
		internal static string format_heading_contact4 { get { return "Total"; } }
		internal static string format_normal { get { return "Good"; } }
		internal static string format_good { get { return "Bad"; } }
		internal static string format_bad { get { return "Neutral"; } }
		/// <summary>
		/// From here on the accent styles come in six groups of four: AccentN, then "20% -
		/// AccentN", "40% - AccentN" and "60% - AccentN", as in "Accent1", "20% - Accent1", "40% -
		/// Accent1", "60% - Accent1".
		/// </summary>
		internal static string format_neutral { get { return "Accent1"; } }
		internal static string format_variable { get { return "20% - Accent1"; } }
		internal static string format_formula { get { return "40% - Accent1"; } }
		internal static string format_accent1 { get { return "60% - Accent1"; } }
		internal static string format_20_accent1 { get { return "Accent2"; } }
		internal static string format_40_accent1 { get { return "20% - Accent2"; } }
		internal static string format_60_accent1 { get { return "40% - Accent2"; } }
		internal static string format_accent2 { get { return "60% - Accent2"; } }
		internal static string format_20_accent2 { get { return "Accent3"; } }
		internal static string format_40_accent2 { get { return "20% - Accent3"; } }
		internal static string format_60_accent2 { get { return "40% - Accent3"; } }
		internal static string format_accent3 { get { return "60% - Accent3"; } }
		internal static string format_20_accent3 { get { return "Accent4"; } }
		internal static string format_40_accent3 { get { return "20% - Accent4"; } }
		internal static string format_60_accent3 { get { return "40% - Accent4"; } }
		internal static string format_accent4 { get { return "60% - Accent4"; } }
		internal static string format_20_accent4 { get { return "Accent5"; } }
		internal static string format_40_accent4 { get { return "20% - Accent5"; } }
		internal static string format_60_accent4 { get { return "40% - Accent5"; } }
		internal static string format_accent5 { get { return "60% - Accent5"; } }
		internal static string format_20_accent5 { get { return "Accent6"; } }
		internal static string format_40_accent5 { get { return "20% - Accent6"; } }
		internal static string format_60_accent5 { get { return "40% - Accent6"; } }
		internal static string format_accent6 { get { return "60% - Accent6"; } }
		/// <summary>
		/// The last style name; the properties after it are not style names.
		/// </summary>
		internal static string format_20_accent6 { get { return "Explanatory Text"; } }
		/// <summary>
		/// Returns a font family name, not a style name.
		/// </summary>
		internal static string format_StyleName_title { get { return "Cambria"; } }
		/// <summary>
		/// This property and nfmt return the same text as their own names.
		/// </summary>
		internal static string format { get { return "format"; } }
		internal static string nfmt { get { return "nfmt"; } }
	}
}

using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Represents a column (in a list) for which filtering is currently applied.
    /// </summary>
    public class FilterColumn
    {

        #region Properties (7) 

        #region ColumnId Property

        /// <summary>
        /// Null means the column id is not set; no range check is made here, so negative values are
        /// stored as given.
        /// </summary>
        int? column_id_;
        /// <summary>
        /// Gets or sets the id (number) of the list column for which
        /// the filtering is turned on.
        /// Note that this is the 0 based number of the column inside the list,
        /// regardless of its place in the worksheet.
        /// </summary>
        public int? ColumnId
        {
            get { return column_id_; }
            set { column_id_ = value; }
        }
        #endregion ColumnId Property

        #region HiddenButton Property

        /// <summary>
        /// HiddenButton and ShowButton are stored independently, and nothing here keeps them
        /// consistent with each other.
        /// </summary>
        bool? hidden_button_;
        /// <summary>
        /// Gets or sets a value indicating whether to hide the
        /// AutoFilter drop down button for the specified column.
        /// </summary>
        public bool? HiddenButton
        {
            get { return hidden_button_; }
            set { hidden_button_ = value; }
        }
        #endregion HiddenButton Property

        #region ShowButton Property

        bool? show_button_;
        /// <summary>
        /// Gets or sets a value indicating whether to show the
        /// AutoFilter drop down button for the specified column.
        /// </summary>
        public bool? ShowButton
        {
            get { return show_button_; }
            set { show_button_ = value; }
        } 
        #endregion ShowButton Property

        #region Filters Property

        /// <summary>
        /// Filters, Top10, CustomFilters, DynamicFilter and IconFilter are independent slots that
        /// may all be set together; none of them is created by default, so each reads as null until
        /// assigned.
        /// </summary>
        Filters filters_;
        /// <summary>
        /// Gets or sets the <see cref="Filters"/> collection. Use this property
        /// to modify the current settings, to be used in the AutoFilter operation.
        /// </summary>
        public Filters Filters
        {
            get { return filters_; }
            set { filters_ = value; }
        }
        #endregion Filters Property

        #region Top10 Property

        Top10 top10_;
        /// <summary>
        /// Gets or sets the <see cref="Top10"/> settings. Use this property
        /// to modify the current settings, to be used in the AutoFilter operation.
        /// </summary>
        public Top10 Top10
        {
            get { return this.top10_; }
            set { this.top10_ = value; }
        } 
        #endregion Top10 Property

        #region CustomFilters Property

        /// <summary>
        /// Internal, so custom criteria can only be attached from inside the library.
        /// </summary>
        QueryList custom_filters_;
        /// <summary>
        /// Gets the custom filters.
        /// </summary>
        /// <value>The custom filters.</value>
        internal QueryList CustomFilters
        {
            get { return custom_filters_; }
            set { custom_filters_ = value; }
        }
        #endregion CustomFilters Property

        #region DynamicFilter Property

        DynamicFilter dynamic_filter_;

        /// <summary>
        /// Specifies a dynamic filter criteria definition for this filter.
        /// </summary>
        public DynamicFilter DynamicFilter
        {
            get { return dynamic_filter_; }
            set { dynamic_filter_ = value; }
        }

        #endregion DynamicFilter Property

        #region IconFilter Property

        IconFilter icon_filter_;

        /// <summary>
        /// Specifies an icon filter for the parent <see cref="FilterColumn"/> instance.
        /// </summary>
        public IconFilter IconFilter
        {
            get { return icon_filter_; }
            set { icon_filter_ = value; }
        } 
        #endregion

        #endregion Properties 
    }

    /// <summary>
    /// This ElementType represents the AutoFilter settings to be applied to the filter.
    /// This represents the main collection of the various filter criteria types.
    /// </summary>
    public class Filters :
        List<Filter>
    {
        #region Properties (2) 

        #region Blank Property

        /// <summary>
        /// Blank sits alongside the list items rather than in it, so an empty list with Blank set
        /// to true still carries a criterion.
        /// </summary>
        bool? blank_;
        /// <summary>
        /// Gets or sets a value indicating whether this collection should
        /// include a "blank" filter. Set it to true to add a "Blank" value
        /// to the filter
        /// </summary>
        public bool? Blank
        {
            get { return this.blank_; }
            set { this.blank_ = value; }
        }

        #endregion Blank Property

        #region CalendarType Property

        /// <summary>
        /// Null leaves the calendar type unset rather than choosing one.
        /// </summary>
        CalendarType? calendar_type_;
        /// <summary>
        /// Gets or sets the type of calendar to use when applying date-type filters.
        /// </summary>
        public CalendarType? CalendarType
        {
            get { return this.calendar_type_; }
            set { this.calendar_type_ = value; }
        } 
        #endregion CalendarType Property

        #endregion
    }
}

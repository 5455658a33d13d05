using Valrozo.Documents.Spreadsheets;

/// <summary>
/// One custom filter condition of a filter column: the comparison operator and the value it
/// compares with. Null means the attribute was not given.
/// </summary>
class FilterColumnModel
    {
    private FilterOperatorType? filterOperator;
    private string value;

    internal FilterOperatorType? Operator() { return filterOperator; }
    internal void SetOperator(FilterOperatorType? A_0) { filterOperator = A_0; }
    internal string Value() { return value; }
    internal void SetValue(string A_0) { value = A_0; }
}

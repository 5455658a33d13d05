/// <summary>
/// Factory whose only override, Create, returns a new default CalendarField token.
/// </summary>
internal class PlaceholderRecordFactory : UnsupportedTokenFactory {
    // ---------------------------------------------------------------------------------
    internal override FormulaToken Create() {
        return new CalendarField();
    }
}

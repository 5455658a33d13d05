namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// The visible area of the workbook when it is embedded as an OLE object (oleSize ref); null
    /// when not set.
    /// </summary>
    internal class OleSize2
    {
        private string reference;

        public string a() { return reference; }
        public void a(string A_0) { reference = A_0; }
    }
}

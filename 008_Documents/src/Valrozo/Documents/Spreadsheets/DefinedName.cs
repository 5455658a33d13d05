/*
 * Holds one named entry: a name, the reference string it maps to, and optional descriptive texts
 * and flags. Every field starts null, so an unset flag stays distinct from false. The class does
 * no validation, so an empty Name or Reference is accepted here, unlike in DefinedNames.Add. Five
 * members are internal, so code outside this assembly can reach only the public ones.
 */
namespace Valrozo.Documents.Spreadsheets
{
    public class DefinedName
    {
        string _Comment;
        string _CustomMenu;
        string _Description;
        bool? _Function;
        uint? _FunctionGroupId;
        string _Help;
        bool? _Hidden;
        int? _LocalSheetId;
        string _Name;
        bool? _PublishToServer;
        string _ShortcutKey;
        string _StatusBar;
        bool? _VbProcedure;
        bool? _WorkbookParameter;
        bool? _Xlm;
        string _Reference;

        public string Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }

        public string CustomMenu
        {
            get { return _CustomMenu; }
            set { _CustomMenu = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public bool? Function
        {
            get { return _Function; }
            set { _Function = value; }
        }

        /// <summary>
        /// This is internal, like PublishToServer, VbProcedure, WorkbookParameter and Xlm, so only
        /// this assembly can read or set it. It is the only unsigned value in the class, so a
        /// negative number cannot be stored in it.
        /// </summary>
        internal uint? FunctionGroupId
        {
            get { return _FunctionGroupId; }
            set { _FunctionGroupId = value; }
        }

        public string Help
        {
            get { return _Help; }
            set { _Help = value; }
        }

        public bool? Hidden
        {
            get { return _Hidden; }
            set { _Hidden = value; }
        }

        /// <summary>
        /// This is a nullable int with no range check; null and any int value, negatives included,
        /// are kept as given.
        /// </summary>
        public int? LocalSheetId
        {
            get { return _LocalSheetId; }
            set { _LocalSheetId = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        internal bool? PublishToServer
        {
            get { return _PublishToServer; }
            set { _PublishToServer = value; }
        }

        public string ShortcutKey
        {
            get { return _ShortcutKey; }
            set { _ShortcutKey = value; }
        }

        public string StatusBar
        {
            get { return _StatusBar; }
            set { _StatusBar = value; }
        }

        internal bool? VbProcedure
        {
            get { return _VbProcedure; }
            set { _VbProcedure = value; }
        }

        internal bool? WorkbookParameter
        {
            get { return _WorkbookParameter; }
            set { _WorkbookParameter = value; }
        }

        internal bool? Xlm
        {
            get { return _Xlm; }
            set { _Xlm = value; }
        }

        /// <summary>
        /// DefinedNames.Add sets this together with Name and rejects null or empty for both.
        /// Assigning it directly here has no such check.
        /// </summary>
        public string Reference
        {
            get { return _Reference; }
            set { _Reference = value; }
        }
    }
}

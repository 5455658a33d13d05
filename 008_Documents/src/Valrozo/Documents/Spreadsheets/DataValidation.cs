/*
 * Holds one data validation entry as a set of independent values: a type and an operator, two
 * formula strings, prompt and error texts with their titles and error style, an input-method mode,
 * display flags and a list of reference strings. It only stores values, so nothing checks that the
 * type, operator and formulas fit together. An entry can be stored with any mix of them, including
 * none at all.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    public class DataValidation
    {
        public DataValidation()
        {
        }

        /// <summary>
        /// All bool? flags start null, which stays distinct from false for any code that reads
        /// them.
        /// </summary>
        bool? _AllowBlank;
        string _Error;
        DataValidationErrorStyleType? _ErrorStyle;
        string _ErrorTitle;
        DataValidationImeModeType? _ImeMode;
        DataValidationOperatorType? _Operator;
        string _Prompt;
        string _PromptTitle;
        /// <summary>
        /// The constructor does not create this list, so SequenceOfReferences is null on a new
        /// instance. Callers must assign a List before adding to it. The list is held by reference,
        /// so later changes to the assigned list show up here.
        /// </summary>
        List<string> _SequenceOfReferences;
        bool? _ShowDropDown;
        bool? _ShowErrorMessage;
        bool? _ShowInputMessage;
        DataValidationType? _Type;
        string _Formula1;
        string _Formula2;

        public bool? AllowBlank
        {
            get { return _AllowBlank; }
            set { _AllowBlank = value; }
        }

        public string Error
        {
            get { return _Error; }
            set { _Error = value; }
        }

        public DataValidationErrorStyleType? ErrorStyle
        {
            get { return _ErrorStyle; }
            set { _ErrorStyle = value; }
        }

        public string ErrorTitle
        {
            get { return _ErrorTitle; }
            set { _ErrorTitle = value; }
        }

        public DataValidationImeModeType? ImeMode
        {
            get { return _ImeMode; }
            set { _ImeMode = value; }
        }

        public DataValidationOperatorType? Operator
        {
            get { return _Operator; }
            set { _Operator = value; }
        }

        public string Prompt
        {
            get { return _Prompt; }
            set { _Prompt = value; }
        }

        public string PromptTitle
        {
            get { return _PromptTitle; }
            set { _PromptTitle = value; }
        }

        public List<string> SequenceOfReferences
        {
            get { return _SequenceOfReferences; }
            set { _SequenceOfReferences = value; }
        }

        public bool? ShowDropDown
        {
            get { return _ShowDropDown; }
            set { _ShowDropDown = value; }
        }

        public bool? ShowErrorMessage
        {
            get { return _ShowErrorMessage; }
            set { _ShowErrorMessage = value; }
        }

        public bool? ShowInputMessage
        {
            get { return _ShowInputMessage; }
            set { _ShowInputMessage = value; }
        }

        public DataValidationType? Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// Formula1 and Formula2 are separate strings with no link to Operator. Nothing here
        /// requires Formula2 to be set, or left empty, for a given operator.
        /// </summary>
        public string Formula1
        {
            get { return _Formula1; }
            set { _Formula1 = value; }
        }

        public string Formula2
        {
            get { return _Formula2; }
            set { _Formula2 = value; }
        }
    }
}

/*
 * Pairs one conditional formatting rule with the cell references it covers and a nullable pivot
 * flag, all stored as given without validation.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    public class ConditionalFormatting
    {
        private bool? _pivot;

        private List<string> _sequenceOfReferences;

        private ConditionalFormattingRule _conditionalFormattingRule;

        public ConditionalFormatting() { }

        public bool? Pivot
        {
            get
            {
                return this._pivot;
            }
            set
            {
                this._pivot = value;
            }
        }

        /// <summary>
        /// Null until assigned and held by reference, so a caller must set a list before adding
        /// references, and later changes to that list show through here.
        /// </summary>
        public List<string> SequenceOfReferences
        {
            get
            {
                return this._sequenceOfReferences;
            }
            set
            {
                this._sequenceOfReferences = value;
            }
        }

        public ConditionalFormattingRule ConditionalFormattingRule
        {
            get
            {
                return this._conditionalFormattingRule;
            }
            set
            {
                this._conditionalFormattingRule = value;
            }
        }
    }
}

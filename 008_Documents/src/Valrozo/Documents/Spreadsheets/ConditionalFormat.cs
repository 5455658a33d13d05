/*
 * Holds a conditional format's priority, scope and rule type as nullable fields, so each can be
 * left unset; the setters store any value given without checks.
 */
using System;

namespace Valrozo.Documents.Spreadsheets
{
    public class ConditionalFormat
    {
        private int? _priority;
        private ScopeType? _scope;
        private RuleType? _type;

        public ConditionalFormat() { }

        /// <summary>
        /// Null means no priority was given; neither range nor uniqueness is checked here.
        /// </summary>
        public int? Priority
        {
            get
            {
                return this._priority;
            }
            set
            {
                this._priority = value;
            }
        }

        public ScopeType? Scope
        {
            get
            {
                return this._scope;
            }
            set
            {
                this._scope = value;
            }
        }

        public RuleType? Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
    }
}

/*
 * Holds the optional alignment settings of a cell format and reports edits through one change
 * handler. Each public setter stores its value and calls the attached handler only when the new
 * value differs from the old one, while the internal MergeCell is stored silently. HasAnyValue
 * tells whether any setting is present, and Equals compares every field. AreEquivalent builds on
 * both so that an instance with nothing set matches null. The handler is attached and cleared
 * through the IChangeNotifier members, which all route into the two explicit a methods.
 */
using System;

namespace Valrozo.Documents.Spreadsheets
{
    public class Alignment : IChangeNotifier
    {
        /// <summary>
        /// Horizontal uses the same notify-on-change setter as every other public property here, so
        /// assigning the value already held does nothing for listeners.
        /// </summary>
        public Nullable<HorizontalAlignmentType> Horizontal
        {
            get
            {
                return this._horizontal;
            }
            set
            {
                // Nullable comparison is lifted, so null against null counts as equal and skips
                // the handler. Null against any set value, or two different set values, counts as
                // a change.
                if (this._horizontal != value)
                {
                    this._horizontal = value;
                    // The handler may be unset, in which case the new value is still stored but no
                    // one is notified.
                    if (this._changeHandler != null)
                        this._changeHandler();
                }
            }
        }

        public Nullable<int> Indent
        {
            get
            {
                return this._indent;
            }
            set
            {
                if (this._indent != value)
                {
                    this._indent = value;
                    if (this._changeHandler != null)
                        this._changeHandler();
                }
            }
        }

        public Nullable<bool> JustifyLastLine
        {
            get
            {
                return this._justifyLastLine;
            }
            set
            {
                if (this._justifyLastLine != value)
                {
                    this._justifyLastLine = value;
                    if (this._changeHandler != null)
                        this._changeHandler();
                }
            }
        }

        /// <summary>
        /// Unlike the public properties, MergeCell has no change check and never calls the handler.
        /// It is still counted by HasAnyValue and compared by Equals.
        /// </summary>
        internal string MergeCell
        {
            get
            {
                return this._mergeCell;
            }
            set
            {
                this._mergeCell = value;
            }
        }

        public Nullable<int> ReadingOrder
        {
            get
            {
                return this._readingOrder;
            }
            set
            {
                if (this._readingOrder != value)
                {
                    this._readingOrder = value;
                    if (this._changeHandler != null)
                        this._changeHandler();
                }
            }
        }

        public Nullable<int> RelativeIndent
        {
            get
            {
                return this._relativeIndent;
            }
            set
            {
                if (this._relativeIndent != value)
                {
                    this._relativeIndent = value;
                    if (this._changeHandler != null)
                        this._changeHandler();
                }
            }
        }

        public Nullable<bool> ShrinkToFit
        {
            get
            {
                return this._shrinkToFit;
            }
            set
            {
                if (this._shrinkToFit != value)
                {
                    this._shrinkToFit = value;
                    if (this._changeHandler != null)
                        this._changeHandler();
                }
            }
        }

        public Nullable<int> TextRotation
        {
            get
            {
                return this._textRotation;
            }
            set
            {
                if (this._textRotation != value)
                {
                    this._textRotation = value;
                    if (this._changeHandler != null)
                        this._changeHandler();
                }
            }
        }

        public Nullable<VerticalAlignmentType> Vertical
        {
            get
            {
                return this._vertical;
            }
            set
            {
                if (this._vertical != value)
                {
                    this._vertical = value;
                    if (this._changeHandler != null)
                        this._changeHandler();
                }
            }
        }

        public Nullable<bool> WrapText
        {
            get
            {
                return this._wrapText;
            }
            set
            {
                if (this._wrapText != value)
                {
                    this._wrapText = value;
                    if (this._changeHandler != null)
                        this._changeHandler();
                }
            }
        }

        /// <summary>
        /// Returns true as soon as one setting, MergeCell included, is non-null. A newly built
        /// instance returns false because all backing fields start as null.
        /// </summary>
        internal bool HasAnyValue()
        {
            if (Horizontal != null || Indent != null || JustifyLastLine != null || this.MergeCell != null ||
                ReadingOrder != null || RelativeIndent != null || ShrinkToFit != null || TextRotation != null ||
                Vertical != null || WrapText != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Matches only another Alignment whose nine nullable settings are equal by lifted
        /// comparison and whose MergeCell strings match ignoring case. So "ab" equals "AB", and two
        /// null strings also match. Any other object, null included, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var _alignment = obj as Alignment;

            if (_alignment != null)
            {
                if ((this.Horizontal == _alignment.Horizontal) && 
                    (this.Indent == _alignment.Indent) && 
                    (this.JustifyLastLine == _alignment.JustifyLastLine) && 
                    (string.Compare(this.MergeCell, _alignment.MergeCell, true) == 0) && 
                    (this.ReadingOrder == _alignment.ReadingOrder) && 
                    (this.RelativeIndent == _alignment.RelativeIndent) && 
                    (this.ShrinkToFit == _alignment.ShrinkToFit) && 
                    (this.TextRotation == _alignment.TextRotation) && 
                    (this.Vertical == _alignment.Vertical) && 
                    (this.WrapText == _alignment.WrapText))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Treats null and an instance with no value set as the same empty alignment before
        /// comparing. Trace: if first has only Indent = 2 and second is null, first is kept,
        /// Equals(null) gives false, and the result is false. If first had nothing set, both become
        /// null and the result is true.
        /// </summary>
        internal static bool AreEquivalent(Alignment first, Alignment second)
        {
            if (first != null)
            {
                if (!first.HasAnyValue())
                    first = null;
            }

            if ((second != null) && (!second.HasAnyValue()))
                second = null;

            // Only these two tests can give false. When both are null, neither test fires and the
            // method falls through to true.
            if ((first == null) && (second != null))
                return false;
            if ((first != null) && (!first.Equals(second)))
                return false;

            return true;
        }

        /// <summary>
        /// Stores the handler, replacing any earlier one. A null argument is ignored, so the
        /// parameterless overload is the only way to clear the handler.
        /// </summary>
        void IChangeNotifier.a(ChangeHandler handler)
        {
            if (handler != null)
                this._changeHandler = handler;
        }

        /// <summary>
        /// Drops the handler, so later setter calls store values without notifying anyone.
        /// </summary>
        void IChangeNotifier.a()
        {
            this._changeHandler = null;
        }

        Nullable<HorizontalAlignmentType> _horizontal;
        Nullable<int> _indent;
        Nullable<bool> _justifyLastLine;
        Nullable<int> _readingOrder;
        Nullable<int> _relativeIndent;
        Nullable<bool> _shrinkToFit;
        Nullable<int> _textRotation;
        Nullable<VerticalAlignmentType> _vertical;
        Nullable<bool> _wrapText;

        /// <summary>
        /// A single delegate, replaced on each attach rather than combined with the earlier one.
        /// </summary>
        ChangeHandler _changeHandler;

        string _mergeCell;

        // The other spellings of attach and detach that callers use.
        void IChangeNotifier.Attach(ChangeHandler handler) { ((IChangeNotifier)this).a(handler); }
        void IChangeNotifier.Detach() { ((IChangeNotifier)this).a(); }
        void IChangeNotifier.Register(ChangeHandler handler) { ((IChangeNotifier)this).a(handler); }
        void IChangeNotifier.UnRegister() { ((IChangeNotifier)this).a(); }
        void IChangeNotifier.SetChangeHandler(ChangeHandler handler) { ((IChangeNotifier)this).a(handler); }
        void IChangeNotifier.Dispose() { ((IChangeNotifier)this).a(); }
        void IChangeNotifier.RegisterChangeNotificationHandler(ChangeHandler handler) { ((IChangeNotifier)this).a(handler); }
        void IChangeNotifier.UnregisterChangeNotificationHandler() { ((IChangeNotifier)this).a(); }
        void IChangeNotifier.AddSpreadsheetChangedHandler(ChangeHandler handler) { ((IChangeNotifier)this).a(handler); }
        void IChangeNotifier.RemoveSpreadsheetChangedHandler() { ((IChangeNotifier)this).a(); }

    }
}

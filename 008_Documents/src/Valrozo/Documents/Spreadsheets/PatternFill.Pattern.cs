/*
 * Describes a cell fill as a pattern kind plus two colors, and reports edits to one change handler
 * registered through IChangeNotifier. Setters notify only when the stored value changes, comparing
 * the pattern by value and the colors by reference. A newly set color is also given the handler,
 * so its own edits reach the same callback. Equals compares content, using Color.IsSameColor for
 * the colors.
 */
using System;
using System.Web;
using Valrozo.Documents;

namespace Valrozo.Documents.Spreadsheets {
    public class PatternFill : CellFillStyle, IChangeNotifier {
        private PatternType? _patternType;
        private Color _foregroundColor = null;
        private Color _backgroundColor = null;
        /// <summary>
        /// This is null until a handler is set; while it is null, setters still store values but
        /// notify no one.
        /// </summary>
        private ChangeHandler _changeHandler = null;
        
        public PatternType? PatternType {
            get { return _patternType; }
            set {
                PatternType? val = value, tmp = _patternType;
                // This is a nullable comparison: null to null, or a value to itself, counts as no
                // change and sends no notification, while null to a value, or one value to
                // another, fires the handler once.
                if (val != tmp) {
                    _patternType = value;
                    if (_changeHandler != null) {
                        _changeHandler();
                    }
                }
            }
        }

        public Color ForegroundColor {
            get { return _foregroundColor; }
            set {
                // This is a reference comparison, so assigning a different Color object with equal
                // content still counts as a change and fires the handler.
                if (!ReferenceEquals(value, _foregroundColor)) {
                    _foregroundColor = value;
                    if (_changeHandler != null) {
                        _changeHandler();
                        if (_foregroundColor != null) {
                            ((IChangeNotifier)_foregroundColor).SetChangeHandler(_changeHandler);
                        }
                    }
                }
            }
        }

        public Color BackgroundColor {
            get { return this._backgroundColor; }
            set {
                if (!ReferenceEquals(value, _backgroundColor)) {
                    _backgroundColor = value;
                    if (_changeHandler != null) {
                        _changeHandler();
                        if (_backgroundColor != null) {
                            ((IChangeNotifier)_backgroundColor).SetChangeHandler(_changeHandler);
                        }
                    }
                }
            }
        }

        public override bool Equals(Object obj) {
            PatternFill other = obj as PatternFill;
            if (other == null) return false;
            
            // The comparison is lifted, so two null pattern kinds match, while null against a
            // value does not.
            if (PatternType != other.PatternType) return false;
            
            if (!Color.IsSameColor(ForegroundColor, other.ForegroundColor) ||
                !Color.IsSameColor(BackgroundColor, other.BackgroundColor)) return false;

            return true;
        }
        
        internal override XmlFragment ToXmlElement(WriteContext context) {
            return null;
        }
        
        void IChangeNotifier.SetChangeHandler(ChangeHandler handler) {
            // This only stores the handler; colors assigned earlier do not receive it until they
            // are assigned again.
            _changeHandler = handler;
        }

        void IChangeNotifier.Dispose() {
            // After this, setters keep storing values but call nothing until a handler is set
            // again.
            _changeHandler = null;
        }

        // The other spellings of attach and detach that callers use.
        void IChangeNotifier.a(ChangeHandler handler) { ((IChangeNotifier)this).SetChangeHandler(handler); }
        void IChangeNotifier.a() { ((IChangeNotifier)this).Dispose(); }
        void IChangeNotifier.Attach(ChangeHandler handler) { ((IChangeNotifier)this).SetChangeHandler(handler); }
        void IChangeNotifier.Detach() { ((IChangeNotifier)this).Dispose(); }
        void IChangeNotifier.Register(ChangeHandler handler) { ((IChangeNotifier)this).SetChangeHandler(handler); }
        void IChangeNotifier.UnRegister() { ((IChangeNotifier)this).Dispose(); }
        void IChangeNotifier.RegisterChangeNotificationHandler(ChangeHandler handler) { ((IChangeNotifier)this).SetChangeHandler(handler); }
        void IChangeNotifier.UnregisterChangeNotificationHandler() { ((IChangeNotifier)this).Dispose(); }
        void IChangeNotifier.AddSpreadsheetChangedHandler(ChangeHandler handler) { ((IChangeNotifier)this).SetChangeHandler(handler); }
        void IChangeNotifier.RemoveSpreadsheetChangedHandler() { ((IChangeNotifier)this).Dispose(); }

    }
}

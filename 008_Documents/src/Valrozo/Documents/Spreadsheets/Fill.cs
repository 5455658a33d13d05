/*
 * Models one fill as an optional pattern fill and an optional gradient fill, and reports edits to
 * them through a single change handler. A fill built by the internal constructor takes an entry of
 * a Stylesheet2 data source as its Prototype, and IsChanged compares the current children against
 * that prototype. Setting PatternFill or GradientFill to a different object calls the attached
 * handler and passes the same handler down to the new child, so later edits inside the child can
 * report through it. Equality looks only at the two children.
 */
using PrototypeBinder = SheetXmlConverter;
using FillCollection = Valrozo.Documents.Spreadsheets.Stylesheet2;
namespace Valrozo.Documents.Spreadsheets
{
    public class Fill : IChangeNotifier
    {
        public Fill()
        {
        }

        /// <summary>
        /// The prototype and this new instance are both handed to CopyFill. IsChanged later
        /// compares this instance against that same prototype.
        /// </summary>
        internal Fill(int index, FillCollection fills)
        {
            _Index = index;
            _Fills = fills;
            this.Prototype = fills.GetDataSource()[index];
            PrototypeBinder.CopyFill(this.Prototype, this);
        }

        int _Index;

        FillCollection _Fills;

        PatternFill _PatternFill;
        GradientFill _GradientFill;
        ChangeHandler _SpreadsheetChanged;
        Fill _Prototype;

        public PatternFill PatternFill
        {
            get { return _PatternFill; }
            set
            {
                // Because the values are compared with !=, assigning the current value again does
                // nothing and fires no handler. The handler runs before it is passed to the new
                // child, and a null value still fires the handler but hooks nothing. With no
                // handler attached, the child is stored without one, and attaching a handler to
                // this fill later does not reach it.
                if (value != _PatternFill)
                {
                    _PatternFill = value;
                    if (_SpreadsheetChanged != null)
                    {
                        _SpreadsheetChanged();
                        if (_PatternFill != null)
                            ((IChangeNotifier)_PatternFill).AddSpreadsheetChangedHandler(_SpreadsheetChanged);
                    }
                }
            }
        }

        public GradientFill GradientFill
        {
            get { return _GradientFill; }
            set
            {
                // Follows the same rules as PatternFill: no effect when the value is unchanged,
                // the handler fires first, and the handler is passed only to a non-null new child.
                if (value != _GradientFill)
                {
                    _GradientFill = value;
                    if (_SpreadsheetChanged != null)
                    {
                        _SpreadsheetChanged();
                        if (_GradientFill != null)
                            ((IChangeNotifier)_GradientFill).AddSpreadsheetChangedHandler(_SpreadsheetChanged);
                    }
                }
            }
        }

        internal Fill Prototype
        {
            get { return _Prototype; }
            set { _Prototype = value; }
        }

        /// <summary>
        /// A fill made with the public constructor has no Prototype, so Equals(null) returns false
        /// and IsChanged is true.
        /// </summary>
        internal bool IsChanged
        {
            get { return !this.Equals((object)this.Prototype); }
        }

        /// <summary>
        /// Only PatternFill and GradientFill are compared; the index, the source collection, the
        /// prototype and the handler are all ignored. Two fills whose children are both null are
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as Fill;
            if (other == null) return false;

            if (this.PatternFill == null && other.PatternFill != null) return false;
            if (this.PatternFill != null && !this.PatternFill.Equals(other.PatternFill)) return false;

            if (this.GradientFill == null && other.GradientFill != null) return false;
            if (this.GradientFill != null && !this.GradientFill.Equals(other.GradientFill)) return false;

            return true;
        }

        internal bool MatchesFill(Fill other)
        {
            return this.Equals((object)other);
        }

        /// <summary>
        /// Only one handler is stored, so a second call replaces the first rather than adding to
        /// it.
        /// </summary>
        void IChangeNotifier.AddSpreadsheetChangedHandler(ChangeHandler eventHandler)
        {
            _SpreadsheetChanged = eventHandler;
        }

        void IChangeNotifier.RemoveSpreadsheetChangedHandler()
        {
            _SpreadsheetChanged = null;
        }

        // The other spellings of attach and detach that callers use.
        void IChangeNotifier.a(ChangeHandler handler) { ((IChangeNotifier)this).AddSpreadsheetChangedHandler(handler); }
        void IChangeNotifier.a() { ((IChangeNotifier)this).RemoveSpreadsheetChangedHandler(); }
        /// <summary>
        /// Each of these goes through the interface to the same two methods, so they all share one
        /// handler field. A handler attached under any of these names is cleared by any of the
        /// detach names.
        /// </summary>
        void IChangeNotifier.Attach(ChangeHandler handler) { ((IChangeNotifier)this).AddSpreadsheetChangedHandler(handler); }
        void IChangeNotifier.Detach() { ((IChangeNotifier)this).RemoveSpreadsheetChangedHandler(); }
        void IChangeNotifier.Register(ChangeHandler handler) { ((IChangeNotifier)this).AddSpreadsheetChangedHandler(handler); }
        void IChangeNotifier.UnRegister() { ((IChangeNotifier)this).RemoveSpreadsheetChangedHandler(); }
        void IChangeNotifier.SetChangeHandler(ChangeHandler handler) { ((IChangeNotifier)this).AddSpreadsheetChangedHandler(handler); }
        void IChangeNotifier.Dispose() { ((IChangeNotifier)this).RemoveSpreadsheetChangedHandler(); }
        void IChangeNotifier.RegisterChangeNotificationHandler(ChangeHandler handler) { ((IChangeNotifier)this).AddSpreadsheetChangedHandler(handler); }
        void IChangeNotifier.UnregisterChangeNotificationHandler() { ((IChangeNotifier)this).RemoveSpreadsheetChangedHandler(); }

    }
}

/*
 * Models a full cell border as three optional flags plus nine edges, each edge a Border, with
 * change notification and a comparison against a prototype. A CellBorder built from a stylesheet
 * keeps the border entry at the given index as its Prototype and hands both objects to
 * CopyCellBorder. IsDirty then reports whether the current values differ from that prototype.
 * Setters call the single stored handler only on a real change, and the edge setters and lazy
 * getters pass the handler down to the edge so edits inside it are reported too. Equals compares
 * the flags directly and the edges through Border.AreEquivalent, so an empty edge matches a
 * missing one.
 */
using PrototypeBinder = SheetXmlConverter;
using FillCollection = Valrozo.Documents.Spreadsheets.Stylesheet2;
using Valrozo.Documents;
using System;

namespace Valrozo.Documents.Spreadsheets
{
    public class CellBorder : IChangeNotifier
    {
        /// <summary>
        /// This is the index into the stylesheet's border list that the prototype was read from.
        /// Only the internal constructor sets it.
        /// </summary>
        private int StyleIndex;
        /// <summary>
        /// This is the stylesheet the prototype came from. It stays null for instances made with
        /// the public constructor.
        /// </summary>
        private FillCollection Source;

        private Boolean? _DiagonalDown;
        private Boolean? _DiagonalUp;
        private Boolean? _Outline;
        private Border _StartBorder;
        private Border _EndBorder;
        private Border _LeftBorder;
        private Border _RightBorder;
        private Border _TopBorder;
        private Border _BottomBorder;
        private Border _DiagonalBorder;
        private Border _HorizontalBorder;
        private Border _VerticalBorder;
        /// <summary>
        /// One handler slot, passed down to edges as they are created or assigned. Register
        /// replaces it and UnRegister clears it, and neither of them touches edges that already
        /// hold a handler.
        /// </summary>
        private ChangeHandler OnPropertyChanged;

        /// <summary>
        /// This stays null unless it is set. With a null prototype IsDirty is always true, because
        /// Equals returns false for null.
        /// </summary>
        private CellBorder _Prototype = null;

        public CellBorder() : base()
        {
        }

        internal CellBorder(int styleIndex, FillCollection stylesheet)
            : base()
        {
            // Prototype must be assigned before CopyCellBorder receives it. No handler is
            // registered yet, so any property sets made during the copy notify no one.
            StyleIndex = styleIndex;
            Source = stylesheet;
            Prototype = stylesheet.GetBorders()[styleIndex];
            PrototypeBinder.CopyCellBorder(Prototype, this);
        }

        public Boolean? DiagonalDown
        {
            get
            {
                return _DiagonalDown;
            }
            set
            {
                // Nullable flags treat null and false as different values, so setting false over
                // null counts as a change and notifies.
                if (_DiagonalDown != value)
                {
                    _DiagonalDown = value;
                    if (OnPropertyChanged != null) OnPropertyChanged();
                }
            }
        }

        public Boolean? DiagonalUp
        {
            get
            {
                return _DiagonalUp;
            }
            set
            {
                if (_DiagonalUp != value)
                {
                    _DiagonalUp = value;
                    if (OnPropertyChanged != null) OnPropertyChanged();
                }
            }
        }

        public Boolean? Outline
        {
            get
            {
                return _Outline;
            }
            set
            {
                if (_Outline != value)
                {
                    _Outline = value;
                    if (OnPropertyChanged != null) OnPropertyChanged();
                }
            }
        }

        public Border StartBorder
        {
            get
            {
                // Reading an edge never returns null: an empty Border is created on first read. It
                // gets the handler only if one is registered at that moment, and a handler
                // registered later is not passed down to it.
                if (_StartBorder == null)
                {
                    _StartBorder = new Border();
                    if (OnPropertyChanged != null) (_StartBorder as IChangeNotifier).Register(OnPropertyChanged);
                }
                return _StartBorder;
            }
            set
            {
                // This compares references, because Border declares no equality operator, so
                // assigning an equal but distinct Border still notifies. Setting null also
                // notifies, and the next read creates a fresh empty edge.
                if (_StartBorder != value)
                {
                    _StartBorder = value;
                    if (OnPropertyChanged != null) OnPropertyChanged();
                    // The handler goes to the new edge only after the notification has fired.
                    if (OnPropertyChanged != null && _StartBorder != null) (_StartBorder as IChangeNotifier).Register(OnPropertyChanged);
                }
            }
        }

        /// <summary>
        /// Uses the same lazy creation and handler hand-off as StartBorder.
        /// </summary>
        public Border EndBorder
        {
            get
            {
                if (_EndBorder == null)
                {
                    _EndBorder = new Border();
                    if (OnPropertyChanged != null) (_EndBorder as IChangeNotifier).Register(OnPropertyChanged);
                }
                return _EndBorder;
            }
            set
            {
                if (_EndBorder != value)
                {
                    _EndBorder = value;
                    if (OnPropertyChanged != null) OnPropertyChanged();
                    if (OnPropertyChanged != null && _EndBorder != null) (_EndBorder as IChangeNotifier).Register(OnPropertyChanged);
                }
            }
        }

        /// <summary>
        /// Uses the same lazy creation, reference comparison and handler hand-off as StartBorder.
        /// </summary>
        public Border LeftBorder
        {
            get
            {
                if (_LeftBorder == null)
                {
                    _LeftBorder = new Border();
                    if (OnPropertyChanged != null) (_LeftBorder as IChangeNotifier).Register(OnPropertyChanged);
                }
                return _LeftBorder;
            }
            set
            {
                if (_LeftBorder != value)
                {
                    _LeftBorder = value;
                    if (OnPropertyChanged != null) OnPropertyChanged();
                    if (OnPropertyChanged != null && _LeftBorder != null) (_LeftBorder as IChangeNotifier).Register(OnPropertyChanged);
                }
            }
        }

        /// <summary>
        /// Follows the StartBorder pattern: it is created empty on first read and passed the
        /// handler when one exists.
        /// </summary>
        public Border RightBorder
        {
            get
            {
                if (_RightBorder == null)
                {
                    _RightBorder = new Border();
                    if (OnPropertyChanged != null) (_RightBorder as IChangeNotifier).Register(OnPropertyChanged);
                }
                return _RightBorder;
            }
            set
            {
                if (_RightBorder != value)
                {
                    _RightBorder = value;
                    if (OnPropertyChanged != null) OnPropertyChanged();
                    if (OnPropertyChanged != null && _RightBorder != null) (_RightBorder as IChangeNotifier).Register(OnPropertyChanged);
                }
            }
        }

        /// <summary>
        /// Follows the StartBorder pattern. An edge that has never been set reads back as an empty
        /// Border, not null.
        /// </summary>
        public Border TopBorder
        {
            get
            {
                if (_TopBorder == null)
                {
                    _TopBorder = new Border();
                    if (OnPropertyChanged != null) (_TopBorder as IChangeNotifier).Register(OnPropertyChanged);
                }
                return _TopBorder;
            }
            set
            {
                if (_TopBorder != value)
                {
                    _TopBorder = value;
                    if (OnPropertyChanged != null) OnPropertyChanged();
                    if (OnPropertyChanged != null && _TopBorder != null) (_TopBorder as IChangeNotifier).Register(OnPropertyChanged);
                }
            }
        }

        /// <summary>
        /// Uses the same lazy creation and handler hand-off as StartBorder.
        /// </summary>
        public Border BottomBorder
        {
            get
            {
                if (_BottomBorder == null)
                {
                    _BottomBorder = new Border();
                    if (OnPropertyChanged != null) (_BottomBorder as IChangeNotifier).Register(OnPropertyChanged);
                }
                return _BottomBorder;
            }
            set
            {
                if (_BottomBorder != value)
                {
                    _BottomBorder = value;
                    if (OnPropertyChanged != null) OnPropertyChanged();
                    if (OnPropertyChanged != null && _BottomBorder != null) (_BottomBorder as IChangeNotifier).Register(OnPropertyChanged);
                }
            }
        }

        /// <summary>
        /// Follows the StartBorder pattern. This edge is compared separately from the DiagonalUp
        /// and DiagonalDown flags.
        /// </summary>
        public Border DiagonalBorder
        {
            get
            {
                if (_DiagonalBorder == null)
                {
                    _DiagonalBorder = new Border();
                    if (OnPropertyChanged != null) (_DiagonalBorder as IChangeNotifier).Register(OnPropertyChanged);
                }
                return _DiagonalBorder;
            }
            set
            {
                if (_DiagonalBorder != value)
                {
                    _DiagonalBorder = value;
                    if (OnPropertyChanged != null) OnPropertyChanged();
                    if (OnPropertyChanged != null && _DiagonalBorder != null) (_DiagonalBorder as IChangeNotifier).Register(OnPropertyChanged);
                }
            }
        }

        /// <summary>
        /// Uses the same lazy creation and handler hand-off as StartBorder.
        /// </summary>
        public Border VerticalBorder
        {
            get
            {
                if (_VerticalBorder == null)
                {
                    _VerticalBorder = new Border();
                    if (OnPropertyChanged != null) (_VerticalBorder as IChangeNotifier).Register(OnPropertyChanged);
                }
                return _VerticalBorder;
            }
            set
            {
                if (_VerticalBorder != value)
                {
                    _VerticalBorder = value;
                    if (OnPropertyChanged != null) OnPropertyChanged();
                    if (OnPropertyChanged != null && _VerticalBorder != null) (_VerticalBorder as IChangeNotifier).Register(OnPropertyChanged);
                }
            }
        }

        /// <summary>
        /// Uses the same lazy creation and handler hand-off as StartBorder.
        /// </summary>
        public Border HorizontalBorder
        {
            get
            {
                if (_HorizontalBorder == null)
                {
                    _HorizontalBorder = new Border();
                    if (OnPropertyChanged != null) (_HorizontalBorder as IChangeNotifier).Register(OnPropertyChanged);
                }
                return _HorizontalBorder;
            }
            set
            {
                if (_HorizontalBorder != value)
                {
                    _HorizontalBorder = value;
                    if (OnPropertyChanged != null) OnPropertyChanged();
                    if (OnPropertyChanged != null && _HorizontalBorder != null) (_HorizontalBorder as IChangeNotifier).Register(OnPropertyChanged);
                }
            }
        }

        /// <summary>
        /// This is plain storage with no notification. Replacing it changes what IsDirty compares
        /// against but reports nothing.
        /// </summary>
        internal CellBorder Prototype
        {
            get { return _Prototype; }
            set { _Prototype = value; }
        }

        internal Boolean IsDirty
        {
            get
            {
                // For example, if every flag and edge matches the prototype, IsDirty is false.
                // Giving TopBorder a style other than None while the prototype's top edge is empty
                // makes AreEquivalent fail, so IsDirty becomes true.
                return !Equals(Prototype);
            }
        }

        public override bool Equals(object obj)
        {
            CellBorder border = obj as CellBorder;
            if (border == null) return false;
            // The flags are compared first, and any mismatch returns before the edges are read.
            if (DiagonalDown != border.DiagonalDown) return false;
            if (DiagonalUp != border.DiagonalUp) return false;
            if (Outline != border.Outline) return false;
            // Reading each edge through its getter creates empty Border instances on both objects
            // as a side effect. Those empty edges count as absent in AreEquivalent, so the extra
            // instances do not change the result.
            if (!Border.AreEquivalent(StartBorder, border.StartBorder)) return false;
            if (!Border.AreEquivalent(EndBorder, border.EndBorder)) return false;
            if (!Border.AreEquivalent(LeftBorder, border.LeftBorder)) return false;
            if (!Border.AreEquivalent(RightBorder, border.RightBorder)) return false;
            if (!Border.AreEquivalent(TopBorder, border.TopBorder)) return false;
            if (!Border.AreEquivalent(BottomBorder, border.BottomBorder)) return false;
            if (!Border.AreEquivalent(DiagonalBorder, border.DiagonalBorder)) return false;
            if (!Border.AreEquivalent(HorizontalBorder, border.HorizontalBorder)) return false;
            if (!Border.AreEquivalent(VerticalBorder, border.VerticalBorder)) return false;
            return true;
        }

        internal Boolean MatchesBorder(CellBorder border)
        {
            // The cast to object makes the call bind to the Equals override above, which runs the
            // same flag and edge comparison.
            return Equals((object)border);
        }

        void IChangeNotifier.Register(ChangeHandler handler)
        {
            // Stores the handler for this object only. Edges already created keep what they were
            // given, while edges created or assigned afterwards receive this one.
            OnPropertyChanged = handler;
        }
        void IChangeNotifier.UnRegister() 
        { 
            OnPropertyChanged = null; 
        }

        // The other spellings of attach and detach that callers use.
        void IChangeNotifier.a(ChangeHandler handler) { ((IChangeNotifier)this).Register(handler); }
        /// <summary>
        /// Every alias here forwards to Register or UnRegister, so all the spellings share the one
        /// handler slot.
        /// </summary>
        void IChangeNotifier.a() { ((IChangeNotifier)this).UnRegister(); }
        void IChangeNotifier.Attach(ChangeHandler handler) { ((IChangeNotifier)this).Register(handler); }
        void IChangeNotifier.Detach() { ((IChangeNotifier)this).UnRegister(); }
        void IChangeNotifier.SetChangeHandler(ChangeHandler handler) { ((IChangeNotifier)this).Register(handler); }
        /// <summary>
        /// Dispose only clears this object's handler, and each edge keeps its own.
        /// </summary>
        void IChangeNotifier.Dispose() { ((IChangeNotifier)this).UnRegister(); }
        void IChangeNotifier.RegisterChangeNotificationHandler(ChangeHandler handler) { ((IChangeNotifier)this).Register(handler); }
        void IChangeNotifier.UnregisterChangeNotificationHandler() { ((IChangeNotifier)this).UnRegister(); }
        void IChangeNotifier.AddSpreadsheetChangedHandler(ChangeHandler handler) { ((IChangeNotifier)this).Register(handler); }
        void IChangeNotifier.RemoveSpreadsheetChangedHandler() { ((IChangeNotifier)this).UnRegister(); }

    }
}

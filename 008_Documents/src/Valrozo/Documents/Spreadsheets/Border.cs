/*
 * Describes one edge of a cell border as an optional style and a color, and reports edits through
 * a single change handler. Each setter calls that handler only when the value actually changes.
 * The color setter also passes the handler on to the new color, so edits made inside the color
 * reach the same place. IsEmptyBorder, Equals and AreEquivalent decide when two edges count as the
 * same, and an edge with no visible style and no color is treated as if it were absent. Every
 * attach or detach spelling of IChangeNotifier ends in Register or UnRegister, which store or
 * clear the one handler slot.
 */
using Valrozo.Documents;
using System;

namespace Valrozo.Documents.Spreadsheets
{
    public class Border : IChangeNotifier
    {
        private BorderStyleType? _Style;
        private Color _Color;
        /// <summary>
        /// This holds a single handler. Register overwrites it rather than adding to it, so only
        /// the most recently registered handler is ever called.
        /// </summary>
        private ChangeHandler OnPropertyChanged;

        public Border()
        {
        }

        public BorderStyleType? Style
        {
            get
            {
                return _Style;
            }
            set
            {
                if (_Style != value)
                {
                    _Style = value;
                    if (OnPropertyChanged != null) OnPropertyChanged();
                }
            }
        }

        public Color Color
        {
            get
            {
                return _Color;
            }
            set
            {
                if (_Color != value)
                {
                    _Color = value;
                    if (OnPropertyChanged != null) OnPropertyChanged();
                    // The handler is handed on after the notification, and only when a handler
                    // exists and the new color is not null. Setting the color to null still
                    // notifies but registers nothing.
                    if (OnPropertyChanged != null && _Color != null) (_Color as IChangeNotifier).Register(OnPropertyChanged);
                }
            }
        }

        internal Boolean IsEmptyBorder()
        {
            // A set style other than None makes the edge visible whatever its color. A null style
            // or None falls through to the color check.
            if (Style.HasValue && Style != BorderStyleType.None) return false;
            if (Color == null) return true;
            return Color.IsEmpty;
        }

        public override bool Equals(object obj)
        {
            Border border = obj as Border;
            if (border == null) return false;
            if (border.Style != Style) return false;
            return Color.IsSameColor(border.Color, Color);
        }

        internal static Boolean AreEquivalent(Border x, Border y)
        {
            Border xx = x;
            // Empty edges become null here, so a new Border with no style and no color matches a
            // missing edge.
            if (x != null && x.IsEmptyBorder()) xx = null;
            Border yy = y;
            if (y != null && y.IsEmptyBorder()) yy = null;
            if (xx == null && yy != null) return false;
            if (xx == null && yy == null) return true;
            // At this point xx is not null. If yy is null, Equals returns false, so an edge that
            // is empty on only one side never matches.
            return xx.Equals(yy);
        }

        void IChangeNotifier.Register(ChangeHandler handler)
        {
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
        /// Dispose only clears the handler and releases nothing else.
        /// </summary>
        void IChangeNotifier.Dispose() { ((IChangeNotifier)this).UnRegister(); }
        void IChangeNotifier.RegisterChangeNotificationHandler(ChangeHandler handler) { ((IChangeNotifier)this).Register(handler); }
        void IChangeNotifier.UnregisterChangeNotificationHandler() { ((IChangeNotifier)this).UnRegister(); }
        void IChangeNotifier.AddSpreadsheetChangedHandler(ChangeHandler handler) { ((IChangeNotifier)this).Register(handler); }
        void IChangeNotifier.RemoveSpreadsheetChangedHandler() { ((IChangeNotifier)this).UnRegister(); }

    }
}

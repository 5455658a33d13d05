/*
 * Represents a color by a nullable palette index, with a null index meaning empty, and notifies at
 * most one attached handler when that index changes. The handler is called only from the
 * ColorIndex setter and only for a new value: setting 5 over 5 is silent, while 5 over null or
 * over 7 fires. Equality, emptiness and cloning use the index alone.
 */
using System;

namespace Valrozo.Documents.Spreadsheets
{
    public class IndexColor : Color, IChangeNotifier
    {
        private Nullable<int> _colorIndex;

        /// <summary>
        /// Attach replaces any earlier handler rather than adding to it, so only the last one
        /// attached is called.
        /// </summary>
        private ChangeHandler OnAttach;


        public IndexColor() { }

        /// <summary>
        /// Constructors go through the setter, but no handler exists yet, so nothing fires.
        /// </summary>
        [CLSCompliant(false)]
        public IndexColor(uint colorIndex)
        {
            ColorIndex = (int)colorIndex;
        }

        public IndexColor(int colorIndex)
        {
            ColorIndex = (int)colorIndex;
        }

        public Nullable<int> ColorIndex
        {
            get
            {
                return this._colorIndex;
            }
            set
            {
                if (value != _colorIndex)
                {
                    this._colorIndex = value;

                    if (OnAttach != null) OnAttach();

                }
            }
        }

        /// <summary>
        /// Two empty colors are equal, since null equals null for int?.
        /// </summary>
        public override bool Equals(object obj)
        {
            IndexColor color = obj as IndexColor;

            if (color == null) return false;

            return ColorIndex == color.ColorIndex;
        }

        public override bool IsEmpty
        {
            get { return ColorIndex == null; }
        }

        /// <summary>
        /// The copy gets the index but no handler.
        /// </summary>
        public override object Clone()
        {
            IndexColor color = new IndexColor();

            color.ColorIndex = ColorIndex;

            return color;
        }



        void IChangeNotifier.Attach(ChangeHandler handler)
        {
            OnAttach = handler;
        }

        void IChangeNotifier.Detach()
        {
            OnAttach = null;
        }

        // The other spellings of attach and detach that callers use.
        void IChangeNotifier.a(ChangeHandler handler) { ((IChangeNotifier)this).Attach(handler); }
        void IChangeNotifier.a() { ((IChangeNotifier)this).Detach(); }
        void IChangeNotifier.Register(ChangeHandler handler) { ((IChangeNotifier)this).Attach(handler); }
        void IChangeNotifier.UnRegister() { ((IChangeNotifier)this).Detach(); }
        void IChangeNotifier.SetChangeHandler(ChangeHandler handler) { ((IChangeNotifier)this).Attach(handler); }
        void IChangeNotifier.Dispose() { ((IChangeNotifier)this).Detach(); }
        void IChangeNotifier.RegisterChangeNotificationHandler(ChangeHandler handler) { ((IChangeNotifier)this).Attach(handler); }
        void IChangeNotifier.UnregisterChangeNotificationHandler() { ((IChangeNotifier)this).Detach(); }
        void IChangeNotifier.AddSpreadsheetChangedHandler(ChangeHandler handler) { ((IChangeNotifier)this).Attach(handler); }
        void IChangeNotifier.RemoveSpreadsheetChangedHandler() { ((IChangeNotifier)this).Detach(); }

    }
}

/*
 * Represents a color by a nullable theme index and calls one attached change handler each time
 * ThemeIndex is set to a different value. Equality, emptiness and cloning depend on the index
 * alone, with null meaning empty, and a new instance starts empty because the only constructor
 * sets nothing.
 */
using System;

namespace Valrozo.Documents.Spreadsheets
{
    public class ThemeColor : Color, IChangeNotifier
    {
        private Nullable<int> _themeIndex;

        /// <summary>
        /// One slot only: each Attach overwrites it and Detach sets it to null.
        /// </summary>
        private ChangeHandler OnAttach;


        public ThemeColor() { }


        public Nullable<int> ThemeIndex
        {
            get
            {
                return this._themeIndex;
            }
            set
            {
                // Lifted int? comparison: null to 2 or 2 to 3 fires an attached handler, 2 to 2
                // does not.
                if (value != _themeIndex)
                {
                    this._themeIndex = value;

                    if (OnAttach != null) OnAttach();

                }
            }
        }

        public override bool Equals(object obj)
        {
            ThemeColor color = obj as ThemeColor;

            if (color == null) return false;

            // Two empty colors compare equal.
            return this.ThemeIndex == color.ThemeIndex;
        }

        public override bool IsEmpty
        {
            get { return ThemeIndex == null; }
        }

        /// <summary>
        /// Copies only the index; the clone has no handler, so its changes notify nobody until one
        /// is attached.
        /// </summary>
        public override object Clone()
        {
            ThemeColor color = new ThemeColor();

            color.ThemeIndex = ThemeIndex;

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

internal partial class DocumentBuilder {
    internal partial struct ParseState2 {
        /// <summary>
        /// The three slots get a RefCount of 1 before Initialize and Reset run, so those calls see
        /// the slots already counted. Setting the mode to Text last goes through SetMode, and
        /// SetMode calls TrackCursor only if the mode actually changes.
        /// </summary>
        public void Initialize2() {
            ModeSlot.RefCount = 1;
            FlagSlot.RefCount = 1;
            MarkerSlot.RefCount = 1;
            this.Initialize();
            this.Reset();
            this.SetMode(LineStyle.Text);
        }
        public bool IsEnabled() {
            return EnabledState;
        }
        public void SetEnabled(bool value) {
            EnabledState = value;
        }
        public LineStyle GetMode2() {
            return ModeSlot.Value;
        }
        /// <summary>
        /// TrackCursor runs only on a real change and before the new value is stored, so repeating
        /// the same mode costs nothing.
        /// </summary>
        public void SetMode(LineStyle value) {
            if (ModeSlot.Value != value) {
                this.TrackCursor();
                ModeSlot.Value = value;
            }
        }
        public bool IsBold() {
            return (FlagSlot.Value & WideFlags.Bold) != 0;
        }
        /// <summary>
        /// The XOR toggle is correct only because the mismatch is checked first. Begin is called
        /// before the flag changes.
        /// </summary>
        public void SetBold(bool value) {
            if (this.IsBold() != value) {
                this.Begin();
                FlagSlot.Value ^= WideFlags.Bold;
            }
        }
        public bool IsItalic() {
            return (FlagSlot.Value & WideFlags.Italic) != 0;
        }
    }
}

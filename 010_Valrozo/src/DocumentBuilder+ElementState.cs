internal partial class DocumentBuilder {
    internal partial struct ElementState {
        /// <summary>
        /// Restores one cell slot to its defaults. GroupState.ResetFrom calls it on every slot from
        /// a start index, so freshly allocated or reused cells never keep values from an earlier
        /// row. Padding and border widths get -1, border styles 255 and colors Color.Empty. These
        /// sentinels differ from the zeros that GroupState.Reset writes into the row-level holders,
        /// so a cell value can be told apart from an unset one. BackColor uses the same default
        /// that the GroupState constructor and Reset apply.
        /// </summary>
        public void Clear() {
            this.BackColor = 16777215;
            Right = 0;
            this.Width = 0;
            Alignment = 0;
            this.Tint = TintKind.None;
            MergeStart = false;
            Merged = false;
            this.Padding.SetValue(-1);
            this.BorderStyles.SetValue(255);
            this.BorderWidths.SetValue(-1);
            this.BorderColors.SetValue(Color.Empty);
        }
        /// <summary>
        /// Maps the four cell keys onto the four border color slots. Any other key, including the
        /// row and paragraph keys, is ignored silently. The default label sitting in the middle of
        /// the switch does not change this, since C# case order has no effect. ApplyColorProperty
        /// calls this on the cell at CurrentGroup.CellIndex only after TryGrow has succeeded.
        /// </summary>
        public void SetColorField(PropertyKey key, Color value) {
            switch (key) {
                case PropertyKey.CellSecond:
                    this.BorderColors.Second = value;
                    return;
                case PropertyKey.CellFirst:
                    this.BorderColors.First = value;
                    return;
                default:
                    return;
                case PropertyKey.CellThird:
                    this.BorderColors.Third = value;
                    return;
                case PropertyKey.CellFourth:
                    this.BorderColors.Fourth = value;
                    return;
            }
        }
        /// <summary>
        /// Same key-to-slot mapping as SetColorField, but for border styles. Unknown keys leave the
        /// cell unchanged.
        /// </summary>
        public void SetByteField(PropertyKey key, byte value) {
            switch (key) {
                case PropertyKey.CellSecond:
                    this.BorderStyles.Second = value;
                    return;
                case PropertyKey.CellFirst:
                    this.BorderStyles.First = value;
                    return;
                default:
                    return;
                case PropertyKey.CellThird:
                    this.BorderStyles.Third = value;
                    return;
                case PropertyKey.CellFourth:
                    this.BorderStyles.Fourth = value;
                    return;
            }
        }
        /// <summary>
        /// Same key-to-slot mapping for border widths. It is reached from ApplyIntProperty, and
        /// unknown keys are ignored.
        /// </summary>
        public void SetIntField(PropertyKey key, int value) {
            switch (key) {
                case PropertyKey.CellSecond:
                    this.BorderWidths.Second = value;
                    return;
                case PropertyKey.CellFirst:
                    this.BorderWidths.First = value;
                    return;
                default:
                    return;
                case PropertyKey.CellThird:
                    this.BorderWidths.Third = value;
                    return;
                case PropertyKey.CellFourth:
                    this.BorderWidths.Fourth = value;
                    return;
            }
        }
    }
}

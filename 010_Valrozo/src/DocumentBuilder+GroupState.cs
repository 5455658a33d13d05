internal partial class DocumentBuilder {
    internal partial class GroupState {
        /// <summary>
        /// Makes sure Cells has a slot at CellIndex before a cell property is written, and returns
        /// false when no slot can be made. On first use it allocates 4 cleared cells. If CellIndex
        /// is not equal to the array length, the existing array is used as is. If CellIndex equals
        /// the length, the array doubles, so 4 becomes 8, then 16, 32 and 64. Once CellIndex
        /// reaches 64 it stops growing and returns false, and the Apply*Property callers then drop
        /// the value.
        /// </summary>
        public bool TryGrow() {
            if (this.Cells == null) {
                this.Cells = new ElementState[4];
                this.ResetFrom(0);
                return true;
            }
            if (CellIndex != this.Cells.Length) {
                return true;
            }
            if (CellIndex < 64) {
                ElementState[] grown = new ElementState[this.Cells.Length * 2];
                // Copies only the first CellIndex entries. On this path that equals the old
                // length, so every existing cell is kept.
                System.Array.Copy(this.Cells, 0, grown, 0, (int) CellIndex);
                this.Cells = grown;
                // New array entries are default structs rather than Clear defaults (-1 widths, 255
                // styles), so the new tail must be cleared explicitly.
                this.ResetFrom(CellIndex);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Prepares the group for a new row while keeping the allocated Cells array, so capacity
        /// gained through TryGrow is reused. Every cell is re-cleared and CellIndex returns to 0.
        /// The row-level border holders are zeroed with Assign across all six slots, unlike the
        /// cell defaults.
        /// </summary>
        public void Reset() {
            CellIndex = 0;
            if (this.Cells != null) {
                this.ResetFrom(0);
            }
            this.IsHeader = false;
            this.KeepTogether = false;
            this.IsLast = false;
            this.Height = 0;
            this.LeftIndent = 0;
            this.CellGap = 0;
            this.Alignment = 0;
            this.Placement = 0;
            this.AutoFit = false;
            BackColor = 16777215;
            Padding.Assign(0);
            BorderStyles.Assign(0);
            BorderWidths.Assign(0);
            BorderColors.Assign(Color.Empty);
        }
        /// <summary>
        /// Requires Cells to be non-null. Reset checks this, and TryGrow calls it only right after
        /// allocating.
        /// </summary>
        private void ResetFrom(int start) {
            for (int i = start; i < this.Cells.Length; i++) {
                this.Cells[i].Clear();
            }
        }
        /// <summary>
        /// Maps the six row keys onto the six border width slots of the group's own ChainedValue.
        /// Cell and paragraph keys fall to the default and are ignored.
        /// </summary>
        public void SetIntAttribute(PropertyKey key, int value) {
            switch (key) {
                case PropertyKey.RowFourth:
                    BorderWidths.Fourth = value;
                    return;
                case PropertyKey.RowSecond:
                    BorderWidths.Second = value;
                    return;
                default:
                    return;
                case PropertyKey.RowFifth:
                    BorderWidths.Fifth = value;
                    return;
                case PropertyKey.RowFirst:
                    BorderWidths.First = value;
                    return;
                case PropertyKey.RowThird:
                    BorderWidths.Third = value;
                    return;
                case PropertyKey.RowSixth:
                    BorderWidths.Sixth = value;
                    return;
            }
        }
        /// <summary>
        /// Same six-key mapping as SetIntAttribute, but for row border colors.
        /// </summary>
        public void SetColorAttribute(PropertyKey key, Color value) {
            switch (key) {
                case PropertyKey.RowFourth:
                    BorderColors.Fourth = value;
                    return;
                case PropertyKey.RowSecond:
                    BorderColors.Second = value;
                    return;
                default:
                    return;
                case PropertyKey.RowFifth:
                    BorderColors.Fifth = value;
                    return;
                case PropertyKey.RowFirst:
                    BorderColors.First = value;
                    return;
                case PropertyKey.RowThird:
                    BorderColors.Third = value;
                    return;
                case PropertyKey.RowSixth:
                    BorderColors.Sixth = value;
                    return;
            }
        }
        /// <summary>
        /// Same six-key mapping for row border styles.
        /// </summary>
        public void SetByteAttribute(PropertyKey key, byte value) {
            switch (key) {
                case PropertyKey.RowFourth:
                    BorderStyles.Fourth = value;
                    return;
                case PropertyKey.RowSecond:
                    BorderStyles.Second = value;
                    return;
                default:
                    return;
                case PropertyKey.RowFifth:
                    BorderStyles.Fifth = value;
                    return;
                case PropertyKey.RowFirst:
                    BorderStyles.First = value;
                    return;
                case PropertyKey.RowThird:
                    BorderStyles.Third = value;
                    return;
                case PropertyKey.RowSixth:
                    BorderStyles.Sixth = value;
                    return;
            }
        }
        /// <summary>
        /// Only BackColor is given a non-default value here. Cells stays null until the first
        /// TryGrow, and CellIndex starts at 0.
        /// </summary>
        public GroupState() {
            BackColor = 16777215;
        }
    }
}

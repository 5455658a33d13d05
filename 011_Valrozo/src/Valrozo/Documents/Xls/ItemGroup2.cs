/*
 * Presents a group of cell ranges as one visual element whose properties reach each cell's visual
 * through LayoutView().GetVisual(). The constructor takes its owner proxy and base data from the
 * given range and copies that range's cells into its own list once. Each getter walks that list
 * and returns the first cell's value only when every cell agrees, otherwise a fixed fallback. Each
 * setter pushes one value to the cells in list order. Font and the Tint getter read through the
 * first cell alone, so they need at least one cell.
 */
using System.Collections;
using System.Drawing;

namespace Valrozo.Documents.Xls
{
    internal partial class ItemGroup2 : ProxyWrapper, IVisualElement
    {
        /// <summary>
        /// Filled once by the constructor. Each entry is expected to be a CellRange: members cast
        /// with "as" and then call into the result, so any other entry becomes null and throws
        /// NullReferenceException.
        /// </summary>
        private ArrayList cells;

        /// <summary>
        /// The owner proxy goes through an explicit cast, so a proxy of another type throws
        /// InvalidCastException before the list is built.
        /// </summary>
        public ItemGroup2(CellRange range)
            : base((OwnerContext)range.GetOwnerProxy(), range)
        {
            this.cells = new ArrayList();
            this.cells.AddRange(range.GetCells());
        }

        public void Refresh()
        {
            
        }

        public void Resume()
        {
            
        }

        void IDisposableResource.AddRef()
        {
            this.Refresh();
        }

        /// <summary>
        /// Reads only the first cell's font and does not check the others; an empty list makes
        /// cells[0] throw ArgumentOutOfRangeException.
        /// </summary>
        public Font GetFont()
        {
            CellRange first = (CellRange)this.cells[0];
            return first.LayoutView().GetVisual().GetFont();
        }

        /// <summary>
        /// Consensus read: the first cell sets the value, and any later cell that differs ends the
        /// loop with false. For example, true, true, false gives false. Mixed states therefore read
        /// the same as all disabled, and an empty list also reads false.
        /// </summary>
        public bool Enabled
        {
            get
            {
                bool value = false;
                // The flag, not the starting false, decides what later cells are compared with, so
                // the initial default never takes part in a comparison.
                bool first = true;
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    if (first)
                    {
                        value = range.LayoutView().GetVisual().Enabled();
                        first = false;
                    }
                    else if (range.LayoutView().GetVisual().Enabled() != value)
                    {
                        return false;
                    }
                }
                return value;
            }
            // Writes each cell in list order with no rollback, so if one cell throws, the cells
            // before it keep the new value.
            set
            {
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    range.LayoutView().GetVisual().Enabled(value);
                }
            }
        }

        /// <summary>
        /// Same consensus rule, with Alignment2.Default standing for both a mixed and an empty set.
        /// The Tint getter depends on this result.
        /// </summary>
        public Alignment2 Kind
        {
            get
            {
                Alignment2 value = Alignment2.Default;
                bool first = true;
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    if (first)
                    {
                        value = range.LayoutView().GetVisual().Kind();
                        first = false;
                    }
                    else if (range.LayoutView().GetVisual().Kind() != value)
                    {
                        return Alignment2.Default;
                    }
                }
                return value;
            }
            set
            {
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    range.LayoutView().GetVisual().Kind(value);
                }
            }
        }

        /// <summary>
        /// Mixed titles read as null. String != compares content, so equal text held in separate
        /// string instances still counts as agreement.
        /// </summary>
        public string Title
        {
            get
            {
                string value = null;
                bool first = true;
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    if (first)
                    {
                        value = range.LayoutView().GetVisual().Title();
                        first = false;
                    }
                    else if (range.LayoutView().GetVisual().Title() != value)
                    {
                        return null;
                    }
                }
                return value;
            }
            set
            {
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    range.LayoutView().GetVisual().Title(value);
                }
            }
        }

        /// <summary>
        /// Reads no cell and gives false in every case; there is no setter.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                bool result = false;
                return result;
            }
        }

        /// <summary>
        /// Some selected and none selected both read false, so a caller that must tell them apart
        /// has to query the cells directly.
        /// </summary>
        public bool Selected
        {
            get
            {
                bool value = false;
                bool first = true;
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    if (first)
                    {
                        value = range.LayoutView().GetVisual().Selected();
                        first = false;
                    }
                    else if (range.LayoutView().GetVisual().Selected() != value)
                    {
                        return false;
                    }
                }
                return value;
            }
            set
            {
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    range.LayoutView().GetVisual().Selected(value);
                }
            }
        }

        /// <summary>
        /// Stops at the first cell that differs from the first one, so later cells are not queried.
        /// For expanded, collapsed, expanded, it returns false after the second cell.
        /// </summary>
        public bool Expanded
        {
            get
            {
                bool value = false;
                bool first = true;
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    if (first)
                    {
                        value = range.LayoutView().GetVisual().Expanded();
                        first = false;
                    }
                    else if (range.LayoutView().GetVisual().Expanded() != value)
                    {
                        return false;
                    }
                }
                return value;
            }
            set
            {
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    range.LayoutView().GetVisual().Expanded(value);
                }
            }
        }

        /// <summary>
        /// With a single cell only the first branch runs, so the getter returns that cell's value
        /// unchanged.
        /// </summary>
        public bool Pinned
        {
            get
            {
                bool value = false;
                bool first = true;
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    if (first)
                    {
                        value = range.LayoutView().GetVisual().Pinned();
                        first = false;
                    }
                    else if (range.LayoutView().GetVisual().Pinned() != value)
                    {
                        return false;
                    }
                }
                return value;
            }
            set
            {
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    range.LayoutView().GetVisual().Pinned(value);
                }
            }
        }

        public Color Tint
        {
            get
            {
                // The getter does not read the cells' tints. It takes the agreed Kind and maps it
                // through the first cell's workbook palette. An empty list reads Kind as Default
                // and then fails on cells[0].
                Alignment2 kind = this.Kind;
                CellRange first = (CellRange)this.cells[0];
                return first.GetWorksheet().GetWorkbook().GetPalette().GetColor(kind);
            }
            // The setter writes the color into each cell's visual, while the getter reaches a
            // color only through Kind and the palette.
            set
            {
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    range.LayoutView().GetVisual().Tint(value);
                }
            }
        }

        /// <summary>
        /// Routes the interface call into the property setter, so both paths write every cell.
        /// </summary>
        void IVisualElement.Tint(Color value)
        {
            this.Tint = value;
        }

        /// <summary>
        /// Values are compared with exact double !=, so 1.0 and 1.0000001 count as mixed and read
        /// 0.0. NaN never equals itself, so any NaN among two or more cells also gives 0.0.
        /// </summary>
        public double Weight
        {
            get
            {
                double value = 0.0;
                bool first = true;
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    if (first)
                    {
                        value = range.LayoutView().GetVisual().Weight();
                        first = false;
                    }
                    else if (range.LayoutView().GetVisual().Weight() != value)
                    {
                        return 0.0;
                    }
                }
                return value;
            }
            set
            {
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    range.LayoutView().GetVisual().Weight(value);
                }
            }
        }

        /// <summary>
        /// A mixed group reads false, the same as a group with no hidden cells.
        /// </summary>
        public bool Hidden
        {
            get
            {
                bool value = false;
                bool first = true;
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    if (first)
                    {
                        value = range.LayoutView().GetVisual().Hidden();
                        first = false;
                    }
                    else if (range.LayoutView().GetVisual().Hidden() != value)
                    {
                        return false;
                    }
                }
                return value;
            }
            set
            {
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    range.LayoutView().GetVisual().Hidden(value);
                }
            }
        }

        /// <summary>
        /// A mixed group reads false, so true means every cell reports true.
        /// </summary>
        public bool Required
        {
            get
            {
                bool value = false;
                bool first = true;
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    if (first)
                    {
                        value = range.LayoutView().GetVisual().Required();
                        first = false;
                    }
                    else if (range.LayoutView().GetVisual().Required() != value)
                    {
                        return false;
                    }
                }
                return value;
            }
            set
            {
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    range.LayoutView().GetVisual().Required(value);
                }
            }
        }

        /// <summary>
        /// Focus is read from every cell and not tracked for the group, so the result is true only
        /// when each cell reports focused.
        /// </summary>
        public bool Focused
        {
            get
            {
                bool value = false;
                bool first = true;
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    if (first)
                    {
                        value = range.LayoutView().GetVisual().Focused();
                        first = false;
                    }
                    else if (range.LayoutView().GetVisual().Focused() != value)
                    {
                        return false;
                    }
                }
                return value;
            }
            set
            {
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    range.LayoutView().GetVisual().Focused(value);
                }
            }
        }

        /// <summary>
        /// Direction2.None2 is returned for mixed or empty sets, so it can't be told apart from
        /// cells that really hold None2.
        /// </summary>
        public Direction2 Alignment
        {
            get
            {
                Direction2 value = Direction2.None2;
                bool first = true;
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    if (first)
                    {
                        value = range.LayoutView().GetVisual().Alignment();
                        first = false;
                    }
                    else if (range.LayoutView().GetVisual().Alignment() != value)
                    {
                        return Direction2.None2;
                    }
                }
                return value;
            }
            set
            {
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    range.LayoutView().GetVisual().Alignment(value);
                }
            }
        }

        /// <summary>
        /// FillMode.None likewise covers mixed, empty and genuinely unanchored groups.
        /// </summary>
        public FillMode Anchor
        {
            get
            {
                FillMode value = FillMode.None;
                bool first = true;
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    if (first)
                    {
                        value = range.LayoutView().GetVisual().Anchor();
                        first = false;
                    }
                    else if (range.LayoutView().GetVisual().Anchor() != value)
                    {
                        return FillMode.None;
                    }
                }
                return value;
            }
            set
            {
                int count = this.cells.Count;
                for (int i = 0; i < count; i++)
                {
                    CellRange range = this.cells[i] as CellRange;
                    range.LayoutView().GetVisual().Anchor(value);
                }
            }
        }
    }
}

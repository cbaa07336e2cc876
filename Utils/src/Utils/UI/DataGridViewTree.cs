/*
 * Gives a text column tree behavior: each cell keeps a left strip whose width grows with its
 * item's depth, and draws connector lines and a plus or minus box in that strip. Text, the editing
 * control and content bounds are all moved right of the strip through AdjustBound. A click inside
 * the strip expands or collapses the row's item. Every part reads the item from the row Tag
 * through DataGridControl.GetRowTreeInfo, and a row without one gets no strip.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Utils.UI
{
    // DataGridViewTextBoxCell
    public class DataGridViewTreeCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Moves the editing text box right of the strip so it does not cover the tree graphics.
        /// </summary>
        public override void PositionEditingControl(bool setLocation,
                                                    bool setSize,
                                                    Rectangle cellBounds,
                                                    Rectangle cellClip,
                                                    DataGridViewCellStyle cellStyle,
                                                    bool singleVerticalBorderAdded,
                                                    bool singleHorizontalBorderAdded,
                                                    bool isFirstDisplayedColumn,
                                                    bool isFirstDisplayedRow)
        {
            base.PositionEditingControl(setLocation, 
                                        setSize, 
                                        AdjustBound (cellBounds), 
                                        AdjustBound(cellClip), 
                                        cellStyle, 
                                        singleVerticalBorderAdded, 
                                        singleHorizontalBorderAdded, 
                                        isFirstDisplayedColumn, 
                                        isFirstDisplayedRow);
        }

        /// <summary>
        /// Shifts the content area the same way, so the content bounds match where the text is
        /// painted.
        /// </summary>
        protected override Rectangle GetContentBounds(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex)
        {
            return AdjustBound(base.GetContentBounds(graphics, cellStyle, rowIndex));
        }

        
        /// <summary>
        /// e.X is relative to the cell, so clicks right of the strip are handled normally. Clicks
        /// inside it toggle the item, and rows without an item ignore them.
        /// </summary>
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (e.X > FieldOffset)
            {
                base.OnMouseClick(e);
                return;
            }
            ItemInfo info = DataGridControl.GetRowTreeInfo(OwningRow);
            if (info == null)
            {
                return;
            }
            if (info.Expanded)
            {
                info.Collapse();
            }
            else
            {
                info.Expand();
            }
        }

        /// <summary>
        /// Paints in two passes. First come the background and border over the full cell, then the
        /// tree graphics into the strip, then the normal paint into the narrowed bounds so text and
        /// selection start right of the strip. For example, with FieldOffset 40 the box is centered
        /// 30 pixels into the cell at mid-height and the text starts at pixel 41.
        /// </summary>
        protected override void Paint(Graphics graphics,
                                      Rectangle clipBounds,
                                      Rectangle cellBounds,
                                      int rowIndex,
                                      DataGridViewElementStates cellState,
                                      object value,
                                      object formattedValue,
                                      string errorText,
                                      DataGridViewCellStyle cellStyle,
                                      DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                      DataGridViewPaintParts paintParts)
        {
            ItemInfo info = DataGridControl.GetRowTreeInfo(OwningRow);


            base.Paint(graphics, 
                clipBounds, 
                cellBounds, 
                rowIndex, 
                cellState, 
                value, 
                formattedValue, 
                errorText, 
                cellStyle, 
                advancedBorderStyle, 
                DataGridViewPaintParts.ContentBackground | 
                DataGridViewPaintParts.Background | 
                DataGridViewPaintParts.Border);

            if (info != null)
            {
                Rectangle offsetBounds = new Rectangle(cellBounds.X + FieldOffset - 10, cellBounds.Y + (cellBounds.Height / 2), 10, 10);
                PaintLines(graphics, offsetBounds.X, offsetBounds.Y, cellBounds.Height);

                // Only items with children get a box, showing minus when expanded and plus when
                // collapsed.
                if (info.Childs().Count > 0)
                {
                    if (info.Expanded)
                    {
                        PaintTreeMinus(graphics, offsetBounds.X, offsetBounds.Y, 8, 8);
                    }
                    else
                    {
                        PaintTreePlus(graphics, offsetBounds.X, offsetBounds.Y, 8, 8);
                    }
                }
            }

            base.Paint(graphics,
                       clipBounds,
                       AdjustBound(cellBounds),
                       rowIndex,
                       cellState,
                       value,
                       formattedValue,
                       errorText,
                       cellStyle,
                       advancedBorderStyle,
                       paintParts);
        }

        protected void PaintLines(Graphics graphics, int x, int y, int height)
        {
            ItemInfo info = DataGridControl.GetRowTreeInfo(OwningRow);

            using (Pen pen = new Pen(Color.DarkGray))
            {
                if ((info.Childs().Count > 0) && info.Expanded)
                {
                    // under box vertical
                    graphics.DrawLine(pen, x, y, x, y + height / 2);
                }

                if (info.Childs().Count > 0)
                {
                    if ((info.Parent != null) && info.Parent.Expanded)
                    {
                        // right
                        graphics.DrawLine(pen, x, y, x - NodeOffset, y);
                        // up
                        graphics.DrawLine(pen, x - NodeOffset, y, x - NodeOffset, y - height / 2);
                    }
                }
                else if (info.Parent != null)
                {
                    // cell not have childs

                    if (!info.Parent.IsLastChild(info))
                    {
                        // under              
                        graphics.DrawLine(pen, x - NodeOffset/2, y, x - NodeOffset/2, y + height / 2);
                    }
                    // right
                    graphics.DrawLine(pen, x, y, x - NodeOffset/2, y);
                    // up
                    graphics.DrawLine(pen, x - NodeOffset / 2, y, x - NodeOffset /2, y - height / 2);
                }
            }
        }

        /// <summary>
        /// The box is centered on x and y; for width 8 it spans x - 4 to x + 4, and its white fill
        /// hides the lines under it.
        /// </summary>
        protected void PaintTreeBox(Graphics graphics, int x, int y, int width, int height)
        {
            graphics.FillRectangle(Brushes.White, x - (width / 2), y - (height / 2), width, height);
            graphics.DrawRectangle(Pens.DarkGray, x - (width / 2), y - (height / 2), width, height);
        }

        /// <summary>
        /// The bar is inset 2 pixels from each side, so for width 8 it runs from x - 2 to x + 2.
        /// </summary>
        protected void PaintTreeMinus(Graphics graphics, int x, int y, int width, int height)
        {
            PaintTreeBox(graphics, x, y, width, height);
            graphics.DrawLine(Pens.Black, x - (width / 2) + 2, y, x + (width / 2) - 2, y);
        }

        /// <summary>
        /// Adds a vertical bar with the same inset to the minus bar, forming a plus.
        /// </summary>
        protected void PaintTreePlus(Graphics graphics, int x, int y, int width, int height)
        {
            PaintTreeBox(graphics, x, y, width, height);
            graphics.DrawLine(Pens.Black, x - (width / 2) + 2, y, x + (width / 2) - 2, y);
            graphics.DrawLine(Pens.Black, x, y - (height / 2) + 2, x, y + (height / 2) - 2);
        }

        /// <summary>
        /// Removes the strip plus one pixel from the left; with FieldOffset 40, bounds at X 100 and
        /// width 150 become X 141 and width 109. With no strip the bounds are unchanged.
        /// </summary>
        private Rectangle AdjustBound(Rectangle bounds)
        {
            if (FieldOffset > 0)
            {
                return new Rectangle(bounds.X + FieldOffset + 1, bounds.Y, bounds.Width - (FieldOffset + 1), bounds.Height);
            }
            return bounds;
        }

        /// <summary>
        /// Recomputed from the row's item on every use. An item with children gets (GetLevels() +
        /// 1) * 20, a child leaf gets GetLevels() * 20 + 10 (so 50 at level 2), and a root leaf or
        /// an untagged row gets 0.
        /// </summary>
        private int FieldOffset
        {
            get
            {
                ItemInfo reference1 = DataGridControl.GetRowTreeInfo(OwningRow);
                if (reference1 != null)
                {
                    if (reference1.Childs().Count > 0)
                    {
                        return (reference1.GetLevels() + 1) * NodeOffset;
                    }
                    if (reference1.Parent != null)
                    {
                        return (reference1.GetLevels() * NodeOffset) + (NodeOffset / 2);
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Horizontal indent in pixels for each tree level.
        /// </summary>
        private readonly int NodeOffset = 20;
    }

    // DataGridViewTextBoxColumn
    public class DataGridViewTreeColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// Setting the template makes every new cell in this column a tree cell.
        /// </summary>
        public DataGridViewTreeColumn()
        {
            CellTemplate = new DataGridViewTreeCell();
        }
    }
}

/*
 * Draws text cells side by side across a rectangle from a list of PaintModel entries. A cell's
 * width is either its fixed Value or, when IsPecent is set, Value times the width left after all
 * fixed cells. Cells are placed left to right in list order, starting from x = 0 rather than the
 * rectangle's X. RePaint draws one row; RePaintDouble groups cells by Index into rows stacked one
 * text height apart.
 */
namespace eShop5POS.BLL
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    public class PaintModel
    {
        /// <summary>
        /// Row key for RePaintDouble; RePaint ignores it.
        /// </summary>
        public int Index { get; set; }

        public Font Font { get; set; }

        public SolidBrush FontBrush { get; set; }

        public StringFormat SF { get; set; }

        /// <summary>
        /// When true, Value is a fraction of the width left after the fixed cells, so 0.5 takes
        /// half of it. Otherwise Value is a width in drawing units.
        /// </summary>
        public bool IsPecent { get; set; }

        /// <summary>
        /// Only RePaint reads this flag, giving the cell the upper half of the rectangle's height.
        /// </summary>
        public bool IsTop { get; set; }

        public string Text { get; set; }

        public float Value { get; set; }
    }

    public static class PaintFunc
    {
        public static void RePaint(Graphics Graphics, Rectangle ClipRectangle, List<PaintModel> listModel)
        {
            float x = 0f;
            float fixedWidth = 0f;
            foreach (PaintModel model in listModel)
            {
                if (!model.IsPecent)
                {
                    fixedWidth += model.Value;
                }
            }
            foreach (PaintModel cell in listModel)
            {
                RectangleF cellRect = new RectangleF(0f, 0f, 0f, 0f);
                float cellWidth = 0f;
                if (cell.IsPecent)
                {
                    // Example: width 400 with fixed cells of 100 and 50 gives percent cells of 0.6
                    // and 0.4 widths of 150 and 100. Fractions are not normalized, so a total
                    // above 1 runs past the right edge.
                    cellWidth = (ClipRectangle.Width - fixedWidth) * cell.Value;
                }
                else
                {
                    cellWidth = cell.Value;
                }
                if (cell.IsTop)
                {
                    // Height / 2 is integer division, so a height of 31 gives 15.
                    cellRect = new RectangleF(x, (float)ClipRectangle.Y, cellWidth, ClipRectangle.Height / 2);
                }
                else
                {
                    cellRect = new RectangleF(x, (float)ClipRectangle.Y, cellWidth, (float)ClipRectangle.Height);
                }
                Graphics.DrawString(cell.Text, cell.Font, cell.FontBrush, cellRect, cell.SF);
                x += cellWidth;
            }
        }

        public static void RePaintDouble(Graphics Graphics, Rectangle ClipRectangle, List<PaintModel> listModel)
        {
            float x = 0f;
            float fixedWidth = 0f;
            // The first row starts 10 below the top, and each row moves y down by the measured
            // line height.
            int y = ClipRectangle.Y + 10;
            var source = from m in listModel
                         group m by m.Index;
            // Every row uses the height of the first cell's text in the first cell's font, and an
            // empty list throws here.
            SizeF lineSize = Graphics.MeasureString(listModel[0].Text, listModel[0].Font);
            // Groups come in the order in which their Index first appears in the list.
            foreach (var grouping in source)
            {
                x = 0f;
                fixedWidth = 0f;
                List<PaintModel> list = listModel.FindAll(m => SIString.TryInt(m.Index) == SIString.TryInt(grouping.Key));
                foreach (PaintModel model in list)
                {
                    if (!model.IsPecent)
                    {
                        fixedWidth += model.Value;
                    }
                }
                foreach (PaintModel cell in list)
                {
                    RectangleF cellRect = new RectangleF(0f, 0f, 0f, 0f);
                    float cellWidth = 0f;
                    if (cell.IsPecent)
                    {
                        cellWidth = (ClipRectangle.Width - fixedWidth) * cell.Value;
                    }
                    else
                    {
                        cellWidth = cell.Value;
                    }
                    // IsTop is ignored here, so every cell gets the shared line height.
                    cellRect = new RectangleF(x, y, cellWidth, lineSize.Height);
                    Graphics.DrawString(cell.Text, cell.Font, cell.FontBrush, cellRect, cell.SF);
                    x += cellWidth;
                }
                y += (int)lineSize.Height;
            }
        }
    }
}

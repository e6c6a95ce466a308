namespace eShop5POS.BLL
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    /// <summary>
    /// One text cell. Value is a width in pixels, or a fraction of the leftover width when IsPecent
    /// is set.
    /// </summary>
    public class PaintModel
    {
        public int Index { get; set; }

        public Font Font { get; set; }

        public SolidBrush FontBrush { get; set; }

        public StringFormat SF { get; set; }

        public bool IsPecent { get; set; }

        public bool IsTop { get; set; }

        public string Text { get; set; }

        public float Value { get; set; }
    }

    public static class PaintFunc
    {
        /// <summary>
        /// Draws the cells left to right in list order inside ClipRectangle. Fixed widths come off
        /// first; percentage cells share the rest. Example: width 500, fixed cells 100 and 50,
        /// percentage cell 0.5 gives 175.
        /// </summary>
        public static void RePaint(Graphics Graphics, Rectangle ClipRectangle, List<PaintModel> listModel)
        {
            float x = 0f;
            float num2 = 0f;
            foreach (PaintModel model in listModel)
            {
                if (!model.IsPecent)
                {
                    num2 += model.Value;
                }
            }
            foreach (PaintModel model2 in listModel)
            {
                RectangleF ef = new RectangleF(0f, 0f, 0f, 0f);
                float y = 0f;
                if (model2.IsPecent)
                {
                    // Leftover width can go negative when fixed cells exceed the clip width;
                    // percentages are not checked to add up to 1.
                    y = Convert.ToSingle((float)((ClipRectangle.Width - num2) * model2.Value));
                }
                else
                {
                    y = model2.Value;
                }
                if (model2.IsTop)
                {
                    // IsTop cells use only the upper half of the row height.
                    ef = new RectangleF(x, (float)ClipRectangle.Y, y, (int)(ClipRectangle.Height / 2));
                }
                else
                {
                    ef = new RectangleF(x, (float)ClipRectangle.Y, y, (float)ClipRectangle.Height);
                }
                Graphics.DrawString(model2.Text, model2.Font, model2.FontBrush, ef, model2.SF);
                x += y;
            }
        }

        /// <summary>
        /// Draws one line per distinct Index, 10 pixels below the clip top, using a line height
        /// measured from the first model. Widths are split per line as in RePaint.
        /// </summary>
        public static void RePaintDouble(Graphics Graphics, Rectangle ClipRectangle, List<PaintModel> listModel)
        {
            float x = 0f;
            float num2 = 0f;
            int y = ClipRectangle.Y + 10;
            var source = from m in listModel
                         group m by m.Index;
            // Throws on an empty list. All lines use this height whatever fonts the other cells
            // have.
            SizeF ef = Graphics.MeasureString(listModel[0].Text, listModel[0].Font);
            foreach (var grouping in source)
            {
                x = 0f;
                num2 = 0f;
                // Matches cells by Index again rather than taking the group itself; the result is
                // the same list in original order.
                List<PaintModel> list = listModel.FindAll(m => SIString.TryInt(m.Index) == SIString.TryInt(grouping.Key));
                foreach (PaintModel model in list)
                {
                    if (!model.IsPecent)
                    {
                        num2 += model.Value;
                    }
                }
                foreach (PaintModel model2 in list)
                {
                    RectangleF ef2 = new RectangleF(0f, 0f, 0f, 0f);
                    float num3 = 0f;
                    if (model2.IsPecent)
                    {
                        num3 = Convert.ToSingle((float)((ClipRectangle.Width - num2) * model2.Value));
                    }
                    else
                    {
                        num3 = model2.Value;
                    }
                    ef2 = new RectangleF(x, y, num3, ef.Height);
                    Graphics.DrawString(model2.Text, model2.Font, model2.FontBrush, ef2, model2.SF);
                    x += num3;
                }
                y += (int)ef.Height;
            }
        }
    }
}

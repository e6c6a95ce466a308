/*
 * Custom-paints each row of the sale-flow grid GvSaleFlow from the matching t_rm_saleflow item in
 * bindingSaleFlow, sets row heights as rows are added, and labels the quick-function buttons with
 * their assigned keys. The row painter picks one of three column layouts depending on whether
 * plNotouch or tblNum is visible. It hands the numeric columns to PaintFunc.RePaint as a list of
 * PaintModel entries, then draws the item name itself with optional red tags and, in food-sale
 * mode, a second red memo line. In black-and-white mode it overwrites the shared color fields
 * _gridBackColor and _gridSelectRowColor, so later paints see the changed colors. Row height comes
 * from _rowSize, which GvSaleFlow_RowsAdded sets to 60 when RetailGlobal.OpenFoodSale is on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using eShop5POS.BLL;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using System.Data.SQLite;
using Newtonsoft.Json;
using System.Net.Sockets;

namespace eShop5POS
{
    /// <summary>
    /// POS机操作
    /// </summary>
    public partial class FrmMain : Form , IFrmMain
    {
        /// <summary>
        /// 销售流水行描画
        /// </summary>
        protected void GvSaleFlow_RowPostPaint(object sender,
            DataGridViewRowPostPaintEventArgs e)
        {
            // The header row arrives with index -1 and has no sale item, so it is skipped.
            if (e.RowIndex<0)
            {
                return;
            }
            // Rows at or past bindingSaleFlow.Count have no item to read, so they keep only the
            // grid's default painting.
            if(e.RowIndex >= bindingSaleFlow.Count)
            {
                return;
            }

            // The sale item bound at this grid index; every text drawn below comes from it.
            t_rm_saleflow Row = (bindingSaleFlow[e.RowIndex] as t_rm_saleflow);
            SolidBrush backBrush;
            // Starts from the normal grid background; black-and-white mode or the selection color
            // may replace it below.
            backBrush = new SolidBrush(_gridBackColor);

            // Defaults are grey text, a light grey dashed separator, and three string formats:
            // centered for the row number, left-aligned for item number and name, right-aligned
            // for the figures.
            SolidBrush foreBrush = new SolidBrush(Color.FromArgb(100, 100, 100));
            StringFormat SFNo = new StringFormat();
            SFNo.Alignment = StringAlignment.Center;
            SFNo.LineAlignment = StringAlignment.Center;
            StringFormat SFNear = new StringFormat();
            SFNear.Alignment = StringAlignment.Near;
            SFNear.LineAlignment = StringAlignment.Center;
            StringFormat SFFar = new StringFormat();
            SFFar.Alignment = StringAlignment.Far;
            SFFar.LineAlignment = StringAlignment.Center;

            // The three vertices of the selection arrow. For unselected rows they stay at their
            // zero default, so the FillPolygon below gets a degenerate triangle at the origin.
            Point[] SelectFlg = new Point[3];
            Brush SelectBrush = new SolidBrush(_bColor);

            Color PenColor = Color.FromArgb(201, 201, 201);
            System.Drawing.Drawing2D.DashStyle DashStype = System.Drawing.Drawing2D.DashStyle.Dash;

            // Black-and-white mode applies only when the local pos/black_white parameter is "1"
            // (default "0") and the no-touch panel is shown. The setting is read from
            // RetailGlobal.InitFile on every row paint.
            if (Gfunc.GetLocalSysParam("pos", "black_white", "0", RetailGlobal.InitFile) == "1" && this.plNotouch.Visible)
            {
                //检查是否需要背白模式
                foreBrush = new SolidBrush(Color.FromArgb(214, 214, 242));
                // In this mode the selection arrow is white.
                SelectBrush = new SolidBrush(Color.FromArgb(255, 255, 255));
                PenColor = Color.FromArgb(27, 27, 27);
                // These assign the form's fields, not locals, so the black background and
                // dark-blue selection color stay in effect for later paints and for any other code
                // that reads them.
                _gridBackColor = Color.FromArgb(0, 0, 0);
                backBrush = new SolidBrush(_gridBackColor);
                _gridSelectRowColor = Color.FromArgb(0, 0, 50);

                // The separator line becomes solid instead of dashed.
                DashStype = System.Drawing.Drawing2D.DashStyle.Solid;
            }

            if (bindingSaleFlow.Current != null)
            {
                // Only the row at the binding source's current position is highlighted, and only
                // when there is a current item.
                if (bindingSaleFlow.Position == e.RowIndex)
                {
                    backBrush = new SolidBrush(_gridSelectRowColor);
                    if (this.plNotouch.Visible)
                    {
                        // A right-pointing arrow near the left edge: tip at x 16 on the row's
                        // vertical middle, base at x 4 spanning 6 pixels above and below. For a
                        // row at Y 120 with Height 40, the points are (16,140), (4,146) and
                        // (4,134).
                        SelectFlg[0] = new Point(16, e.RowBounds.Y + e.RowBounds.Height / 2);
                        SelectFlg[1] = new Point(4, e.RowBounds.Y + e.RowBounds.Height / 2 + 6);
                        SelectFlg[2] = new Point(4, e.RowBounds.Y + e.RowBounds.Height / 2 - 6);
                    }
                    else
                    {
                        // In the touch layouts the arrow is narrower (tip at x 8, base at x 2) but
                        // keeps the same 12-pixel height.
                        SelectFlg[0] = new Point(8, e.RowBounds.Y + e.RowBounds.Height / 2);
                        SelectFlg[1] = new Point(2, e.RowBounds.Y + e.RowBounds.Height / 2 + 6);
                        SelectFlg[2] = new Point(2, e.RowBounds.Y + e.RowBounds.Height / 2 - 6);
                    }
                }
            }
            // Fraction of the grid width given to the name column, used only to work out name
            // truncation. It stays 0 in the no-touch layout, where no truncation happens.
            float ColumnWidth = 0f;

            // Clear the row area.
            e.Graphics.FillRectangle(backBrush, e.RowBounds);
            // Drawn after the background fill so the arrow is not covered.
            e.Graphics.FillPolygon(SelectBrush, SelectFlg);

            // No-touch layout: row number, item number, quantity, original price, sale price and
            // money.
            if (this.plNotouch.Visible)
            {
                List<PaintModel> PntTmpD = new List<PaintModel>();
                // The first entry is the 1-based row number, with Value 50 and IsPecent false. The
                // remaining entries use fractional Values with IsPecent true that add up to 0.94
                // in this layout.
                PntTmpD.Add(new PaintModel()
                {
                    Text = (e.RowIndex + 1).ToString(),
                    Value = 50,
                    Font = this._gridFont,
                    FontBrush = foreBrush,
                    IsTop = false,
                    IsPecent = false,
                    SF = SFNo
                });
                // When item numbers are hidden, an empty entry with the same Value is still added.
                // The list therefore has the same count and Values either way.
                if (!RetailGlobal.NotShowItemNo)
                {
                    PntTmpD.Add(new PaintModel()
                    {
                        Text = SIString.TryStr(Row.item_no).Trim(),
                        Value = 0.22f,
                        Font = this._gridFont,
                        FontBrush = foreBrush,
                        IsTop = true,
                        IsPecent = true,
                        SF = SFNear
                    });
                }
                else
                {
                    PntTmpD.Add(new PaintModel()
                    {
                        Text = "",
                        Value = 0.22f,
                        Font = this._gridFont,
                        FontBrush = foreBrush,
                        IsTop = true,
                        IsPecent = true,
                        SF = SFNear
                    });
                }
                // Rows whose sell_way is 'B' get a leading minus on quantity and money but not on
                // the prices. Number formats come from RetailGlobal.PosSaleNumPoint,
                // PosSalePrcPoint and PosSaleAmtPoint.
                PntTmpD.Add(new PaintModel()
                {
                    Text = (Row.sell_way == 'B' ? "-" : "") + Row.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint),
                    Value = 0.16f,
                    Font = this._gridFont,
                    FontBrush = foreBrush,
                    IsTop = false,
                    IsPecent = true,
                    SF = SFFar
                });
                PntTmpD.Add(new PaintModel()
                {
                    Text = Row.source_price.ToString(RetailGlobal.PosSalePrcPoint),
                    Value = 0.18f,
                    Font = this._gridFont,
                    FontBrush = foreBrush,
                    IsTop = false,
                    IsPecent = true,
                    SF = SFFar
                });
                PntTmpD.Add(new PaintModel()
                {
                    Text = Row.sale_price.ToString(RetailGlobal.PosSalePrcPoint),
                    Value = 0.18f,
                    Font = this._gridFont,
                    FontBrush = foreBrush,
                    IsTop = false,
                    IsPecent = true,
                    SF = SFFar
                });
                PntTmpD.Add(new PaintModel()
                {
                    Text = (Row.sell_way == 'B' ? "-" : "") + Row.sale_money.ToString(RetailGlobal.PosSaleAmtPoint),
                    Value = 0.2f,
                    Font = this._gridFont,
                    FontBrush = foreBrush,
                    IsTop = false,
                    IsPecent = true,
                    SF = SFFar
                });
                // Entries reach RePaint in the order they were added. The item name is not in the
                // list and is drawn separately below.
                PaintFunc.RePaint(e.Graphics, e.RowBounds,PntTmpD);
            }
            else if(this.tblNum.Visible)
            {
                // tblNum layout: the same six entries with Values summing to 0.925, and a 0.3
                // name-column fraction for truncation.
                ColumnWidth = 0.3f;
                List<PaintModel> PntTmpD = new List<PaintModel>();
                PntTmpD.Add(new PaintModel()
                    {
                        Text = (e.RowIndex + 1).ToString(),
                        Value = 50,
                        Font = this._gridFont,
                        FontBrush = foreBrush,
                        IsTop = false,
                        IsPecent = false,
                        SF = SFNo
                    });
                if (!RetailGlobal.NotShowItemNo)
                {
                    PntTmpD.Add(new PaintModel()
                    {
                        Text = SIString.TryStr(Row.item_no).Trim(),
                        Value = 0.3f,
                        Font = this._gridFont,
                        FontBrush = foreBrush,
                        IsTop = true,
                        IsPecent = true,
                        SF = SFNear
                    });
                }
                else
                {
                    PntTmpD.Add(new PaintModel()
                    {
                        Text = "",
                        Value = 0.3f,
                        Font = this._gridFont,
                        FontBrush = foreBrush,
                        IsTop = true,
                        IsPecent = true,
                        SF = SFNear
                    });
                }
                PntTmpD.Add(new PaintModel()
                    {
                        Text = (Row.sell_way == 'B' ? "-" : "") + Row.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint),
                        Value = 0.15f,
                        Font = this._gridFont,
                        FontBrush = foreBrush,
                        IsTop = false,
                        IsPecent = true,
                        SF = SFFar
                    });
                PntTmpD.Add(new PaintModel()
                    {
                        Text = Row.source_price.ToString(RetailGlobal.PosSalePrcPoint),
                        Value = 0.15f,
                        Font = this._gridFont,
                        FontBrush = foreBrush,
                        IsTop = false,
                        IsPecent = true,
                        SF = SFFar
                    });
                PntTmpD.Add(new PaintModel()
                    {
                        Text = Row.sale_price.ToString(RetailGlobal.PosSalePrcPoint),
                        Value = 0.15f,
                        Font = this._gridFont,
                        FontBrush = foreBrush,
                        IsTop = false,
                        IsPecent = true,
                        SF = SFFar
                    });
                PntTmpD.Add(new PaintModel()
                    {
                        Text = (Row.sell_way == 'B' ? "-" : "") + Row.sale_money.ToString(RetailGlobal.PosSaleAmtPoint),
                        Value = 0.175f,
                        Font = this._gridFont,
                        FontBrush = foreBrush,
                        IsTop = false,
                        IsPecent = true,
                        SF = SFFar
                    });
                PaintFunc.RePaint(e.Graphics, e.RowBounds,PntTmpD);
            }
            else
            {
                // Fallback layout: the original price column is dropped, leaving five entries
                // whose fractional Values add up to 0.97, with a 0.35 name-column fraction.
                ColumnWidth = 0.35f;
                List<PaintModel> PntTmpD = new List<PaintModel>();
                PntTmpD.Add(new PaintModel()
                    {
                        Text = (e.RowIndex + 1).ToString(),
                        Value = 50,
                        Font = this._gridFont,
                        FontBrush = foreBrush,
                        IsTop = false,
                        IsPecent = false,
                        SF = SFNo
                    });
                if (!RetailGlobal.NotShowItemNo)
                {
                    PntTmpD.Add(new PaintModel()
                    {
                        Text = SIString.TryStr(Row.item_no).Trim(),
                        Value = 0.35f,
                        Font = this._gridFont,
                        FontBrush = foreBrush,
                        IsTop = true,
                        IsPecent = true,
                        SF = SFNear
                    });
                }
                else
                {
                    PntTmpD.Add(new PaintModel()
                    {
                        Text = "",
                        Value = 0.35f,
                        Font = this._gridFont,
                        FontBrush = foreBrush,
                        IsTop = true,
                        IsPecent = true,
                        SF = SFNear
                    });
                }
                PntTmpD.Add(new PaintModel()
                    {
                        Text = (Row.sell_way == 'B' ? "-" : "") + Row.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint),
                        Value = 0.17f,
                        Font = this._gridFont,
                        FontBrush = foreBrush,
                        IsTop = false,
                        IsPecent = true,
                        SF = SFFar
                    });
                // Only the sale price is shown in this layout.
                PntTmpD.Add(new PaintModel()
                    {
                        Text = Row.sale_price.ToString(RetailGlobal.PosSalePrcPoint),
                        Value = 0.22f,
                        Font = this._gridFont,
                        FontBrush = foreBrush,
                        IsTop = false,
                        IsPecent = true,
                        SF = SFFar
                    });
                PntTmpD.Add(new PaintModel()
                    {
                        Text = (Row.sell_way == 'B' ? "-" : "") + Row.sale_money.ToString(RetailGlobal.PosSaleAmtPoint),
                        Value = 0.23f,
                        Font = this._gridFont,
                        FontBrush = foreBrush,
                        IsTop = false,
                        IsPecent = true,
                        SF = SFFar
                    });
                PaintFunc.RePaint(e.Graphics, e.RowBounds, PntTmpD);
            }
            // Width available for name text, which is the row width less 20. It is used as the
            // width of every name and memo rectangle and to pick the memo length limit.
            float ColumnWeidth = System.Convert.ToSingle(e.RowBounds.Width - 20);
            // Name column width in pixels, rounded to a whole number; it is 0 in the no-touch
            // layout.
            int ColumnLength = System.Convert.ToInt16(this.GvSaleFlow.Width * ColumnWidth);
            // Measures the width of one "A" in the name font on a fresh Graphics for the form,
            // disposed right after.
            TextGraphics tg = new TextGraphics(this.CreateGraphics());
            System.Drawing.Size size = tg.MeasureText("A", _gridNameFont);
            tg.Dispose();
            // NameLength is the number of "A"-width characters that fit in the column, less 11,
            // and never below 0.
            // For example, a grid 800 wide with ColumnWidth 0.3 gives ColumnLength 240, and a
            // 10-pixel "A" gives 240 / 10 - 11 = 13 characters.
            int NameLength = Math.Max(0, ColumnLength / size.Width - 11);


            // The name area always starts at x 50.
            RectangleF header;
            // With item numbers shown, the name sits in the lower half of the row. Otherwise it
            // takes the full row height. For Y 100 and Height 40, the lower half runs from y 120
            // to 140.
            if (!RetailGlobal.NotShowItemNo)
            {
                header = new RectangleF(50, e.RowBounds.Y + e.RowBounds.Height / 2, ColumnWeidth, e.RowBounds.Height / 2);
            }
            else
            {
                header = new RectangleF(50, e.RowBounds.Y, ColumnWeidth, e.RowBounds.Height);
            }

            StringFormat SFNameNear = new StringFormat();
            SFNameNear.Alignment = StringAlignment.Near;
            SFNameNear.LineAlignment = StringAlignment.Center;

            // The display name is the trimmed item_name. The memo is appended in square brackets
            // only when both memo and maf_price_memo are non-empty.
            string itemdp = string.Format("{0}", SIString.TryStr(Row.item_name).Trim());
            if (!string.IsNullOrEmpty(Row.memo) && !string.IsNullOrEmpty(Row.maf_price_memo))
            {
                itemdp = String.Format("{0}[{1}]", itemdp, Row.memo);
            }
            // suit_flag "Y" prefixes "[主]", "N" prefixes "[套]", and any other value adds nothing.
            // The prefix is applied after the memo, so it leads the text.
            if (Row.suit_flag == "Y")
            {
                itemdp = String.Format("[主]{0}", itemdp);
            }
            else if (Row.suit_flag == "N")
            {
                itemdp = String.Format("[套]{0}", itemdp);
            }
            // Measures the full display text in the name font, on another fresh Graphics, to
            // decide whether to truncate.
            System.Drawing.Graphics graphics = this.CreateGraphics();
            SizeF sizef = graphics.MeasureString(itemdp, _gridNameFont);
            graphics.Dispose();
            // Truncates only outside the no-touch layout, when the measured width exceeds the
            // column by more than 40 pixels and the text has more than NameLength characters. It
            // keeps the first NameLength characters plus "...", so with NameLength 0 the result is
            // just "...".
            if (!this.plNotouch.Visible && sizef.Width > ColumnLength + 40 && itemdp.Length > NameLength)
            {
                itemdp = itemdp.Substring(0, NameLength) + "...";
            }

            // Without food-sale mode the name is a single line. When a red tag is drawn at x 50,
            // the name moves right to leave room for it.
            if (!RetailGlobal.OpenFoodSale)
            {
                // Rows with sell_way "C" get "[赠]", or "[赠|存]" when IsJC is set.
                if (SIString.TryStr(Row.sell_way) == "C")
                {
                    if (!Row.IsJC)
                    {
                        e.Graphics.DrawString("[赠]", _gridNameFont, new SolidBrush(Color.Red), header, SFNameNear);
                        // The name follows the tag at x 85. This Nameheader always uses the lower
                        // half of the row, even when header spans the full height because item
                        // numbers are hidden.
                        RectangleF Nameheader = new RectangleF(85, e.RowBounds.Y + e.RowBounds.Height / 2, ColumnWeidth, e.RowBounds.Height / 2);
                        e.Graphics.DrawString(itemdp, _gridNameFont, foreBrush, Nameheader, SFNameNear);
                    }
                    else
                    {
                        e.Graphics.DrawString("[赠|存]", _gridNameFont, new SolidBrush(Color.Red), header, SFNameNear);
                        // The longer "[赠|存]" tag pushes the name to x 95.
                        RectangleF Nameheader = new RectangleF(95, e.RowBounds.Y + e.RowBounds.Height / 2, ColumnWeidth, e.RowBounds.Height / 2);
                        e.Graphics.DrawString(itemdp, _gridNameFont, foreBrush, Nameheader, SFNameNear);
                    }
                }
                else
                {
                    // Other rows get the "[存]" tag only when IsJC is set; otherwise the name alone
                    // fills header.
                    if (Row.IsJC)
                    {
                        e.Graphics.DrawString("[存]", _gridNameFont, new SolidBrush(Color.Red), header, SFNameNear);
                        RectangleF Nameheader = new RectangleF(85, e.RowBounds.Y + e.RowBounds.Height / 2, ColumnWeidth, e.RowBounds.Height / 2);
                        e.Graphics.DrawString(itemdp, _gridNameFont, foreBrush, Nameheader, SFNameNear);
                    }
                    else
                    {
                        e.Graphics.DrawString(itemdp, _gridNameFont, foreBrush, header, SFNameNear);
                    }
                }
            }
            else
            {
                // In food-sale mode, a memo with an empty maf_price_memo was not appended to the
                // name. It is drawn instead as a separate red line below the name.
                if (SIString.TryStr(Row.sell_way) == "C")
                {
                    if (!string.IsNullOrEmpty(Row.memo) && string.IsNullOrEmpty(Row.maf_price_memo))
                    {
                        if (!Row.IsJC)
                        {
                            // The name band moves up: it starts a third of the row down plus 3
                            // pixels and is one third high. For the 60-pixel food-sale row at Y 0,
                            // the band runs from y 23 to 43.
                            header = new RectangleF(50, e.RowBounds.Y + e.RowBounds.Height / 3 + 3, ColumnWeidth, e.RowBounds.Height / 3);
                            e.Graphics.DrawString("[赠]", _gridNameFont, new SolidBrush(Color.Red), header, SFNameNear);
                            RectangleF Nameheader = new RectangleF(85, e.RowBounds.Y + e.RowBounds.Height / 3 + 3, ColumnWeidth, e.RowBounds.Height / 3);
                            e.Graphics.DrawString(itemdp, _gridNameFont, foreBrush, Nameheader, SFNameNear);
                        }
                        else
                        {
                            header = new RectangleF(50, e.RowBounds.Y + e.RowBounds.Height / 3 + 3, ColumnWeidth, e.RowBounds.Height / 3);
                            e.Graphics.DrawString("[赠|存]", _gridNameFont, new SolidBrush(Color.Red), header, SFNameNear);
                            RectangleF Nameheader = new RectangleF(95, e.RowBounds.Y + e.RowBounds.Height / 3 + 3, ColumnWeidth, e.RowBounds.Height / 3);
                            e.Graphics.DrawString(itemdp, _gridNameFont, foreBrush, Nameheader, SFNameNear);
                        }
                        // The memo line starts 10 pixels below the row middle, 40 pixels in from
                        // the row's left. With Y 0 and Height 60 it spans y 40 to 60.
                        float changeY = e.RowBounds.Y + (e.RowBounds.Height / 2) + 10;
                        RectangleF HeaNew = new RectangleF(e.RowBounds.X + 40, changeY, ColumnWeidth, e.RowBounds.Height / 3);
                        String itemNew = Row.memo;
                        // The memo limit is 26 characters when the name width is at least 380,
                        // otherwise 20, with "..." appended after the cut. A 30-character memo at
                        // width 400 shows its first 26 characters plus "...".
                        if (ColumnWeidth >= 380)
                        {
                            if (itemNew.Length > 26)
                            {
                                itemNew = itemNew.Substring(0, 26) + "...";
                            }

                        }
                        else
                        {
                            if (itemNew.Length > 20)
                            {
                                itemNew = itemNew.Substring(0, 20) + "...";
                            }
                        }
                        e.Graphics.DrawString(itemNew, _gridNameFont, new SolidBrush(Color.Red), HeaNew, SFNameNear);
                    }
                    else
                    {
                        // Without such a memo, gift rows are tagged and laid out as in the
                        // non-food layout.
                        if (!Row.IsJC)
                        {
                            e.Graphics.DrawString("[赠]", _gridNameFont, new SolidBrush(Color.Red), header, SFNameNear);
                            RectangleF Nameheader = new RectangleF(85, e.RowBounds.Y + e.RowBounds.Height / 2, ColumnWeidth, e.RowBounds.Height / 2);
                            e.Graphics.DrawString(itemdp, _gridNameFont, foreBrush, Nameheader, SFNameNear);
                        }
                        else
                        {
                            e.Graphics.DrawString("[赠|存]", _gridNameFont, new SolidBrush(Color.Red), header, SFNameNear);
                            RectangleF Nameheader = new RectangleF(95, e.RowBounds.Y + e.RowBounds.Height / 2, ColumnWeidth, e.RowBounds.Height / 2);
                            e.Graphics.DrawString(itemdp, _gridNameFont, foreBrush, Nameheader, SFNameNear);
                        }
                    }
                }
                else
                {
                    // Rows with sell_way 'B' skip tags and memo and draw only the name in header.
                    if (Row.sell_way != 'B')
                    {
                        if (!string.IsNullOrEmpty(Row.memo) && string.IsNullOrEmpty(Row.maf_price_memo))
                        {
                            // The same upper band as the gift branch, used both for the "[存]" tag
                            // and, when IsJC is false, for the untagged name.
                            header = new RectangleF(50, e.RowBounds.Y + e.RowBounds.Height / 3 + 3, ColumnWeidth, e.RowBounds.Height / 3);
                            if (Row.IsJC)
                            {
                                e.Graphics.DrawString("[存]", _gridNameFont, new SolidBrush(Color.Red), header, SFNameNear);
                                RectangleF Nameheader = new RectangleF(85, e.RowBounds.Y + e.RowBounds.Height / 3 + 3, ColumnWeidth, e.RowBounds.Height / 3);
                                e.Graphics.DrawString(itemdp, _gridNameFont, foreBrush, Nameheader, SFNameNear);

                                float changeY = e.RowBounds.Y + (e.RowBounds.Height / 2) + 10;
                                RectangleF HeaNew = new RectangleF(e.RowBounds.X + 40, changeY, ColumnWeidth, e.RowBounds.Height / 3);
                                String itemNew = Row.memo;
                                if (ColumnWeidth >= 380)
                                {
                                    if (itemNew.Length > 26)
                                    {
                                        itemNew = itemNew.Substring(0, 26) + "...";
                                    }

                                }
                                else
                                {
                                    if (itemNew.Length > 20)
                                    {
                                        itemNew = itemNew.Substring(0, 20) + "...";
                                    }
                                }
                                e.Graphics.DrawString(itemNew, _gridNameFont, new SolidBrush(Color.Red), HeaNew, SFNameNear);
                            }
                            else
                            {
                                // Untagged name in the upper band, with the memo line drawn below
                                // it under the same 26/20 character limit.
                                e.Graphics.DrawString(itemdp, _gridNameFont, foreBrush, header, SFNameNear);
                                float changeY = e.RowBounds.Y + (e.RowBounds.Height / 2) + 10;
                                RectangleF HeaNew = new RectangleF(e.RowBounds.X + 40, changeY, ColumnWeidth, e.RowBounds.Height / 3);
                                String itemNew = Row.memo;
                                if (ColumnWeidth >= 380)
                                {
                                    if (itemNew.Length > 26)
                                    {
                                        itemNew = itemNew.Substring(0, 26) + "...";
                                    }

                                }
                                else
                                {
                                    if (itemNew.Length > 20)
                                    {
                                        itemNew = itemNew.Substring(0, 20) + "...";
                                    }
                                }
                                e.Graphics.DrawString(itemNew, _gridNameFont, new SolidBrush(Color.Red), HeaNew, SFNameNear);
                            }

                        }
                        else
                        {
                            // With no separate memo line, IsJC rows get the "[存]" tag with the
                            // name at x 85; other rows show the name alone.
                            if (Row.IsJC)
                            {
                                e.Graphics.DrawString("[存]", _gridNameFont, new SolidBrush(Color.Red), header, SFNameNear);
                                RectangleF Nameheader = new RectangleF(85, e.RowBounds.Y + e.RowBounds.Height / 2, ColumnWeidth, e.RowBounds.Height / 2);
                                e.Graphics.DrawString(itemdp, _gridNameFont, foreBrush, Nameheader, SFNameNear);
                            }
                            else
                            {
                                e.Graphics.DrawString(itemdp, _gridNameFont, foreBrush, header, SFNameNear);
                            }
                        }
                    }
                    else
                    {
                        e.Graphics.DrawString(itemdp, _gridNameFont, foreBrush, header, SFNameNear);
                    }
                }
            }
            // A 2-pixel separator along the row's bottom edge: dashed grey by default, solid dark
            // in black-and-white mode. The pen is disposed when the block ends.
            using (Pen p = new Pen(PenColor))
            {
                p.DashStyle = DashStype;
                p.Width = 2f;
                e.Graphics.DrawLine(p, e.RowBounds.X, e.RowBounds.Y + e.RowBounds.Height - 1,
                    e.RowBounds.X + e.RowBounds.Width, e.RowBounds.Y + e.RowBounds.Height - 1);
            }
        }

        /// <summary>
        /// 新增流水行时设置行高
        /// </summary>
        protected void GvSaleFlow_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Food-sale rows are 60 pixels high, leaving room for the name and memo lines. The
            // value is stored in _rowSize, so it also applies to every later row; otherwise
            // _rowSize.Height keeps its current value.
            if (RetailGlobal.OpenFoodSale)
            {
                _rowSize.Height = 60;
            }
            // Sets the height on every row in the grid, not only the newly added ones.
            for (int i = 0; i < this.GvSaleFlow.RowCount; i++)
                this.GvSaleFlow.Rows[i].Height = _rowSize.Height;

            // Runs after the heights are set, once per add event.
            this.SetDiscountValue();
        }

        /// <summary>
        /// 初始化按键
        /// </summary>
        public void InitDefaultKey()
        {
            // Each quick button's caption is a fixed label plus the key assigned to the function
            // named by the button's Tag, looked up with GetKeyFunc and lower-cased. If
            // btnFastNum's function had pos_key "F3", its caption would become "退货 f3".
            btnFastNum.Text = string.Format("退货 {0}",
                SIString.TryStr(GetKeyFunc(SIString.TryStr(btnFastNum.Tag)).pos_key).ToLower());
            btnFastCan.Text = string.Format("会员 {0}",
                SIString.TryStr(GetKeyFunc(SIString.TryStr(btnFastCan.Tag)).pos_key).ToLower());
            btnFastPrc.Text = string.Format("挂/取单 {0}",
                SIString.TryStr(GetKeyFunc(SIString.TryStr(btnFastPrc.Tag)).pos_key).ToLower());
            btnFastDct.Text = string.Format("助记码 {0}",
                SIString.TryStr(GetKeyFunc(SIString.TryStr(btnFastDct.Tag)).pos_key).ToLower());
            btnFastGdj.Text = string.Format("微订单 {0}",
                SIString.TryStr(GetKeyFunc(SIString.TryStr(btnFastGdj.Tag)).pos_key).ToLower());
            btnFastVip.Text = string.Format("会员查询 {0}",
                SIString.TryStr(GetKeyFunc(SIString.TryStr(btnFastVip.Tag)).pos_key).ToLower());
            btnFastDou.Text = string.Format("交易查询 {0}",
                SIString.TryStr(GetKeyFunc(SIString.TryStr(btnFastDou.Tag)).pos_key).ToLower());
            // btnFast1 to btnFast9 follow the same pattern; the Tag, not the button's name,
            // decides which key appears.
            btnFast1.Text = string.Format("数量 {0}",
                SIString.TryStr(GetKeyFunc(SIString.TryStr(btnFast1.Tag)).pos_key).ToLower());
            btnFast2.Text = string.Format("删除 {0}",
                SIString.TryStr(GetKeyFunc(SIString.TryStr(btnFast2.Tag)).pos_key).ToLower());
            btnFast3.Text = string.Format("单价 {0}",
                SIString.TryStr(GetKeyFunc(SIString.TryStr(btnFast3.Tag)).pos_key).ToLower());
            btnFast4.Text = string.Format("折扣 {0}",
                SIString.TryStr(GetKeyFunc(SIString.TryStr(btnFast4.Tag)).pos_key).ToLower());
            btnFast5.Text = string.Format("赠送 {0}",
                SIString.TryStr(GetKeyFunc(SIString.TryStr(btnFast5.Tag)).pos_key).ToLower());
            btnFast6.Text = string.Format("做法 {0}",
                SIString.TryStr(GetKeyFunc(SIString.TryStr(btnFast6.Tag)).pos_key).ToLower());
            btnFast7.Text = string.Format("套餐换项 {0}",
                SIString.TryStr(GetKeyFunc(SIString.TryStr(btnFast7.Tag)).pos_key).ToLower());
            btnFast8.Text = string.Format("寄存 {0}",
                SIString.TryStr(GetKeyFunc(SIString.TryStr(btnFast8.Tag)).pos_key).ToLower());
            btnFast9.Text = string.Format("取货 {0}",
                SIString.TryStr(GetKeyFunc(SIString.TryStr(btnFast9.Tag)).pos_key).ToLower());
        }
    }
}

/*
 * Provides the main sales form's screen effects and its touch function menu. Label layout handlers
 * move and restyle the amount, quantity and last-sale labels for both the keyboard layout and the
 * Nt layout, which the code's own comments mark as touch-screen. The custom paint handlers draw
 * the running total with optional diagonal background lines and split the integer and fraction
 * parts. Timers share form state: one swaps label positions at random, one picks payLocation, and
 * one sets _blAmtHavePoint, which the paint handlers read to draw either a decimal point or a
 * space. Taps on menu pictures and labels go through the same key handler and function dispatcher
 * as the keyboard. The file also clones sale-flow rows, converts RGB to a scaled HSV triple, and
 * runs a background pay query that may link or create a member.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Evmetor.Payments;
using EVMETOR.MODEL;
using EVMETOR.ESHOP5.Kezhi;
using eShop5POS.MODEL;
using System.Threading.Tasks;
using EVMETOR.UnionPay;
using ZXing;
using CheckVA;
using PubPromotionFunc;
using System.Management;
using EVMETOR.Common;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        #region RGB和HSV转换的方法
        /// <summary>
        /// RGB和HSV转换的方法
        /// </summary>
        /// <param name="r"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public List<int> RgbToHsv(int r, int g, int b)
        {
            // Returns a three-item list [h, s, v]: hue halved to about 0–179, and saturation and
            // value scaled to 0–255, all truncated to int. Pure green (0,255,0) gives hue 120, so
            // the result is [60,255,255]. Pure red gives [0,255,255]. A gray such as (128,128,128)
            // gives [0,0,128].
            List<int> result = new List<int>();
            float max, min, h, s, v;
            float _r = ((r * 1.0f) / 255);
            float _g = (g * 1.0f / 255);
            float _b = (b * 1.0f / 255);

            // max is first used as a temporary for min(_r,_g), so that min ends up as the smallest
            // of the three channels before max is recomputed as the largest.
            max = Math.Min(_r, _g);
            min = Math.Min(max, _b);
            max = Math.Max(_r, _g);
            max = Math.Max(max, _b);
            h = 0; // 默认为0  

            var diff = max - min;
            // All three channels are equal (gray, black or white), so the hue is undefined and is
            // set to 0. This branch also prevents a division by zero in the branches below.
            if (diff == 0)
            {
                h = 0;
            }
            else if (max == _r && _g > _b)
            {
                // Red is the largest channel and green exceeds blue, so the hue lies between 0 and
                // 60. If red is largest and green equals blue, none of the branches match and h
                // keeps its default of 0, which is the correct hue for that case.
                h = (60 * ((_g - _b) * 1.0f / diff) + 0);
            }
            else if (max == _r && _g < _b)
            {
                // When blue exceeds green, the ratio is negative, and adding 360 wraps it into
                // 300–360. For example, (255,0,128) gives about 329.9, which stores as 164.
                h = (60 * ((_g - _b) * 1.0f / diff) + 360);
            }
            else if (max == _g)
            {
                h = (h = 60 * ((_b - _r) * 1.0f / diff) + 120);
            }
            else if (max == _b)
            {
                h = (h = 60 * ((_r - _g) * 1.0f / diff) + 240);
            }
            // Black has max 0, so saturation is forced to 0 instead of dividing by zero.
            if (max == 0)
            {
                s = 0;
            }
            else
            {
                s = ((max - min) * 1.0f / max);
            }
            v = max;

            // Halving the hue keeps it within 0–179. Casting to int truncates, so 329.9/2 becomes
            // 164, not 165.
            result.Add((int)(h / 2));
            result.Add((int)(s * 255));
            result.Add((int)(v * 255));
            return result;
        }
        #endregion
        #region 触摸屏显示会员信息栏
        private void lbVipNameNt_TextChanged(object sender, EventArgs e)
        {
            // Lays out the member-info row to the right of the measured name width. The plus sign
            // goes 10 px after the name and 4 px higher, the remaining-count label 40 px after the
            // name, and the return-amount label 30 px after the remaining-count text.
            Graphics graphics = CreateGraphics();
            SizeF siz = graphics.MeasureString(lbVipNameNt.Text, lbVipNameNt.Font);
            graphics.Dispose();

            lblRemainNumNt.Left = lbVipNameNt.Left + (int)siz.Width + 40;
            vipPlusSignNt.Left = lbVipNameNt.Left + (int)siz.Width + 10;
            vipPlusSignNt.Top = lbVipNameNt.Top - 4;

            // The second measurement uses lblRemainNumNt's current text. If that text changes
            // later without the name changing, lbVipRetAmtNt is not moved again.
            graphics = CreateGraphics();
            siz = graphics.MeasureString(lblRemainNumNt.Text, lblRemainNumNt.Font);
            graphics.Dispose();

            lbVipRetAmtNt.Left = lblRemainNumNt.Left + (int)siz.Width + 30;
        }

        private void plTopShow_Paint(object sender, PaintEventArgs e)
        {
            // Only when the local "black_white" parameter is "1" and the plNotouch panel is
            // showing is a gray (96,96,96) separator drawn. The line runs at y = Location.Y +
            // Height - 1, from Location.X to Location.X + Width, in this panel's paint
            // coordinates.
            if (Gfunc.GetLocalSysParam("pos", "black_white", "0", RetailGlobal.InitFile) == "1" && plNotouch.Visible)
            {

                Graphics g = plTopShow.CreateGraphics();

                using (Pen pen = new Pen(Color.FromArgb((96), (96), (96))))
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    e.Graphics.DrawLine(pen
                    , new Point(plTopShow.Location.X, plTopShow.Location.Y + plTopShow.Height - 1)
                    , new Point(plTopShow.Location.X + plTopShow.Width, plTopShow.Location.Y + plTopShow.Height - 1));
                }
            }
        }

        private void plSaleTitleNt_Paint(object sender, PaintEventArgs e)
        {
            // Under the same black-and-white condition, this draws a gray line along the top edge
            // of the invalidated area, extended 3 px past each side.
            if (Gfunc.GetLocalSysParam("pos", "black_white", "0", RetailGlobal.InitFile) == "1" && plNotouch.Visible)
            {
                using (Pen pen = new Pen(Color.FromArgb((96), (96), (96))))
                {
                    e.Graphics.DrawLine(pen, e.ClipRectangle.X - 3, e.ClipRectangle.Y,
                        e.ClipRectangle.X + e.ClipRectangle.Width + 3, e.ClipRectangle.Y);
                }
            }
        }


        #endregion
        #region 临时处理方案
        private void FrmMain_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 交换控件位置，并设置控件颜色和字体
        /// </summary>
        public void ChangeControlLocaiton()
        {
            // While _blChangeLocation is set, each call swaps the quantity and amount labels and
            // the last-change and last-amount labels, on both layouts. It also applies fixed
            // shifts (+30, +10, −10). A second call with the flag still set swaps the labels back
            // but adds the shifts again.
            if (_blChangeLocation)
            {
                Point point = lbQtyTip.Location;
                lbQtyTip.Location = lbAmtTip.Location;
                lbAmtTip.Location = point;
                point = lbBalQnty.Location;
                lbBalQnty.Location = pl_lbTotalAmt.Location;
                pl_lbTotalAmt.Location = point;
                // After the swap, the discount and quantity labels on the keyboard layout move 30
                // px right, and the three last-sale labels below move 10 px left.
                lbDiscount.Left += 30;
                lbDiscountText.Left += 30;
                lbQtyTip.Left += 30;
                lbBalQnty.Left += 30;
                point = lbLastChgText.Location;
                lbLastChgText.Location = lbLastAmtText.Location;
                lbLastAmtText.Location = point;
                point = lbLastAmtFlag.Location;
                lbLastAmtFlag.Location = lbLastChgFlag.Location;
                lbLastChgFlag.Location = point;
                lbLastChgText.Left -= 10;
                lbLastChgFlag.Left -= 10;
                lbLastAmtText.Left -= 10;

                //触摸屏
                point = lbQtyTipNt.Location;
                lbQtyTipNt.Location = lbAmtTipNt.Location;
                lbAmtTipNt.Location = point;
                point = lbBalQntyNt.Location;
                lbBalQntyNt.Location = pl_lbTotalAmtNt.Location;
                pl_lbTotalAmtNt.Location = point;
                lblDiscountTipsNt.Left += 10;
                lblDiscountNt.Left += 10;
                point = lbLastChgTextNt.Location;
                lbLastChgTextNt.Location = lbLastQtyTextNt.Location;
                lbLastQtyTextNt.Location = point;
                point = lbLastQtyNt.Location;
                lbLastQtyNt.Location = lbLastChgNt.Location;
                lbLastChgNt.Location = point;
                // initFrm is cleared after the first pass with the flag set. The settlement button
                // text therefore gets the "tot" key name, lowercased, only once.
                if (initFrm)
                {
                    btnFastTot.ForeColor = Color.White;
                    btnFastTot.Text = string.Format("结算{0}", SIString.TryStr(GetKeyFunc("tot").pos_key).ToLower());
                }
                initFrm = false;
            }
            // The colors and fonts below are applied on every call, whether or not the positions
            // were swapped.
            lbLastChgText.ForeColor = Color.FromArgb(244, 121, 32);
            lbLastChgTextNt.ForeColor = Color.FromArgb(244, 121, 32);
            lbBalQnty.ForeColor = _bColor;
            lbBalQntyNt.ForeColor = _bColor;
            lbLastQtyTextNt.ForeColor = _bColor;
            // The font sizes come from GetFontSize minus a fixed amount, in world units. For
            // example, if "TO" returns 40, these labels use 25.
            lbBalQntyNt.Font = new Font("Arial", GetFontSize("TO") - 15, FontStyle.Bold, GraphicsUnit.World);
            lblDiscountNt.Font = new Font("Arial", GetFontSize("TO") - 15, FontStyle.Bold, GraphicsUnit.World);
            lbLastQtyTextNt.Font = new Font("Arial", GetFontSize("Prev") - 5, FontStyle.Bold, GraphicsUnit.World);
            pl_lbTotalAmtNt.ForeColor = Color.FromArgb(255, 0, 0);
            pl_lbLastAmtTextNt.ForeColor = Color.FromArgb(255, 0, 0);
        }

        /// <summary>
        /// 随机交换控件位置
        /// </summary>
        public void ChangeControlLocaitonRandom()
        {
            // Random.Next(0, 9) returns 0–8, and five of those values are even, so each call swaps
            // the labels with a chance of 5 in 9.
            bool change = new Random().Next(0, 9) % 2 == 0;
            if (change)
            {
                Point point = lbQtyTip.Location;
                lbQtyTip.Location = lbAmtTip.Location;
                lbAmtTip.Location = point;
                point = lbBalQnty.Location;
                lbBalQnty.Location = pl_lbTotalAmt.Location;
                pl_lbTotalAmt.Location = point;
                // When the fixed layout swap is off, the last-sale labels are pushed 10 px right
                // before the swap if the amount label sits at or right of the change label. They
                // are pulled 10 px left after the swap if it sits strictly right, so repeated
                // swaps alternate between the two offsets.
                if (!_blChangeLocation)
                {
                    Point amtPoint = lbLastAmtText.Location;
                    if (amtPoint.X >= lbLastChgText.Location.X)
                    {
                        lbLastChgText.Left += 10;
                        lbLastChgFlag.Left += 10;
                        lbLastAmtText.Left += 10;
                    }
                }
                point = lbLastChgText.Location;
                lbLastChgText.Location = lbLastAmtText.Location;
                lbLastAmtText.Location = point;
                point = lbLastAmtFlag.Location;
                lbLastAmtFlag.Location = lbLastChgFlag.Location;
                lbLastChgFlag.Location = point;
                if (!_blChangeLocation)
                {
                    Point amtPoint = lbLastAmtText.Location;
                    if (amtPoint.X > lbLastChgText.Location.X)
                    {
                        lbLastChgText.Left -= 10;
                        lbLastChgFlag.Left -= 10;
                        lbLastAmtText.Left -= 10;
                    }
                }

                //触摸屏
                point = lbQtyTipNt.Location;
                lbQtyTipNt.Location = lbAmtTipNt.Location;
                lbAmtTipNt.Location = point;
                point = lbBalQntyNt.Location;
                lbBalQntyNt.Location = pl_lbTotalAmtNt.Location;
                pl_lbTotalAmtNt.Location = point;
                point = lbLastChgTextNt.Location;
                lbLastChgTextNt.Location = lbLastQtyTextNt.Location;
                lbLastQtyTextNt.Location = point;
                point = lbLastQtyNt.Location;
                lbLastQtyNt.Location = lbLastChgNt.Location;
                lbLastChgNt.Location = point;
            }
        }
        #endregion

        private void lbVipNameKb_TextChanged(object sender, EventArgs e)
        {
            // Places the Kb plus sign directly after the name's rendered width and 2 px higher,
            // using TextRenderer rather than a Graphics measure.
            SizeF siz = TextRenderer.MeasureText(lbVipNameKb.Text, lbVipNameKb.Font);
            vipPlusSignKb.Location = new Point(lbVipNameKb.Location.X + (int)siz.Width, lbVipNameKb.Location.Y - 2);
        }

        private void timer_recepNo_Tick(object sender, EventArgs e)
        {
            // Only screens wider than 800 px show the receipt number. On narrower screens these
            // labels are left as they are.
            if (Screen.PrimaryScreen.Bounds.Width > 800)
            {
                // An empty or null RetailGlobal.RecepNo hides the number and its caption on both
                // layouts and stops there.
                if (string.IsNullOrEmpty(RetailGlobal.RecepNo))
                {
                    lbRecepNo.Visible = false;
                    lbRecepNoTip.Visible = false;
                    lbRecepNoNt.Visible = false;
                    lbRecepNoTipNt.Visible = false;
                    return;
                }
                lbRecepNo.Visible = true;
                lbRecepNoTip.Visible = true;
                lbRecepNo.Text = RetailGlobal.RecepNo;
                lbRecepNoNt.Visible = true;
                lbRecepNoTipNt.Visible = true;
                lbRecepNoNt.Text = RetailGlobal.RecepNo;
            }
        }

        private void timer_changelocation_Tick(object sender, EventArgs e)
        {
            // Each tick may swap the amount and quantity labels, as described in
            // ChangeControlLocaitonRandom.
            ChangeControlLocaitonRandom();
        }

        private void timer_changepaylocation_Tick(object sender, EventArgs e)
        {
            // payLocation gets a fresh value from 0 to 4 on every tick.
            payLocation = new Random().Next(0, 5);
        }

        private void timer_amthavepoint_Tick(object sender, EventArgs e)
        {
            // num is 0–8. When RetailGlobal.Va25 is set, the decimal point is always shown.
            // Otherwise it is shown when num >= ControlShowAmtPoint. With a threshold of 3, six of
            // the nine values (3–8) show it. A threshold of 0 always shows it, and 9 or more never
            // does.
            int num = new Random().Next(0, 9);
            if (RetailGlobal.Va25)
            {
                _blAmtHavePoint = true;
                return;
            }
            if (num >= RetailGlobal.ControlShowAmtPoint)
            {
                _blAmtHavePoint = true;
                return;
            }
            _blAmtHavePoint = false;
        }

        #region 克隆流水账列表
        /// <summary>
        /// 克隆流水账列表
        /// </summary>
        /// <param name="listSaleFrom">原来的流水账</param>
        /// <returns>返回的新的流水账</returns>
        public List<t_rm_saleflow> LoadListSaleFlowForZkl(List<t_rm_saleflow> listSaleFrom)
        {
            // Builds a new list in the same order by cloning each entry. An empty input gives an
            // empty list, and a null input throws when the foreach starts.
            List<t_rm_saleflow> listZkl = new List<t_rm_saleflow>();
            foreach (t_rm_saleflow item in listSaleFrom)
            {
                t_rm_saleflow newsaleflow = LoadSaleFlowForZkl(item);
                listZkl.Add(newsaleflow);
            }
            return listZkl;
        }
        #endregion

        #region 克隆数据
        /// <summary>
        /// 克隆数据
        /// </summary>
        /// <param name="saleflowFrom">原来的流水账</param>
        /// <returns>克隆后的流水账</returns>
        public t_rm_saleflow LoadSaleFlowForZkl(t_rm_saleflow saleflowFrom)
        {
            t_rm_saleflow saleflowZkl = new t_rm_saleflow();
            // The object created on the line above is discarded and replaced by the Clone result.
            // The "as" cast yields null if Clone returns anything other than a t_rm_saleflow.
            saleflowZkl = saleflowFrom.Clone() as t_rm_saleflow;
            return saleflowZkl;
        }
        #endregion

        private void pl_lbTotalAmt_Paint(object sender, PaintEventArgs e)
        {
            // The total-amount text-changed handler is run with null arguments before every
            // repaint. The background lines are then drawn first and the amount text last, so the
            // text paints over the lines.
            lbTotalAmt_TextChanged(null, null);
            int controlLine = SIString.TryInt(RetailGlobal.ControlLine, 1);
            if (controlLine > 0)
            {
                // ControlLineRGB is expected in a form such as "RGB(200,0,0)". The "RGB" prefix
                // and parentheses are stripped, and at least three comma parts are needed,
                // otherwise the panel's ForeColor is used. Non-numeric parts make Convert.ToInt32
                // throw, and values outside 0–255 make Color.FromArgb throw.
                string rgb = RetailGlobal.ControlLineRGB.Replace("RGB", "").Replace("(", "").Replace(")", "");
                Color color = pl_lbTotalAmt.ForeColor;
                if (rgb != "")
                {
                    string[] rgbs = rgb.Split(new char[] { ',' });
                    if (rgbs.Length >= 3)
                    {
                        color = Color.FromArgb(Convert.ToInt32(rgbs[0]), Convert.ToInt32(rgbs[1]), Convert.ToInt32(rgbs[2]));
                    }
                }
                using (Pen myPen = new Pen(color, controlLine))
                {
                    for (int i = 1; i <= 70; i++)
                    {
                        myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        e.Graphics.DrawLine(myPen, new Point(Convert.ToInt32(RetailGlobal.ControlLineSpacing) * i, e.ClipRectangle.Height), new Point(0, e.ClipRectangle.Height - Convert.ToInt32(RetailGlobal.ControlLineSpacing) * i - Math.Abs(Convert.ToInt32(RetailGlobal.ControlLineAngle) - 45) * i));
                    }
                }
            }
            string str = pl_lbTotalAmt_val.ToString();
            int index = str.IndexOf('.');
            // Only a point after the first character splits the amount. "12.50" becomes "12" and
            // "50". A string with no point, or one starting with ".", goes to the whole-string
            // branch.
            if (index > 0)
            {
                string str1 = str.Substring(0, index);
                string str2 = str.Substring(index + 1);
                // _blAmtHavePoint, set by the timer, decides whether the integer part ends with
                // "." or with a space of similar width.
                if (_blAmtHavePoint)
                {
                    str1 = str1 + ".";
                }
                else
                {
                    str1 = str1 + " ";
                }
                Font f = new Font("Arial", 15, FontStyle.Bold, GraphicsUnit.World);

                using (SolidBrush b1 = new SolidBrush(pl_lbTotalAmt.ForeColor))
                {
                    // The starting x centers the pair by subtracting two widths: the integer part
                    // in the panel font, and the same integer string measured in the 15-unit font.
                    // It is clamped at 0 so the text never starts left of the panel.
                    float leavl1Width = e.Graphics.MeasureString(str1, pl_lbTotalAmt.Font).Width;
                    float leavl2Width = e.Graphics.MeasureString(str1, f).Width;
                    float fontHeight = e.Graphics.MeasureString(str1, pl_lbTotalAmt.Font).Height;
                    float Postions = (pl_lbTotalAmt.Width - leavl1Width - leavl2Width) / 2;
                    if (Postions < 0)
                        Postions = 0;
                    e.Graphics.DrawString(str1, pl_lbTotalAmt.Font, b1, Postions, 0);

                    ///小分辨率处理
                    if (Screen.PrimaryScreen.Bounds.Width <= 800)
                    {
                        // Screens 800 px wide or narrower use an 11-unit font for the fraction and
                        // nudge it 3 px left. Wider screens keep the 15-unit font with a 5 px
                        // nudge. Either way the fraction is raised toward mid-height of the
                        // integer text.
                        f = new Font("Arial", 11, FontStyle.Bold, GraphicsUnit.World);
                        e.Graphics.DrawString(str2, f, b1, Postions + leavl1Width - 3, fontHeight / 2 - 6);
                    }
                    else
                    {
                        e.Graphics.DrawString(str2, f, b1, Postions + leavl1Width - 5, fontHeight / 2 - 7);
                    }
                }
            }
            else
            {
                // With no split possible, the whole value is drawn at the top-left in the panel
                // font.
                using (SolidBrush b1 = new SolidBrush(pl_lbTotalAmt.ForeColor))
                {
                    e.Graphics.DrawString(pl_lbTotalAmt_val.ToString(), pl_lbTotalAmt.Font, b1, 0, 0);
                }
            }
        }

        private void pl_lbTotalAmtNt_Paint(object sender, PaintEventArgs e)
        {
            // Draws the same background lines as the keyboard total panel. Unlike that handler, it
            // does not run the text-changed handler first and does not center the amount.
            int controlLine = SIString.TryInt(RetailGlobal.ControlLine, 1);
            if (controlLine > 0)
            {
                string rgb = RetailGlobal.ControlLineRGB.Replace("RGB", "").Replace("(", "").Replace(")", "");
                Color color = pl_lbTotalAmtNt.ForeColor;
                if (rgb != "")
                {
                    string[] rgbs = rgb.Split(new char[] { ',' });
                    if (rgbs.Length >= 3)
                    {
                        color = Color.FromArgb(Convert.ToInt32(rgbs[0]), Convert.ToInt32(rgbs[1]), Convert.ToInt32(rgbs[2]));
                    }
                }
                using (Pen myPen = new Pen(color, controlLine))
                {
                    for (int i = 1; i <= 70; i++)
                    {
                        myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        e.Graphics.DrawLine(myPen, new Point(Convert.ToInt32(RetailGlobal.ControlLineSpacing) * i, e.ClipRectangle.Height), new Point(0, e.ClipRectangle.Height - Convert.ToInt32(RetailGlobal.ControlLineSpacing) * i - Math.Abs(Convert.ToInt32(RetailGlobal.ControlLineAngle) - 45) * i));
                    }
                }
            }
            // The amount splits the same way: the integer part with "." or a space, then the
            // fraction drawn smaller and raised.
            string str = pl_lbTotalAmtNt_val.ToString();
            int index = str.IndexOf('.');
            if (index > 0)
            {
                string str1 = str.Substring(0, index);
                string str2 = str.Substring(index + 1);
                if (_blAmtHavePoint)
                {
                    str1 = str1 + ".";
                }
                else
                {
                    str1 = str1 + " ";
                }
                Font f = new Font("Arial", 25, FontStyle.Bold, GraphicsUnit.World);

                using (SolidBrush b1 = new SolidBrush(pl_lbTotalAmtNt.ForeColor))
                {
                    //小分辨率处理
                    if (Screen.PrimaryScreen.Bounds.Width <= 1024)
                    {
                        // On screens up to 1024 px wide, fixed 35- and 20-unit fonts replace the
                        // panel font, with the fraction pulled 8 px left and 10 px above
                        // mid-height.
                        Font largeFont = new Font("Arial", 35, FontStyle.Bold, GraphicsUnit.World);
                        f = new Font("Arial", 20, FontStyle.Bold, GraphicsUnit.World);

                        float leavl1Width = e.Graphics.MeasureString(str1, largeFont).Width;
                        float fontHeight = e.Graphics.MeasureString(str1, largeFont).Height;

                        e.Graphics.DrawString(str1, largeFont, b1, 0, 0);
                        e.Graphics.DrawString(str2, f, b1, leavl1Width - 8, fontHeight / 2 - 10);
                    }
                    else
                    {
                        // On wider screens, the integer part uses the panel's own font and the
                        // fraction uses the 25-unit font, offset 12 px left and 12 px up.
                        float leavl1Width = e.Graphics.MeasureString(str1, pl_lbTotalAmtNt.Font).Width;
                        float fontHeight = e.Graphics.MeasureString(str1, pl_lbTotalAmtNt.Font).Height;
                        e.Graphics.DrawString(str1, pl_lbTotalAmtNt.Font, b1, 0, 0);
                        e.Graphics.DrawString(str2, f, b1, leavl1Width - 12, fontHeight / 2 - 12);
                    }
                }
            }
            else
            {
                using (SolidBrush b1 = new SolidBrush(pl_lbTotalAmtNt.ForeColor))
                {
                    e.Graphics.DrawString(pl_lbTotalAmtNt_val.ToString(), pl_lbTotalAmtNt.Font, b1, 0, 0);
                }
            }
        }

        private void pl_lbLastAmtTextNt_Paint(object sender, PaintEventArgs e)
        {
            using (SolidBrush b1 = new SolidBrush(pl_lbLastAmtTextNt.ForeColor))
            {
                // Draws the stored last amount value as plain text at the origin in the label's
                // color and font.
                e.Graphics.DrawString(pl_lbLastAmtTextNt_val.ToString(), pl_lbLastAmtTextNt.Font, b1, 0, 0);
            }
        }

        private void picGZOrder_Click(object sender, EventArgs e)
        {
            // In SALE status the suspend-order function runs. In PD status a message is shown
            // instead, and any other status ignores the click.
            if (_posStatus == PosStatus.SALE)
            {
                FunKeyGDJ();
            }
            else if(_posStatus == PosStatus.PD)
            {
                ShowMessage(Language.GetString("#0022"));
            }
        }

        private void picGZOrder_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The tooltip falls back to the fixed caption when msg_gzorder is empty. Any
                // exception while showing it is caught and dropped, so hovering never raises an
                // error.
                PictureBox temp = sender as PictureBox;
                if (!string.IsNullOrEmpty(msg_gzorder))
                {
                    toolTip1.Show(msg_gzorder, temp);
                }
                else
                {
                    toolTip1.Show("挂单", temp);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 功能菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picSaleFunc_Click(object sender, MouseEventArgs e)
        {
            _intIdle = 0;//鼠标点击后的注销功能.
            // LOOK state is reset and PLU state refocuses the visible sale grid. This happens
            // before the sender is checked, so it also happens for clicks that end up doing
            // nothing.
            if (_posState == PosOpState.LOOK)
            {
                ResetSaleState(false, false);
            }
            else if (_posState == PosOpState.PLU)
            {
                if (plNotouch.Visible)
                {
                    this.GvSaleFlowNt.Focus();
                }
                else
                {
                    GvSaleFlow.Focus();//在SaleState方法中应该已经处理
                }
            }

            string tag = string.Empty;

            // Only a PictureBox or a Label can carry a menu tag. Any other sender, or a blank tag,
            // ends the handler here.
            PictureBox pic = sender as PictureBox;
            if (pic == null)
            {
                Label lab = sender as Label;
                if (lab == null)
                {
                    return;
                }
                tag = SIString.TryStr(lab.Tag).Trim();
            }
            else
            {
                tag = SIString.TryStr(pic.Tag).Trim();
            }
            if (tag == string.Empty)
            {
                return;
            }

            t_rm_function fun = null;
            // Every tag except "qt" hides the pop-up function panel first. This keeps the panel
            // open only when the "qt" menu itself is being opened.
            if (tag.ToLower() != "qt")
            {
                plOtherFunc.Visible = false;//隐藏弹出功能 
            }

            switch (tag.ToLower())
            {
                case "0":
                    // Keypad tags are replayed as numeric key presses through FrmMain_KeyDown with
                    // a null sender, so they follow the same input path as the physical keyboard.
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad0));
                    break;
                case "1":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad1));
                    break;
                case "2":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad2));
                    break;
                case "3":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad3));
                    break;
                case "4":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad4));
                    break;
                case "5":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad5));
                    break;
                case "6":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad6));
                    break;
                case "7":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad7));
                    break;
                case "8":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad8));
                    break;
                case "9":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad9));
                    break;
                case "dot":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.Decimal));
                    break;
                case "div"://00          
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad0));
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad0));
                    break;
                case "enter":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.Enter));
                    break;
                case "backspace":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.Back));
                    break;
                case "reset":
                    // Clears the pending input buffer and redraws the cursor text without sending
                    // any key.
                    _inputText = string.Empty;
                    SetCursorText();
                    ShowMessage("取消输入！");
                    break;
                case "exit":
                    this.FrmMain_KeyDown(null, new KeyEventArgs(Keys.Escape));
                    break;
                case "tot":
                    fun = GetKeyFunc("tot");
                    break;
                case "num":
                    fun = GetKeyFunc("num");
                    break;
                case "dct":
                    fun = GetKeyFunc("dct");
                    break;
                case "prc":
                    fun = GetKeyFunc("prc");
                    break;
                case "send":
                    // The "send" tag is looked up under the function code "giv", not under its own
                    // name.
                    fun = GetKeyFunc("giv");
                    break;
                case "can":
                    fun = GetKeyFunc("can");
                    break;
                case "gdj":
                    fun = GetKeyFunc("gdj");
                    break;
                case "ret":
                    fun = GetKeyFunc("ret");
                    break;
                case "vip"://会员
                    fun = GetKeyFunc("vip");
                    break;
                case "dou"://豆类，商品下拉菜单
                    fun = GetKeyFunc("dou");
                    break;
                case "qt"://其它功能弹出菜单
                    // In PAY state the "other functions" menu is refused with a message and the
                    // handler returns. Otherwise a non-modal FrmOtherFunc opens, owned by this
                    // form.
                    if (_posState == PosOpState.PAY)
                    {
                        ShowMessage(Language.GetString("#0022"));
                        return;
                    }
                    else
                    {
                        FrmOtherFunc frmOtherFunc = new FrmOtherFunc(this);
                        frmOtherFunc.Show();
                    }
                    break;
            }
            // Any tag whose case left fun null is looked up by its own name. This includes the
            // keypad, reset and exit tags, and "send" when "giv" has no function. So a digit tag
            // with a matching function runs both the key press and CallKeyFunc.
            if (fun == null && tag.ToLower() != "qt")
            {
                fun = GetKeyFunc(tag.ToLower());
            }
            if (fun != null)
            {
                CallKeyFunc(fun);
            }
        }
        /// <summary>
        /// 交商通知会员
        /// </summary>
        /// <param name="vip"></param>
        public void JSFVipCommit(t_rm_vip_info vip)
        {
            // Runs only when the integration is both enabled and initialized. After the commit,
            // IsNewVip is cleared.
            if (RetailGlobal.IsOpenJsf && RetailGlobal.IsJSFInitSuccess)
            {
                eShop5POS.Commen.JalviNoJSFHelper.JSFVipCommit(vip);
                RetailGlobal.IsNewVip = false;
            }
        }

        /// <summary>
        /// 交商支付查询
        /// 涉及到新会员的设置
        /// </summary>
        public void JSFPayQuery(t_rm_vip_info vipinfo2)
        {
            // Returns immediately, without starting the task or signaling the event, unless the
            // integration is enabled and initialized.
            if (!RetailGlobal.IsOpenJsf || !RetailGlobal.IsJSFInitSuccess)
            {
                return;
            }
            // The query runs on a thread-pool task. The caller does not wait here but can wait on
            // _jsfAutoResetEvent, which the finally block signals.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    var data = RetailGlobal.father.PayQuery();
                    if (data.status)
                    {
                        // 1. 先查找jsf_id是否有会员卡
                        string jsfstr = "";

                        // The lookup key comes from MsgData or from UidOrFaceCode, depending on
                        // isDragonfly. The same flag, negated, is passed to the server calls below
                        // so that they match the chosen source.
                        if (!eShop5POS.Commen.JalviNoJSFHelper.isDragonfly)
                        {
                            jsfstr = data.MsgData;
                        }
                        else if (eShop5POS.Commen.JalviNoJSFHelper.isDragonfly)
                        {
                            jsfstr = data.UidOrFaceCode;
                        }
                        if (string.IsNullOrEmpty(jsfstr))
                        {
                            return;
                        }
                        // A non-blank card id means this id is already linked to a member, so
                        // nothing more is done.
                        var vipid = RetailGlobal.ServerBll.GetCardIdByJsfID(jsfstr, !eShop5POS.Commen.JalviNoJSFHelper.isDragonfly);
                        if (!string.IsNullOrWhiteSpace(vipid))
                        {
                            return;
                        }
                        //  2. 再判断当前是否有会员，有会员则直接绑定，否则1:1上传新会员
                        if (vipinfo2 != null && !string.IsNullOrWhiteSpace(vipinfo2.card_id))
                        {
                            // A current member with a card id gets this id bound to that card.
                            // Only without such a member, and with MakeVipByFace set, is a new
                            // member created.
                            RetailGlobal.ServerBll.BindFaceId(vipinfo2.card_id, jsfstr, !eShop5POS.Commen.JalviNoJSFHelper.isDragonfly);
                        }
                        else if (RetailGlobal.MakeVipByFace)
                        {
                            var vip = new WebServicePosInfo.t_rm_vip_info();
                            vip = eShop5POS.Commen.JalviNoJSFHelper.JSFCreateNewVip(jsfstr, "");
                            // A result of 0 counts as success. Only then is the new member loaded
                            // and attached to the sale, and IsNewVip is set even if that load
                            // returns null.
                            var result = RetailGlobal.ServerBll.SendVipInfo(vip);
                            if (result == 0)
                            {
                                var viptmp = eShop5POS.Commen.CommonMethod.GetVipInfo(vip.card_id, 0, RetailGlobal.VipdctType);//获取会员
                                if (viptmp != null)
                                {
                                    this._vipInfo = viptmp;
                                    //设置会员状态
                                    this._vipSaleState = true;
                                    // Only the first sale-flow row gets the new card_id stamped on
                                    // it.
                                    if (_listSaleFlow.Count > 0)
                                    {
                                        _listSaleFlow[0].card_id = viptmp.card_id;
                                    }
                                }
                                RetailGlobal.IsNewVip = true;
                            }
                        }
                    }
                }
                catch (Exception)
                { }
                finally
                {
                    // Signaled in finally, so a waiter is released on every path: the early
                    // returns, success, and exceptions, which are swallowed above.
                    _jsfAutoResetEvent.Set();
                }
            });
        }

    }
}

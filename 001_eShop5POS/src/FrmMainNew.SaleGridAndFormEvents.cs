/*
 * Draws the sale-line grid by hand and handles the main form's window, keyboard and paging events.
 * Each row is painted from the binding source at that row index: a background, a pointer for the
 * current position, two bands of text cells and a dashed divider. Cell formatting instead reads
 * _listSaleFlow by the same index, so the list and the binding source are expected to stay in
 * step. Keystrokes either build up the _inputText buffer or run configured function keys.
 * _needSpecial decides whether losing focus sends a clear command to the POS display. _intIdle is
 * reset on every key and on close.
 */
using eShop5POS.BLL;
using eShop5POS.MODEL;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Data;
using System.Runtime.CompilerServices;
using eShop5POS.Commen;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        /// <summary>
        /// Paints the whole row over the grid's own painting. It fills the background, draws a
        /// pointer triangle on the selected row and builds a list of PaintModel cells. Index 0
        /// cells hold the row number and the name, and Index 1 cells hold an empty spacer, the item
        /// number, the amount, the quantity and the price. PaintFunc.RePaintDouble draws the list,
        /// and a dashed line along the bottom edge comes last.
        /// </summary>
        protected void GvSaleFlow_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // A negative index means a header row, which has no sale line behind it.
            if (e.RowIndex < 0)
            {
                return;
            }
            // The grid can repaint a row that the binding source no longer holds, for example
            // right after lines are removed, so indexing it would fail.
            if (e.RowIndex >= this.bindingSaleFlow.Count)
            {
                return;
            }
            t_rm_saleflow t_rm_saleflow = this.bindingSaleFlow[e.RowIndex] as t_rm_saleflow;
            // The grid background brush is the default and is replaced by the selection colour
            // only for the row at the binding source's Position.
            SolidBrush solidBrush = new SolidBrush(this._gridBackColor);
            SolidBrush solidBrush2 = new SolidBrush(Color.FromArgb(100, 100, 100));
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            StringFormat stringFormat2 = new StringFormat();
            stringFormat2.Alignment = StringAlignment.Near;
            stringFormat2.LineAlignment = StringAlignment.Near;
            StringFormat stringFormat3 = new StringFormat();
            stringFormat3.Alignment = StringAlignment.Far;
            stringFormat3.LineAlignment = StringAlignment.Center;
            // The three points stay at the origin unless the row is the current one, so unselected
            // rows get a polygon collapsed to one point.
            Point[] array = new Point[3];
            Brush brush = new SolidBrush(this._bColor);
            Color color = Color.FromArgb(201, 201, 201);
            DashStyle dashStyle = DashStyle.Dash;
            if (this.bindingSaleFlow.Current != null)
            {
                if (this.bindingSaleFlow.Position == e.RowIndex)
                {
                    solidBrush = new SolidBrush(this._gridSelectRowColor);
                    // The triangle points right, with its tip at x=8 on the row's middle and its
                    // base at x=2, 6 px above and below. For a row at Y=120 with height 60 the
                    // points are (8,150), (2,156) and (2,144).
                    array[0] = new Point(8, e.RowBounds.Y + e.RowBounds.Height / 2);
                    array[1] = new Point(2, e.RowBounds.Y + e.RowBounds.Height / 2 + 6);
                    array[2] = new Point(2, e.RowBounds.Y + e.RowBounds.Height / 2 - 6);
                }
            }
            float num = 0f;
            e.Graphics.FillRectangle(solidBrush, e.RowBounds);
            e.Graphics.FillPolygon(brush, array);
            // The name may use 90% of the grid width; this factor feeds the width limit and the
            // character budget below.
            num = 0.9f;
            List<PaintModel> list = new List<PaintModel>();
            // The first cell is the 1-based line number, centred, in the same width as the spacer
            // cell of the second band.
            list.Add(new PaintModel
            {
                Index = 0,
                Text = (e.RowIndex + 1).ToString(),
                Value = this._flowLen,
                IsPecent = true,
                Font = this._gridFont,
                FontBrush = solidBrush2,
                IsTop = false,
                SF = stringFormat
            });
            // The memo is bracketed after the name only when both memo and maf_price_memo are set.
            // A suit_flag of "Y" or "N" adds one of two prefixes, and any other value adds none.
            string text = string.Format("{0}", SIString.TryStr(t_rm_saleflow.item_name).Trim());
            if (!string.IsNullOrEmpty(t_rm_saleflow.memo) && !string.IsNullOrEmpty(t_rm_saleflow.maf_price_memo))
            {
                text = string.Format("{0}[{1}]", text, t_rm_saleflow.memo);
            }
            if (t_rm_saleflow.suit_flag == "Y")
            {
                text = string.Format("[主]{0}", text);
            }
            if (t_rm_saleflow.suit_flag == "N")
            {
                text = string.Format("[套]{0}", text);
            }
            // This usable width only picks the memo length limit in the branches below: 26
            // characters at 380 px or more, otherwise 20.
            float num2 = Convert.ToSingle(e.RowBounds.Width - 20);
            int num3 = Convert.ToInt16(this.GvSaleFlow.Width * num);
            TextGraphics textGraphics = new TextGraphics(this.CreateGraphics());
            Size size = textGraphics.MeasureText("A", this._gridNameFont);
            textGraphics.Dispose();
            // This is the character budget for truncation: the usable width divided by the width
            // of "A", minus 11. For example, 900 px at 90% is 810, and with "A" 15 px wide that
            // gives 810 / 15 - 11 = 43 characters. It is never below 0.
            int num4 = Math.Max(0, num3 / size.Width - 11);
            // The full name, prefixes included, is measured in the name font and compared with the
            // 90% width plus 40 px.
            Graphics graphics = base.CreateGraphics();
            SizeF sizeF = graphics.MeasureString(text, this._gridNameFont);
            graphics.Dispose();
            // The name is cut only when it is wider than the allowed width plus 40 px and also
            // longer than the budget. The gift and stored tags are added after this cut, so they
            // are never truncated.
            if (sizeF.Width > num3 + 40 && text.Length > num4)
            {
                text = text.Substring(0, num4) + "...";
            }
            // Without OpenFoodSale only tags are added. Sell way "C" gets the gift tag, IsJC gets
            // the stored tag, and both together get the combined tag. The memo is never appended
            // after the name here.
            if (!RetailGlobal.OpenFoodSale)
            {
                if (SIString.TryStr(t_rm_saleflow.sell_way) == "C")
                {
                    if (!t_rm_saleflow.IsJC)
                    {
                        text = "[赠]" + text;
                    }
                    else
                    {
                        text = "[赠|存]" + text;
                    }
                }
                else if (t_rm_saleflow.IsJC)
                {
                    text = "[存]" + text;
                }
            }
            else if (SIString.TryStr(t_rm_saleflow.sell_way) == "C")
            {
                // With OpenFoodSale, a "C" line that has a memo but no maf_price_memo gets its tag
                // and then the memo after three spaces. The memo is cut to 26 or 20 characters
                // plus "..." by row width; for example, a 30-character memo on a 400 px row
                // becomes its first 26 characters and "...".
                if (!string.IsNullOrEmpty(t_rm_saleflow.memo) && string.IsNullOrEmpty(t_rm_saleflow.maf_price_memo))
                {
                    if (!t_rm_saleflow.IsJC)
                    {
                        text = "[赠]" + text;
                    }
                    else
                    {
                        text = "[赠|存]" + text;
                    }
                    string text2 = t_rm_saleflow.memo;
                    if (num2 >= 380f)
                    {
                        if (text2.Length > 26)
                        {
                            text2 = text2.Substring(0, 26) + "...";
                        }
                    }
                    else if (text2.Length > 20)
                    {
                        text2 = text2.Substring(0, 20) + "...";
                    }
                    text = text + "   " + text2;
                }
                else if (!t_rm_saleflow.IsJC)
                {
                    text = "[赠]" + text;
                }
                else
                {
                    text = "[赠|存]" + text;
                }
            }
            else if (t_rm_saleflow.sell_way != 'B')
            {
                // For a line whose sell way is neither "C" nor 'B', the same memo rule applies
                // with only the stored tag, added when IsJC is true. A 'B' line gets no tag or
                // memo here.
                if (!string.IsNullOrEmpty(t_rm_saleflow.memo) && string.IsNullOrEmpty(t_rm_saleflow.maf_price_memo))
                {
                    if (t_rm_saleflow.IsJC)
                    {
                        text = "[存]" + text;
                        string text3 = t_rm_saleflow.memo;
                        if (num2 >= 380f)
                        {
                            if (text3.Length > 26)
                            {
                                text3 = text3.Substring(0, 26) + "...";
                            }
                        }
                        else if (text3.Length > 20)
                        {
                            text3 = text3.Substring(0, 20) + "...";
                        }
                        text = text + "   " + text3;
                    }
                    else
                    {
                        // Here the memo is appended without any tag, cut by the same 26/20 rule.
                        string text4 = t_rm_saleflow.memo;
                        if (num2 >= 380f)
                        {
                            if (text4.Length > 26)
                            {
                                text4 = text4.Substring(0, 26) + "...";
                            }
                        }
                        else if (text4.Length > 20)
                        {
                            text4 = text4.Substring(0, 20) + "...";
                        }
                        text = text + "   " + text4;
                    }
                }
                else if (t_rm_saleflow.IsJC)
                {
                    text = "[存]" + text;
                }
            }
            // The name cell is left- and top-aligned in the first band, in the _itemnameLen width.
            list.Add(new PaintModel
            {
                Index = 0,
                Text = text,
                Value = this._itemnameLen,
                IsPecent = true,
                Font = this._gridFont,
                FontBrush = solidBrush2,
                IsTop = false,
                SF = stringFormat2
            });
            // This empty cell takes the row-number width in the second band, so the item number
            // starts under the name rather than under the number.
            list.Add(new PaintModel
            {
                Index = 1,
                Text = "",
                Value = this._flowLen,
                IsPecent = true,
                Font = this._gridFont,
                FontBrush = solidBrush2,
                IsTop = false,
                SF = stringFormat2
            });
            list.Add(new PaintModel
            {
                Index = 1,
                Text = t_rm_saleflow.item_no,
                Value = this._itemnoLen,
                IsPecent = true,
                Font = this._gridFont,
                FontBrush = solidBrush2,
                IsTop = false,
                SF = stringFormat2
            });
            // The amount is shown in brackets with a currency sign only when it is non-zero, and
            // zero leaves the cell blank. For example, 12.5 shows as (￥12.50).
            string text5 = string.Empty;
            if (t_rm_saleflow.sale_money != 0m)
            {
                text5 = "(￥" + t_rm_saleflow.sale_money.ToString("0.00") + ")";
            }
            list.Add(new PaintModel
            {
                Index = 1,
                Text = text5,
                Value = this._totalmoneyLen,
                IsPecent = true,
                Font = this._gridFont,
                FontBrush = solidBrush2,
                IsTop = false,
                SF = stringFormat2
            });
            // Quantity and price are right-aligned and use the configured number formats. A 'B'
            // line's quantity gets a leading minus sign in the painted text only.
            list.Add(new PaintModel
            {
                Index = 1,
                Text = ((t_rm_saleflow.sell_way == 'B') ? "-" : "") + t_rm_saleflow.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint),
                Value = this._qtyLen,
                Font = this._gridFont,
                FontBrush = solidBrush2,
                IsTop = false,
                IsPecent = true,
                SF = stringFormat3
            });
            list.Add(new PaintModel
            {
                Index = 1,
                Text = t_rm_saleflow.sale_price.ToString(RetailGlobal.PosSalePrcPoint),
                Value = this._priceLen,
                Font = this._gridFont,
                FontBrush = solidBrush2,
                IsTop = false,
                IsPecent = true,
                SF = stringFormat3
            });
            PaintFunc.RePaintDouble(e.Graphics, e.RowBounds, list);
            // The 2 px dashed divider sits at the row's last pixel line (Y + Height - 1) across
            // the full row width.
            using (Pen pen = new Pen(color))
            {
                pen.DashStyle = dashStyle;
                pen.Width = 2f;
                e.Graphics.DrawLine(pen, e.RowBounds.X, e.RowBounds.Y + e.RowBounds.Height - 1, e.RowBounds.X + e.RowBounds.Width, e.RowBounds.Y + e.RowBounds.Height - 1);
            }
        }

        /// <summary>
        /// Every row, not just the new ones, is set to 60 px. The paging buttons divide the grid
        /// height by _rowSize.Height, so this value also sets the page size. The discount total is
        /// then recomputed.
        /// </summary>
        protected void GvSaleFlow_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            this._rowSize.Height = 60;
            for (int i = 0; i < this.GvSaleFlow.RowCount; i++)
            {
                this.GvSaleFlow.Rows[i].Height = this._rowSize.Height;
            }
            this.SetDiscountValue();
        }

        /// <summary>
        /// Reformats only the sale_qnty and sale_money columns. For a 'B' line, a positive value is
        /// shown as negative with two decimals, so 3 becomes "-3.00". A null value is first set to
        /// "0.00", but it is not marked as formatted because zero is not greater than zero. The
        /// line comes from _listSaleFlow by row index.
        /// </summary>
        private void GvSaleFlow_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            this.ImeMode = ImeMode.Close;
            if (this._listSaleFlow.Count<t_rm_saleflow>() <= 0)
            {
                return;
            }
            if (!(this.GvSaleFlow.Columns[e.ColumnIndex].Name == "sale_qnty") && !(this.GvSaleFlow.Columns[e.ColumnIndex].Name == "sale_money"))
            {
                return;
            }
            t_rm_saleflow t_rm_saleflow = this._listSaleFlow[e.RowIndex];
            if (t_rm_saleflow == null)
            {
                return;
            }
            if (t_rm_saleflow.sell_way == 'B')
            {
                if (e.Value == null)
                {
                    e.Value = "0.00";
                }
                if (SIString.TryDec(e.Value, 0m) > 0m)
                {
                    e.Value = "-" + SIString.TryDec(e.Value.ToString(), 0m).ToString("0.00");
                    e.FormattingApplied = true;
                }
            }
        }

        /// <summary>
        /// Removing lines changes the discount total, so it is rebuilt from the remaining list.
        /// </summary>
        private void GvSaleFlow_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            this.SetDiscountValue();
        }

        /// <summary>
        /// The Focus part is left out, so the grid draws no focus rectangle, and RowPostPaint then
        /// paints the row content over the rest.
        /// </summary>
        private void GvSaleFlow_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            e.PaintParts = (DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.SelectionBackground);
        }

        /// <summary>
        /// When the current line changes, the item message is shown and, in double-module mode, the
        /// data is sent to the vice manager. The item detail is skipped only for a sale that is
        /// returning by sheet.
        /// </summary>
        private void _bindingSaleFlow_PositionChanged(object sender, EventArgs e)
        {
            this.DisplayMsg("ITEM", true);
            if (RetailGlobal.IsDoubleModule)
            {
                if (RetailGlobal.IsDoubleModule)
                {
                    this.SendSellDataToViceOrEndSell();
                }
            }
            if (this.CurSaleWay == PosSaleWay.Sale && this.IsReturnBySheet)
            {
                return;
            }
            this.itemMessage();
        }

        /// <summary>
        /// Does work only when IsDoubleModule is set. The vice manager is initialised once, if it
        /// is not already on, with the startup path and the current process id and name. The lock
        /// number is then sent and the form is shown. It returns true in every case.
        /// </summary>
        public bool InitDouble()
        {
            if (RetailGlobal.IsDoubleModule)
            {
                RetailGlobal.Bll.WriteInfoLog("start InitDouble");
                ViceController.ViceManager viceManager = ViceController.ViceManager.GetViceManager();
                if (!viceManager.IsOn)
                {
                    Process currentProcess = Process.GetCurrentProcess();
                    string text;
                    viceManager.InitVice(Application.StartupPath, "ESHOP5", "notNull", "notNull", "notNull", "notNull", "notNull", currentProcess.Id, currentProcess.ProcessName, out text, 0);
                }
                viceManager.SendLockNo(RetailGlobal.LockNo);
                ViceController.ViceManager.GetViceManager().ShowViceFrom();
                RetailGlobal.Bll.WriteInfoLog("end InitDouble");
            }
            return true;
        }

        /// <summary>
        /// The clear command goes to the POS display only while _needSpecial is true. Code that
        /// opens a dialog clears that flag first, so the deactivation caused by its own dialog does
        /// not clear the display.
        /// </summary>
        private void FrmMainNew_Deactivate(object sender, EventArgs e)
        {
            this.HideCursor();
            if (this._needSpecial)
            {
                RetailGlobal.PosDisplay.SendClearCmd(this._posState);
            }
        }

        /// <summary>
        /// In the CHG state _needSpecial is left as it was, so a later deactivation does not clear
        /// the display while change is being shown.
        /// </summary>
        private void FrmMainNew_Activated(object sender, EventArgs e)
        {
            this.ShowCursor();
            if (this._posState != PosOpState.CHG)
            {
                this._needSpecial = true;
            }
            this.SetTotalAmt();
        }

        /// <summary>
        /// Closing is refused while sale lines exist, or when stored-value payments are still
        /// unverified and SavNeedHX is set. It is also refused when the cashier answers No. Each
        /// refusal returns before any teardown, so the scale, vice manager and idle timer are
        /// stopped only on a confirmed close.
        /// </summary>
        private void FrmMainNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.bindingSaleFlow.Count > 0)
            {
                // The login parameter is cleared so that the login form does not treat the refused
                // close as a return to login.
                this._frmLogin.LoginParm = "";
                this.ShowMessage(Language.GetString("#0313"));
                e.Cancel = true;
                return;
            }
            if (RetailGlobal.SavNeedHX)
            {
                bool flag = RetailGlobal.Bll.IsExistsNoHXSavPay();
                if (flag)
                {
                    MessageBox.Show("存在异常储值卡付款记录，不允许退出系统，请核销后再退出！", RetailGlobal.AppTitle);
                    e.Cancel = true;
                    return;
                }
            }
            string format = "请确认是否退出？\n  <是>--[{0}] 收银员换班重新登录\n  <否>--留在系统";
            string text = string.Format(format, RetailGlobal.CashierNo);
            this._needSpecial = false;
            DialogResult dialogResult = MessageBox.Show(text, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
            // Scale cleanup runs only while weight display is on and the balance thread exists. An
            // ACSSY balance is first sent the current line's price through its SendData method.
            // IsExit is then set, and the weight and error handlers are unhooked unless
            // IsShowWeight is set.
            if (BalanceFatory.IsDisplayWgt && this._threadBalance != null)
            {
                if (BalanceFatory.Balance == BalanceType.ACSSY)
                {
                    t_rm_saleflow sale = this.bindingSaleFlow.Current as t_rm_saleflow;
                    PosBll posBll = new PosBll();
                    BalanceBase bll = BalanceFatory.GetBll(BalanceFatory.Balance);
                    ACSSY acssy = (ACSSY)bll;
                    posBll.ShowPriceVIVA(sale, new Action<byte[]>(acssy.SendData));
                }
                BalanceFatory.IsExit = true;
                if (!RetailGlobal.IsShowWeight)
                {
                    BalanceFatory.OnWgtChange -= this.BalanceFatory_OnWgtChange;
                    BalanceFatory.OnError -= this.BalanceFatory_OnError;
                }
            }
            ViceController.ViceManager.GetViceManager().Close();
            this._intIdle = 0;
            this.timerIdle.Enabled = false;
            if (RetailGlobal.IsUseScaleAPI)
            {
                RetailGlobal.EvmetorBalanceFactory.PCScaleClose();
            }
        }

        /// <summary>
        /// Pending window messages are processed before the temporary sale data is deleted.
        /// </summary>
        private void FrmMainNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.DoEvents();
            RetailGlobal.Bll.DeleteTempData();
        }

        /// <summary>
        /// Any key resets the idle counter. In the CHG state a key is consumed to start the next
        /// sale, but only after payment and, with kitchen printing on, printing have finished. In
        /// the LOOK state the sale state is reset and the key is then handled normally. Any
        /// exception is shown to the user rather than thrown.
        /// </summary>
        public void FrmMainNew_KeyDown(object sender, KeyEventArgs e)
        {
            this._intIdle = 0;
            try
            {
                if (this._posState == PosOpState.CHG)
                {
                    if (!this._isPrintEnd && RetailGlobal.Open_PrintKitchen)
                    {
                        return;
                    }
                    if (!this._isPayEnd)
                    {
                        return;
                    }
                    this._frmsale = 0;
                    this.ResetSaleState();
                    return;
                }
                if (this._posState == PosOpState.LOOK)
                {
                    this.ResetSaleState(false, false);
                }
                switch (e.KeyCode)
                {
                    // Escape closes the form only in the PLU state and marks the login as a return
                    // login. FormClosing still applies its checks and can cancel the close.
                    case Keys.Escape:
                        if (this._posState == PosOpState.PLU)
                        {
                            RetailGlobal.SaleMan = "";
                            this._frmLogin.LoginParm = "RETURN LOGIN";
                            this._needSpecial = false;
                            this.certUseNum = new Dictionary<string, int>();
                            if (this.frmdouble != null)
                            {
                                this.frmdouble.Close();
                            }
                            base.Close();
                        }
                        break;
                    case Keys.F1:
                        {
                            FrmHelpInfo frmHelpInfo = new FrmHelpInfo();
                            this._needSpecial = false;
                            frmHelpInfo.ShowDialog();
                            if (frmHelpInfo.DialogResult == DialogResult.OK)
                            {
                                base.WindowState = FormWindowState.Minimized;
                            }
                            break;
                        }
                    // F2 repeats the last line: its item number is put in the input buffer and run
                    // through the PLU function. F2 does nothing in auto-POS mode, and with no
                    // lines it shows a message.
                    case Keys.F2:
                        {
                            if (this._posState == PosOpState.PLU)
                            {
                                if (this._autoPos)
                                {
                                    return;
                                }
                                if (this._listSaleFlow.Count <= 0)
                                {
                                    this.ShowMessage(Language.GetString("#0522"));
                                    return;
                                }
                                this._inputText = this._listSaleFlow[this._listSaleFlow.Count - 1].item_no.ToString();
                                this.FunKeyPLU(false);
                            }
                            break;
                        }
                    // F3 minimises the window unless the local windowskey parameter is "1".
                    case Keys.F3:
                        {
                            string value = Gfunc.GetLocalSysParam("pos", "windowskey", "0", RetailGlobal.InitFile);
                            if (!(value == "1"))
                            {
                                base.WindowState = FormWindowState.Minimized;
                            }
                            break;
                        }
                    case Keys.F4:
                        this.VipQuery();
                        break;

                    case Keys.F5:
                        this.ItemQuery();
                        break;

                    case Keys.F6:
                        this.StockQuery(false);
                        break;

                    case Keys.F7:
                        this.ChangeStock();
                        break;

                    case Keys.F8:
                        this.CashAccount();
                        break;

                    case Keys.F9:
                        this.ChangePwd();
                        break;

                    case Keys.F10:
                        this.GetMsgHandler();
                        break;

                    // F11 locks the till. It is refused while lines exist or while paying, and, if
                    // IsExitHangBill is set, while this cashier has hung flows. The idle timer is
                    // stopped for the lock dialog and restarted after it closes.
                    case Keys.F11:
                        {
                            if (this.bindingSaleFlow.Count > 0)
                            {
                                this.ShowMessage(Language.GetString("#0360"));
                                break;
                            }
                            if (this._posState == PosOpState.PAY)
                            {
                                this.ShowMessage(Language.GetString("#0022"));
                                return;
                            }
                            if (RetailGlobal.IsExitHangBill)
                            {
                                int num = RetailGlobal.Bll.CheckOperIdHungFlow(RetailGlobal.CashierNo);
                                if (num > 0)
                                {
                                    this._needSpecial = false;
                                    MessageBox.Show(string.Format(Language.GetString("#0515"), num), RetailGlobal.AppTitle);
                                    break;
                                }
                            }
                            FrmLoginLock frmLoginLock = new FrmLoginLock();
                            frmLoginLock.LoginParm = "LOCK";
                            this._intIdle = 0;
                            this.timerIdle.Enabled = false;
                            this._needSpecial = false;
                            frmLoginLock.ShowDialog();
                            this.timerIdle.Enabled = true;
                            break;
                        }

                    case Keys.F12:
                        this.SysSetUp();
                        break;

                    // Arrow keys move the binding position only when the grid does not have focus,
                    // so the grid's own arrow handling is not doubled. KeyUp then sends the new
                    // position to the vice manager.
                    case Keys.Up:
                        if (!this.GvSaleFlow.Focused)
                        {
                            this.bindingSaleFlow.MovePrevious();
                        }
                        break;

                    case Keys.Down:
                        if (!this.GvSaleFlow.Focused)
                        {
                            this.bindingSaleFlow.MoveNext();
                        }
                        break;

                    // Backspace removes the last buffered character and reports the new length,
                    // with 0 when the buffer becomes empty.
                    case Keys.Back:
                        if (this._inputText.Length >= 1)
                        {
                            this._inputText = this._inputText.Substring(0, this._inputText.Length - 1);
                            this.SetCursorText();
                            if (this._inputText.Length == 0)
                            {
                                this.ShowMessage(string.Format(Language.GetString("#0011"), 0));
                                break;
                            }
                            this.ShowMessage(string.Format(Language.GetString("#0011"), this._inputText.Length.ToString()));
                        }
                        break;

                    // In auto-POS mode Enter sends the buffer to AutoPOSManager and clears it,
                    // unless a check is in progress. Otherwise Enter runs the PLU function in the
                    // PLU state or the "rmb" function in the PAY state.
                    case Keys.Return:
                        if (this._autoPos)
                        {
                            if (!this._autoPosChecking)
                            {
                                AutoPOS.AutoPOSManager.SendSaleData(this._inputText);
                                this._inputText = "";
                            }
                            else
                            {
                                this.ShowMessage("自助结算中,不录入商品");
                            }
                        }
                        else if (this._posState == PosOpState.PLU)
                        {
                            this.CallKeyFunc(new t_rm_function
                            {
                                pos_key = "Enter",
                                func_id = "plu",
                                type = '1'
                            });
                        }
                        else if (this._posState == PosOpState.PAY)
                        {
                            t_rm_function keyFunc = this.GetKeyFunc("rmb");
                            this.CallKeyFunc(keyFunc);
                        }
                        break;

                    case Keys.Prior:
                    case Keys.Next:
                    case Keys.Left:
                    case Keys.Right:
                        break;

                    // Any other key is turned into a key name, taking Shift into account. A
                    // configured function key runs its function with the current buffer as
                    // GlobalNum. A single character is added to the buffer. A longer, unconfigured
                    // key name only produces an error message.
                    default:
                        {
                            string a_key = Gfunc.ParseKeyCode(e.Shift, e.KeyCode);
                            if (a_key.Length == 0)
                            {
                                break;
                            }
                            if (RetailGlobal.FunKeys.ContainsKey(a_key))
                            {
                                this.ShowMessage(string.Format(Language.GetString("#0011"), 0));
                                // "." cannot be bound to a function because the same key is needed
                                // to enter decimals in the buffer.
                                if (a_key.Equals("."))
                                {
                                    this.ShowMessage("小数点\".\"不允许使用该功能键，请更改POS功能键设置。");
                                    return;
                                }
                                // In cancel mode, any function other than num, plu, zbm or bul
                                // pressed with an empty buffer ends cancel mode and clears the
                                // input instead of running.
                                if (this._isCancel)
                                {
                                    string text = RetailGlobal.FunKeys[a_key].func_id.ToLower();
                                    if (!(text == "num") && !(text == "plu") && !(text == "zbm") && !(text == "bul"))
                                    {
                                        if (this.InputText == "")
                                        {
                                            this._isCancel = false;
                                            this.ShowMessage(Language.GetString("#0195"));
                                            this.ClearInput();
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    // "+" with no sale lines and a non-empty buffer only reports
                                    // the buffer length. The "ret" function is refused once any
                                    // line exists.
                                    if (a_key.Equals("+") && this.bindingSaleFlow.Count <= 0 && this._inputText.Length > 0)
                                    {
                                        this.ShowMessage(string.Format(Language.GetString("#0011"), this._inputText.Length.ToString()));
                                        return;
                                    }
                                    if (RetailGlobal.FunKeys[a_key].func_id.ToLower() == "ret")
                                    {
                                        if (this.bindingSaleFlow.Count > 0)
                                        {
                                            this.ShowMessage(Language.GetString("#0127"));
                                            return;
                                        }
                                    }
                                }
                                this.GlobalNum = this._inputText;
                                this.CallKeyFunc(RetailGlobal.FunKeys[a_key]);
                                break;
                            }
                            if (a_key.Length != 1)
                            {
                                this._msgString = string.Format(Language.GetString("#0012"), a_key);
                                this.ShowMessage(this._msgString);
                                break;
                            }
                            // Without the KLD scanner only letters, digits, "." and "-" are added,
                            // so "a" is appended and "/" is dropped. With the scanner the
                            // character is not added here and the reported length is one higher.
                            if (!RetailGlobal.IsUseKLDScanner)
                            {
                                Regex regex = new Regex("[^A-Za-z0-9\\.-]");
                                if (!regex.IsMatch(a_key))
                                {
                                    this._inputText += a_key;
                                }
                                regex = null;
                            }
                            // A matching PLU key replaces the whole buffer with its item number
                            // and simulates Enter. Only the first match is used.
                            if (RetailGlobal.PluKeys.Count > 0)
                            {
                                foreach (KeyValuePair<string, t_sys_plukey> keyValuePair in RetailGlobal.PluKeys)
                                {
                                    t_sys_plukey value2 = keyValuePair.Value;
                                    if (value2.plu_key.ToString() == a_key)
                                    {
                                        this._inputText = value2.item_no;
                                        this.FrmMain_KeyDown(this, new KeyEventArgs(Keys.Return));
                                        break;
                                    }
                                }
                            }
                            this.SetCursorText();
                            if (RetailGlobal.IsUseKLDScanner)
                            {
                                this.ShowMessage(string.Format(Language.GetString("#0011"), (this._inputText.Length + 1).ToString()));
                                break;
                            }
                            this.ShowMessage(string.Format(Language.GetString("#0011"), this._inputText.Length.ToString()));
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                this._msgString = Language.GetString("#0013") + "\r\n\r\n" + ex.ToString();
                this._needSpecial = false;
                MessageBox.Show(this._msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            }
        }

        /// <summary>
        /// With the KLD scanner, each printable character (code at or above space) that is not
        /// bound as a function key refreshes the cursor text.
        /// </summary>
        private void FrmMainNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (RetailGlobal.IsUseKLDScanner)
            {
                if (!RetailGlobal.FunKeys.ContainsKey(e.KeyChar.ToString()) && e.KeyChar >= ' ')
                {
                    this.SetCursorText();
                }
            }
        }

        /// <summary>
        /// Runs after KeyDown has moved the position with Up or Down, and in double-module mode
        /// sends the new current line to the vice manager.
        /// </summary>
        private void FrmMainNew_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                    if (!this.GvSaleFlow.Focused)
                    {
                        if (RetailGlobal.IsDoubleModule)
                        {
                            this.SendSellDataToViceOrEndSell();
                        }
                    }
                    break;
                case Keys.Down:
                    if (!this.GvSaleFlow.Focused)
                    {
                        if (RetailGlobal.IsDoubleModule)
                        {
                            this.SendSellDataToViceOrEndSell();
                        }
                    }
                    break;
                case Keys.Left:
                    break;
                case Keys.Right:
                    break;
            }
        }

        private void FrmMainNew_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Moves up one page, where a page is the grid height divided by the row height. With a 480
        /// px grid and 60 px rows a page is 8: position 10 moves to 2, while position 8 gives 0 and
        /// position 5 gives -3, and both move to the first line.
        /// </summary>
        private void btnSaleUp_Click(object sender, EventArgs e)
        {
            if (this.bindingSaleFlow.Count == 0)
            {
                return;
            }
            int num = this.GvSaleFlow.Height / this._rowSize.Height;
            if (num < 0)
            {
                num = 8;
            }
            if (this.bindingSaleFlow.Count <= num)
            {
                this.bindingSaleFlow.MoveFirst();
            }
            int num2 = this.bindingSaleFlow.Position - num;
            if (num2 > 0)
            {
                this.bindingSaleFlow.Position = num2;
            }
            else
            {
                this.bindingSaleFlow.MoveFirst();
            }
            this.GvSaleFlow.Refresh();
            if (!this.GvSaleFlow.Focused)
            {
                if (RetailGlobal.IsDoubleModule)
                {
                    this.SendSellDataToViceOrEndSell();
                }
            }
        }

        /// <summary>
        /// Moves down one page by the same page size. With 12 lines, position 3 plus 8 gives 11,
        /// which is less than the count, so the position becomes 11; position 5 gives 13, so it
        /// moves to the last line.
        /// </summary>
        private void btnSaleDown_Click(object sender, EventArgs e)
        {
            if (this.bindingSaleFlow.Count == 0)
            {
                return;
            }
            int num = this.GvSaleFlow.Height / this._rowSize.Height;
            if (num < 0)
            {
                num = 8;
            }
            if (this.bindingSaleFlow.Count <= num)
            {
                this.bindingSaleFlow.MoveLast();
            }
            int num2 = this.bindingSaleFlow.Position + num;
            if (this.bindingSaleFlow.Count > num2)
            {
                this.bindingSaleFlow.Position = num2;
            }
            else
            {
                this.bindingSaleFlow.MoveLast();
            }
            this.GvSaleFlow.Refresh();
            if (!this.GvSaleFlow.Focused)
            {
                if (RetailGlobal.IsDoubleModule)
                {
                    this.SendSellDataToViceOrEndSell();
                }
            }
        }

        /// <summary>
        /// The prompt prefix is added and the text is padded to 60 characters before it is put in
        /// the message label.
        /// </summary>
        public void ShowMessage(string Message)
        {
            this.lbMessage.Text = "提示：" + SIString.TryStr(Message).PadRight(60);
        }

        /// <summary>
        /// Shows the item panel and switches off keyboard selection. The touch screen is built only
        /// the first time, while the panel has no controls. Bindings and sale data are then reset
        /// and the grid is repainted.
        /// </summary>
        private void ChangeItemSelect()
        {
            this.ShowMessage("切换选择商品操作！");
            this.plItem.Visible = true;
            RetailGlobal.IsSelectKeyboard = false;
            if (this.plItem.Controls.Count == 0)
            {
                this.InitTouchScreen();
            }
            this.bindingSaleFlow.ResetBindings(false);
            this.ResetSaleFlowData();
            this.GvSaleFlow.Refresh();
        }

        /// <summary>
        /// Sums (source_price - sale_price + maf_add_price + add_price) × sale_qnty over every line
        /// and rounds away from zero to two places. For example, source 10, sale 8, add-ons 0.5 and
        /// 0, and quantity 3 give 2.5 × 3 = 7.50. An empty list shows 0.00.
        /// </summary>
        public void SetDiscountValue()
        {
            decimal num = 0m;
            this._listSaleFlow.ForEach(delegate (t_rm_saleflow s)
            {
                num += (s.source_price - s.sale_price + s.maf_add_price + s.add_price) * s.sale_qnty;
            });
            this.lbDiscountText.Text = Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString("0.00");
        }

        /// <summary>
        /// Exactly one of the two controls is visible: true shows the select-VIP button and brings
        /// it to the front, and false shows the cancel picture.
        /// </summary>
        public void ShowSelectVipBtn(bool b)
        {
            if (b)
            {
                this.btnSelectVip.BringToFront();
                this.btnSelectVip.Visible = true;
                this.picCancelVip.Visible = false;
                return;
            }
            this.btnSelectVip.Visible = false;
            this.picCancelVip.Visible = true;
        }
    }
}

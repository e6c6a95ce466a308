/*
 * A borderless menu of member-card and stored-value operations, shown as SmartLabel tiles in
 * panel2, with exactly one tile carrying the Selected flag. Tab and the arrow keys move that flag
 * between tiles by index; clicking a tile, pressing its function key, or pressing Enter on the
 * selected tile passes a keyword to ShowDiag. ShowDiag closes this menu, then matches the keyword
 * to one operation method. Most operations first check some of: the server connection, the
 * cashier's grant, and RetailGlobal.IsStudyFlag. Each then opens its own dialog and sets
 * DialogResult. CardNo and isVipBuy carry results back to the caller after an OK.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace eShop5POS
{
    public partial class FrmVipQueryChoose : FrmBase
    {
        /// <summary>
        /// Read once in Load from the vip_HealthInfo_show system parameter. When false, the tile
        /// layout changes and the health-info keyword is ignored by ShowDiag.
        /// </summary>
        private bool _isShowHealthInfo;
        /// <summary>
        /// Set to true only by BuyPlusVip after the purchase dialog returns OK, so the caller can
        /// tell a PLUS purchase apart from a plain card query.
        /// </summary>
        public bool isVipBuy;
        /// <summary>
        /// Closed in FormClosing when it is not null.
        /// </summary>
        private FrmMask _frmMask;
        /// <summary>
        /// Card id from the second constructor. Only VipDec (when pos_open_vipdec is "1") and
        /// SaveCardAdd forward it to their dialogs; null when the parameterless constructor was
        /// used.
        /// </summary>
        private string _card_id_from;

        private string _cardNo = "";
        /// <summary>
        /// Card id picked in a child dialog that returned OK (card query, health-info query or PLUS
        /// purchase); otherwise it stays "".
        /// </summary>
        public string CardNo
        {
            get { return _cardNo; }
        }

        public FrmVipQueryChoose()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Same form as the default constructor, but keeps card_id so the points-deduction and
        /// top-up dialogs can be opened for that card.
        /// </summary>
        public FrmVipQueryChoose(string card_id)
        {
            InitializeComponent();
            _card_id_from = card_id;
        }

        /// <summary>
        /// Adjusts the tiles before the form is shown. A tile's action comes from its Text, because
        /// every tile's Click passes its own Text to ShowDiag, so retitling a tile also changes
        /// what it does.
        /// </summary>
        private void FrmVipQueryChoose_Load(object sender, EventArgs e)
        {
            _isShowHealthInfo = RetailGlobal.Bll.GetSysParm("vip_HealthInfo_show") == "1";
            if (!_isShowHealthInfo)
            {
                // With health info off, button9 becomes the card-change tile and button10 the PLUS
                // tile. The hidden button12 frees its slot for smartLabel1, closing the gap on the
                // last row.
                button9.Text = "换卡(F10)";
                button10.Text = "购买PLUS会员(F12)";
                button12.Text = "";
                button12.Visible = false;
                smartLabel1.Location = button12.Location;
            }
        }

        /// <summary>
        /// Reaches the form before the focused control because the designer sets KeyPreview.
        /// Function keys pass the same keywords that the tile texts contain, so F-keys and clicks
        /// run the same code.
        /// </summary>
        private void FrmVipQueryChoose_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F2:
                    ShowDiag("查询会员卡信息");
                    break;
                case Keys.F3:
                    ShowDiag("查询储值卡信息");
                    break;
                case Keys.F4:
                    ShowDiag("会员冲减积分");
                    break;
                case Keys.F5:
                    ShowDiag("储值卡充值");
                    break;
                case Keys.F6:
                    ShowDiag("发卡");
                    break;
                case Keys.F7:
                    ShowDiag("查询项目储值信息");
                    break;
                case Keys.F8:
                    ShowDiag("会员积分奖励");
                    break;
                case Keys.F9:
                    ShowDiag("会员健康信息");
                    break;
                case Keys.F10:
                    ShowDiag("换卡");
                    break;
                case Keys.F11:
                    ShowDiag("储值卡反冲");
                    break;
                case Keys.F12:
                    ShowDiag("购买PLUS会员");
                    break;
                case Keys.F1:
                    ShowDiag("储值卡流水");
                    break;
                // Enter behaves like OK and runs the currently selected tile; Escape behaves like
                // Cancel.
                case Keys.Return:
                    btnOK_Click(null, null);
                    break;
                case Keys.Escape:
                    btnCancel_Click(null, null);
                    break;
                case Keys.Up:
                    DirectKey("up");
                    break;
                case Keys.Down:
                    DirectKey("down");
                    break;
                case Keys.Left:
                    DirectKey("left");
                    break;
                case Keys.Right:
                    DirectKey("right");
                    break;
            }
        }

        /// <summary>
        /// Tab is handled here, not in KeyDown. It moves the Selected flag to the next tile, and
        /// base handling is skipped, so keyboard focus stays where it is.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Tab)
            {
                TabKey();
                return false;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Finds the first child whose Selected flag is set, clears it, and returns its index. If
        /// no child is selected, the loop runs to the end and returns controls.Count. Every child
        /// of panel2 is cast to SmartLabel.
        /// </summary>
        private int ClearSelected(Control.ControlCollection controls)
        {
            int index = 0;
            for (; index < controls.Count; index++)
            {
                SmartLabel label = (SmartLabel)controls[index];
                if (label.Selected)
                {
                    label.Selected = false;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Sets the flag without clearing others, so callers must run ClearSelected first to keep a
        /// single selection.
        /// </summary>
        private void SelectAt(Control.ControlCollection controls, int index)
        {
            ((SmartLabel)controls[index]).Selected = true;
        }

        /// <summary>
        /// Moves to index + 1, wrapping to index 0 either after the last child or when the next
        /// child is hidden. For example, with button12 hidden, stepping onto its index jumps back
        /// to 0 instead.
        /// </summary>
        private void SelectNext(Control.ControlCollection controls, int index)
        {
            if (index == controls.Count - 1 || !((SmartLabel)controls[index + 1]).Visible)
            {
                SelectAt(controls, 0);
                return;
            }
            SelectAt(controls, index + 1);
        }

        /// <summary>
        /// Clear-then-select keeps exactly one tile selected across repeated Tab presses.
        /// </summary>
        private void TabKey()
        {
            Control.ControlCollection controls = panel2.Controls;
            int index = ClearSelected(controls);
            SelectNext(controls, index);
        }

        /// <summary>
        /// Up and down treat indices 0–8 as a three-column grid with rows {0,1,2}, {3,4,5} and
        /// {6,7,8}, and wrap vertically. Index 8 may be hidden, so moves that would land on it fall
        /// back to the tile above it in that column.
        /// </summary>
        private void DirectKey(string direct)
        {
            Control.ControlCollection controls = panel2.Controls;
            int index = ClearSelected(controls);
            bool lastVisible;
            switch (direct)
            {
                // For example, up from 3 goes to 0, and up from 0 wraps to 6 in the bottom row.
                case "up":
                    switch (index)
                    {
                        case 0: SelectAt(controls, 6); break;
                        case 1: SelectAt(controls, 7); break;
                        // Up from 2 wraps to 8, or to 5 when 8 is hidden.
                        case 2:
                            lastVisible = ((SmartLabel)controls[8]).Visible;
                            SelectAt(controls, lastVisible ? 8 : 5);
                            break;
                        case 3: SelectAt(controls, 0); break;
                        case 4: SelectAt(controls, 1); break;
                        case 5: SelectAt(controls, 2); break;
                        case 6: SelectAt(controls, 3); break;
                        case 7: SelectAt(controls, 4); break;
                        case 8: SelectAt(controls, 5); break;
                    }
                    break;
                case "down":
                    switch (index)
                    {
                        case 0: SelectAt(controls, 3); break;
                        case 1: SelectAt(controls, 4); break;
                        case 2: SelectAt(controls, 5); break;
                        case 3: SelectAt(controls, 6); break;
                        case 4: SelectAt(controls, 7); break;
                        // Down from 5 goes to 8, or wraps to 2 when 8 is hidden.
                        case 5:
                            lastVisible = ((SmartLabel)controls[8]).Visible;
                            SelectAt(controls, lastVisible ? 8 : 2);
                            break;
                        case 6: SelectAt(controls, 0); break;
                        case 7: SelectAt(controls, 1); break;
                        case 8: SelectAt(controls, 2); break;
                    }
                    break;
                // Right shares Tab's sequential step, including its wrap-around to 0.
                case "right":
                    SelectNext(controls, index);
                    break;
                // Left steps back one index. From 0 it wraps to 8, or to 7 when 8 is hidden.
                case "left":
                    if (index == 0)
                    {
                        lastVisible = ((SmartLabel)controls[8]).Visible;
                        SelectAt(controls, lastVisible ? 8 : 7);
                        break;
                    }
                    SelectAt(controls, index - 1);
                    break;
            }
        }

        /// <summary>
        /// Same connection-then-grant (PosGrant.VipQuery) gate as VipQuery, but the dialog's result
        /// is not used and this menu always ends with Cancel.
        /// </summary>
        private void VipValueTend()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            string msg = "";
            string cashierNo = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.VipQuery, ref msg))
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }
            FrmVipValueCard frm = new FrmVipValueCard();
            frm.ShowDialog();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The checks run before the dialog opens; a failed check shows a message and returns
        /// without setting DialogResult here. PosCheckGrant gets a local copy of the cashier number
        /// by ref, so the global value is not replaced by this call.
        /// </summary>
        private void VipQuery()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            string msg = "";
            string cashierNo = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.VipQuery, ref msg))
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }
            FrmVipQuery frm = new FrmVipQuery("vip");
            // Only an OK from the query dialog passes a card back: its CardID goes into CardNo and
            // this menu reports OK.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                _cardNo = frm.CardID;
                DialogResult = DialogResult.OK;
                return;
            }
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Uses the QueryCard grant and opens the query dialog in "sav" mode. Any card picked there
        /// is not passed on.
        /// </summary>
        private void SaveVipQuery()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            string msg = "";
            string cashierNo = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.QueryCard, ref msg))
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }
            FrmVipQuery frm = new FrmVipQuery("sav");
            frm.ShowDialog();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Checks the grant first, then the connection, then refuses while RetailGlobal.IsStudyFlag
        /// is set, showing the formatted "#813" message with the operation name.
        /// </summary>
        private void VipDec()
        {
            string msg = "";
            string cashierNo = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.DecAccumPoints, ref msg))
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (RetailGlobal.IsStudyFlag)
            {
                MessageBox.Show(string.Format(Language.GetString("#813"), "会员冲减积分"), RetailGlobal.AppTitle);
                return;
            }
            // The card id from the constructor is forwarded only when this parameter is "1";
            // otherwise the dialog opens without a card.
            bool openVipDec = RetailGlobal.Bll.GetSysParm("pos_open_vipdec") == "1";
            if (openVipDec && !string.IsNullOrEmpty(_card_id_from))
            {
                FrmVipDec frm = new FrmVipDec(_card_id_from);
                frm.ShowDialog();
            }
            else
            {
                FrmVipDec frm = new FrmVipDec();
                frm.ShowDialog();
            }
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Same grant, connection and IsStudyFlag gate as VipDec, using PosGrant.VipRevard.
        /// </summary>
        private void VipReward()
        {
            string msg = "";
            string cashierNo = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.VipRevard, ref msg))
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (RetailGlobal.IsStudyFlag)
            {
                MessageBox.Show(string.Format(Language.GetString("#813"), "会员积分奖励"), RetailGlobal.AppTitle);
                return;
            }
            FrmVipReward frm = new FrmVipReward();
            frm.ShowDialog();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Gate order: connection, IsStudyFlag, then PosGrant.CardAdd. Some branches also need an
        /// unused top-up quota before the dialog opens.
        /// </summary>
        public void SaveCardAdd()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (RetailGlobal.IsStudyFlag)
            {
                MessageBox.Show(string.Format(Language.GetString("#813"), "储值卡充值"), RetailGlobal.AppTitle);
                return;
            }
            string msg = "";
            string cashierNo = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.CardAdd, ref msg))
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }
            // The quota applies only when Saving_grant_set is "1" and the branch's trade type is
            // "1" or "8"; every other branch skips straight to the dialog.
            if (RetailGlobal.Saving_grant_set == "1"
                && new string[] { "1", "8" }.Contains(RetailGlobal.Bll.GetTradeType(RetailGlobal.BranchNo)))
            {
                DataTable dtGrant = RetailGlobal.ServerBll.GetSavingGrant(RetailGlobal.BranchNo);
                eShop5POS.MODEL.t_sys_saving_grant grant = new eShop5POS.MODEL.t_sys_saving_grant();
                if (dtGrant == null || dtGrant.Rows.Count == 0)
                {
                    MessageBox.Show("门店没有设置储值卡充值权限，请在总部[会员管理——储值业务——加盟储值授权]进行设置！", RetailGlobal.AppTitle);
                    return;
                }
                grant.grant_amt = Convert.ToDecimal(dtGrant.Rows[0]["grant_amt"]);
                grant.grant_type = dtGrant.Rows[0]["Grant_type"].ToString().Trim();

                // The quota period is built from server time, not the local clock. Each period
                // ends at 23:59:59 on its last day. A grant_type other than y, s or m leaves both
                // bounds at now.
                DateTime now = RetailGlobal.ServerBll.GetServerTime().Value;
                DateTime beginDate = now;
                DateTime endDate = now;
                // "y" means the calendar year. When Saving_grant_type is "1", the begin_date and
                // end_date stored on the grant row replace it.
                switch (grant.grant_type)
                {
                    case "y":
                        beginDate = new DateTime(now.Year, 1, 1);
                        endDate = new DateTime(now.Year, 12, 31).AddHours(23).AddMinutes(59).AddSeconds(59);
                        if (RetailGlobal.Saving_grant_type == "1")
                        {
                            beginDate = DateTime.Parse(dtGrant.Rows[0]["begin_date"].ToString());
                            endDate = DateTime.Parse(dtGrant.Rows[0]["end_date"].ToString()).AddHours(23).AddMinutes(59).AddSeconds(59);
                        }
                        break;
                    // "s" picks the calendar quarter that contains now. For example, a month of 5
                    // gives 1 April through 30 June 23:59:59.
                    case "s":
                        if (now.Month <= 3)
                        {
                            beginDate = new DateTime(now.Year, 1, 1);
                            endDate = new DateTime(now.Year, 3, 31).AddHours(23).AddMinutes(59).AddSeconds(59);
                        }
                        else if (now.Month <= 6)
                        {
                            beginDate = new DateTime(now.Year, 4, 1);
                            endDate = new DateTime(now.Year, 6, 30).AddHours(23).AddMinutes(59).AddSeconds(59);
                        }
                        else if (now.Month <= 9)
                        {
                            beginDate = new DateTime(now.Year, 7, 1);
                            endDate = new DateTime(now.Year, 9, 30).AddHours(23).AddMinutes(59).AddSeconds(59);
                        }
                        else if (now.Month <= 12)
                        {
                            beginDate = new DateTime(now.Year, 10, 1);
                            endDate = new DateTime(now.Year, 12, 31).AddHours(23).AddMinutes(59).AddSeconds(59);
                        }
                        break;
                    // "m" takes the first of the month, adds a month and steps back a day. In
                    // February of a leap year that gives 1 Feb to 29 Feb 23:59:59.
                    case "m":
                        beginDate = new DateTime(now.Year, now.Month, 1);
                        endDate = beginDate.AddMonths(1).AddDays(-1).AddHours(23).AddMinutes(59).AddSeconds(59);
                        break;
                }

                // savAmt stays 0 when the query returns no rows for the period.
                DataTable dtSav = RetailGlobal.ServerBll.GetSavAmt(RetailGlobal.BranchNo, beginDate, endDate);
                decimal savAmt = 0m;
                if (dtSav.Rows.Count > 0)
                {
                    savAmt = Convert.ToDecimal(dtSav.Rows[0]["sav_amt"]);
                }
                // Blocks when nothing is left. For example, grant_amt 10000 with savAmt 10000
                // gives 0, so the top-up is refused.
                if (grant.grant_amt - savAmt <= 0m)
                {
                    MessageBox.Show("充值金额已经超过授权金额，请在总部增加余额！", RetailGlobal.AppTitle);
                    return;
                }
                // Only a warning; the dialog still opens. For example, with Grant_amt_below
                // "1000", 10000 − 9500 = 500 triggers it. A setting of "0" turns the warning off.
                if (RetailGlobal.Grant_amt_below != "0" && grant.grant_amt - savAmt < Convert.ToDecimal(RetailGlobal.Grant_amt_below))
                {
                    MessageBox.Show("剩余授权金额额度低于" + RetailGlobal.Grant_amt_below + "！", RetailGlobal.AppTitle);
                }
            }
            // Unlike VipDec, the card id is forwarded whenever one was given, with no system
            // parameter check.
            if (!string.IsNullOrEmpty(_card_id_from))
            {
                FrmSavCardAdd frm = new FrmSavCardAdd(_card_id_from);
                frm.ShowDialog();
            }
            else
            {
                FrmSavCardAdd frm = new FrmSavCardAdd();
                frm.ShowDialog();
            }
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Checks the MakeCard grant only, with no connection or IsStudyFlag check. A refusal
        /// returns silently, without showing msg.
        /// </summary>
        private void SaveCardMake()
        {
            string cashierNo = RetailGlobal.CashierNo;
            string msg = "";
            if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.MakeCard, ref msg))
            {
                return;
            }
            FrmMakeVipCard frm = new FrmMakeVipCard(false);
            frm.ShowDialog();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Same steps and same dialog arguments as SaveCardMake.
        /// </summary>
        private void SendCardMake()
        {
            string cashierNo = RetailGlobal.CashierNo;
            string msg = "";
            if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.MakeCard, ref msg))
            {
                return;
            }
            FrmMakeVipCard frm = new FrmMakeVipCard(false);
            frm.ShowDialog();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Mirrors VipQuery with the health-info query dialog: an OK passes the dialog's CardID out
        /// through CardNo.
        /// </summary>
        private void VipHealthInfoQuery()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            string msg = "";
            string cashierNo = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.VipQuery, ref msg))
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }
            FrmVipHealthInfoQuery frm = new FrmVipHealthInfoQuery("vip");
            if (frm.ShowDialog() == DialogResult.OK)
            {
                _cardNo = frm.CardID;
                DialogResult = DialogResult.OK;
                return;
            }
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Gate order is grant (GVipChange), connection, then IsStudyFlag, the same sequence as
        /// VipDec.
        /// </summary>
        private void VipChange()
        {
            string msg = "";
            string cashierNo = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.GVipChange, ref msg))
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (RetailGlobal.IsStudyFlag)
            {
                MessageBox.Show(string.Format(Language.GetString("#813"), "换卡"), RetailGlobal.AppTitle);
                return;
            }
            FrmVipChange frm = new FrmVipChange();
            frm.ShowDialog();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Shared by button2 through button11. Dispatch uses the clicked tile's current Text, so
        /// the relabelling done in Load takes effect here.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            ShowDiag(((SmartLabel)sender).Text);
        }

        /// <summary>
        /// Requests Close before dispatching, so the menu ends after any single choice, even when a
        /// check fails or no keyword matches. The operation methods then set DialogResult
        /// themselves.
        /// </summary>
        private void ShowDiag(string keyWord)
        {
            Close();
            string key = keyWord.Trim();
            // Contains, not equality, because tile texts carry a key suffix such as "(F2)".
            // Matching stops at the first hit, so keep more specific keywords ahead of any that
            // could occur inside them.
            if (key.Contains("查询会员卡信息"))
            {
                VipQuery();
            }
            else if (key.Contains("查询储值卡信息"))
            {
                SaveVipQuery();
            }
            else if (key.Contains("会员冲减积分"))
            {
                VipDec();
            }
            else if (key.Contains("储值卡充值"))
            {
                SaveCardAdd();
            }
            else if (key.Contains("发卡"))
            {
                SaveCardMake();
            }
            else if (key.Contains("查询项目储值信息"))
            {
                VipValueTend();
            }
            else if (key.Contains("会员积分奖励"))
            {
                VipReward();
            }
            else if (key.Contains("会员健康信息"))
            {
                // With health info off, this branch does nothing beyond the Close above.
                if (_isShowHealthInfo)
                {
                    VipHealthInfoQuery();
                }
            }
            else if (key.Contains("储值卡反冲"))
            {
                SaveCardReverse();
            }
            else if (key.Contains("换卡"))
            {
                VipChange();
            }
            else if (key.Contains("购买PLUS会员"))
            {
                BuyPlusVip();
            }
            else if (key.Contains("储值卡流水"))
            {
                SavFlowQuery();
            }
        }

        /// <summary>
        /// Runs the first selected tile in control order. If no tile is selected, nothing happens
        /// and the form stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (Control control in panel2.Controls)
            {
                SmartLabel label = (SmartLabel)control;
                if (label.Selected)
                {
                    ShowDiag(label.Text);
                    break;
                }
            }
        }

        /// <summary>
        /// Also reached from Escape in KeyDown. The designer sets the same Cancel result on the
        /// button and makes it the form's CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void FrmVipQueryChoose_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }

        /// <summary>
        /// Wired to button12's Click. It does exactly what button10_Click does.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            ShowDiag(((SmartLabel)sender).Text);
        }

        /// <summary>
        /// Checks connection and IsStudyFlag only; no cashier grant is checked here.
        /// </summary>
        public void BuyPlusVip()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (RetailGlobal.IsStudyFlag)
            {
                MessageBox.Show(string.Format(Language.GetString("#813"), "购买PLUS会员"), RetailGlobal.AppTitle);
                return;
            }
            FrmPlusVipBuy frm = new FrmPlusVipBuy();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                DialogResult = DialogResult.OK;
                _cardNo = frm.CardId;
                // Set together with CardNo so the caller can treat the returned card as newly
                // bought.
                isVipBuy = true;
                return;
            }
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Checks only the server connection, then opens the flow query and always reports Cancel.
        /// </summary>
        public void SavFlowQuery()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            FrmSavFlowQuery frm = new FrmSavFlowQuery();
            frm.ShowDialog();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Under the same branch conditions as SaveCardAdd, it only requires that a grant row
        /// exists. No period or remaining-amount check is made before the reversal dialog opens.
        /// </summary>
        public void SaveCardReverse()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (RetailGlobal.IsStudyFlag)
            {
                MessageBox.Show(string.Format(Language.GetString("#813"), "储值卡反冲"), RetailGlobal.AppTitle);
                return;
            }
            string msg = "";
            string cashierNo = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.ValueCardRefund, ref msg))
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }
            if (RetailGlobal.Saving_grant_set == "1"
                && new string[] { "1", "8" }.Contains(RetailGlobal.Bll.GetTradeType(RetailGlobal.BranchNo)))
            {
                DataTable dtGrant = RetailGlobal.ServerBll.GetSavingGrant(RetailGlobal.BranchNo);
                if (dtGrant == null || dtGrant.Rows.Count == 0)
                {
                    MessageBox.Show("门店没有设置储值卡充值权限，请在总部[会员管理——储值业务——加盟储值授权]进行设置！", RetailGlobal.AppTitle);
                    return;
                }
            }
            FrmNewSavCardReverse frm = new FrmNewSavCardReverse();
            frm.ShowDialog();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Same text-based dispatch as the other tile handlers, so this tile runs the stored-value
        /// flow query.
        /// </summary>
        private void smartLabel1_Click(object sender, EventArgs e)
        {
            ShowDiag(((SmartLabel)sender).Text);
        }
    }
}

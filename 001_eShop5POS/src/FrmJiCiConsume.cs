/*
 * Runs the count-card consumption screen: a cashier finds a prepaid count sheet, sets how many
 * uses to take off, picks a salesman, and confirms, prints or returns the sheet. A sheet reaches
 * the form by keyword search through a list dialog, by the card reader or keypad filling the
 * search box, or directly from the constructor given a sheet number. Each load path fills _stored
 * with the sheet and builds a fresh _flow, the record that confirm sends to the server. setData2UI
 * then shows the sheet and unlocks the action buttons. Confirm, return and print all read _stored
 * and _flow, so a sheet must be loaded first; resetUI clears both and starts over.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using eShop5POS.MODEL;
using eShop5POS.Device;
using eShop5POS.Commen;

namespace eShop5POS
{
    /// <summary>
    /// 计次消费
    /// </summary>
    public partial class FrmJiCiConsume : FrmBase
    {
        /// <summary>
        /// Placeholder text for the search box. The query methods compare the trimmed box text to
        /// it and treat a match as an empty keyword.
        /// </summary>
        private const string qtxt = "可输入单号,电话号,客户号,客户名称查询订单信息";
        private const string tipsRetOrder = "本单退单已确认";
        private const string tipsConsumeOrder = "本次消费已确认";
        private const string tipsNotConsume = "本次消费未确认";

        /// <summary>
        /// Salesman code and display name. They are set by GetSaler or, when the form was opened
        /// with a jcNo, copied from the loaded sheet. btnOk_Click refuses to post while the code is
        /// empty, and both are cleared by resetUI.
        /// </summary>
        private string _saleMan = "";
        private string _saleName = "";
        /// <summary>
        /// Kept from the constructor argument; within this form it is only assigned.
        /// </summary>
        private string _card_id = "";
        /// <summary>
        /// A non-empty value makes setData2UI take the salesman from the sheet itself. It is also
        /// the third filter passed to the quick sheet query.
        /// </summary>
        private string _jcNo = "";

        public FrmJiCiConsume()
        {
            InitializeComponent();

            tbQTxt.Text = qtxt;
            tbQTxt.ForeColor = Color.Silver;
        }

        /// <summary>
        /// Opens the form with a sheet already loaded. card_id goes into the search box as the
        /// keyword, and QJiCiSheetOther runs here, inside the constructor. The sheet is therefore
        /// fetched and shown before FrmJiCiConsume_Load runs its validation dialog.
        /// </summary>
        public FrmJiCiConsume(string card_id, string jcNo)
        {
            InitializeComponent();

            tbQTxt.Text = qtxt;
            tbQTxt.ForeColor = Color.Silver;

            _card_id = card_id;

            tbQTxt.Text = card_id;//传入的card_id就是单号
            _jcNo = jcNo;
            QJiCiSheetOther();
        }

        /// <summary>
        /// Built afresh each time a sheet is loaded. Consume, return and print all depend on it,
        /// and Print reads its oper_date as the consumption time.
        /// </summary>
        private eShop5POS.WebServicePosInfo.t_rm_vip_stored_saleflow _flow = null;    //计次消费流水
        private eShop5POS.WebServicePosInfo.t_rm_vip_stored _stored = null;           //计次储值主单
        private bool isInit = false;
        /// <summary>
        /// 采用冲减次数还是减法盘存
        /// </summary>
        private bool isXCreverse = false;

        /// <summary>
        /// Closed on form closing when it has been set.
        /// </summary>
        private FrmMask _frmMask = null;

        /// <summary>
        /// Applies startup switches. NoJCEnter locks the search box and keypad; F11 is also blocked
        /// in FrmJiCiConsume_KeyDown. The system parameter "XCreverse" decides whether a minus sign
        /// may be typed as a consumption count. When JcConsume is on, a validation dialog must
        /// report success, otherwise the form closes.
        /// </summary>
        private void FrmJiCiConsume_Load(object sender, EventArgs e)
        {
            if (RetailGlobal.NoJCEnter)
            {
                tbQTxt.Enabled = false;
                btnKeyPad.Enabled = false;
            }
            else
            {
                tbQTxt.Enabled = true;
            }
            lblTips.Visible = false;
            btnPrint.Enabled = false;

            // When true, tbCurConsumeCount_KeyPress lets '-' through, so negative counts can be
            // entered and confirmed as a reversal ("反冲").
            isXCreverse = (RetailGlobal.Bll.GetSysParm("XCreverse") == "1");

            if (RetailGlobal.JcConsume)
            {
                var frm = new FrmJiCiConsumeValidate();
                frm.ShowDialog();
                if (!frm.isOper)
                {
                    MessageBox.Show("验证失败，禁止操作！", RetailGlobal.AppTitle);
                    this.Close();
                }
            }
        }

        /// <summary>
        /// KeyPreview is set in the designer, so this form-level handler sees keys before the
        /// focused control's own KeyDown handler. F8, F9, F10 and Enter are ignored while their
        /// buttons are disabled, so the hotkeys follow the same button states that setData2UI,
        /// resetUI and the confirm/return handlers set.
        /// </summary>
        private void FrmJiCiConsume_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                btnReadIC_Click(null, null);
                return;
            }

            if (e.KeyCode == Keys.F2)
            {
                QJiCiSheet();
                return;
            }
            if (e.KeyCode == Keys.F4)
            {
                ckq0.Checked = !ckq0.Checked;
                return;
            }

            if (e.KeyCode == Keys.F5)
            {
                btnSaleMan_Click(null, null);
                return;
            }

            if (e.KeyCode == Keys.F6)
            {
                tbCurConsumeCount.Focus();
                tbCurConsumeCount.SelectAll();
                return;
            }

            if (e.KeyCode == Keys.F7)
            {
                tbMemo.Focus();
                tbMemo.SelectAll();
                return;
            }

            if (e.KeyCode == Keys.F11 && !RetailGlobal.NoJCEnter)
            {
                this.btnKeyPad_Click(null, null);
                return;
            }

            //新开单
            if (e.KeyCode == Keys.F10 && btnNew.Enabled)
            {
                btnNew_Click(null, null);
                return;
            }

            // Same parameter assembly as btnPrint_Click. Time-based cards (stored_flag other than
            // "0") print "MAX(不限次数)" as the remaining count instead of the label text. Needs _flow
            // loaded, which holds whenever btnPrint is enabled by confirm or return.
            if (e.KeyCode == Keys.F9 && btnPrint.Enabled)
            {
                #region 准备打印参数

                string sheetNo = tbSheetNo.Text.Trim();
                string custNo = tbCustNo.Text.Trim();
                string custName = tbCustName.Text.Trim();
                string server_name = tbServiceNo.Text.Trim();
                string telNo = tbTel.Text.Trim();
                DateTime validDate = Convert.ToDateTime(tbvaliddate.Text);
                string stored_flag = _flow.stored_flag;
                string retNum = "0";
                string consumeNum = tbCurConsumeCount.Text.Trim();
                if (stored_flag == "0")
                {
                    retNum = tbRemainCount.Text.Trim();
                }
                else
                {
                    retNum = "MAX(不限次数)";
                }
                string memo = tbMemo.Text.Trim();

                #endregion

                Print(sheetNo, custNo, custName, server_name, telNo, consumeNum, retNum, validDate, memo, _saleName);

                return;
            }

            if (e.KeyCode == Keys.F3)
            {
                tbQTxt.Focus();
                tbQTxt.SelectAll();
                return;
            }

            //确认
            if (e.KeyCode == Keys.Enter && btnOk.Enabled)
            {
                // Enter only confirms once a sheet number is shown. The check is made here so that
                // Enter on an empty form does nothing.
                if (!string.IsNullOrEmpty(tbSheetNo.Text.Trim()))
                {
                    btnOk_Click(null, null);
                }
                return;
            }

            if (e.KeyCode == Keys.Escape)
            {
                Close();
                return;
            }
            if (e.KeyCode == Keys.F8 && btnRetOrder.Enabled)
            {
                btnRetOrder_Click(null, null);
                return;
            }
            
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Any key first strips the placeholder and switches to black text, so typing starts on an
        /// empty box. Escape closes the form. Enter runs the same query as the button, but only
        /// while this box has focus.
        /// </summary>
        private void tbQTxt_KeyDown(object sender, KeyEventArgs e)
        {
            #region 当键盘按下那一刹那，会用到这一段
            tbQTxt.Text = tbQTxt.Text.Replace(qtxt, "");
            tbQTxt.ForeColor = System.Drawing.Color.Black;
            #endregion
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.Close();
                    return;

                case Keys.Enter:
                    if (this.tbQTxt.Focused)
                    {
                        this.btnQuery_Click(sender, e);
                        return;
                    }
                    break;
            }

        }

        /// <summary>
        /// Puts the grey placeholder back when the box is left empty, which QJiCiSheet then reads
        /// as "no keyword".
        /// </summary>
        private void tbQTxt_Leave(object sender, EventArgs e)
        {
            #region 离开控件
            if (string.IsNullOrEmpty(tbQTxt.Text))
            {
                tbQTxt.Text = qtxt;
                tbQTxt.ForeColor = System.Drawing.Color.Silver;

            }
            #endregion

        }

        /// <summary>
        /// Clears the placeholder on click so the mouse can start entry just as a key press does.
        /// </summary>
        private void tbQTxt_MouseClick(object sender, MouseEventArgs e)
        {
            if (tbQTxt.Text.Equals(qtxt))
            {
                tbQTxt.Text = string.Empty;
                tbQTxt.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// 退单
        /// </summary>
        private void btnRetOrder_Click(object sender, EventArgs e)
        {
            #region 权限验证

            // The permission check runs for the current cashier before anything else.
            // Gfunc.PosCheckGrant may change grant and fills msg when it fails.
            var grant = RetailGlobal.CashierNo;
            string msg = "";
            if (!Gfunc.PosCheckGrant(ref grant, PosGrant.JiCiReturn, ref msg))
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }

            #endregion

            #region 验证1：单号必须有

            string sheetNo = tbSheetNo.Text.Trim();
            if (sheetNo == "")
            {
                MessageBox.Show("当前单号为空，无单可退！", RetailGlobal.AppTitle);
                return;
            }

            #endregion

            // The return itself happens in FrmJiCiRetOrder, which gets the current sheet and flow.
            // Only DialogResult.OK changes this screen.
            var frm = new FrmJiCiRetOrder(_stored, _flow);
            DialogResult dr = frm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                lblTips.Text = tipsRetOrder;
                string stored_flag = _flow.stored_flag;
                string memo = "";
                // Turns the card type into a memo prefix: "0" normal, "1" month, "2" quarter, "3"
                // year, "4" half-year. Any other flag leaves only "计次退单".
                switch (stored_flag)
                {
                    case "0":
                        memo = "普通卡";
                        break;
                    case "1":
                        memo = "月卡";
                        break;
                    case "2":
                        memo = "季卡";
                        break;
                    case "3":
                        memo = "年卡";
                        break;
                    case "4":
                        memo = "半年卡";
                        break;
                }

                // After a return the whole remaining count is shown as this transaction's count
                // and the remainder as 0. Every action except print is then disabled, so the sheet
                // cannot be consumed again until a new one is loaded.
                tbCurConsumeCount.Text = tbRemainCount.Text;
                tbRemainCount.Text = "0";
                tbMemo.Text = memo + "计次退单";
                btnRetOrder.Enabled = false;
                btnNew.Enabled = false;
                btnOk.Enabled = false;
                btnPrint.Enabled = true;
            }
        }
        //新开单
        private void btnNew_Click(object sender, EventArgs e)
        {
            resetUI();
        }

        /// <summary>
        /// 交易
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            #region 验证：卡必须有消费次数才能消费
            // operName is used in the messages and switches to "反冲" for negative counts. The
            // checks below run in order, and the first one that fails returns before anything
            // reaches the server.
            string operName = "消费";
            string sheetNo = tbSheetNo.Text.Trim();
            if (sheetNo == "")
            {
                MessageBox.Show("当前单号为空，无单可交易！", RetailGlobal.AppTitle);
                return;
            }
            if (_flow != null)
            {
                string curConsumeCount = this.tbCurConsumeCount.Text;
                string remainCount = this.tbRemainCount.Text;
                // SIString.TryInt is used on the label text. For time cards the label reads "不限",
                // so _remainCount is treated as whatever that helper returns for non-numeric text
                // and is only used on the normal-card path.
                int _curConsumeCount = SIString.TryInt(curConsumeCount);
                int _remainCount = SIString.TryInt(remainCount);
                // Zero is rejected. Positive counts consume and negative counts (possible only
                // when XCreverse allows '-') add uses back.
                if (_curConsumeCount == 0)
                {
                    MessageBox.Show("本次交易不能为0！", RetailGlobal.AppTitle);
                    return;
                }
                if (_curConsumeCount < 0)
                {
                    operName = "反冲";
                }

                // The count is written into _flow even if a later check returns, so a failed
                // attempt leaves the new count on _flow.
                _flow.consume_count = SIString.TryInt(curConsumeCount);
                // Only normal count cards ("0") are checked against the remaining count and have
                // an amount calculated. Time-based cards keep consume_amt at the value set when
                // the sheet was loaded.
                if (_flow.stored_flag == "0") //普通卡
                {
                    #region 验证1：如果消费（采用减法盘存）次数大于剩余次数，则不让其消费

                    if (_curConsumeCount > 0)
                    {
                        // Example: remaining 3, consume 4 → rejected; consume 3 → allowed and
                        // leaves 0.
                        if ((tbRemainCount.Text != "不限") && (_curConsumeCount > _remainCount))
                        {
                            MessageBox.Show("本次" + operName + "次数不能大于剩余次数！", RetailGlobal.AppTitle);
                            return;
                        }
                    }
                    if (_curConsumeCount < 0)
                    {
                        // A reversal may not push the balance above the total purchased. Example:
                        // remaining 5, count -2, tot_num 6 → 5 - (-2) = 7 > 6, rejected.
                        if (_remainCount - _curConsumeCount > _stored.tot_num)
                        {
                            MessageBox.Show("剩余次数加上本次" + operName + "次数不能大于总的充值次数！", RetailGlobal.AppTitle);
                            return;
                        }
                    }

                    #endregion
                    #region 计算本次消费的金额（消费次数*充值金额/充值总次数）

                    if (_curConsumeCount > 0)
                    {
                        // The last remaining use takes the whole remaining money, so rounding
                        // leaves no balance behind.
                        if (_remainCount == 1)
                        {
                            _flow.consume_amt = _stored.ret_money;
                        }
                        else
                        {
                            // Price per use is the remaining money over the remaining count,
                            // rounded to 2 decimals half away from zero, times the count. Example:
                            // ret_money 100, remaining 4, count 2 → 25.00 × 2 = 50.00.
                            _flow.consume_amt = (_flow.consume_count * Math.Round((_stored.ret_money / _remainCount).Value, 2, MidpointRounding.AwayFromZero));
                        }
                    }
                    else
                    {
                        // A reversal is priced at the original unit price, tot_money / tot_num.
                        // Example: 300 / 3 = 100.00, count -1 → -100.00. A zero tot_num gives
                        // amount 0 and avoids dividing by zero.
                        if (_stored.tot_num != 0)
                        {
                            _flow.consume_amt = (_flow.consume_count * Math.Round((_stored.tot_money / _stored.tot_num).Value, 2, MidpointRounding.AwayFromZero));
                        }
                        else
                        {
                            _flow.consume_amt = 0;
                        }
                    }
                    #endregion
                }
                // Reversal is refused on cards whose remaining count shows "不限".
                if (operName == "反冲")
                {
                    if (tbRemainCount.Text == "不限")
                    {
                        MessageBox.Show("不限次数不允许" + operName + "操作！", RetailGlobal.AppTitle);
                        return;
                    }
                }
                _flow.memo = tbMemo.Text.Trim();
                #region 获取营业员数据
                // Two salesman checks are made. The stored code must be non-empty, and the box
                // must still hold the "[code]name" form that btnSaleMan_Click, tbSaleMan_KeyDown
                // and setData2UI write. Plain typed text without "]" is not accepted.
                _flow.sale_man = _saleMan.Trim();
                if (string.IsNullOrEmpty(_flow.sale_man))
                {
                    MessageBox.Show("请选择营业员！", RetailGlobal.AppTitle);
                    btnSaleMan.Focus();
                    return;
                }
                if (!tbSaleMan.Text.Trim().Contains("]"))
                {
                    MessageBox.Show("请选择营业员！", RetailGlobal.AppTitle);
                    btnSaleMan.Focus();
                    return;
                }
                #endregion



                #region 联机时，验证卡子消费其消费次数是否已超上限

                // Time-based cards are checked by the server against their usage limit for this
                // count. A null result is treated as a pass; a failed result shows its message or
                // a fallback.
                if (_flow != null && !string.IsNullOrWhiteSpace(_flow.stored_flag) && !_flow.stored_flag.Equals("0"))
                {
                    eShop5POS.Common.ExecuteResult exeRslt = RetailGlobal.ServerBll.ValidateJiCiConsumeLimitUseTimes(_flow.sheet_no, _flow.server_no, _flow.consume_count);
                    if (exeRslt != null && !exeRslt.Success)
                    {
                        MessageBox.Show(exeRslt.Message ?? "校验消费次数限制失败", RetailGlobal.AppTitle);
                        return;
                    }
                }

                #endregion

                #region 判断 顾客 年卡某一天消费次数大于次数，提示
                // Annualcard_flag is read as "switch/limit". Example: "1/3" turns the check on
                // with a daily limit of 3. If the customer number has already been used 3 or more
                // times today, the cashier must answer Yes to go on. A value without "/" skips the
                // check.
                string card_Rule = RetailGlobal.Annualcard_flag;
                if (card_Rule.Contains("/"))
                {
                    string[] ruleParts = card_Rule.Split('/');
                    if (ruleParts.Length > 1)
                    {

                        string ruleSwitch = ruleParts[0];
                        int dailyLimit = Convert.ToInt32(ruleParts[1]);   //次数
                        if (ruleSwitch == "1")
                        {
                            string cardID = tbCustNo.Text.Trim();   //客户编号
                            int usedToday = RetailGlobal.ServerBll.GetJiCiYearDaySum(cardID);   //当天此卡已消费次数
                            if (usedToday >= dailyLimit)
                            {
                                if (DialogResult.No == MessageBox.Show("当天此卡已使用" + usedToday + "次，已达到上限！是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                                { return; }
                            }
                        }
                    }
                }



                #endregion 

                #region 计次会员消费需要输入密码

                // When password mode is on and the sheet is tied to a card, the card's stored
                // password is looked up. FrmInputPwd is shown only if that password is non-empty,
                // and Cancel stops the transaction.
                if (RetailGlobal.IsVipJCPwd && !string.IsNullOrEmpty(_stored.card_id))
                {
                    string cardID = _stored.card_id;
                    DataTable dt = RetailGlobal.ServerBll.GetSingleAllVipCard(cardID, 0, RetailGlobal.VipdctType);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        //如果该会员卡设置了卡密码，则需要输入密码进行消费
                        string jc_pass = Convert.ToString(dt.Rows[0]["card_pass"]);
                        if (!string.IsNullOrEmpty(jc_pass))
                        {
                            FrmInputPwd frm = new FrmInputPwd(jc_pass);
                            DialogResult dr = frm.ShowDialog();
                            if (dr == DialogResult.Cancel)
                            {
                                return;
                            }
                        }
                    }
                }

                #endregion

                // The whole flow record is posted in one call. The local copy of the sheet is
                // updated only after the server reports success.
                bool b = RetailGlobal.ServerBll.JiCiConsume(_flow);
                if (b)
                {
                    MessageBox.Show("计次" + operName + "成功！", RetailGlobal.AppTitle);
                    lblTips.Text = tipsConsumeOrder;
                    btnPrint.Enabled = true;
                    //右边文本框显示的剩余次数也显示扣减后的次数
                    if (_stored.stored_flag == "0") //普通卡
                    {
                        // Keeps the in-memory sheet in step with the server. For normal cards both
                        // count and money are reduced and the new count is shown. Example: ret_num
                        // 4, count 2 → 2 shown.
                        _stored.ret_num = (_stored.ret_num - _flow.consume_count);
                        _stored.ret_money -= _flow.consume_amt;
                        tbRemainCount.Text = _stored.ret_num.ToString();
                    }
                    else
                    {
                        // Time cards reduce only the count in memory; the label keeps showing
                        // "不限".
                        _stored.ret_num = (_stored.ret_num - _flow.consume_count);
                    }
                    // Inputs are locked after a successful post so the same sheet is not posted
                    // twice. Only print (and new/return as still enabled) remain usable.
                    btnOk.Enabled = false;
                    tbCurConsumeCount.Enabled = false;
                    tbSaleMan.Enabled = false;
                    tbSaleMan.ReadOnly = true;
                    tbMemo.Enabled = false;
                    btnSaleMan.Enabled = false;
                   
                    // A receipt is printed automatically after every successful post.
                    btnPrint_Click(null, null);

                    return;
                }
                else
                {
                    MessageBox.Show("计次" + operName + "失败！", RetailGlobal.AppTitle);
                    return;
                }
            }
            else
            {
                MessageBox.Show(operName + "失败！", RetailGlobal.AppTitle);
                return;
            }
            #endregion

        }

        /// <summary>
        /// 检查是否是会员
        /// </summary>
        private bool CheckIsVip(string strCardId)
        {
            // Looks the number up as a member card after CommonMethod.GetCardNo converts it. Any
            // row means member. A server exception is shown to the cashier and counts as not a
            // member.
            try
            {
                string cardNo = CommonMethod.GetCardNo(strCardId);
                DataTable dt = RetailGlobal.ServerBll.GetListVipCard(cardNo, 0, RetailGlobal.VipdctType, false, false);
                if (dt != null && dt.Rows.Count > 0)
                { return true; }
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("服务器断开连接！原因详见如下信息：" + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Posts a return for the whole remaining count and, on success, records a payment flow for
        /// it. On success the form's DialogResult is set to OK.
        /// </summary>
        private void QJiCiRet(eShop5POS.WebServicePosInfo.t_rm_vip_stored stored, eShop5POS.WebServicePosInfo.t_rm_vip_stored_saleflow sflow)
        {
            // A return always covers everything left on the sheet, taken from _stored rather than
            // from the screen.
            sflow.consume_count = (int)_stored.ret_num;
            sflow.sale_man = _saleMan.Trim();
            string flow_no = Gfunc.GetFlowNo();
            // The flow number from Gfunc.GetFlowNo goes with the return, and the sheet's own
            // pay_way is passed through.
            bool b = RetailGlobal.ServerBll.JiCiRetOrder(sflow, flow_no, _stored.pay_way);
            if (b)
            {
                t_rm_payflow pay = new t_rm_payflow();
                pay.flow_no = Gfunc.GetFlowNo();
                // The customer number is kept as card id and card number only when it is a member
                // card, otherwise both are empty. Each line makes its own server lookup.
                pay.card_id = CheckIsVip(_stored.cust_no) ? _stored.cust_no : "";
                pay.card_no = CheckIsVip(_stored.cust_no) ? _stored.cust_no : "";
                pay.sale_amount = Convert.ToDecimal(sflow.consume_amt);
                pay.pay_amount = Convert.ToDecimal(sflow.consume_amt);
                pay.branch_no = RetailGlobal.BranchNo;
                pay.oper_id = RetailGlobal.CashierNo;
                pay.pay_way = _stored.pay_way;
                pay.voucher_no = _stored.sheet_no;
                // 'B' is the sell way written for this return payment record; consume flows use
                // sale_way "A".
                pay.sell_way = 'B';
                RetailGlobal.Bll.SaveJiCiSheet(pay);
                MessageBox.Show("计次退单成功！", RetailGlobal.AppTitle);
                // Gfunc.SetFlowNo runs only after both records are saved.
                Gfunc.SetFlowNo();
                this.DialogResult = DialogResult.OK;
                return;
            }
            else
            {
                MessageBox.Show("计次退单失败！", RetailGlobal.AppTitle);
                return;
            }
        }

        /// <summary>
        /// Builds the receipt from what the labels show now, so it must run after confirm or return
        /// has updated them.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            #region 准备打印参数
            string sheetNo = tbSheetNo.Text.Trim();
            string custNo = tbCustNo.Text.Trim();
            string custName = tbCustName.Text.Trim();
            string server_name = tbServiceNo.Text.Trim();
            string telNo = tbTel.Text.Trim();
            DateTime validDate = Convert.ToDateTime(tbvaliddate.Text);
            // _flow must be loaded. btnPrint is only enabled after a successful confirm or return,
            // both of which need a loaded sheet.
            string stored_flag = _flow.stored_flag;
            string memo = tbMemo.Text.Trim();
            string retNum = "0";
            string consumeNum = tbCurConsumeCount.Text.Trim();
            if (stored_flag == "0")
            {
                retNum = tbRemainCount.Text.Trim();
            }
            else
            {
                retNum = "MAX(不限次数)";
            }
            #endregion

            Print(sheetNo, custNo, custName, server_name, telNo, consumeNum, retNum, validDate, memo, _saleName);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            QJiCiSheet();
        }

        /// <summary>
        /// Keyword search path: fetch matching sheets, add a per-use price column, let the cashier
        /// pick one in FrmJiCiSheetList, then build _flow for it and show it.
        /// </summary>
        private void QJiCiSheet()
        {
            string key = tbQTxt.Text.Trim();
            // The placeholder counts as no keyword, and an empty keyword stops before any server
            // call.
            if (qtxt.Equals(key))
            {
                key = "";
            }
            if (string.IsNullOrEmpty(key))
            {
                MessageBox.Show("请先输入查询条件!", RetailGlobal.AppTitle);
                return;
            }
            bool ckfla = ckq0.Checked;

            // ckq0 (F4) also asks for sheets whose count has reached 0.
            var dt = RetailGlobal.ServerBll.GetJiciSheetList2JiCiConsume(key, ckfla);

            if (dt == null)
                return;

            // The list dialog shows "oneprice", so the column is added when the server result
            // lacks it.
            if (!dt.Columns.Contains("oneprice"))
            {
                dt.Columns.Add("oneprice");
            }
            // Per-use price is real_money / tot_num to 4 decimals, half away from zero. Example:
            // 100 / 3 → "33.3333". Unlimited sheets and zero totals show "0.0000".
            for (int k = 0; k < dt.Rows.Count; k++)
            {
                if (SIString.TryStr(dt.Rows[k]["tot_num_zh"]) != "不限次数")
                {
                    if (SIString.TryDec(dt.Rows[k]["tot_num"]) == 0)
                    {
                        dt.Rows[k]["oneprice"] = "0.0000";
                    }
                    else
                    {
                        dt.Rows[k]["oneprice"] = SIString.TryStr(Math.Round(SIString.TryDec(dt.Rows[k]["real_money"]) / SIString.TryDec(dt.Rows[k]["tot_num"]), 4, MidpointRounding.AwayFromZero), "0.0000");
                    }
                }
                else
                {
                    dt.Rows[k]["oneprice"] = "0.0000";
                }
            }

            // Only DialogResult.OK with a selected sheet replaces _stored and _flow; cancelling
            // keeps the current sheet.
            FrmJiCiSheetList frm = new FrmJiCiSheetList(dt);
            DialogResult dr = frm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                if (frm.Stored != null)
                {
                    eShop5POS.WebServicePosInfo.t_rm_vip_stored stored = frm.Stored;
                    _stored = stored;
                    // Default flow for a new transaction: one use, amount 0 until btnOk_Click
                    // computes it, salesman empty, current cashier as operator and confirmer, and
                    // the sheet's memo and card type copied in.
                    _flow = new eShop5POS.WebServicePosInfo.t_rm_vip_stored_saleflow();
                    _flow.sheet_no = stored.sheet_no;
                    _flow.branch_no = RetailGlobal.BranchNo;
                    _flow.server_no = stored.server_no;
                    _flow.approve_flag = "1";
                    _flow.oper_id = RetailGlobal.CashierNo;
                    _flow.oper_date = DateTime.Now;
                    _flow.confirm_man = RetailGlobal.CashierNo;
                    _flow.approve_date = DateTime.Now;
                    _flow.sale_way = "A";
                    _flow.consume_count = 1;
                    _flow.consume_amt = 0;
                    _flow.sale_man = "";
                    _flow.memo = stored.memo;
                    _flow.stored_flag = stored.stored_flag;

                }
            }
            // Refreshes the screen from the dialog's selection. It needs both a flow and a
            // selected sheet.
            if (_flow != null && frm.Stored != null)
            {
                setData2UI(frm.Stored);
            }
        }

        /// <summary>
        /// Direct-load path used by the constructor. It queries by the keyword in the search box
        /// plus _jcNo and takes the first row without showing a list.
        /// </summary>
        private void QJiCiSheetOther()
        {

            string key = tbQTxt.Text.Trim();
            if (qtxt.Equals(key))
            {
                key = "";
            }
            bool ckfla = ckq0.Checked;
            // _jcNo is passed as the third filter of the quick query.
            string stoFla = _jcNo;

            var dt = RetailGlobal.ServerBll.GetJiciSheetQuickJiCiConsume(key, ckfla, stoFla);

            if (dt == null)
                return;

            // An empty result is reported as no uses left, and the form stays empty.
            if (dt.Rows.Count < 1)
            {
                MessageBox.Show("该计次项目已无可用次数！");
                return;
            }
            // Copies the first row into a new sheet object, field by field. Numbers and dates go
            // through the SIString helpers, and a missing date falls back to now.
            _stored = new eShop5POS.WebServicePosInfo.t_rm_vip_stored();
            _stored.sheet_no = dt.Rows[0]["sheet_no"].ToString();
            _stored.cust_no = dt.Rows[0]["cust_no"].ToString();
            _stored.cust_name = dt.Rows[0]["cust_name"].ToString();
            _stored.tel_no = dt.Rows[0]["tel_no"].ToString();
            _stored.server_name = dt.Rows[0]["server_name"].ToString();
            _stored.server_no = dt.Rows[0]["server_no"].ToString();
            _stored.code_name = dt.Rows[0]["code_name"].ToString();
            _stored.server_type_code = dt.Rows[0]["server_type_code"].ToString();
            _stored.tot_num = SIString.TryInt(dt.Rows[0]["tot_num"].ToString());
            _stored.tot_money = SIString.TryDec(dt.Rows[0]["tot_money"].ToString());
            _stored.memo = dt.Rows[0]["memo"].ToString();
            _stored.real_money = SIString.TryDec(dt.Rows[0]["real_money"].ToString());
            _stored.sale_man = dt.Rows[0]["sale_man"].ToString();
            _stored.valid_date = SIString.TryDateTime(dt.Rows[0]["valid_date"].ToString(), DateTime.Now);
            _stored.stored_flag = dt.Rows[0]["stored_flag"].ToString();
            _stored.pay_way = dt.Rows[0]["pay_way"].ToString();
            _stored.approve_flag = dt.Rows[0]["approve_flag"].ToString();
            _stored.sale_name = dt.Rows[0]["sale_name"].ToString();
            _stored.ret_num = SIString.TryDec(dt.Rows[0]["ret_num"].ToString());
            // The money left on the sheet comes from the column "ret_amt".
            _stored.ret_money = SIString.TryDec(dt.Rows[0]["ret_amt"].ToString());
            _stored.send_num = SIString.TryDec(dt.Rows[0]["send_num"].ToString());
            _stored.card_id = dt.Rows[0]["card_id"].ToString();
            _stored.other = dt.Rows[0]["other"].ToString();
            _stored.approve_date = SIString.TryDateTime(dt.Rows[0]["approve_date"].ToString(), DateTime.Now);

            eShop5POS.WebServicePosInfo.t_rm_vip_stored stored1 = _stored;
            // Same default flow as in QJiCiSheet, so both load paths hand btnOk_Click an identical
            // starting record.
            _flow = new eShop5POS.WebServicePosInfo.t_rm_vip_stored_saleflow();
            _flow.sheet_no = stored1.sheet_no;
            _flow.branch_no = RetailGlobal.BranchNo;
            _flow.server_no = stored1.server_no;
            _flow.approve_flag = "1";
            _flow.oper_id = RetailGlobal.CashierNo;
            _flow.oper_date = DateTime.Now;
            _flow.confirm_man = RetailGlobal.CashierNo;
            _flow.approve_date = DateTime.Now;
            _flow.sale_way = "A";
            _flow.consume_count = 1;
            _flow.consume_amt = 0;
            _flow.sale_man = "";
            _flow.memo = stored1.memo;
            _flow.stored_flag = stored1.stored_flag;
            if (_flow != null && _stored != null)
            {
                setData2UI(_stored);
            }
        }

        /// <summary>
        /// Shows a loaded sheet and unlocks the consume inputs and buttons. It resets the count to
        /// 1 and the tip to "not confirmed", and puts any validity extension note in labRemark.
        /// </summary>
        private void setData2UI(eShop5POS.WebServicePosInfo.t_rm_vip_stored stored)
        {
            tbSheetNo.Text = stored.sheet_no;
            tbCustNo.Text = stored.cust_no;
            tbCustName.Text = stored.cust_name;
            tbTel.Text = stored.tel_no;
            tbServiceNo.Text = stored.server_name;
            // Only in the jcNo path does the sheet's own salesman become the default, already in
            // the "[code]name" form that btnOk_Click checks for.
            if (_jcNo != "")
            {
                _saleMan = stored.sale_man;
                _saleName = stored.sale_name;
                tbSaleMan.Text = "[" + _saleMan + "]" + _saleName;
            }
            // Normal cards show their numeric remaining count (0 when null). Time cards show "不限",
            // which btnOk_Click and the print code test for.
            if (stored.stored_flag == "0")
            {
                tbRemainCount.Text = stored.ret_num == null ? "0" : ((decimal)stored.ret_num).ToString();
            }
            else
            {
                tbRemainCount.Text = "不限";
            }
            tbCurConsumeCount.Text = "1";
            tbvaliddate.Text = (stored.valid_date == null ? DateTime.Now : (DateTime)stored.valid_date).ToString("yyyy-MM-dd");
            tbMemo.Text = stored.memo;
            lblTips.Text = tipsNotConsume;

            lblTips.Visible = true;
            // Print stays disabled until a confirm or return succeeds.
            btnOk.Enabled = true;
            btnRetOrder.Enabled = true;
            btnNew.Enabled = true;

            tbCurConsumeCount.Enabled = true;
            tbSaleMan.Enabled = true;
            tbSaleMan.ReadOnly = false;
            tbMemo.Enabled = true;
            btnSaleMan.Enabled = true;


            // With first = false this builds the extension note for the screen; Print calls it
            // with true for the receipt.
            string str = StoreValidate(stored.sheet_no, false);

            labRemark.Text = str;

        }


        /// <summary>
        /// Returns a note saying the sheet's validity is pushed forward. The note is made only when
        /// the server says this is the first use (for the given first flag), the plan has
        /// begin_flag "1", and today is later than the sheet's oper_date. Otherwise it returns an
        /// empty string.
        /// </summary>
        private string StoreValidate(string sheet_no, bool first)
        {
            string result = "";

            #region 本次消费是否是计次消费方式的第一次消费，且是否是表示（即诺“type”为“1”时）

            // Any missing sheet or plan record below ends with an empty note.
            bool b = RetailGlobal.ServerBll.IsJiCiSheetFirst(sheet_no, first);

            if (b)
            {
                eShop5POS.WebServicePosInfo.t_rm_vip_stored stored = RetailGlobal.ServerBll.GetJiCiSheetInfo(sheet_no);
                if (stored == null)
                {
                    return "";
                }

                eShop5POS.WebServicePosInfo.t_rm_vip_storedinfo storeDetail = RetailGlobal.ServerBll.GetJiCiPlanInfo(stored.server_no);

                if (storeDetail == null)
                {
                    return "";
                }
                // The new date is counted from today, not from the sheet's original date.
                if (storeDetail.begin_flag == "1")
                {
                    string flag = storeDetail.stored_flag;
                    int days = storeDetail.valid_days == null ? 0 : (int)storeDetail.valid_days;
                    int month = 0;
                    DateTime oldDate = System.DateTime.Now;
                    // Normal cards add the plan's valid_days (null counts as 0; negative leaves
                    // today). Example: 30 days → today + 30.
                    if (flag == "0") //普通卡
                    {
                        if (days >= 0)
                        {
                            oldDate = System.DateTime.Now.AddDays(days);
                        }
                    }
                    else
                    {
                        // Time cards add months by flag: "1" → 1, "2" → 3, "3" → 12, "4" → 6. An
                        // unknown flag adds 0 months.
                        if (flag == "1")
                        {
                            month = 1;
                        }
                        else if (flag == "2")
                        {
                            month = 3;
                        }
                        else if (flag == "3")
                        {
                            month = 12;
                        }
                        else if (flag == "4")
                        {
                            month = 6;
                        }

                        oldDate = System.DateTime.Now.AddMonths(month);
                    }

                    DateTime newDate = System.DateTime.Now;
                    // A null oper_date is treated as 1900-01-01, so the date test then passes.
                    DateTime date1 = stored.oper_date == null ? new DateTime(1900, 1, 1) : (DateTime)stored.oper_date;
                    // Only calendar dates are compared; a sheet created earlier today gets no
                    // note.
                    if (newDate.Date > date1.Date)
                    {
                        result = string.Format("计次单据有效期顺延至{0}。", oldDate.ToString("yyyy年MM月dd日"));
                    }
                }
            }

            #endregion

            return result;
        }

        /// <summary>
        /// 重置界面
        /// </summary>
        private void resetUI()
        {
            // Clears the displayed sheet, the salesman and both state objects, so confirm and
            // print cannot act on the previous sheet. The validity label is set to today.
            tbSheetNo.Text = "";
            tbCustNo.Text = "";
            tbCustName.Text = "";
            tbTel.Text = "";
            tbServiceNo.Text = "";
            tbRemainCount.Text = "";
            tbCurConsumeCount.Text = "";
            tbSaleMan.Text = "";
            tbvaliddate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            tbMemo.Text = "";

            _saleMan = "";
            _saleName = "";
            _flow = null;
            _stored = null;
            lblTips.Visible = false;
            btnPrint.Enabled = false;
            // Confirm is re-enabled with no sheet; btnOk_Click then stops on the empty sheet
            // number.
            btnOk.Enabled = true;

            tbCurConsumeCount.Enabled = true;
            tbSaleMan.Enabled = true;
            tbSaleMan.ReadOnly = false;
            tbMemo.Enabled = true;
            btnSaleMan.Enabled = true;
            labRemark.Text = "";

        }

        /// <summary>
        /// Builds the receipt lines and sends them either to the PC printer of a PC-type scale or
        /// through the POS printer sequence. It reads _flow.oper_date, so a flow must be loaded.
        /// </summary>
        private void Print(string sheetNo, string custNo, string custName, string server_name, string telNo, string consumeNum, string retNum, DateTime validDate, string memo, string saleName)
        {
            //根据参数整理打印字符串
            if (!string.IsNullOrEmpty(telNo) && RetailGlobal.IsVipMobileProtect && telNo.Length == 11)
            {
                // With mobile protection on, an 11-character number keeps its first (11 - 4) / 2 =
                // 3 characters and its last 4, with "****" in between. Example shape: 3 kept + 4
                // stars + 4 kept = 11 characters.
                var temp = telNo;
                temp = temp.Substring(0, (temp.Length - 4) / 2);
                temp += "****";
                temp += telNo.Substring(temp.Length);
                telNo = temp;
            }

            // Hides the customer number entirely when configured.
            if (RetailGlobal.IsVipNoInvisible)
            {
                custNo = "*********";
            }

            List<string> printStr = new List<string>();
            printStr.Add("计次消费");
            string strSheetNo = "消费单号:   " + sheetNo;
            string strCustNo = "客 户 号:   " + custNo;
            string strCustName = "客户名称:   " + custName;
            string strServerName = "项目名称:   " + server_name;
            string strTelNo = "联系电话:   " + telNo;
            string strValidDate = "有效日期:   " + validDate.ToString("yyyy-MM-dd");

            string strConsumeCount = "消费次数:   " + consumeNum;
            string strRonsumeCount = "剩余次数:   " + retNum;
            // The time printed is when the flow was built at load time, not when the print
            // happens.
            string strDoTime = "消费时间:   " + _flow.oper_date.ToString("yyyy-MM-dd HH:mm:ss");
            string strSaleName = "营 业 员:   " + saleName;
            string strCashierName = "操 作 员:   " + RetailGlobal.CashierName;
            string strMemo = "备    注:   " + memo;
            string strCustMemo = "附:";

            printStr.Add(strSheetNo);
            printStr.Add(strCustNo);
            printStr.Add(strCustName);
            printStr.Add(strServerName);
            printStr.Add(strTelNo);
            printStr.Add(strValidDate);

            printStr.Add(strConsumeCount);

            printStr.Add(strRonsumeCount);
            printStr.Add(strDoTime);
            printStr.Add(strSaleName);
            printStr.Add(strCashierName);
            printStr.Add(strMemo);

            // The "附:" line is added only when StoreValidate reports an extension.
            string validate = StoreValidate(sheetNo, true);
            if (!string.IsNullOrEmpty(validate))
            {
                strCustMemo = "附:" + validate;

                printStr.Add(strCustMemo);
            }

            // A PC-type scale with a configured printer name takes the lines through its own
            // VipPrint, and the method returns without opening the POS printer.
            BalanceBase balance = BalanceFatory.GetBll(BalanceFatory.Balance);

            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && balance != null && balance._isPCBalance)
            {

                (balance as IPCPrinterCashDrawerBase).VipPrint(printStr);

                return;
            }
            //打开打印机
            RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);

            // POS printer path: it is opened before this and closed at the end. The print buffer
            // is cleared, then a header, the lines and a final send that does not open the cash
            // drawer.
            Gfunc.ListWinPrtStrClear();
            //打印表头
            Gfunc.PrintHeader(string.Empty, false);

            //打印消费退单
            Gfunc.PrintAtOnce(printStr);

            //结束打印
            Gfunc.SendToPrintNoOpenCashBox();

            //关闭打印机
            RetailGlobal.PosPrinter.ClosePrinter();
        }

        /// <summary>
        /// Filters typed characters. Digits and backspace (char 8) always pass. '-' passes only
        /// when isXCreverse is on; everything else is dropped.
        /// </summary>
        private void tbCurConsumeCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsNumber(e.KeyChar)) && e.KeyChar != (Char)8)
            {
                // Example: with isXCreverse off, '-' is dropped; with it on, '-' passes but 'a' is
                // still dropped.
                if ((isXCreverse && e.KeyChar != '-') || !isXCreverse)
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Checks the final text, since pasting and '-' placement are not controlled by KeyPress.
        /// Invalid text is replaced by "0", which btnOk_Click then rejects as a zero count.
        /// </summary>
        private void tbCurConsumeCount_Leave(object sender, EventArgs e)
        {
            // Accepts "0" or an integer without leading zeros and with an optional leading minus.
            // Examples: "12" and "-3" pass; "007", "-0", "" and "1.5" fail.
            if (!System.Text.RegularExpressions.Regex.IsMatch(this.tbCurConsumeCount.Text, @"^-?[1-9]\d*$|^0$"))
            {
                MessageBox.Show("请输入正确的数字!");
                this.tbCurConsumeCount.Text = "0";
                this.tbCurConsumeCount.SelectAll();
            }
        }

        /// <summary>
        /// Shows the chosen salesman as "[code]name", the form btnOk_Click requires.
        /// </summary>
        private void btnSaleMan_Click(object sender, EventArgs e)
        {
            if (GetSaler())
            {
                tbSaleMan.Text = "[" + _saleMan + "]" + _saleName;
            }
        }
        /// <summary>
        /// Enter searches using what was typed in the box. The box text is replaced only when a
        /// salesman with a non-empty code was found.
        /// </summary>
        private void tbSaleMan_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // GetSaler may clear the box and show a message when nothing matches.
                    bool ret = GetSaler();
                    if (ret && !string.IsNullOrEmpty(_saleMan))
                    {
                        tbSaleMan.Text = "[" + _saleMan + "]" + _saleName;
                    }
                    return;
                default:
                    break;
            }
        }

        /// <summary>
        /// 获取营业员
        /// </summary>
        private bool GetSaler()
        {
            // Text already in "[code]name" form, or empty text, gives an empty key, which lists
            // the branch's salesmen. Plain text is used as the search key.
            string key = tbSaleMan.Text;
            string strKey = string.Empty;
            if (string.IsNullOrEmpty(key) || (key.Contains("[") || key.Contains("]")))
            {
                strKey = "";
            }
            else
            {
                strKey = key.Replace("[", "").Replace("]", "");
            }

            // More than one match opens a picker, exactly one is taken directly, and none shows a
            // message and clears the box. Only a successful pick or single match updates _saleMan
            // and _saleName.
            DataTable dt = RetailGlobal.Bll.getSaleManList(RetailGlobal.BranchNo, strKey);
            if (dt != null && dt.Rows.Count > 1)
            {
                //多个
                FrmSalerList frm = new FrmSalerList(dt);
                DialogResult dr = frm.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    _saleMan = frm.SaleMan;
                    _saleName = frm.SaleName;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (dt.Rows.Count == 1)
            {
                //一个
                _saleMan = dt.Rows[0][0].ToString();
                // Column 0 is taken as the code and column 1 as the name, in the order the query
                // returns them.
                _saleName = dt.Rows[0][1].ToString();
                return true;
            }
            else
            {
                MessageBox.Show("没有找到相关营业员信息或该营业员已被禁用，请重新输入！", RetailGlobal.AppTitle);
                tbSaleMan.Clear();
                tbSaleMan.Focus();
                return false;
            }
        }

        /// <summary>
        /// 读卡
        /// </summary>
        private void btnReadIC_Click(object sender, EventArgs e)
        {
            // The server connection is tested before the card is read, because the card is then
            // looked up on the server.
            if (RetailGlobal.ServerBll.TestConnection())
            {
                CardNoInput();
            }
            else
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// 读卡Form
        /// </summary>
        private bool CardNoInput()
        {
            // The cashier must confirm the prompt before reading. A missing reader, or the Null
            // device, stops with a message.
            isInit = false;
            string key = "";
            if (MessageBox.Show(Language.GetString("#0440"), RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
            {
                return false;
            }

            if (RetailGlobal.CardReadWirter == null || (RetailGlobal.CardReadWirter is eShop5POS.Device.Null))
            {
                MessageBox.Show(Language.GetString("#0441"), RetailGlobal.AppTitle);
                return false;
            }
            try
            {
                // Processes pending UI messages so the closed prompt is repainted before the
                // reader call waits on the card.
                Application.DoEvents();
                key = RetailGlobal.CardReadWirter.GetCardId();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return false;
            }

            // A usable card (status '0' with use_num above 0) only puts its card id into the
            // search box; the cashier still runs the query. Other statuses clear the box and show
            // the reason.
            EVMETOR.MODEL.t_rm_vip_info vInfo =
                    eShop5POS.Commen.CommonMethod.GetVipAllInfoOther(key, 0, "", false);
            if (vInfo != null)
            {
                //判断是否可用
                if (vInfo.card_status.Equals('0') && vInfo.use_num > 0)
                {
                    tbQTxt.Focus();
                    tbQTxt.Text = vInfo.card_id;
                }
                else
                {
                    var strMsg = "无效";
                    switch (vInfo.card_status)
                    {
                        case '1':   //无效卡
                            strMsg = "无效";
                            break;
                        case '2':   //挂失
                            strMsg = "挂失";
                            break;
                        case '3':   //作废
                            strMsg = "作废";
                            break;
                        case '4':   //黑名单
                            strMsg = "黑名单";
                            break;
                    }
                    // Status '0' with no uses left is reported as "超过使用次数" rather than by status.
                    if (vInfo.card_status.Equals('0') && vInfo.use_num <= 0)
                    { strMsg = "超过使用次数"; }

                    tbQTxt.Focus();
                    tbQTxt.Text = "";
                    MessageBox.Show(strMsg, RetailGlobal.AppTitle);
                    return false;
                }
            }
            else
            {
                // An unknown card clears the search box without a message, and the method still
                // returns true.
                tbQTxt.Focus();
                tbQTxt.Text = "";
            }
            return true;
        }

        private void FrmJiCiConsume_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the mask form when one has been set, so it does not stay on screen after this
            // form.
            if (_frmMask != null) _frmMask.Close();
        }

        private void btnKeyPad_Click(object sender, EventArgs e)
        {
            // The keypad entry becomes the keyword and the query runs at once. This is unlike the
            // card reader, which only fills the box.
            FrmKeyPad frm = new FrmKeyPad();
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                tbQTxt.Text = frm.cardNo;
                btnQuery_Click(null, null);
            }
        }
    }
}

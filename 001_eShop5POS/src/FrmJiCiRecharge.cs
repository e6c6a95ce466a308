/*
 * Runs the count-based recharge screen of the POS. The cashier picks a customer, a service type
 * and a plan, saves a sheet to the server, and then approves it, which is when payment is taken.
 * Load fills the pay-way and service-type combos, and KeyDown maps function keys to the same
 * actions as the buttons. ResetUI, saveSheet, setData2Ui and approveSheet each set an enable
 * pattern for the draft, saved and approved states. The fields _server_no, _saleMan, _saleName,
 * _tbSendNum_Text and PayCardId carry choices from the pickers and the payment dialogs into the
 * checks, the save and the approval calls. Approval first checks the sheet, then takes payment,
 * saves, writes a pay-flow row, calls the server approval, and finally advances the flow number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using eShop5POS.Commen;
using EVMETOR.MODEL;
using eShop5POS.MODEL;
using System.Drawing.Printing;
using eShop5POS.WebServicePosInfo;
using eShop5POS.Common;

using Evmetor;
using t_rm_vip_info = EVMETOR.MODEL.t_rm_vip_info;
namespace eShop5POS
{
    /// <summary>
    /// A modal POS form on FrmBase. KeyPreview is set in InitializeComponent, so
    /// FrmJiCiRecharge_KeyDown sees function keys even while a text box has focus. The controls are
    /// declared at the end of the class and are built by InitializeComponent.
    /// </summary>
    public class FrmJiCiRecharge : FrmBase
    {
        bool isInit = false;
        /// <summary>
        /// These hold the bare salesman code and name from the last pick. tbSaleMan shows
        /// "[code]name" for the cashier, and the checks read that text, but saveSheet stores
        /// _saleMan. ResetUI clears both, and setData2Ui refills them from a loaded sheet.
        /// </summary>
        string _saleMan = "";
        string _saleName = "";
        FrmMask _frmMask;


        /// <summary>
        /// The plan number from selectPlan, newPlan or a loaded sheet. An empty value means no plan
        /// is chosen, and CheckSheet and saveSheet refuse such a sheet. SavPay also passes it to
        /// the stored-value card dialog.
        /// </summary>
        private string _server_no = "";
        /// <summary>
        /// The bonus count last accepted by the grant check. tbSendNum_Leave puts it back when the
        /// operator lacks the grant. F5 and F6 compare the box with it to decide whether the check
        /// must run before acting. Every code path that sets tbSendNum.Text also updates this
        /// value, so a value set by the program never counts as a change.
        /// </summary>
        private string _tbSendNum_Text = "0";

        /// <summary>
        /// The stored-value card that paid the last SAV approval, set by SavPay. approveSheet
        /// passes it through CommonMethod.GetCardNo into payFlow.pay_card and the server approval
        /// call.
        /// </summary>
        public string PayCardId { get => _payCardId; set => _payCardId = value; }

        private string _payCardId = "";

        /// <summary>
        /// Only builds the controls. Pay ways, service types and the empty draft are loaded by the
        /// Load handler.
        /// </summary>
        public FrmJiCiRecharge()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prepares the screen before it is first shown. It hides the approved tip, disables the
        /// edit, print and plan-name boxes, and enables the valid-date picker only if the option
        /// allows it. It then fills the pay-way combo from the payment table and the service-type
        /// combo from the server, sets the query start date, and finishes with ResetUI.
        /// </summary>
        private void FrmJiCiRecharge_Load(object sender, EventArgs e)
        {
            lblTips.Visible = false;
            btnEdit.Enabled = false;
            btnPrint.Enabled = false;
            tbServiceNo.Enabled = false;
            ModifyValidDateEnable();
            try
            {
                cbPayWay.Items.Clear();

                // Starts at -1, meaning no cash entry has been seen yet. i counts only the items
                // actually added, so a skipped acc_flag '1' row does not shift the positions.
                int index = -1;
                int i = 0;
                // Cash, bank card, Alipay, WeChat, YZF and stored-value card are listed, as are
                // any non-default user-defined pay ways other than WZF, sorted by pay_way
                // descending.
                string s = " pay_flag = '0' and (pay_way in('RMB','CRD','ZFB','WXF','YZF','SAV') OR (pay_memo<>'系统默认' and pay_way<>'WZF'))  order by pay_way desc ";
                string key = "RMB";
                // Reads the payment table through Bll with the filter string above. A null result
                // is treated as an empty list, so only the QR entry would be offered.
                List<eShop5POS.MODEL.t_bd_payment_info> cpayments = RetailGlobal.Bll.GetPaymentInfo(s);
                if (cpayments == null)
                    cpayments = new List<eShop5POS.MODEL.t_bd_payment_info>();
                foreach (eShop5POS.MODEL.t_bd_payment_info p in cpayments)
                {
                    // Pay ways with acc_flag '1' are left out of the list.
                    if (p.acc_flag != '1')
                    {
                        cbPayWay.Items.Add(new ListItem(p.pay_name, p.pay_way));
                        // index is the position of cash among the added items, so cash is selected
                        // by default. The first item is used when there is no cash entry.
                        if (p.pay_way.Equals(key))
                            index = i;
                        i++;
                    }
                }
                // The aggregated QR entry is always appended, because it is not a row in the
                // payment table.
                cbPayWay.Items.Add(new ListItem("扫码付", "SPAY"));

                // Each ListItem shows its Key (the pay name) and carries its Value (the pay way
                // code). The rest of the form reads the code by casting SelectedItem to ListItem.
                cbPayWay.DisplayMember = "Key";
                cbPayWay.ValueMember = "Value";
                cpayments.Clear();
                if (cbPayWay.Items.Count > 0)
                {
                    // SelectedIndex is assigned right after this, so the index worked out in the
                    // loop decides the final selection.
                    cbPayWay.SelectedValue = "RMB";
                    if (index == -1)
                        cbPayWay.SelectedIndex = 0;
                    else
                        cbPayWay.SelectedIndex = index;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            
            cbServerId.Items.Clear();
            // GetJiCiType returns the service types as rows with code_id and code_name. Each row
            // becomes an item whose text is the code followed by the name in brackets, and whose
            // value is the trimmed code. For example, code_id "01" and code_name "A" display as
            // "01[A]" with value "01".
            DataTable dtJiciType = RetailGlobal.ServerBll.GetJiCiType();
            DataRowCollection Rows = dtJiciType.Rows;
            foreach (DataRow dr in Rows)
            {
                cbServerId.Items.Add(new ListItem(dr["code_id"].ToString().Trim() + "[" + dr["code_name"].ToString() + "]", dr["code_id"].ToString().Trim()));
            }

            cbServerId.DisplayMember = "Key";
            cbServerId.ValueMember = "Value";
            if (cbServerId.Items.Count > 0)
            {
                // Selecting the first type raises SelectedValueChanged, which runs
                // cbServerId_SelectedValueChanged and clears the plan fields. There is no plan yet
                // at this point, so nothing is lost.
                cbServerId.SelectedIndex = 0;
            }

            // The query range starts one month back.
            start.Value = DateTime.Now.AddMonths(-1);
            // ResetUI runs last because it selects the first service type and the cash pay way,
            // and both combos must be filled by then.
            ResetUI();
        }

        /// <summary>
        /// Maps the function keys to the screen actions. F5, F6, F7, F9, F10, F11 and F8 act only
        /// while the matching button is enabled, so a key cannot do what the current sheet state
        /// has switched off. F1 first tests the server connection. F2, F3, F4 and F12 run their
        /// action directly.
        /// </summary>
        private void FrmJiCiRecharge_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                if (!RetailGlobal.ServerBll.TestConnection())
                    MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                else
                    CardNoInput();
            }
            else if (e.KeyCode == Keys.F2)
            {
                qVip();
            }
            else if (e.KeyCode == Keys.F4)
            {
                newPlan();
            }
            else if (e.KeyCode == Keys.F3)
            {
                selectPlan();
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (btnDel.Enabled)
                    delSheet();
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (btnSave.Enabled)
                {
                    // While tbSaleMan or any other control keeps focus, Leave has not fired yet.
                    // If the bonus box still has focus and its text differs from the last accepted
                    // value, the grant check is run here by hand. A refused change is rolled back
                    // before the sheet is saved.
                    if (tbSendNum.Focused && tbSendNum.Text != _tbSendNum_Text)
                        tbSendNum_Leave(tbSendNum, EventArgs.Empty);
                    saveSheet();
                }
            }
            else if (e.KeyCode == Keys.F10)
            {
                if (btnEdit.Enabled)
                    editSheet();
            }
            else if (e.KeyCode == Keys.F12)
            {
                btnKeyBoard_Click(null, null);
            }
            else if (e.KeyCode == Keys.F11)
            {
                if (btnConsume.Enabled)
                    btnConsume_Click(null, null);
            }
            else if (e.KeyCode == Keys.F8)
            {
                // F8 (new sheet) works only while btnEdit is enabled, which is only after a sheet
                // is approved.
                if (btnEdit.Enabled)
                    ResetUI();
            }
            else if (e.KeyCode == Keys.F5)
            {
                if (btnApprove.Enabled)
                {
                    // This applies the same bonus grant check as F6, so approval also never uses
                    // an unchecked bonus count.
                    if (tbSendNum.Focused && tbSendNum.Text != _tbSendNum_Text)
                        tbSendNum_Leave(tbSendNum, EventArgs.Empty);
                    approveSheet();
                }
            }
            else if (e.KeyCode == Keys.F9)
            {
                if (btnPrint.Enabled)
                {
                    #region 打印

                    // Collects the receipt values from the on-screen fields, just as
                    // btnPrint_Click does. Print then masks the phone and customer number
                    // according to the options.
                    string sheetNo = tbSheetNo1.Text;
                    string custNo = tbCustNo1.Text;
                    string custName = tbCustName1.Text;
                    string server_name = tbServiceNo.Text;
                    string telNo = tbTel1.Text;
                    // An amount that cannot be parsed prints as 0. A valid date that cannot be
                    // parsed prints as today.
                    decimal realAmt = SIString.TryDec(tbRealAmt.Text, new decimal(0));

                    string totNum = SIString.TryStr(tbTotNum.Text, "0");
                    DateTime validDate = SIString.TryDateTime(tbValidDate.Text, System.DateTime.Now);

                    string sendNum = SIString.TryStr(tbSendNum.Text, "0");
                    // The salesman name is the text after "]". With no "]", IndexOf returns -1 and
                    // the whole text is used.
                    string saleMan = tbSaleMan.Text.Trim().Substring(tbSaleMan.Text.Trim().IndexOf("]") + 1);
                    string saleName = SIString.TryStr(saleMan, "0");

                    Print(sheetNo, custNo, custName, server_name, telNo, realAmt, totNum, validDate, saleName, sendNum);
                    #endregion
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // btnQuit is also the form's CancelButton, so Escape and the quit button close the
                // form the same way.
                this.Close();
            }
        }
        #region 按钮操作
        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            ResetUI();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            saveSheet();
        }

        private void btnApprove_Click(object sender, EventArgs e)
        {
            approveSheet();
        }

        /// <summary>
        /// Prints the sheet shown on the form. The button is enabled only after approval, either by
        /// approveSheet or by loading an approved sheet in setData2Ui.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            string sheetNo = tbSheetNo1.Text;
            string custNo = tbCustNo1.Text;
            string custName = tbCustName1.Text;
            string server_name = tbServiceNo.Text;
            string telNo = tbTel1.Text;
            decimal realAmt = SIString.TryDec(tbRealAmt.Text, new decimal(0));

            string totNum = SIString.TryStr(tbTotNum.Text, "0");
            DateTime validDate = SIString.TryDateTime(tbValidDate.Text, System.DateTime.Now);

            string sendNum = SIString.TryStr(tbSendNum.Text, "0");
            string saleMan = tbSaleMan.Text.Trim().Substring(tbSaleMan.Text.Trim().IndexOf("]") + 1);
            string saleName = SIString.TryStr(saleMan, "0");

            Print(sheetNo, custNo, custName, server_name, telNo, realAmt, totNum, validDate, saleName, sendNum);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            editSheet();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            delSheet();
        }

        /// <summary>
        /// Turns the form back into an empty draft. It clears the sheet and customer fields and
        /// sets the valid date to today, the bonus count to 0, the real amount to 0.00 and the pay
        /// way to cash. It then unlocks entry, with only New and Save available. Edit, Print,
        /// Delete, Approve and Consume stay off until a sheet is saved or loaded.
        /// </summary>
        private void ResetUI()
        {
            tbSheetNo1.Text = "";
            tbCustNo1.Text = "";
            tbTel1.Text = "";
            tbCustName1.Text = "";
            if (cbServerId.Items.Count > 0)
            {
                // If this changes the selection, SelectedValueChanged clears the plan fields. The
                // lines below clear them anyway, so the result is the same either way.
                cbServerId.SelectedItem = cbServerId.Items[0];
            }
            tbServiceNo.Text = "";
            tbSaleMan.Text = "";
            tbShouldAmt.Text = "";
            tbValidDate.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
            tbTotNum.Text = "";
            tbSendNum.Text = "0";
            // Resets the restore point, so the next grant check compares the box against 0 and not
            // against a value from an earlier sheet.
            _tbSendNum_Text = tbSendNum.Text;
            tbRealAmt.Text = "0.00";
            cbPayWay.SelectedValue = "RMB";
            tbMemo.Text = "";

            _saleMan = "";
            _saleName = "";

            // With NoJCEnter the number box is locked, and qVip always opens the member picker
            // instead of searching by typed text.
            if (RetailGlobal.NoJCEnter)
                tbCustNo1.Enabled = false;
            else
                tbCustNo1.Enabled = true;

            tbTel1.Enabled = true;
            tbCustName1.Enabled = true;
            btnQVip.Enabled = true;
            btnReadIC.Enabled = true;
            btnC.Enabled = true;
            btnNewPlan.Enabled = true;

            // The plan box is never editable here. A plan can only be set through selectPlan,
            // newPlan or a loaded sheet, and these also set _server_no.
            tbServiceNo.Enabled = false;
            cbServerId.Enabled = true;
            tbShouldAmt.Enabled = true;
            tbMemo.Enabled = true;
            cbPayWay.Enabled = true;
            tbSaleMan.Enabled = true;
            tbSaleMan.ReadOnly = false;
            btnSaleMan.Enabled = true;
            tbRealAmt.Enabled = true;
            lblTips.Visible = false;
            tbSendNum.Enabled = true;
            btnEdit.Enabled = false;
            btnPrint.Enabled = false;
            btnDel.Enabled = false;
            btnApprove.Enabled = false;
            btnNew.Enabled = true;
            btnSave.Enabled = true;
            btnConsume.Enabled = false;
        }
        #endregion

        #region sheet操作
        /// <summary>
        /// Reads a member card from the card reader and fills the customer fields. It returns false
        /// when the cashier cancels, no reader is configured, the read throws, or the card is not
        /// usable. An unknown card clears the number and name but still returns true.
        /// </summary>
        private bool CardNoInput()
        {
            //是否刷卡确认
            isInit = false;
            string tmpCardNo = "";
            if (MessageBox.Show(Language.GetString("#0440"), RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                return false;
            #region 验证会员卡
            if (RetailGlobal.CardReadWirter == null || RetailGlobal.CardReadWirter is eShop5POS.Device.Null)
            {
                MessageBox.Show(Language.GetString("#0441"), RetailGlobal.AppTitle);
                return false;
            }
            try
            {
                Application.DoEvents();
                // DoEvents handles pending window messages, such as closing the confirmation box,
                // before the reader call blocks.
                tmpCardNo = RetailGlobal.CardReadWirter.GetCardId();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return false;
            }

            //查询对象
            t_rm_vip_info vipInfo = eShop5POS.Commen.CommonMethod.GetVipAllInfoOther(tmpCardNo, 0, "", false);

            // The lookup passes the raw card id from the reader. A null result means the card is
            // not known as a member.
            if (vipInfo != null)
            {
                // A card is usable only with status '0' and use_num above 0. Status 1 to 4 give
                // the matching message. Status '0' with no uses left reports "超过使用次数".
                if (!vipInfo.card_status.Equals('0') || vipInfo.use_num <= 0)
                {
                    string str = "无效";
                    // Here card_status is a char, unlike qVip, which compares string values from a
                    // DataTable. Both use the same codes from '1' to '4'.
                    switch (vipInfo.card_status)
                    {
                        case '1': str = "无效"; break;
                        case '2': str = "挂失"; break;
                        case '3': str = "作废"; break;
                        case '4': str = "黑名单"; break;
                    }
                    if (vipInfo.card_status.Equals('0') && vipInfo.use_num <= 0)
                        str = "超过使用次数";
                    tbCustNo1.Text = "";
                    tbCustName1.Text = "";
                    MessageBox.Show(str, RetailGlobal.AppTitle);
                    return false;
                }

                // The phone number is filled only for a usable card. An unknown card clears the
                // number and name but leaves the phone box unchanged.
                tbCustNo1.Text = vipInfo.card_id;
                tbCustName1.Text = vipInfo.vip_name;
                tbTel1.Text = vipInfo.mobile;
            }
            else
            {
                tbCustNo1.Text = "";
                tbCustName1.Text = "";
            }

            #endregion

            return true;
        }

        /// <summary>
        /// Takes a WeChat payment for approveSheet. It writes a "preparing" row to the operation
        /// log, sends the charge keyed by the flow number without its first 8 characters, and
        /// writes a "completed" row after a matched success. The outer try covers the first log
        /// write, and the inner try covers everything from creating the gateway client onward.
        /// </summary>
        private bool PayWXF(decimal payAmt, string curFlowNo, PosSaleWay CurSaleWay, ref String other)
        {

            try
            {
                // Each operation log row gets its own number from Gfunc.GetFlowNo(false). These
                // numbers are separate from curFlowNo, which identifies the payment.
                string sheetNo = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = sheetNo, operType = "TOT", money = payAmt, strMemo = "微支付准备数据..", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0m, isGenFlowNo = false });

                try
                {
                    PayWx pay_wx = new PayWx();
                    // The gateway takes whole fen, so the absolute amount is rounded to 2 places
                    // and multiplied by 100. For example, 1800.00 becomes 180000. A negative
                    // amount is charged as positive.
                    long Valid_Amount = Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100);

                    // 调用支付
                    // The first 8 characters of curFlowNo are dropped, so curFlowNo must be at
                    // least 8 characters long or Substring throws. That exception is caught below
                    // and reported as a payment error.
                    Evmetor.Payments.Core.TradePayResponse response = pay_wx.Pay(false, 0, curFlowNo.Substring(8), (int)Valid_Amount, "条码支付-" + RetailGlobal.BranchName, new List<Evmetor.Payments.Model.Good>(), "");

                    //交易完成
                    if (response.TradeStatus == Evmetor.Payments.Model.TradeStatus.Success)
                    {
                        string out_trade_no = response.OutTradeNo;
                        // A success response is accepted only if its merchant order number
                        // contains the trimmed flow number. Otherwise the payment may belong to
                        // another sale, so the sheet is not approved.
                        if (!out_trade_no.Contains(curFlowNo.Substring(8)))
                        {
                            string err2 = string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", out_trade_no, curFlowNo);
                            MessageBox.Show(err2);
                            Gfunc.WriteErrorLog(err2);
                            return false;
                        }

                        // The amount is made positive again before it is written to the operation
                        // log, to match what was actually charged.
                        payAmt = Math.Abs(payAmt);
                        string sheetNo2 = Gfunc.GetFlowNo(false);
                        RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = sheetNo2, operType = "TOT", money = payAmt, strMemo = "微支付已完成..", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0m, isGenFlowNo = false });
                        // The merchant order number goes back through other. approveSheet passes
                        // it to the server approval call as the trade reference.
                        other = out_trade_no;
                        return true;
                    }
                    else
                    {
                        MessageBox.Show("微支付付款失败或被取消！", RetailGlobal.AppTitle);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    string err = "微支付付款时异常:" + ex.Message;
                    Gfunc.WriteErrorLog(err);
                    MessageBox.Show(err, RetailGlobal.AppTitle);
                    return false;
                }
            }
            catch (Exception ex)
            {
                string sheetNo = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = sheetNo, operType = "TOT", money = payAmt, strMemo = "支付异常,微支付失败..", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0m, isGenFlowNo = false });
                MessageBox.Show("支付异常：" + ex.Message, RetailGlobal.AppTitle);
                return false;
            }
        }

        /// <summary>
        /// Charges through Alipay. Any version other than "1.0" calls the gateway directly. Version
        /// "1.0" opens the FrmPayZfb dialog instead. On success, other receives the Alipay trade
        /// number in the first path and the dialog's memo in the second.
        /// </summary>
        private bool PayZFB(decimal payAmt, string sheetNo, ref String other)
        {
            // Version "1.0" uses the dialog below. Any other value, including an empty one, uses
            // the direct gateway call.
            if (RetailGlobal.Alipay_version != "1.0")
            {
                // When alipay_UseAuthoriza is "0", the app id and both keys are required. In any
                // other mode only the app id is checked.
                if (RetailGlobal.Bll.GetSysParm("alipay_UseAuthoriza") == "0")
                {
                    if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid) ||
                        string.IsNullOrEmpty(RetailGlobal.Alipay_public_key) ||
                        string.IsNullOrEmpty(RetailGlobal.Alipay_private_key))
                    {
                        MessageBox.Show("支付宝2.0相关参数未设置，请到总部系统—“系统管理”—“系统设置”页面中设置！", RetailGlobal.AppTitle);
                        return false;
                    }
                }
                else if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid))
                {
                    MessageBox.Show("支付宝2.0相关参数未设置，请到总部系统—“系统管理”—“系统设置”页面中设置！", RetailGlobal.AppTitle);
                    return false;
                }

                // The invoiceable amount is always sent as 0, and the buyer-paid amount equals the
                // charge. All three amounts go to the gateway in fen, for example 25.50 becomes
                // 2550.
                decimal receiptAmount = 0m; //可开票金额
                decimal buyerPayAmount = payAmt; //买家付款金额

                try
                {
                    PayAli pay_ali = new PayAli();
                    // The flow number passed in as sheetNo is the merchant order number sent to
                    // the gateway. The amounts are absolute values rounded to 2 places, in fen.
                    var tradePayResponse = pay_ali.Pay(false, sheetNo, Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100), Convert.ToInt32(Math.Round(Math.Abs(receiptAmount), 2) * 100), Convert.ToInt32(Math.Round(Math.Abs(buyerPayAmount), 2) * 100), "条码支付-" + RetailGlobal.BranchName, new List<Evmetor.Payments.Model.Good>(), "");

                    if (tradePayResponse.TradeStatus == Evmetor.Payments.Model.TradeStatus.Success)
                    {
                        string out_trade_no = tradePayResponse.OutTradeNo;
                        // The Alipay merchant order number must contain the flow number, or the
                        // payment is not treated as this sheet's.
                        if (!out_trade_no.Contains(sheetNo))
                        {
                            string err = string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", out_trade_no, sheetNo);
                            MessageBox.Show(err, RetailGlobal.AppTitle);
                            Gfunc.WriteErrorLog(err);
                            return false;
                        }
                        // TradeNo is the gateway's own trade number, which is different from the
                        // OutTradeNo checked above. This is the value returned to approveSheet.
                        string alipay_trade_no = tradePayResponse.TradeNo;
                        other = alipay_trade_no;
                    }
                    else
                    {
                        MessageBox.Show("支付宝付款失败或被取消!", RetailGlobal.AppTitle);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    string stmp = "支付宝支付异常：" + ex.Message;
                    Gfunc.WriteErrorLog(stmp);
                    MessageBox.Show(stmp, RetailGlobal.AppTitle);
                    return false;
                }
            }
            else
            {
                // The dialog is opened in PayAmt mode for the given amount and flow number.
                // IsCancel tells whether the cashier completed the payment.
                FrmPayZfb zfb = new FrmPayZfb(ZfbPayState.PayAmt, payAmt, sheetNo, "");
                zfb.ShowDialog();
                if (!zfb.IsCancel)
                {
                    // In the "1.0" path payAmt is a value parameter. Changing it here has no
                    // effect on the caller, which keeps using the amount it passed in.
                    payAmt = zfb.ReturnMoney;
                    other = zfb.ReturnMemo;
                }
                else
                {
                    // The cancellation message is filled in with the display name of the selected
                    // pay way.
                    MessageBox.Show(string.Format(Language.GetString("#0077"),
                       (cbPayWay.SelectedItem as ListItem).Key.Trim()), RetailGlobal.AppTitle);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Opens the stored-value card payment dialog for the member. On OK, it records the paying
        /// card in PayCardId and overwrites the real-amount box with the amount the dialog actually
        /// took, formatted to 2 decimals.
        /// </summary>
        private bool SavPay(decimal payAmt, string vipNo)
        {
            // The dialog gets the amount, the member number and the plan number held in
            // _server_no. It is set TopMost so that it stays above this form while the card is
            // handled.
            FrmPaySavCard pay2 = new FrmPaySavCard(SavPayState.PayAmt, payAmt, vipNo, null, payAmt, 0, true, true, "J", _server_no, null, null, false);
            pay2.TopMost = true;
            if (pay2.ShowDialog() == DialogResult.OK)
            {
                PayCardId = pay2.SavCardId;
                // saveSheet and the pay-flow row in approveSheet both read tbRealAmt after this
                // point. So the amount the card actually paid is the one stored on the sheet and
                // the flow.
                tbRealAmt.Text = pay2.RealMoney2.ToString("f2");
                return true;
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Enter runs the same salesman search as the select button. On success the box shows
        /// "[code]name", the only form that CheckSheet and saveSheet accept as a chosen salesman.
        /// </summary>
        private void tbSaleMan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                bool res = GetSaler();
                if (res && !string.IsNullOrEmpty(_saleMan))
                {
                    tbSaleMan.Text = "[" + _saleMan + "]" + _saleName;
                }
            }
        }

        // 查询并设置营业员名称
        private bool GetSaler()
        {
            // Text that contains a bracket, which is the "[code]name" form from a previous pick,
            // is queried with an empty name. That lists all salesmen so the cashier can pick
            // again.
            string name = tbSaleMan.Text;

            string nVipSalerName = string.Empty;
            if (string.IsNullOrEmpty(name) || name.Contains("[") || name.Contains("]"))
                nVipSalerName = "";
            else
                nVipSalerName = name.Replace("[", "").Replace("]", "");
            // Searches the salesmen of this branch by name. An empty name is used to list every
            // salesman the query returns.
            DataTable dtSaleMan = RetailGlobal.Bll.getSaleManList(RetailGlobal.BranchNo, nVipSalerName);
            // With several matches a picker is shown, with exactly one match it is taken directly,
            // and with none the box is cleared for new input.
            if (dtSaleMan != null && dtSaleMan.Rows.Count > 1)
            {
                FrmSalerList frmlist = new FrmSalerList(dtSaleMan);
                DialogResult res = frmlist.ShowDialog();
                if (res == DialogResult.OK)
                {
                    _saleMan = frmlist.SaleMan;
                    _saleName = frmlist.SaleName;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (dtSaleMan.Rows.Count == 1)
            {
                // Column 0 holds the salesman code and column 1 the name, the same order the
                // picker returns in SaleMan and SaleName.
                _saleMan = dtSaleMan.Rows[0][0].ToString();
                _saleName = dtSaleMan.Rows[0][1].ToString();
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
        /// Builds the recharge receipt as a title line followed by 12 labelled lines, 13 entries in
        /// all. It then sends them either to the PC-balance printer or to the POS printer. All
        /// values come from the caller except the charge time, the operator and the masking
        /// options.
        /// </summary>
        private void Print(string sheetNo, string custNo, string custName, string server_name, string telNo, decimal realAmt, string totNum, DateTime validDate, string saleMan, string sendNum = "0")
        {
            // The mobile number is masked only when the option is on and the number has exactly 11
            // characters. The first 3 are kept, "****" is inserted, and the last 4 are kept. For
            // example, 13812345678 becomes 138****5678.
            if (!string.IsNullOrEmpty(telNo) && RetailGlobal.IsVipMobileProtect && telNo.Length == 11)
            {
                string vipTel = telNo;
                telNo = vipTel.Substring(0, (vipTel.Length - 4) / 2);
                telNo += "****";
                // telNo is already 7 long here (3 digits plus "****"), so Substring(7) takes the
                // last 4 digits of the original number.
                telNo += vipTel.Substring(telNo.Length);
            }
            // With IsVipNoInvisible the whole customer number is replaced by a fixed run of
            // asterisks, whatever its length.
            if (RetailGlobal.IsVipNoInvisible)
            {
                custNo = "*********";
            }
            System.Collections.Generic.List<String> list = new System.Collections.Generic.List<string>();
            list.Add("计次充值");
            string cs0 = "充值单号:   " + sheetNo;
            string cs1 = "客 户 号:   " + custNo;
            string cs2 = "客户名称:   " + custName;
            string cs3 = "项目名称:   " + server_name;
            string cs4 = "联系电话:   " + telNo;
            // The amount uses the POS amount format string from RetailGlobal, so the number of
            // decimals matches the sale receipts.
            string cs5 = "实收金额:   " + realAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            string cs6 = "充值次数:   " + totNum;
            string cs7 = "赠送次数:   " + sendNum;
            string cs8 = "有效日期:   " + validDate.ToString("yyyy-MM-dd");
            // The charge time comes from the label, which is set on save or when a sheet is
            // loaded.
            string cs9 = "充值时间:   " + lblCZTime.Text;
            string cs10 = "操 作 员:   " + RetailGlobal.CashierName;
            string cs11 = "营 业 员:   " + saleMan;
            list.Add(cs0);
            list.Add(cs1);
            list.Add(cs2);
            list.Add(cs3);
            list.Add(cs4);
            list.Add(cs5);
            list.Add(cs6);
            list.Add(cs7);
            list.Add(cs8);
            list.Add(cs9);
            list.Add(cs10);
            list.Add(cs11);

            // A PC-balance device prints the receipt itself when a printer name is set. Otherwise
            // the POS printer is opened, printed to, and closed.
            BalanceBase bl = BalanceFatory.GetBll(BalanceFatory.Balance);
            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bl != null && bl._isPCBalance)
            {
                // A PC-balance device that takes this path is cast to IPCPrinterCashDrawerBase,
                // and VipPrint receives the same line list as the POS printer path.
                IPCPrinterCashDrawerBase ip = (IPCPrinterCashDrawerBase)bl;
                ip.VipPrint(list);
            }
            else
            {
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                // Any buffered print lines are cleared first. Then a header without a title is
                // added, followed by the body lines, and everything is sent. The printer is closed
                // at the end of the same call.
                Gfunc.ListWinPrtStrClear();

                Gfunc.PrintHeader(string.Empty, false);
                Gfunc.PrintAtOnce(list);
                Gfunc.SendToPrint(true);

                RetailGlobal.PosPrinter.ClosePrinter();
            }
        }

        /// <summary>
        /// Searches this branch's recharge sheets by sheet number, phone, customer text, approval
        /// state and date range. It adds a unit-price column, shows the list, and loads the chosen
        /// sheet into the form.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            string sheetNo = tbSheetNo.Text;
            DateTime d1 = DateTime.Parse(start.Text);
            DateTime d2 = DateTime.Parse(end.Text);
            string cust_name_tel = tbCust.Text;
            string mobile = tbTel.Text;
            // The radio buttons map to 1 for approved and 0 for not approved. Not approved is
            // checked by default in InitializeComponent.
            int isApvFlag = radioApproved.Checked ? 1 : 0;
            string branchNo = RetailGlobal.BranchNo;
            DataTable dt = RetailGlobal.ServerBll.GetJiCiSheetListByBranchNo(branchNo, sheetNo, mobile, cust_name_tel, isApvFlag, d1, d2);

            if (dt == null || dt.Rows.Count == 0)
            {
                MessageBox.Show("没有查询到任何充值记录！", RetailGlobal.AppTitle);
                return;
            }
            // oneprice is added only when the server result does not already have it, so a second
            // query on the same table shape does not fail on a duplicate column.
            if (!dt.Columns.Contains("oneprice"))
            {
                // The column is added as a string column, so the values are formatted text.
                dt.Columns.Add("oneprice");
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (SIString.TryStr(dt.Rows[i]["tot_num_zh"]) != "不限次数")
                {
                    if (SIString.TryDec(dt.Rows[i]["tot_num"]) == 0m)
                    {
                        dt.Rows[i]["oneprice"] = "0.0000";
                    }
                    else
                    {
                        // The unit price is the real money divided by the total count, rounded to
                        // 4 places away from zero. For example, 100 / 3 gives 33.3333. Zero-count
                        // and unlimited sheets show 0.0000, which avoids division by zero.
                        dt.Rows[i]["oneprice"] =
                            SIString.TryStr(Math.Round(SIString.TryDec(dt.Rows[i]["real_money"]) / SIString.TryDec(dt.Rows[i]["tot_num"]), 4, MidpointRounding.AwayFromZero), "0.0000");

                    }
                }
                else
                {
                    dt.Rows[i]["oneprice"] = "0.0000";
                }
            }
            // The list dialog returns the picked sheet through Stored only on OK. In every other
            // case the form is left as it was.
            eShop5POS.WebServicePosInfo.t_rm_vip_stored stored = null;
            FrmJiCiSheetList frm = new FrmJiCiSheetList(dt);
            DialogResult dialogResutle = frm.ShowDialog();
            if (dialogResutle == DialogResult.OK)
                stored = frm.Stored;

            if (stored != null)
            {
                setData2Ui(stored);
            }
        }

        /// <summary>
        /// Fills the editing area from a server sheet and sets the enable state from approve_flag.
        /// Besides the visible fields, it restores _server_no, _saleMan, _saleName and the bonus
        /// restore point, so saving again keeps the same plan and salesman.
        /// </summary>
        private void setData2Ui(eShop5POS.WebServicePosInfo.t_rm_vip_stored stored)
        {
            // oper_date is read with .Value, so the sheet must carry an operation date. The same
            // text is printed later as the charge time.
            lblCZTime.Text = stored.oper_date.Value.ToString("yyyy-MM-dd HH:mm:ss");
            tbSheetNo1.Text = stored.sheet_no;
            tbCustNo1.Text = stored.cust_no;
            tbTel1.Text = stored.tel_no;
            tbCustName1.Text = stored.cust_name.Trim();
            tbValidDate.Value = stored.valid_date ?? System.DateTime.Now;
            tbSendNum.Text = stored.send_num != null ? stored.send_num.ToString() : "0";
            _tbSendNum_Text = tbSendNum.Text;

            if (!string.IsNullOrEmpty(stored.pay_way.Trim()))
            {
                String payWay = stored.pay_way.Trim();
                if (!String.IsNullOrEmpty(payWay))
                {
                    // All aggregated QR channel codes map back to the single "SPAY" combo entry,
                    // because the combo lists only one QR item.
                    payWay = "SPA/SWX/SZF/SUP".Contains(stored.pay_way) ? "SPAY" : stored.pay_way;


                    ComboBox.ObjectCollection items = cbPayWay.Items;
                    // There is no break, so the last matching item would win. Pay way values in
                    // the combo are distinct, so at most one item matches.
                    foreach (ListItem obj in items)
                    {
                        if (obj.Value == payWay)
                        {
                            cbPayWay.SelectedItem = obj;
                        }
                    }
                }
            }
            if (cbServerId.Items.Count > 0)
            {
                ComboBox.ObjectCollection items = cbServerId.Items;
                foreach (ListItem obj in items)
                {
                    if (obj.Value == stored.server_type_code)
                    {
                        cbServerId.SelectedItem = obj;
                        break;
                    }
                }
            }
            // The should-pay amount is formatted with the POS amount format, and a null tot_money
            // shows as 0 in that format.
            tbShouldAmt.Text = SIString.TryDec(stored.tot_money, new decimal(0)).ToString(RetailGlobal.PosSaleAmtPoint);
            // Any stored_flag other than "0" is a time-based unlimited plan, and the count box
            // shows "不限" instead of a number.
            if (stored.stored_flag != "0")
                tbTotNum.Text = "不限";
            else
            {
                // The server total includes the bonus counts, so they are taken off for display.
                // For example, tot_num 12 with send_num 2 shows 10, which keeps a save-reload
                // round trip from growing the count.
                decimal tot_num = (decimal)stored.tot_num;

                decimal send_num = 0;
                if (stored.send_num != null)
                {
                    send_num = (decimal)stored.send_num;
                    tot_num -= send_num;
                }

                tbTotNum.Text = tot_num.ToString();
            }
            tbRealAmt.Text = SIString.TryDec(stored.real_money, new decimal(0)).ToString(RetailGlobal.PosSaleAmtPoint);
            tbMemo.Text = stored.memo;
            tbServiceNo.Text = stored.server_name;
            // Keeping the plan number means a reloaded unapproved sheet can be saved again without
            // picking its plan once more.
            _server_no = stored.server_no;
            if (!string.IsNullOrEmpty(stored.sale_man))
            {
                tbSaleMan.Text = "[" + stored.sale_man + "]" + stored.sale_name;
            }
            _saleMan = stored.sale_man;
            _saleName = stored.sale_name;

            // Approved sheets ("1") are read-only except for edit, print and consume. Any other
            // flag reopens the sheet for save, delete and approve.
            if (stored.approve_flag == "1")
            {
                lblTips.Visible = true;
                btnDel.Enabled = false;
                btnSave.Enabled = false;
                btnApprove.Enabled = false;
                btnEdit.Enabled = true;
                btnPrint.Enabled = true;
                btnNew.Enabled = true;
                btnConsume.Enabled = true;

                tbCustNo1.Enabled = false;
                tbTel1.Enabled = false;
                tbCustName1.Enabled = false;
                cbServerId.Enabled = false;
                tbServiceNo.Enabled = false;
                tbSaleMan.Enabled = false;
                tbSaleMan.ReadOnly = true;
                btnSaleMan.Enabled = false;
                tbShouldAmt.Enabled = false;
                tbValidDate.Enabled = false;
                tbRealAmt.Enabled = false;
                cbPayWay.Enabled = false;
                tbMemo.Enabled = false;
                tbSendNum.Enabled = false;

                btnQVip.Enabled = false;
                btnReadIC.Enabled = false;
                btnC.Enabled = false;
                btnNewPlan.Enabled = false;
                btnC.Enabled = false;
            }
            else
            {
                lblTips.Visible = false;
                btnDel.Enabled = true;
                btnSave.Enabled = true;
                btnApprove.Enabled = true;
                btnNew.Enabled = true;
                btnEdit.Enabled = false;
                btnPrint.Enabled = false;

                tbCustNo1.Enabled = true;
                tbTel1.Enabled = true;
                tbCustName1.Enabled = true;
                cbServerId.Enabled = true;
                tbServiceNo.Enabled = false;
                tbSaleMan.Enabled = true;
                tbSaleMan.ReadOnly = false;
                tbShouldAmt.Enabled = false;
                tbRealAmt.Enabled = true;
                cbPayWay.Enabled = true;
                tbMemo.Enabled = true;
                // Bonus counts can be entered only for counted plans. For unlimited plans the box
                // is disabled and reset to 0.
                if (!tbTotNum.Text.Contains("不限"))
                {
                    tbSendNum.Enabled = true;
                }
                else
                {
                    tbSendNum.Enabled = false;
                    tbSendNum.Text = "0";
                }
                // The restore value for the bonus-grant check is refreshed so that the loaded
                // value is not treated as an unauthorised change.
                _tbSendNum_Text = tbSendNum.Text;
                btnConsume.Enabled = false;
                btnC.Enabled = true;
                btnQVip.Enabled = true;
                btnReadIC.Enabled = true;
                btnNewPlan.Enabled = true;
            }
        }

        private void btnC_Click(object sender, EventArgs e)
        {
            selectPlan();
        }

        /// <summary>
        /// Deletes the current sheet on the server after a connection test. An empty sheet number
        /// is refused.
        /// </summary>
        private void delSheet()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show("无法连接到服务器，暂时不能使用该功能", RetailGlobal.AppTitle);
                return;
            }
            string sheetNo = tbSheetNo1.Text;
            if (string.IsNullOrEmpty(sheetNo))
            {
                MessageBox.Show("没有需要删除的单！", RetailGlobal.AppTitle);
                return;
            }
            // The delete goes straight to the server with no extra prompt, and the form is then
            // reset to an empty draft.
            RetailGlobal.ServerBll.DelJiCiSheet(sheetNo);
            MessageBox.Show("删除成功！", RetailGlobal.AppTitle);
            ResetUI();
        }

        /// <summary>
        /// Runs the same checks as saveSheet without saving, so approval can reject bad input
        /// before charging.
        /// </summary>
        private bool CheckSheet()
        {
            // Reads the same boxes as saveSheet but builds a stored object only to hold values for
            // comparison. Nothing is sent to the server, so it can safely be repeated before
            // payment.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show("无法连接到服务器，暂时不能使用该功能", RetailGlobal.AppTitle);
                return false;
            }
            if (tbCustNo1.Text.Trim() == "")
            {
                MessageBox.Show("请输入客户编码！", RetailGlobal.AppTitle);
                return false;
            }

            eShop5POS.WebServicePosInfo.t_rm_vip_stored stored = new eShop5POS.WebServicePosInfo.t_rm_vip_stored();

            stored.cust_name = tbCustName1.Text.Trim();
            stored.tel_no = tbTel1.Text.Trim();
            if (stored.cust_name == "")
            {
                MessageBox.Show("请输入客户名称！", RetailGlobal.AppTitle);
                return false;
            }
            if (stored.tel_no == "")
            {
                MessageBox.Show("请输入联系电话！", RetailGlobal.AppTitle);
                return false;
            }
            ListItem cbSelectedItem = cbServerId.SelectedItem as ListItem;
            if (cbSelectedItem != null)
            {
                stored.server_type_code = cbSelectedItem.Value;
            }
            stored.server_no = _server_no;
            // The check uses the text shown in tbSaleMan, which in the "[code]name" form always
            // contains "]".
            stored.sale_man = tbSaleMan.Text;
            if (stored.server_no == "")
            {
                MessageBox.Show("请选择服务项目！", RetailGlobal.AppTitle);
                return false;
            }
            // A salesman counts as chosen only when the text holds "]", which is the "[code]name"
            // form set by the pickers. A typed-in name alone is rejected.
            if (string.IsNullOrEmpty(stored.sale_man) || !tbSaleMan.Text.Trim().Contains("]"))
            {
                MessageBox.Show("请选择营业员！", RetailGlobal.AppTitle);
                return false;
            }
            decimal tot_money = 0m;
            decimal.TryParse(tbShouldAmt.Text, out tot_money);
            stored.tot_money = tot_money;
            DateTime valid_date = System.DateTime.Now;
            DateTime.TryParse(tbValidDate.Text, out valid_date);
            stored.valid_date = valid_date;
            // The valid date is compared with today at midnight, so a sheet that expires today
            // passes.
            if (stored.valid_date < new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day))
            {
                MessageBox.Show("有效日期不能小于当前日期！", RetailGlobal.AppTitle);
                return false;
            }
            int tot_num = 0;
            int.TryParse(tbTotNum.Text, out tot_num);
            // For an unlimited plan the text "不限" does not parse, and tot_num stays 0. That is why
            // the "at least 1" rule applies only to counted plans.
            if (tbTotNum.Text != "不限" && tot_num < 1)
            {
                MessageBox.Show("请输入有效的充值次数", RetailGlobal.AppTitle);
                return false;
            }
            stored.tot_num = tot_num;

            decimal real_money = new decimal(0);
            bool bRetVal = false;
            bRetVal = decimal.TryParse(this.tbRealAmt.Text, out real_money);
            if (!bRetVal)
            {
                MessageBox.Show("请输入有效的实收金额！", RetailGlobal.AppTitle);
                return false;
            }

            stored.real_money = real_money;

            // A real amount different from the should-pay amount needs confirmation, in either
            // direction.
            if (stored.tot_money != stored.real_money)
            {
                DialogResult res = MessageBox.Show("实收金额不等于应收金额,是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.OKCancel);
                if (res == DialogResult.Cancel)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// isRemind false skips the question about real and should-pay amounts differing, because
        /// approveSheet has already asked it in CheckSheet. isSaveTitle false switches the failure
        /// text to the approval wording and drops the success box. The method returns nothing.
        /// Callers detect success from tbSheetNo1 being filled for a new sheet.
        /// </summary>
        private void saveSheet(bool isRemind = true, bool isSaveTitle = true)
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show("无法连接到服务器，暂时不能使用该功能", RetailGlobal.AppTitle);
                return;
            }

            // The current cashier is recorded as the operator on every save, including a re-save
            // of an existing sheet.
            string operId = RetailGlobal.CashierNo;
            eShop5POS.WebServicePosInfo.t_rm_vip_stored stored = new eShop5POS.WebServicePosInfo.t_rm_vip_stored();

            string sheetNo = tbSheetNo1.Text;
            stored.cust_no = tbCustNo1.Text.Trim();
            if (stored.cust_no == "")
            {
                MessageBox.Show("请输入客户编码！", RetailGlobal.AppTitle);
                return;
            }
            stored.cust_name = tbCustName1.Text.Trim();
            stored.tel_no = tbTel1.Text.Trim();
            if (stored.cust_name == "")
            {
                MessageBox.Show("请输入客户名称！", RetailGlobal.AppTitle);
                return;
            }
            if (stored.tel_no == "")
            {
                MessageBox.Show("请输入联系电话！", RetailGlobal.AppTitle);
                return;
            }
            ListItem cbSelectedItem = cbServerId.SelectedItem as ListItem;
            if (cbSelectedItem != null)
            {
                stored.server_type_code = cbSelectedItem.Value;
            }
            stored.server_no = _server_no;
            stored.sale_man = tbSaleMan.Text;
            if (stored.server_no == "")
            {
                MessageBox.Show("请选择服务项目！", RetailGlobal.AppTitle);
                return;
            }
            if (string.IsNullOrEmpty(stored.sale_man) || !tbSaleMan.Text.Trim().Contains("]"))
            {
                MessageBox.Show("请选择营业员！", RetailGlobal.AppTitle);
                return;
            }
            decimal tot_money = 0m;
            decimal.TryParse(tbShouldAmt.Text, out tot_money);
            stored.tot_money = tot_money;
            DateTime valid_date = System.DateTime.Now;
            DateTime.TryParse(tbValidDate.Text, out valid_date);
            stored.valid_date = valid_date;
            // The valid date is compared with today at midnight, so today itself is allowed.
            if (stored.valid_date < new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day))
            {
                MessageBox.Show("有效日期不能小于当前日期！", RetailGlobal.AppTitle);
                return;
            }

            int send_num = 0;
            int.TryParse(tbSendNum.Text, out send_num);
            // Because the KeyPress handler accepts only digits and backspace, a negative value can
            // only come from pasted text. Non-numeric text parses to 0.
            if (tbSendNum.Text != "" && send_num < 0)
            {
                MessageBox.Show("赠送次数至少为0", RetailGlobal.AppTitle);
                return;
            }
            // send_num is stored before it is forced to 0 below. So an unlimited plan can still
            // carry the box's value in this field, while its total ignores the bonus.
            stored.send_num = send_num;

            int tot_num = 0;
            int.TryParse(tbTotNum.Text, out tot_num);
            if (tbTotNum.Text != "不限" && tot_num < 1)
            {
                MessageBox.Show("请输入有效的充值次数", RetailGlobal.AppTitle);
                return;
            }
            // Unlimited plans ("不限") never carry bonus counts, so send_num is forced to 0 whatever
            // the box holds.
            if (tbTotNum.Text.Contains("不限"))
            {
                send_num = 0;
            }
            // The stored total includes the bonus. For example, 10 paid plus 2 bonus is saved as
            // tot_num 12. setData2Ui subtracts send_num again when the sheet is reloaded, so the
            // box shows 10.
            if (send_num > 0)
                stored.tot_num = tot_num + send_num;
            else
                stored.tot_num = tot_num;

            decimal real_money = new decimal(0);

            bool bRetVal = false;
            bRetVal = decimal.TryParse(this.tbRealAmt.Text, out real_money);
            if (!bRetVal)
            {
                MessageBox.Show("请输入有效的实收金额！", RetailGlobal.AppTitle);
                return;
            }

            stored.real_money = real_money;

            if (stored.tot_money != stored.real_money)
            {
                if (isRemind)
                {
                    DialogResult res = MessageBox.Show("实收金额不等于应收金额,是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.OKCancel);
                    if (res == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }
            // At save time the combo value is stored as it is, so a QR payment is saved as "SPAY".
            // approveSheet later records the real channel code in the pay-flow row.
            cbSelectedItem = cbPayWay.SelectedItem as ListItem;
            if (cbSelectedItem != null)
            {
                stored.pay_way = cbSelectedItem.Value;
            }
            stored.memo = tbMemo.Text;
            stored.branch_no = RetailGlobal.BranchNo;
            // The discount is the should-pay amount minus the real amount. For example, 1800.00 −
            // 1500.00 gives fav_money 300.00. The result is negative when the customer pays more.
            stored.fav_money = stored.tot_money - stored.real_money;
            // The remaining count and money start equal to the full purchase, including bonus
            // counts.
            stored.ret_num = (decimal)stored.tot_num;
            stored.ret_money = stored.real_money;
            // Saving always leaves the sheet unapproved. Approval is a separate server call made
            // by approveSheet after payment.
            stored.approve_flag = "0";
            stored.oper_id = operId;
            stored.oper_date = System.DateTime.Now;
            // The label text is what Print shows as the charge time, so it is refreshed on each
            // save.
            lblCZTime.Text = stored.oper_date.Value.ToString("yyyy-MM-dd HH:mm:ss");
            stored.confirm_man = "";
            stored.approve_date = null;

            // card_id is set only when the customer number matches a member card. A walk-in
            // customer number is saved with an empty card_id.
            DataTable dtVip = RetailGlobal.ServerBll.GetSingleAllVipCard(stored.cust_no, 0, RetailGlobal.VipdctType);
            if (dtVip != null && dtVip.Rows.Count > 0)
            {
                stored.card_id = stored.cust_no;
            }
            else
            {
                stored.card_id = "";
            }
            // The saved salesman is the bare code picked earlier, not the "[code]name" text used
            // for the checks above.
            stored.sale_man = _saleMan;

            // An empty sheet number means a new sheet, and the server returns its number, with an
            // empty value meaning failure. Otherwise the existing sheet is updated in place.
            if (string.IsNullOrEmpty(sheetNo))
            {
                string rt = RetailGlobal.ServerBll.AddJiCiSheet(stored);

                if (string.IsNullOrEmpty(rt))
                {
                    MessageBox.Show(isSaveTitle ? "保存失败！" : "审核失败！", RetailGlobal.AppTitle);
                    return;
                }
                tbSheetNo1.Text = rt;
            }
            else
            {
                stored.sheet_no = sheetNo;
                // An existing sheet keeps its number and is overwritten with the current field
                // values, including a new operation date and approve_flag "0".
                RetailGlobal.ServerBll.UpJiCiSheet(stored);
            }
            if (isSaveTitle)
                MessageBox.Show("保存成功！", RetailGlobal.AppTitle);
            // After a save the sheet can be deleted, saved again or approved. Edit and Print stay
            // off until approval.
            btnEdit.Enabled = false;
            btnPrint.Enabled = false;
            btnNew.Enabled = true;
            btnSave.Enabled = true;
            btnDel.Enabled = true;
            btnApprove.Enabled = true;
        }

        /// <summary>
        /// Changes an approved sheet through FrmJiCiEdit, which starts from the current valid date
        /// and customer name. The new name comes back in the dialog's cust_no property. After the
        /// server update, the form shows the new values.
        /// </summary>
        private void editSheet()
        {
            string validdate = tbValidDate.Value.ToString("yyyy-MM-dd");
            string cust_name = tbCustName1.Text.Trim();

            // Only the valid date and the customer name of an approved sheet can be changed. An
            // empty value from the dialog cancels the update.
            FrmJiCiEdit frm = new FrmJiCiEdit(validdate, cust_name);
            DialogResult rt = frm.ShowDialog();
            if (rt == DialogResult.OK)
            {
                string new_valid_date = frm.valid_date;
                string new_cust_name = frm.cust_no;
                if (new_cust_name.Trim() == "" || new_valid_date.Trim() == "")
                {
                    return;
                }

                string sheetNo = tbSheetNo1.Text.Trim();
                RetailGlobal.ServerBll.UpJiCiApprovedSheet(sheetNo, new_valid_date, new_cust_name);
                // The returned date string is parsed again for the picker. If parsing fails, the
                // picker shows now.
                tbValidDate.Value = SIString.TryDateTime(new_valid_date) ?? System.DateTime.Now;
                tbCustName1.Text = new_cust_name;
                MessageBox.Show("修改成功！", RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// Approval order matters: the sheet is checked, payment is taken, the sheet is saved, a
        /// pay-flow row is written, the server approval is called, and then the flow number is
        /// advanced. Taking payment before saving means a failed or cancelled payment leaves
        /// nothing saved.
        /// </summary>
        private void approveSheet()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show("无法连接到服务器，暂时不能使用该功能", RetailGlobal.AppTitle);
                return;
            }

            // This flow number is captured before any payment. orgFlowNO keeps it for the server
            // approval call, while payFlow.flow_no below asks Gfunc again after the sheet is
            // saved.
            string curFlowNo = Gfunc.GetFlowNo();
            // orgFlowNO keeps the number the gateways were charged under. It is passed to the
            // server approval and written to the error log if the save fails after payment.
            var orgFlowNO = curFlowNo;
            if (string.IsNullOrEmpty(curFlowNo))
            {
                MessageBox.Show("没有需要审核的单！", RetailGlobal.AppTitle);
                return;
            }

            // CheckSheet repeats the save-time validation so that bad input is rejected before any
            // money is taken. saveSheet later runs with isRemind false, so the amount-mismatch
            // question is asked only once.
            if (!CheckSheet())
                return;

            // A real amount that cannot be parsed counts as 0, so the rule below then requires
            // cash.
            decimal payAmt = SIString.TryDec(tbRealAmt.Text.Trim(), 0);

            // A zero-amount approval is allowed only with cash ("RMB"). This keeps the card and QR
            // gateways from being called for 0 fen.
            if (payAmt == 0 && (cbPayWay.SelectedItem as ListItem).Value.Trim().ToUpper() != "RMB")
            {
                MessageBox.Show("金额为0时，付款方式必须为人民币现金");
                return;
            }

            // A member password is asked only when the option is on, the customer number resolves
            // to a member card, and that card has a non-empty password. Cancelling the dialog
            // aborts the approval before any payment.
            if (RetailGlobal.IsVipJCPwd && CheckIsVip())
            {
                string curVipNo = tbCustNo1.Text.Trim();
                // The password check uses the first card row returned. If no row comes back,
                // approval goes on without asking for a password.
                DataTable master = RetailGlobal.ServerBll.GetSingleAllVipCard(curVipNo, 0, RetailGlobal.VipdctType);

                if (master != null && master.Rows.Count > 0)
                {
                    string card_pass = master.Rows[0]["card_pass"].ToString();
                    if (!string.IsNullOrEmpty(card_pass))
                    {
                        FrmInputPwd frm1 = new FrmInputPwd(card_pass);
                        DialogResult res = frm1.ShowDialog();
                        if (res == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                }
            }

            string s_flowNoType = "";
            string s_storeFlowNo = "";
            string s_payFlowNo = "";
            string cOther = string.Empty;

            // It starts as true, so cash and any pay way without a gateway branch below go
            // straight on to saving.
            bool res_pay = true;

            if ((cbPayWay.SelectedItem as ListItem).Value.Trim().ToUpper() == "ZFB")
            {
                // Alipay 2.0 needs an app id, and version 1.0 needs the WCF service address. Each
                // is checked here before PayZFB is called.
                if (RetailGlobal.Alipay_version != "1.0" && string.IsNullOrEmpty(RetailGlobal.Alipay_appid))
                {
                    MessageBox.Show("支付宝2.0相关参数未设置，请到总部系统—“系统管理”—“系统设置”页面中设置！");
                    return;
                }
                if (RetailGlobal.Alipay_version == "1.0" && string.IsNullOrEmpty(RetailGlobal.WCFIP))
                {
                    MessageBox.Show("服务地址未设置，暂不能应用支付宝付款！");
                    return;
                }

                // The flow number is passed to PayZFB as its sheet number, so Alipay receives it
                // as the merchant order number.
                res_pay = PayZFB(payAmt, curFlowNo, ref cOther);

            }
            else if ((cbPayWay.SelectedItem as ListItem).Value.Trim().ToUpper() == "WXF")
            {
                //对接微支付
                if (string.IsNullOrEmpty(RetailGlobal.WSubMchID))
                {
                    MessageBox.Show("服务器微支付子商户号未设置，暂不能应用微支付付款！");
                    return;
                }

                // PayWXF sends the flow number without its first 8 characters to the gateway, and
                // it expects the returned order number to contain that shortened value.
                res_pay = PayWXF(payAmt, curFlowNo, PosSaleWay.Sale, ref cOther);

            }
            else if ((cbPayWay.SelectedItem as ListItem).Value.Trim() == "SPAY")
            {
                // 扫码付
                if (String.IsNullOrEmpty(RetailGlobal.SPay_shopno))
                {
                    MessageBox.Show("汇通支付商户号未设置,请到后台设置！");
                    return;
                }

                // Aggregated QR pay returns the payment flow number in s_payFlowNo and the channel
                // in s_flowNoType: "SZF" Alipay, "SWX" WeChat, "SUP" UnionPay QuickPass. If SPay
                // returns false the approval stops with nothing saved.
                if (!SPayBLL.SPay(null, "", 0, curFlowNo, "", DateTime.Now, payAmt, PosSaleWay.Sale, ref s_payFlowNo, ref s_flowNoType, ""))
                {
                    return;
                }

                cOther = s_payFlowNo;

                // s_storeFlowNo receives a readable channel label. Any type other than the three
                // codes leaves it empty.
                s_storeFlowNo = s_flowNoType == "SZF" ? "扫码付_支付宝" :
                    s_flowNoType == "SWX" ? "扫码付_微信" : "";
                s_storeFlowNo = s_flowNoType == "SUP" ? "扫码付_云闪付" : s_storeFlowNo;
            }
            // This check is a separate if rather than part of the chain above. It cannot
            // double-charge, because a selected value matches only one branch.
            if ((cbPayWay.SelectedItem as ListItem).Value.Trim().ToUpper() == "SAV")
            {
                res_pay = SavPay(payAmt, tbCustNo1.Text.Trim());
            }

            if (!res_pay)
            {
                return;
            }

            // isSaveTitle false makes a failed insert report "审核失败" and skips the "保存成功" box.
            // Success is judged by the sheet number box being filled, because saveSheet returns
            // nothing.
            saveSheet(false, false);

            // If the sheet number is still empty, the sheet was never stored, even though payment
            // may already have been taken above.
            if (string.IsNullOrEmpty(tbSheetNo1.Text.Trim()))
            {
                string payErr = string.Format("计次充值已付款但单据未保存，付款方式[{0}]，金额[{1}]，业务流水号[{2}]，交易号[{3}]", (cbPayWay.SelectedItem as ListItem).Value, payAmt, orgFlowNO, cOther);
                Gfunc.WriteErrorLog(payErr);
                MessageBox.Show("审核失败！" + payErr, RetailGlobal.AppTitle);
                return;
            }

            eShop5POS.MODEL.t_rm_payflow payFlow = new eShop5POS.MODEL.t_rm_payflow();
            // Each pay-flow row gets a random number from Gfunc and a flow number read again after
            // the save.
            payFlow.rdm_no = Gfunc.GetRandNo();
            payFlow.flow_no = Gfunc.GetFlowNo();
            // The card fields are filled only when the customer number is a member card. Otherwise
            // the flow is recorded as a non-member sale.
            payFlow.card_no = CheckIsVip() ? tbCustNo1.Text.Trim() : "";
            payFlow.card_id = CheckIsVip() ? tbCustNo1.Text.Trim() : "";
            // PayCardId is set only by a successful stored-value payment. For other pay ways it
            // keeps its last value, which starts as an empty string.
            payFlow.pay_card = eShop5POS.Commen.CommonMethod.GetCardNo(PayCardId);
            decimal sale_money = new decimal(0);
            // The pay-flow row records both amounts: sale_amount from the should-pay box and
            // pay_amount from the real-amount box. After a stored-value payment, the real amount
            // is the value SavPay wrote back.
            decimal.TryParse(tbShouldAmt.Text, out sale_money);
            payFlow.sale_amount = sale_money;
            decimal pay_amount = new decimal(0);
            decimal.TryParse(tbRealAmt.Text, out pay_amount);
            payFlow.pay_amount = pay_amount;
            payFlow.branch_no = RetailGlobal.BranchNo;
            payFlow.oper_id = RetailGlobal.CashierNo;
            payFlow.voucher_no = tbSheetNo1.Text.Trim();
            ListItem cbSelectedItem = cbPayWay.SelectedItem as ListItem;
            if (cbSelectedItem != null)
            {
                payFlow.pay_way = cbSelectedItem.Value;
                // The QR entry "SPAY" is saved under its real channel code, so reports can tell
                // Alipay, WeChat and UnionPay QR payments apart.
                if (payFlow.pay_way == "SPAY")
                {
                    payFlow.pay_way = s_flowNoType;
                }
            }
            payFlow.sell_way = 'A';
            // The pay-flow row is written through the local Bll, while the sheet itself lives on
            // the server through ServerBll.
            RetailGlobal.Bll.SaveJiCiSheet(payFlow);
            string sheetNo = tbSheetNo1.Text.Trim();
            // Sheets paid through the aggregated QR channels are approved with the channel code
            // passed along. All other pay ways use the plain approval call.
            if ("SWX/SZF/SUP".Contains(payFlow.pay_way))
                RetailGlobal.ServerBll.ApproveJiCiSheetWithPay(sheetNo, RetailGlobal.CashierNo, orgFlowNO, payFlow.pay_card, s_payFlowNo, cOther, payFlow.pay_way);
            else
                RetailGlobal.ServerBll.ApproveJiCiSheet(sheetNo, RetailGlobal.CashierNo, orgFlowNO, payFlow.pay_card, s_payFlowNo, cOther);

            MessageBox.Show("审核成功！", RetailGlobal.AppTitle);

            // The flow number is advanced only after a successful approval, so the next approval
            // gets a fresh number for the gateways.
            Gfunc.SetFlowNo();

            // After approval the sheet is locked: only edit (valid date and name), print, consume
            // and new stay enabled. This state matches the approved branch in setData2Ui.
            lblTips.Visible = true;
            tbCustNo1.Enabled = false;
            btnQVip.Enabled = false;
            btnReadIC.Enabled = false;
            btnC.Enabled = false;
            btnNewPlan.Enabled = false;
            tbTel1.Enabled = false;
            tbCustName1.Enabled = false;
            cbServerId.Enabled = false;
            tbSaleMan.Enabled = false;
            tbSaleMan.ReadOnly = true;
            btnSaleMan.Enabled = false;
            tbValidDate.Enabled = false;
            tbRealAmt.Enabled = false;
            tbMemo.Enabled = false;
            cbPayWay.Enabled = false;
            tbServiceNo.Enabled = false;
            tbSendNum.Enabled = false;
            btnEdit.Enabled = true;
            btnPrint.Enabled = true;
            btnNew.Enabled = true;

            btnDel.Enabled = false;
            btnSave.Enabled = false;
            btnApprove.Enabled = false;

            btnConsume.Enabled = true;
        }

        /// <summary>
        /// Normalises the typed number with CommonMethod.GetCardNo and asks the server for matching
        /// cards. Any row counts as a member. Each call queries the server again. On an exception
        /// it shows the error and answers false, so the sheet is handled as a non-member one.
        /// </summary>
        private bool CheckIsVip()
        {
            try
            {
                string curVipNo = tbCustNo1.Text.Trim();
                curVipNo = eShop5POS.Commen.CommonMethod.GetCardNo(curVipNo);

                DataTable master = RetailGlobal.ServerBll.GetListVipCard(curVipNo, 0, RetailGlobal.VipdctType, false, false);
                if (master != null && master.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("服务器断开连接！原因详见如下信息：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Changing the service type clears the chosen plan and amounts, so a plan from the
        /// previous type cannot be saved under the new one.
        /// </summary>
        private void cbServerId_SelectedValueChanged(object sender, EventArgs e)
        {
            tbServiceNo.Text = "";
            tbShouldAmt.Text = "";
            tbTotNum.Text = "";
            // The real amount is reset to 0 in the POS amount format. The plan number in
            // _server_no is left unchanged; it is replaced when a new plan is picked.
            tbRealAmt.Text = SIString.TryDec(0).ToString(RetailGlobal.PosSaleAmtPoint);
        }

        #region 计次方案
        /// <summary>
        /// Lists the plans for the selected service type in this branch and copies the chosen plan
        /// into the form. It fills the count (or "不限"), the valid date, the plan name, both amounts
        /// and _server_no, and it enables the bonus box only for counted plans.
        /// </summary>
        private void selectPlan()
        {
            ListItem cbSelectedItem = cbServerId.SelectedItem as ListItem;
            if (cbSelectedItem == null || cbSelectedItem.Value == "")
            {
                MessageBox.Show("请选择服务类型！", RetailGlobal.AppTitle);
                return;
            }
            // A null plan table ends the method silently, with no message and no change to the
            // form.
            DataTable dt = RetailGlobal.ServerBll.GetJiCiPlanList(cbSelectedItem.Value, RetailGlobal.BranchNo);
            if (dt == null)
                return;
            FrmJiCiPlanList frm = new FrmJiCiPlanList(dt);
            DialogResult dialogResutle = frm.ShowDialog();
            if (dialogResutle == DialogResult.OK)
            {
                eShop5POS.MODEL.t_rm_vip_storedinfo serverInfo = frm.StoredInfo;

                tbShouldAmt.Text = SIString.TryDec(serverInfo.consum_amt, new decimal(0)).ToString(RetailGlobal.PosSaleAmtPoint);

                if (serverInfo.stored_flag == "0")
                {
                    // The count is copied as text. saveSheet and CheckSheet parse it later, and
                    // anything that is not a whole number of at least 1 is rejected.
                    tbTotNum.Text = serverInfo.consum_count;
                    // A negative or unparsable valid_days leaves the valid date as it was. 0 gives
                    // today.
                    int valid_days = SIString.TryInt(serverInfo.valid_days, 0);
                    if (valid_days >= 0)
                        tbValidDate.Value = System.DateTime.Now.AddDays(valid_days);
                    tbSendNum.Enabled = true;
                }
                else
                {
                    tbTotNum.Text = "不限";
                    int valid_month = 0;
                    // Unlimited plan flags map to months: "1" is 1, "2" is 3, "3" is 12, "4" is 6.
                    // Any other flag gives 0 months, so the sheet expires today.
                    if (serverInfo.stored_flag == "1")
                        valid_month = 1;
                    else if (serverInfo.stored_flag == "2")
                        valid_month = 3;
                    else if (serverInfo.stored_flag == "3")
                        valid_month = 12;
                    else if (serverInfo.stored_flag == "4")
                        valid_month = 6;
                    tbValidDate.Value = System.DateTime.Now.AddMonths(valid_month);
                    // Charges through WeChat pay for the amount in the real-amount box. On success
                    // it writes the gateway's merchant order number into other. It returns false
                    // on a failed or cancelled payment, on an exception, or when the returned
                    // order number does not carry this flow number.
                    tbSendNum.Enabled = false;
                    tbSendNum.Text = "0";
                }
                // The bonus restore point follows the box after each plan change, so the grant
                // check compares against the value this method left.
                _tbSendNum_Text = tbSendNum.Text;
                _server_no = serverInfo.server_no;
                // The real amount starts equal to the plan price, and the cashier may change it
                // afterwards.
                tbRealAmt.Text = SIString.TryDec(serverInfo.consum_amt, new decimal(0)).ToString(RetailGlobal.PosSaleAmtPoint);
                tbServiceNo.Text = serverInfo.server_name;
            }
        }

        private void btnNewPlan_Click(object sender, EventArgs e)
        {
            newPlan();
        }

        /// <summary>
        /// Adding a plan requires the plan-add grant. FrmJiCiPlanAdd then creates the plan for the
        /// selected service type, and on OK the new plan is copied into the form. Unlike
        /// selectPlan, this fills the plan box with the plan number and not its name.
        /// </summary>
        private void newPlan()
        {
            #region 方案权限判断
            ListItem cbSelectedItem = cbServerId.SelectedItem as ListItem;
            if (cbSelectedItem == null)
            {
                MessageBox.Show("请选择服务类型！", RetailGlobal.AppTitle);
                return;
            }

            string oper = RetailGlobal.CashierNo;
            string msg = string.Empty;
            // Adding a plan needs the GJiCiPlanAdd grant. PosCheckGrant may switch oper to an
            // authorising operator.
            bool res = Gfunc.PosCheckGrant(ref oper, PosGrant.GJiCiPlanAdd, ref msg);
            if (!res)
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }

            #endregion

            // The dialog gets the branch and the selected service type, as both the code (Value)
            // and the display text (Key).
            FrmJiCiPlanAdd frm = new FrmJiCiPlanAdd(RetailGlobal.BranchNo, RetailGlobal.BranchName, cbSelectedItem.Value, cbSelectedItem.Key);
            DialogResult dialogResutle = frm.ShowDialog();
            if (dialogResutle == DialogResult.OK)
            {
                eShop5POS.WebServicePosInfo.t_rm_vip_storedinfo serverInfo = frm.StoreInfo;
                tbServiceNo.Text = serverInfo.server_no;
                _server_no = serverInfo.server_no;
                // A null plan price or count is shown as "0.00".
                tbShouldAmt.Text = serverInfo.consum_amt == null ? "0.00" : serverInfo.consum_amt.Value.ToString();
                tbRealAmt.Text = tbShouldAmt.Text;

                tbSendNum.Text = "0";
                _tbSendNum_Text = tbSendNum.Text;

                // The valid-date rules match selectPlan. For counted plans, a non-negative
                // valid_days counts from today. For unlimited plans, the same flag-to-month
                // mapping is used, and any other flag gives today.
                if (serverInfo.stored_flag == "0")
                {
                    tbTotNum.Text = serverInfo.consum_count == null ? "0.00" : serverInfo.consum_count.Value.ToString();
                    int valid_days = SIString.TryInt(serverInfo.valid_days, 0);
                    if (valid_days >= 0)
                        tbValidDate.Value = System.DateTime.Now.AddDays(valid_days);
                    tbSendNum.Enabled = true;
                }
                else
                {
                    tbTotNum.Text = "不限";
                    int valid_month = 0;
                    if (serverInfo.stored_flag == "1")
                        valid_month = 1;
                    else if (serverInfo.stored_flag == "2")
                        valid_month = 3;
                    else if (serverInfo.stored_flag == "3")
                        valid_month = 12;
                    else if (serverInfo.stored_flag == "4")
                        valid_month = 6;
                    tbValidDate.Value = System.DateTime.Now.AddMonths(valid_month);
                    // The bonus box was already set to "0" above, so an unlimited plan always
                    // saves with a bonus of 0.
                    tbSendNum.Enabled = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Same as F1. The card reader is used only after the server connection test passes.
        /// </summary>
        private void btnReadIC_Click(object sender, EventArgs e)
        {
            if (!RetailGlobal.ServerBll.TestConnection())
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
            else
                CardNoInput();
        }

        #region 会员信息
        /// <summary>
        /// Finds the member for the typed card number and fills number, name, phone and,
        /// optionally, the member's salesman. With NoJCEnter the number box is ignored and a full
        /// member picker is shown instead.
        /// </summary>
        private bool qVip()
        {
            // The typed number is first normalised with CommonMethod.GetCardNo, the same as in
            // CheckIsVip, so both look up the same card.
            try
            {
                string curVipNo = tbCustNo1.Text.Trim();
                curVipNo = eShop5POS.Commen.CommonMethod.GetCardNo(curVipNo);

                if (!RetailGlobal.NoJCEnter)
                {
                    if (curVipNo.Trim() == "")
                    {
                        MessageBox.Show(Language.GetString("#0362"), RetailGlobal.AppTitle);
                        tbCustNo1.Text = "";
                        return false;
                    }
                }
                else
                {
                    // With NoJCEnter any typed number is ignored, and the lookups below start from
                    // an empty number.
                    curVipNo = "";
                }

                // With IsVipJZFirst an exact card lookup is tried first. If it finds the card, it
                // either rejects it by status or fills the fields and returns. If it finds
                // nothing, the list search below is used.
                if (RetailGlobal.IsVipJZFirst)
                {
                    DataTable dtAllVipType = RetailGlobal.ServerBll.GetSingleAllVipCard(curVipNo, 0, RetailGlobal.VipdctType);
                    if (dtAllVipType != null && dtAllVipType.Rows.Count > 0)
                    {
                        string card_status = dtAllVipType.Rows[0]["card_status"].ToString();
                        // use_num is read as text and converted to decimal, so the row must hold a
                        // numeric value.
                        decimal use_num = Convert.ToDecimal(dtAllVipType.Rows[0]["use_num"].ToString());
                        // The same status rules as card reading apply: status "0" with use_num
                        // above 0 is required.
                        if (!card_status.Equals("0") || use_num <= 0)
                        {
                            String str = "无效";
                            switch (card_status)
                            {
                                case "1": str = "无效"; break;
                                case "2": str = "挂失"; break;
                                case "3": str = "作废"; break;
                                case "4": str = "黑名单"; break;
                            }

                            if (card_status.Equals("0") && use_num <= 0)
                                str = "超过使用次数";

                            str = string.Format("当前会员卡处于{0}状态，不能使用!", str);
                            MessageBox.Show(str, RetailGlobal.AppTitle);
                            tbCustNo1.Text = "";
                            return false;
                        }

                        string card_id = dtAllVipType.Rows[0]["card_id"].ToString();
                        string vip_name = dtAllVipType.Rows[0]["vip_name"].ToString();
                        string mobile = dtAllVipType.Rows[0]["mobile"].ToString();
                        tbCustNo1.Text = card_id;
                        tbCustName1.Text = vip_name;
                        tbTel1.Text = mobile;

                        //自动带出营业员
                        if (RetailGlobal.AutoVipSaleJC)
                        {
                            // sale_id is the member's own salesman code. It is looked up among
                            // this branch's salesmen to fill the salesman box automatically.
                            string curVipSaleMan = dtAllVipType.Rows[0]["sale_id"].ToString();
                            var dtSaleMan = RetailGlobal.Bll.getSaleManList(RetailGlobal.BranchNo, curVipSaleMan);
                            // If the member's own salesman is not found, for example because the
                            // salesman is disabled, all salesmen are offered, but only when the
                            // member has a salesman code at all.
                            if (dtSaleMan == null || dtSaleMan.Rows.Count < 1)
                            {
                                if (!string.IsNullOrEmpty(curVipSaleMan))
                                    dtSaleMan = RetailGlobal.Bll.getSaleManList(RetailGlobal.BranchNo, "");
                            }

                            if (dtSaleMan != null && dtSaleMan.Rows.Count > 1)
                            {
                                FrmSalerList frmlist = new FrmSalerList(dtSaleMan);
                                DialogResult res = frmlist.ShowDialog();
                                if (res == DialogResult.OK)
                                {
                                    _saleMan = frmlist.SaleMan;
                                    _saleName = frmlist.SaleName;
                                    tbSaleMan.Text = "[" + _saleMan + "]" + _saleName;
                                }
                            }
                            else if (dtSaleMan.Rows.Count == 1)
                            {
                                _saleMan = dtSaleMan.Rows[0][0].ToString();
                                _saleName = dtSaleMan.Rows[0][1].ToString();
                                tbSaleMan.Text = "[" + _saleMan + "]" + _saleName;
                            }
                        }

                        return true;
                    }
                }

                // Without NoJCEnter, the table holds the list search results. With NoJCEnter it
                // stays empty, and FrmVipSelect is opened with that empty table.
                DataTable dtv = new DataTable();
                if (!RetailGlobal.NoJCEnter)
                {
                    dtv = RetailGlobal.ServerBll.GetListVipCard(curVipNo, 0, RetailGlobal.VipdctType, false, false);
                }

                if (RetailGlobal.NoJCEnter)
                {
                    FrmVipSelect frmv = new FrmVipSelect(dtv, false);
                    DialogResult rv = frmv.ShowDialog();
                    if (rv == DialogResult.OK)
                    {
                        string card_no = frmv.CardNo;

                        dtv = RetailGlobal.ServerBll.GetSingleAllVipCard(card_no, 0, RetailGlobal.VipdctType);
                        // The picked card number is inserted into a DataTable filter expression as
                        // a quoted literal. The first matching row supplies the name, phone and
                        // salesman.
                        DataRow[] dvv = dtv.Select("card_id='" + card_no + "'");

                        string vip_name = dvv[0]["vip_name"].ToString();
                        string mobile = dvv[0]["mobile"].ToString();
                        tbCustNo1.Text = card_no;
                        tbCustName1.Text = vip_name;
                        tbTel1.Text = mobile;

                        //自动带出营业员
                        if (RetailGlobal.AutoVipSaleJC)
                        {
                            string curVipSaleMan = dvv[0]["sale_id"].ToString();
                            var dtSaleMan = RetailGlobal.Bll.getSaleManList(RetailGlobal.BranchNo, curVipSaleMan);
                            if (dtSaleMan == null || dtSaleMan.Rows.Count < 1)
                            {
                                if (!string.IsNullOrEmpty(curVipSaleMan))
                                    dtSaleMan = RetailGlobal.Bll.getSaleManList(RetailGlobal.BranchNo, "");
                            }

                            if (dtSaleMan != null && dtSaleMan.Rows.Count > 1)
                            {
                                FrmSalerList frmlist = new FrmSalerList(dtSaleMan);
                                DialogResult res = frmlist.ShowDialog();
                                if (res == DialogResult.OK)
                                {
                                    _saleMan = frmlist.SaleMan;
                                    _saleName = frmlist.SaleName;
                                    tbSaleMan.Text = "[" + _saleMan + "]" + _saleName;
                                }
                            }
                            else if (dtSaleMan.Rows.Count == 1)
                            {
                                _saleMan = dtSaleMan.Rows[0][0].ToString();
                                _saleName = dtSaleMan.Rows[0][1].ToString();
                                tbSaleMan.Text = "[" + _saleMan + "]" + _saleName;
                            }
                        }

                        return true;
                    }
                    else
                    {
                        tbCustNo1.Text = "";
                        tbCustName1.Text = "";
                        tbTel1.Text = "";
                        return false;
                    }
                }

                if (dtv != null && dtv.Rows.Count > 0)
                {
                    // A single match is taken directly, and several matches open the member
                    // picker.
                    if (dtv.Rows.Count == 1)
                    {
                        string card_no = dtv.Rows[0]["card_id"].ToString();
                        string vip_name = dtv.Rows[0]["vip_name"].ToString();
                        string mobile = dtv.Rows[0]["mobile"].ToString();
                        tbCustNo1.Text = card_no;
                        tbCustName1.Text = vip_name;
                        tbTel1.Text = mobile;
                        tbCustNo1.Text = card_no;

                        //自动带出营业员
                        if (RetailGlobal.AutoVipSaleJC)
                        {
                            string curVipSaleMan = dtv.Rows[0]["sale_id"].ToString();
                            var dtSaleMan = RetailGlobal.Bll.getSaleManList(RetailGlobal.BranchNo, curVipSaleMan);
                            if (dtSaleMan == null || dtSaleMan.Rows.Count < 1)
                            {
                                if (!string.IsNullOrEmpty(curVipSaleMan))
                                    dtSaleMan = RetailGlobal.Bll.getSaleManList(RetailGlobal.BranchNo, "");
                            }
                            if (dtSaleMan != null && dtSaleMan.Rows.Count > 1)
                            {
                                FrmSalerList frmlist = new FrmSalerList(dtSaleMan);
                                DialogResult res = frmlist.ShowDialog();
                                if (res == DialogResult.OK)
                                {
                                    _saleMan = frmlist.SaleMan;
                                    _saleName = frmlist.SaleName;
                                    tbSaleMan.Text = "[" + _saleMan + "]" + _saleName;
                                }
                            }
                            else if (dtSaleMan.Rows.Count == 1)
                            {
                                _saleMan = dtSaleMan.Rows[0][0].ToString();
                                _saleName = dtSaleMan.Rows[0][1].ToString();
                                tbSaleMan.Text = "[" + _saleMan + "]" + _saleName;
                            }
                        }

                        return true;
                    }

                    FrmVipSelect frm = new FrmVipSelect(dtv, false);
                    DialogResult rt = frm.ShowDialog();
                    if (rt == DialogResult.OK)
                    {
                        string card_no = frm.CardNo;

                        // The picked number is found again in the list search result with a
                        // DataTable filter, and the first matching row is used.
                        DataRow[] dtrs = dtv.Select("card_id='" + card_no + "'");

                        string vip_name = dtrs[0]["vip_name"].ToString();
                        string mobile = dtrs[0]["mobile"].ToString();
                        tbCustNo1.Text = card_no;
                        tbCustName1.Text = vip_name;
                        tbTel1.Text = mobile;

                        //自动带出营业员
                        if (RetailGlobal.AutoVipSaleJC)
                        {
                            string curVipSaleMan = dtrs[0]["sale_id"].ToString();
                            var dtSaleMan = RetailGlobal.Bll.getSaleManList(RetailGlobal.BranchNo, curVipSaleMan);
                            if (dtSaleMan == null || dtSaleMan.Rows.Count < 1)
                            {
                                if (!string.IsNullOrEmpty(curVipSaleMan))
                                    dtSaleMan = RetailGlobal.Bll.getSaleManList(RetailGlobal.BranchNo, "");
                            }
                            if (dtSaleMan != null && dtSaleMan.Rows.Count > 1)
                            {
                                FrmSalerList frmlist = new FrmSalerList(dtSaleMan);
                                DialogResult res = frmlist.ShowDialog();
                                if (res == DialogResult.OK)
                                {
                                    _saleMan = frmlist.SaleMan;
                                    _saleName = frmlist.SaleName;
                                    tbSaleMan.Text = "[" + _saleMan + "]" + _saleName;
                                }
                            }
                            else if (dtSaleMan.Rows.Count == 1)
                            {
                                _saleMan = dtSaleMan.Rows[0][0].ToString();
                                _saleName = dtSaleMan.Rows[0][1].ToString();
                                tbSaleMan.Text = "[" + _saleMan + "]" + _saleName;
                            }
                        }

                        return true;
                    }
                    else
                    {
                        tbCustNo1.Text = "";
                        tbCustName1.Text = "";
                        tbTel1.Text = "";
                        return false;
                    }
                }
                else
                {
                    // With no match, the message is shown and the number, name and phone are
                    // cleared, so no earlier customer stays on the sheet.
                    MessageBox.Show(Language.GetString("#0353"), RetailGlobal.AppTitle);
                    tbCustNo1.Text = "";
                    tbCustName1.Text = "";
                    tbTel1.Text = "";
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("服务器断开连接！原因详见如下信息：" + ex.Message, RetailGlobal.AppTitle);
                return false;
            }
        }

        private void btnQVip_Click(object sender, EventArgs e)
        {
            qVip();
        }
        #endregion

        private void btnSaleMan_Click(object sender, EventArgs e)
        {
            bool res = GetSaler();
            if (res && !string.IsNullOrEmpty(_saleMan))
            {
                tbSaleMan.Text = "[" + _saleMan + "]" + _saleName;
            }
        }

        /// <summary>
        /// Digits, backspace (char 8) and the decimal point are allowed. Pasted text is not
        /// filtered, so decimal.TryParse in CheckSheet and saveSheet is the check that applies to
        /// the saved amount.
        /// </summary>
        private void tbRealAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != Convert.ToChar(8) && e.KeyChar != '.')
                e.Handled = true;
        }

        /// <summary>
        /// 检查营业员折扣金额
        /// </summary>
        /// <param name="oldAmt">实收原价</param>
        /// <param name="newAmt">实收现价</param>
        /// <param name="msg">显示信息</param>
        /// <returns></returns>
        private bool checkSaleManDiscount(decimal? oldAmt, decimal? newAmt, ref String msg)
        {
            // Checks the real amount against the cashier's discount rate from
            // GetCashierDiscountRate. A rate of 1 forbids any reduction. Otherwise the minimum
            // allowed amount is (1 − rate) × should-pay. For example, with rate 0.2 and 100.00,
            // anything below 80.00 fails.
            Boolean res = true;
            decimal disqx = RetailGlobal.Bll.GetCashierDiscountRate(RetailGlobal.CashierNo);
            decimal? maxReduce;

            if (oldAmt < 0 && oldAmt != null)
            {
                msg = "应收金额无效！";
                return false;
            }

            // With a rate of 1, any real amount below the should-pay amount is refused.
            if (disqx == 1 && oldAmt > newAmt && oldAmt != null && newAmt != null)
            {
                msg = "此收银员的折扣额度不足！";
                return false;
            }

            decimal rates = 1 - disqx;
            maxReduce = rates * oldAmt;
            // Comparisons involving a null nullable decimal are false, so missing amounts pass
            // this check.
            if (newAmt < maxReduce && newAmt != null && maxReduce != null)
            {
                msg = "此收银员的折扣额度不足！";
                res = false;
            }
            return res;
        }

        /// <summary>
        /// 赠送次数输入框限制改成只输入数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbSendNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != Convert.ToChar(8))
                e.Handled = true;
        }

        /// <summary>
        /// Opens the consumption screen for this member and sheet. It is enabled only for approved
        /// sheets.
        /// </summary>
        private void btnConsume_Click(object sender, EventArgs e)
        {
            // The consumption screen receives the member number and the sheet number shown on the
            // form.
            FrmJiCiConsume frm = new FrmJiCiConsume(tbCustNo1.Text.Trim(), this.tbSheetNo1.Text.Trim());
            frm.ShowDialog();
        }

        private void tbSendNum_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 修改赠送次数时校验权限，无权限则恢复原值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbSendNum_Leave(object sender, EventArgs e)
        {
            //权限判断

            string oper = RetailGlobal.CashierNo;
            string msg = string.Empty;
            bool res = Gfunc.PosCheckGrant(ref oper, PosGrant.GJiCiGiv, ref msg);
            if (!res)
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                tbSendNum.Text = _tbSendNum_Text;
                return;
            }

            // The accepted value becomes the new restore point for the next check.
            _tbSendNum_Text = tbSendNum.Text;
        }

        /// <summary>
        /// The picker only ever gets enabled here, and only when Recharge_ModifyValideTime is set.
        /// It is never disabled by this method.
        /// </summary>
        private void ModifyValidDateEnable(string stored_flag = null)
        {
            //可修改
            if (RetailGlobal.Recharge_ModifyValideTime)
            {
                tbValidDate.Enabled = true;
            }
        }

        /// <summary>
        /// Closes the mask form, if one is set, together with this form.
        /// </summary>
        private void FrmJiCiRecharge_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frmMask != null)
                _frmMask.Close();
        }

        /// <summary>
        /// The on-screen keyboard result goes into whichever of the three query boxes has focus,
        /// and the query then runs with the current filters.
        /// </summary>
        private void btnKeyBoard_Click(object sender, EventArgs e)
        {
            FrmKeyBoard frm = new FrmKeyBoard();
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                if (tbSheetNo.Focused)
                {
                    tbSheetNo.Text = frm.cardNo;
                }
                else if (tbTel.Focused)
                {
                    tbTel.Text = frm.cardNo;
                }
                else if (tbCust.Focused)
                {
                    tbCust.Text = frm.cardNo;
                }
                btnQuery_Click(null, null);
            }
        }

        /// <summary>
        /// Runs once, when the form is first shown. If the primary screen's working area is
        /// narrower than the form, the fixed offsets below move and narrow the query row, the
        /// editing area and the bottom buttons to fit a 760-wide form.
        /// </summary>
        private void FrmJiCiRecharge_Shown(object sender, EventArgs e)
        {
            // On screens narrower than the form, it shrinks to 760 wide and the controls are
            // shifted left and narrowed to fit, then the form is re-centred.
            if (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width < this.Width)
            {
                this.Width = 760;
                panel2.Width = this.Width - 16;
                groupBox1.Width = this.Width - 44;
                groupBox2.Width = groupBox1.Width;

                //Control 组1
                tbSheetNo.Width -= 30;
                tbTel.Width = tbSheetNo.Width;
                label15.Left -= 50;
                lblCust.Left = label15.Left;
                start.Left -= 50;
                label16.Left -= 50;
                end.Left -= 50;

                tbCust.Left = start.Left;
                label1.Left -= 50;
                panel1.Left -= 50;
                panel1.Width -= 32;
                btnQuery.Left -= 50;
                btnQuery.Width -= 20;
                btnKeyBoard.Left -= 70;
                btnKeyBoard.Width -= 20;


                //Control 组2
                label7.Left -= 20;//服务类型
                label6.Left = label7.Left;
                label11.Left = label7.Left;
                label17.Left = label7.Left;
                label9.Left = label7.Left;
                lblCZTime.Left = label7.Left;
                label14.Left -= 20;

                cbServerId.Left -= 20;
                cbServerId.Width -= 80;

                tbServiceNo.Left = cbServerId.Left;
                tbServiceNo.Width -= 60;

                btnC.Left -= 80;
                btnC.Width -= 10;
                btnNewPlan.Left -= 90;
                btnNewPlan.Width -= 10;

                tbTotNum.Left = cbServerId.Left;
                tbTotNum.Width -= 30;

                label10.Left -= 70;
                tbShouldAmt.Left -= 70;
                tbShouldAmt.Width -= 30;

                tbSendNum.Left = cbServerId.Left;
                tbSendNum.Width -= 30;

                label12.Left -= 70;
                tbRealAmt.Left -= 70;
                tbRealAmt.Width -= 30;

                tbValidDate.Left = cbServerId.Left;
                tbValidDate.Width -= 30;
                tbValidDate.Font = new Font("宋体", 10);

                label13.Left -= 70;
                cbPayWay.Left -= 70;
                cbPayWay.Width -= 30;

                tbMemo.Left = cbServerId.Left;
                tbMemo.Width -= 80;

                //组3
                btnConsume.Left -= 22;
                btnPrint.Left -= 30;
                btnDel.Left -= 38;
                btnEdit.Left -= 46;
                btnNew.Left -= 54;
                btnSave.Left -= 62;
                btnApprove.Left -= 70;
                btnQuit.Left -= 78;
                this.CenterToScreen();
            }
        }

        #region 设计器生成的代码

        /// <summary>
        /// Owns the TextBoxEx and LabelTitle components that are created with it, so that Dispose
        /// can release them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the component container before the base form when called with disposing true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control, sets fonts and sizes, and hooks the event handlers,
        /// including Load, Shown, KeyDown and FormClosing. KeyPreview is true and CancelButton is
        /// btnQuit. The texts set here for the sheet number, amounts and count are overwritten by
        /// ResetUI during Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.end = new System.Windows.Forms.DateTimePicker();
            this.label16 = new System.Windows.Forms.Label();
            this.start = new System.Windows.Forms.DateTimePicker();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tbValidDate = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblSheetNo = new System.Windows.Forms.Label();
            this.radioApproved = new System.Windows.Forms.RadioButton();
            this.radioNotApproved = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCust = new System.Windows.Forms.Label();
            this.lblTel = new System.Windows.Forms.Label();
            this.lblSheetNo1 = new System.Windows.Forms.Label();
            this.btnSaleMan = new SmartButton();
            this.btnNewPlan = new SmartButton();
            this.btnC = new SmartButton();
            this.btnReadIC = new SmartButton();
            this.btnQVip = new SmartButton();
            this.btnConsume = new SmartButton_OK();
            this.lblTips = new System.Windows.Forms.Label();
            this.btnQuit = new SmartButton_Cancel();
            this.btnApprove = new SmartButton();
            this.btnSave = new SmartButton();
            this.btnDel = new SmartButton();
            this.btnNew = new SmartButton();
            this.btnPrint = new SmartButton();
            this.btnEdit = new SmartButton();
            this.tbMemo = new TextBoxEx(this.components);
            this.tbRealAmt = new TextBoxEx(this.components);
            this.tbTotNum = new TextBoxEx(this.components);
            this.tbShouldAmt = new TextBoxEx(this.components);
            this.tbSaleMan = new TextBoxEx(this.components);
            this.tbServiceNo = new TextBoxEx(this.components);
            this.tbTel1 = new TextBoxEx(this.components);
            this.tbCustName1 = new TextBoxEx(this.components);
            this.tbCustNo1 = new TextBoxEx(this.components);
            this.tbSheetNo1 = new TextBoxEx(this.components);
            this.btnQuery = new SmartButton();
            this.tbCust = new TextBoxEx(this.components);
            this.tbTel = new TextBoxEx(this.components);
            this.tbSheetNo = new TextBoxEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbServerId = new System.Windows.Forms.ComboBox();
            this.cbPayWay = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tbSendNum = new TextBoxEx(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblCZTime = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnKeyBoard = new SmartButton();
            this.labelTitle1 = new LabelTitle(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // end
            // 
            this.end.CustomFormat = "yyyy-MM-dd";
            this.end.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.end.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.end.Location = new System.Drawing.Point(442, 21);
            this.end.Name = "end";
            this.end.Size = new System.Drawing.Size(108, 26);
            this.end.TabIndex = 42;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(419, 26);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(17, 12);
            this.label16.TabIndex = 41;
            this.label16.Text = "至";
            // 
            // start
            // 
            this.start.CustomFormat = "yyyy-MM-dd";
            this.start.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.start.Location = new System.Drawing.Point(305, 19);
            this.start.Name = "start";
            this.start.Size = new System.Drawing.Size(108, 26);
            this.start.TabIndex = 40;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(258, 25);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(41, 12);
            this.label15.TabIndex = 39;
            this.label15.Text = "日期：";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(385, 215);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(41, 12);
            this.label14.TabIndex = 36;
            this.label14.Text = "备注：";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(582, 177);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 34;
            this.label13.Text = "支付方式：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(582, 132);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 32;
            this.label12.Text = "实收金额：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(361, 93);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 30;
            this.label11.Text = "充值次数：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(582, 94);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 28;
            this.label10.Text = "应收金额：";
            // 
            // tbValidDate
            // 
            this.tbValidDate.CustomFormat = "yyyy-MM-dd";
            this.tbValidDate.Enabled = false;
            this.tbValidDate.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbValidDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.tbValidDate.Location = new System.Drawing.Point(432, 170);
            this.tbValidDate.Name = "tbValidDate";
            this.tbValidDate.Size = new System.Drawing.Size(121, 26);
            this.tbValidDate.TabIndex = 27;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(361, 176);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 26;
            this.label9.Text = "有效日期：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(32, 216);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 24;
            this.label8.Text = "营业员：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(361, 59);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 22;
            this.label6.Text = "服务项目：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(361, 26);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 20;
            this.label7.Text = "服务类型：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(44, 177);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 18;
            this.label4.Text = "电话：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 138);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 16;
            this.label5.Text = "客户名称：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 14;
            this.label3.Text = "客户编号：";
            // 
            // lblSheetNo
            // 
            this.lblSheetNo.AutoSize = true;
            this.lblSheetNo.Location = new System.Drawing.Point(44, 27);
            this.lblSheetNo.Name = "lblSheetNo";
            this.lblSheetNo.Size = new System.Drawing.Size(41, 12);
            this.lblSheetNo.TabIndex = 12;
            this.lblSheetNo.Text = "单号：";
            // 
            // radioApproved
            // 
            this.radioApproved.AutoSize = true;
            this.radioApproved.Location = new System.Drawing.Point(67, 8);
            this.radioApproved.Name = "radioApproved";
            this.radioApproved.Size = new System.Drawing.Size(59, 16);
            this.radioApproved.TabIndex = 8;
            this.radioApproved.Text = "已审核";
            this.radioApproved.UseVisualStyleBackColor = true;
            // 
            // radioNotApproved
            // 
            this.radioNotApproved.AutoSize = true;
            this.radioNotApproved.Checked = true;
            this.radioNotApproved.Location = new System.Drawing.Point(4, 8);
            this.radioNotApproved.Name = "radioNotApproved";
            this.radioNotApproved.Size = new System.Drawing.Size(59, 16);
            this.radioNotApproved.TabIndex = 7;
            this.radioNotApproved.TabStop = true;
            this.radioNotApproved.Text = "未审核";
            this.radioNotApproved.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(567, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "审核状态：";
            // 
            // lblCust
            // 
            this.lblCust.AutoSize = true;
            this.lblCust.Location = new System.Drawing.Point(258, 66);
            this.lblCust.Name = "lblCust";
            this.lblCust.Size = new System.Drawing.Size(41, 12);
            this.lblCust.TabIndex = 4;
            this.lblCust.Text = "客户：";
            // 
            // lblTel
            // 
            this.lblTel.AutoSize = true;
            this.lblTel.Location = new System.Drawing.Point(21, 67);
            this.lblTel.Name = "lblTel";
            this.lblTel.Size = new System.Drawing.Size(41, 12);
            this.lblTel.TabIndex = 2;
            this.lblTel.Text = "电话：";
            // 
            // lblSheetNo1
            // 
            this.lblSheetNo1.AutoSize = true;
            this.lblSheetNo1.Location = new System.Drawing.Point(22, 27);
            this.lblSheetNo1.Name = "lblSheetNo1";
            this.lblSheetNo1.Size = new System.Drawing.Size(41, 12);
            this.lblSheetNo1.TabIndex = 0;
            this.lblSheetNo1.Text = "单号：";
            // 
            // btnSaleMan
            // 
            this.btnSaleMan.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.BaseColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnSaleMan.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnSaleMan.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnSaleMan.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSaleMan.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.DisableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnSaleMan.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnSaleMan.DisableStyle = true;
            this.btnSaleMan.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleMan.ForeColor = System.Drawing.Color.Black;
            this.btnSaleMan.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnSaleMan.ImageWidth = 30;
            this.btnSaleMan.Location = new System.Drawing.Point(248, 208);
            this.btnSaleMan.Name = "btnSaleMan";
            this.btnSaleMan.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnSaleMan.NextLineTxt = "";
            this.btnSaleMan.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnSaleMan.Size = new System.Drawing.Size(70, 27);
            this.btnSaleMan.TabIndex = 48;
            this.btnSaleMan.TabStop = true;
            this.btnSaleMan.Text = "选择";
            this.btnSaleMan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaleMan.Click += new System.EventHandler(this.btnSaleMan_Click);
            // 
            // btnNewPlan
            // 
            this.btnNewPlan.BackColor = System.Drawing.Color.Transparent;
            this.btnNewPlan.BaseColor = System.Drawing.Color.Transparent;
            this.btnNewPlan.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnNewPlan.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnNewPlan.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnNewPlan.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNewPlan.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnNewPlan.DisableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnNewPlan.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnNewPlan.DisableStyle = true;
            this.btnNewPlan.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNewPlan.ForeColor = System.Drawing.Color.Black;
            this.btnNewPlan.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnNewPlan.ImageWidth = 30;
            this.btnNewPlan.Location = new System.Drawing.Point(726, 51);
            this.btnNewPlan.Name = "btnNewPlan";
            this.btnNewPlan.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnNewPlan.NextLineTxt = "";
            this.btnNewPlan.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnNewPlan.Size = new System.Drawing.Size(70, 30);
            this.btnNewPlan.TabIndex = 47;
            this.btnNewPlan.TabStop = true;
            this.btnNewPlan.Text = "新增(F4)";
            this.btnNewPlan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNewPlan.Click += new System.EventHandler(this.btnNewPlan_Click);
            // 
            // btnC
            // 
            this.btnC.BackColor = System.Drawing.Color.Transparent;
            this.btnC.BaseColor = System.Drawing.Color.Transparent;
            this.btnC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnC.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnC.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnC.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnC.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnC.DisableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnC.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnC.DisableStyle = true;
            this.btnC.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnC.ForeColor = System.Drawing.Color.Black;
            this.btnC.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnC.ImageWidth = 30;
            this.btnC.Location = new System.Drawing.Point(653, 51);
            this.btnC.Name = "btnC";
            this.btnC.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnC.NextLineTxt = "";
            this.btnC.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnC.Size = new System.Drawing.Size(70, 30);
            this.btnC.TabIndex = 46;
            this.btnC.TabStop = true;
            this.btnC.Text = "选择(F3)";
            this.btnC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnC.Click += new System.EventHandler(this.btnC_Click);
            // 
            // btnReadIC
            // 
            this.btnReadIC.BackColor = System.Drawing.Color.Transparent;
            this.btnReadIC.BaseColor = System.Drawing.Color.Transparent;
            this.btnReadIC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnReadIC.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnReadIC.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnReadIC.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnReadIC.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnReadIC.DisableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnReadIC.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnReadIC.DisableStyle = true;
            this.btnReadIC.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReadIC.ForeColor = System.Drawing.Color.Black;
            this.btnReadIC.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnReadIC.ImageWidth = 30;
            this.btnReadIC.Location = new System.Drawing.Point(248, 90);
            this.btnReadIC.Name = "btnReadIC";
            this.btnReadIC.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnReadIC.NextLineTxt = "";
            this.btnReadIC.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnReadIC.Size = new System.Drawing.Size(70, 30);
            this.btnReadIC.TabIndex = 44;
            this.btnReadIC.TabStop = true;
            this.btnReadIC.Text = "读卡(F1)";
            this.btnReadIC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReadIC.Click += new System.EventHandler(this.btnReadIC_Click);
            // 
            // btnQVip
            // 
            this.btnQVip.BackColor = System.Drawing.Color.Transparent;
            this.btnQVip.BaseColor = System.Drawing.Color.Transparent;
            this.btnQVip.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnQVip.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnQVip.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnQVip.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnQVip.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnQVip.DisableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnQVip.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnQVip.DisableStyle = true;
            this.btnQVip.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQVip.ForeColor = System.Drawing.Color.Black;
            this.btnQVip.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnQVip.ImageWidth = 30;
            this.btnQVip.Location = new System.Drawing.Point(89, 90);
            this.btnQVip.Name = "btnQVip";
            this.btnQVip.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnQVip.NextLineTxt = "";
            this.btnQVip.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnQVip.Size = new System.Drawing.Size(70, 30);
            this.btnQVip.TabIndex = 43;
            this.btnQVip.TabStop = true;
            this.btnQVip.Text = "会员(F2)";
            this.btnQVip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQVip.Click += new System.EventHandler(this.btnQVip_Click);
            // 
            // btnConsume
            // 
            this.btnConsume.BackColor = System.Drawing.Color.Transparent;
            this.btnConsume.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnConsume.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConsume.ForeColor = System.Drawing.Color.White;
            this.btnConsume.Location = new System.Drawing.Point(37, 429);
            this.btnConsume.Margin = new System.Windows.Forms.Padding(0);
            this.btnConsume.Name = "btnConsume";
            this.btnConsume.Size = new System.Drawing.Size(90, 36);
            this.btnConsume.TabIndex = 8;
            this.btnConsume.TabStop = true;
            this.btnConsume.Click += new System.EventHandler(this.btnConsume_Click);
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.Font = new System.Drawing.Font("楷体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTips.ForeColor = System.Drawing.Color.Red;
            this.lblTips.Location = new System.Drawing.Point(246, 24);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(72, 20);
            this.lblTips.TabIndex = 7;
            this.lblTips.Text = "已审核";
            // 
            // btnQuit
            // 
            this.btnQuit.BackColor = System.Drawing.Color.Transparent;
            this.btnQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnQuit.ForeColor = System.Drawing.Color.White;
            this.btnQuit.Location = new System.Drawing.Point(726, 429);
            this.btnQuit.Margin = new System.Windows.Forms.Padding(0);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(80, 36);
            this.btnQuit.TabIndex = 6;
            this.btnQuit.TabStop = true;
            this.btnQuit.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // btnApprove
            // 
            this.btnApprove.BackColor = System.Drawing.Color.Transparent;
            this.btnApprove.BaseColor = System.Drawing.Color.Transparent;
            this.btnApprove.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnApprove.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnApprove.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnApprove.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnApprove.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnApprove.DisableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnApprove.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnApprove.DisableStyle = true;
            this.btnApprove.ForeColor = System.Drawing.Color.Black;
            this.btnApprove.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnApprove.ImageWidth = 30;
            this.btnApprove.Location = new System.Drawing.Point(629, 429);
            this.btnApprove.Name = "btnApprove";
            this.btnApprove.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnApprove.NextLineTxt = "";
            this.btnApprove.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnApprove.Size = new System.Drawing.Size(80, 36);
            this.btnApprove.TabIndex = 5;
            this.btnApprove.TabStop = true;
            this.btnApprove.Text = "审核(F5)";
            this.btnApprove.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnApprove.Click += new System.EventHandler(this.btnApprove_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.BaseColor = System.Drawing.Color.Transparent;
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnSave.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnSave.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSave.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnSave.DisableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnSave.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnSave.DisableStyle = true;
            this.btnSave.ForeColor = System.Drawing.Color.Black;
            this.btnSave.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnSave.ImageWidth = 30;
            this.btnSave.Location = new System.Drawing.Point(532, 429);
            this.btnSave.Name = "btnSave";
            this.btnSave.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnSave.NextLineTxt = "";
            this.btnSave.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnSave.Size = new System.Drawing.Size(80, 36);
            this.btnSave.TabIndex = 4;
            this.btnSave.TabStop = true;
            this.btnSave.Text = "保存(F6)";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.Transparent;
            this.btnDel.BaseColor = System.Drawing.Color.Transparent;
            this.btnDel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnDel.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnDel.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnDel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDel.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnDel.DisableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnDel.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnDel.DisableStyle = true;
            this.btnDel.ForeColor = System.Drawing.Color.Black;
            this.btnDel.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnDel.ImageWidth = 30;
            this.btnDel.Location = new System.Drawing.Point(241, 429);
            this.btnDel.Name = "btnDel";
            this.btnDel.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnDel.NextLineTxt = "";
            this.btnDel.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnDel.Size = new System.Drawing.Size(80, 36);
            this.btnDel.TabIndex = 3;
            this.btnDel.TabStop = true;
            this.btnDel.Text = "删单(F7)";
            this.btnDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnNew
            // 
            this.btnNew.BackColor = System.Drawing.Color.Transparent;
            this.btnNew.BaseColor = System.Drawing.Color.Transparent;
            this.btnNew.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnNew.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnNew.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnNew.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNew.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnNew.DisableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnNew.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnNew.DisableStyle = true;
            this.btnNew.ForeColor = System.Drawing.Color.Black;
            this.btnNew.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnNew.ImageWidth = 30;
            this.btnNew.Location = new System.Drawing.Point(435, 429);
            this.btnNew.Name = "btnNew";
            this.btnNew.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnNew.NextLineTxt = "";
            this.btnNew.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnNew.Size = new System.Drawing.Size(80, 36);
            this.btnNew.TabIndex = 2;
            this.btnNew.TabStop = true;
            this.btnNew.Text = "新开单(F8)";
            this.btnNew.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.Transparent;
            this.btnPrint.BaseColor = System.Drawing.Color.Transparent;
            this.btnPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnPrint.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPrint.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPrint.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnPrint.DisableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnPrint.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnPrint.DisableStyle = true;
            this.btnPrint.ForeColor = System.Drawing.Color.Black;
            this.btnPrint.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPrint.ImageWidth = 30;
            this.btnPrint.Location = new System.Drawing.Point(144, 429);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPrint.NextLineTxt = "";
            this.btnPrint.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPrint.Size = new System.Drawing.Size(80, 36);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.TabStop = true;
            this.btnPrint.Text = "打印(F9)";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnEdit.BaseColor = System.Drawing.Color.Transparent;
            this.btnEdit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnEdit.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnEdit.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnEdit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnEdit.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnEdit.DisableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnEdit.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnEdit.DisableStyle = true;
            this.btnEdit.ForeColor = System.Drawing.Color.Black;
            this.btnEdit.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnEdit.ImageWidth = 30;
            this.btnEdit.Location = new System.Drawing.Point(338, 429);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnEdit.NextLineTxt = "";
            this.btnEdit.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnEdit.Size = new System.Drawing.Size(80, 36);
            this.btnEdit.TabIndex = 0;
            this.btnEdit.TabStop = true;
            this.btnEdit.Text = "编辑(F10)";
            this.btnEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // tbMemo
            // 
            this.tbMemo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbMemo.Location = new System.Drawing.Point(432, 208);
            this.tbMemo.MaxLength = 100;
            this.tbMemo.Multiline = true;
            this.tbMemo.Name = "tbMemo";
            this.tbMemo.Size = new System.Drawing.Size(364, 26);
            this.tbMemo.TabIndex = 37;
            this.tbMemo.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // tbRealAmt
            // 
            this.tbRealAmt.Font = new System.Drawing.Font("宋体", 21F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbRealAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(102)))), ((int)(((byte)(0)))));
            this.tbRealAmt.Location = new System.Drawing.Point(653, 122);
            this.tbRealAmt.Name = "tbRealAmt";
            this.tbRealAmt.Size = new System.Drawing.Size(143, 39);
            this.tbRealAmt.TabIndex = 33;
            this.tbRealAmt.Text = "1800.00";
            this.tbRealAmt.TextMargin = new System.Windows.Forms.Padding(0);
            this.tbRealAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbRealAmt_KeyPress);
            // 
            // tbTotNum
            // 
            this.tbTotNum.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbTotNum.Location = new System.Drawing.Point(432, 86);
            this.tbTotNum.Name = "tbTotNum";
            this.tbTotNum.ReadOnly = true;
            this.tbTotNum.Size = new System.Drawing.Size(121, 26);
            this.tbTotNum.TabIndex = 31;
            this.tbTotNum.Text = "10";
            this.tbTotNum.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // tbShouldAmt
            // 
            this.tbShouldAmt.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbShouldAmt.Location = new System.Drawing.Point(653, 87);
            this.tbShouldAmt.Name = "tbShouldAmt";
            this.tbShouldAmt.ReadOnly = true;
            this.tbShouldAmt.Size = new System.Drawing.Size(143, 26);
            this.tbShouldAmt.TabIndex = 29;
            this.tbShouldAmt.Text = "1800.00";
            this.tbShouldAmt.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // tbSaleMan
            // 
            this.tbSaleMan.Enabled = false;
            this.tbSaleMan.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbSaleMan.Location = new System.Drawing.Point(91, 209);
            this.tbSaleMan.Name = "tbSaleMan";
            this.tbSaleMan.ReadOnly = true;
            this.tbSaleMan.Size = new System.Drawing.Size(151, 26);
            this.tbSaleMan.TabIndex = 25;
            this.tbSaleMan.TextMargin = new System.Windows.Forms.Padding(0);
            this.tbSaleMan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSaleMan_KeyDown);
            // 
            // tbServiceNo
            // 
            this.tbServiceNo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbServiceNo.Location = new System.Drawing.Point(432, 52);
            this.tbServiceNo.Name = "tbServiceNo";
            this.tbServiceNo.ReadOnly = true;
            this.tbServiceNo.Size = new System.Drawing.Size(215, 26);
            this.tbServiceNo.TabIndex = 23;
            this.tbServiceNo.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // tbTel1
            // 
            this.tbTel1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbTel1.Location = new System.Drawing.Point(91, 170);
            this.tbTel1.Name = "tbTel1";
            this.tbTel1.Size = new System.Drawing.Size(227, 26);
            this.tbTel1.TabIndex = 19;
            this.tbTel1.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // tbCustName1
            // 
            this.tbCustName1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbCustName1.Location = new System.Drawing.Point(91, 132);
            this.tbCustName1.Name = "tbCustName1";
            this.tbCustName1.Size = new System.Drawing.Size(227, 26);
            this.tbCustName1.TabIndex = 17;
            this.tbCustName1.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // tbCustNo1
            // 
            this.tbCustNo1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbCustNo1.Location = new System.Drawing.Point(91, 53);
            this.tbCustNo1.MaxLength = 20;
            this.tbCustNo1.Name = "tbCustNo1";
            this.tbCustNo1.Size = new System.Drawing.Size(227, 26);
            this.tbCustNo1.TabIndex = 15;
            this.tbCustNo1.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // tbSheetNo1
            // 
            this.tbSheetNo1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbSheetNo1.Location = new System.Drawing.Point(91, 21);
            this.tbSheetNo1.Name = "tbSheetNo1";
            this.tbSheetNo1.ReadOnly = true;
            this.tbSheetNo1.Size = new System.Drawing.Size(149, 26);
            this.tbSheetNo1.TabIndex = 13;
            this.tbSheetNo1.Text = "XC00011812060003";
            this.tbSheetNo1.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // btnQuery
            // 
            this.btnQuery.BackColor = System.Drawing.Color.Transparent;
            this.btnQuery.BaseColor = System.Drawing.Color.Transparent;
            this.btnQuery.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnQuery.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnQuery.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnQuery.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnQuery.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnQuery.DisableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnQuery.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnQuery.DisableStyle = true;
            this.btnQuery.ForeColor = System.Drawing.Color.Black;
            this.btnQuery.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnQuery.ImageWidth = 30;
            this.btnQuery.Location = new System.Drawing.Point(569, 56);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnQuery.NextLineTxt = "";
            this.btnQuery.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnQuery.Size = new System.Drawing.Size(92, 32);
            this.btnQuery.TabIndex = 9;
            this.btnQuery.TabStop = true;
            this.btnQuery.Text = "查询";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // tbCust
            // 
            this.tbCust.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbCust.Location = new System.Drawing.Point(305, 59);
            this.tbCust.Name = "tbCust";
            this.tbCust.Size = new System.Drawing.Size(245, 26);
            this.tbCust.TabIndex = 5;
            this.tbCust.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // tbTel
            // 
            this.tbTel.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbTel.Location = new System.Drawing.Point(69, 60);
            this.tbTel.Name = "tbTel";
            this.tbTel.Size = new System.Drawing.Size(142, 26);
            this.tbTel.TabIndex = 3;
            this.tbTel.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // tbSheetNo
            // 
            this.tbSheetNo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbSheetNo.Location = new System.Drawing.Point(69, 20);
            this.tbSheetNo.Name = "tbSheetNo";
            this.tbSheetNo.Size = new System.Drawing.Size(142, 26);
            this.tbSheetNo.TabIndex = 1;
            this.tbSheetNo.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioNotApproved);
            this.panel1.Controls.Add(this.radioApproved);
            this.panel1.Location = new System.Drawing.Point(635, 18);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(161, 34);
            this.panel1.TabIndex = 50;
            // 
            // cbServerId
            // 
            this.cbServerId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbServerId.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbServerId.FormattingEnabled = true;
            this.cbServerId.Location = new System.Drawing.Point(432, 19);
            this.cbServerId.Name = "cbServerId";
            this.cbServerId.Size = new System.Drawing.Size(364, 24);
            this.cbServerId.TabIndex = 51;
            this.cbServerId.SelectedValueChanged += new System.EventHandler(this.cbServerId_SelectedValueChanged);
            // 
            // cbPayWay
            // 
            this.cbPayWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPayWay.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbPayWay.FormattingEnabled = true;
            this.cbPayWay.Location = new System.Drawing.Point(653, 171);
            this.cbPayWay.Name = "cbPayWay";
            this.cbPayWay.Size = new System.Drawing.Size(143, 24);
            this.cbPayWay.TabIndex = 52;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(362, 131);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 12);
            this.label17.TabIndex = 53;
            this.label17.Text = "赠送次数：";
            // 
            // tbSendNum
            // 
            this.tbSendNum.Font = new System.Drawing.Font("宋体", 21F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbSendNum.ForeColor = System.Drawing.Color.Black;
            this.tbSendNum.Location = new System.Drawing.Point(432, 121);
            this.tbSendNum.Name = "tbSendNum";
            this.tbSendNum.Size = new System.Drawing.Size(121, 39);
            this.tbSendNum.TabIndex = 54;
            this.tbSendNum.Text = "0";
            this.tbSendNum.TextMargin = new System.Windows.Forms.Padding(0);
            this.tbSendNum.TextChanged += new System.EventHandler(this.tbSendNum_TextChanged);
            this.tbSendNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSendNum_KeyPress);
            this.tbSendNum.Leave += new System.EventHandler(this.tbSendNum_Leave);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Controls.Add(this.btnConsume);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Controls.Add(this.btnQuit);
            this.panel2.Controls.Add(this.btnApprove);
            this.panel2.Controls.Add(this.labelTitle1);
            this.panel2.Controls.Add(this.btnSave);
            this.panel2.Controls.Add(this.btnDel);
            this.panel2.Controls.Add(this.btnNew);
            this.panel2.Controls.Add(this.btnPrint);
            this.panel2.Controls.Add(this.btnEdit);
            this.panel2.Location = new System.Drawing.Point(8, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(846, 483);
            this.panel2.TabIndex = 55;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblCZTime);
            this.groupBox2.Controls.Add(this.lblTips);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.tbValidDate);
            this.groupBox2.Controls.Add(this.tbShouldAmt);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.tbSaleMan);
            this.groupBox2.Controls.Add(this.tbSheetNo1);
            this.groupBox2.Controls.Add(this.tbTotNum);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.tbServiceNo);
            this.groupBox2.Controls.Add(this.tbSendNum);
            this.groupBox2.Controls.Add(this.tbRealAmt);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.cbPayWay);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.cbServerId);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.btnSaleMan);
            this.groupBox2.Controls.Add(this.tbTel1);
            this.groupBox2.Controls.Add(this.btnNewPlan);
            this.groupBox2.Controls.Add(this.tbMemo);
            this.groupBox2.Controls.Add(this.btnC);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.btnReadIC);
            this.groupBox2.Controls.Add(this.tbCustName1);
            this.groupBox2.Controls.Add(this.lblSheetNo);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.btnQVip);
            this.groupBox2.Controls.Add(this.tbCustNo1);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(14, 160);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(817, 253);
            this.groupBox2.TabIndex = 57;
            this.groupBox2.TabStop = false;
            // 
            // lblCZTime
            // 
            this.lblCZTime.AutoSize = true;
            this.lblCZTime.Location = new System.Drawing.Point(361, 192);
            this.lblCZTime.Name = "lblCZTime";
            this.lblCZTime.Size = new System.Drawing.Size(65, 12);
            this.lblCZTime.TabIndex = 55;
            this.lblCZTime.Text = "充值时间：";
            this.lblCZTime.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnKeyBoard);
            this.groupBox1.Controls.Add(this.tbSheetNo);
            this.groupBox1.Controls.Add(this.tbCust);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.start);
            this.groupBox1.Controls.Add(this.lblCust);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.end);
            this.groupBox1.Controls.Add(this.btnQuery);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.lblTel);
            this.groupBox1.Controls.Add(this.lblSheetNo1);
            this.groupBox1.Controls.Add(this.tbTel);
            this.groupBox1.Location = new System.Drawing.Point(14, 53);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(817, 101);
            this.groupBox1.TabIndex = 56;
            this.groupBox1.TabStop = false;
            // 
            // btnKeyBoard
            // 
            this.btnKeyBoard.BackColor = System.Drawing.Color.Transparent;
            this.btnKeyBoard.BaseColor = System.Drawing.Color.Transparent;
            this.btnKeyBoard.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnKeyBoard.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnKeyBoard.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnKeyBoard.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnKeyBoard.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnKeyBoard.DisableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnKeyBoard.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.btnKeyBoard.DisableStyle = true;
            this.btnKeyBoard.ForeColor = System.Drawing.Color.Black;
            this.btnKeyBoard.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnKeyBoard.ImageWidth = 30;
            this.btnKeyBoard.Location = new System.Drawing.Point(673, 56);
            this.btnKeyBoard.Name = "btnKeyBoard";
            this.btnKeyBoard.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnKeyBoard.NextLineTxt = "";
            this.btnKeyBoard.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnKeyBoard.Size = new System.Drawing.Size(92, 32);
            this.btnKeyBoard.TabIndex = 51;
            this.btnKeyBoard.TabStop = true;
            this.btnKeyBoard.Text = "键盘(F12)";
            this.btnKeyBoard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnKeyBoard.Click += new System.EventHandler(this.btnKeyBoard_Click);
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.labelTitle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = System.Drawing.Color.White;
            this.labelTitle1.Location = new System.Drawing.Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(846, 50);
            this.labelTitle1.TabIndex = 55;
            this.labelTitle1.Text = "计次充值";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmJiCiRecharge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnQuit;
            this.ClientSize = new System.Drawing.Size(861, 499);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmJiCiRecharge";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmJCRecharge";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmJiCiRecharge_FormClosing);
            this.Load += new System.EventHandler(this.FrmJiCiRecharge_Load);
            this.Shown += new System.EventHandler(this.FrmJiCiRecharge_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmJiCiRecharge_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// These are the query-row controls. tbSheetNo, tbTel and tbCust filter btnQuery_Click, and
        /// the on-screen keyboard writes into whichever of them has focus.
        /// </summary>
        private System.Windows.Forms.Label lblSheetNo1;
        private TextBoxEx tbSheetNo;
        private System.Windows.Forms.Label lblTel;
        private TextBoxEx tbTel;
        private TextBoxEx tbCust;
        private System.Windows.Forms.Label lblCust;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioNotApproved;
        private System.Windows.Forms.RadioButton radioApproved;
        private SmartButton btnQuery;
        private System.Windows.Forms.Label lblSheetNo;
        /// <summary>
        /// The boxes ending in "1" belong to the editing area of the current sheet. tbSheetNo1 is
        /// read-only and is filled only by the server, on save or when a sheet is loaded.
        /// </summary>
        private TextBoxEx tbSheetNo1;
        private TextBoxEx tbCustNo1;
        private System.Windows.Forms.Label label3;
        private TextBoxEx tbTel1;
        private System.Windows.Forms.Label label4;
        private TextBoxEx tbCustName1;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Read-only plan display. It shows the plan name after selectPlan or a load, and the plan
        /// number after newPlan, while the plan number itself is kept in _server_no.
        /// </summary>
        private TextBoxEx tbServiceNo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Disabled and read-only in the designer. ResetUI and setData2Ui unlock it for entry of a
        /// salesman name or "[code]name".
        /// </summary>
        private TextBoxEx tbSaleMan;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// A date picker with a yyyy-MM-dd format. Its Text is what CheckSheet and saveSheet parse
        /// as the valid date.
        /// </summary>
        private System.Windows.Forms.DateTimePicker tbValidDate;
        /// <summary>
        /// Read-only should-pay amount copied from the plan. It is the base for fav_money and for
        /// the mismatch question.
        /// </summary>
        private TextBoxEx tbShouldAmt;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Read-only count from the plan. It holds "不限" for unlimited plans, which the checks treat
        /// as a special value and not as a number.
        /// </summary>
        private TextBoxEx tbTotNum;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// The real amount, which starts at the plan price. It can be edited, is overwritten by
        /// SavPay with the amount the card paid, and is the amount sent to the gateways.
        /// </summary>
        private TextBoxEx tbRealAmt;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private TextBoxEx tbMemo;
        private System.Windows.Forms.Label label14;
        private SmartButton_Cancel btnQuit;
        private SmartButton btnApprove;
        private SmartButton btnSave;
        private SmartButton btnDel;
        private SmartButton btnNew;
        private SmartButton btnPrint;
        private SmartButton btnEdit;
        private System.Windows.Forms.Label label15;
        /// <summary>
        /// These are the query date range. Load sets start one month back, and btnQuery_Click
        /// parses both pickers' text.
        /// </summary>
        private System.Windows.Forms.DateTimePicker start;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.DateTimePicker end;
        private SmartButton btnQVip;
        private SmartButton btnReadIC;
        private SmartButton btnNewPlan;
        private SmartButton btnC;
        private SmartButton btnSaleMan;
        /// <summary>
        /// The red "已审核" label. It is shown whenever the form is in the approved state.
        /// </summary>
        private System.Windows.Forms.Label lblTips;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// The service types from GetJiCiType. Changing the selection clears the chosen plan's
        /// fields.
        /// </summary>
        private System.Windows.Forms.ComboBox cbServerId;
        /// <summary>
        /// The pay ways from the payment table plus the "SPAY" QR entry. The selected value picks
        /// the payment branch in approveSheet.
        /// </summary>
        private System.Windows.Forms.ComboBox cbPayWay;
        private System.Windows.Forms.Label label17;
        /// <summary>
        /// The bonus count. It accepts only digits and backspace from the keyboard, and every
        /// change is checked for the bonus grant when focus leaves the box.
        /// </summary>
        private TextBoxEx tbSendNum;
        private SmartButton_OK btnConsume;
        private System.Windows.Forms.Panel panel2;
        private LabelTitle labelTitle1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Hidden in the designer. It holds the charge time text that Print puts on the receipt.
        /// </summary>
        private System.Windows.Forms.Label lblCZTime;
        private SmartButton btnKeyBoard;

        #endregion
    }
}

/*
 * Reverses a stored-value card top-up at the till, refunding money in cash or back through the
 * mobile channel it came in on. A card is found by one of four routes: typed number, IC reader,
 * on-screen keypad or face lookup. Each route ends in SetVipInfo, which fills the card fields,
 * sets isInit and loads the card's reversible top-ups into dgvList. Ticking a row pre-fills both
 * amounts and the payment method. SaveCardAmt validates the amounts and runs any mobile refund,
 * then records the reversal on the server and locally, retrying through ShowMessage, and prints
 * receipts. Shared state is the card fields, isInit and the balance text in lbRemain2, which
 * SaveCardAmt parses as a number.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using eShop5POS.Commen;
using Evmetor.Payments.Core;
using System.Linq;
using Evmetor.Payments.Model;
using System.Drawing.Drawing2D;
using EVMETOR.MODEL;
using eShop5POS.Common;
using eShop5POS.Device;


namespace eShop5POS.Vip
{
    /// <summary>
    /// Modal dialog; the grid, combos and amount boxes are built in InitializeComponent, and a
    /// successful reversal ends with DialogResult.OK.
    /// </summary>
    public class FrmSavCardReverse : FrmBase
    {
        string _cardType;   // IC卡，磁卡，条码卡等
        /// <summary>
        /// Internal card id of the accepted card, passed to the server writes and shown in
        /// confirmation prompts; CleanDisplay empties it.
        /// </summary>
        string _cardId;
        /// <summary>
        /// Card flow number of the accepted card, also written back into tbxCardNo; read through
        /// CardNo.
        /// </summary>
        string _cardNo;
        /// <summary>
        /// True only after SetVipInfo accepts a card; GetCardId and CardNoInput reset it before a
        /// lookup, and SaveCardAmt retries the lookup once when it is false and stops if it stays
        /// false.
        /// </summary>
        bool isInit = false;
        /// <summary>
        /// Label for the channel a scan-pay refund actually went through; Print shows it instead of
        /// the combo text when the method is SPAY.
        /// </summary>
        string _addPayName;
        /// <summary>
        /// 卡内编号
        /// </summary>
        public string CardId
        {
            get { return _cardId; }
            set { _cardId = value; }
        }

        /// <summary>
        /// 卡号（原始数据）
        /// </summary>
        public string CardNo
        {
            // Every read passes the stored number through SIString.ToDBC; _cardNo itself is kept
            // as SetVipInfo stored it.
            get { return SIString.ToDBC(_cardNo); }
        }

        /// <summary>
        /// 扫码付类型
        /// </summary>
        public string AddPayName
        {
            get { return _addPayName; }
            set { _addPayName = value; }
        }

        string _card_typeSet = "";
        /// <summary>
        /// Salesperson code and name, defaulted to "9999" when empty; SetSaleMan renders them into
        /// txtSaleMan as "[code]name", which GetSaleMan parses back.
        /// </summary>
        string _saleMan = "";
        string _saleName = "";

        /// <summary>
        /// Last reversal amount that passed tbxSavAmt_Leave; invalid input restores both amount
        /// boxes to it, and it starts empty, so the first rejected entry blanks them.
        /// </summary>
        string tempstr = "";

        /// <summary>
        /// Each construction bumps the global PayCardNum counter once.
        /// </summary>
        public FrmSavCardReverse()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;

            RetailGlobal.PayCardNum++;
        }

        /// <summary>
        /// Prepares the controls, the memo and salesperson fields and the payment combo, which
        /// SaveCardAmt and SetSelectedPayment later read by code.
        /// </summary>
        private void FrmSavCardReverse_Load(object sender, EventArgs e)
        {
            btnReadIC.Visible = false;

            lbCardType.Text = String.Empty;
            lbName2.Text = String.Empty;
            lbId2.Text = String.Empty;
            lbRemain2.Text = String.Empty;

            lbCardType.Text = RetailGlobal.VipSavCardType;

            if (!RetailGlobal.IsVipKeyInputSave)
            {
                btnKeyBoard.Visible = false;

            }

            if (RetailGlobal.IsVipNoInvisible)
            {
                tbxCardNo.PasswordChar = '*';
            }

            // The read-card button is shown only for the "IC卡" card type; otherwise the keyboard
            // button is widened to the face button's width to fill the row.
            btnReadIC.Visible = RetailGlobal.VipSavCardType == "IC卡" ? true : false;
            if (!btnReadIC.Visible)
            {
                btnKeyBoard.Width = btnGetFaceId.Width;
            }


            // The designer adds a single memo item, so index 0 is the only choice; SaveCardAmt
            // sends this index as the prefix of the memo written to the server.
            cmbMemo.SelectedIndex = 0;
            InitSaleMan();

            try
            {
                this.cbPayName.Items.Clear();
                int selectedIndex = -1;
                int i = 0;
                // Picks active payment records (pay_flag '0') that are one of the five listed
                // codes, or are non-default records other than WZF, sorted by code descending.
                string strWhere = @" pay_flag = '0' and (pay_way in('RMB','CRD','ZFB','WXF','YZF') OR (pay_memo<>'系统默认' and pay_way<>'WZF')) " +
                    @" order by pay_way desc ";
                string paymentMinLimitMoney = "RMB";
                List<eShop5POS.MODEL.t_bd_payment_info> listPayment = RetailGlobal.Bll.GetPaymentInfo(strWhere);
                // A null result is treated as an empty list, leaving only the scan-pay entry in
                // the combo.
                if (listPayment == null)
                {
                    listPayment = new List<eShop5POS.MODEL.t_bd_payment_info>();
                }

                foreach (eShop5POS.MODEL.t_bd_payment_info model in listPayment)
                {
                    // Records with acc_flag '1' are skipped, and i counts only the items actually
                    // added, so selectedIndex is a position in the combo rather than in
                    // listPayment.
                    if (model.acc_flag != '1') //可记账 
                    {
                        this.cbPayName.Items.Add(new eShop5POS.Commen.ListItem(model.pay_name, model.pay_way.ToUpper().Trim()));
                        // Compares the raw pay_way case-sensitively with "RMB", while the stored
                        // item value is the upper-cased, trimmed code.
                        if (model.pay_way.Equals(paymentMinLimitMoney))
                        {
                            selectedIndex = i;
                        }
                        i++;
                    }
                }

                // One scan-pay entry with code SPAY is appended after the loop in every case; the
                // four scan-pay sub-codes are mapped onto it elsewhere.
                this.cbPayName.Items.Add(new eShop5POS.Commen.ListItem("扫码付", "SPAY"));

                // ListItem.Key is the display text and Value is the payment code that SaveCardAmt
                // branches on.
                this.cbPayName.DisplayMember = "Key";
                this.cbPayName.ValueMember = "Value";

                listPayment.Clear();

                if (this.cbPayName.Items.Count > 0)
                {
                    // SelectedValue is set first, then replaced by SelectedIndex: the RMB item if
                    // the loop found one, otherwise the first item.
                    this.cbPayName.SelectedValue = "RMB";
                    if (selectedIndex == -1)
                    {
                        this.cbPayName.SelectedIndex = 0;
                    }
                    else
                    {
                        this.cbPayName.SelectedIndex = selectedIndex;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 设置储值卡默认的付款方式
        /// </summary>
        /// <param name="payWay"></param>
        private void SetSelectedPayment(string payWay)
        {
            // Picks the combo item whose code matches payWay, ignoring case. The four scan-pay
            // sub-codes collapse to SPAY because the combo holds a single scan-pay entry. The loop
            // keeps the last match, and no match selects index 0. Example: "SWX" becomes "SPAY",
            // which selects the final item.
            if (this.cbPayName.Items.Count > 0)
            {
                if (payWay == "SWX" || payWay == "SZF" || payWay == "SUP" || payWay == "SPY")
                {
                    payWay = "SPAY";
                }

                int selectedIndex = -1;
                int i = 0;
                foreach (var item in cbPayName.Items)
                {
                    if (((ListItem)item).Value.Equals(payWay, StringComparison.CurrentCultureIgnoreCase))
                    {
                        selectedIndex = i;
                    }
                    i++;
                }
                if (selectedIndex == -1)
                {
                    this.cbPayName.SelectedIndex = 0;
                }
                else
                {
                    this.cbPayName.SelectedIndex = selectedIndex;
                }

            }
        }

        private void InitSaleMan()
        {
            // An empty global salesperson falls back to "9999" before the name lookup; SetSaleMan
            // then writes the pair to the screen.
            string saleNo = RetailGlobal.SaleMan;
            string saleName = string.Empty;
            if (string.IsNullOrEmpty(saleNo))
            {
                saleNo = "9999";
            }
            if (!string.IsNullOrEmpty(saleNo))
            {
                saleName = RetailGlobal.Bll.GetSalerName(saleNo);
            }

            _saleMan = saleNo;
            _saleName = saleName;
            SetSaleMan();
        }




        /// <summary>
        /// Runs on every activation, not only the first. Card types other than the two accepted
        /// ones leave the form unusable for this session of input.
        /// </summary>
        private void FrmSavCardReverse_Activated(object sender, EventArgs e)
        {
            tbxSavAmt.ImeMode = ImeMode.Close;
            tbxAmt.ImeMode = ImeMode.Close;
            tbxCardNo.ImeMode = ImeMode.Close;

            switch (RetailGlobal.VipSavCardType.ToUpper())
            {
                case "IC卡":
                case "磁卡或条码卡":      
                     break;
                // "NONE" shows message #0124, disables confirm, amount and card input, and also
                // hides the keyboard button; other unknown types do the same but keep the keyboard
                // button.
                case "NONE":
                    lbInfo.Text = Language.GetString("#0124");
                    btnOk.Enabled = false;
                    tbxAmt.Enabled = false;
                    tbxCardNo.Enabled = false;
                    btnKeyBoard.Visible = false;
                    return;
                default:            // 磁卡或条码卡等
                    lbInfo.Text = Language.GetString("#0125");
                    btnOk.Enabled = false;
                    tbxAmt.Enabled = false;
                    tbxCardNo.Enabled = false;
                    return;
            }

            this.Cursor = Cursors.WaitCursor;
            if (RetailGlobal.IsBranch)
            {
                if (RetailGlobal.VipSavAmtType.Equals("2"))        // 统一为1个储值状态
                {
                    lbInfo.Text = "";
                }
            }

            this.Cursor = Cursors.Default;

            // Focus goes to the card box when it is still enabled, otherwise to the reversal
            // amount.
            if (tbxCardNo.Enabled)
            {
                tbxCardNo.Focus();
            }
            else
            {
                tbxSavAmt.Focus();
            }

        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys arrive here before the focused control. F1
        /// reads a card, and Enter walks card, reversal amount, refund amount, payment combo, then
        /// saves. F2 validates and confirms, Esc closes the help panel before the form, and F12
        /// starts a face lookup.
        /// </summary>
        private void FrmSavCardReverse_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                CardNoInput();
                return;
            }

            if (e.KeyCode == Keys.Return)
            {
                if (tbxCardNo.Focused)
                {
                    // In scan mode the scanned text is converted to a card number; on failure the
                    // ref argument carries the text that is shown, and the box is cleared.
                    if (rbnCardNo2.Checked)
                    {
                        string barcode = string.Empty;

                        if (!WeChatStoreHelper.WeiXinGetCardNo(this.tbxCardNo.Text.Trim(), ref barcode))
                        {
                            MessageBox.Show(barcode, RetailGlobal.AppTitle);
                            this.tbxCardNo.Text = "";
                            return;
                        }
                        this.tbxCardNo.Text = barcode;
                    }
                    GetCardId();
                    return;
                }

                if (tbxSavAmt.Focused)
                {
                    // Enter in the reversal box copies its text unchanged into the refund box
                    // before moving on.
                    tbxAmt.Text = tbxSavAmt.Text;
                    tbxAmt.Focus();
                    return;
                }

                if (tbxAmt.Focused)
                {
                    cbPayName.Focus();
                    return;
                }

                if (cbPayName.Focused)
                {
                    // Enter on the payment combo moves focus to the confirm button and saves
                    // straight away.
                    btnOk.Focus();
                    SaveCardAmt();
                    return;
                }
            }

            if (e.KeyCode == Keys.F2)
            {
                // Runs the amount box's validation and copy explicitly, since pressing F2 does not
                // move focus, so Leave would not have fired.
                tbxSavAmt_Leave(null, null);
                btnOk_Click(null, null);
                return;
            }
            if (e.KeyCode == Keys.Escape)
            {
                if (plExHelp.Visible)
                {
                    plExHelp.Visible = false;
                    return;
                }

                this.Close();
            }
            if (e.KeyCode == Keys.F12)
            {
                btnGetFaceId_Click(null, null);//人脸识别
            }
        }

        private void GetCardId()
        {
            // Resolves the typed number to one card and hands it to SetVipInfo. Messages and
            // CleanDisplay cover the empty-input, not-found and rejected-card cases.
            isInit = false;

            string cardno = tbxCardNo.Text.Trim();
            // CommonMethod.GetCardNo normalises the raw input; if nothing is left, the lookup
            // stops with message #0362.
            cardno = CommonMethod.GetCardNo(cardno);
            if (cardno.Trim() == "")
            {

              
                MessageBox.Show(Language.GetString("#0362"), RetailGlobal.AppTitle);
                CleanDisplay();
                return;
            }

            // Server lookup in mode 2. Several matching rows are narrowed by GetSingleVipCard when
            // IsVipJZFirst is set and it returns exactly one row; otherwise FrmVipSelect lets the
            // cashier choose, and cancelling there clears the card box.
            DataTable dt = RetailGlobal.ServerBll.GetListVipCard(cardno, 2, "",false,false);
            if (dt != null && dt.Rows.Count > 0)
            {
                if (dt.Rows.Count > 1)
                {
                    DataTable dt2 = RetailGlobal.ServerBll.GetSingleVipCard(cardno, 2, "");
                    if (dt2 != null && dt2.Rows.Count == 1 && RetailGlobal.IsVipJZFirst) //取到最近一张可用的卡
                    {
                        cardno = dt2.Rows[0]["card_id"].ToString();
                    }
                    else
                    {
                        FrmVipSelect vipSelect = new FrmVipSelect(dt, true);//储值
                        DialogResult dlg = vipSelect.ShowDialog();
                        if (dlg == DialogResult.OK)
                        {
                            cardno = vipSelect.CardNo;
                        }
                        else
                        {
                            tbxCardNo.Text = "";
                            tbxCardNo.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    cardno = dt.Rows[0]["card_id"].ToString();
                }

                // Builds the member record from the chosen row; SetVipInfo applies the status and
                // use-count checks.
                t_rm_vip_info vip = CommonMethod.GetVipInfoByRow(cardno, dt, true, true);
                SetVipInfo(vip);
                return;                
            }
            else
            {
                t_rm_vip_info vip2;
                // With no server rows, falls back to GetVipInfoOther, then rejects cards whose
                // saving_flag is "0" or whose stored-value window excludes DefDateTime.
                vip2 = CommonMethod.GetVipInfoOther(cardno, 2, "", true);//储值操作
                if (vip2 != null)
                {
                    if (vip2.saving_flag == "0")
                    {
                        MessageBox.Show("该卡没有储值功能", RetailGlobal.AppTitle);
                        CleanDisplay();
                        return;
                    }
                    if (vip2.sav_end_date != null && vip2.sav_start_date != null)
                    {
                        // TimeSpan.Days truncates toward zero, so a date less than a whole day off
                        // counts as inside the window. Example: an end date 12 hours before
                        // DefDateTime gives Days 0 and the card is accepted.
                        if ((vip2.sav_end_date.Value - RetailGlobal.DefDateTime).Days < 0
                            || (vip2.sav_start_date.Value - RetailGlobal.DefDateTime).Days > 0)
                        {
                            MessageBox.Show("该卡不在储值有效期内", RetailGlobal.AppTitle);
                            CleanDisplay();
                            return;
                        }
                    }

                    SetVipInfo(vip2);
                    return;
                }

                else
                {
                    // Neither lookup found the card: message #0353 and the display is cleared.
                    MessageBox.Show(Language.GetString("#0353"), RetailGlobal.AppTitle);
                    CleanDisplay();
                    return;
                }
            }
        }

        /// <summary>
        /// Runs every check in order before anything is written. Card validity, non-empty numeric
        /// amounts, the memo, sign, balance and top-up caps, the mobile-channel rules, the training
        /// flag, equal-amount mode, non-zero, the branch grant and the operator's confirmations
        /// must all pass. Only then does it refund, write and print.
        /// </summary>
        private void SaveCardAmt()
        {
            if (!isInit) GetCardId();
            if (!isInit) return;

            if (string.IsNullOrEmpty(tbxSavAmt.Text.Trim()))
            {
                MessageBox.Show("请输入反冲金额!", RetailGlobal.AppTitle);
                tbxSavAmt.SelectAll();
                tbxSavAmt.Focus();
                return;
            }

            if (string.IsNullOrEmpty(tbxAmt.Text.Trim()))
            {
                MessageBox.Show("请输入实退金额!", RetailGlobal.AppTitle);
                tbxAmt.SelectAll();
                tbxAmt.Focus();
                return;
            }

            if (!CommonMethod.IsDigit(tbxSavAmt.Text.Trim()))
            {
                MessageBox.Show("反冲金额输入错误!", RetailGlobal.AppTitle);
                tbxSavAmt.SelectAll();
                tbxSavAmt.Focus();
                return;

            }

            if (!CommonMethod.IsDigit(tbxAmt.Text.Trim()))
            {
                MessageBox.Show("实退金额输入错误!", RetailGlobal.AppTitle);
                tbxAmt.SelectAll();
                tbxAmt.Focus();
                return;
            }

            // An empty memo is reset to index 0 and the method returns silently, so the cashier
            // has to confirm again.
            if (string.IsNullOrEmpty(cmbMemo.Text.Trim()) || cmbMemo.SelectedIndex < 0)
            {
                cmbMemo.SelectedIndex = 0;
                return;
            }

            string sales = GetSaleMan();  //营业员

            decimal addAcc1 = 0;
            decimal dAmt = Convert.ToDecimal(tbxSavAmt.Text);
            decimal pAmt = Convert.ToDecimal(tbxAmt.Text);
            // Differing reversal and refund amounts are allowed only after a Yes in this dialog.
            if (dAmt != pAmt)
            {
                if (MessageBox.Show("反冲金额不等于实退金额，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }

            if (dAmt < 0)
            {
                MessageBox.Show("储值卡反冲：反冲金额不能为负数！", RetailGlobal.AppTitle);
                tbxSavAmt.SelectAll();
                tbxSavAmt.Focus();
                return;
            }
            if (pAmt < 0)
            {
                MessageBox.Show("储值卡反冲：实退金额不能为负数！", RetailGlobal.AppTitle);
                tbxSavAmt.SelectAll();
                tbxSavAmt.Focus();
                return;
            }

            dAmt = Convert.ToDecimal(tbxSavAmt.Text.Trim());
            pAmt = Convert.ToDecimal(tbxAmt.Text.Trim());
            // The balance shown on screen is parsed as the starting point; addAcc1 becomes the
            // balance after reversal and is what gets encrypted and printed.
            addAcc1 = Convert.ToDecimal(lbRemain2.Text);
            string payType = (cbPayName.SelectedItem as ListItem).Value;
            decimal addAcc = 0;
            bool isSpecSav = false;//交易是否专项
            bool isSelected = false;
            string savFlowNo = string.Empty;

            string checkFlag = string.Empty;  //赠送专项时间切片标识 C类别 B品牌 I商品 J计次
            decimal avaiAmt = 0;
            string otherStr = string.Empty;
            string retMemo = string.Empty;

            string specCheckItems = string.Empty;  //赠送专项时间切片
            string select_payway = string.Empty;

            decimal returnedAmt = 0;
            // Takes the first grid row whose check cell holds "1", the TrueValue of chk_item. Its
            // top-up flow number, special-storage flag, available amount, order number and
            // original pay code feed the checks and writes below. With no ticked row, every field
            // keeps its default.
            foreach (DataGridViewRow dr in this.dgvList.Rows)
            {
                //只允许同时储值反冲一笔交易明细，如果不允许反冲超过充值金额的，进行限制
                if ("1".Equals(dr.Cells["chk_item"].Value))
                {
                    isSelected = true;
                    isSpecSav = "1".Equals(dr.Cells["specsav_flag"].Value);
                    savFlowNo = SIString.TryStr(dr.Cells["flow_no"].Value);
                    checkFlag = SIString.TryStr(dr.Cells["check_flag"].Value);
                    avaiAmt = SIString.TryDec(dr.Cells["avai_amt"].Value);

                    otherStr = SIString.TryStr(dr.Cells["other"].Value);
                    retMemo = SIString.TryStr(dr.Cells["pay_way"].Value);

                    specCheckItems = SIString.TryStr(dr.Cells["check_items"].Value);
                    select_payway = SIString.TryStr(dr.Cells["pay_way"].Value);
                    returnedAmt = SIString.TryDec(dr.Cells["real_amt"].Value);
                    break;
                }
            }

            // For mobile refunds against a chosen top-up, the channel and the amount must match
            // the original. Example: a top-up paid by SWX must be reversed through SPAY, one paid
            // by WXF only through WXF, and the refund amount must equal that row's real_amt.
            if ("ZFB/WXF/SPAY".Contains(payType)) //移动支付
            {
                if (isSelected)
                {
                    if (("SPY/SWX/SZF/SUP".Contains(select_payway) && !"SPAY".Equals(payType))
                        || ("WXF/ZFB".Contains(select_payway) && !select_payway.Equals(payType)))
                    {
                        MessageBox.Show(string.Format("移动支付反冲付款方式必须与充值付款方式一致!"),
                            RetailGlobal.AppTitle);
                        return;
                    }

                    if (returnedAmt != pAmt)
                    {
                        MessageBox.Show(string.Format("移动支付反冲实退金额必须与充值实付金额一致!"),
                            RetailGlobal.AppTitle);
                        return;
                    }
                }
            }

            //交易单号为空需要提示下，因为这种情况下该笔反冲不会退还到原支付渠道。
            if (string.IsNullOrEmpty(otherStr) && "ZFB/WXF/SPAY".Contains(payType)) //移动支付
            {
                MessageBox.Show(string.Format("移动支付交易订单号缺失，请选择人民币付款方式!"),
                    RetailGlobal.AppTitle);
                return;
            }

            decimal addLimitAmt = 0;

            // General storage lowers the balance: addAcc is the delta sent to the server. Example:
            // balance 100 and reversal 30 give addAcc -30 and addAcc1 70. A positive avaiAmt from
            // the ticked row also caps the reversal; an avaiAmt of 0 (no row) adds no cap.
            if (!isSpecSav)
            {
                addAcc -= Convert.ToDecimal(tbxSavAmt.Text);
                addAcc1 -= Convert.ToDecimal(tbxSavAmt.Text);
                if (addAcc1 < 0)
                {
                    MessageBox.Show("反冲金额不能大于卡内余额！", RetailGlobal.AppTitle);
                    tbxSavAmt.SelectAll();
                    tbxSavAmt.Focus();
                    return;
                }

                if (avaiAmt > 0 && dAmt > avaiAmt)
                {
                    MessageBox.Show("反冲金额不能大于充值金额！", RetailGlobal.AppTitle);
                    tbxSavAmt.SelectAll();
                    tbxSavAmt.Focus();
                    return;
                }
            }
            else
            {
                // Special storage leaves addAcc at 0 and addAcc1 at the current balance, and sends
                // the reduction as addLimitAmt instead. Example: avaiAmt 80 and reversal 50 give
                // addLimitAmt -50, while 90 is refused.
                if (dAmt > avaiAmt)
                {
                    MessageBox.Show("反冲金额不能大于专项储值可用余额！", RetailGlobal.AppTitle);
                    tbxSavAmt.SelectAll();
                    tbxSavAmt.Focus();
                    return;
                }
                addLimitAmt = -1 * dAmt;
            }

            // The new balance is scaled by 10000 before encryption, so 70 becomes the number
            // 700000; the flow number drawn here is reused for the refund, the writes and the
            // receipt.
            string cardAmtMisc = Gfunc.Encrypt((addAcc1 * 10000).ToString());
            string flowNo = Gfunc.GetFlowNo();

            // Training mode stops here after all validation, before any prompt, refund or write.
            if (RetailGlobal.IsStudyFlag)
            {
                return;
            }

            if (RetailGlobal.IsVipSavAmtEqual)
            {
                if (SIString.TryDec(tbxSavAmt.Text) != SIString.TryDec(tbxAmt.Text))
                {
                    MessageBox.Show("反冲金额与实退金额必须相等！", RetailGlobal.AppTitle);
                    return;
                }
            }

            if (dAmt == 0)
            {
                MessageBox.Show("反冲金额不能等于0！", RetailGlobal.AppTitle);
                tbxSavAmt.SelectAll();
                tbxSavAmt.Focus();
                return;
            }

            // When grant control is on and the branch trade type is 1 or 8, or is 3 with
            // is_selfsup_grant set, the server must return at least one grant row for this branch.
            if (RetailGlobal.Saving_grant_set == "1")
            {
                if (new[] { "1", "8" }.Contains(RetailGlobal.Bll.GetTradeType(RetailGlobal.BranchNo)) || (RetailGlobal.Bll.GetSystemVarValue("is_selfsup_grant") == "1" && RetailGlobal.Bll.GetTradeType(RetailGlobal.BranchNo) == "3"))
                {
                    DataTable dts = RetailGlobal.ServerBll.GetSavingGrant(RetailGlobal.BranchNo);
                    if (dts.Rows.Count <= 0)
                    {
                        MessageBox.Show("没有设置储值卡充值权限，请在总部[会员管理——储值业务——储值授权]进行设置！", RetailGlobal.AppTitle);
                        return;
                    }
                }
            }

            DialogResult dlg = MessageBox.Show(string.Format("现为卡号：{0} 反冲金额：{1} \n确定要反冲吗？", CardId, dAmt), RetailGlobal.AppTitle, MessageBoxButtons.OKCancel);
            if (dlg == DialogResult.Cancel)
            {
                return;
            }

            try
            {
                // The memo index as text, for example "0", is joined with "#" and backPayParam to
                // form the memo sent to SavCardInverseAmt.
                string branchNum = cmbMemo.SelectedIndex.ToString().Trim();
                string backPayParam = "";
                bool isSuccess = false;
                // Nothing below runs without a live server connection; otherwise the cashier gets
                // the offline message.
                if (RetailGlobal.ServerBll.TestConnection())      //测试连接数据库准备进行
                {
                    //判断储值卡单次上限是否允许
                    decimal vipSavToplimit = 0;
                    // An unparsable or missing vip_save_toplimit becomes 0, and 0 means no
                    // per-transaction cap is applied.
                    if (!decimal.TryParse(RetailGlobal.Bll.GetSystemVarValue("vip_save_toplimit"), out vipSavToplimit))
                    {
                        vipSavToplimit = 0;
                    }

                    decimal cardAmt = 0;
                    cardAmt = Convert.ToDecimal(lbRemain2.Text);

                    decimal avaliableFillAmt = 0; //储值上限需扣除已储值部分
                    avaliableFillAmt = SIString.TryDec(tbxSavAmt.Text);

                    decimal remainAmt = 0;
                    // Adds the entered amount to the displayed balance. Example: balance 50 and
                    // amount 30 give 80, so the negative-result check passes.
                    remainAmt = cardAmt + avaliableFillAmt;
                    if (vipSavToplimit > 0 && avaliableFillAmt > vipSavToplimit)
                    {
                        MessageBox.Show(string.Format("会员{0}反冲金额不能大于储值卡单次充值上限 {1} !",
                            CardId, vipSavToplimit), RetailGlobal.AppTitle);
                        return;
                    }

                    if (remainAmt < 0)
                    {
                        MessageBox.Show(string.Format("会员{0}反冲后余额小于0 ，不能进行反冲!",
                        CardId), RetailGlobal.AppTitle);
                        return;
                    }

                    // Final notice listing which gifts and rebates are or are not undone; No
                    // aborts before any money moves.
                    DialogResult res = MessageBox.Show(
                        "重要提示：\n\n1，通用储值分期赠送金额将不会自动退还；\n2，专项储值赠送金额可自动退还；\n3，赠送礼券（券包）如会员已使用则不会自动退还，反之，终止礼券；\n4，赠送积分将不会自动退还" +
                        "；\n5，如果存在未执行的返利，将会自动终止；\n6，未领取的赠送商品将不能再领取；\n7，赠送的计次项目将不能再使用。\n\n" +
                        "是否继续反冲？", RetailGlobal.AppTitle,
                        MessageBoxButtons.YesNo);
                    if (res == DialogResult.No)
                    {
                        return;
                    }

                    if ((cbPayName.SelectedItem as ListItem).Value.Trim() == "ZFB")
                    {
                        #region 支付宝2.0

                        // Any Alipay version other than "1.0" refunds through the payment library.
                        // Without authorisation mode (alipay_UseAuthoriza "0") it needs the app id
                        // and both keys; otherwise the app id alone.
                        if (RetailGlobal.Alipay_version != "1.0")
                        {
                            //判断是否使用授权码
                            if (RetailGlobal.Bll.GetSysParm("alipay_UseAuthoriza") == "0")
                            {
                                if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid) ||
                                    string.IsNullOrEmpty(RetailGlobal.Alipay_public_key) ||
                                    string.IsNullOrEmpty(RetailGlobal.Alipay_private_key))
                                {
                                    MessageBox.Show("支付宝2.0相关参数未设置，请到总部系统—“系统管理”—“系统设置”页面中设置！",
                                        RetailGlobal.AppTitle);
                                    return;
                                }
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid))
                                {
                                    MessageBox.Show("支付宝2.0相关参数未设置，请到总部系统—“系统管理”—“系统设置”页面中设置！",
                                        RetailGlobal.AppTitle);
                                    return;
                                }
                            }


                            try
                            {
                                PayAli payClass = new PayAli();
                                // Amounts go in as cents: Math.Round(|pAmt|, 2) * 100, for example
                                // 12.34 becomes 1234. The same value is sent as refund and total,
                                // with otherStr as the original order number.
                                TradePayResponse queryFundOrderResult =
                                    payClass.ReFund(RetailGlobal.IsHX_WXANDZFB, flowNo,
                                        Convert.ToInt32(Math.Round(Math.Abs(pAmt), 2) * 100),
                                        Convert.ToInt32(Math.Round(Math.Abs(pAmt), 2) * 100), "", otherStr,
                                        "条码支付-" + RetailGlobal.BranchName,
                                        new List<Evmetor.Payments.Model.Good>());
                                if (queryFundOrderResult.TradeStatus == Evmetor.Payments.Model.TradeStatus.Success)
                                {
                                    string info = queryFundOrderResult.OutTradeNo;

                                    // The returned merchant order number must contain this flow
                                    // number; if not, the mismatch is shown, logged and the
                                    // reversal stops.
                                    if (!info.Contains(flowNo))
                                    {

                                        string warningmessage =
                                            $"交易有异常，商户单号[{info}]不包含业务流水号[{flowNo}]";
                                        MessageBox.Show(warningmessage, RetailGlobal.AppTitle);
                                        Gfunc.WriteErrorLog(warningmessage);
                                        return;
                                    }

                                    // The provider trade number is kept as backPayParam and goes
                                    // into the memo of both writes.
                                    backPayParam = queryFundOrderResult.TradeNo;
                                }
                                else
                                {
                                    MessageBox.Show("支付宝退款失败或被取消!", RetailGlobal.AppTitle);
                                    return;
                                }
                            }
                            catch (Exception ex)
                            {
                                string message = "支付宝支付异常：" + ex.Message;
                                Gfunc.WriteErrorLog(message);
                                MessageBox.Show(message, RetailGlobal.AppTitle);
                                return;
                            }
                        }

                        #endregion
                        else
                        {
                            //旧版支付宝退款
                            FrmPayZfb dlgZfb = new FrmPayZfb(ZfbPayState.BackAmt, pAmt, flowNo, otherStr);
                            dlgZfb.ShowDialog();
                            if (!dlgZfb.IsCancel)
                            {
                                pAmt = dlgZfb.ReturnMoney;
                            }
                            else
                            {
                                MessageBox.Show(string.Format(Language.GetString("#0077"), cbPayName.SelectedItem.ToString().Trim()), RetailGlobal.AppTitle);
                                return;
                            }
                        }  //旧版支付宝结束
                    }
                    else if ((cbPayName.SelectedItem as ListItem).Value.Trim() == "WXF")
                    {
                        //微信支付对接
                        if (string.IsNullOrEmpty(RetailGlobal.WSubMchID))
                        {
                            MessageBox.Show("服务器微支付子商户号未设置，暂不能应用微支付付款！", RetailGlobal.AppTitle);
                            return;
                        }

                        if (pAmt <= 0)
                        {
                            MessageBox.Show("微支付付款，应收金额需大于零！", RetailGlobal.AppTitle);
                            return;
                        }

                        //微支付-会员储值退款
                        if (
                            !PayWXF(pAmt, flowNo,
                                otherStr))
                        {
                            return;
                        }
                    }
                    else if ((cbPayName.SelectedItem as ListItem).Value.Trim() == "SPAY")
                    {

                        // Scan-pay needs a shop number and a positive amount; the original pay
                        // code from the ticked row is translated to the channel name SPay expects,
                        // and other codes pass unchanged.
                        if (string.IsNullOrEmpty(RetailGlobal.SPay_shopno))
                        {
                            MessageBox.Show("扫码付商户号未设置,请到后台设置！", RetailGlobal.AppTitle);
                            return;
                        }

                        if (pAmt <= 0)
                        {
                            MessageBox.Show("扫码付付款，应收金额需大于零！", RetailGlobal.AppTitle);
                            return;
                        }

                        if (retMemo.Equals("SZF", StringComparison.CurrentCultureIgnoreCase))
                        {
                            retMemo = "ALI";
                        }
                        else if (retMemo.Equals("SWX", StringComparison.CurrentCultureIgnoreCase))
                        {
                            retMemo = "WX";
                        }
                        else if (retMemo.Equals("SUP", StringComparison.CurrentCultureIgnoreCase))
                        {
                            retMemo = "UNIONPAY";
                        }

                        string spayWay = "";

                        //扫码付-会员储值退款
                        isSuccess = SPayBLL.SPay(null, otherStr, pAmt, flowNo, retMemo, DateTime.Now, pAmt, PosSaleWay.Return,
                            ref backPayParam, ref spayWay, "");

                        if (!isSuccess)
                        {
                            return;
                        }

                        // The records store that channel code rather than SPAY, and AddPayName
                        // gets the matching receipt label, empty for any other code.
                        payType = spayWay;

                        switch (spayWay)
                        {
                            case "SZF":
                                AddPayName = "扫码付_支付宝";
                                break;
                            case "SWX":
                                AddPayName = "扫码付_微信";
                                break;
                            case "SUP":
                                AddPayName = "扫码付_云闪付";
                                break;
                            default:
                                AddPayName = "";
                                break;
                        }

                    }
                }
                else
                {
                    MessageBox.Show(string.Format("卡号[{0}]反冲失败，请检查程序是否断网！", CardNo), RetailGlobal.AppTitle);
                    return;
                }


                // Refund amounts are recorded as negatives. Example: 30 becomes -30, while a value
                // that is already negative is left alone.
                if (pAmt > 0)
                {
                    pAmt = -1 * pAmt;
                }


                // The server write comes first, and the local SavCardAddAmtByRMB runs only when it
                // succeeds.
                if (RetailGlobal.ServerBll.SavCardInverseAmt(RetailGlobal.BranchNo, RetailGlobal.CashierNo, RetailGlobal.ShiftNumber, flowNo,
                        CardId, CardNo, addAcc, 0, cardAmtMisc, pAmt, payType, branchNum + "#" + backPayParam, sales,
                        isSpecSav, addLimitAmt, savFlowNo))
                {
                    RetailGlobal.Bll.SavCardAddAmtByRMB(RetailGlobal.BranchNo, RetailGlobal.CashierNo, RetailGlobal.ShiftNumber, flowNo,
                        CardId, CardNo, pAmt, payType, cmbMemo.SelectedIndex, backPayParam, sales);
                }
                else
                {
                    // If the server write fails after a mobile refund, ShowMessage lets the
                    // cashier retry until it succeeds or they give up; the method continues only
                    // when bl comes back true. Cash-type methods just report the failure.
                    if ((cbPayName.SelectedItem as ListItem).Value.Trim() == "ZFB" ||
                        (cbPayName.SelectedItem as ListItem).Value.Trim() == "WXF" ||
                        (cbPayName.SelectedItem as ListItem).Value.Trim() == "SPAY")
                    {
                        bool bl = false;

                        this.ShowMessage(flowNo, addAcc, 0, pAmt, cardAmtMisc, payType, ref bl,
                            branchNum, backPayParam, sales, isSpecSav, addLimitAmt, savFlowNo);

                        if (!bl)
                        {

                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show(string.Format("卡号[{0}]充值失败，请检查程序是否断网！",
                            CardNo), RetailGlobal.AppTitle);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // For ZFB and WXF the cashier also sees the card, flow number and amount; the
                // exception is then rethrown with message #0122 in front.
                if ((cbPayName.SelectedItem as ListItem).Value.Trim() == "ZFB" ||
                    (cbPayName.SelectedItem as ListItem).Value.Trim() == "WXF")

                {
                    MessageBox.Show(
                        string.Format("卡号[{0}]反冲失败，退款金额[{2}]元，单据流水号[{1}]，请截图并联系系统管理员！",
                            CardNo, flowNo, pAmt), RetailGlobal.AppTitle);
                }


                throw new Exception(Language.GetString("#0122") + "\r\n" + ex.Message);
            }

            // Runs only after a successful write, before the success message and printing.
            Gfunc.SetFlowNo();

            MessageBox.Show(string.Format("卡号[{0}]反冲[{1}]元成功！", CardNo, dAmt.ToString(RetailGlobal.PosSaleAmtPoint)), RetailGlobal.AppTitle);
            lblaccflag.Text = "0";
            // Prints VipSavPrintNum copies, none when it is 0 or less; the receipt gets the
            // reversal, the new balance addAcc1 and the negative refund, which Print shows as
            // absolute values.
            for (int i = 1; i <= RetailGlobal.VipSavPrintNum; i++)
            {
                Print(RetailGlobal.BranchNo, CardNo, dAmt, 0, addAcc1, flowNo, 0, pAmt, isSpecSav, avaiAmt, checkFlag, specCheckItems);
            }

            // Setting DialogResult closes the modal dialog with OK.
            this.DialogResult = DialogResult.OK;
        }

        private void WriteLog(string msg)
        {
            Gfunc.WriteTempLog(msg, "log", "SaveCardAcc");
        }

        /// <summary>
        /// Reads a card id from the configured reader and validates it like the other lookups.
        /// Returns false only for a missing reader, a read exception, or the two stored-value
        /// checks here. A card that SetVipInfo later rejects still returns true.
        /// </summary>
        private bool CardNoInput()
        {
            isInit = false;
            string CardReadData = "";
            //从设备读取卡号
            if (RetailGlobal.CardReadWirter == null || RetailGlobal.CardReadWirter is Null)
            {
                MessageBox.Show(Language.GetString("#0441"), RetailGlobal.AppTitle);
                return false;
            }
            try
            {
                // Pending window messages are processed before the read.
                Application.DoEvents();
                CardReadData = RetailGlobal.CardReadWirter.GetCardId();
            }
            catch (Exception ex)         //返回异常
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return false;
            }

            t_rm_vip_info vip = CommonMethod.GetVipAllInfoOther(CardReadData, 2, "",false);
            if (vip != null)
            {
                if (vip.saving_flag == "0")
                {
                    MessageBox.Show("该卡没有储值功能", RetailGlobal.AppTitle);
                    CleanDisplay();
                    return false;
                }
                if (vip.sav_end_date != null && vip.sav_start_date != null)
                {
                    if ((vip.sav_end_date.Value - RetailGlobal.DefDateTime).Days < 0
                        || (vip.sav_start_date.Value - RetailGlobal.DefDateTime).Days > 0)
                    {
                        MessageBox.Show("该卡不在储值有效期内", RetailGlobal.AppTitle);
                        CleanDisplay();
                        return false;
                    }
                }

            }
            // A null record also goes to SetVipInfo, which shows message #0112 and clears the
            // display.
            SetVipInfo(vip);

            return true;
        }



        /// <summary>
        /// 设置会员信息到界面
        /// </summary>
        /// <param name="vip"></param>
        private void SetVipInfo(t_rm_vip_info vip)
        {
            if (vip == null)
            {
                lbInfo.Text = Language.GetString("#0112");
                CleanDisplay();
                return;
            }

            if (vip.card_status.Equals('0') && vip.use_num > 0)
            {
                isInit = true;
                lbRemain2.Text = vip.residual_amt;
                lbName2.Text = vip.vip_name;
                lbId2.Text = vip.social_id;
                lbInfo.Text = "此卡号有效";
                tbxCardNo.Text = vip.card_flowno;
                _cardId = vip.card_id;
                _cardNo = vip.card_flowno;
                _cardType = vip.card_type;
             
                // lblaccflag is "1" only for accounting cards whose member period contains the
                // current time.
                if (vip.acc_flag.ToString().Trim() == "1"
                    && vip.vip_start_date < DateTime.Now
                    && vip.vip_end_date > DateTime.Now)   // 记帐
                {
                    lblaccflag.Text = "1";
                }
                else
                {
                    lblaccflag.Text = "0";
                }
                tbxSavAmt.Focus();
                
                // A non-zero amount already in the box is re-validated and mirrored into tbxAmt
                // for the new card.
                if (SIString.TryDec(tbxSavAmt.Text) != 0)
                {
                    tbxSavAmt_Leave(null, null);
                }

                //显示证件名称
                if (string.IsNullOrWhiteSpace(vip.vip_credentials) || vip.vip_credentials == CoreEnum.VipCredentials.Other.ToString("d"))
                {
                    label4.Text = "证 件 号：";
                }
                else
                {
                    string aliasName = CommonMethod.GetEnumAliasName<CoreEnum.VipCredentials>(Convert.ToInt32(vip.vip_credentials));
                    if (!string.IsNullOrEmpty(aliasName))
                    {
                        label4.Text = FrmSavCardReverse.StringFill(aliasName);
                    }
                }
                GetReversibleSavList(vip.card_id);
            }
            else
            {
                // Statuses '1' to '4' map to their own text and anything else shows "无效"; status
                // '0' with no uses left gets the use-count text instead.
                string status = "无效";
                switch (vip.card_status)
                {
                    case '1':
                        status = "无效";
                        break;
                    case '2':
                        status = "挂失";
                        break;
                    case '3':
                        status = "作废";
                        break;
                    case '4':
                        status = "黑名单";
                        break;
                }
                if (vip.card_status.Equals('0') && vip.use_num <= 0)
                {
                    status = "超过使用次数";
                }
                lbInfo.Text = string.Format(Language.GetString("#0115"), status);
                CleanDisplay();
            }
        }

        /// <summary>
        /// Fills dgvList with the card's reversible top-ups. When offline it returns without
        /// touching the grid, so earlier rows stay visible.
        /// </summary>
        private void GetReversibleSavList(string cardId)
        {
           if (!RetailGlobal.IsConnectonServer)
           {
               return;
           }


            DataTable dtSource = RetailGlobal.ServerBll.GetReversibleSavList(cardId);
            if(dtSource!=null && dtSource.Rows.Count>0)
            {
               foreach(DataRow row in dtSource.Rows)
               {
                   // Rewrites one product name inside pay_name to the scan-pay label shown in the
                   // payment combo.
                   if (row["pay_name"] != null && row["pay_name"] != DBNull.Value && row["pay_name"].ToString().Contains("思迅Pay"))
                   {
                       row["pay_name"] = row["pay_name"].ToString().Replace("思迅Pay", "扫码付");
                   }
               }
            }

            if (dtSource == null)
            {
                dgvList.DataSource = null;
                return;
            }

            // The added chk_item column defaults to "0", so every row starts unticked and
            // SaveCardAmt's "1" test only matches rows the cashier ticks.
            DataColumn newCol = new DataColumn("chk_item", typeof(string));
            newCol.DefaultValue = "0";
            dtSource.Columns.Add(newCol);
            string[] strColNames = new string[] { "chk_item", "flow_no", "consum_amt", "real_amt","pay_way",
                 "pay_name", "ope_date", "specsav_flag", "specsav_desc", "other","oper_des","card_id","avai_amt","check_flag","check_items"};

            // Binds a copy projected onto exactly these columns, in this order; the designer
            // columns bind to them by DataPropertyName.
            dgvList.DataSource = new DataView(dtSource.Copy(), string.Empty, string.Empty
                , DataViewRowState.CurrentRows).ToTable(false, strColNames);
        }

        /// <summary>
        /// 检验类型
        /// </summary>
        /// <param name="checkFlag"></param>
        /// <returns></returns>
        private string GetCheckFlagDes(string checkFlag)
        {
            if (string.IsNullOrWhiteSpace(checkFlag)) { return string.Empty; }
            checkFlag = checkFlag.Trim().ToUpper();
            if (checkFlag == "C")
            {
                return "类别";
            }
            if (checkFlag == "B")
            {
                return "品牌";
            }
            if (checkFlag == "I")
            {
                return "商品";
            }
            if (checkFlag == "J")
            {
                return "计次";
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the same flags to pick the name lookup for the comma-style item list; only the J
        /// case also passes the branch number.
        /// </summary>
        private string GetSpecCheckItemsName(string checkFlag, string specCheckItems)
        {
            if (string.IsNullOrWhiteSpace(checkFlag)) { return string.Empty; }
            checkFlag = checkFlag.Trim().ToUpper();
            if (checkFlag == "C")
            {
                return RetailGlobal.Bll.GetItemClassNames(specCheckItems);
            }
            if (checkFlag == "B")
            {
                return RetailGlobal.Bll.GetItemBrandNames(specCheckItems);
            }
            if (checkFlag == "I")
            {
                return RetailGlobal.Bll.GetItemNames(specCheckItems);
            }
            if (checkFlag == "J")
            {
                return RetailGlobal.Bll.GetStoredNames(specCheckItems,RetailGlobal.BranchNo);
            }
            return string.Empty;
        }

        /// <summary>
        /// Cuts source to at most lenByte bytes under Encoding.Default and reports the character
        /// count in lenTarget. Each character's bytes are subtracted; a character is counted only
        /// while the budget stays non-negative, and the loop stops once it reaches zero. Example
        /// with 2-byte characters and budget 3: 1 left after the first, -1 after the second, so one
        /// character is kept. Empty input returns empty without touching lenTarget.
        /// </summary>
        string SubStringByByteLength(string source, int lenByte, ref int lenTarget)
        {
            if (source == null || source.Length == 0 || lenByte <= 0)
                return string.Empty;
            lenTarget = 0;
            foreach (char ch in source)
            {
                lenByte -= System.Text.Encoding.Default.GetBytes(ch.ToString()).Length;
                if (lenByte >= 0)
                    lenTarget = lenTarget + 1;
                if (lenByte <= 0)
                {
                    break;
                }
            }
            return source.Substring(0, lenTarget);
        }

        /// <summary>
        /// Builds the reversal receipt lines and sends them to either the PC balance device or the
        /// POS printer. It looks the card up on the server again for the name and mobile number.
        /// </summary>
        private void Print(string branchNo, string cardId, decimal accAmt, decimal sendAmt, decimal remAmt, string flowNo, decimal addAcc, decimal payAmt, bool isSpecSav, decimal specAccNum, string specCheckFlag, string specCheckItems)
        {
            List<string> strList = new List<string>();
            strList.Add("储值卡反冲");
            string branchString1 = "分店:   " + branchNo;
            if (RetailGlobal.PrtVipSavBranch)
            {
                string branchName = RetailGlobal.BranchName;
                branchString1 += string.Format("  {0} ", branchName);
            }
            string cardString = "会员卡号:   " + cardId.ToString();
            DataTable dt = RetailGlobal.ServerBll.GetListVipCard(cardId.ToString(), 2, "",false,false);
            bool hasVip = dt != null && dt.Rows.Count > 0;
            string name1_Five = "会员姓名：  " + (hasVip ? dt.Rows[0]["vip_name"].ToString() : string.Empty);
            string name2_Five = "会员电话：  " + (hasVip ? dt.Rows[0]["mobile"].ToString() : string.Empty);
            // Masking keeps the first (len-4)/2 characters, inserts four asterisks and resumes
            // after them. Example: 11 digits keep 3, add "****", then append from index 7, giving
            // 3 + 4 + 4 characters.
            if (hasVip && RetailGlobal.IsVipMobileProtect && dt.Rows[0]["mobile"].ToString().Length >= 11)
            {
                string phonetoPrint = dt.Rows[0]["mobile"].ToString();
                phonetoPrint = dt.Rows[0]["mobile"].ToString().Substring(0, ((dt.Rows[0]["mobile"].ToString().Length - 4) / 2));
                phonetoPrint = phonetoPrint + "****";
                phonetoPrint = phonetoPrint + dt.Rows[0]["mobile"].ToString().Substring(phonetoPrint.Length);
                name2_Five = "会员电话：  " + phonetoPrint;
            }
            // Reversal and refund amounts print as absolute values; remAmt prints as passed, which
            // is the balance after reversal.
            string amtString = "反冲金额:   " + Math.Abs(accAmt).ToString(RetailGlobal.PosSaleAmtPoint);
            string sendAmtString = "实退金额:   " + Math.Abs(payAmt).ToString(RetailGlobal.PosSaleAmtPoint);
            string remString = "卡内余额:   " + remAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            string dateString = "反冲时间:   " + DateTime.Now;

            string payTypeString = "反冲付款方式:   " + (cbPayName.SelectedItem as ListItem).Key.ToString();

            // Scan-pay receipts show the channel label set after the refund instead of the combo
            // text.
            if ((cbPayName.SelectedItem as ListItem).Value.ToString().Trim() == "SPAY")
            {
                payTypeString = "反冲付款方式:   " + this.AddPayName;
            }


            strList.Add(branchString1);
            strList.Add(name1_Five);
            strList.Add(name2_Five);
            strList.Add(cardString);
            strList.Add(amtString);
            strList.Add(sendAmtString);
            strList.Add(remString);
            strList.Add(dateString);
            strList.Add(payTypeString);

            // Special-storage receipts add the storage scope and remaining special balance. The
            // first line leaves PrtLen-18 bytes for names, and overflow continues on lines of
            // PrtLen bytes, each cut at a whole character.
            if (isSpecSav)
            {
                int lenChinese = RetailGlobal.PrtLen - 18;
                string specCheckName = GetSpecCheckItemsName(specCheckFlag, specCheckItems);
                int spaceCount = Encoding.Default.GetBytes(specCheckName).Length;
                if (spaceCount <= lenChinese)
                {
                    strList.Add(string.Format("充值专项:   {0}-{1}", GetCheckFlagDes(specCheckFlag), specCheckName));
                }
                else
                {
                    int targetLen = 0;
                    strList.Add(string.Format("充值专项:   {0}-{1}", GetCheckFlagDes(specCheckFlag),
                        SubStringByByteLength(specCheckName, lenChinese, ref targetLen)));

                    string str = specCheckName.Substring(targetLen);//剩余被截断的字符

                    lenChinese = RetailGlobal.PrtLen;
                    while (true)
                    {
                        spaceCount = Encoding.Default.GetBytes(str).Length;
                        if (spaceCount <= lenChinese)
                        {
                            strList.Add(str);
                            break;
                        }
                        strList.Add(SubStringByByteLength(str, lenChinese, ref targetLen));
                        str = str.Substring(targetLen);
                    }
                }

                // Remaining special balance is |available| - |reversed|; for example 200 and 50
                // print 150.
                strList.Add("专项余额:   " + (Math.Abs(specAccNum) - Math.Abs(accAmt)).ToString(RetailGlobal.PosSaleAmtPoint));
            }

            // A PC balance device with a printer name set prints through VipPrint; otherwise the
            // POS printer is opened, fed the header and lines, and closed.
            BalanceBase pcPrintDll = BalanceFatory.GetBll(BalanceFatory.Balance);
            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && pcPrintDll != null
                && pcPrintDll._isPCBalance)
            {
                ((IPCPrinterCashDrawerBase)pcPrintDll).VipPrint(strList);
            }
            else
            {
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                Gfunc.ListWinPrtStrClear();
                Gfunc.PrintHeader(string.Empty,false);
                Gfunc.PrintAtOnce(strList);
                Gfunc.SendToPrint(true);
                RetailGlobal.PosPrinter.ClosePrinter();
            }
        }

        /// <summary>
        /// Clears the member labels, card box and card fields and refocuses the card box; the grid
        /// and amount boxes are left as they are.
        /// </summary>
        private void CleanDisplay()
        {
            lbRemain2.Text = string.Empty;
            lbName2.Text = string.Empty;
            lbId2.Text = string.Empty;
            tbxCardNo.Text = string.Empty;
            _cardId = string.Empty;
            _cardNo = string.Empty;
            _cardType = string.Empty;
            tbxCardNo.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {

            SaveCardAmt();
        }

        private void btnReadIC_Click(object sender, EventArgs e)
        {
            CardNoInput();
        }

        /// <summary>
        /// Validates a non-empty reversal amount when the box loses focus. It must be numeric, not
        /// negative while memo index 0 is selected, and below 9999999 in both boxes. A rejected
        /// value is replaced by tempstr. An accepted value becomes tempstr and overwrites tbxAmt,
        /// so any separately typed refund amount is replaced. Example: entering 50 sets both boxes
        /// to 50.
        /// </summary>
        private void tbxSavAmt_Leave(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(tbxSavAmt.Text.Trim()))
            {
                if (!CommonMethod.IsDigit(tbxSavAmt.Text.Trim()))
                {
                    MessageBox.Show("请输入有效金额",RetailGlobal.AppTitle);
                    tbxSavAmt.Text = tempstr;
                    tbxAmt.Text = tempstr;
                    tbxSavAmt.Focus();
                    return;
                }

                
                if (Convert.ToDecimal(tbxSavAmt.Text.Trim()) < 0 && cmbMemo.SelectedIndex == 0)
                {
                    MessageBox.Show("反冲：请输入大于 0 的金额", RetailGlobal.AppTitle);
                    tbxSavAmt.Text = tempstr;
                    tbxAmt.Text = tempstr;
                    return;
                }

                if (Convert.ToDecimal(tbxSavAmt.Text.Trim()) >= 9999999)
                {
                    MessageBox.Show("反冲金额数值过大，须小于9999999。", RetailGlobal.AppTitle);
                    tbxSavAmt.Text = tempstr;
                    tbxAmt.Text = tempstr;
                    return;
                }
                if (SIString.TryDec(tbxAmt.Text.Trim()) >= 9999999)
                {
                    MessageBox.Show("实退金额数值过大，须小于9999999。", RetailGlobal.AppTitle);
                    tbxSavAmt.Text = tempstr;
                    tbxAmt.Text = tempstr;
                    return;
                }
                tempstr = tbxSavAmt.Text;
                tbxAmt.Text = tbxSavAmt.Text;

            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Stops the timer before the form closes.
            timer1.Enabled = false;
            Close();
        }

        #region 微支付

        /// <summary>
        /// Refunds payAmt through the WeChat library, logging the start and the completion, and
        /// returns true only on a Success status. curFlowNo is passed from its ninth character on,
        /// with the amount in cents (for example 8.50 becomes 850) as both refund and total, and
        /// `other` as the original order. Exceptions inside the refund show a message and return
        /// false; the outer handler logs a failure entry first.
        /// </summary>
        private bool PayWXF(decimal payAmt,string curFlowNo,string other)
        {
            string flowNo=string.Empty;
            try
            {
                flowNo = Gfunc.GetFlowNo(false);

                RetailGlobal.OperLogger.WriteLog(new LoggerModel()
                {
                    sheetNo = flowNo,
                    operType = "TOT",
                    money = payAmt,
                    strMemo = "微支付准备数据..",
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                });

                try
                {
                      
                    PayWx payClass = new PayWx();
                    TradePayResponse queryFundOrderResult = new TradePayResponse();

                    queryFundOrderResult = payClass.ReFund(RetailGlobal.IsHX_WXANDZFB, 0, curFlowNo.Substring(8),Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100),
                        Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100), other, "条码支付-" + RetailGlobal.BranchName,
                        new List<Evmetor.Payments.Model.Good>());
                    //long refundAmount, long totalAmount, 退款金额，总金额

                    if (queryFundOrderResult.TradeStatus != Evmetor.Payments.Model.TradeStatus.Success)
                    {
                        MessageBox.Show("微支付付款失败或被取消！",  RetailGlobal.AppTitle);
                        return false;
                    }

                    //写日志

                    RetailGlobal.OperLogger.WriteLog(new LoggerModel()
                    {
                        sheetNo = Gfunc.GetFlowNo(false),
                        operType = "TOT",
                        money = payAmt,
                        strMemo = "微支付已完成..",
                        operId = RetailGlobal.CashierNo,
                        itemNo = "",
                        salePrice = 0,
                        isGenFlowNo = false
                    });


                }
                catch (Exception ex)
                {
                    string warningmessage = string.Format("微支付付款时异常:{0}", ex.Message);
                    Gfunc.WriteErrorLog(warningmessage);
                    MessageBox.Show(warningmessage,RetailGlobal.AppName);
                    return false;
                }

            }
            catch (Exception ex)
            {
                string currentLog = Gfunc.GetFlowNo(false);
                //写日志
                RetailGlobal.OperLogger.WriteLog(new LoggerModel()
                {
                    sheetNo = currentLog,
                    operType = "TOT",
                    money = payAmt,
                    strMemo = "支付异常,微支付失败..",
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                });

                MessageBox.Show("支付异常：" + ex.Message,RetailGlobal.AppTitle);
                return false;
            }
            return true;
        }

        #endregion


        /// <summary>
        /// Asks whether to retry the failed server write. Yes repeats the server write and, on
        /// success, the local write, setting bl true. A further failure asks again through a
        /// recursive call. No shows the card, flow number and amount for manual follow-up and sets
        /// bl false.
        /// </summary>
        private void ShowMessage(string sheetNo, decimal addAmt, decimal addAcc, decimal payAmt, string strResidual, string payType, ref bool bl
           ,string paymemo,string retmemo,string saleId, bool isSpecSav, decimal specAccNum, string voucherNo)
        {
            DialogResult dr = MessageBox.Show(string.Format("卡号[{0}]金额充值到数据库失败，是否重试！",
                        CardNo), RetailGlobal.AppTitle, MessageBoxButtons.YesNo);

            if (dr == DialogResult.Yes)
            {
                if (
                    RetailGlobal.ServerBll.SavCardInverseAmt(RetailGlobal.BranchNo, RetailGlobal.CashierNo, RetailGlobal.ShiftNumber, sheetNo,
                        CardId, CardNo, addAmt, addAcc, strResidual, payAmt,payType,paymemo + "#" + retmemo, saleId, isSpecSav, specAccNum, voucherNo))
                {
                    RetailGlobal.Bll.SavCardAddAmtByRMB(RetailGlobal.BranchNo, RetailGlobal.CashierNo, RetailGlobal.ShiftNumber, sheetNo,
                            CardId, CardNo, payAmt, payType, cmbMemo.SelectedIndex, retmemo, saleId);
                    //成功，跳出
                    bl = true;
                }
                else
                {
                    ShowMessage(sheetNo, addAmt, addAcc, payAmt, strResidual, payType, ref bl,paymemo, retmemo, saleId, isSpecSav, specAccNum, voucherNo);
                }
            }
            else
            {
                MessageBox.Show(string.Format("卡号[{0}]金额充值到数据库失败，支付金额[{2}]元，单据流水号[{1}]，请截图并联系系统管理员！",
                    CardNo, sheetNo,payAmt), RetailGlobal.AppTitle);
                bl = false;
            }
        }



        #region 鼠标键盘相关事件
        /// <summary>
        /// When keyed entry is turned off, every key in the card box is marked handled.
        /// </summary>
        private void tbxCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (!RetailGlobal.IsVipKeyInputSave)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Each tick, when keyed entry is not allowed, empties the card box if it has focus and
        /// clears the clipboard.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!RetailGlobal.IsVipKeyInput)
            {
                if (tbxCardNo.Focused)
                {
                    tbxCardNo.Text = "";
                }

              Clipboard.Clear();

            }
        }

        /// <summary>
        /// Switching between card-number and scan mode returns focus to the card box.
        /// </summary>
        private void rbnCardNo1_CheckedChanged(object sender, EventArgs e)
        {
            tbxCardNo.Focus();
        }

        /// <summary>
        /// The on-screen keypad's card value is looked up only when the cashier confirms with OK.
        /// </summary>
        private void btnKeyBoard_Click(object sender, EventArgs e)
        {
            FrmNum frm = new FrmNum("请输入卡号", true);
            DialogResult dr = frm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                tbxCardNo.Text = frm.Card;

                GetCardId();
            }


        }

        /// <summary>
        /// Identifies the member by face when the feature is enabled. An unregistered install stops
        /// once TryFaceTimes exceeds 2, and a trial is counted only after a face is found. The face
        /// id is mapped to a store card id, and the card then gets the same stored-value checks as
        /// the other lookups. Exceptions are only logged, with no message to the cashier.
        /// </summary>
        private void btnGetFaceId_Click(object sender, EventArgs e)
        {
            if (RetailGlobal.IsUseFace)
            {
                try
                {
                    if (!RetailGlobal.IsFaceRegister && RetailGlobal.TryFaceTimes > 2)
                    {
                        MessageBox.Show("人脸识别功能试用次数已用完！", RetailGlobal.AppTitle);
                        return;
                    }

                    FaceRecognition.Model.FaceData faceData = new FaceRecognition.Model.FaceData();
                    FaceRecognition.Model.ParentCtrlInfo parentInfo = new FaceRecognition.Model.ParentCtrlInfo()
                    {
                        Size = this.Size,
                        Locatoion = this.Location
                    };
                    faceData = FaceRecognition.FaceMarager.SelectFaceData(parentInfo, false);

                    if (faceData == null || faceData.FaceID == null)
                    {
                        MessageBox.Show("未查询到平台上的会员信息，请先注册", RetailGlobal.AppTitle);
                        return;
                    }

                    if (!RetailGlobal.IsFaceRegister)
                    {
                        RetailGlobal.TryFaceTimes++;
                    }

                    string cardID = RetailGlobal.ServerBll.FaceCardId(faceData.FaceID);

                    if (string.IsNullOrEmpty(cardID))
                    {
                        MessageBox.Show("未查询到门店的会员信息，请先注册", RetailGlobal.AppTitle);
                        return;
                    }


                    t_rm_vip_info vip = CommonMethod.GetVipAllInfoOther(cardID, 2, "",false);
                    if (vip != null)
                    {
                        if (vip.saving_flag == "0")
                        {
                            MessageBox.Show("该卡没有储值功能", RetailGlobal.AppTitle);
                            CleanDisplay();
                            return;
                        }
                        if (vip.sav_end_date != null && vip.sav_start_date != null)
                        {
                            if ((vip.sav_end_date.Value - RetailGlobal.DefDateTime).Days < 0
                                || (vip.sav_start_date.Value - RetailGlobal.DefDateTime).Days > 0)
                            {
                                MessageBox.Show("该卡不在储值有效期内", RetailGlobal.AppTitle);
                                CleanDisplay();
                                return;
                            }
                        }

                    }

                    SetVipInfo(vip);

                   


                }
                catch (Exception ex)
                {
                    Gfunc.WriteErrorLog("人脸识别会员查询异常，异常信息：" + ex.Message);
                }
            }
            else
            {
                MessageBox.Show("未开启人脸识别功能！", RetailGlobal.AppTitle);
            }

        }

        #region 营业员选择

        /// <summary>
        /// 获取营业员列表
        /// </summary>
        private void btnSaleMan_Click(object sender, EventArgs e)
        {
            // The display is refreshed only when a salesperson was actually chosen.
            bool getSaler = GetSaleManList();
            if (getSaler && !string.IsNullOrEmpty(_saleMan))
            {
                SetSaleMan();
            }
        }

        /// <summary>
        /// 调用营业员选择画面
        /// </summary>
        /// <returns></returns>
        private bool GetSaleManList()
        {
            // txtSaleMan normally holds "[code]name", so the bracket test makes the filter empty
            // and the branch list is unfiltered. More than one row opens a picker, exactly one row
            // is taken directly from columns 0 and 1, and none shows a message and redraws the
            // current choice.
            string strNo = txtSaleMan.Text;
            string num = string.Empty;

            if (string.IsNullOrEmpty(strNo) || strNo.Contains("[") || strNo.Contains("]"))
            {
                num = "";
            }
            else
            {
                num = strNo.Replace("[", "").Replace("]", "");
            }
            DataTable dt = RetailGlobal.Bll.getSaleManList(RetailGlobal.BranchNo, num);

            if (dt != null && dt.Rows.Count > 1)
            {
                FrmSalerList frm = new FrmSalerList(dt);
                DialogResult dlg = frm.ShowDialog();
                if (dlg == DialogResult.OK)
                {
                    _saleMan = frm.SaleMan;
                    _saleName = frm.SaleName;
                    return true;
                }
                return false;
            }
            else if (dt.Rows.Count == 1)
            {
                _saleMan = dt.Rows[0][0].ToString();
                _saleName = dt.Rows[0][1].ToString();
                return true;
            }
            else
            {
                MessageBox.Show("没有找到相关营业员信息或该营业员已被禁用，请重新输入！",RetailGlobal.AppTitle);
                SetSaleMan();
                return false;
            }
        }

        /// <summary>
        /// 设置营业员
        /// </summary>
        private void SetSaleMan()
        {
            // Only when both code and name are empty does the default "9999" salesperson fill in.
            if (string.IsNullOrEmpty(_saleMan) && string.IsNullOrEmpty(_saleName))
            {
                _saleName = "默认营业员";
                _saleMan = "9999";
            }
            txtSaleMan.Text = "[" + _saleMan + "]" + _saleName;
        }

        /// <summary>
        /// 获取营业员工号
        /// </summary>
        /// <returns></returns>
        private string GetSaleMan()
        {
            // Parses the code between the brackets; for example "[1001]Name" gives "1001". An
            // empty box or text not starting with "[" gives "9999".
            string retVal = "9999";

            if (string.IsNullOrEmpty(txtSaleMan.Text))
            {
                return retVal;
            }
            if (txtSaleMan.Text.StartsWith("["))
            {
                string text = txtSaleMan.Text;
                int end = text.IndexOf("]");
                retVal = text.Substring(1, end - 1);
            }
            return retVal;
        }

        #endregion

        /// <summary>
        /// 对非正常卡号长度标签进行填充
        ///     二个汉字的中间一个空格
        ///     三个汉字的中间各1个空格
        ///     四个汉字(以上)的中间不变（原正常状态）
        /// </summary>
        /// <param name="oriText"></param>
        /// <returns></returns>
        private static string StringFill(string oriText)
        {
            if (oriText.Length == 2)
            {
                oriText = oriText.Substring(0, 1) + "    " + oriText.Substring(1, 1);
            }
            else if (oriText.Length == 3)
            {
                oriText = oriText.Substring(0, 1) + " " + oriText.Substring(1, 1) + " " + oriText.Substring(2, 1);
            }
            oriText += "：";
            return oriText;
        }


        #endregion

        #region 专项储值功能

        /// <summary>
        /// 专项列表单击事件 - 自动计算专项金额
        /// 1，同一单据明细只允许选择一次，记住上次最后一次选择的行
        /// 2，选择专项则直接选择使用专项金额，且不允许修改
        /// 3，当反冲部分金额原储值部分时，只允许选择一次对应专项或通用一次，多次选择只保留最后一次操作，但选择过程不影响实际效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            DataGridView dgvList = sender as DataGridView;
            if (dgvList == null) { return; }
            if (e.RowIndex < 0 || e.ColumnIndex < 0) { return; }

            if (!(dgvList.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewCheckBoxCell))
            {
                return;
            }
            DataGridViewCheckBoxCell dgvCheckCell = dgvList.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;

            if (true.Equals(dgvCheckCell.EditedFormattedValue))
            {
                //点击行选中，自动计算可反冲金额
                foreach (DataGridViewRow dr in dgvList.Rows)
                {
                    if (dr.Cells["chk_item"] is DataGridViewCheckBoxCell)
                    {
                        if (true.Equals((dr.Cells["chk_item"] as DataGridViewCheckBoxCell).EditedFormattedValue))
                        {
                            //判断是否为当前行
                            if (dr.Index == e.RowIndex)
                            {
                                string spFlag = SIString.TryStr(dr.Cells["specsav_flag"].Value);
                                string strAmt = SIString.TryStr(dr.Cells["real_amt"].Value);
                                decimal realAmt = SIString.TryDec(strAmt);
                                string strAvaAmt = SIString.TryStr(dr.Cells["avai_amt"].Value);
                                decimal avaiAmt = SIString.TryDec(strAvaAmt);
                                if ("1".Equals(spFlag))
                                {
                                    if (realAmt < avaiAmt)
                                    {
                                        tbxAmt.Text = realAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                                    }
                                    else
                                    {
                                        tbxAmt.Text = avaiAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                                    }
                                }
                                else
                                {
                                    tbxAmt.Text = realAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                                }
                                tbxSavAmt.Text = avaiAmt.ToString(RetailGlobal.PosSaleAmtPoint);

                                //自动选择付款方式
                                string payFlag = SIString.TryStr(dr.Cells["other"].Value);
                                // Rows with a mobile order number select their original pay code
                                // through SetSelectedPayment; rows without one fall back to RMB.
                                string select_payway = "RMB";
                                if (!string.IsNullOrEmpty(payFlag))
                                {
                                    select_payway = SIString.TryStr(dr.Cells["pay_way"].Value);
                                }
                                SetSelectedPayment(select_payway);

                            }
                            else
                            {
                                dr.Cells["chk_item"].Value = "0";
                            }
                        }
                    }
                }

            }
            else
            {
                // Unticking a row resets both amount boxes to "0.00".
                tbxSavAmt.Text =tbxAmt.Text= "0.00";
            }

        }

        #endregion

        private void btnHelp_Click(object sender, EventArgs e)
        {
            if (plExHelp.Visible)
            {
                plExHelp.Visible = false;
            }
        }

        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            // Toggles the help panel and centres it over the form when it is shown.
            if (this.plExHelp.Visible)
            {
                this.plExHelp.Visible = false;
                return;
            }
            this.plExHelp.Location = new Point((this.Width - this.plExHelp.Width) / 2,
                (this.Bounds.Height - this.plExHelp.Height) / 2);
            this.plExHelp.Visible = true;
            this.plExHelp.BringToFront();
        }

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The chk_item column uses "1"/"0" as its true/false values, which
        /// SaveCardAmt compares against. The grid columns bind by the names projected in
        /// GetReversibleSavList. KeyPreview is on so the form's KeyDown sees shortcut keys first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSavCardReverse));
            this.lbRemain2 = new System.Windows.Forms.Label();
            this.lbName2 = new System.Windows.Forms.Label();
            this.lbCardType = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnKeyBoard = new ButtonEx(this.components);
            this.btnGetFaceId = new ButtonEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbnCardNo2 = new System.Windows.Forms.RadioButton();
            this.rbnCardNo1 = new System.Windows.Forms.RadioButton();
            this.lbId1 = new TextBoxEx(this.components);
            this.lbRemain1 = new TextBoxEx(this.components);
            this.btnReadIC = new ButtonEx(this.components);
            this.tbxSavAmt = new TextBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.tbxAmt = new TextBoxEx(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.tbxCardNo = new TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbSaleMan = new System.Windows.Forms.Label();
            this.cmbMemo = new System.Windows.Forms.ComboBox();
            this.lbMemo1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cbPayName = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lbId2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbInfo = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lbTitle = new System.Windows.Forms.Label();
            this.btnCancel = new ButtonEx(this.components);
            this.btnOk = new ButtonEx(this.components);
            this.lblaccflag = new System.Windows.Forms.Label();
            this.btnSaleMan = new ButtonEx(this.components);
            this.txtSaleMan = new TextBoxEx(this.components);
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.chk_item = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.flow_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.consum_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.real_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ope_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.specsav_desc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.other = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_des = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_way = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.specsav_flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.card_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.avai_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.check_flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.check_items = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelEx1 = new LabelEx(this.components);
            this.plExHelp = new PanelEx(this.components);
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnHelp = new ButtonEx(this.components);
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.plExHelp.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbRemain2
            // 
            this.lbRemain2.AutoSize = true;
            this.lbRemain2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbRemain2.ForeColor = System.Drawing.Color.Red;
            this.lbRemain2.Location = new System.Drawing.Point(94, 57);
            this.lbRemain2.Name = "lbRemain2";
            this.lbRemain2.Size = new System.Drawing.Size(64, 16);
            this.lbRemain2.TabIndex = 0;
            this.lbRemain2.Text = "label13";
            // 
            // lbName2
            // 
            this.lbName2.AutoSize = true;
            this.lbName2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbName2.Location = new System.Drawing.Point(94, 26);
            this.lbName2.Name = "lbName2";
            this.lbName2.Size = new System.Drawing.Size(64, 16);
            this.lbName2.TabIndex = 0;
            this.lbName2.Text = "label14";
            this.lbName2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbCardType
            // 
            this.lbCardType.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCardType.Location = new System.Drawing.Point(79, 298);
            this.lbCardType.Name = "lbCardType";
            this.lbCardType.Size = new System.Drawing.Size(125, 14);
            this.lbCardType.TabIndex = 0;
            this.lbCardType.Text = "label11";
            this.lbCardType.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.groupBox2.Controls.Add(this.btnKeyBoard);
            this.groupBox2.Controls.Add(this.btnGetFaceId);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this.lbId1);
            this.groupBox2.Controls.Add(this.lbRemain1);
            this.groupBox2.Controls.Add(this.btnReadIC);
            this.groupBox2.Controls.Add(this.tbxSavAmt);
            this.groupBox2.Controls.Add(this.lbCardType);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.tbxAmt);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.tbxCardNo);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.groupBox2.Location = new System.Drawing.Point(301, 38);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(397, 119);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "识别会员";
            // 
            // btnKeyBoard
            // 
            this.btnKeyBoard.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyBoard.Location = new System.Drawing.Point(243, 46);
            this.btnKeyBoard.Name = "btnKeyBoard";
            this.btnKeyBoard.Size = new System.Drawing.Size(63, 29);
            this.btnKeyBoard.TabIndex = 29;
            this.btnKeyBoard.Text = "键盘";
            this.btnKeyBoard.UseVisualStyleBackColor = true;
            this.btnKeyBoard.Click += new System.EventHandler(this.btnKeyBoard_Click);
            // 
            // btnGetFaceId
            // 
            this.btnGetFaceId.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetFaceId.Location = new System.Drawing.Point(243, 78);
            this.btnGetFaceId.Name = "btnGetFaceId";
            this.btnGetFaceId.Size = new System.Drawing.Size(143, 29);
            this.btnGetFaceId.TabIndex = 57;
            this.btnGetFaceId.Text = "人脸识别(F12)";
            this.btnGetFaceId.UseVisualStyleBackColor = true;
            this.btnGetFaceId.Click += new System.EventHandler(this.btnGetFaceId_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbnCardNo2);
            this.panel1.Controls.Add(this.rbnCardNo1);
            this.panel1.Location = new System.Drawing.Point(243, 14);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(142, 27);
            this.panel1.TabIndex = 26;
            // 
            // rbnCardNo2
            // 
            this.rbnCardNo2.AutoSize = true;
            this.rbnCardNo2.Location = new System.Drawing.Point(93, 5);
            this.rbnCardNo2.Name = "rbnCardNo2";
            this.rbnCardNo2.Size = new System.Drawing.Size(47, 16);
            this.rbnCardNo2.TabIndex = 1;
            this.rbnCardNo2.Text = "扫码";
            this.rbnCardNo2.UseVisualStyleBackColor = true;
            // 
            // rbnCardNo1
            // 
            this.rbnCardNo1.AutoSize = true;
            this.rbnCardNo1.Checked = true;
            this.rbnCardNo1.Location = new System.Drawing.Point(4, 5);
            this.rbnCardNo1.Name = "rbnCardNo1";
            this.rbnCardNo1.Size = new System.Drawing.Size(83, 16);
            this.rbnCardNo1.TabIndex = 0;
            this.rbnCardNo1.TabStop = true;
            this.rbnCardNo1.Text = "读会员卡号";
            this.rbnCardNo1.UseVisualStyleBackColor = true;
            this.rbnCardNo1.CheckedChanged += new System.EventHandler(this.rbnCardNo1_CheckedChanged);
            // 
            // lbId1
            // 
            this.lbId1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbId1.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.lbId1.Location = new System.Drawing.Point(86, 280);
            this.lbId1.MaxLength = 10;
            this.lbId1.Multiline = true;
            this.lbId1.Name = "lbId1";
            this.lbId1.ReadOnly = true;
            this.lbId1.Size = new System.Drawing.Size(141, 27);
            this.lbId1.TabIndex = 22;
            this.lbId1.Text = "0.00";
            this.lbId1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lbId1.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // lbRemain1
            // 
            this.lbRemain1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbRemain1.ForeColor = System.Drawing.Color.Red;
            this.lbRemain1.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.lbRemain1.Location = new System.Drawing.Point(85, 285);
            this.lbRemain1.MaxLength = 10;
            this.lbRemain1.Multiline = true;
            this.lbRemain1.Name = "lbRemain1";
            this.lbRemain1.ReadOnly = true;
            this.lbRemain1.Size = new System.Drawing.Size(122, 27);
            this.lbRemain1.TabIndex = 21;
            this.lbRemain1.Text = "0.00";
            this.lbRemain1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lbRemain1.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // btnReadIC
            // 
            this.btnReadIC.ForeColor = System.Drawing.Color.Transparent;
            this.btnReadIC.Location = new System.Drawing.Point(312, 46);
            this.btnReadIC.Name = "btnReadIC";
            this.btnReadIC.Size = new System.Drawing.Size(74, 29);
            this.btnReadIC.TabIndex = 2;
            this.btnReadIC.Text = "读卡(F1)";
            this.btnReadIC.UseVisualStyleBackColor = true;
            this.btnReadIC.Click += new System.EventHandler(this.btnReadIC_Click);
            // 
            // tbxSavAmt
            // 
            this.tbxSavAmt.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxSavAmt.ForeColor = System.Drawing.Color.Red;
            this.tbxSavAmt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxSavAmt.Location = new System.Drawing.Point(77, 49);
            this.tbxSavAmt.MaxLength = 10;
            this.tbxSavAmt.Name = "tbxSavAmt";
            this.tbxSavAmt.Size = new System.Drawing.Size(162, 26);
            this.tbxSavAmt.TabIndex = 3;
            this.tbxSavAmt.Text = "0.00";
            this.tbxSavAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbxSavAmt.TextMargin = new System.Windows.Forms.Padding(0);
            this.tbxSavAmt.Leave += new System.EventHandler(this.tbxSavAmt_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(7, 298);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 14);
            this.label2.TabIndex = 0;
            this.label2.Text = "卡 类 型：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Visible = false;
            // 
            // tbxAmt
            // 
            this.tbxAmt.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxAmt.ForeColor = System.Drawing.Color.Red;
            this.tbxAmt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxAmt.Location = new System.Drawing.Point(77, 81);
            this.tbxAmt.MaxLength = 10;
            this.tbxAmt.Name = "tbxAmt";
            this.tbxAmt.Size = new System.Drawing.Size(162, 26);
            this.tbxAmt.TabIndex = 4;
            this.tbxAmt.TabStop = false;
            this.tbxAmt.Text = "0.00";
            this.tbxAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbxAmt.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 88);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 9;
            this.label7.Text = "实退金额：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbxCardNo
            // 
            this.tbxCardNo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxCardNo.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxCardNo.Location = new System.Drawing.Point(78, 15);
            this.tbxCardNo.MaxLength = 64;
            this.tbxCardNo.Name = "tbxCardNo";
            this.tbxCardNo.Size = new System.Drawing.Size(161, 26);
            this.tbxCardNo.TabIndex = 1;
            this.tbxCardNo.TextMargin = new System.Windows.Forms.Padding(0);
            this.tbxCardNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxCardNo_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "卡    号：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 56);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "反冲金额：";
            // 
            // lbSaleMan
            // 
            this.lbSaleMan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbSaleMan.AutoSize = true;
            this.lbSaleMan.Location = new System.Drawing.Point(439, 357);
            this.lbSaleMan.Name = "lbSaleMan";
            this.lbSaleMan.Size = new System.Drawing.Size(65, 12);
            this.lbSaleMan.TabIndex = 55;
            this.lbSaleMan.Text = "营 业 员：";
            this.lbSaleMan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbMemo
            // 
            this.cmbMemo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbMemo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMemo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbMemo.FormattingEnabled = true;
            this.cmbMemo.Items.AddRange(new object[] {
            "储值卡充值"});
            this.cmbMemo.Location = new System.Drawing.Point(295, 350);
            this.cmbMemo.Name = "cmbMemo";
            this.cmbMemo.Size = new System.Drawing.Size(138, 24);
            this.cmbMemo.TabIndex = 32;
            // 
            // lbMemo1
            // 
            this.lbMemo1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbMemo1.AutoSize = true;
            this.lbMemo1.Location = new System.Drawing.Point(229, 357);
            this.lbMemo1.Name = "lbMemo1";
            this.lbMemo1.Size = new System.Drawing.Size(65, 12);
            this.lbMemo1.TabIndex = 31;
            this.lbMemo1.Text = "备    注：";
            this.lbMemo1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(19, 357);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 16;
            this.label9.Text = "付款方式：";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbPayName
            // 
            this.cbPayName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbPayName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPayName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbPayName.FormattingEnabled = true;
            this.cbPayName.Location = new System.Drawing.Point(86, 350);
            this.cbPayName.Name = "cbPayName";
            this.cbPayName.Size = new System.Drawing.Size(137, 24);
            this.cbPayName.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(30, 89);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "证 件 号：";
            // 
            // lbId2
            // 
            this.lbId2.AutoSize = true;
            this.lbId2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbId2.Location = new System.Drawing.Point(94, 85);
            this.lbId2.Name = "lbId2";
            this.lbId2.Size = new System.Drawing.Size(152, 16);
            this.lbId2.TabIndex = 0;
            this.lbId2.Text = "000000000000000000";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(30, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "姓    名：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(30, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "卡 余 额：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbInfo
            // 
            this.lbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbInfo.ForeColor = System.Drawing.Color.Blue;
            this.lbInfo.Location = new System.Drawing.Point(86, 395);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(416, 19);
            this.lbInfo.TabIndex = 11;
            this.lbInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lbTitle
            // 
            this.lbTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lbTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Location = new System.Drawing.Point(0, 0);
            this.lbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(704, 35);
            this.lbTitle.TabIndex = 17;
            this.lbTitle.Text = "储值卡反冲";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(606, 390);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 29);
            this.btnCancel.TabIndex = 26;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.ForeColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(520, 390);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(86, 29);
            this.btnOk.TabIndex = 25;
            this.btnOk.Text = "确认(F2)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblaccflag
            // 
            this.lblaccflag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblaccflag.AutoSize = true;
            this.lblaccflag.Location = new System.Drawing.Point(62, 398);
            this.lblaccflag.Name = "lblaccflag";
            this.lblaccflag.Size = new System.Drawing.Size(11, 12);
            this.lblaccflag.TabIndex = 28;
            this.lblaccflag.Text = "0";
            this.lblaccflag.Visible = false;
            // 
            // btnSaleMan
            // 
            this.btnSaleMan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaleMan.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleMan.ForeColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.Location = new System.Drawing.Point(645, 350);
            this.btnSaleMan.Name = "btnSaleMan";
            this.btnSaleMan.Size = new System.Drawing.Size(39, 26);
            this.btnSaleMan.TabIndex = 62;
            this.btnSaleMan.Text = "选择";
            this.btnSaleMan.UseVisualStyleBackColor = true;
            this.btnSaleMan.Click += new System.EventHandler(this.btnSaleMan_Click);
            // 
            // txtSaleMan
            // 
            this.txtSaleMan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtSaleMan.Enabled = false;
            this.txtSaleMan.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSaleMan.Location = new System.Drawing.Point(506, 350);
            this.txtSaleMan.MaxLength = 4;
            this.txtSaleMan.Name = "txtSaleMan";
            this.txtSaleMan.ReadOnly = true;
            this.txtSaleMan.Size = new System.Drawing.Size(135, 26);
            this.txtSaleMan.TabIndex = 61;
            this.txtSaleMan.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lbName2);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.lbRemain2);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.lbId2);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Location = new System.Drawing.Point(11, 38);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(284, 119);
            this.groupBox4.TabIndex = 31;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "储值信息";
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvList.BackgroundColor = System.Drawing.Color.White;
            this.dgvList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.chk_item,
            this.flow_no,
            this.consum_amt,
            this.real_amt,
            this.pay_name,
            this.ope_date,
            this.specsav_desc,
            this.other,
            this.oper_des,
            this.pay_way,
            this.specsav_flag,
            this.card_id,
            this.avai_amt,
            this.check_flag,
            this.check_items});
            this.dgvList.EnableHeadersVisualStyles = false;
            this.dgvList.Location = new System.Drawing.Point(6, 16);
            this.dgvList.Name = "dgvList";
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.Size = new System.Drawing.Size(675, 154);
            this.dgvList.TabIndex = 123;
            this.dgvList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellContentClick);
            // 
            // chk_item
            // 
            this.chk_item.DataPropertyName = "chk_item";
            this.chk_item.FalseValue = "0";
            this.chk_item.HeaderText = "选择";
            this.chk_item.Name = "chk_item";
            this.chk_item.TrueValue = "1";
            this.chk_item.Width = 50;
            // 
            // flow_no
            // 
            this.flow_no.DataPropertyName = "flow_no";
            this.flow_no.HeaderText = "充值流水号";
            this.flow_no.Name = "flow_no";
            this.flow_no.ReadOnly = true;
            this.flow_no.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.flow_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.flow_no.Width = 140;
            // 
            // consum_amt
            // 
            this.consum_amt.DataPropertyName = "consum_amt";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.consum_amt.DefaultCellStyle = dataGridViewCellStyle3;
            this.consum_amt.HeaderText = "充值金额";
            this.consum_amt.Name = "consum_amt";
            this.consum_amt.ReadOnly = true;
            this.consum_amt.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.consum_amt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.consum_amt.Width = 80;
            // 
            // real_amt
            // 
            this.real_amt.DataPropertyName = "real_amt";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.real_amt.DefaultCellStyle = dataGridViewCellStyle4;
            this.real_amt.HeaderText = "实付金额";
            this.real_amt.Name = "real_amt";
            this.real_amt.ReadOnly = true;
            this.real_amt.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.real_amt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.real_amt.Width = 80;
            // 
            // pay_name
            // 
            this.pay_name.DataPropertyName = "pay_name";
            this.pay_name.HeaderText = "付款方式";
            this.pay_name.Name = "pay_name";
            this.pay_name.ReadOnly = true;
            this.pay_name.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.pay_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ope_date
            // 
            this.ope_date.DataPropertyName = "ope_date";
            this.ope_date.HeaderText = "充值日期";
            this.ope_date.Name = "ope_date";
            this.ope_date.ReadOnly = true;
            this.ope_date.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ope_date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ope_date.Width = 110;
            // 
            // specsav_desc
            // 
            this.specsav_desc.DataPropertyName = "specsav_desc";
            this.specsav_desc.HeaderText = "专项储值";
            this.specsav_desc.Name = "specsav_desc";
            this.specsav_desc.ReadOnly = true;
            this.specsav_desc.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.specsav_desc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.specsav_desc.Width = 70;
            // 
            // other
            // 
            this.other.DataPropertyName = "other";
            this.other.HeaderText = "移动支付交易订单号";
            this.other.Name = "other";
            this.other.ReadOnly = true;
            this.other.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.other.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.other.Width = 200;
            // 
            // oper_des
            // 
            this.oper_des.DataPropertyName = "oper_des";
            this.oper_des.HeaderText = "业务说明";
            this.oper_des.Name = "oper_des";
            this.oper_des.ReadOnly = true;
            this.oper_des.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.oper_des.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pay_way
            // 
            this.pay_way.DataPropertyName = "pay_way";
            this.pay_way.HeaderText = "pay_way";
            this.pay_way.Name = "pay_way";
            this.pay_way.ReadOnly = true;
            this.pay_way.Visible = false;
            // 
            // specsav_flag
            // 
            this.specsav_flag.DataPropertyName = "specsav_flag";
            this.specsav_flag.HeaderText = "specsav_flag";
            this.specsav_flag.Name = "specsav_flag";
            this.specsav_flag.ReadOnly = true;
            this.specsav_flag.Visible = false;
            // 
            // card_id
            // 
            this.card_id.DataPropertyName = "card_id";
            this.card_id.HeaderText = "card_id";
            this.card_id.Name = "card_id";
            this.card_id.ReadOnly = true;
            this.card_id.Visible = false;
            // 
            // avai_amt
            // 
            this.avai_amt.DataPropertyName = "avai_amt";
            this.avai_amt.HeaderText = "avai_amt";
            this.avai_amt.Name = "avai_amt";
            this.avai_amt.ReadOnly = true;
            this.avai_amt.Visible = false;
            // 
            // check_flag
            // 
            this.check_flag.DataPropertyName = "check_flag";
            this.check_flag.HeaderText = "check_flag";
            this.check_flag.Name = "check_flag";
            this.check_flag.ReadOnly = true;
            this.check_flag.Visible = false;
            // 
            // check_items
            // 
            this.check_items.DataPropertyName = "check_items";
            this.check_items.HeaderText = "check_items";
            this.check_items.Name = "check_items";
            this.check_items.ReadOnly = true;
            this.check_items.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.dgvList);
            this.groupBox1.Location = new System.Drawing.Point(11, 165);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(687, 176);
            this.groupBox1.TabIndex = 124;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "充值记录";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.ForeColor = System.Drawing.Color.Blue;
            this.labelEx1.IsMatchLbl = false;
            this.labelEx1.Location = new System.Drawing.Point(10, 95);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.RoundeStyle = RoundStyle.None;
            this.labelEx1.Size = new System.Drawing.Size(437, 12);
            this.labelEx1.TabIndex = 125;
            this.labelEx1.Text = "如需退某次充值所赠送的礼券或赠送金额，请务必选择对应的充值记录进行反冲。";
            this.labelEx1.UserProperty = "";
            // 
            // plExHelp
            // 
            this.plExHelp.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.plExHelp.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.plExHelp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.plExHelp.BorderType = System.Windows.Forms.DockStyle.None;
            this.plExHelp.Controls.Add(this.label17);
            this.plExHelp.Controls.Add(this.label16);
            this.plExHelp.Controls.Add(this.label15);
            this.plExHelp.Controls.Add(this.label14);
            this.plExHelp.Controls.Add(this.label13);
            this.plExHelp.Controls.Add(this.label8);
            this.plExHelp.Controls.Add(this.btnHelp);
            this.plExHelp.Controls.Add(this.label12);
            this.plExHelp.Controls.Add(this.labelEx1);
            this.plExHelp.Controls.Add(this.label10);
            this.plExHelp.Controls.Add(this.label11);
            this.plExHelp.DisplayBorder = DisplayBorder.Hide;
            this.plExHelp.IsFastTot = false;
            this.plExHelp.Location = new System.Drawing.Point(720, 151);
            this.plExHelp.Name = "plExHelp";
            this.plExHelp.RoundeStyle = RoundStyle.None;
            this.plExHelp.Size = new System.Drawing.Size(466, 283);
            this.plExHelp.TabIndex = 140;
            this.plExHelp.Visible = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(10, 227);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(239, 12);
            this.label17.TabIndex = 140;
            this.label17.Tag = "0";
            this.label17.Text = "5，如果存在未执行的返利，将会自动终止。";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(10, 205);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(167, 12);
            this.label16.TabIndex = 139;
            this.label16.Tag = "0";
            this.label16.Text = "4，赠送积分将不会自动退还；";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 183);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(383, 12);
            this.label15.TabIndex = 138;
            this.label15.Tag = "0";
            this.label15.Text = "3，赠送礼券（券包）如会员已使用则不会自动退还，反之，终止礼券；";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 161);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(191, 12);
            this.label14.TabIndex = 137;
            this.label14.Tag = "0";
            this.label14.Text = "2，专项储值赠送金额可自动退还；";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 139);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(239, 12);
            this.label13.TabIndex = 136;
            this.label13.Tag = "0";
            this.label13.Text = "1，通用储值分期赠送金额将不会自动退还；";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 117);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 135;
            this.label8.Tag = "0";
            this.label8.Text = "重要提示：";
            // 
            // btnHelp
            // 
            this.btnHelp.ForeColor = System.Drawing.Color.Transparent;
            this.btnHelp.Location = new System.Drawing.Point(371, 243);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(81, 28);
            this.btnHelp.TabIndex = 134;
            this.btnHelp.Text = "确定(Enter)";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.label12.Dock = System.Windows.Forms.DockStyle.Top;
            this.label12.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(0, 0);
            this.label12.Margin = new System.Windows.Forms.Padding(0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(464, 37);
            this.label12.TabIndex = 12;
            this.label12.Text = "帮助";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 51);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(197, 12);
            this.label10.TabIndex = 131;
            this.label10.Tag = "0";
            this.label10.Text = "F1：如果卡类型为IC卡，则读取卡号";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 73);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(233, 12);
            this.label11.TabIndex = 132;
            this.label11.Tag = "0";
            this.label11.Text = "F2：在“读会员卡号”与“扫码”之间切换";
            // 
            // FrmSavCardReverse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.ClientSize = new System.Drawing.Size(704, 462);
            this.Controls.Add(this.plExHelp);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtSaleMan);
            this.Controls.Add(this.btnSaleMan);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.cmbMemo);
            this.Controls.Add(this.lbSaleMan);
            this.Controls.Add(this.lblaccflag);
            this.Controls.Add(this.lbMemo1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.cbPayName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmSavCardReverse";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmSavCardReverse";
            this.Activated += new System.EventHandler(this.FrmSavCardReverse_Activated);
            this.Load += new System.EventHandler(this.FrmSavCardReverse_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSavCardReverse_KeyDown);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.plExHelp.ResumeLayout(false);
            this.plExHelp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// lbRemain2 is more than a label: its text is the balance SaveCardAmt parses for the
        /// balance and top-up checks.
        /// </summary>
        private System.Windows.Forms.Label lbRemain2;
        private System.Windows.Forms.Label lbName2;
        private System.Windows.Forms.Label lbCardType;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private TextBoxEx tbxAmt;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbId2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private TextBoxEx tbxCardNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.Timer timer1;
        private TextBoxEx tbxSavAmt;
        private System.Windows.Forms.Label lbTitle;
        private ButtonEx btnReadIC;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbPayName;
        private TextBoxEx lbRemain1;
        private TextBoxEx lbId1;
        private ButtonEx btnCancel;
        private ButtonEx btnOk;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbnCardNo2;
        private System.Windows.Forms.RadioButton rbnCardNo1;
        private System.Windows.Forms.Label lblaccflag;
        private ButtonEx btnKeyBoard;
        private System.Windows.Forms.Label lbMemo1;
        private System.Windows.Forms.ComboBox cmbMemo;
        private System.Windows.Forms.Label lbSaleMan;
        private ButtonEx btnGetFaceId;
        private System.Windows.Forms.GroupBox groupBox4;
        private ButtonEx btnSaleMan;
        private TextBoxEx txtSaleMan;
        private System.Windows.Forms.DataGridView dgvList;
        private System.Windows.Forms.GroupBox groupBox1;
        private LabelEx labelEx1;
        /// <summary>
        /// Its "1" TrueValue is what SaveCardAmt looks for when finding the ticked top-up.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn chk_item;
        private System.Windows.Forms.DataGridViewTextBoxColumn flow_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn consum_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn real_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn ope_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn specsav_desc;
        private System.Windows.Forms.DataGridViewTextBoxColumn other;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_des;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_way;
        private System.Windows.Forms.DataGridViewTextBoxColumn specsav_flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn card_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn avai_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn check_flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn check_items;
        private PanelEx plExHelp;
        private ButtonEx btnHelp;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label8;

        #endregion
    }
}

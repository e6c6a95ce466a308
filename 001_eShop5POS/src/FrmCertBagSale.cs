/*
 * Sells coupon bundles (券包) to a member at the POS and prints a receipt for the sale. The
 * constructor takes the member and picks a default payment method. The add and delete handlers
 * fill quantityList1 with QuantityItem rows and keep a running total in lblSum. btnOk_Click turns
 * the rows into a flow DataTable, has the server validate it, takes payment through the chosen
 * channel, records the sale on the server and locally, and optionally calls Print. FlowNo and dt
 * keep the last completed sale so the print button and the P key can reprint it, and
 * RetailGlobal.SaleMan is set to the form's chosen salesperson while selling or reprinting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    /// <summary>
    /// 券包销售
    /// </summary>
    public partial class FrmCertBagSale : eShop5POS.FrmBase
    {
        #region 变量

        /// <summary>
        /// 遮盖
        /// </summary>
        private FrmMask _frmMask;

        /// <summary>
        /// 初始化标记
        /// </summary>
        private bool isInit = false;

        /// <summary>
        /// 会员信息
        /// </summary>
        private EVMETOR.MODEL.t_rm_vip_info VipInfo;

        /// <summary>
        /// 已销售的券包流水
        /// </summary>
        private DataTable dt = new DataTable();

        /// <summary>
        /// 流水号
        /// </summary>
        private string FlowNo = string.Empty;

        #endregion

        #region 方法

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="info"></param>
        public FrmCertBagSale(EVMETOR.MODEL.t_rm_vip_info info)
        {
            // The text boxes and labels used below are created in InitializeComponent, so it has
            // to run before any of them is touched.
            this.InitializeComponent();
            // With KeyPreview on, FrmCertBagSale_KeyDown sees keys before the focused control
            // does, so the F-key shortcuts work from any field.
            KeyPreview = true;

            // VipInfo is kept because the reprint paths read the member's card fields from it
            // after the text boxes have been filled.
            VipInfo = info;
            txtCardID.Text = VipInfo.card_id; // 会员号
            txtCardName.Text = VipInfo.vip_name; // 姓名

            // The filter keeps enabled methods (pay_flag '0') that are either one of the listed
            // pay_way codes or any method whose pay_memo is not 系统默认 and whose pay_way is not WZF.
            // btnPaymentType_Click uses the same string, so change both together.
            List<eShop5POS.MODEL.t_bd_payment_info> listPayment = RetailGlobal.Bll.GetPaymentInfo("" +
                @" (pay_way in('RMB','CRD','ZFB','WXF','SAV','SPY') OR (pay_memo<>'系统默认' and pay_way<>'WZF')) and pay_flag='0' ");
            // An empty result means there is nothing to pay with, which is handled in the else
            // branch.
            if (listPayment.Count > 0)
            {
                //按顺序搜索，先找可用的人民币，如果没有，则取第一个支付方式
                List<eShop5POS.MODEL.t_bd_payment_info> listPaymentRMB = listPayment.FindAll(a => a.pay_way == "RMB" && a.acc_flag != '1');
                if (listPaymentRMB.Count > 0)
                {
                    // Tag holds the pay_way code that btnOk_Click reads to choose the payment
                    // channel, and Text holds only the display name.
                    lblPaymentType.Tag = "RMB";
                    lblPaymentType.Text = listPaymentRMB[0].pay_name;
                }
                else
                {
                    // Fallback: the first returned method, taking both its code and its name.
                    lblPaymentType.Tag = listPayment[0].pay_way;
                    lblPaymentType.Text = listPayment[0].pay_name;
                }
            }
            else
            {
                // With no payment method the form is closed from inside the constructor, and
                // LoadData is skipped by the return.
                MessageBox.Show("没有可用的支付方式！", RetailGlobal.AppTitle);
                Close();
                return;
            }

            // LoadData runs only after a default payment method has been found.
            LoadData();
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            // Reads auto_print from the local init file with a default of "1", so the box stays
            // checked unless the file stores another value.
            string prop = Gfunc.GetLocalSysParam("pos", "auto_print", "1", RetailGlobal.InitFile); // 自动打印小票
            // The designer already checks the box before the CheckedChanged handler is attached,
            // so only a stored value other than "1" changes it here; chkprint_CheckedChanged then
            // writes "0" back, which is the value already stored.
            chkprint.Checked = (prop == "1");

            DataGridViewCellStyle dataGridViewCellStyle = null;

            DataGridViewTextBoxColumn dgvcbases_id = new DataGridViewTextBoxColumn();
            dgvcbases_id.HeaderText = "券包编号";
            dgvcbases_id.Name = "certbags_id";
            dgvcbases_id.DataPropertyName = "certbags_id";
            dgvcbases_id.ReadOnly = true;
            dgvcbases_id.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvcbases_id.Width = 120;
            dgvcbases_id.Resizable = DataGridViewTriState.True;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvcbases_id.DefaultCellStyle = dataGridViewCellStyle;

            DataGridViewTextBoxColumn dgvcbases_name = new DataGridViewTextBoxColumn();
            dgvcbases_name.HeaderText = "券包名称";
            dgvcbases_name.Name = "certbags_name";
            dgvcbases_name.DataPropertyName = "certbags_name";
            dgvcbases_name.ReadOnly = true;
            dgvcbases_name.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvcbases_name.Width = 180;
            dgvcbases_name.Resizable = DataGridViewTriState.True;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvcbases_name.DefaultCellStyle = dataGridViewCellStyle;

            DataGridViewTextBoxColumn dgvprice = new DataGridViewTextBoxColumn();
            dgvprice.HeaderText = "售价";
            dgvprice.Name = "certbags_price";
            dgvprice.DataPropertyName = "certbags_price";
            dgvprice.ReadOnly = true;
            dgvprice.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvprice.Width = 120;
            dgvprice.Resizable = DataGridViewTriState.True;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle.Format = RetailGlobal.PosSalePrcPoint;
            dgvprice.DefaultCellStyle = dataGridViewCellStyle;

            DataGridViewTextBoxColumn dgvqty = new DataGridViewTextBoxColumn();
            dgvqty.HeaderText = "数量";
            dgvqty.Name = "qty";
            dgvqty.DataPropertyName = "qty";
            dgvqty.ReadOnly = false;
            dgvqty.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvqty.Width = 120;
            dgvqty.Resizable = DataGridViewTriState.True;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle.Format = "0";
            dgvqty.DefaultCellStyle = dataGridViewCellStyle;
        }

        /// <summary>
        /// 清屏
        /// </summary>
        private void CleanDisplay()
        {
            txtCardID.Text = "";
            txtCardName.Text = "";
            txtCardID.Focus();

        }

        /// <summary>
        /// 创建流水表
        /// </summary>
        /// <returns></returns>
        private DataTable t_vip_certbags_flow()
        {
            // Every column is created without a type, so each one holds strings, and the decimals
            // assigned in btnOk_Click are stored as text. flow_no, branch_no and oper_id are not
            // filled in by btnOk_Click, so they stay DBNull in the rows it sends to the server.
            DataTable dt = new DataTable() { TableName = "t_vip_certbags_flow" };
            DataColumn dc;
            dc = new DataColumn("card_id"); dt.Columns.Add(dc);
            dc = new DataColumn("certbags_id"); dt.Columns.Add(dc);
            dc = new DataColumn("certbags_name"); dt.Columns.Add(dc);
            dc = new DataColumn("sale_num"); dt.Columns.Add(dc);
            dc = new DataColumn("sale_amt"); dt.Columns.Add(dc);
            dc = new DataColumn("certbags_price"); dt.Columns.Add(dc);
            dc = new DataColumn("flow_no"); dt.Columns.Add(dc);
            dc = new DataColumn("branch_no"); dt.Columns.Add(dc);
            dc = new DataColumn("oper_id"); dt.Columns.Add(dc);
            return dt;
        }

        /// <summary>
        /// 销售提交
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // 会员卡号
            string vipNo = txtCardID.Text;
            // 会员名称
            string vipName = txtCardID.Text;
            // 收银员
            string cashierNo = RetailGlobal.CashierNo;
            // 分店号
            string branchNo = RetailGlobal.BranchNo;
            // 付款方式
            string payWay = lblPaymentType.Tag.ToString();


            // A fresh flow table is built on every click, so rows from an earlier attempt are
            // never reused.
            DataTable dtFlow = t_vip_certbags_flow();
            decimal amt = 0M;
            List<string> ids = new List<string>();
            // The loop relies on every child of quantityList1 being a QuantityItem, since the
            // result of the as-cast is used without a null check.
            foreach (Control control in quantityList1.Controls)
            {
                eShop5POS.UI.QuantityItem qty = control as eShop5POS.UI.QuantityItem;
                // The row is only added to the table at the end of the loop body, so an item that
                // is skipped leaves nothing behind.
                DataRow dr = dtFlow.NewRow();
                // TryDec with a fallback of 0 turns an empty or unparseable quantity into 0, and
                // such items are then skipped together with negative quantities.
                decimal sale_num = SIString.TryDec(qty.Quantity, 0);
                if (sale_num <= 0) continue;
                // Line amount is price × quantity: price "12.50" and quantity "3" give 37.50,
                // which is also added to the sale total amt.
                decimal sale_amt = SIString.TryDec(qty.Price, 0) * sale_num;
                amt += sale_amt;
                

                dr["card_id"] = vipNo;
                dr["certbags_id"] = qty.ItemNo;
                dr["certbags_name"] = qty.ItemName;
                dr["sale_num"] = sale_num;
                dr["sale_amt"] = sale_amt;
                dr["certbags_price"] = SIString.TryDec(qty.Price, 0);
                dtFlow.Rows.Add(dr);
                // Ids are wrapped in single quotes before they are handed to CertbagFlowValidator.
                ids.Add("'" + qty.ItemNo + "'");
            }
            // If every item had a quantity of 0 or less, no row exists and the sale stops before
            // any confirmation or payment.
            if (dtFlow.Rows.Count <= 0)
            {
                MessageBox.Show("没有券包数据，请检查是否选择券包或者数量是否为0!", RetailGlobal.AppTitle);
                return;
            }


            // The total shown in the prompt is amt formatted by decimal's default ToString, so
            // 37.50 appears as 37.50.
            if (MessageBox.Show(string.Format("销售券包总金额为{0}，确认销售？", amt), RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // A flow number is taken only after the user confirms. The study-mode branch takes
                // another one, replacing this value.
                FlowNo = Gfunc.GetFlowNo();
                // The previous global salesperson is saved, and the form's choice (txtSaleman.Tag)
                // is used for InCertbagFlow and Print. The saved value is put back at the end of
                // the method on paths that reach it.
                string saleman = RetailGlobal.SaleMan;
                RetailGlobal.SaleMan = Convert.ToString(txtSaleman.Tag);

                if (!RetailGlobal.IsStudyFlag)
                {
                    string payCardId = string.Empty;

                    // A zero-total sale is allowed only with RMB. The check comes after the
                    // confirmation dialog, so the user answers Yes before seeing this message.
                    if (amt == 0 && payWay.Trim().ToUpper() != "RMB")
                    {
                        MessageBox.Show("金额为0时，付款方式必须为人民币现金", RetailGlobal.AppTitle);
                        return;
                    }

                    string msg = string.Empty;

                    // The server validates the bundles before any payment is taken, so a rejected
                    // sale charges nothing.
                    bool canSale = RetailGlobal.ServerBll.CertbagFlowValidator(vipNo, ids.ToArray(), dtFlow, ref msg);
                    if (canSale == false)
                    {
                        MessageBox.Show(msg, RetailGlobal.AppTitle, MessageBoxButtons.OK);
                        return;
                    }

                    //支付宝缴费
                    bool result = true;
                    if (payWay.Trim().ToUpper() == "ZFB")
                    {
                        // Alipay, WeChat, SPY and stored-value payments all test the server
                        // connection first and stop with the same message when it is down.
                        if (!RetailGlobal.ServerBll.TestConnection())
                        {
                            MessageBox.Show("断网情况下无法正常销售券包！", RetailGlobal.AppTitle);
                            return;
                        }

                        // PayZFB receives the full flow number, while the WeChat path and the SPY
                        // path each pass a shortened part of it.
                        result = this.PayZFB(amt, FlowNo);
                    }
                    //微支付
                    else if (payWay.Trim().ToUpper() == "WXF")
                    {
                        // WeChat payment cannot start without the sub-merchant id loaded into
                        // RetailGlobal.WSubMchID.
                        if (string.IsNullOrEmpty(RetailGlobal.WSubMchID))
                        {
                            MessageBox.Show("服务器微支付子商户号未设置，暂不能应用微支付付款！", RetailGlobal.AppTitle);
                            return;
                        }
                        if (!RetailGlobal.ServerBll.TestConnection())
                        {
                            MessageBox.Show("断网情况下无法正常销售券包！", RetailGlobal.AppTitle);
                            return;
                        }

                        result = this.PayWXF(amt, FlowNo, PosSaleWay.Sale);
                    }
                    else if (payWay.Trim().ToUpper() == "SPY")
                    {
                        string memo = "";
                        string _payWay = "";

                        if (!RetailGlobal.ServerBll.TestConnection())
                        {
                            MessageBox.Show("断网情况下无法正常销售券包！", RetailGlobal.AppTitle);
                            return;
                        }

                        // The flow number is passed without its first four characters. _payWay
                        // comes back from the payment service and replaces payWay, so
                        // InCertbagFlow and SavCertBagPayflow record the channel the service
                        // reports.
                        result = this.PayByEvmetorPay(amt, FlowNo.Substring(4), ref memo, ref _payWay);

                        payWay = _payWay;
                    }

                    if (payWay.Trim().ToUpper() == "SAV")
                    {
                        if (!RetailGlobal.ServerBll.TestConnection())
                        {
                            MessageBox.Show("断网情况下无法正常销售券包！", RetailGlobal.AppTitle);
                            return;
                        }

                        // A stored-value card payment also returns the card that paid, and that
                        // card id is passed to the server record below.
                        result = this.SavPay(amt, vipNo, out payCardId);
                    }
                    // Any payment that fails or is cancelled stops the sale here, before the
                    // server records it.
                    if (!result)
                    {
                        //支付取消或出错
                        return;
                    }

                    string errorMsg = string.Empty;
                    // The server call records the sale with its payment details and the flow rows;
                    // on failure errorMsg holds the reason shown in the else branch.
                    bool ok = RetailGlobal.ServerBll.InCertbagFlow(vipNo, FlowNo, cashierNo, RetailGlobal.SaleMan, branchNo, amt, payWay, payCardId, dtFlow, ref errorMsg);
                    if (ok)
                    {
                        //打印
                        btnOk.Enabled = false;
                        txtMemo.Enabled = false;
                        btnAddCertBag.Enabled = false;
                        btnDelCertBag.Enabled = false;

                        decimal payamt = amt;
                        // The payment is also written locally under the same flow number and
                        // payment code the server received.
                        RetailGlobal.Bll.SavCertBagPayflow(branchNo, cashierNo, FlowNo, vipNo, payWay, payamt);

                        // SetFlowNo is reached only after the server has accepted the sale.
                        Gfunc.SetFlowNo();
                        btnOk.Enabled = false;
                        btnPrint.Enabled = true;

                        MessageBox.Show("支付成功!", RetailGlobal.AppTitle);
                        // The rows of the finished sale are kept in the dt field, which
                        // btnPrint_Click and the P key print from.
                        this.dt = dtFlow;
                        if (chkprint.Checked)
                        {
                            Print(FlowNo, vipNo, dt);
                        }
                    }
                    else
                    {
                        // A second connection test tells a server refusal, which shows errorMsg,
                        // apart from a lost connection, which shows the offline message.
                        if (RetailGlobal.ServerBll.TestConnection())
                        {
                            MessageBox.Show("支付失败!" + errorMsg, RetailGlobal.AppTitle);
                            return;
                        }
                        else
                        {
                            MessageBox.Show("断网情况下不能销售券包!", RetailGlobal.AppTitle);
                            return;
                        }

                    }
                }

                //仅学习模式下流水号重新获取打印
                else
                {
                    // Study mode makes no server calls and takes no payment. It only takes a new
                    // flow number, reports success and, if auto print is on, prints from the dt
                    // field.
                    FlowNo = Gfunc.GetFlowNo();

                    MessageBox.Show("支付成功!", RetailGlobal.AppTitle);
                    if (chkprint.Checked)
                    {
                        Print(FlowNo, vipNo, dt);
                    }
                }

                // Puts back the salesperson saved before the sale, on the paths that reach the end
                // of the confirmed branch.
                RetailGlobal.SaleMan = saleman;
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and returns Cancel to the caller;
            // Escape reaches this through CancelButton and the KeyDown handler.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="strFlowNo"></param>
        /// <param name="cardId"></param>
        /// <param name="listDt"></param>
        private void Print(string strFlowNo, string cardId, DataTable listDt)
        {
            // The receipt is built as a list of text lines first, then sent either to the
            // PC-balance printer or to the POS printer at the end.
            List<string> lstPrint = new List<string>();

            // The title is centred across RetailGlobal.PrtLen characters.
            lstPrint.Add(new PrintString("券包销售", RetailGlobal.PrtLen, TextAlign.Center).PrtSrt);

            string memo = "分  店：" + RetailGlobal.BranchNo;
            // The branch name is added in brackets after the branch number only when
            // PrtVipSavBranch is set.
            if (RetailGlobal.PrtVipSavBranch)
            {
                string branchName = RetailGlobal.BranchName;
                memo += string.Format("[{0}]", branchName);
            }
            lstPrint.Add(memo);
            // The salesperson printed is whatever RetailGlobal.SaleMan holds at this moment, which
            // is why callers set it to the form's choice before calling Print.
            lstPrint.Add(string.Format("收银员：{0}   营业员：{1}", RetailGlobal.CashierNo, RetailGlobal.SaleMan));
            lstPrint.Add(string.Format("单  号：{0}", strFlowNo));
            // A dash rule the full print width wide; a negative PrtLen is clamped to 0, so the
            // rule is then empty instead of failing in PadLeft.
            lstPrint.Add(new PrintString("".PadLeft((RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen), '-')).PrtSrt);


            // The name column takes ItemLen, and quantity and amount share the rest equally:
            // PrtLen 32 with ItemLen 16 gives 8 characters to each.
            int paddingLen = (RetailGlobal.PrtLen - RetailGlobal.ItemLen) / 2;
            lstPrint.Add(string.Format("{0}{1}{2}", Gfunc.PrintStrAlign("券包", RetailGlobal.ItemLen, TextAlign.Left), Gfunc.PrintStrAlign("数量", paddingLen, TextAlign.Right), Gfunc.PrintStrAlign("金额", paddingLen, TextAlign.Right)));
            foreach (DataRow dr in listDt.Rows)
            {
                string itemName = SIString.TryStr(dr["certbags_name"]);
                int saleQty = SIString.TryInt(dr["sale_num"]);
                decimal amt = SIString.TryDec(dr["sale_amt"]);
                // Rows with an empty bundle name print nothing, even though their values were read
                // above.
                if (string.IsNullOrEmpty(itemName)) continue;
                // "##.00" always prints two decimals but no leading zero: 37.5 prints as 37.50 and
                // 0.5 prints as .50.
                lstPrint.Add(string.Format("{0}{1}{2}", Gfunc.PrintStrAlign(itemName, RetailGlobal.ItemLen, TextAlign.Left), Gfunc.PrintStrAlign(saleQty.ToString(), paddingLen, TextAlign.Right), Gfunc.PrintStrAlign(amt.ToString("##.00"), paddingLen, TextAlign.Right)));

            }
            lstPrint.Add(new PrintString("".PadLeft((RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen), '-')).PrtSrt);
            lstPrint.Add(string.Format("会员卡号：{0}", cardId));

            // The print time comes from RetailGlobal.DefDateTime, not from the moment the sale was
            // recorded.
            lstPrint.Add(string.Format("打印时间：{0}", RetailGlobal.DefDateTime));

            // When PrtCertBags is set, the coupons issued under this flow number are fetched from
            // the server and stored on the printer object.
            if (RetailGlobal.PrtCertBags)
            {
                //打印券包
                DataTable dtPrt = RetailGlobal.ServerBll.GetGiftCertInfoBySaleFlowNo(strFlowNo);
                RetailGlobal.PosPrinter.Coupon = dtPrt;

                // Text lines for each coupon are built here only for a non-Windows printer; for a
                // Windows printer only the Coupon table is set.
                if (!RetailGlobal.PosPrinter.IsWindowPrinter)
                {
                    List<PrintString> lstGiftCertPrint = new List<PrintString>();
                    foreach (DataRow dr in RetailGlobal.PosPrinter.Coupon.Rows)
                    {
                        string msg = dr["memo"].ToString().Trim();
                        string giftMoney = dr["gift_money"].ToString().Trim();
                        string giftCertNo = dr["giftcert_no"].ToString().Trim();
                        // cert_type "2" gets the suffix 折, and every other value gets 元.
                        string cert_type = dr["cert_type"].ToString().Trim() == "2" ? "折" : "元";

                        lstGiftCertPrint.Add(new PrintString("券号【" + giftCertNo + "】", RetailGlobal.PrtLen, TextAlign.Left));
                        lstGiftCertPrint.Add(new PrintString("说明【" + msg + "】", RetailGlobal.PrtLen, TextAlign.Left));
                        lstGiftCertPrint.Add(new PrintString("面额【" + giftMoney + cert_type + "】", RetailGlobal.PrtLen, TextAlign.Left));

                        if (RetailGlobal.PrtGiftVaildDate)
                        {
                            string giftCertDay = dr["giftcert_day"].ToString().Trim();
                            lstGiftCertPrint.Add(new PrintString("有效期【" + giftCertDay + "】", RetailGlobal.PrtLen, TextAlign.Left));
                        }
                        if (RetailGlobal.PrtGiftWeek)
                        {
                            string week = dr["week"].ToString().Trim();
                            // A week list such as "1,3,5," becomes "星期1,3,5" by dropping its last
                            // character. A value with no comma after the first character, such as
                            // "3", or an empty value prints as 无效.
                            if (!string.IsNullOrEmpty(week) && week.IndexOf(",") > 0)
                            {
                                week = "星期" + week.Substring(0, week.Length - 1);
                            }
                            else
                            {
                                week = "无效";
                            }
                            lstGiftCertPrint.Add(new PrintString("使用日【" + week + "】", RetailGlobal.PrtLen, TextAlign.Left));
                        }
                        if (RetailGlobal.PrtGiftUseAmt)
                        {
                            string consume = dr["consume_amt"].ToString().Trim();
                            // Empty or zero means no minimum and prints 不限制. Other values are
                            // rounded to two places, so "50.456" prints as 50.46元, and a value
                            // that is not a number makes decimal.Parse throw.
                            if (string.IsNullOrEmpty(consume))
                            {
                                consume = "不限制";
                            }
                            else if ((decimal.Parse(consume)) == 0)
                            {
                                consume = "不限制";
                            }
                            else
                            {
                                consume = Math.Round(decimal.Parse(consume), 2) + "元";
                            }
                            lstGiftCertPrint.Add(new PrintString("最低使用消费额【" + consume + "】", RetailGlobal.PrtLen, TextAlign.Left));
                        }

                        if (RetailGlobal.ChkPrtGiftmemo)
                        {
                            //打印使用限制描述
                            //计算描述字节数
                            int lenpos = System.Text.Encoding.Default.GetByteCount(RetailGlobal.TxtPrtGiftmemo);
                            //转换为byte值
                            byte[] Preamble = System.Text.Encoding.Default.GetBytes(RetailGlobal.TxtPrtGiftmemo);
                            //每行打印长度
                            int senlen = RetailGlobal.PrtLen;
                            int num = 0;
                            string str = "";

                            //每次截取一行长度的字节打印，直至剩余字节数不足一行
                            while (lenpos > senlen)
                            {
                                // A slice that ends halfway through a double-byte character
                                // decodes with a trailing "?", which the inner loop uses to detect
                                // the cut.
                                str = System.Text.Encoding.Default.GetString(Preamble, num, senlen);
                                //判断如果最后一个字符是？，则减一位循环查询，防止因为汉字而导致汉字被截断
                                while (str.EndsWith("?"))
                                {
                                    // Shrinking one byte at a time keeps the cut character whole
                                    // for the next line.
                                    senlen = senlen - 1;
                                    str = System.Text.Encoding.Default.GetString(Preamble, num, senlen);
                                }

                                lenpos = lenpos - senlen;
                                num = num + senlen;
                                // The width is reset so a shortened line does not narrow the next
                                // one.
                                senlen = RetailGlobal.PrtLen;
                                lstGiftCertPrint.Add(new PrintString(str, RetailGlobal.PrtLen, TextAlign.Left));
                            }

                            //打印剩余的描述字段
                            str = System.Text.Encoding.Default.GetString(Preamble, num, lenpos);
                            lstGiftCertPrint.Add(new PrintString(str, RetailGlobal.PrtLen, TextAlign.Left));
                        }
                    }

                    // Coupon lines come after the card number and print time in the receipt.
                    foreach (PrintString msg in lstGiftCertPrint)
                    {
                        lstPrint.Add(msg.PrtSrt);
                    }
                }
            }

            #region 会话客显打印
            // When a printer name is set and the balance helper is a PC balance, the lines go to
            // that helper, which must also implement IPCPrinterCashDrawerBase for the cast to
            // succeed.
            eShop5POS.Commen.BalanceBase bll = eShop5POS.Commen.BalanceFatory.GetBll(eShop5POS.Commen.BalanceFatory.Balance);
            if (!string.IsNullOrEmpty(eShop5POS.RetailGlobal.PrinterName)
                 && null != bll
                 && bll._isPCBalance)
            {
                ((eShop5POS.Commen.IPCPrinterCashDrawerBase)bll).VipProjectInPrint(lstPrint);
            }
            #endregion 会话客显打印
            else
            {
                // Otherwise the POS printer is used in a fixed order: open the port, clear the
                // Windows print buffer, header, body lines, footer, send, then close.
                RetailGlobal.PosPrinter.OpenPrinter(eShop5POS.RetailGlobal.PrinterName, eShop5POS.RetailGlobal.PrinterPort);
                Gfunc.ListWinPrtStrClear();
                Gfunc.PrintHeader("", true);

                Gfunc.PrintAtOnce(lstPrint);

                Gfunc.PrintFooter();
                Gfunc.SendToPrint(true);
                RetailGlobal.PosPrinter.ClosePrinter();
            }
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Reprints use the form's chosen salesperson, like a sale, and then put the global
            // value back.
            string saleman = RetailGlobal.SaleMan;
            RetailGlobal.SaleMan = Convert.ToString(txtSaleman.Tag);
            Print(FlowNo, VipInfo.card_id, dt);
            RetailGlobal.SaleMan = saleman;
        }

        /// <summary>
        /// 快捷方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmCertBagSale_KeyDown(object sender, KeyEventArgs e)
        {
            // P reprints only after a successful sale has enabled btnPrint.
            if (e.KeyCode == Keys.P)
            {
                if (btnPrint.Enabled)
                {
                    Print(FlowNo, VipInfo.card_flowno, dt);
                }
            }
            else if (e.KeyCode == Keys.F2)
            {
                // Shortcut handlers are called with null sender and event arguments, which these
                // handlers do not use.
                btnAddCertBag_Click(null, null);
            }
            else if (e.KeyCode == Keys.F3)
            {
                btnDelCertBag_Click(null, null);
            }
            else if (e.KeyCode == Keys.F4)
            {
                this.txtMemo.Focus();
                this.txtMemo.SelectAll();
            }
            else if (e.KeyCode == Keys.F7)
            {
                btnPaymentType_Click(null, null);
            }
            else if (e.KeyCode == Keys.F8)
            {
                btnSaleman_Click(null, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Enter submits only while OK is enabled, so after a completed sale it does
                // nothing.
                if (btnOk.Enabled)
                    btnOk_Click(sender, e);
            }
        }

        /// <summary>
        /// 自动打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkprint_CheckedChanged(object sender, EventArgs e)
        {
            // The choice is written to the local init file at once, so LoadData reads it the next
            // time this form opens.
            if (chkprint.Checked)
            {
                Gfunc.SetLocalSysParam("pos", "auto_print", "1", RetailGlobal.InitFile);
            }
            else
            {
                Gfunc.SetLocalSysParam("pos", "auto_print", "0", RetailGlobal.InitFile);
            }
        }

        /// <summary>
        /// 微信支付
        /// </summary>
        /// <param name="payAmt">付款金额</param>
        /// <param name="curFlowNo">流水号</param>
        /// <param name="CurSaleWay">销售方式</param>
        /// <returns>true支付成功 false支付失败</returns>
        private bool PayWXF(decimal payAmt, string curFlowNo, PosSaleWay CurSaleWay)
        {
            // The outer catch writes a failure entry to the operation log; failures inside the
            // payment call are caught by the inner try instead.
            try
            {
                // The log entry gets its own flow number from GetFlowNo(false); the number used
                // for the payment is curFlowNo.
                string flowNo = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel
                {
                    sheetNo = flowNo,
                    operType = "TOT",
                    money = payAmt,
                    strMemo = "微支付准备数据..",
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0M,
                    isGenFlowNo = false
                });
                try
                {
                    PayWx pay = new PayWx();
                    Evmetor.Payments.Core.TradePayResponse response = new Evmetor.Payments.Core.TradePayResponse();

                    // The goods list sent with the payment is always empty.
                    Func<List<Evmetor.Payments.Model.Good>> getGoods = () =>
                    {
                        List<Evmetor.Payments.Model.Good> lstGoods = new List<Evmetor.Payments.Model.Good>();


                        return lstGoods;
                    };

                    // The order id is curFlowNo from its ninth character on, and the amount is
                    // sent in cents: 37.50 becomes 3750, and a negative amount is made positive
                    // first.
                    response = pay.Pay(false, 0, curFlowNo.Substring(8), Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100), "条码支付-" + RetailGlobal.BranchName, getGoods(), "");
                    if (response.TradeStatus == Evmetor.Payments.Model.TradeStatus.Success)
                    {
                        string outTradeNo = response.OutTradeNo;

                        // A successful response must echo that order id in OutTradeNo; otherwise
                        // the payment is treated as failed and an error is logged.
                        if (!outTradeNo.Contains(curFlowNo.Substring(8)))
                        {
                            string errMsg = string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", outTradeNo, curFlowNo);
                            MessageBox.Show(errMsg, RetailGlobal.AppTitle);
                            Gfunc.WriteErrorLog(errMsg);
                            return false;
                        }

                        // The logged amount is made positive, like the amount that was charged.
                        payAmt = Math.Abs(payAmt);

                        flowNo = Gfunc.GetFlowNo(false);
                        RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel
                        {
                            sheetNo = flowNo,
                            operType = "TOT",
                            money = payAmt,
                            strMemo = "微支付已完成..",
                            operId = RetailGlobal.CashierNo,
                            itemNo = "",
                            salePrice = 0M,
                            isGenFlowNo = false
                        });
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
                string flowNo = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel
                {
                    sheetNo = flowNo,
                    operType = "TOT",
                    money = payAmt,
                    strMemo = "支付异常,微支付失败..",
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0M,
                    isGenFlowNo = false
                });
                MessageBox.Show("支付异常：" + ex.Message, RetailGlobal.AppTitle);
                return false;
            }
        }

        /// <summary>
        /// 支付宝缴费-刷卡
        /// </summary>
        /// <returns></returns>
        private bool PayZFB(decimal payAmt, string sheetNo)
        {
            // Any version other than "1.0" pays directly through PayAli; version "1.0" opens the
            // FrmPayZfb dialog instead.
            if (RetailGlobal.Alipay_version != "1.0")
            {
                // When alipay_UseAuthoriza is "0", app id, public key and private key are all
                // required; otherwise the app id alone is enough.
                if (RetailGlobal.Bll.GetSysParm("alipay_UseAuthoriza") == "0")
                {
                    if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid)
                        || string.IsNullOrEmpty(RetailGlobal.Alipay_public_key)
                        || string.IsNullOrEmpty(RetailGlobal.Alipay_private_key))
                    {
                        MessageBox.Show("支付宝2.0相关参数未设置，请到总部系统—“系统管理”—“系统设置”页面中设置！", RetailGlobal.AppTitle);
                        return false;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid))
                    {
                        MessageBox.Show("支付宝2.0相关参数未设置，请到总部系统—“系统管理”—“系统设置”页面中设置！", RetailGlobal.AppTitle);
                        return false;
                    }
                }

                // No discount is applied, so the amount paid equals the total: 37.50 is sent as
                // 3750, 0 and 3750 cents.
                decimal zfbDiscAmt = 0;
                decimal zfbPayAmt = payAmt;
                try
                {
                    Func<List<Evmetor.Payments.Model.Good>> getGoods = () =>
                    {
                        List<Evmetor.Payments.Model.Good> lstGoods = new List<Evmetor.Payments.Model.Good>();

                        return lstGoods;
                    };
                    PayAli pay = new PayAli();
                    Evmetor.Payments.Core.TradePayResponse response = new Evmetor.Payments.Core.TradePayResponse();
                    response = pay.Pay(false, sheetNo, Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100), Convert.ToInt32(Math.Round(Math.Abs(zfbDiscAmt), 2) * 100), Convert.ToInt32(Math.Round(Math.Abs(zfbPayAmt), 2) * 100), "条码支付-" + RetailGlobal.BranchName, getGoods(), "");
                    if (response.TradeStatus == Evmetor.Payments.Model.TradeStatus.Success)
                    {
                        string outTradeNo = response.OutTradeNo;
                        // As with WeChat, the returned OutTradeNo must contain the sheet number
                        // passed in, or the payment counts as failed.
                        if (!outTradeNo.Contains(sheetNo))
                        {
                            string errMsg = string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", outTradeNo, sheetNo);
                            MessageBox.Show(errMsg, RetailGlobal.AppTitle);
                            Gfunc.WriteErrorLog(errMsg);
                            return false;
                        }
                        string tradeNo = response.TradeNo;
                    }
                    else
                    {
                        MessageBox.Show("支付宝付款失败或被取消!", RetailGlobal.AppTitle);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    string err = "支付宝支付异常：" + ex.Message;
                    Gfunc.WriteErrorLog(err);
                    MessageBox.Show(err, RetailGlobal.AppTitle);
                    return false;
                }
            }
            else
            {
                // Version 1.0: the dialog handles the payment, and the result is judged only by
                // whether the user cancelled it.
                FrmPayZfb frmAlipay = new FrmPayZfb(ZfbPayState.PayAmt, payAmt, sheetNo, "");
                frmAlipay.ShowDialog();

                if (!frmAlipay.IsCancel)
                {
                    payAmt = frmAlipay.ReturnMoney;
                }
                else
                {
                    MessageBox.Show("取消付款!", RetailGlobal.AppTitle);
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// 储值卡付款
        /// </summary>
        /// <param name="payAmt"></param>
        /// <param name="vipNo"></param>
        /// <returns></returns>
        private bool SavPay(decimal payAmt, string vipNo, out string payCardId)
        {
            // payCardId stays empty unless the card dialog closes with OK.
            payCardId = string.Empty;
            // The amount is passed twice to the card dialog, once as the amount to pay and once
            // more further on in the argument list.
            FrmPaySavCard frmSav = new FrmPaySavCard(SavPayState.PayAmt, payAmt, vipNo, null, payAmt, 0, true, true, null, null, null, null, false);
            // TopMost keeps the card dialog above this form while it runs.
            frmSav.TopMost = true;
            if (frmSav.ShowDialog() == DialogResult.OK)
            {
                payCardId = frmSav.SavCardId;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 统一支付
        /// </summary>
        /// <param name="payAmt"></param>
        /// <returns></returns>
        private bool PayByEvmetorPay(decimal payAmt, string sheetNo, ref string retmemo, ref string payWay)
        {
            eShop5POS.BLL.EvmetorPay _evmetorPay = new eShop5POS.BLL.EvmetorPay();
            string msg = string.Empty;
            // IsValid checks that the payment service is usable and, if not, fills msg for the
            // user.
            if (!_evmetorPay.IsValid(ref msg))
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return false;
            }
            string desc = "条码支付-" + RetailGlobal.BranchName + "券包销售";


            // SPay charges payAmt as a sale under sheetNo and fills retmemo and payWay with the
            // memo and the payment code it used.
            return SPayBLL.SPay(null, "", 0, sheetNo, "", DateTime.Now, payAmt, PosSaleWay.Sale, ref retmemo, ref payWay, "");
        }

        /// <summary>
        /// 添加券包
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddCertBag_Click(object sender, EventArgs e)
        {
            // The selection dialog is disposed when the using block ends, whether or not anything
            // was chosen.
            using (FrmCertBagSelect f = new FrmCertBagSelect())
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    DataTable dt = f.RetCertBagTab;
                    if (dt != null)
                    {
                        // Ids already in the list are collected first, so a bundle picked again is
                        // skipped and its row and quantity stay as they are.
                        List<string> certbagsIds = new List<string>();
                        foreach (Control control in quantityList1.Controls)
                        {
                            certbagsIds.Add((control as eShop5POS.UI.QuantityItem).ItemNo);
                        }
                        for (int i = 0; i < dt.Rows.Count; i++) //循环已选择的行
                        {
                            DataRow dr = dt.Rows[i];
                            string stcert = dr["certbags_id"].ToString();
                            if (!certbagsIds.Contains(stcert))
                            {
                                // The price is handed to the item as text with two decimals, for
                                // example 12.5 becomes "12.50".
                                eShop5POS.UI.QuantityItem item = new eShop5POS.UI.QuantityItem(dr["certbags_id"].ToString(),
                                dr["certbags_name"].ToString(), Convert.ToDecimal(dr["certbags_price"]).ToString("0.00"), true);
                                item.Dock = DockStyle.Top;
                                item.QuantityItemEvent += new eShop5POS.UI.QuantityItemEventHandler(item_QuantityItemEvent);
                                quantityList1.Controls.Add(item);
                                if (i == 1)
                                {
                                    item.Focus();
                                }
                                // Each newly added bundle adds its price once to the running total
                                // in lblSum.
                                Calculation(Convert.ToDecimal(dr["certbags_price"]));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 明细点击事件
        /// </summary>
        /// <param name="price"></param>
        void item_QuantityItemEvent(decimal price)
        {
            // Items report amount changes through this event, and each reported amount is added to
            // the running total.
            Calculation(price);
        }

        /// <summary>
        /// 计算合计
        /// </summary>
        private void Calculation(decimal price)
        {
            // The running total lives only in lblSum's text and is parsed back on every change:
            // "12.50" plus 25 gives "37.50". btnOk_Click recomputes the amount from the items and
            // does not read this label.
            decimal oldprice = Convert.ToDecimal(lblSum.Text);
            lblSum.Text = (oldprice + price).ToString("0.00");
        }

        /// <summary>
        /// 删除券包
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelCertBag_Click(object sender, EventArgs e)
        {
            // A first pass only checks that something is selected, so the user gets a message
            // instead of a silent no-op.
            bool hasDeleteItem = false;
            foreach (Control control in quantityList1.Controls)
            {
                if ((control as eShop5POS.UI.QuantityItem).Selected)
                {
                    hasDeleteItem = true;
                    break;
                }
            }
            if (!hasDeleteItem)
            {
                MessageBox.Show("请先选择要删除的券包！", RetailGlobal.AppTitle);
                return;
            }

            // Controls are removed from the collection while it is being enumerated, so passes
            // repeat until one removes nothing and every selected item is gone.
            bool ischeckloop = true;
            while (ischeckloop)
            {
                bool hasDeleted = false;
                foreach (Control control in quantityList1.Controls)
                {
                    eShop5POS.UI.QuantityItem item = (control as eShop5POS.UI.QuantityItem);
                    if (item.Selected)
                    {
                        // Subtracts the row's price × quantity from the total: price 12.50 with
                        // quantity 3 takes off 37.50.
                        Calculation(-Convert.ToDecimal(item.Price) * Convert.ToInt32(item.Quantity));
                        hasDeleted = true;
                        quantityList1.Controls.Remove(control);
                    }
                }
                if (!hasDeleted)
                {
                    ischeckloop = false;
                }
            }
        }
        /// <summary>
        /// 付款方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPaymentType_Click(object sender, EventArgs e)
        {
            // Same filter as the constructor, so the picker offers the same methods as the default
            // choice.
            string where = " (pay_way in('RMB','CRD','ZFB','WXF','SAV','SPY') OR (pay_memo<>'系统默认' and pay_way<>'WZF')) and pay_flag='0' ";

            FrmPayWayMore frmPayWayMore = new FrmPayWayMore("", "", false, where);
            DialogResult dialog = frmPayWayMore.ShowDialog();
            if (dialog == DialogResult.OK)
            {
                // The display name goes to Text and the pay_way code to Tag, matching how the
                // constructor sets the default.
                this.lblPaymentType.Text = frmPayWayMore.SelectedItem.value;
                this.lblPaymentType.Tag = frmPayWayMore.SelectedItem.key;
            }
        }
        private void FrmCertBagSale_Load(object sender, EventArgs e)
        {
            // Shows the current global salesperson as "[code]name"; Tag keeps the bare code that
            // btnOk_Click and btnPrint_Click read.
            txtSaleman.Text = "[" + RetailGlobal.SaleMan + "]" + RetailGlobal.Bll.GetSalerName(RetailGlobal.SaleMan.Trim());
            txtSaleman.Tag = (object)RetailGlobal.SaleMan;
        }

        private void FrmCertBagSale_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the mask form, if one is set, together with this form.
            if (_frmMask != null) _frmMask.Close();
        }

        private void btnSaleman_Click(object sender, EventArgs e)
        {
            // With more than one salesperson for the branch a picker opens. With exactly one, that
            // row is taken directly, code from the first column and name from the second. With
            // zero rows nothing changes.
            DataTable dt = RetailGlobal.Bll.getSaleManList(RetailGlobal.BranchNo, string.Empty);
            if (dt != null && dt.Rows.Count > 1)
            {
                FrmSalerList frm = new FrmSalerList(dt);
                DialogResult reuslt = frm.ShowDialog();
                if (reuslt == DialogResult.OK)
                {
                    txtSaleman.Text = "[" + frm.SaleMan + "]" + frm.SaleName;
                    txtSaleman.Tag = (object)frm.SaleMan;
                }
            }
            else if (dt.Rows.Count == 1)
            {
                txtSaleman.Text = "[" + dt.Rows[0][0].ToString() + "]" + dt.Rows[0][1].ToString();
                txtSaleman.Tag = (object)dt.Rows[0][0].ToString();
            }
        }
        #endregion
    }
}

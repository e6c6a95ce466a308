/*
 * Lists the value-added service items for one service type, lets the cashier enter quantities and
 * customer details, takes payment and records the purchase. On load the grid columns are built,
 * the payment combo is filled and the grid is bound to a DataTable fetched from the server.
 * Editing a quantity recomputes that row's amount and the running total. SaveVASAmt collects every
 * row with a positive quantity under one flow number, asks for confirmation, and charges through
 * Alipay, WeChat (PayWXF) or scan-to-pay only after a server connection test passes. It then saves
 * to the server before the local store, with ShowMessage offering retries, and afterwards advances
 * the flow number, prints receipts and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using EVMETOR.MODEL;
using eShop5POS.Commen;
using eShop5POS.WebServicePosInfo;
using Evmetor.Payments.Core;

namespace eShop5POS
{
    public partial class FrmVASQueryDetail : FrmBase
    {
        /// <summary>
        /// Service type code from the constructor, upper-cased. It is the query key for
        /// GetVASProject, is stored as pay_way on every saved row, is passed to both saves and is
        /// printed on the receipt. It is not the payment method; that comes from cmbPayment.
        /// </summary>
        private string _payWay;
        /// <summary>
        /// Set after a successful scan-to-pay from the channel code the payment call returns; left
        /// empty for any other code.
        /// </summary>
        private string AddPayName;
        /// <summary>
        /// The table bound to the grid. SaveVASAmt reads Trans_no from it by grid row index, so row
        /// i of the grid must stay row i of the table. Columns are not sortable and users cannot
        /// add or delete rows, which keeps the indices aligned.
        /// </summary>
        private DataTable _dt;
        /// <summary>
        /// Closed in FrmVASQueryDetail_FormClosing when it is not null.
        /// </summary>
        private FrmMask _frmMask = null;

        /// <summary>
        /// pay_way must not be null, because ToUpper is called on it directly.
        /// </summary>
        public FrmVASQueryDetail(string pay_way)
        {
            InitializeComponent();
            _payWay = pay_way.ToUpper();
        }

        /// <summary>
        /// 设置表格的格
        /// </summary>
        private void SetGridViewColumns()
        {
            // Each column gets its own new DataGridViewCellStyle, so changing one column's style
            // later does not affect the others.
            DataGridViewCellStyle dgvStyle = null;

            DataGridViewTextBoxColumn rn = new DataGridViewTextBoxColumn();
            rn.HeaderText = "行号";
            rn.Name = "rn";
            rn.DataPropertyName = "rn";
            rn.ReadOnly = true;
            rn.SortMode = DataGridViewColumnSortMode.NotSortable;
            rn.Width = 60;
            dgvStyle = new DataGridViewCellStyle();
            dgvStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvStyle.BackColor = this.BackColor;
            dgvStyle.ForeColor = this.ForeColor;
            rn.DefaultCellStyle = dgvStyle;

            DataGridViewTextBoxColumn Trans_name = new DataGridViewTextBoxColumn();
            Trans_name.HeaderText = "项目名称";
            Trans_name.Name = "Trans_name";
            Trans_name.DataPropertyName = "Trans_name";
            Trans_name.ReadOnly = true;
            Trans_name.SortMode = DataGridViewColumnSortMode.NotSortable;
            Trans_name.Width = 130;
            dgvStyle = new DataGridViewCellStyle();
            dgvStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvStyle.BackColor = this.BackColor;
            dgvStyle.ForeColor = this.ForeColor;
            Trans_name.DefaultCellStyle = dgvStyle;
            
            DataGridViewTextBoxColumn pay = new DataGridViewTextBoxColumn();
            pay.HeaderText = "付款";
            pay.Name = "pay";
            pay.DataPropertyName = "pay";
            pay.ReadOnly = true;
            pay.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Widths are shares of the grid width minus the row-number column. At the designer
            // width of 526: (526 - 60) * 0.12 = 55.92, cast to 55.
            pay.Width = (int)((this.dgvVASList.Width - rn.Width) * 0.12M);
            dgvStyle = new DataGridViewCellStyle();
            dgvStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvStyle.BackColor = this.BackColor;
            dgvStyle.ForeColor = this.ForeColor;
            pay.DefaultCellStyle = dgvStyle;

            DataGridViewTextBoxColumn Df_Price = new DataGridViewTextBoxColumn();
            Df_Price.HeaderText = "额定单价";
            Df_Price.Name = "Df_Price";
            Df_Price.DataPropertyName = "Df_Price";
            Df_Price.ReadOnly = true;
            Df_Price.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Same base as the pay column: 466 * 0.20 = 93.2, giving 93 pixels. The amt column
            // below gets the same width.
            Df_Price.Width = (int)((this.dgvVASList.Width - rn.Width) * 0.20M);
            dgvStyle = new DataGridViewCellStyle();
            dgvStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvStyle.BackColor = this.BackColor;
            dgvStyle.ForeColor = this.ForeColor;
            Df_Price.DefaultCellStyle = dgvStyle;

            DataGridViewTextBoxColumn num = new DataGridViewTextBoxColumn();
            num.HeaderText = "数量";
            num.Name = "num";
            num.DataPropertyName = "num";
            // The only editable column. Finishing an edit here fires dgvVASList_CellEndEdit, which
            // rewrites amt and the total.
            num.ReadOnly = false;
            num.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Unlike the other columns, this base subtracts the Trans_name width: (526 - 130) *
            // 0.12 = 47.52, giving 47 pixels.
            num.Width = (int)((this.dgvVASList.Width - Trans_name.Width) * 0.12M);
            dgvStyle = new DataGridViewCellStyle();
            dgvStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvStyle.BackColor = this.BackColor;
            dgvStyle.ForeColor = this.ForeColor;
            num.DefaultCellStyle = dgvStyle;

            DataGridViewTextBoxColumn amt = new DataGridViewTextBoxColumn();
            amt.HeaderText = "金额";
            amt.Name = "amt";
            amt.DataPropertyName = "amt";
            amt.ReadOnly = true;
            amt.SortMode = DataGridViewColumnSortMode.NotSortable;
            amt.Width = (int)((this.dgvVASList.Width - rn.Width) * 0.20M);
            dgvStyle = new DataGridViewCellStyle();
            dgvStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvStyle.BackColor = this.BackColor;
            dgvStyle.ForeColor = this.ForeColor;
            amt.DefaultCellStyle = dgvStyle;

            // This column is not passed to AddRange below, so it never appears in the grid.
            // SaveVASAmt reads the transaction number from _dt instead.
            DataGridViewTextBoxColumn Trans_no = new DataGridViewTextBoxColumn();
            Trans_no.HeaderText = "trans_no";
            Trans_no.Name = "Trans_no";
            Trans_no.DataPropertyName = "Trans_no";
            Trans_no.ReadOnly = true;
            Trans_no.SortMode = DataGridViewColumnSortMode.NotSortable;
            Trans_no.Width = (int)((this.dgvVASList.Width - rn.Width) * 0.18M);
            dgvStyle = new DataGridViewCellStyle();
            dgvStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvStyle.BackColor = this.BackColor;
            dgvStyle.ForeColor = this.ForeColor;
            Trans_no.DefaultCellStyle = dgvStyle;

            dgvVASList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.Padding = new Padding(0, 4, 0, 0);
            dgvVASList.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            dgvVASList.BorderStyle = BorderStyle.Fixed3D;
            dgvVASList.RowHeadersVisible = false;

            // Only these six columns are shown. AutoGenerateColumns is turned off before
            // InitGridView assigns the DataSource, which keeps the extra table columns hidden.
            // SetGridViewColumns must therefore run first.
            dgvVASList.Columns.AddRange(rn, Trans_name, pay, Df_Price, num, amt);
            dgvVASList.AutoGenerateColumns = false;
            dgvVASList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvVASList.CellBorderStyle = DataGridViewCellBorderStyle.None;

            dgvVASList.BackgroundColor = this.BackColor;
        }

        private void InitPayment()
        {
            try
            {
                cmbPayment.Items.Clear();
                // SQL filter passed to GetPaymentInfo. It keeps rows with pay_flag '0' where
                // pay_way is RMB, ZFB or WXF, plus any other method whose memo is not the system
                // default and whose code is not WZF, ordered by pay_way descending.
                string wherestr = " pay_flag = '0' and (pay_way in('RMB','ZFB','WXF') OR (pay_memo<>'系统默认' and pay_way<>'WZF'))  order by pay_way desc ";
                List<MODEL.t_bd_payment_info> list = RetailGlobal.Bll.GetPaymentInfo(wherestr);
                // A null result is treated as an empty list, so only the scan-to-pay entry gets
                // added.
                if (list == null)
                {
                    list = new List<MODEL.t_bd_payment_info>();
                }

                foreach (MODEL.t_bd_payment_info model in list)
                {
                    // Methods with acc_flag '1' are left out of the combo.
                    if (model.acc_flag != '1')
                    {
                        // Values are stored trimmed and upper-cased, so the ZFB/WXF comparisons in
                        // SaveVASAmt can match them exactly.
                        cmbPayment.Items.Add(new ListItem(model.pay_name, model.pay_way.ToUpper().Trim()));
                    }
                }
                // The SPAY entry is always appended last, so the combo is never empty and
                // SelectedIndex 0 below is always valid.
                cmbPayment.Items.Add(new ListItem("扫码付", "SPAY"));

                // Key is the displayed name and is what Print shows on the receipt. Value is the
                // method code that SaveVASAmt branches on.
                cmbPayment.DisplayMember = "Key";
                cmbPayment.ValueMember = "Value";
                cmbPayment.SelectedIndex = 0;

                list.Clear();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 初始化表格数据
        /// </summary>
        private void InitGridView()
        {
            try
            {
                // Filtered by service type, branch and cashier. The grid binds through
                // DataPropertyName, so the table is expected to have columns rn, Trans_name, pay,
                // Df_Price, num and amt, plus Trans_no for saving.
                DataTable dt = RetailGlobal.ServerBll.GetVASProject(_payWay, RetailGlobal.BranchNo, RetailGlobal.CashierNo);
                dgvVASList.DataSource = dt;
                _dt = dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The order matters: columns are defined before the data is bound, and the payment list is
        /// filled before any save can read SelectedItem.
        /// </summary>
        private void FrmVASQueryDetail_Load(object sender, EventArgs e)
        {
            SetGridViewColumns();
            InitPayment();
            InitGridView();
        }

        /// <summary>
        /// Rounds price × quantity to two places, away from zero. For example, 3.335 × 1 gives
        /// 3.34, and 12.50 × 2 gives 25.00. If the values cannot be converted, the quantity is
        /// reset to 0 and the amount shown becomes 0.
        /// </summary>
        private void dgvVASList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            decimal amt = 0;
            try
            {
                decimal Df_Price = Convert.ToDecimal(dgvVASList.CurrentRow.Cells["Df_Price"].Value);
                decimal num = Convert.ToDecimal(dgvVASList.CurrentRow.Cells["num"].Value);
                amt = Math.Round(Df_Price * num, 2, MidpointRounding.AwayFromZero);
            }
            catch (Exception)
            {
                dgvVASList.CurrentRow.Cells["num"].Value = 0M;
                amt = 0;
            }
            dgvVASList.CurrentRow.Cells["amt"].Value = amt.ToString();

            // The total is recomputed from price × quantity on every row rather than by adding the
            // amt cells. Each product is rounded the same way as the row amount, so both agree.
            // Example: 10.00 × 2 + 5.50 × 1 = 25.50.
            decimal sum = 0;
            for (int i = 0; i < dgvVASList.Rows.Count; i++)
            {
                decimal Df_Price = Convert.ToDecimal(dgvVASList.Rows[i].Cells["Df_Price"].Value);
                decimal num = Convert.ToDecimal(dgvVASList.Rows[i].Cells["num"].Value);
                sum = sum + Math.Round(Df_Price * num, 2, MidpointRounding.AwayFromZero);
            }
            lblAmt.Text = sum.ToString();
        }

        private void dgvVASList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Shows conversion errors, such as text typed into the numeric quantity cell, in a
            // message box under the application title.
            MessageBox.Show(e.Exception.Message, RetailGlobal.AppTitle);
        }

        /// <summary>
        /// 确定
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SaveVASAmt();
        }

        /// <summary>
        /// 选择会员
        /// </summary>
        private void buttonEx1_Click(object sender, EventArgs e)
        {
            // Opens the VIP picker with an empty table. On OK the card number is looked up again
            // and the four customer boxes are overwritten with the member's name, address, mobile
            // and memo.
            FrmVipSelect frmVipId = new FrmVipSelect(new DataTable(),false);
            DialogResult dr = frmVipId.ShowDialog();
            if (dr == DialogResult.OK)
            {
               EVMETOR.MODEL.t_rm_vip_info model = CommonMethod.GetVipInfo(frmVipId.CardNo, 0, "");
               txtCusName.Text = model.vip_name;
               txtCusAddr.Text = model.Vip_add;
               txtCusTel.Text = model.mobile;
               txtCusMemo.Text = model.Memo;
            }
        }

        /// <summary>
        /// 保存增值服务金额
        /// </summary>
        private void SaveVASAmt()
        {
            try
            {
                // The trimmed customer fields are copied onto every saved row and onto the printed
                // receipt.
                string cusName = txtCusName.Text.Trim();
                string cusTel = txtCusTel.Text.Trim();
                string cusAddr = txtCusAddr.Text.Trim();
                string cusMemo = txtCusMemo.Text.Trim();

                bool isOK = false;
                decimal amt = 0;
                int rowNum = 0;
                // One flow number covers the whole purchase. It is the payment reference, the
                // sheet number for both saves and the receipt number. Gfunc.SetFlowNo is called
                // only on the success path further down.
                string flowno = Gfunc.GetFlowNo();
                List<t_rm_payflow_is> list = new List<t_rm_payflow_is>();
                // Only rows with a quantity above zero become records. amt adds up their amt
                // cells, so two rows at 10.00 × 2 and 5.50 × 1 give amt 25.50 and rowNum 2.
                for (int i = 0; i < dgvVASList.Rows.Count; i++)
                {
                    if (Convert.ToDecimal(dgvVASList.Rows[i].Cells["num"].Value) > 0)
                    {
                        isOK = true;
                        amt = amt + Convert.ToDecimal(dgvVASList.Rows[i].Cells["amt"].Value);
                        t_rm_payflow_is model = new t_rm_payflow_is();
                        model.branch_no = RetailGlobal.BranchNo;
                        model.C_address = cusAddr;
                        model.c_name = cusName;
                        model.c_tel = cusTel;
                        model.flow_no = flowno;
                        model.memo = cusMemo;
                        model.oper_id = RetailGlobal.CashierNo;
                        model.pay_way = _payWay.ToUpper();
                        model.price = Convert.ToDecimal(dgvVASList.Rows[i].Cells["Df_price"].Value);
                        model.sale_qty = Convert.ToDecimal(dgvVASList.Rows[i].Cells["num"].Value);
                        // The transaction number comes from the bound table at the same index i,
                        // because the Trans_no column is not in the grid.
                        model.trans_no = _dt.Rows[i]["Trans_no"].ToString();
                        list.Add(model);
                        rowNum++;
                    }
                }
                // If no row has a positive quantity, the method stops here; nothing is charged or
                // saved.
                if (!isOK)
                {
                    MessageBox.Show("请选择增值服务!", RetailGlobal.AppTitle);
                    return;
                }

                // Cancelling the confirmation returns before any payment attempt.
                DialogResult result = MessageBox.Show(string.Format("{0}项增值服务，合计金额：{1} \n确认购买？", rowNum, amt), RetailGlobal.AppTitle, MessageBoxButtons.OKCancel);
                if (result == DialogResult.Cancel)
                {
                    return;
                }

                #region  支付
                try
                {
                    string payway = (cmbPayment.SelectedItem as ListItem).Value;
                    string wxOrZfbFlowNo = string.Empty;
                    // Payment and saving happen only when the server answers. A method other than
                    // ZFB, WXF or SPAY (such as RMB) charges nothing here and goes straight to
                    // saving.
                    if (RetailGlobal.ServerBll.TestConnection())
                    {
                        //支付宝
                        if ((cmbPayment.SelectedItem as ListItem).Value.Trim() == "ZFB")
                        {
                            #region 支付宝
                            // Any version other than "1.0" goes through the PayAli API. The "1.0"
                            // branch uses the FrmPayZfb dialog instead. With the card option off,
                            // the app id and both keys are required; with it on, only the app id
                            // is required.
                            if (RetailGlobal.Alipay_version != "1.0")
                            {
                                //是否启用支付宝当面付银行卡功能
                                if (RetailGlobal.Bll.GetSysParm("alipay_UseAuthoriza") == "0")
                                {
                                    //判断是否设置支付宝支付相关参数
                                    if (String.IsNullOrEmpty(RetailGlobal.Alipay_appid)
                                       || String.IsNullOrEmpty(RetailGlobal.Alipay_public_key)
                                       || String.IsNullOrEmpty(RetailGlobal.Alipay_private_key))
                                    {
                                        MessageBox.Show("支付宝2.0相关参数未设置，请到总部系统—“系统管理”—“系统设置”页面中设置！", RetailGlobal.AppTitle);
                                        return;
                                    }
                                }
                                else//启用当面付银行卡
                                {
                                    if (String.IsNullOrEmpty(RetailGlobal.Alipay_appid))
                                    {
                                        MessageBox.Show("支付宝2.0相关参数未设置，请到总部系统—“系统管理”—“系统设置”页面中设置！", RetailGlobal.AppTitle);
                                        return;
                                    }
                                }

                                // No discount is applied, so total equals amt.
                                decimal discount = 0;
                                decimal total = amt;
                                try
                                {
                                    PayAli zfb = new PayAli();
                                    // Amounts are sent as integer cents of their absolute value:
                                    // 25.50 becomes 2550. The flow number is the merchant
                                    // reference checked in the response.
                                    TradePayResponse TradeResult = zfb.Pay(false
                                                   , flowno
                                                   , Convert.ToInt32(Math.Round(Math.Abs(amt), 2) * 100)
                                                   , Convert.ToInt32(Math.Round(Math.Abs(discount), 2) * 100)
                                                   , Convert.ToInt32(Math.Round(Math.Abs(total), 2) * 100)
                                                   , "条码支付-" + RetailGlobal.BranchName
                                                   , new List<Evmetor.Payments.Model.Good>()
                                                   , "");
                                    if (TradeResult.TradeStatus == Evmetor.Payments.Model.TradeStatus.Success)
                                    {
                                        var outTradeNo = TradeResult.OutTradeNo;
                                        // A successful response must carry an OutTradeNo
                                        // containing this flow number. This ties the payment to
                                        // this purchase; on a mismatch the error is logged and the
                                        // method returns before saving.
                                        if (!outTradeNo.Contains(flowno))
                                        {
                                            string strMsg = string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", outTradeNo, flowno);
                                            MessageBox.Show(strMsg, RetailGlobal.AppTitle);
                                            Gfunc.WriteErrorLog(strMsg);
                                            return;
                                        }
                                        // Keeps the Alipay trade number returned by the gateway.
                                        wxOrZfbFlowNo = TradeResult.TradeNo;
                                    }
                                    else
                                    {
                                        MessageBox.Show("支付宝付款失败或被取消!", RetailGlobal.AppTitle);
                                        return;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    string strMsg = "支付宝支付异常：" + ex.Message;
                                    Gfunc.WriteErrorLog(strMsg);
                                    MessageBox.Show(strMsg, RetailGlobal.AppTitle);
                                    return;
                                }
                            }
                            else//支付宝老版本处理
                            {
                                // In the older flow the amount that is saved and printed is
                                // replaced by the dialog's ReturnMoney whenever it is not
                                // cancelled.
                                FrmPayZfb frm = new FrmPayZfb(ZfbPayState.PayAmt, amt, flowno, "");
                                frm.ShowDialog();
                                if (!frm.IsCancel)
                                {
                                    amt = frm.ReturnMoney;
                                }
                                else
                                {
                                    // The cancel message is a localized template filled with the
                                    // selected payment's display text.
                                    MessageBox.Show(string.Format(Language.GetString("#0077"),
                                        cmbPayment.SelectedItem.ToString().Trim()), RetailGlobal.AppTitle);
                                    return;
                                }
                            }
                            #endregion
                        }
                        //微支付
                        else if ((cmbPayment.SelectedItem as ListItem).Value.Trim() == "WXF")
                        {
                            #region 微支付
                            // WeChat payment needs the server sub-merchant id and a positive
                            // amount. A false result from PayWXF has already shown its own
                            // message, so the method just returns.
                            if (string.IsNullOrEmpty(RetailGlobal.WSubMchID))
                            {
                                MessageBox.Show("服务器微支付子商户号未设置，暂不能应用微支付付款！", RetailGlobal.AppTitle);
                                return;
                            }
                            if (amt <= 0)
                            {
                                MessageBox.Show("微支付付款，应收金额需大于零！", RetailGlobal.AppTitle);
                                return;
                            }
                            if (!PayWXF(amt, flowno, PosSaleWay.Sale))
                            {
                                return;
                            }
                            #endregion
                        }
                        //扫码付
                        else if ((cmbPayment.SelectedItem as ListItem).Value.Trim() == "SPAY")
                        {
                            #region 扫码付
                            // Scan-to-pay needs the shop number and a positive amount. SPay
                            // reports the channel it used through the ref payType argument.
                            if (string.IsNullOrEmpty(RetailGlobal.SPay_shopno))
                            {
                                MessageBox.Show("思迅支付商户号未设置,请到后台设置！", RetailGlobal.AppTitle);
                                return;
                            }
                            if (amt <= 0)
                            {
                                MessageBox.Show("思迅支付付款，应收金额需大于零！", RetailGlobal.AppTitle);
                                return;
                            }
                            string payType = "";
                            string msg = "";
                            if (!SPayBLL.SPay(null, "", 0, flowno, "", DateTime.Now, amt, PosSaleWay.Sale, ref msg, ref  payType, ""))
                            {
                                 return;
                            }
                            // Maps the returned channel: SZF is Alipay and SWX is WeChat, with
                            // anything else giving empty. The second assignment overrides the
                            // result only for SUP.
                            AddPayName = payType == "SZF" ? "扫码付_支付宝" : payType == "SWX" ? "扫码付_微信" : "";
                            AddPayName = payType == "SUP" ? "扫码付_云闪付" :
                                            AddPayName;
                            #endregion
                        }
                    }
                    else
                    {
                        // No server connection: nothing has been charged at this point.
                        MessageBox.Show("购买失败，请检查程序是否断网！", RetailGlobal.AppTitle);
                        return;
                    }

                #endregion

                    // The server save comes first; the local copy through RetailGlobal.Bll is
                    // written only after the server accepts the record.
                    if (RetailGlobal.ServerBll.SaveVASProjectFlow(RetailGlobal.BranchNo, RetailGlobal.CashierNo,
                                                                  "", flowno, amt.ToString(), RetailGlobal.SaleMan,
                                                                  cusMemo, _payWay, list))
                    {
                        RetailGlobal.Bll.SaveVASProjectFlow(RetailGlobal.BranchNo, RetailGlobal.CashierNo,
                                                                  "", flowno, amt.ToString(), RetailGlobal.SaleMan,
                                                                  cusMemo, _payWay, list);
                    }
                    else if ((cmbPayment.SelectedItem as ListItem).Value.Trim() == "ZFB"
                        || (cmbPayment.SelectedItem as ListItem).Value.Trim() == "WXF"
                        || (cmbPayment.SelectedItem as ListItem).Value.Trim() == "SPAY")
                    {
                        // For electronic payments the money has already been taken, so a failed
                        // server save offers retries. A false bl means the operator gave up, and
                        // the method returns without advancing the flow number or printing.
                        bool bl = false;
                        ShowMessage("", flowno, amt.ToString(),
                                                                  RetailGlobal.SaleMan,
                                                                  cusMemo, _payWay, list, ref bl);
                        if (bl == false)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Cash-like methods have taken no money, so a failed save just reports the
                        // failure.
                        MessageBox.Show("购买失败，请检查程序是否断网！", RetailGlobal.AppTitle);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // For electronic payments the flow number and amount are shown so the
                    // already-taken payment can be traced; other methods show the raw exception
                    // text.
                    if ((cmbPayment.SelectedItem as ListItem).Value.Trim() == "ZFB"
                        || (cmbPayment.SelectedItem as ListItem).Value.Trim() == "WXF"
                        || (cmbPayment.SelectedItem as ListItem).Value.Trim() == "SPAY")
                    {
                        MessageBox.Show(string.Format("购买失败，支付金额[{1}]元，单据流水号[{0}]，请截图并联系系统管理员！", flowno, amt), RetailGlobal.AppTitle);
                    }
                    else
                    {
                        MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                    }
                    return;
                }
                // Runs only after a successful save: the flow number is advanced, the purchase is
                // confirmed to the user and receipts are printed.
                Gfunc.SetFlowNo();
                MessageBox.Show("购买增值服务成功！", RetailGlobal.AppTitle);

                // Prints VipSavPrintNum copies; a value of 0 or less prints none.
                for (int i = 1; i <= RetailGlobal.VipSavPrintNum;i++)
                {
                    Print(RetailGlobal.BranchNo, "", flowno, amt, cusName, cusTel, cusAddr, cusMemo);
                }
               
                // Setting DialogResult closes the modal form and returns OK to the caller.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Catches exceptions from outside the payment block, such as quantity or amount
                // cells that cannot be converted while collecting rows.
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }
        /// <summary>
        /// 微服付款
        /// </summary>
        private bool PayWXF(decimal payAmt, string curFlowNo, PosSaleWay CurSaleWay)
        {
            try
            {
                // This sheet number is used only for the operation log entry.
                var sheetNo = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel()
                {
                    sheetNo = sheetNo,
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
                    PayWx wxf = new PayWx();
                    // The merchant reference is the flow number with its first eight characters
                    // removed. The amount goes as integer cents of its absolute value, so 25.50
                    // becomes 2550.
                    TradePayResponse TradeResult = wxf.Pay(false
                                   ,0 //渠道类型：固定传0，会员扫码和公众号支付也传入0
                                   , curFlowNo.Substring(8)
                                   , Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100)
                                   , "条码支付-" + RetailGlobal.BranchName
                                   , new List<Evmetor.Payments.Model.Good>()
                                   , "");
                    if (TradeResult.TradeStatus == Evmetor.Payments.Model.TradeStatus.Success)
                    {
                        var outTradeNo = TradeResult.OutTradeNo;
                        // Checks that the response belongs to this purchase; on a mismatch the
                        // error is logged and the method returns false.
                        if (!outTradeNo.Contains(curFlowNo.Substring(8)))
                        {
                            string strMsg = string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", outTradeNo, curFlowNo);
                            MessageBox.Show(strMsg, RetailGlobal.AppTitle);
                            Gfunc.WriteErrorLog(strMsg);
                            return false;
                        }

                        payAmt = Math.Abs(payAmt);
                        var sheetNo1 = Gfunc.GetFlowNo(false);
                        RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel()
                        {
                            sheetNo = sheetNo1,
                            operType = "TOT",
                            money = payAmt,
                            strMemo = "微支付已完成..",
                            operId = RetailGlobal.CashierNo,
                            itemNo = "",
                            salePrice = 0,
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
                    // Exceptions from the gateway call or the Substring calls land here, are
                    // logged and end with false.
                    string strMsg = "微支付付款时异常:" + ex.Message;
                    Gfunc.WriteErrorLog(strMsg);
                    MessageBox.Show(strMsg, RetailGlobal.AppTitle);
                    return false;
                }
            }
            catch(Exception ex)
            {
                // Reached only by exceptions outside the inner try, such as from the first log
                // write. The failure is logged before returning false.
                var sheetNo = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel()
                {
                    sheetNo = sheetNo,
                    operType = "TOT",
                    money = payAmt,
                    strMemo = "支付异常,微支付失败..",
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                });

                MessageBox.Show("支付异常：" + ex.Message, RetailGlobal.AppTitle);
                return false;
            }
        }

        /// <summary>
        /// Asks whether to retry the save. Yes retries the server save, then the local save on
        /// success, and sets bl true; another failure recurses and asks again. No shows the sheet
        /// number and amount and sets bl false.
        /// </summary>
        private void ShowMessage(string cardId, string sheetNo, string payAmt, string saleId, string memo,string payType, List<t_rm_payflow_is> list,ref bool bl)
        {
            DialogResult dr = MessageBox.Show("购买记录到数据库失败，是否重试！", RetailGlobal.AppTitle, MessageBoxButtons.YesNo);
            if (dr == DialogResult.Yes)
            {
                if (RetailGlobal.ServerBll.SaveVASProjectFlow(RetailGlobal.BranchNo, RetailGlobal.CashierNo, cardId, sheetNo, payAmt, saleId, memo, payType, list))
                {
                    RetailGlobal.Bll.SaveVASProjectFlow(RetailGlobal.BranchNo, RetailGlobal.CashierNo, cardId, sheetNo, payAmt, saleId, memo, payType, list);
                    bl = true;
                }
                else
                {
                    ShowMessage(cardId, sheetNo, payAmt, saleId, memo, payType, list,ref bl);
                }
            }
            else
            {
                MessageBox.Show(string.Format("购买失败，支付金额[{1}]元，单据流水号[{0}]，请截图并联系系统管理员！", sheetNo, payAmt), RetailGlobal.AppTitle);
                bl = false;
            }
        }

        /// <summary>
        /// 打印
        /// </summary>
        private void Print(string branchNo, string cardId, string flowNo, decimal payAmt,
                           string cusName, string cusTel, string cusAddr, string memo)
        {
            // Builds the receipt lines in print order, with the service title first.
            List<string> lstTitle = new List<string>();
            lstTitle.Add("增值服务");
            string strBranch = "分店:   " + branchNo;
            string branchName = RetailGlobal.BranchName;
            strBranch += string.Format("  {0} ", branchName);
            string strCustomer = "客户姓名：  " + cusName;
            string strTel = "客户电话：  " + cusTel;
            // Masks the phone number only when protection is on and the number has at least 11
            // characters. For "12345678901": (11 - 4) / 2 = 3 keeps "123", "****" is added, and
            // Substring(7) appends "8901", giving "123****8901".
            if (RetailGlobal.IsVipMobileProtect && cusTel.Length >= 11)
            {
                string protectTel = cusTel.Substring(0, (cusTel.Length - 4) / 2);
                protectTel += "****";
                protectTel += cusTel.Substring(protectTel.Length);
                strTel = "客户电话：  " + protectTel;
            }
            string strAddr = "客户地址：  " + cusAddr;
            string strMemo = "备注：  " + memo;
            // The amount is formatted with the configured sale-amount format string.
            string strAmt = "实收金额:   " + payAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            string strDate = "购买时间:   " + DateTime.Now;
            // The payment name is read from the combo when printing, so it reflects the current
            // selection.
            string strPayname = "付款方式:   " + (cmbPayment.SelectedItem as ListItem).Key.ToString();
            string strRec = "增值服务类型:   " + _payWay;
            lstTitle.Add(strBranch);
            lstTitle.Add(strCustomer);
            lstTitle.Add(strTel);
            lstTitle.Add(strAddr);
            lstTitle.Add(strRec);
            lstTitle.Add(strAmt);
            lstTitle.Add(strPayname);
            lstTitle.Add(strDate);
            lstTitle.Add(strMemo);
            //打印
            RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
            Gfunc.ListWinPrtStrClear();
            Gfunc.PrintHeader(string.Empty, false);
            Gfunc.PrintAtOnce(lstTitle);
            Gfunc.SendToPrint(true);
            RetailGlobal.PosPrinter.ClosePrinter();
        }

        private void FrmVASQueryDetail_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees these keys before the focused control. F2 to F7
            // mirror the shortcuts in the labels, and Return triggers the same save as the OK
            // button.
            switch (e.KeyCode)
            {
                case Keys.F2:
                    buttonEx1_Click(null, null);
                    break;
                case Keys.F3:
                    txtCusName.Focus();
                    txtCusName.SelectAll();
                    break;
                case Keys.F4:
                    txtCusTel.Focus();
                    txtCusTel.SelectAll();
                    break;
                case Keys.F5:
                    txtCusAddr.Focus();
                    txtCusAddr.SelectAll();
                    break;
                case Keys.F6:
                    txtCusMemo.Focus();
                    txtCusMemo.SelectAll();
                    break;
                case Keys.Return:
                    btnOK_Click(null, null);
                    break;
                case Keys.F7:
                    cmbPayment.Focus();
                    break;
                case Keys.Escape:
                    // Escape does nothing here; the form's CancelButton already closes it with
                    // Cancel.
                    break;
            }
        }

        private void FrmVASQueryDetail_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the mask form, if one was set, when this form closes.
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }
    }
}

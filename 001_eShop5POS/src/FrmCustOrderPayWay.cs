/*
 *  向已有的订单中增加一种付款方式。
 */
namespace eShop5POS
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using EVMETOR.MODEL;
    using eShop5POS.Commen;
    using Evmetor.Payments;
    using System.IO;

    /// <summary>
    /// 订单付业务页面（也是一种付款方式）
    /// </summary>
    public partial class FrmCustOrderPayWay : FrmBase
    {
        #region field
        /// <summary>
        /// 每页显示的条数
        /// </summary>
        private int _pageSize = 14;
        /// <summary>
        /// 当前页索引
        /// </summary>
        private int _pageIndex;
        /// <summary>
        /// 总条数
        /// </summary>
        private int _total;
        /// <summary>
        /// 返回选择的支付方式
        /// </summary>
        private string _returnText = "";
        /// <summary>
        /// 数据源
        /// </summary>
        private List<eShop5POS.MODEL.KeyValuePair<decimal>> _dataSource;
        /// <summary>
        /// 返回的支付方式 
        /// </summary>
        private string _payWayNew = "RMB";
        /// <summary>
        /// 支付流水号
        /// </summary>
        private string _flowNo = string.Empty;
        /// <summary>
        /// 金额
        /// </summary>
        private decimal _orderAmt;
        /// <summary>
        /// 支付的卡号
        /// </summary>
        private string _payCard = string.Empty;
        /// <summary>
        /// 支付方式
        /// </summary>
        private OrderPayWay _payWay;
        /// <summary>
        /// 会员号
        /// </summary>
        private string _vip = string.Empty;
        /// <summary>
        /// 赠予积分
        /// </summary>
        private decimal _coin;
        /// <summary>
        /// 支付宝特殊业务(实际业务不用)
        /// </summary>
        private Dictionary<string, decimal> _dictPayMentCoin = new Dictionary<string, decimal>();
        /// <summary>
        /// 微支付流水号
        /// </summary>
        private string _retTradeNo = string.Empty;

        /// <summary>
        /// 遮罩层窗体
        /// </summary>
        private FrmMask _frmMask;
        #endregion

        #region Property
        /// <summary>
        /// 数据源
        /// </summary>
        public List<eShop5POS.MODEL.KeyValuePair<decimal>> DataSource
        {
            // Only read and replace the list. init assigns _dataSource directly when the form
            // loads, so a list set here before Load is overwritten; CurPageData and BindData read
            // the list through this property.
            get { return _dataSource; }
            set { _dataSource = value; }
        }
        /// <summary>
        /// 选择的支付方式
        /// </summary>
        /// <value>The selected item.</value>
        public eShop5POS.MODEL.KeyValuePair<decimal> SelectedItem { get; set; }
        /// <summary>
        /// 订单金额
        /// </summary>
        public decimal OrderAmt
        {
            // The constructor seeds this value. btnOK_Click overwrites it with the typed amount
            // when OrderPayMore is on, and SavPay and YhkPay write _orderAmt from their dialogs,
            // so after OK the caller reads the amount that was actually charged.
            get { return _orderAmt; }
            set { _orderAmt = value; }
        }
        /// <summary>
        /// 返回的支付方式
        /// </summary>
        public string ReturnPayWay
        {
            // Filled only by GetCheckPayWay, which is the path taken when OrderDiyPayment is off,
            // with the Tag of the selected button. On the OrderDiyPayment path it keeps its
            // initial empty string.
            get { return _returnText; }
        }
        /// <summary>
        /// 支付方式
        /// </summary>
        public OrderPayWay PayWay
        {
            // Set by GetCheckPayWay when OrderDiyPayment is off; SPay may later replace SPAY with
            // the more specific SZF, SWX or SUP result.
            get { return _payWay; }
            set { _payWay = value; }
        }
        /// <summary>
        /// 返回的支付方式(新)
        /// </summary>
        public string PayWayNew
        {
            // Defaults to "RMB". On the OrderDiyPayment path it takes the raw Tag code of the
            // selected button, and SPay can narrow it to "SZF", "SWX" or "SUP".
            get { return _payWayNew; }
            set { _payWayNew = value; }
        }
        /// <summary>
        /// 支付流水号
        /// </summary>
        public string FlowNo
        {
            // A new number is generated only for WXF, ZFB and SPAY, just before the payment call.
            // For other ways it keeps whatever value it had, which is empty unless the caller set
            // one.
            get { return _flowNo; }
            set { _flowNo = value; }
        }
        /// <summary>
        /// 支付账户
        /// </summary>
        public string PayCard
        {
            // Written only by SavPay, from the card id returned by the stored-value dialog.
            get { return _payCard; }
            set { _payCard = value; }
        }
        /// <summary>
        /// VIP卡号
        /// </summary>
        public string Vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        /// <summary>
        /// 赠送的积分
        /// </summary>
        public decimal Coin
        {
            get { return _coin; }
            set { _coin = value; }
        }
        /// <summary>
        /// 微支付交易流水号
        /// </summary>
        public string RetTradeNo
        {
            // Holds the reference of a completed payment: the out trade number for WXF, TradeNo or
            // the dialog memo for ZFB, the SPayBLL trade number for SPAY, and the card dialog id
            // or UnionPay output for CRD.
            get { return _retTradeNo; }
        }

        #endregion

        #region constructor
        /// <summary>
        /// InitializeComponent must run before anything touches the controls. Only the arguments
        /// are stored here; loading the payment list waits for the Load event.
        /// </summary>
        public FrmCustOrderPayWay(decimal orderAmt, OrderPayWay payWay, string vip)
        {
            this.InitializeComponent();
            this._orderAmt = orderAmt;
            this._payWay = payWay;
            this._vip = vip;
        }
        #endregion

        #region event
        private void FrmCustOrderPayWay_Load(object sender, EventArgs e)
        {
            // Loads the payment ways and binds the first page while the form is loading, so the
            // buttons are filled before the form is first shown.
            this.init();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // When OrderPayMore is on, the typed amount replaces OrderAmt, but only within (0,
            // original amount]. Example: on a 100.00 order, 120 is rejected, 0 is rejected, and 30
            // makes OrderAmt 30 for the payment calls below. A rejected value returns without
            // closing, so the cashier can correct it.
            if (RetailGlobal.OrderPayMore == true) //订单付允许录入金额
            {
                if (SIString.TryDec(txtOrderAmt.Text.Trim()) > this._orderAmt)
                {
                    MessageBox.Show("录入金额不能大于总订单金额", RetailGlobal.AppTitle);
                    return;
                }
                if (SIString.TryDec(txtOrderAmt.Text.Trim()) <= 0)
                {
                    MessageBox.Show("录入金额必须大于0", RetailGlobal.AppTitle);
                    return;
                } this.OrderAmt = SIString.TryDec(txtOrderAmt.Text.Trim());
            }


            // Two parallel paths do the same steps. With OrderDiyPayment on they use string codes
            // from GetCheckPayWayNew; otherwise they use the OrderPayWay enum from GetCheckPayWay.
            // Each path blocks a zero amount for electronic ways, generates a flow number, then
            // dispatches to the payment helper.
            if (RetailGlobal.OrderDiyPayment)
            {
                this.PayWayNew = this.GetCheckPayWayNew();
                // A zero amount is allowed only for ways outside SPAY/WXF/ZFB/SAV/CRD, for example
                // RMB. For those five the message names the way and the dialog stays open.
                if (this.OrderAmt == 0)
                {
                    if (this.PayWayNew == "SPAY" || this.PayWayNew == "WXF" || this.PayWayNew == "ZFB" || this.PayWayNew == "SAV" || this.PayWayNew == "CRD")
                    {
                        string payWayName = "";
                        switch (this.PayWayNew)
                        {
                            case "ZFB":
                                payWayName = "支付宝";
                                break;
                            case "WXF":
                                payWayName = "微信";
                                break;
                            case "SAV":
                                payWayName = "储值卡";
                                break;
                            case "CRD":
                                payWayName = "信用卡";
                                break;
                            case "SPAY":
                                payWayName = "扫码付";
                                break;
                        }
                        MessageBox.Show("订单金额为0，不支持使用" + payWayName + "！", RetailGlobal.AppTitle);
                        return;
                    }
                }

                // The flow number is created right before the call, because WxPay, ZfbPay and SPay
                // send it and then check the returned merchant number against it.
                if (this.PayWayNew == "WXF" || this.PayWayNew == "ZFB" || this.PayWayNew == "SPAY")
                {
                    this._flowNo = Gfunc.GetFlowNo();
                }
                // Codes that no case handles, such as RMB or any other configured way, skip the
                // payment call and fall through to DialogResult.OK.
                switch (this.PayWayNew)
                {
                    case "WXF":
                        if (!WxPay(this.OrderAmt, this.FlowNo))
                        {
                            // A failed or cancelled payment closes the whole dialog with Cancel
                            // instead of returning to the selection, so the caller sees no payment
                            // at all.
                            this.DialogResult = DialogResult.Cancel;
                            this.Close();
                            return;
                        }
                        break;
                    case "ZFB":
                        if (!ZfbPay(this.OrderAmt, this.FlowNo))
                        {
                            this.DialogResult = DialogResult.Cancel;
                            this.Close();
                            return;
                        }
                        break;
                    case "SAV":
                        if (!SavPay(this.OrderAmt, this.Vip))
                        {
                            this.DialogResult = DialogResult.Cancel;
                            this.Close();
                            return;
                        }
                        break;
                    case "CRD":
                        if (!YhkPay(this.OrderAmt))
                        {
                            this.DialogResult = DialogResult.Cancel;
                            this.Close();
                            return;
                        }
                        break;
                    case "SPAY":
                        if (!SPay(this.OrderAmt, this.FlowNo))
                        {
                            this.DialogResult = DialogResult.Cancel;
                            this.Close();
                            return;
                        }
                        break;
                }
            }
            else
            {
                // GetCheckPayWay maps only six tag codes, and any other selected code becomes RMB.
                // Because the enum path queries only WXF/ZFB/SAV/RMB/CRD, plus the added SPAY
                // entry, every button here maps to one of them.
                this.PayWay = this.GetCheckPayWay();
                if (this.OrderAmt == 0)
                {
                    if (this.PayWay == OrderPayWay.SPAY || this.PayWay == OrderPayWay.WXF || this.PayWay == OrderPayWay.ZFB || this.PayWay == OrderPayWay.SAV || this.PayWay == OrderPayWay.CRD)
                    {
                        string payWayName = "";
                        switch (this.PayWay)
                        {
                            case OrderPayWay.ZFB:
                                payWayName = "支付宝";
                                break;
                            case OrderPayWay.WXF:
                                payWayName = "微信";
                                break;
                            case OrderPayWay.SAV:
                                payWayName = "储值卡";
                                break;
                            case OrderPayWay.CRD:
                                payWayName = "信用卡";
                                break;
                            case OrderPayWay.SPAY:
                                payWayName = "扫码付";
                                break;
                        }
                        MessageBox.Show("订单金额为0，不支持使用" + payWayName + "！", RetailGlobal.AppTitle);
                        return;
                    }
                }
                if (this.PayWay == OrderPayWay.WXF || this.PayWay == OrderPayWay.ZFB || this.PayWay == OrderPayWay.SPAY)
                {
                    this._flowNo = Gfunc.GetFlowNo();
                }
                switch (this.PayWay)
                {
                    case OrderPayWay.WXF:
                        if (!this.WxPay(this.OrderAmt, this.FlowNo))
                        {
                            this.DialogResult = DialogResult.Cancel;
                            this.Close();
                            return;
                        }
                        break;
                    case OrderPayWay.ZFB:
                        if (!this.ZfbPay(this.OrderAmt, this.FlowNo))
                        {
                            this.DialogResult = DialogResult.Cancel;
                            this.Close();
                            return;
                        }
                        break;
                    case OrderPayWay.SAV:
                        if (!this.SavPay(this.OrderAmt, this.Vip))
                        {
                            this.DialogResult = DialogResult.Cancel;
                            this.Close();
                            return;
                        }
                        break;
                    case OrderPayWay.CRD:
                        if (!this.YhkPay(this.OrderAmt))
                        {
                            this.DialogResult = DialogResult.Cancel;
                            this.Close();
                            return;
                        }
                        break;
                    case OrderPayWay.SPAY:
                        if (!this.SPay(this.OrderAmt, this.FlowNo))
                        {
                            this.DialogResult = DialogResult.Cancel;
                            this.Close();
                            return;
                        }
                        break;
                }
            }

            // Reached only after validation passed and any payment helper returned true. The
            // caller then reads PayWay or PayWayNew, OrderAmt, FlowNo, RetTradeNo and PayCard.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The same button is the form's CancelButton, so Esc also ends here.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 当前页是不是后面还有页
        /// </summary>
        /// <value><c>true</c> if this instance has next page; otherwise, <c>false</c>.</value>
        private bool HasNextPage
        {
            get
            {
                // The page count is the total divided by the page size, rounded up. Example: 15
                // ways with 14 per page gives 2 pages; index 0 has a next page and index 1 does
                // not. Exactly 14 ways gives one page.
                return _pageIndex + 1 < Math.Ceiling((double)_total / _pageSize);
            }
        }
        private bool HasPreviousPage
        {
            get
            {
                return _pageIndex > 0;
            }
        }
        /// <summary>
        /// 得到当前页里展示的数据
        /// </summary>
        /// <value>The current data.</value>
        private List<eShop5POS.MODEL.KeyValuePair<decimal>> CurPageData
        {
            // Returns one page slice. Example: index 1 of 15 entries skips 14 and takes the one
            // left. DataSource must already be set, which init does before BindData runs.
            get { return DataSource.Skip(_pageIndex * _pageSize).Take(_pageSize).ToList(); }
        }

        /// <summary>
        /// 清除选择按钮
        /// </summary>
        private void clearSelectBtn()
        {
            // Unselects the first selected button and stops. This is enough because SelectPayBtn
            // calls it before every new selection, which keeps at most one button selected.
            foreach (var item in this.plPayWay.Controls)
            {
                var btn = item as SmartLabel;
                if (btn.Selected)
                {
                    btn.Selected = false;
                    break;
                }
            }
        }
        /// <summary>
        /// 选择支付方式
        /// </summary>
        /// <param name="btnName">按钮名称</param>
        private void SelectPayBtn(string btnName)
        {
            var ctrls = plPayWay.Controls;
            clearSelectBtn();
            // The ControlCollection string indexer finds the child whose Name matches, for example
            // "btn3".
            var selBtn = (ctrls[btnName] as SmartLabel);
            selBtn.Selected = true;
            // The Tag is expected to hold "code|...|rate", with a decimal third part. BindData
            // stores only the code, so for its buttons the split yields one part and SelectedItem
            // becomes null. The payment code reads the Tag directly through GetCheckPayWay or
            // GetCheckPayWayNew.
            var tagArr = selBtn.Tag.ToString().Split(new char[] { '|' });
            if (tagArr.Length >= 3)
            {
                this.SelectedItem = new eShop5POS.MODEL.KeyValuePair<decimal>() { key = tagArr[0], value = selBtn.Text, hiddenObj = Convert.ToDecimal(tagArr[2]) };
            }
            else
            {
                this.SelectedItem = null;
            }
        }

        //从当前页数据初始化按钮
        public void BindData()
        {
            var ctrls = plPayWay.Controls;


            // i is the 1-based button number. It is incremented right after the lookup, so once
            // the loop ends it equals the count of items on the page plus one.
            int i = 1;

            foreach (var item in CurPageData)
            {
                var btn = ctrls["btn" + i] as SmartLabel; i++;
                if (btn.Name == "btnPageUp" || btn.Name == "btnPageDown") continue;
                btn.Text = item.value;
                btn.Tag = item.key.ToString();
                // After the first entry is written (i is already 2), btn1 is selected, so every
                // page starts with its first way chosen. On page 0 that is RMB when it exists,
                // because init moves RMB to the front, so Enter pays with it by default.
                if (i == 2) { SelectPayBtn("btn1"); }
                btn.Visible = true;
            }
            // The panel holds 14 way buttons plus the two page buttons, so Count - 2 is 14.
            // Example: a page with 5 items leaves i at 6, so btn6 to btn14 are hidden.
            for (int j = (i); j <= ctrls.Count - 2; j++)
            {
                ctrls["btn" + j].Visible = false;

            }
            // Both page buttons are hidden first and then shown only when that direction exists.
            // btn_Click ignores invisible buttons, so the page index cannot move past either end.
            ctrls["btnPageUp"].Visible = false;
            ctrls["btnPageDown"].Visible = false;
            if (HasPreviousPage) { ctrls["btnPageUp"].Visible = true; }
            if (HasNextPage) { ctrls["btnPageDown"].Visible = true; }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void init()
        {
            // Shows the amount with two decimals, for example 12.5 as "12.50". The box is editable
            // only when OrderPayMore allows a partial amount.
            this.txtOrderAmt.Text = this.OrderAmt.ToString("f2");
            this.txtOrderAmt.Enabled = false;

            // 允许多次支付
            if (RetailGlobal.OrderPayMore == true)
            {
                txtOrderAmt.Enabled = true;
            }

            try
            {
                // pay_flag = '0' 付款方式未删除 acc_flag=0 付款方式未禁用
                string where = " pay_flag = '0' and  (case when ifnull(trim(acc_flag),'') = '' then '0' else acc_flag end) = '0' and pay_way in ('WXF','ZFB','SAV','RMB','CRD')";
                if (RetailGlobal.OrderDiyPayment)
                {
                    // With OrderDiyPayment on, every enabled way is offered except the listed
                    // codes. The SPAY entry added below is what leads to the scan types SZF, SWX
                    // and SUP that SPay can report.
                    @where = @" pay_flag = '0' and  (case when ifnull(trim(acc_flag),'') = '' then '0' else acc_flag end) = '0' 
                   and pay_way not in ('MOY','RPA','RTN','DJF','ORD','SHC','SVP','CFP','LEP','WZF','SWX','SUP','SZF','ZIR','SPY') ";
                }
                // A null result becomes an empty list, so the loops run safely and the SPAY entry
                // is still offered.
                List<eShop5POS.MODEL.t_bd_payment_info> listPayMent = RetailGlobal.Bll.GetPaymentInfo(where);
                if (listPayMent == null)
                {
                    listPayMent = new List<eShop5POS.MODEL.t_bd_payment_info>();
                }
                // Moves RMB to the front of the list. The loop breaks right after Remove modifies
                // the list being enumerated; continuing the foreach would throw
                // InvalidOperationException.
                foreach (var item in listPayMent)
                {
                    if (item.pay_way == "RMB")
                    {
                        var _listData = new List<eShop5POS.MODEL.t_bd_payment_info>();
                        _listData.Add(item);
                        listPayMent.Remove(item);
                        _listData.AddRange(listPayMent);
                        listPayMent.Clear();
                        listPayMent = _listData;
                        break;
                    }

                }
                _dataSource = new List<eShop5POS.MODEL.KeyValuePair<decimal>>();
                foreach (eShop5POS.MODEL.t_bd_payment_info payMent in listPayMent)
                {
                    // The code goes in key, the display name in value and the rate in hiddenObj.
                    // BindData later copies key into the button Tag and value into its Text.
                    _dataSource.Add(new eShop5POS.MODEL.KeyValuePair<decimal>() { key = payMent.pay_way, value = payMent.pay_name, hiddenObj = payMent.rate });
                }
                //微支付 SPAY
                _dataSource.Add(new eShop5POS.MODEL.KeyValuePair<decimal>() { key = "SPAY", value = "扫码付", hiddenObj = 1.00m });
                listPayMent.Clear();

                // HasNextPage reads _total, so it must be set before BindData. Example: 5
                // configured ways plus SPAY gives 6 entries, which is one page with no page
                // buttons.
                this._total = this.DataSource.Count;
                //Bind
                this.BindData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取选中的支付方式
        /// </summary>
        /// <returns></returns>
        private OrderPayWay GetCheckPayWay()
        {
            // Defaults to RMB when no button is selected or the tag is not one of the mapped
            // codes.
            OrderPayWay payWay = OrderPayWay.RMB;
            foreach (Control item in this.plPayWay.Controls)
            {
                if ((item as SmartLabel).Selected)
                {
                    // _returnText changes only when a selected button is found; otherwise it keeps
                    // its previous value, and the switch maps that value.
                    this._returnText = (item as SmartLabel).Tag.ToString();
                    break;
                }
            }
            switch (this._returnText)
            {
                case "RMB":
                    payWay = OrderPayWay.RMB;
                    break;
                case "SAV":
                    payWay = OrderPayWay.SAV;
                    break;
                case "WXF":
                    payWay = OrderPayWay.WXF;
                    break;
                case "ZFB":
                    payWay = OrderPayWay.ZFB;
                    break;
                case "CRD":
                    payWay = OrderPayWay.CRD;
                    break;
                case "SPAY":
                    payWay = OrderPayWay.SPAY;
                    break;
            }
            return payWay;
        }
        /// <summary>
        /// 获取选中的支付方式(新)
        /// </summary>
        /// <returns></returns>
        private string GetCheckPayWayNew()
        {
            // Returns the raw Tag code of the selected button, or "RMB" when nothing is selected.
            // Unlike GetCheckPayWay, any configured code can come back from here.
            string payWay = "RMB";
            foreach (Control item in this.plPayWay.Controls)
            {
                if ((item as SmartLabel).Selected)
                {
                    payWay = (item as SmartLabel).Tag.ToString();
                    break;
                }
            }
            return payWay;
        }

        /// <summary>
        /// 微支付
        /// </summary>
        /// <param name="payAmt"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        private bool SPay(decimal payAmt, string flowNo)
        {
            string retTradeNo = string.Empty;
            string spayType = string.Empty;
            // The flow number and amount are passed to SPayBLL.SPay, which fills retTradeNo and
            // spayType. On success spayType picks the concrete scan type; any other value leaves
            // PayWay and PayWayNew as SPAY.
            if (SPayBLL.SPay(null, "", 0, flowNo, "", DateTime.Now, payAmt, PosSaleWay.Sale, ref retTradeNo, ref spayType,""))
            {
                if (spayType.Equals("SZF", StringComparison.CurrentCultureIgnoreCase))
                {
                    this.PayWay = OrderPayWay.SZF;
                    this.PayWayNew = "SZF";
                }
                else if (spayType.Equals("SWX", StringComparison.CurrentCultureIgnoreCase))
                {
                    this.PayWay = OrderPayWay.SWX;
                    this.PayWayNew = "SWX";
                }
                else if (spayType.Equals("SUP", StringComparison.CurrentCultureIgnoreCase))
                {
                    this.PayWay = OrderPayWay.SUP;
                    this.PayWayNew = "SUP";
                }
                this._retTradeNo = retTradeNo;
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 微信
        /// </summary>
        /// <returns></returns>
        private bool WxPay(decimal payAmt, string flowNo)
        {
            try
            {
                var wxPay = new PayWx();

                var trResponse = new Evmetor.Payments.Core.TradePayResponse();
                // Sends the flow number without its first 8 characters, and the amount in whole
                // cents. Example: 12.3456 rounds to 12.35, which becomes 1235; a negative amount
                // is made positive first. A flow number shorter than 8 characters throws here and
                // is caught below.
                trResponse = wxPay.Pay(false, 0, flowNo.Substring(8), Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100), "条码支付-" + RetailGlobal.BranchName, new List<Evmetor.Payments.Model.Good>(), "");
                if (trResponse.TradeStatus == Evmetor.Payments.Model.TradeStatus.Success)
                {
                    var retTradeNo = trResponse.OutTradeNo;//返回商户号（要保存此号）
                    // The returned merchant number must contain the same truncated flow number. A
                    // mismatch is shown, logged and treated as a failed payment.
                    if (!retTradeNo.Contains(flowNo.Substring(8)))
                    {
                        MessageBox.Show(string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", retTradeNo, flowNo), RetailGlobal.AppTitle);
                        Gfunc.WriteErrorLog(string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", retTradeNo, flowNo));
                        return false;
                    }
                    else
                    {
                        //微支付流水号
                        this._retTradeNo = retTradeNo;
                        payAmt = Math.Abs(payAmt);

                        //保存付款信息
                        string flowNoSav = Gfunc.GetFlowNo(false);
                        // Writes an operation-log entry for the completed payment. Its sheet
                        // number comes from a separate GetFlowNo(false) call, not from the payment
                        // flow number.
                        RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel
                        {
                            sheetNo = flowNoSav,//非真实流水号
                            operType = "TOT",//非实际业务
                            money = payAmt,
                            strMemo = "微支付已完成..",
                            operId = RetailGlobal.CashierNo,
                            itemNo = "", salePrice = 0, isGenFlowNo = false
                        });

                        return true;
                    }
                }
                else
                {
                    MessageBox.Show("微支付付款失败或被取消！", RetailGlobal.AppTitle);
                    return false;
                }
            }
            catch (Exception ex)
            {
                string msg = "微支付付款时异常:" + ex.Message;
                Gfunc.WriteErrorLog(msg);
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return false;
            }
        }
        /// <summary>
        /// 支付宝
        /// </summary>
        /// <returns></returns>
        private bool ZfbPay(decimal payAmt, string flowNo)
        {
            // Any version other than "1.0" pays through PayAli in this method; version "1.0" hands
            // off to the FrmPayZfb dialog in the else branch.
            if (RetailGlobal.Alipay_version != "1.0")
            {
                // When alipay_UseAuthoriza is "0", the app id and both keys are required;
                // otherwise only the app id is checked.
                if (RetailGlobal.Bll.GetSysParm("alipay_UseAuthoriza") == "0")
                {
                    if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid) || string.IsNullOrEmpty(RetailGlobal.Alipay_public_key) || string.IsNullOrEmpty(RetailGlobal.Alipay_private_key))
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

                decimal orderAmt = payAmt;
                string retTradeNo = string.Empty;
                string rsaPriFilePath = string.Empty;

                if (RetailGlobal.Bll.GetSysParm("alipay_UseAuthoriza") == "0")
                {
                    // Writes the configured private and public key text to two files in the
                    // startup folder before PayAli.Pay runs. The same variable is reused for the
                    // second path.
                    rsaPriFilePath = Application.StartupPath + @"\rsa_private_key.txt";
                    File.WriteAllText(rsaPriFilePath, RetailGlobal.Alipay_private_key);
                    rsaPriFilePath = Application.StartupPath + @"\alipay_rsa_public_key.txt";
                    File.WriteAllText(rsaPriFilePath, RetailGlobal.Alipay_public_key);
                }

                // Both values go to PayAli.Pay in cents. Example: payAmt 50.00 sends 5000 as the
                // amount, 0 as the D value and 5000 as the C value.
                decimal alipayMerReduceDVal = 0, alipayMerReduceCVal = orderAmt;//商户优惠

                try
                {
                    var zfbPay = new PayAli();
                    var trResponse = zfbPay.Pay(false, flowNo, Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100), Convert.ToInt32(Math.Round(Math.Abs(alipayMerReduceDVal), 2) * 100), Convert.ToInt32(Math.Round(Math.Abs(alipayMerReduceCVal), 2) * 100), "条码支付-" + RetailGlobal.BranchName, new List<Evmetor.Payments.Model.Good>(), "");
                    if (trResponse.TradeStatus == Evmetor.Payments.Model.TradeStatus.Success)
                    {
                        //返回商户号（要保存此号）
                        var outTradeNo = trResponse.OutTradeNo;
                        // Unlike WxPay, this compares against the full flow number and stores
                        // TradeNo rather than OutTradeNo.
                        if (!outTradeNo.Contains(flowNo))
                        {
                            var msg = string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", outTradeNo, flowNo);
                            MessageBox.Show(msg, RetailGlobal.AppTitle);
                            Gfunc.WriteErrorLog(msg);
                            return false;
                        }
                        else
                        {

                            this._retTradeNo = trResponse.TradeNo;
                        }
                    }
                    else
                    {
                        MessageBox.Show("支付宝付款失败或被取消!", RetailGlobal.AppTitle);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    var errorMsg = "支付宝支付异常：" + ex.Message;
                    Gfunc.WriteErrorLog(errorMsg);
                    MessageBox.Show(errorMsg, RetailGlobal.AppTitle);
                    return false;
                }
                return true;
            }
            else
            {
                // The version 1.0 path needs both the partner id and the MD5 key to be non-empty
                // before the dialog opens.
                if (RetailGlobal.UserPID == "" || RetailGlobal.MD5Key == "")
                {
                    MessageBox.Show("服务器支付宝合作者身份ID、商户支付宝账号交易安全校验码未设置，暂不能应用支付宝付款！");
                    return false;
                }
                else
                {
                    decimal orderAmt = payAmt;
                    FrmPayZfb frmPayAli = new FrmPayZfb(ZfbPayState.PayAmt, orderAmt, flowNo, "");
                    frmPayAli.TopMost = true;
                    // Modal call: the dialog's IsCancel flag decides the result, and ReturnMemo
                    // becomes the trade reference.
                    frmPayAli.ShowDialog();
                    if (!frmPayAli.IsCancel)
                        this._retTradeNo = frmPayAli.ReturnMemo;
                    else
                    {
                        MessageBox.Show("付款失败或被取消！", RetailGlobal.AppTitle);
                        return false;
                    }
                    return true;
                }
            }
        }
        /// <summary>
        /// 储值卡
        /// </summary>
        /// <returns></returns>
        private bool SavPay(decimal payAmt, string vipNo)
        {
            // Opens the stored-value card dialog with the amount and member number. On OK, the
            // card id and RealMoney2 are copied, and RealMoney2 replaces _orderAmt, so the caller
            // sees the amount the card actually paid.
            FrmPaySavCard _frmPaySavCard = new FrmPaySavCard(SavPayState.PayAmt, payAmt, vipNo, null, payAmt, 0, true, false, null, null, null, null, false);
            _frmPaySavCard.TopMost = true;

            if (_frmPaySavCard.ShowDialog() == DialogResult.OK)
            {
                this._payCard = _frmPaySavCard.SavCardId;
                this._orderAmt = _frmPaySavCard.RealMoney2;
                return true;
            }

            return false;
        }
        /// <summary>
        /// 信用卡
        /// </summary>
        /// <returns></returns>
        private bool YhkPay(decimal payAmt)
        {
            // UnionPay is used only when the local ini setting IsUseUnionPay and the server
            // parameter union_pay are both "1"; otherwise the card number dialog is shown.
            if (Gfunc.GetLocalSysParam("pos", "IsUseUnionPay", "0", RetailGlobal.InitFile) == "1" && RetailGlobal.Bll.GetSysParm("union_pay") == "1")
            {
                UnionPay unionPay = new UnionPay();
                string errInfo = string.Empty;
                // _orderAmt and _retTradeNo are passed by ref, so UnionPay.OrderPayWay writes the
                // charged amount and trade reference straight into the form's fields.
                if (!unionPay.OrderPayWay(ref payAmt, ref this._orderAmt, ref this._retTradeNo))
                {
                    return false;
                }
            }
            else
            {

                // Manual card entry: if the dialog is not cancelled, its payAmt replaces the order
                // amount and ReturnId becomes the trade reference.
                FrmPayCardNo frmPayCardNo;
                frmPayCardNo = new FrmPayCardNo(Language.GetString("#0075"), Language.GetString("#0079"), payAmt, null, "");
                frmPayCardNo.TopMost = true;
                frmPayCardNo.ShowDialog();
                if (!frmPayCardNo.IsCancel)
                {
                    this._orderAmt = frmPayCardNo.payAmt;
                    this._retTradeNo = frmPayCardNo.ReturnId;
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 按键事件
        /// <summary>
        /// 字母按键
        /// </summary>
        /// <param name="alpha"></param>
        private void AlphaKey(string alpha)
        {

            // Key names arrive in upper case ("A"), while each button's TopRightText holds a
            // lower-case letter from a to n, so both sides are compared in lower case.
            alpha = alpha.ToLower();
            SmartLabel btn = null;
            var ctrls = plPayWay.Controls;
            foreach (var item in ctrls)
            {
                btn = item as SmartLabel;
                // Only visible buttons can match, so a letter whose slot is hidden on a short page
                // does nothing. Letters are tied to button slots, so the same letter picks
                // different ways on different pages.
                if (btn != null && btn.Visible && alpha.Equals(btn.TopRightText.ToLower()))
                {
                    btn_Click(btn, null);
                    break;
                }
            }
        }
        #endregion

        #region 按钮事件
        private void btn_Click(object sender, EventArgs e)
        {
            var btn = sender as SmartLabel;
            // Clicks on hidden buttons are ignored; this is what stops a hidden page button from
            // moving the index past either end.
            if (!btn.Visible) return;
            var name = btn.Name;
            switch (name)
            {
                case "btnPageUp":
                case "btnPageDown":
                    // With a single page nothing changes. Otherwise the index moves by one; only
                    // valid directions are visible, so it stays within range.
                    if (!this.HasPreviousPage && !this.HasNextPage)
                        break;
                    _pageIndex = name == "btnPageUp" ? _pageIndex - 1 : _pageIndex + 1;
                    // The selection is cleared before rebinding, and BindData then selects btn1 of
                    // the new page.
                    this.SelectedItem = null;
                    clearSelectBtn();
                    this.BindData();
                    break;
                default:
                    SelectPayBtn(name);
                    break;
            }
        }
        #endregion

        #region Form 事件
        private void FrmCustOrderPayWay_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so these keys reach the form first: letters A to N pick ways even
            // while the amount box has focus, and e.Handled is not set.
            switch (e.KeyCode)
            {
                case Keys.A:
                case Keys.B:
                case Keys.C:
                case Keys.D:
                case Keys.E:
                case Keys.F:
                case Keys.G:
                case Keys.H:
                case Keys.I:
                case Keys.J:
                case Keys.K:
                case Keys.L:
                case Keys.M:
                case Keys.N:
                    AlphaKey(e.KeyCode.ToString());
                    break;
                case Keys.F2:
                    this.txtOrderAmt.Focus();
                    break;
                case Keys.Enter:
                    // Enter runs the full OK logic, including amount checks and the payment, with
                    // the currently selected way.
                    btnOK_Click(null, null);
                    break;
                default:
                    break;
            }
        }


        private void FrmCustOrderPayWay_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the mask form if one was assigned, so it does not stay open after this dialog
            // closes.
            if (this._frmMask != null)
            {
                this._frmMask.Close();
            }
        }

        #endregion
    }
}

/*
 * Shows a borderless, top-most dialog that refunds a customer-order deposit. Construction records
 * the amount, the original payment method and the member card. Loading then lists the refund
 * methods allowed for that original method. The cashier picks one with the combo box, the OK
 * button or a payment function key, and the matching refund routine runs: Alipay, WeChat,
 * scan-pay, stored-value card or bank card. Cash refunds need no external call. The dialog closes
 * with DialogResult.OK on success or Cancel on any failure, and exposes the chosen PayWay, FlowNo,
 * PayCard and possibly adjusted OrderAmt through public properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using eShop5POS.Properties;
using EVMETOR.MODEL;
using eShop5POS.MODEL;
using eShop5POS.Commen;
using ObneNex;
using Newtonsoft.Json;
using Evmetor.Payments;
using System.Data.SQLite;

namespace eShop5POS
{
    public class FrmCustOrderPayWayByCancel : FrmBase
    {
        #region 成员变量
        #region  结清金额

        /// <summary>
        /// Amount to refund. init shows it with two decimals (12.5 becomes "12.50") in a disabled
        /// text box, and every refund routine receives it. YhkPay may overwrite it with the amount
        /// returned by the bank-card dialog or the UnionPay call.
        /// </summary>
        private decimal _orderAmt;
        public decimal OrderAmt
        {
            get { return _orderAmt; }
            set { _orderAmt = value; }
        }

        #endregion

        #region  收款方式

        /// <summary>
        /// Holds the original payment method from the constructor until a choice is made. init uses
        /// that value to filter and preselect the list. GetCheckPayWay then overwrites it with the
        /// selected method, and SPay may overwrite it again from the scan-pay result.
        /// </summary>
        private OrderPayWay _payWay;
        public OrderPayWay PayWay
        {
            get { return _payWay; }
            set { _payWay = value; }
        }

        #endregion

        #region  流水号

        /// <summary>
        /// Code of the selected method ("RMB", "WXF" and so on), written by GetCheckPayWay.
        /// btnOK_Click reads it for the IsPaymentAccFlag check, so GetCheckPayWay must run first.
        /// </summary>
        private string str_payway = string.Empty;

        /// <summary>
        /// Replaced with a new Gfunc.GetFlowNo value just before a WXF, ZFB, SWX or SZF refund. For
        /// other methods it keeps its previous value, which starts empty.
        /// </summary>
        private string _flowNo = string.Empty;
        public string FlowNo
        {
            get { return _flowNo; }
            set { _flowNo = value; }
        }

        #endregion

        #region 信用卡支付金额/卡号

        /// <summary>
        /// Filled with the stored-value card id only after SavPay succeeds; otherwise it stays
        /// empty.
        /// </summary>
        private string _payCard = string.Empty;
        public string PayCard
        {
            get { return _payCard; }
            set { _payCard = value; }
        }

        #endregion

        #region  储值卡/会员卡

        /// <summary>
        /// Member or stored-value card number passed to FrmPaySavCard by SavPay.
        /// </summary>
        private string _vip = string.Empty;
        public string Vip
        {
            get { return _vip; }
            set { _vip = value; }
        }

        #endregion

        #region 折合人民币

        private decimal _coin;
        public decimal Coin
        {
            get { return _coin; }
            set { _coin = value; }
        }

        #endregion
        #region  自定义付款，汇率

        /// <summary>
        /// Exchange rates keyed by trimmed pay_way, loaded for HKD and USD at the end of init.
        /// Dictionary.Add throws if two payment rows trim to the same code.
        /// </summary>
        Dictionary<string, decimal > _dictPayMentCoin=new Dictionary<string,decimal>();
        #endregion

        /// <summary>
        /// These three hold the stored-value dialog mode, the trade number of the original payment
        /// and its operation date. The refund routines pass them on to the payment services. The
        /// short constructor leaves them at PayAmt, empty and the construction time.
        /// </summary>
        private SavPayState _savPayState = SavPayState.PayAmt;
        private string _oldTradeNo = string.Empty;
        private DateTime _dtOperDate = DateTime.Now;
        #endregion

        #region 控件

        private System.ComponentModel.IContainer components = null;
        private LabelTitle lblTitle;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox_orderAmt;
        private TextBoxEx txtOrderAmt;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
        private System.Windows.Forms.Panel panel1;
        private LabelEx lblAlertMsg;
        private ComboBoxEx cbPayWay;
        private System.Windows.Forms.Panel panel2;

        #endregion

        #region 构造函数

        /// <summary>
        /// Use this overload when no original trade number or date is needed. The refund routines
        /// then send an empty trade number and the current time.
        /// </summary>
        public FrmCustOrderPayWayByCancel(decimal orderAmt,OrderPayWay payWay,string vip)
        {
            InitializeComponent();
            _orderAmt = orderAmt;
            _payWay = payWay;
            _vip = vip;
        }

        /// <summary>
        /// Full overload. tradeNo is sent as the original trade or refund request number, and dt is
        /// sent as the operation date to SPayBLL.SPay.
        /// </summary>
        public FrmCustOrderPayWayByCancel(decimal orderAmt, OrderPayWay payWay, string vip, SavPayState payState,string tradeNo,DateTime dt)
     
        {
            InitializeComponent();
            _orderAmt = orderAmt;
            _payWay = payWay;
            _vip = vip;
            _savPayState = payState;
            _oldTradeNo = tradeNo;
            _dtOperDate = dt;
        }
        #endregion

        #region 键盘事件

        /// <summary>
        /// Runs before child controls see the key because KeyPreview is set. F1 and F2 only move
        /// focus, and Enter behaves exactly like the OK button. Every other key then re-reads the
        /// selected method, applies the zero-amount check and, if the key is a configured payment
        /// function key, starts that refund directly.
        /// </summary>
        private void FrmCustOrderPayWayByCancel_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    cbPayWay.Focus();
                    break;
                case Keys.F2:
                    txtOrderAmt.Focus();
                    break;

                case Keys.Return:
                    btnOK_Click(null, null);
                    return;
            }

            // Maps the configured function name of the key to a method code, defaulting to "RMB",
            // then tries to select the matching combo item. When no item contains that code, the
            // previous selection stays.
            string strKey = Gfunc.ParseKeyCode(e.Shift, e.KeyCode);
            if (RetailGlobal.FunKeysPay.ContainsKey(strKey))
            {
                string payway = "RMB";
                string funName = RetailGlobal.FunKeysPay[strKey].func_name;
                string text = cbPayWay.SelectedText;
                switch (funName)
                {
                    case "微支付":
                        payway = OrderPayWay.WXF.ToString();
                        break;
                    case "支付宝":
                        payway = OrderPayWay.ZFB.ToString();
                        break;
                    case "储值卡":
                        payway = OrderPayWay.SAV.ToString();
                        break;
                    case "银行卡":
                        payway = OrderPayWay.CRD.ToString();
                        break;
                    case "扫码付":
                        payway = _payWay.ToString();
                        break;
                 
                }
                // Item keys look like "[WXF]name", so a code found at index 1 gives IndexOf > 0.
                // The loop keeps the last matching item.
                foreach (ListItem o in cbPayWay.Items)
                {
                    if (o.Key.IndexOf(payway) > 0)
                    {
                        text = o.Key;
                    }
                }
                cbPayWay.Text = text;
            }

            // Reads the selection again, because the function-key mapping above may have changed
            // it.
            PayWay = GetCheckPayWay();
            // Zero-amount refunds are allowed only for cash. For example, OrderAmt 0 with WXF
            // selected shows the WeChat message and stops before any refund call.
            if (OrderAmt == 0 && (PayWay == OrderPayWay.SWX || PayWay == OrderPayWay.SUP|| PayWay ==OrderPayWay.SZF || PayWay == OrderPayWay.WXF || PayWay == OrderPayWay.ZFB|| PayWay == OrderPayWay.SAV || PayWay == OrderPayWay.CRD))
            {
                string msg = "";
                switch (PayWay)
                {
                    case OrderPayWay.ZFB:
                        msg = "支付宝";
                        break;
                    case OrderPayWay.WXF:
                        msg = "微信";
                        break;
                    case OrderPayWay.SAV:
                        msg = "储值卡";
                        break;
                    case OrderPayWay.CRD:
                        msg = "信用卡";
                        break;
                    case OrderPayWay.SWX:
                    case OrderPayWay.SZF:
                    case OrderPayWay.SUP:
                        msg = "扫码付";
                        break;
                }
                MessageBox.Show("订单金额为0，不支持使用" + msg + "！", RetailGlobal.AppTitle);
                return;
            }
            // Each electronic refund gets a new flow number before its service call. SUP keeps the
            // existing one.
            if (PayWay == OrderPayWay.WXF || PayWay == OrderPayWay.ZFB || PayWay == OrderPayWay.SWX || PayWay == OrderPayWay.SZF)
            {
                _flowNo = Gfunc.GetFlowNo();
            }
            // Refuses a function key whose method is not the one now selected. For example, with
            // PayWay RMB the Alipay key ends here, because no ZFB item was in the list to select.
            // The stored-value key passes every check.
            if (RetailGlobal.FunKeysPay.ContainsKey(strKey))
            {
                string funName = RetailGlobal.FunKeysPay[strKey].func_name;
                if (PayWay == OrderPayWay.WXF)
                {
                    if (funName == "支付宝" || funName == "银行卡" || funName == "扫码付")
                        return;
                }
                else if (PayWay == OrderPayWay.ZFB)
                {
                    if (funName == "微支付" || funName == "银行卡" || funName == "扫码付")
                        return;
                }
                else if (PayWay == OrderPayWay.CRD)
                {
                    if (funName == "微支付" || funName == "支付宝" || funName == "扫码付")
                        return;
                }
                else if (PayWay == OrderPayWay.SWX || PayWay == OrderPayWay.SZF || PayWay == OrderPayWay.SUP)
                {
                    if (funName == "微支付" || funName == "支付宝" || funName == "云闪付" || funName == "银行卡")
                        return;
                }
                else if (funName == "微支付" || funName == "支付宝" || funName == "银行卡" || funName == "扫码付")
                {
                    return;
                }
                // Any failed refund closes the dialog as Cancel immediately. Reaching the end
                // means the refund succeeded, or the key mapped to no refund routine.
                switch (funName)
                {
                    case "微支付":
                        if (!WxPay(OrderAmt,FlowNo))
                        {
                            DialogResult = DialogResult.Cancel;
                            Close();
                            return;
                        }
                        break;
                    case "支付宝":
                        if (!ZfbPay(OrderAmt, FlowNo))
                        {
                            DialogResult = DialogResult.Cancel;
                            Close();
                            return;
                        }
                        break;
                    case "储值卡":
                        if (!SavPay(OrderAmt, Vip))
                        {
                            DialogResult = DialogResult.Cancel;
                            Close();
                            return;
                        }
                        break;
                    case "银行卡":
                        if (!YhkPay(OrderAmt))
                        {
                            DialogResult = DialogResult.Cancel;
                            Close();
                            return;
                        }
                        break;
                    case "扫码付":
                        if (!SPay(OrderAmt, FlowNo))
                        {
                            DialogResult = DialogResult.Cancel;
                            Close();
                            return;
                        }
                        break;
                }
                // Closes with OK even for function names not handled in the switch above.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        #endregion

        #region 窗体加载

        private void FrmCustOrderPayWayByCancel_Load(object sender, EventArgs e)
        {
            init();
        }

        #endregion

        #region 选择付款方式

        /// <summary>
        /// Same zero-amount check and dispatch as the function-key path, plus a server-side
        /// IsPaymentAccFlag check on the chosen code. The Bll formats errMsg into localized message
        /// #00701 before anything is paid out.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            PayWay = GetCheckPayWay();
            if (OrderAmt == 0 && (PayWay == OrderPayWay.SWX || PayWay == OrderPayWay.SUP || PayWay == OrderPayWay.SZF || PayWay == OrderPayWay.WXF || PayWay == OrderPayWay.ZFB || PayWay == OrderPayWay.SAV || PayWay == OrderPayWay.CRD))
            {
                string msg = "";

                switch (PayWay)
                {
                    case OrderPayWay.ZFB:
                        msg = "支付宝";
                        break;
                    case OrderPayWay.WXF:
                        msg = "微信";
                        break;
                    case OrderPayWay.SAV:
                        msg = "储值卡";
                        break;
                    case OrderPayWay.CRD:
                        msg = "信用卡";
                        break;
                    case OrderPayWay.SWX:
                    case OrderPayWay.SZF:
                    case OrderPayWay.SUP:
                        msg = "扫码付";
                        break;
                }
                MessageBox.Show("订单金额为0，不支持使用" + msg + "！", RetailGlobal.AppTitle);
                return;
            }
            string errMsg = "";
            if (!RetailGlobal.Bll.IsPaymentAccFlag(str_payway, ref errMsg))
            {
                MessageBox.Show(string.Format(Language.GetString("#00701"), errMsg), RetailGlobal.AppTitle);
                return;
            }

                if (PayWay == OrderPayWay.WXF || PayWay == OrderPayWay.ZFB || PayWay == OrderPayWay.SWX || PayWay == OrderPayWay.SZF)
                {
                    _flowNo = Gfunc.GetFlowNo();
                }
                // RMB has no case here, so a cash refund goes straight to DialogResult.OK with no
                // service call.
                switch (PayWay)
                {
                    case OrderPayWay.WXF:
                        if (!WxPay(OrderAmt, FlowNo))
                        {
                            DialogResult = DialogResult.Cancel;
                            Close();
                            return;
                        }
                        break;
                    case OrderPayWay.ZFB:
                        if (!ZfbPay(OrderAmt, FlowNo))
                        {
                            DialogResult = DialogResult.Cancel;
                            Close();
                            return;
                        }
                        break;
                    case OrderPayWay.SAV:
                        if (!SavPay(OrderAmt, Vip))
                        {
                            DialogResult = DialogResult.Cancel;
                            Close();
                            return;
                        }
                        break;
                    case OrderPayWay.CRD:
                        if (!YhkPay(OrderAmt))
                        {
                            DialogResult = DialogResult.Cancel;
                            Close();
                            return;
                        }
                        break;
                case OrderPayWay.SWX:
                case OrderPayWay.SZF:
                case OrderPayWay.SUP:
                        if (!SPay(OrderAmt, FlowNo))
                        {
                            DialogResult = DialogResult.Cancel;
                            Close();
                            return;
                        }
                    break;
              
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion 选择付款方式

        #region 取消付款

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region 获取付款方式

        /// <summary>
        /// Extracts the code between the brackets of the selected key. For "[ZFB]name",
        /// IndexOf(']') is 4, Substring(0, 4) gives "[ZFB", and Substring(1) gives "ZFB". An
        /// unknown code returns RMB and leaves str_payway unchanged. The combo box must have a
        /// selected item.
        /// </summary>
        private OrderPayWay GetCheckPayWay()
        {
            OrderPayWay payway = OrderPayWay.RMB;
            string itemKey = (cbPayWay.SelectedItem as ListItem).Key;
            int index = itemKey.IndexOf(']');
            itemKey = itemKey.Substring(0, index);
            switch (itemKey.Substring(1))
            {
                case "RMB":
                    payway = OrderPayWay.RMB;
                    str_payway = "RMB";
                    break;
                case "SAV":
                    payway = OrderPayWay.SAV;
                    str_payway = "SAV";
                    break;
                case "WXF":
                    payway = OrderPayWay.WXF;
                    str_payway = "WXF";
                    break;
                case "ZFB":
                    payway = OrderPayWay.ZFB;
                    str_payway = "ZFB";
                    break;
                case "CRD":
                    payway = OrderPayWay.CRD;
                    str_payway = "CRD";
                    break;
                case "SWX":
                    payway = OrderPayWay.SWX;
                    str_payway = "SWX";
                    break;
                case"SUP":
                    payway = OrderPayWay.SUP;
                    str_payway = "SUP";
                    break;
                case "SZF":
                    payway = OrderPayWay.SZF;
                    str_payway = "SZF";
                    break;
            }
            return payway;
        }

        #endregion

        #region 初始化

        /// <summary>
        /// Fills the method list once at load time. The rows come from the Bll filtered by the
        /// original method, with cash moved to the top. A synthetic scan-pay entry is added when
        /// needed, the original method is preselected, and the foreign-currency rates are loaded
        /// last.
        /// </summary>
        private void init()
        {
            txtOrderAmt.Text = OrderAmt.ToString("f2");
            txtOrderAmt.Enabled = false; 
            string str_where = "";
            List<t_bd_payment_info> li = new List<t_bd_payment_info>();
            #region 加载付款方式
            this.cbPayWay.Items.Clear();
            int index = -1;
            int i = 0;
            try
            {
                // Every filter keeps pay_flag '0' rows whose acc_flag is '0', treating a blank or
                // null acc_flag as '0'. Cash and stored-value are always offered. Only the same
                // electronic method that was used to pay is offered as well; scan-pay methods are
                // handled separately below.
                switch (PayWay)
                {
                    case OrderPayWay.RMB:
                    case OrderPayWay.SWX:
                    case OrderPayWay.SZF:
                    case OrderPayWay.SUP:
                        str_where = " pay_flag = '0' and  (case when ifnull(trim(acc_flag),'') = '' then '0' else acc_flag end) = '0' and pay_way in ('SAV','RMB')";
                        break;
                    case OrderPayWay.SAV:
                        str_where = " pay_flag = '0' and  (case when ifnull(trim(acc_flag),'') = '' then '0' else acc_flag end) = '0' and pay_way in ('SAV','RMB')";
                        break;
                    case OrderPayWay.WXF:
                        str_where = " pay_flag = '0' and  (case when ifnull(trim(acc_flag),'') = '' then '0' else acc_flag end) = '0' and pay_way in ('SAV','RMB','WXF')";
                        break;
                    case OrderPayWay.ZFB:
                        str_where = " pay_flag = '0' and  (case when ifnull(trim(acc_flag),'') = '' then '0' else acc_flag end) = '0' and pay_way in ('SAV','RMB','ZFB')";
                        break;
                    case OrderPayWay.CRD:
                        str_where = " pay_flag = '0' and  (case when ifnull(trim(acc_flag),'') = '' then '0' else acc_flag end) = '0' and pay_way in ('SAV','RMB','CRD')";
                        break;
                }
                // A null result becomes an empty list, so the loops below and the empty-combo
                // check still work.
                li = RetailGlobal.Bll.GetPaymentInfo(str_where);
                if (li == null)
                {
                    li = new List<t_bd_payment_info>();
                }
                #region 将人民币排在前面
                // Rebuilds the list with the RMB row first. The break right after the rebuild
                // stops the loop from continuing over the list it just changed.
                foreach (t_bd_payment_info o in li)
                {
                    if (o.pay_way == "RMB")
                    {
                        List<t_bd_payment_info> li_temp = new List<t_bd_payment_info>();
                        li_temp.Add(o);
                        li.Remove(o);
                        li_temp.AddRange(li);
                        li.Clear();
                        li = li_temp;
                        break;
                    }
                }
                #endregion
                foreach (t_bd_payment_info o in li)
                {
                    // Item key is "[code]name" for display and value is the rate text. index
                    // remembers the row whose code equals the original method.
                    cbPayWay.Items.Add(new ListItem(string.Format("[{0}]{1}", o.pay_way, o.pay_name), o.rate.ToString()));
                    if (o.pay_way.Equals(PayWay.ToString()))
                    {
                        index = i;
                    }
                    i++;
                }
                // Scan-pay methods have no row in the filtered query, so one "[code]扫码付" item with
                // rate "1.00" is appended and preselected.
                if (PayWay == OrderPayWay.SWX)
                {
                    cbPayWay.Items.Add(new ListItem(string.Format("[{0}]{1}", OrderPayWay.SWX.ToString(), "扫码付"), "1.00"));
                    index = cbPayWay.Items.Count - 1;
                }
                else if (PayWay == OrderPayWay.SUP)
                {
                    cbPayWay.Items.Add(new ListItem(string.Format("[{0}]{1}", OrderPayWay.SUP.ToString(), "扫码付"), "1.00"));
                    index = cbPayWay.Items.Count - 1;
                }
                else if (PayWay == OrderPayWay.SZF)
                {
                    cbPayWay.Items.Add(new ListItem(string.Format("[{0}]{1}", OrderPayWay.SZF.ToString(), "扫码付"), "1.00"));
                    index = cbPayWay.Items.Count - 1;
                }
                this.cbPayWay.DisplayMember = "Key";
                this.cbPayWay.ValueMember = "Value";
                li.Clear();
                // Selects the original method when it was found, otherwise the first item, which
                // is RMB when present. Nothing is selected when the list is empty.
                if (cbPayWay.Items.Count > 0)
                {
                    if (index == -1)
                    {
                        cbPayWay.SelectedIndex = 0;
                    }
                    else
                    {
                        cbPayWay.SelectedIndex = index;
                    }
                }
                cbPayWay.Focus();
                cbPayWay.DrawDataGridView();
            }
            catch(Exception o)
            {
                throw o;
            }
            #endregion
            // Runs after the list is built. These rates go into _dictPayMentCoin.
            str_where = " pay_flag = '0' and pay_way in ('HKD','USD') ";
            li = RetailGlobal.Bll.GetPaymentInfo(str_where);
            foreach (t_bd_payment_info o in li)
            {
                _dictPayMentCoin.Add(o.pay_way.Trim(), o.rate);
            }
        }
        #endregion

        #region  支付宝退款

        /// <summary>
        /// Refunds through Alipay. When Alipay_version is not "1.0", credentials are checked first:
        /// alipay_UseAuthoriza "0" needs the app id and both keys, any other value needs only the
        /// app id. PayAli.ReFund is then called with the new flow number and _oldTradeNo as the
        /// request number. Version "1.0" instead needs the partner id and MD5 key and hands the
        /// refund to FrmPayZfb in BackAmt mode.
        /// </summary>
        private bool ZfbPay(decimal payAmt,string flowNo)
        {
            if (RetailGlobal.Alipay_version != "1.0")
            {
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
                decimal minAmt = payAmt;
                string outRequestNo = _oldTradeNo;
                decimal refundAmount = minAmt;
                string key = string.Empty;
                // In the key-based mode, the configured private and public keys are written to
                // text files in the startup folder before PayAli is created.
                if(RetailGlobal.Bll.GetSysParm("alipay_UseAuthoriza")=="0")
                {
                    key = Application.StartupPath + @"\rsa_private_key.txt";
                    File.WriteAllText(key, RetailGlobal.Alipay_private_key); 
                    key = Application.StartupPath + @"\alipay_rsa_public_key.txt";
                    File.WriteAllText(key, RetailGlobal.Alipay_public_key); 
                }
                try
                {
                    PayAli payAli = new PayAli();
                    // Amounts go over in cents. For example, -12.345 becomes 12.345, Math.Round
                    // with its default to-even mode gives 12.34, and the call receives 1234. The
                    // sale and refund amounts are equal here. Any status other than Success, or
                    // any exception, returns false after a message.
                    Evmetor.Payments.Core.TradePayResponse payRequest = payAli.ReFund(false,  flowNo , Convert.ToInt32(Math.Round(Math.Abs(minAmt), 2) * 100), Convert.ToInt32(Math.Round(Math.Abs(refundAmount), 2) * 100), "", outRequestNo, "条码支付-" + RetailGlobal.BranchName, new List<Evmetor.Payments.Model.Good>());
                    if (payRequest.TradeStatus != Evmetor.Payments.Model.TradeStatus.Success)
                    {
                        MessageBox.Show("支付宝付款失败或被取消!", RetailGlobal.AppTitle);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    string str1 = "支付宝支付异常：" + ex.Message;
                    Gfunc.WriteErrorLog(str1);
                    MessageBox.Show(str1, RetailGlobal.AppTitle);
                    return false;
                }
                return true;
            }

            // Version "1.0" path. The refund counts as done when FrmPayZfb reports it was not
            // cancelled.
            if (RetailGlobal.UserPID == "" || RetailGlobal.MD5Key == "")
            {
                MessageBox.Show("服务器支付宝合作者身份ID、商户支付宝账号交易安全校验码未设置，暂不能应用支付宝退款！", RetailGlobal.AppTitle);
                return false;
            }
            decimal _minAmt = payAmt;
            FrmPayZfb frm = new FrmPayZfb(ZfbPayState.BackAmt, _minAmt, flowNo, _oldTradeNo);
            frm.TopMost = true;
            frm.ShowDialog();
            if (!frm.IsCancel)
            {
                return true;
            }
            MessageBox.Show("退款失败或被取消！", RetailGlobal.AppTitle);
            return false;
        }

        #endregion

        #region SPay退款

        /// <summary>
        /// Refunds a scan-pay payment through SPayBLL.SPay as a PosSaleWay.Return. It sends the
        /// original trade number, the new flow number, the operation date and the same amount as
        /// both sale and refund amount. SPayBLL fills strMsg and scanOrderNo.
        /// </summary>
        private bool SPay(decimal payAmt, string flowNo)
        {
            string strMsg = string.Empty;
            string scanOrderNo = string.Empty; //合作商订单号
            // Translates the method code into the channel name the scan-pay service takes: SZF to
            // ALI, SWX to WX, SUP to UNIONPAY. Any other code is sent unchanged.
            string _payItem = ((OrderPayWay)PayWay).ToString(); //可能会变化，Item的值也会变
            if (_payItem.Equals("SZF", StringComparison.CurrentCultureIgnoreCase))
            {
                _payItem = "ALI";
            }
            else if (_payItem.Equals("SWX", StringComparison.CurrentCultureIgnoreCase))
            {
                _payItem = "WX";
            }
            else if (_payItem.Equals("SUP", StringComparison.CurrentCultureIgnoreCase))
            {
                _payItem = "UNIONPAY";
            }
            DateTime dt = _dtOperDate;
            if (SPayBLL.SPay(null, _oldTradeNo, payAmt, flowNo, _payItem, dt, payAmt, PosSaleWay.Return, ref strMsg, ref scanOrderNo, ""))
            {
                // On success, PayWay is set from scanOrderNo when it equals one of the three
                // scan-pay codes, ignoring case; otherwise PayWay stays as chosen.
                if (scanOrderNo.Equals("SZF", StringComparison.CurrentCultureIgnoreCase))
                {
                    PayWay = OrderPayWay.SZF;
                }
                else if (scanOrderNo.Equals("SWX", StringComparison.CurrentCultureIgnoreCase))
                {
                    PayWay = OrderPayWay.SWX;
                }
                else if (scanOrderNo.Equals("SUP", StringComparison.CurrentCultureIgnoreCase))
                {
                    PayWay = OrderPayWay.SUP;
                }
                return true;
            }
            return false;
        }
        #endregion 

        #region  微支付退款

        /// <summary>
        /// Refunds through WeChat with PayWx.ReFund, sending the amount in cents twice and
        /// _oldTradeNo as the original trade. Success writes a TOT entry to the operator log. A
        /// non-Success status or any exception shows a message and returns false.
        /// </summary>
        private bool WxPay(decimal payAmt,string flowNo)
        {
            try
            {
                #region 微支付
                PayWx myWx = new PayWx();

                Evmetor.Payments.Core.TradePayResponse payRequest = new Evmetor.Payments.Core.TradePayResponse();
                // Sends the flow number from its ninth character on. A flow number shorter than
                // eight characters throws here, and the catch below turns that into a failed
                // refund.
                payRequest = myWx.ReFund(false, 0, flowNo.Substring(8), Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100), Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100), _oldTradeNo, "条码支付-" + RetailGlobal.BranchName, new List<Evmetor.Payments.Model.Good>());
                if (payRequest.TradeStatus == Evmetor.Payments.Model.TradeStatus.Success)
                {
                    // This local shadows the field of the same name, so the log gets its own flow
                    // number and FlowNo stays the one sent to WeChat.
                    string _flowNo = Gfunc.GetFlowNo(false);
                    RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel
                    {
                        sheetNo = _flowNo,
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
                #endregion
            }
            catch (Exception ex)
            {
                string str1 = "微支付付款时异常:" + ex.Message;
                Gfunc.WriteErrorLog(str1);
                MessageBox.Show(str1, RetailGlobal.AppTitle);
                return false;
            }
        }

        #endregion

        #region 预存款退款

        /// <summary>
        /// Delegates the stored-value refund to FrmPaySavCard in the mode given to the constructor.
        /// On OK, the card id it reports is stored in _payCard.
        /// </summary>
        private bool SavPay(decimal payAmt, string vipNo)
        {
            FrmPaySavCard frm = new FrmPaySavCard(_savPayState, payAmt, vipNo, null, payAmt, 0, true, false, null, null, null, null, false);
            frm.TopMost = true;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                _payCard = frm.SavCardId;
                return true;
            }
            return false;
        }
        #endregion

        #region 银行卡退款
        /// <summary>
        /// Bank-card refund. The UnionPay integration is used when the local ini flag IsUseUnionPay
        /// and the server parameter union_pay are both "1". Otherwise FrmPayCardNo asks for the
        /// card and amount, and if it is not cancelled its payAmt replaces _orderAmt and the method
        /// returns true.
        /// </summary>
        private bool YhkPay(decimal payAmt)
        {
            // The owner must be a FrmCusOrderDetail, because the UnionPay branch reads its
            // OldFlowNo.
            FrmCusOrderDetail frm = this.Owner as FrmCusOrderDetail;
            if (Gfunc.GetLocalSysParam("pos", "IsUseUnionPay", "0", RetailGlobal.InitFile) == "1" && RetailGlobal.Bll.GetSysParm("union_pay") == "1")
            {

                eShop5POS.Commen.UnionPay unionPay = new eShop5POS.Commen.UnionPay();
                if (!unionPay.OrderPayWayCancel(ref payAmt, ref _orderAmt, frm.OldFlowNo))
                {
                    return false;
                }
            }
            else
            {
                FrmPayCardNo fpcn = new FrmPayCardNo(Language.GetString("#0075"), Language.GetString("#0079"), payAmt);
                fpcn.TopMost = true;
                fpcn.ShowDialog();
                if (!fpcn.IsCancel)
                {
                    _orderAmt = fpcn.payAmt;
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 付款方式选择变化

        private void cbPayWay_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region 窗体设计

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. KeyPreview lets the form-level KeyDown handler see shortcut keys
        /// before the combo box does. The amount box is disabled later in init.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new LabelTitle(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbPayWay = new ComboBoxEx();
            this.groupBox_orderAmt = new System.Windows.Forms.GroupBox();
            this.txtOrderAmt = new TextBoxEx(this.components);
            this.btnOK = new ButtonEx(this.components);
            this.btnCancel = new ButtonEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblAlertMsg = new LabelEx(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.groupBox_orderAmt.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(357, 50);
            this.lblTitle.TabIndex = 8;
            this.lblTitle.Text = "订金退款";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbPayWay);
            this.groupBox1.Location = new System.Drawing.Point(12, 64);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(318, 95);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "付款方式[F1]";
            // 
            // cbPayWay
            // 
            this.cbPayWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPayWay.Font = new System.Drawing.Font("宋体", 14F);
            this.cbPayWay.FormattingEnabled = true;
            this.cbPayWay.LineItemCount = 3;
            this.cbPayWay.Location = new System.Drawing.Point(59, 34);
            this.cbPayWay.MaxDropDownItems = 5;
            this.cbPayWay.Name = "cbPayWay";
            this.cbPayWay.NullValue = "";
            this.cbPayWay.PopupGridAutoSize = false;
            this.cbPayWay.sDisplayField = "";
            this.cbPayWay.SelectItemHeight = 48;
            this.cbPayWay.SelectItemWidth = 150;
            this.cbPayWay.SeletItemFont = new System.Drawing.Font("宋体", 12F);
            this.cbPayWay.SeparatorChar = "|";
            this.cbPayWay.Size = new System.Drawing.Size(212, 27);
            this.cbPayWay.sValueMember = "";
            this.cbPayWay.TabIndex = 1;
            this.cbPayWay.SelectedIndexChanged += new System.EventHandler(this.cbPayWay_SelectedIndexChanged);
            // 
            // groupBox_orderAmt
            // 
            this.groupBox_orderAmt.Controls.Add(this.txtOrderAmt);
            this.groupBox_orderAmt.Location = new System.Drawing.Point(12, 165);
            this.groupBox_orderAmt.Name = "groupBox_orderAmt";
            this.groupBox_orderAmt.Size = new System.Drawing.Size(318, 67);
            this.groupBox_orderAmt.TabIndex = 10;
            this.groupBox_orderAmt.TabStop = false;
            this.groupBox_orderAmt.Text = "订金金额[F2]";
            // 
            // txtOrderAmt
            // 
            this.txtOrderAmt.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOrderAmt.Location = new System.Drawing.Point(59, 25);
            this.txtOrderAmt.Name = "txtOrderAmt";
            this.txtOrderAmt.Size = new System.Drawing.Size(212, 24);
            this.txtOrderAmt.TabIndex = 2;
            this.txtOrderAmt.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(157, 0);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 40);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(257, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 40);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "关闭(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 274);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(357, 40);
            this.panel1.TabIndex = 13;
            // 
            // lblAlertMsg
            // 
            this.lblAlertMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblAlertMsg.BackgroundColor = System.Drawing.Color.FromArgb(15, 186, 255);
            this.lblAlertMsg.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblAlertMsg.Font = new System.Drawing.Font("宋体", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAlertMsg.ForeColor = System.Drawing.Color.Blue;
            this.lblAlertMsg.IsMatchLbl = false;
            this.lblAlertMsg.Location = new System.Drawing.Point(10, 244);
            this.lblAlertMsg.Name = "lblAlertMsg";
            this.lblAlertMsg.RoundeStyle = RoundStyle.None;
            this.lblAlertMsg.Size = new System.Drawing.Size(330, 24);
            this.lblAlertMsg.TabIndex = 14;
            this.lblAlertMsg.Text = "注意：支付宝或微信退款，需要付款也是支付宝或微支付";
            this.lblAlertMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAlertMsg.UserProperty = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblAlertMsg);
            this.panel2.Controls.Add(this.lblTitle);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.groupBox_orderAmt);
            this.panel2.Location = new System.Drawing.Point(8, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(357, 314);
            this.panel2.TabIndex = 15;
            // 
            // FrmCustOrderPayWayByCancel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(374, 330);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmCustOrderPayWayByCancel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmCustOrderPayWayByCancel_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCustOrderPayWayByCancel_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox_orderAmt.ResumeLayout(false);
            this.groupBox_orderAmt.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
      
    }
}

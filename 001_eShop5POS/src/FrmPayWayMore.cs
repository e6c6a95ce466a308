/*
 * Shows a paged four-column grid of payment-method buttons and returns the one the cashier picks.
 * On Load, GetResultField reads environment flags, then initData builds a SQL filter, loads the
 * matching payment rows into DataSource and calls BindData to fill the current page. Clicks,
 * letter keys, arrow keys and Tab all resolve a button through SelectPayBtn, which parses the
 * button's "key|value|hiddenObj" Tag into SelectedItem. Confirming sets DialogResult and closes,
 * so callers read SelectedItem after ShowDialog. _pageIndex, _total and DataSource are shared by
 * the paging helpers, and GetResultField must run before initData because initData's final filter
 * reads the flags it sets.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

using System.Reflection;

using eShop5POS.MODEL;
using eShop5POS.Commen;
using EVMETOR.Common;
using EVMETOR.ESHOP5.Kezhi;
using System.Linq;
using System.Xml.Linq;
using PubPromotionFunc;
using Newtonsoft.Json;
using System.Web;
using PubWShopFunc;

using EvmetorWxpayCore;
using System.Drawing.Drawing2D;

using Newtonsoft.Json.Linq;

#endregion

namespace eShop5POS
{
    public partial class FrmPayWayMore : FrmBase
    {
        #region Fileds

        // 默认选中按钮
        private string _defaultPayWay = "";
        /// <summary>
        /// Sell-way code. "D" changes the header text and the exclusion list in initData, and "B"
        /// drops the RM and DJF entries.
        /// </summary>
        private string _sellWay = "A";
        /// <summary>
        /// When true, initData removes the GZH entry from the list.
        /// </summary>
        public bool IsGZHK;

        // 窗体遮罩层
        private FrmMask _frmMask;
        // HEAD背景色
        private Color _headBackColor = Color.FromArgb(153, 153, 153);
        private Color _headFontColor = Color.White;
        // FOOTER背景色
        private Color _footerBackColor = Color.FromArgb(240, 240, 240);
        private Color _footerFontColor = SystemColors.ControlText;

        /// <summary>
        /// Equals the number of method buttons btn1..btn18, so one page fills every slot except the
        /// two paging buttons.
        /// </summary>
        private int _pageSize = 18;
        /// <summary>
        /// Zero-based page number. Only the paging buttons, F2/F3, and the arrow or Tab paths
        /// change it, and each change is followed by BindData.
        /// </summary>
        private int _pageIndex;
        private int _total;

        /// <summary>
        /// Each entry holds the pay_way code in key, the display name in value and the payment rate
        /// in hiddenObj.
        /// </summary>
        private List<KeyValuePair<decimal>> _dataSource;

        /// <summary>
        /// When non-empty, it replaces the whole WHERE fragment that initData would otherwise
        /// build, including the pay_flag test.
        /// </summary>
        private string _condition;
        private int _showWarnTime = 200;
        /// <summary>
        /// Filled by GetResultField. Together with _isPluginOffline it decides whether initData
        /// trims the list to the fixed code set.
        /// </summary>
        private bool _showWarnForm = true;
        private string _showWarnMsg = string.Empty;
        private bool _isPluginOffline;

        #endregion
        #region Event
        public string SellWay
        {
            get { return _sellWay; }
        }
        /// <summary>
        /// 绑定数据源
        /// </summary>
        public List<KeyValuePair<decimal>> DataSource
        {
            set
            {
                _dataSource = value;
            }
            get
            {
                return _dataSource;
            }
        }
        /// <summary>
        /// 选中付款方式
        /// </summary>
        public KeyValuePair<decimal> SelectedItem { get; set; }
        #endregion
        #region Fileds
        public Color HeadBackColor
        {
            get { return _headBackColor; }
            set { _headBackColor = value; }
        }

        public Color FooterBackColor
        {
            get { return _footerBackColor; }
            set { _footerBackColor = value; }
        }
        #endregion
        #region Proxy
        /// <summary>
        /// 收否存在下一页
        /// </summary>
        private bool HasNextPage
        {
            get
            {
                // Compares the next page number with the page count. With 25 methods,
                // Ceiling(25/18) is 2, so page 0 has a next page (1 < 2) and page 1 does not (2 <
                // 2 is false).
                return (_pageIndex + 1) < Math.Ceiling((decimal)_total / _pageSize);
            }
        }

        /// <summary>
        /// 是否存在上一页
        /// </summary>
        private bool HasPreviousPage
        {
            get { return _pageIndex > 0; }
        }

        private List<KeyValuePair<decimal>> CurPageData
        {
            get
            {
                // Slices DataSource for the current page. With 25 items on page 1 it skips 18 and
                // takes 7. DataSource must already be assigned, which initData does from Load.
                return DataSource.Skip(_pageIndex * _pageSize).Take(_pageSize).ToList();
            }
        }
        #endregion

        #region LifeCircle
        /// <summary>
        /// 传进来一个默认的支付方式名称
        /// </summary>
        /// <param name="defaultPayWay"></param>
        public FrmPayWayMore(string defaultPayWay, string sellWay, bool _IsGZHK = false, string condition = "")
        {
            InitializeComponent();
            // sellWay must not be null because Equals is called on it directly.
            if (sellWay.Equals("D"))
            {
                lblHead.Text = "请选择找零方式";
            }
            _defaultPayWay = defaultPayWay;
            _sellWay = sellWay;
            this.IsGZHK = _IsGZHK;
            _condition = condition;
            // Runs on a background thread. It attaches btn_Click to every control in the panel,
            // including both paging buttons, so a single handler serves all 20.
            Thread figThread = new Thread(BindClickEvents);
            figThread.IsBackground = true;
            figThread.Start();
        }
        #endregion

        #region Event
        public string ServiceFeeMsg { get; set; }
        #endregion
        #region Meth

        private void initStyle()
        {
            lblHead.BackColor = _headBackColor;
            lblHead.ForeColor = _headFontColor;
            pFooter.BackColor = _footerBackColor;
            pFooter.ForeColor = _footerFontColor;
        }

        private bool IsPaymentEnabled(string payType)
        {
            // Trims and lowercases the code, so "ZFB " and "zfb" are treated alike. Any code other
            // than the three listed counts as enabled. A null argument throws.
            switch (payType.Trim().ToLower())
            {
                case "zfb":
                    // For Alipay versions other than "1.0", the sys parameter picks the check. "0"
                    // requires the app id and both keys, and any other value requires only the app
                    // id. Version "1.0" requires UserPID and MD5Key instead.
                    if (RetailGlobal.Alipay_version != "1.0")
                    {
                        if (RetailGlobal.Bll.GetSysParm("alipay_UseAuthoriza") == "0")
                        {//使用付款密钥
                            if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid) ||
                                string.IsNullOrEmpty(RetailGlobal.Alipay_public_key) ||
                                string.IsNullOrEmpty(RetailGlobal.Alipay_private_key))
                            {
                                return false;
                            }
                        }
                        else
                        {//使用授权token
                            if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid))
                            {
                                return false;
                            }
                        }
                    }
                    else if (string.IsNullOrEmpty(RetailGlobal.UserPID) || string.IsNullOrEmpty(RetailGlobal.MD5Key))
                    {
                        return false;
                    }
                    break;
                case "wxf":
                    if (string.IsNullOrEmpty(RetailGlobal.WSubMchID))
                    {
                        return false;
                    }
                    break;
                case "spay":
                    if ((string.IsNullOrEmpty(RetailGlobal.SPay_shopno) || string.IsNullOrEmpty(RetailGlobal.SPay_sisspayapi)))
                    {
                        return false;
                    }
                    break;
            }
            return true;
        }

        private bool IsPayOpen()
        {
            // Returns true as soon as any one of Alipay, WeChat or SPay has its settings filled
            // in.
            bool alipay = IsPaymentEnabled("zfb");
            bool weiXin = IsPaymentEnabled("wxf");
            bool sPay = IsPaymentEnabled("spay");
            return (alipay || weiXin || sPay);
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void initData()
        {
            // Builds a "pay_way not in (...)" filter from configuration, queries the payment
            // table, adjusts and reorders the result, then copies it into DataSource and binds the
            // first page.
            DataTable dtTemp = RetailGlobal.Bll.GetPayFuncKeysDiyDt();

            dtTemp.Clear();

            String condition = "";
            // With the new stored-value option enabled, KZ is excluded in place of SAV. Everything
            // else in the two lists is the same.
            if (KzMemberFactory.EnableNewPayKeZhi)
            {
                condition = "  and pay_way not in ('MOY','RPA','RTN','ORD','SHC','SVP','CFP','KZ','LEP','WZF','RMB',"
+ "'SWX','SZF','SUP','SPY')";
            }
            else
            {
                condition = "  and pay_way not in ('MOY','RPA','RTN','ORD','SHC','SVP','CFP','SAV','LEP','WZF','RMB',"
+ "'SWX','SZF','SUP','SPY')";
            }



            // For sell way "D" the list is replaced outright. RMB is no longer excluded, while CHQ
            // and VIP are added.
            if (SellWay.Equals("D")) {
                condition = "  and pay_way not in ('MOY','RPA','RTN','ORD','SHC','SVP','CFP','SAV','LEP'," +
                "'WZF','CHQ','VIP','SWX','SZF','SUP','SPY') ";
            }
            // The leading part of the WHERE text. An empty or blank acc_flag is treated as '0', so
            // rows with no flag still pass. The clauses built in condition each start with "and"
            // so they can be appended here.
            string addtionalCondition = " pay_flag = '0' and  "
                    + " (case when ifnull(trim(acc_flag),'') = '' then '0' else acc_flag end) = '0' ";

            // WeChat is hidden when no sub-merchant id is configured. This mirrors the "wxf" check
            // in IsPaymentEnabled.
            if (string.IsNullOrEmpty(RetailGlobal.WSubMchID))
            {
                condition += " and pay_way not in ('WXF')";
            }
            // Applies the same Alipay key rules as IsPaymentEnabled, but without the version test.
            if (RetailGlobal.Bll.GetSysParm("alipay_UseAuthoriza") == "0")
            {//使用付款密钥
                if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid) ||
                    string.IsNullOrEmpty(RetailGlobal.Alipay_public_key) ||
                    string.IsNullOrEmpty(RetailGlobal.Alipay_private_key))
                {
                    condition += " and pay_way not in ('ZFB')";
                }
            }
            else
            {//使用授权token
                if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid))
                {
                    condition += " and pay_way not in ('ZFB')";
                }
            }



            //支付方式反向控制：上级设置的使用方式，屏蔽下级对应支付方式
            bool applyKz = false;
            // Collects each function-key id as a quoted lowercase code with any leading '!'
            // removed, then excludes those codes as well.
            if (dtTemp.Rows.Count > 0)
            {
                string payKeyValues = string.Empty;
                StringBuilder keysBuilder = new StringBuilder();
                for (int i = 0; i < dtTemp.Rows.Count; i++)
                {
                    string func_id = SIString.TryStr(dtTemp.Rows[i]["func_id"]).ToLower();
                    keysBuilder.Append("'" + func_id.TrimStart('!') + "',");
                }
                if (keysBuilder.Length > 0)
                {
                    payKeyValues = keysBuilder.ToString().TrimEnd(',');
                    // 开启新的卡值储值支付方式，不支持sav方式
                    if (KzMemberFactory.EnableNewPayKeZhi && keysBuilder.ToString().Contains("sav"))
                    {
                        // With the new stored-value option on and "sav" among the keys, 'kz' is
                        // excluded alongside them. applyKz then keeps 'KZ' in the exclusion list
                        // built below.
                        applyKz = true;
                        payKeyValues += ",'kz'";
                        payKeyValues = payKeyValues.Replace(",'sav'", "");

                    }
                    // This assignment replaces everything condition held, including the WXF and
                    // ZFB clauses added above, with a fixed list plus the function-key codes.
                    if (SellWay.Equals("D"))
                    {
                        condition = "  and pay_way not in ('MOY','RPA','RTN','ORD','SHC','SVP','CFP','LEP','WZF',"
                        + "'CHG','SWX','SZF','SUP','SPY','ZID','ZIR'," + payKeyValues + ")";
                    }
                    else
                    {
                        condition = "  and pay_way not in ('MOY','RPA','RTN','ORD','SHC','SVP','CFP','LEP','WZF','RMB',"
                        + "'SWX','SZF','SUP','SPY','ZIR'," + payKeyValues + ")";
                    }
                }
            }

            //新卡值储值
            string applyKzStr = String.Empty;

            List<PayMentDTO> payData = KzMemberFactory.KzPayWays;
            if (payData != null && payData.Count > 0)
            {
                // Turns each stored-value pay type into a quoted uppercase code for another
                // exclusion clause.
                var kz = KzMemberFactory.KzPayWays.ConvertAll(r => "'" + r.PayTypeCode.ToUpper() + "'");
                // 不使用新的卡值储值支付方式，屏蔽卡值支付方式
                if (KzMemberFactory.EnableNewPayKeZhi && applyKz == false)
                {
                    // When applyKz is false, 'KZ' is removed from this list, so this clause does
                    // not exclude it.
                    kz.RemoveAll(r => r.Equals("'kz'", StringComparison.CurrentCultureIgnoreCase));

                }

                applyKzStr += string.Join(",", kz.ToArray());

                condition += "  and pay_way not in (+" + applyKzStr + ")";
            }

            // A caller-supplied condition wins completely. Otherwise the built clauses are
            // appended to the pay_flag test.
            if (string.IsNullOrEmpty(_condition))
            {
                addtionalCondition += condition;
            }
            else
            {
                addtionalCondition = _condition;
            }
            List<t_bd_payment_info> paymentInfoList = RetailGlobal.Bll.GetPaymentInfo(addtionalCondition);

            // With the plugin offline, or with the warning form off and neither of the two global
            // switches set, only codes in this fixed set survive.
            if (_isPluginOffline || (!_showWarnForm && !(RetailGlobal.ControlShowNoLogicPayMethod || RetailGlobal.Va25)))
            {
                string[] intPayM = new string[] { "GARVEDEX", "RMB", "CRD", "DJF", "GZH", 
                        "SAV", "SHC", "SHP", "SPY", "SUP", "VIP", "WXF", "WZF", "ZFB",
                        "CFP", "SWX", "SZF" };
                paymentInfoList = paymentInfoList.FindAll(x => intPayM.Contains(x.pay_way.ToString().Trim()));
            }
            if (paymentInfoList == null)
            {
                paymentInfoList = new List<t_bd_payment_info>();
            }
            //先移除退货时的
            if (SellWay == "B")
            {
                // Find returns null when the code is absent, and List.Remove(null) then just
                // returns false. A missing entry is therefore harmless.
                paymentInfoList.Remove(paymentInfoList.Find(p => p.pay_way == "RM"));
                paymentInfoList.Remove(paymentInfoList.Find(p => p.pay_way == "DJF"));
            }
            if (this.IsGZHK) {
                paymentInfoList.Remove(paymentInfoList.Find(p => p.pay_way == "GZH"));
            }
            //额外处理
            if (!string.IsNullOrEmpty(RetailGlobal.SPay_shopno) && !string.IsNullOrEmpty(RetailGlobal.SPay_sisspayapi))
            {
                // Adds an SPay entry that is not a database row whenever both SPay settings are
                // present. Its rate is whatever the model initializes.
                t_bd_payment_info temp1 = new t_bd_payment_info();

                temp1.pay_name = "云付pay";               
                temp1.pay_way = "Spay";                 
                paymentInfoList.Add(temp1);  
            }

            // Moves the first entry in list order that is either VIP or the requested default to
            // the front. For [ZFB, WXF, VIP, CRD] the result is [VIP, ZFB, WXF, CRD]. The break
            // matters because the list has been modified and the enumerator would throw on its
            // next step.
            foreach (t_bd_payment_info item in paymentInfoList)
            {
                if (item.pay_way == "VIP" || item.pay_way == _defaultPayWay)
                {
                    List<t_bd_payment_info> tiaozhuanModel = new List<t_bd_payment_info>();
                    tiaozhuanModel.Add(item);
                    paymentInfoList.Remove(item);
                    tiaozhuanModel.AddRange(paymentInfoList);

                    paymentInfoList.Clear();
                    paymentInfoList = tiaozhuanModel;
                    break;
                }
            }

            // DataSource is rebuilt from scratch on each call, and _total follows its count so the
            // page properties stay in step.
            DataSource = new List<KeyValuePair<decimal>>();
            foreach (t_bd_payment_info paymentInfo in paymentInfoList)
            {
                DataSource.Add(new KeyValuePair<decimal>
                {
                    key = paymentInfo.pay_way,
                    value = paymentInfo.pay_name,
                    hiddenObj = paymentInfo.rate
                });
            }
            paymentInfoList.Clear();
            _total = DataSource.Count;
            BindData();
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        public void BindData()
        {
            // Fills btn1, btn2 and so on, in order, with the current page's items, hides every
            // remaining method button and shows the paging buttons only where another page exists.
            Control.ControlCollection ctrlCollection = plPayWay.Controls;
            short index = 1;
            List<KeyValuePair<decimal>> temp = CurPageData;
            foreach (var item in temp)
            {
                SmartLabel smartLabel = ctrlCollection["btn" + index] as SmartLabel;
                switch (smartLabel.Name)
                {
                    case "btnPageUp":
                    case "btnPageDown":
                        break;
                    default:
                        smartLabel.Text = item.value;
                        // This pipe-separated Tag is the only link between a button and its
                        // payment data. SelectPayBtn parses it, and DirectKey and TabKey rebuild
                        // the same text to find the selected button.
                        smartLabel.Tag = string.Format("{0}|{1}|{2}", item.key, item.value, item.hiddenObj.ToString());

                        // Runs after btn1's Tag has been set, so selecting it yields a valid
                        // SelectedItem for the new page.
                        if (index == 1)
                        {
                            SelectPayBtn("btn1");
                        }
                        smartLabel.Visible = true;
                        index++;
                        break;
                }
            }
            // The panel holds 20 controls, so Count - 2 is 18, the last method button. On a 7-item
            // page this hides btn8..btn18, and on an empty page it hides all 18.
            for (int i = index; i <= ctrlCollection.Count - 2; i++)
            {
                ctrlCollection["btn" + i].Visible = false;
            }

            // 翻页按钮是否可见
            ctrlCollection["btnPageUp"].Visible = false;
            ctrlCollection["btnPageDown"].Visible = false;
            // Visibility of the paging buttons also gates them, because btn_Click ignores hidden
            // buttons.
            if (HasPreviousPage)
            {
                ctrlCollection["btnPageUp"].Visible = true;
            }
            if (HasNextPage)
            {
                ctrlCollection["btnPageDown"].Visible = true;
            }
        }

        /// <summary>
        /// 动态绑定按钮点击事件处理程序
        /// </summary>
        private void BindClickEvents()
        {
            // Subscribes the shared handler once for each control. Calling it again would attach
            // duplicate handlers.
            Control.ControlCollection ctrlCollection = plPayWay.Controls;
            foreach (Control ctrl in ctrlCollection)
            {
                ctrl.Click += btn_Click;
            }
        }


        /// <summary>
        /// 选择某个按钮
        /// </summary>
        /// <param name="btnName"></param>
        private void SelectPayBtn(string btnName)
        {

            // Clears the previous selection first so that at most one button is marked selected.
            // clearSelectBtn relies on this when it stops at the first match.
            Control.ControlCollection ctrlCollection = plPayWay.Controls;
            clearSelectBtn();
            SmartLabel btn = ctrlCollection[btnName] as SmartLabel;
            btn.Selected = true;

            string[] tmpValue = btn.Tag.ToString().Split('|');

            // A button whose Tag is still the designer's empty string splits into one part, so the
            // selection becomes null. The name comes from btn.Text and the rate from the third
            // part.
            if (tmpValue.Length >= 3)
            {
                SelectedItem = new KeyValuePair<decimal>
                {
                    key = tmpValue[0],
                    value = btn.Text,
                    hiddenObj = Convert.ToDecimal(tmpValue[2])
                };
            }
            else
            {
                SelectedItem = null;
            }
        }

        private void clearSelectBtn()
        {
            // Every panel control is a SmartLabel, so the cast holds. The loop unmarks only the
            // first selected button it meets.
            Control.ControlCollection ctrlCollection = plPayWay.Controls;
            foreach (Control ctrl in ctrlCollection)
            {
                var tmp = ctrl as SmartLabel;
                if (tmp.Selected)
                {
                    tmp.Selected = false;
                    break;
                }
            }
        }

        #endregion

        #region Event

        #region 按钮点击

        private void btn_Click(object sender, EventArgs e)
        {
            SmartLabel label = sender as SmartLabel;
            // Hidden buttons are ignored. For paging buttons this also makes the direction check
            // safe, since a paging button is visible only when its page exists.
            if (!label.Visible) return;
            switch (label.Name)
            {
                case "btnPageUp":
                case "btnPageDown":
                    if (HasPreviousPage || HasNextPage)
                    {
                        // Changing page drops the selection before rebinding. BindData then
                        // selects btn1 of the new page if it has any items.
                        _pageIndex = label.Name == "btnPageUp" ? _pageIndex - 1 : _pageIndex + 1;
                        SelectedItem = null;
                        clearSelectBtn();
                        BindData();
                        return;
                    }
                    return;
            }
            SelectPayBtn(label.Name);
            // A click on a method both selects it and confirms the dialog immediately.
            btnOK_Click(null, null);
        }
        #endregion

        #region 操作方式键

        private void FrmPayWayMore_KeyDown(object sender, KeyEventArgs e)
        {
            // Reaches this handler before child controls because the designer sets KeyPreview.
            switch (e.KeyCode)
            {
                case Keys.Up:
                case Keys.F4:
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
                case Keys.Enter:
                    btnOK_Click(null, null);
                    break;
                // Letters A to R match the corner letters a..r that the designer puts on
                // btn1..btn18.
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
                case Keys.O:
                case Keys.P:
                case Keys.Q:
                case Keys.R:
                    AlphaKey(e.KeyCode + "");
                    break;
                case Keys.F2:
                    // Routed through btn_Click so paging follows the same reset-and-rebind steps
                    // as a mouse click.
                    if (HasPreviousPage)
                    {
                        btn_Click(plPayWay.Controls["btnPageUp"], null);
                    }
                    break;
                case Keys.F3:
                    if (HasNextPage)
                    {
                        btn_Click(plPayWay.Controls["btnPageDown"], null);
                    }
                    break;
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Tab moves the selection through TabKey and never reaches base.ProcessDialogKey, so
            // the usual focus change between controls does not happen.
            switch (keyData)
            {
                case Keys.Tab:
                    TabKey();
                    break;
            }
            if (keyData == Keys.Tab) return false;
            return base.ProcessDialogKey(keyData);
        }
        #endregion
        #region 确认
        private void btnOK_Click(object sender, EventArgs e)
        {
            // RMB, HKD and USD need the cashier's cash-sale grant. If the check fails, its message
            // is shown and the dialog closes with Cancel.
            if (SelectedItem != null && !string.IsNullOrEmpty(SelectedItem.key))
            {
                if ((new List<string>() { "RMB", "HKD", "USD" }).Contains(SelectedItem.key))
                {
                    //现金收款授权
                    string cashierno = RetailGlobal.CashierNo;
                    string msg = "";
                    if (!Gfunc.PosCheckGrant(ref cashierno, PosGrant.CashSale, ref msg))
                    {
                        MessageBox.Show(msg, RetailGlobal.AppTitle);
                        DialogResult = DialogResult.Cancel;
                    }
                    else
                    {
                        DialogResult = DialogResult.OK;
                    }

                }
                else
                {
                    DialogResult = DialogResult.OK;
                }
            }
            else
            {
                // With no selection the result is still OK, so callers must check SelectedItem for
                // null.
                DialogResult = DialogResult.OK;
            }
            Close();
        }
        #endregion

        #region 上下左右tab键

        /// <summary>
        /// 字母转移动方式数字
        /// </summary>
        /// <param name="alpha"></param>
        private void AlphaKey(string alpha)
        {
            // Matches the letter against each visible button's corner text in panel order. A
            // letter whose button is hidden on a short page finds no match.
            string key = alpha.ToLower();
            Control.ControlCollection ctrlCollection = plPayWay.Controls;
            foreach (Control ctrl in ctrlCollection)
            {
                var tmp = ctrl as SmartLabel;
                if (tmp != null && tmp.Visible && key.Equals(tmp.TopRightText.ToLower()))
                {
                    btn_Click(tmp, null);
                    return;
                }
            }
            // This runs when no visible button matched the letter, so the dialog closes with
            // whatever is currently selected.
            btnOK_Click(null, null);
        }

        /// <summary>
        /// 上下左右方向键
        /// </summary>
        /// <param name="direct"></param>
        private void DirectKey(string direct)
        {
            // Starts from btn1 unless the selected item's rebuilt Tag is found on a panel button.
            // In that case the number after "btn" becomes the current index.
            int currentIndex = 1, tempIndex = 1;

            if (SelectedItem != null)
            {
                string tag = string.Format("{0}|{1}|{2}", SelectedItem.key, SelectedItem.value, SelectedItem.hiddenObj.ToString());
                if (tag != null)
                {
                    Control.ControlCollection ctrlCollection = plPayWay.Controls;
                    string myBtnindex = "";
                    foreach (Control ctrl in ctrlCollection)
                    {
                        SmartLabel smartLabel = ctrl as SmartLabel;

                        if (smartLabel.Tag != null && smartLabel.Tag.ToString() == tag)
                        {
                            myBtnindex = smartLabel.Name;
                            break;
                        }
                    }
                    if (!string.IsNullOrEmpty(myBtnindex))
                    {
                        currentIndex = short.Parse(myBtnindex.Substring(3));
                    }
                }
            }

            int rowCount = CurPageData.Count;
            switch (direct)
            {
                case "up":
                    // Moves up one row in the four-wide grid and wraps to the bottom. With
                    // rowCount holding 10 items, index 2 goes to 10 (2 + 4×2), index 3 goes to 7
                    // (8 − 4 + 3), and index 4 goes to 8.
                    tempIndex = currentIndex - 4 > 0 ? currentIndex - 4
                      : currentIndex == 4 ? (int)(Math.Floor((double)rowCount / 4) * 4) - 4 + currentIndex
                      : currentIndex <= rowCount % 4 ? currentIndex + 4 * (int)Math.Floor((double)rowCount / 4) : (int)Math.Floor((double)rowCount / 4) * 4 - 4 + currentIndex;
                    break;
                case "down":
                    // Moves down one row and wraps to the same column in the top row. With 10
                    // items, index 7 goes to 3 and index 8 goes to 4, because 8 % 4 is 0.
                    tempIndex = currentIndex + 4 > rowCount
                        ? (currentIndex % 4 == 0) ? 4 : currentIndex % 4
                        : currentIndex + 4;
                    break;
                case "left":
                    // Left and right step through the page in order and wrap at both ends. With no
                    // items on the page, left yields 0 and the range check below rejects it.
                    tempIndex = currentIndex - 1 >= 1 ? currentIndex - 1 : rowCount;
                    break;
                case "right":
                    tempIndex = currentIndex + 1 <= rowCount ? currentIndex + 1 : 1;
                    break;
            }

            // Only btn1..btn18 can be addressed this way. The button must also be visible, so
            // positions past the page's last item are skipped.
            if (tempIndex < 1 || tempIndex > 18)
            {
                return;
            }

            var result = plPayWay.Controls["btn" + tempIndex] as SmartLabel;
            if (result == null || !result.Visible)
            {
                return;
            }

            switch (result.Name)
            {
                case "btnPageUp":
                case "btnPageDown":
                    if (HasPreviousPage || HasNextPage)
                    {
                        _pageIndex = result.Name == "btnPageUp" ? _pageIndex - 1 : _pageIndex + 1;
                        SelectedItem = null;
                        clearSelectBtn();
                        BindData();
                        return;
                    }
                    return;
            }

            SelectPayBtn(result.Name);
        }

        private void TabKey()
        {
            // Advances to the next button on the page and wraps to btn1 after the last. With no
            // selection, or none found, it selects btn1.
            int currentIndex = 1;
            if (SelectedItem != null)
            {
                string tag = string.Format("{0}|{1}|{2}", SelectedItem.key, SelectedItem.value, SelectedItem.hiddenObj.ToString());

                if (tag != null)
                {
                    Control.ControlCollection ctrlCollection = plPayWay.Controls;
                    string myBtnindex = "";
                    foreach (Control ctrl in ctrlCollection)
                    {
                        SmartLabel smartLabel = ctrl as SmartLabel;

                        if (smartLabel.Tag != null && smartLabel.Tag.ToString() == tag)
                        {
                            myBtnindex = smartLabel.Name;
                            break;
                        }
                    }

                    if (!string.IsNullOrEmpty(myBtnindex))
                    {
                        int rowCount = CurPageData.Count;
                        int tmpBtnindex = short.Parse(myBtnindex.Substring(3)) + 1;
                        if (tmpBtnindex > rowCount)
                        {
                            tmpBtnindex = 1;
                        }
                        currentIndex = tmpBtnindex;
                    }
                }
            }

            if (currentIndex < 1 || currentIndex > 18)
                return;

            var result = plPayWay.Controls["btn" + currentIndex];
            if (result == null || !result.Visible)
            {
                return;
            }

            switch (result.Name)
            {
                case "btnPageUp":
                case "btnPageDown":
                    if (HasPreviousPage || HasNextPage)
                    {
                        _pageIndex = result.Name == "btnPageUp" ? _pageIndex - 1 : _pageIndex + 1;
                        SelectedItem = null;
                        clearSelectBtn();
                        BindData();
                        return;
                    }
                    return;
            }

            SelectPayBtn(result.Name);
        }
        #endregion

        #region 界面功能事件
        /// <summary>
        /// 实现FOOTER分割线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pFooter_Paint(object sender, PaintEventArgs e)
        {
            // Only the top edge has a colour and width, so a single grey line is drawn across the
            // top of the footer.
            ControlPaint.DrawBorder(e.Graphics, pFooter.ClientRectangle, Color.Transparent, 0, ButtonBorderStyle.Solid,
            Color.FromArgb(153, 153, 153), 1, ButtonBorderStyle.Solid,Color.Transparent, 1, 
            ButtonBorderStyle.Solid, Color.Transparent, 0, ButtonBorderStyle.Solid);
        }
        //取消并关闭
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void FrmPayWayMore_Load(object sender, EventArgs e)
        {
            // GetResultField must come before initData, which reads _isPluginOffline and
            // _showWarnForm when filtering the list.
            SuspendLayout();
            GetResultField();
            initStyle();
            initData();
            ResumeLayout();
        }

        private void GetResultField()
        {
            var showWarnTime = 200;
            var showWarnForm = true;
            var showWarnMsg = "系统异常!";
            var isPluginOffline = false;
            try
            {
                // Reads non-public instance fields of the environment singleton by reflection. A
                // field counts if it carries JsonIgnore or the EvnInfoHelper attribute, including
                // subclasses of either.
                FieldInfo[] fields = Commen.SIEnvironment.Instance.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic);
                var jsonIgnoreFields =
                    fields.Where(
                        t =>
                            t.GetCustomAttributesData()
                                .Any(
                                    a =>
                                        typeof (Newtonsoft.Json.JsonIgnoreAttribute).IsAssignableFrom(
                                            a.Constructor.DeclaringType)));
                var markFields =
                    fields.Where(
                        t =>
                            t.GetCustomAttributesData()
                                .Any(
                                    a =>
                                        typeof (EvnInfoHelperAttribute).IsAssignableFrom(
                                            a.Constructor.DeclaringType)));
                foreach (var fieldInfo in jsonIgnoreFields)
                {
                    // Among JsonIgnore fields, the type decides the target: Int32 sets the warn
                    // time, String the message and Boolean the offline flag. If several fields
                    // share a type, the last one enumerated wins.
                    if (fieldInfo.FieldType.Name.Equals("Int32"))
                    {
                        showWarnTime = (int) fieldInfo.GetValue(Commen.SIEnvironment.Instance);
                    }
                    else if (fieldInfo.FieldType.Name.Equals("String"))
                    {
                        showWarnMsg = (string) fieldInfo.GetValue(Commen.SIEnvironment.Instance);
                    }
                    else if (fieldInfo.FieldType.Name.Equals("Boolean"))
                    {
                        isPluginOffline = (bool) fieldInfo.GetValue(Commen.SIEnvironment.Instance);
                    }
                }
                foreach (var fieldInfo in markFields)
                {
                    // Among marked fields, a Boolean sets whether the warning form is shown.
                    if (fieldInfo.FieldType.Name.Equals("Boolean"))
                    {
                        showWarnForm = (bool) fieldInfo.GetValue(Commen.SIEnvironment.Instance);
                    }
                }
            }
            catch
            {
            }
            // Any exception is swallowed. Values read before it keep their new values, and the
            // rest keep the defaults above.
            _showWarnTime = showWarnTime;
            _showWarnForm = showWarnForm;
            _showWarnMsg = showWarnMsg;
            _isPluginOffline = isPluginOffline;
        }

        #endregion

        private void tbPayWay_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle rect = tbPayWay.ClientRectangle;
            // Clips the table layout to a rounded outline built from its client rectangle. This is
            // recomputed on each paint, so it follows size changes.
            GraphicsPath path = GraphicsPathHelper.CreatePath(rect, 12, RoundStyle.All, false);
            tbPayWay.Region = new Region(path);
        }

        #endregion

        private void FrmPayWayMore_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the mask form when one has been assigned.
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }

        private void btnServiceFee_Click(object sender, EventArgs e)
        {
        }
    }
}

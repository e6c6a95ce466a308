/*
 * Runs a dialog that pays part of a sale with loyalty points, or refunds such a payment on a
 * return, by calling a points service over HTTP. On load it reads from the INI file the branch
 * list, an environment flag, two host addresses and the minimum length of a scanned code. Typing
 * or scanning a code that reaches that length sends a query, and its answer fills the points box
 * and the converted-amount label. The pay button checks the input, then either queries the limits
 * again and creates a point-pay order (sale) or posts a refund (return). On success it sets
 * DialogResult to OK and leaves ReturnMoney and ReturnMemo for the caller.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;

#endregion

namespace eShop5POS
{
	public partial class FrmPayLDF : FrmBase
	{
	    /// <summary>
	    /// Sheet amount. It is sent as orderAmount in the query and create requests, as
	    /// orderRefundAmount in the refund, and it is part of every sign string.
	    /// </summary>
	    private decimal _totalAmt;
		private decimal _needPay;

		/// <summary>
		/// Stays Sale unless the six-argument constructor is used. It chooses between the pay and
		/// refund paths in btnQuery_Click and blocks the limit query in return mode.
		/// </summary>
		private PosSaleWay _posSaleWay = PosSaleWay.Sale;

		/// <summary>
		/// Result for the caller. It is first read from label9. After a successful sale it is
		/// replaced by the pointPayAmount the service returns. A refund keeps the label9 value.
		/// </summary>
		public decimal ReturnMoney;
	    /// <summary>
	    /// Built as "score|label|phone" before any request is sent. txtTel is hidden in the layout
	    /// and this code never writes it.
	    /// </summary>
	    public  string ReturnMemo = "";

	    /// <summary>
	    /// Only set in return mode, from the previous payment. Load shows RetScore in txtScore and
	    /// RetRealMoney in label9, so the refund sends these values again.
	    /// </summary>
	    public decimal RetScore;
	    public decimal RetRealMoney;

	    /// <summary>
	    /// Flow number of the sale being refunded. It is sent as outOrderId in the refund body and
	    /// in its sign string.
	    /// </summary>
	    private string _returnFlowNo = "";

	    /// <summary>
	    /// When true, requests go to ldStHost; otherwise they go to ldOtherHost. Load replaces all
	    /// four of these values from the INI file, so the initializers only act as fallbacks when a
	    /// key is missing.
	    /// </summary>
	    private bool isStandardEnv = true;
	    /// <summary>
	    /// Minimum trimmed length of txtCode before the automatic limit query runs. It is a decimal
	    /// and is compared against the int string length.
	    /// </summary>
	    private decimal lDScorePayCodeLen = 18m;
	    private string ldStHost = "points.example:8055";
	    private string ldOtherHost = "203.0.113.10:8098";

		/// <summary>
		/// Leaves sale mode and zero amounts.
		/// </summary>
		public FrmPayLDF()
		{
			InitializeComponent();
		}

	    /// <summary>
	    /// In return mode txtCode is disabled, so no code can be typed and no automatic query runs.
	    /// The refund then relies on the previous amount and score passed in here.
	    /// </summary>
	    public FrmPayLDF(decimal sheetAmt, decimal needPay,PosSaleWay posSaleWay, string returnFlowNo, decimal ret_pay_amount, decimal ret_pay_score)
		{
			InitializeComponent();

			_needPay = needPay;
		    _totalAmt = sheetAmt;

            _posSaleWay = posSaleWay;
            _returnFlowNo = returnFlowNo;

            if (posSaleWay == PosSaleWay.Return)
            {
                txtCode.Enabled = false;
                RetRealMoney = ret_pay_amount;
                RetScore = ret_pay_score;
            }

        }

	    /// <summary>
	    /// Builds the branch list from two comma-separated INI values, [ldset] LDBranchNo and
	    /// LDBranchName. Each name entry has the form "id|name". For example, "01,02" with
	    /// "01|East,02|West" gives the rows (01, East) and (02, West). Empty entries are skipped. A
	    /// row whose id matches no name entry keeps an empty Name.
	    /// </summary>
	    private void Initcbbranch()
	    {
	        // DataSource is cleared first because WinForms does not allow Items to change while a
	        // data source is bound.
	        cbBranch.DataSource = null;
	        cbBranch.Items.Clear();
	        var branchNo = GetLocalSysParam("ldset", "LDBranchNo", "", RetailGlobal.InitFile);
	        var branchName = GetLocalSysParam("ldset", "LDBranchName", "", RetailGlobal.InitFile);

	        var splitBranchNo = branchNo.Split(',');
	        var splitBranchName = branchName.Split(',');
	        var dt = new DataTable();
	        dt.Columns.Add("Id", typeof (string));
	        dt.Columns.Add("Name", typeof (string));
	        foreach (var s in splitBranchNo)
	        {
	            if (s == "")
	            {
	                continue;
	            }
	            var dr = dt.NewRow();
	            dr["Id"] = s;
	            foreach (var s1 in splitBranchName)
	            {
	                if (s1 == "")
	                {
	                    continue;
	                }
	                // Matching is by substring, and the first name entry containing the id wins.
	                // The id plus "|" is removed from it, so "01|East" becomes "East".
	                if (s1.Contains(s))
	                {
	                    var s2 = s1.Replace(s + "|", "");
	                    dr["Name"] = s2;
	                    break;
	                }
	            }
	            dt.Rows.Add(dr);
	        }
	        // Because ValueMember is "Id", SelectedValue holds the branch id. Every request sends
	        // it as storeId.
	        cbBranch.DataSource = dt;
	        cbBranch.ValueMember = "Id";
	        cbBranch.DisplayMember = "Name";
	    }

        /// <summary>
        /// Fills the branch list, resets the hint and score, then in return mode shows the previous
        /// amount and score. Last it loads the environment settings from the INI file.
        /// </summary>
        private void FrmPayLDF_Load(object sender, EventArgs e)
		{
            Initcbbranch();
		    label6.Text = "提示：";
		    txtScore.Text = "0";
            if(_posSaleWay == PosSaleWay.Return)
            {
                label9.Text = RetRealMoney.ToString();
                txtScore.Text = RetScore.ToString();
            }
            // The default is "1". Any other value, after trimming, selects the other host.
            var s= GetLocalSysParam("ldset", "LDStEnv", "1", RetailGlobal.InitFile);
		    isStandardEnv = s.Trim() == "1";
		    ldStHost = GetLocalSysParam("ldset", "LDStHost", ldStHost, RetailGlobal.InitFile);
		    ldOtherHost = GetLocalSysParam("ldset", "LDOtherHost", ldOtherHost, RetailGlobal.InitFile);
           lDScorePayCodeLen= SIString.TryDec(GetLocalSysParam("ldset", "LDScorePayCodeLen", "18", RetailGlobal.InitFile));

        }

	    /// <summary>
	    /// Puts the cursor in the points box, with its text selected, each time the form is
	    /// activated.
	    /// </summary>
	    private void FrmPayLDF_Activated(object sender, EventArgs e)
	    {
	        txtScore.Focus();
	        txtScore.SelectAll();
	    }

		/// <summary>
		/// Validates the input, then calls the service. Sale mode needs a scanned code, a non-empty
		/// score and amount, and a score above zero. The entered score and the label9 amount must
		/// also stay within the limits of a fresh query. For example, with pointConsumed 500,
		/// entering 600 stops here with a message. Any exception is logged and shown as a generic
		/// error, and DialogResult is left unset.
		/// </summary>
		private void btnQuery_Click(object sender, EventArgs e)
        {
            try
            {
                // A code is only required when selling. In return mode txtCode is disabled.
                if (string.IsNullOrEmpty(txtCode.Text) && _posSaleWay == PosSaleWay.Sale)
                {
                    MessageBox.Show("请先扫码,再来付款!", RetailGlobal.AppTitle);
                    return;
                }

                if (string.IsNullOrEmpty(txtScore.Text.Trim()))
                {
                    MessageBox.Show("积分为空！请重新录入!", RetailGlobal.AppTitle);
                    return;
                }
                if (string.IsNullOrEmpty(label9.Text.Trim()))
                {
                    MessageBox.Show("付款金额为空！请重新扫码!", RetailGlobal.AppTitle);
                    return;
                }
                var score = SIString.TryDec(txtScore.Text.Trim());
                if (score <= 0)
                {
                    MessageBox.Show("积分录入有误！请注意,只能录入大于0的整数！", RetailGlobal.AppTitle);
                    return;
                }
                // label9 holds the pointPayAmount from the scan query, or the previous amount in
                // return mode.
                ReturnMoney = SIString.TryDec(label9.Text.Trim());
                ReturnMemo = score + "|众享积分付款|" + txtTel.Text.Trim();
                if (_posSaleWay == PosSaleWay.Sale)
                {
                    // The limits are queried again because the user can edit txtScore after the
                    // scan filled it.
                    var queryData = QueryOrderValidPointPay();
                    if (queryData != null)
                    {
                        if (queryData.status == "0")
                        {
                        var memomsg = string.Format("\r\n注意:当前卡为{0}会员,本单最大使用积分:{1},输入的消费积分:{2}", queryData.content.cardName,
                        queryData.content.pointConsumed, score);
                        Gfunc.WriteErrorLog(string.Format("【众享积分付款】查询最多可用积分，成功:{0}", memomsg));
                            if (score > SIString.TryDec(queryData.content.pointConsumed))
                            {
                                var str = string.Format("该笔最多可以使用:{0}积分，则不允许付款！", queryData.content.pointConsumed);
                                MessageBox.Show(str, RetailGlobal.AppTitle);
                                return;
                            }
                            if (ReturnMoney > SIString.TryDec(queryData.content.pointPayAmount))
                            {
                                var str = string.Format("该笔最多可以使用:{0}金额，则不允许付款！", queryData.content.pointPayAmount);
                                MessageBox.Show(str, RetailGlobal.AppTitle);
                                return;
                            }
                        }
                        else
                        {
                            MessageBox.Show(queryData.message + ",请重新扫码!", RetailGlobal.AppTitle);
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("查询本单最多可用积分网络异常,请重新扫码!", RetailGlobal.AppTitle);
                        return;
                    }
                    // The order is created only after both limit checks pass. A null result means
                    // the response body deserialized to nothing.
                    var data = CreatePointPayOrder();
                    if (data != null)
                    {
                        if (data.status == "0")
                        {
                            // The amount the service accepted replaces the label value, so the
                            // caller receives it.
                            ReturnMoney = data.content.pointPayAmount;
                        var str = string.Format("【众享积分付款】结算成功,支付条码payToken为:{0},订单金额orderAmount:{1},可用金额pointPayAmount:{2},可用积分pointConsumed:{3},outOrderId:{4},message:{5},平台订单id:{6}",data.content.payToken, data.content.orderAmount, data.content.pointPayAmount, data.content.pointConsumed, data.content.outOrderId, data.message, data.content.id);
                            Gfunc.WriteErrorLog(str);
                            DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            MessageBox.Show(data.message, RetailGlobal.AppTitle);
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("众享接口访问异常，请重试!", RetailGlobal.AppTitle);
                        return;
                    }
                }
                else
                {

                    // Refund path. The sign string joins the total, the returned flow number, the
                    // amount, the store id and the key with "&". For example, total 100, flow F1,
                    // amount 20 and store 01 give "100&F1&20&01&" followed by the key. The body
                    // fields are sent in sorted-key order, but the sign keeps this fixed order.
                    var ip = "";
                                            if (!isStandardEnv)
                        {
                            ip = ldOtherHost;
                        }
                        else
                        {
                            ip = ldStHost;
                        }
                    var str = string.Format("http://{0}/pointpay/openAPI/order/refundPointPayOrder.shtml", ip);
                    var dic = new SortedDictionary<string, string>();
                    dic["outOrderId"] = _returnFlowNo;
                    dic["storeId"] = cbBranch.SelectedValue.ToString();
                    dic["orderRefundAmount"] = _totalAmt.ToString();//订单退款金额
                    dic["pointRefundAmount"] = ReturnMoney.ToString();//消费积分退款金额
                    var str4 = "YOUR_SIGN_KEY";
                    var str5 = _totalAmt.ToString() + "&" + _returnFlowNo + "&" + ReturnMoney.ToString() + "&" + cbBranch.SelectedValue.ToString() + "&" + str4;
                    dic["sign"] = DigestUtilsMd5Hex(str5);
                    var param = Getparam(dic);
                    var inPara = "{" + param + "}";
                    var result = HttpApi(str, inPara);
                    // Newtonsoft returns null for an empty body. That case is logged together with
                    // the raw response.
                    var data = JsonConvert.DeserializeObject<PayCodeInfo>(result);
                    if (data != null)
                    {
                        if (data.status == "0")
                        {
                            var a =                      string.Format("【众享积分退款】结算成功,支付条码payToken为:{0},订单金额orderAmount:{1},可用金额pointPayAmount:{2},可用积分pointConsumed:{3},outOrderId:{4},message:{5},平台订单id:{6}", data.content.payToken, data.content.orderAmount, data.content.pointPayAmount, data.content.pointConsumed, data.content.outOrderId, data.message, data.content.id);
                            Gfunc.WriteErrorLog(a);
                            DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            var s = string.Format("【众享积分退款】结算失败,{0}", data.message);
                            Gfunc.WriteErrorLog(s);
                            MessageBox.Show(data.message, RetailGlobal.AppTitle);
                            return;
                        }
                    }
                    else
                    {
                        var s = string.Format("【众享积分退款】结算异常请重试!,{0}", result);
                        Gfunc.WriteErrorLog(s);
                        MessageBox.Show("结算异常,请重试", RetailGlobal.AppTitle);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // This catches network errors from HttpApi and any other failure in the handler.
                // The form stays open so the user can try again.
                Gfunc.WriteErrorLog(ex.Message);
                MessageBox.Show("众享接口访问异常，请重试!", RetailGlobal.AppTitle);
            }
        }

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

        /// <summary>
        /// Win32 INI access, used through GetLocalSysParam and SetLocalSysParam.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef,
                                                          StringBuilder retVal, int intSize, string strfilePath);

        /// <summary>
        /// KeyPreview is enabled in the layout, so the form sees keys before the focused control.
        /// Enter moves focus forward with a Tab, except in txtCode, where it does nothing. Esc
        /// cancels. F2, F3 and F5 focus the score, code and memo boxes and select their text. F4
        /// has no action.
        /// </summary>
        private void FrmPayLDF_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (txtCode.Focused)
                {
                    return;
                }
                SendKeys.Send("{tab}");
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(null, null);
            }
            else if (e.KeyCode == Keys.F2)
            {
                txtScore.Focus();
                txtScore.SelectAll();
            }          
              else if (e.KeyCode == Keys.F3)
            {
                txtCode.Focus();
                txtCode.SelectAll();
              }
              else if (e.KeyCode == Keys.F4)
              {
              }
              else if (e.KeyCode == Keys.F5)
              {
                  txtMemo.Focus();
                  txtMemo.SelectAll();
              }                       
        }

        /// <summary>
        /// Reads one INI value into a buffer of 2550 characters and returns def when the key or
        /// section is missing. Longer values are cut off by the Win32 call.
        /// </summary>
        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            var temp = new StringBuilder(2550);
            GetPrivateProfileString(section, key, def, temp, 2550, filePath);
            return temp.ToString();
        }

        public static long SetLocalSysParam(string section, string key, string value, string filePath)
        {
            return WritePrivateProfileString(section, key, value, filePath);
        }

        /// <summary>
        /// Turns each pair into a JSON-quoted "key":"value" and joins the pairs with commas.
        /// Callers add the braces. For example, {a:1, b:x} becomes "a":"1","b":"x". A null value is
        /// sent as "". Order follows the dictionary's sorted keys.
        /// </summary>
        public string Getparam(SortedDictionary<string, string> dic)
        {
            var str = "";
            foreach (var KeyValuePair in dic)
            {
                str += JsonConvert.ToString(KeyValuePair.Key) + ":" + JsonConvert.ToString(KeyValuePair.Value ?? "") + ",";
            }
            str = str.TrimEnd(',');
            return str;
        }

        /// <summary>
        /// Returns the SHA-1 of the encoded text as 40 uppercase hex characters, with the
        /// separators from BitConverter removed. Any failure is rethrown with a Chinese prefix on
        /// the message.
        /// </summary>
        public string SHA1(string content, Encoding encode)
        {
            try
            {
                SHA1 sha1 = new SHA1CryptoServiceProvider();
                byte[] bytes_in = encode.GetBytes(content);
                byte[] bytes_out = sha1.ComputeHash(bytes_in);
                sha1.Clear();
                string result = BitConverter.ToString(bytes_out);
                result = result.Replace("-", "");
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("SHA1加密出错：" + ex.Message);
            }
        }

        /// <summary>
        /// Whole seconds since the Unix epoch in UTC. Convert.ToInt64 rounds the fractional double.
        /// </summary>
        public string GetTimeStamp()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }

        /// <summary>
        /// Sends a GET to the token endpoint and parses the body as TokenData. It returns
        /// access_token, or "" when the stream, the parsed object or the token is null. Network or
        /// HTTP errors propagate to the caller.
        /// </summary>
        public string GetToken()
        {
            var url =
                "http://203.0.113.20:8080/datahub/access_token?appid=YOUR_APP_ID&secret=YOUR_APP_SECRET";
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            request.ContentType = "text/html;charset=UTF-8";
            var response = (HttpWebResponse)request.GetResponse();
            var responseStream = response.GetResponseStream();
            if (responseStream != null)
            {
                var sr = new StreamReader(responseStream, Encoding.GetEncoding("utf-8"));
                var result = sr.ReadToEnd();
                var result1 = JsonConvert.DeserializeObject<TokenData>(result);
                sr.Close();
                responseStream.Close();
                if (result1 != null && result1.access_token != null)
                {
                    return result1.access_token;
                }
            }
            return "";
        }

        private void txtScore_TextChanged(object sender, EventArgs e)
        {
        }

	    /// <summary>
	    /// Only shows the limits in the hint label. Unlike the scan path, it does not change
	    /// txtScore or label9. It is refused in return mode and when no code has been entered.
	    /// </summary>
	    private void btnQueryScore_Click(object sender, EventArgs e)
	    {
            if(_posSaleWay== PosSaleWay.Return)
            {
                MessageBox.Show("退单情况下，不支持查询订单最多可用积分数!", RetailGlobal.AppTitle);
                return;
            }
            if (string.IsNullOrEmpty(txtCode.Text))
            {
                MessageBox.Show("请先扫码，再来查询可用积分!", RetailGlobal.AppTitle);
                return;
            }
	        var queryData = QueryOrderValidPointPay();
            if (queryData != null)
            {
                if (queryData.status == "0")
                {
                    var memomsg = string.Format("\r\n注意:当前卡为{0}会员,本单最大使用积分:{1}", queryData.content.cardName,
                        queryData.content.pointConsumed);
                    label6.Text = "提示：" + memomsg;
                    Gfunc.WriteErrorLog(string.Format("【众享积分付款】查询最多可用积分，成功:{0}", memomsg));
               }
                else
                {
                    MessageBox.Show(queryData.message, RetailGlobal.AppTitle);
                    return;
                }
            }
            else
            {
                MessageBox.Show("查询本单最多可用积分网络异常,请重试!", RetailGlobal.AppTitle);
                return;
            }
	    }

	    /// <summary>
	    /// Asks the service how many points and how much money this order can use. The body has
	    /// payToken, orderAmount, storeId and sign. The sign is the MD5 of total &amp; code &amp;
	    /// store &amp; key. Any exception is logged and returned as null, and every caller reports
	    /// null as a network problem.
	    /// </summary>
	    private OrderValidPointPayResponseDTO<OrderValidPointPayContent> QueryOrderValidPointPay()
	    {
	        try
	        {
                var ip = "";
                                        if (!isStandardEnv)
                    {
                        ip = ldOtherHost;
                    }
                    else
                    {
                        ip = ldStHost;
                    }
                var url = string.Format("http://{0}/pointpay/openAPI/order/queryOrderValidPointPay.shtml",ip);
                var dic = new SortedDictionary<string, string>();
                dic["payToken"] = txtCode.Text;
                dic["orderAmount"] = _totalAmt.ToString();
                dic["storeId"] = cbBranch.SelectedValue.ToString();
                var key = "YOUR_SIGN_KEY";
                var query = _totalAmt.ToString() + "&" + txtCode.Text + "&" + cbBranch.SelectedValue.ToString() + "&" + key;
                dic["sign"] = DigestUtilsMd5Hex(query);
                var param = Getparam(dic);
                var inPara = "{" + param + "}";
                var result = HttpApi(url, inPara);
                return JsonConvert.DeserializeObject<OrderValidPointPayResponseDTO<OrderValidPointPayContent>>(result);
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog(string.Format("【众享积分付款】查询可用积分，出现异常:{0}", ex.Message));
                return null;
            }
	    }

	    /// <summary>
	    /// Creates the point-pay order with the scanned code, a new flow number from
	    /// Gfunc.GetFlowNo, the total, ReturnMoney, the store id and the memo. orderDesc is in the
	    /// body but not in the sign, which joins total, flow number, code, amount, store and key
	    /// with "&amp;". There is no try block here, so exceptions reach the catch in
	    /// btnQuery_Click.
	    /// </summary>
	    private PayCodeInfo CreatePointPayOrder()
	    {
            var ip = "";
                                if (!isStandardEnv)
                {
                    ip = ldOtherHost;
                }
                else
                {
                    ip = ldStHost;
                }
            var url = string.Format("http://{0}/pointpay/openAPI/order/createPointPayOrder.shtml",ip);
            var dic = new SortedDictionary<string, string>();
            dic["payToken"] = txtCode.Text;
            dic["outOrderId"] = Gfunc.GetFlowNo();
            dic["orderAmount"] = _totalAmt.ToString();
            dic["pointPayAmount"] = ReturnMoney.ToString();
            dic["storeId"] = cbBranch.SelectedValue.ToString();
            dic["orderDesc"] = txtMemo.Text.Trim();
            var key = "YOUR_SIGN_KEY";
            var query = _totalAmt.ToString() + "&" + Gfunc.GetFlowNo() + "&" + txtCode.Text + "&" + ReturnMoney.ToString() + "&" + cbBranch.SelectedValue.ToString() + "&" + key;
            dic["sign"] = DigestUtilsMd5Hex(query);
            var param = Getparam(dic);
            var inPara = "{" + param + "}";
            var result = HttpApi(url, inPara);
            return JsonConvert.DeserializeObject<PayCodeInfo>(result);
	    }

        /// <summary>
        /// MD5 of the UTF-8 bytes, returned as 32 lowercase hex characters. All three sign strings
        /// use this format.
        /// </summary>
        private string DigestUtilsMd5Hex(string signParam)
        {
            var digest = Encoding.UTF8.GetBytes(signParam);
            var hash = new MD5CryptoServiceProvider();
            var encBytes = hash.ComputeHash(digest);
            return BitConverter.ToString(encBytes).Replace("-", "").ToLower();
        }

        /// <summary>
        /// Posts the body as UTF-8 JSON with a 20-second timeout and returns the response text.
        /// ContentLength is the byte count, not the character count, so multi-byte characters are
        /// counted correctly. GetResponse throws a WebException for error statuses and timeouts.
        /// </summary>
        private string HttpApi(string strUrl, string body)
        {
            var request = (HttpWebRequest)WebRequest.Create(strUrl);
            request.ContentType = "application/json";
            request.Method = "POST";
            request.Timeout = 20000;
            var encoding = Encoding.UTF8;
            var bs = encoding.GetBytes(body);
            request.ContentLength = bs.Length;
            request.GetRequestStream().Write(bs, 0, bs.Length);
            var response = (HttpWebResponse)request.GetResponse();
            var sr = new StreamReader(response.GetResponseStream());
            var ret = sr.ReadToEnd();
            sr.Close();
            return ret;
        }

        /// <summary>
        /// This fires on every change, including each character a scanner types.
        /// GetAmtAndScoreFromPayCode decides whether to query.
        /// </summary>
        private void txtCode_TextChanged(object sender, EventArgs e)
	    {
	        GetAmtAndScoreFromPayCode();
	    }

	    /// <summary>
	    /// Returns true only after a successful query has filled the hint, the points box
	    /// (pointConsumed) and the amount label (pointPayAmount). With the default threshold of 18,
	    /// a 17-character code returns false without a request, and an 18-character code sends one.
	    /// Each further change at or past the threshold sends another query.
	    /// </summary>
	    private bool GetAmtAndScoreFromPayCode()
	    {
            if (txtCode.Text.Trim().Length>=lDScorePayCodeLen && !(string.IsNullOrEmpty(txtCode.Text)))
            {
                try
                {
                    var queryData = QueryOrderValidPointPay();
                    if (queryData != null)
                    {
                        if (queryData.status == "0")
                        {
                           var memomsg = string.Format("\r\n注意:当前卡为{0}会员,本单最大使用积分:{1}", queryData.content.cardName,
                           queryData.content.pointConsumed);
                            label6.Text = "提示：" + memomsg;
                            txtScore.Text = queryData.content.pointConsumed.ToString();
                            label9.Text = queryData.content.pointPayAmount.ToString();
                            Gfunc.WriteErrorLog(string.Format("【众享积分付款-条码识别】查询最多可用积分，成功:{0}", memomsg));
                        }
                        else
                        {
                            MessageBox.Show(queryData.message + ",请重新扫码!", RetailGlobal.AppTitle);
                            label6.Text = "提示：请重新扫码!";
                            return false;
                        }
                    }
                    else
                    {
                        MessageBox.Show("查询本单最多可用积分网络异常,请重新扫码!", RetailGlobal.AppTitle);
                        label6.Text = "提示：查询本单最多可用积分网络异常,请重新扫码!";
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    Gfunc.WriteErrorLog(string.Format("【众享积分付款-条码识别】出现异常:{0}", ex.Message));
                    label6.Text = "提示：查询本单积分异常,请重新扫码!";
                    return false;
                }
                return true;
            }
            else
            {
                // A code that is non-empty but too short leaves the hint as it was. Only an empty
                // box asks the user to scan again.
                if (string.IsNullOrEmpty(txtCode.Text))
                {
                    label6.Text = "提示：请重新扫码!";
                }
                return false;
            }
        }
	}
}

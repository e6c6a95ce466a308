/*
 * Wraps a payment gateway for the point-of-sale client: card/barcode pay, QR-code pay, order
 * status refresh and query, daily reconciliation and refunds, each posted through the POS web
 * service as a signed form body. Every public method follows the same path: build a parameter
 * dictionary, add a 32-digit nonce, sign it with CreateSign using the configured secret, post it
 * with PageRequest, deserialize the JSON into ResultFormat and log the outcome with WriteLog. All
 * methods share the static credential, host and log-file fields, which are read once from
 * RetailGlobal. A response code of "0" is treated as success throughout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace eShop5POS.Device
{
    /// <summary>
    /// 环迅100付DLL类库
    /// </summary>
    public class YZF_HD
    {
        private static string appid = RetailGlobal.Syz_appid.Trim();
        private static string appsecret = RetailGlobal.Syz_appsecret.Trim();
        private static string openid = RetailGlobal.Syz_openid.Trim();
        private static string ip = RetailGlobal.Syz_ip.Replace("https://","").Trim();

        /// <summary>
        /// The date in the log file name is fixed when the class is first used, so every WriteLog
        /// call in the process goes to that one file.
        /// </summary>
        private static string _logFile = Application.StartupPath + "\\YZF_HD\\" + DateTime.Today.ToString("yyyyMMdd") + ".txt";

        #region 刷卡支付
        /// <summary>
        /// 刷卡支付
        /// </summary>
        /// <param name="total_amount">总金额</param>
        /// <param name="auth_code">支付凭证</param>
        /// <param name="out_trade_no">商户订单号</param>
        /// <param name="version">版本号，API版本</param>
        /// <param name="discountable_amount">可优惠金额参与优惠计算的金额</param>
        /// <param name="discount_coupon">优惠券商家参与优惠计算的单品列表 goods_info内对象属性如下 goods_id商品的编号 goods_name商品名称 goods_desc商品描述 quantity商品数量unit_price商品单价</param>
        /// <param name="body">商品描述商品的描述信息</param>
        /// <param name="detail">商品详情</param>
        /// <param name="attach">附加数据</param>
        /// <returns></returns>
        ///
        public static ResultFormat GetCardPay(decimal total_amount, string auth_code, string out_trade_no, string version, decimal discountable_amount = 0, string discount_coupon = null, string body = null, string detail = null, string attach = null)
        {
            string nonce_str = CreateNonStr();//随机字符串
            // Converts yuan to fen by multiplying and truncating toward zero, so 12.345 becomes
            // 1234 and 12.349 also becomes 1234. The cast runs before the try block, so an amount
            // outside the int range throws OverflowException straight to the caller.
            int fen = (int)(total_amount * 100);//金额 （分）
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("appid", appid);
            dic.Add("total_amount", fen.ToString());//总金额
            dic.Add("auth_code", auth_code);//支付凭证
            dic.Add("nonce_str", nonce_str);//随机字符串
            dic.Add("out_trade_no", out_trade_no);//商户交易单号，需开发者自行指定
            dic.Add("version", version);// 版本号，API版本
            // Optional fields are added only when they carry a value: a zero or negative
            // discountable amount and null or empty strings are left out entirely, so they do not
            // appear in the signature or the body.
            if (discountable_amount > 0)
            {
                dic.Add("discountable_amount", ((int)(discountable_amount * 100)).ToString());//可优惠金额(参与优惠计算的金额)
            }
            if (!string.IsNullOrEmpty(discount_coupon))
            {
                dic.Add("discount_coupon", discount_coupon);// 优惠券(商家参与优惠计算的单品列表,goods_info内对象属性如下goods_id 	商品的编号goods_name 	商品名称goods_desc 	商品描述quantity 	商品数量unit_price 	商品单价)
            }
            if (!string.IsNullOrEmpty(body))
            {
                dic.Add("body", body);// 商品描述(商品的描述信息)
            }
            if (!string.IsNullOrEmpty(detail))
            {
                dic.Add("detail", detail);// 商品详情
            }
            if (!string.IsNullOrEmpty(attach))
            {
                dic.Add("attach", attach);// 附加数据
            }
            if (!string.IsNullOrEmpty(openid))
            {
                dic.Add("openid", openid);
            }
            // The signature covers every field added so far, so all optional fields must be added
            // before this call. The sign field is added afterwards, so it is not part of the
            // signed string, and any field added after this point would go out unsigned.
            string _sign = CreateSign(dic, appsecret);//签名
            dic.Add("sign", _sign);
            string url = "https://" + ip + "/haipay/micropay";
            try
            {
                // If the response deserializes to null, reading result.code throws and control
                // passes to the catch block.
                string pageData = PageRequest(url, dic, RequestMethod.Post);
                ResultFormat result = Newtonsoft.Json.JsonConvert.DeserializeObject<ResultFormat>(pageData);
                WriteLog("刷卡支付", result.code == "0" ? "成功" : "失败", pageData);
                return result;
            }
            catch (Exception ex)
            {
                WriteLog("刷卡支付", "失败", ex.Message);
                // On any failure this returns an empty ResultFormat whose code is null, so callers
                // that compare code to "0" see a failed payment rather than an exception.
                return new ResultFormat();
            }
        }
        #endregion

        #region 扫二维码支付
        /// <summary>
        /// 扫二维码支付
        /// </summary>
        /// <param name="total_amount">总金额</param>
        /// <param name="out_trade_no">商户订单号</param>
        /// <param name="version">版本号，API版本</param>
        /// <param name="discountable_amount">可优惠金额(参与优惠计算的金额)</param>
        /// <param name="discount_coupon">优惠券(商家参与优惠计算的单品列表,goods_info内对象属性如下goods_id 	商品的编号goods_name 	商品名称goods_desc 	商品描述quantity 	商品数量unit_price 	商品单价)</param>
        /// <param name="body">商品描述(商品的描述信息)</param>
        /// <param name="detail">商品详情</param>
        /// <param name="attach">附加数据</param>
        /// <returns></returns>
        ///
        public static ResultFormat GetScanCode(decimal total_amount, string out_trade_no, string version, decimal discountable_amount = 0, string discount_coupon = null, string body = null, string detail = null, string attach = null)
        {
            string nonce_str = CreateNonStr();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            int fen = (int)(total_amount * 100);
            dic.Add("appid", appid);
            dic.Add("total_amount", fen.ToString());
            dic.Add("nonce_str", nonce_str);//随机字符串
            dic.Add("out_trade_no", out_trade_no);//商户交易单号，需开发者自行指定
            dic.Add("version", version);// 版本号，API版本
            if (discountable_amount > 0)
            {
                dic.Add("discountable_amount", ((int)(discountable_amount * 100)).ToString());//可优惠金额
            }
            if (!string.IsNullOrEmpty(discount_coupon))
            {
                dic.Add("discount_coupon", discount_coupon);
            }
            if (!string.IsNullOrEmpty(body))
            {
                dic.Add("body", body);
            }
            if (!string.IsNullOrEmpty(detail))
            {
                dic.Add("detail", detail);
            }
            if (!string.IsNullOrEmpty(attach))
            {
                dic.Add("attach", attach);
            }
            if (!string.IsNullOrEmpty(openid))
            {
                dic.Add("openid", openid);
            }
            // Only the QR-code request sends a return URL, taken from the configured server URL.
            // It is added before signing so that it is covered by the sign.
            dic.Add("return_url", RetailGlobal.ServerBll.ServerUrl);
            string _sign = CreateSign(dic, appsecret);//签名
            dic.Add("sign", _sign);

            string url = "https://" + ip + "/haipay/qrcodepay";
            try
            {
                string pageData = PageRequest(url, dic, RequestMethod.Post);
                ResultFormat result = Newtonsoft.Json.JsonConvert.DeserializeObject<ResultFormat>(pageData);
                WriteLog("扫二维码支付", result.code == "0" ? "成功" : "失败", pageData);
                return result;
            }
            catch (Exception ex)
            {
                WriteLog("扫二维码支付", "失败", ex.Message);
                // Unlike GetCardPay, this rethrows after logging, so callers of the QR-code
                // request must handle the exception themselves.
                throw ex;
            }
        }
        #endregion

        #region 同步订单
        /// <summary>
        /// 同步订单
        /// </summary>
        /// <param name="out_trade_no">商户订单号</param>
        /// <param name="version">版本号，API版本</param>
        /// <param name="err_msg">返回的错误信息</param>
        /// <returns></returns>
        ///
        public static string GetInquire(string out_trade_no, string version, ref string err_msg, int frequency = 0)
        {
            string nonce_str = CreateNonStr();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("appid", appid);
            dic.Add("nonce_str", nonce_str);//随机字符串
            dic.Add("out_trade_no", out_trade_no);//商户交易单号，需开发者自行指定
            dic.Add("version", version);// 版本号，API版本
            string _sign = CreateSign(dic, appsecret);//签名
            dic.Add("sign", _sign);

            string url = "https://" + ip + "/haipay/refresh";
            try
            {
                string pageData = PageRequest(url, dic, RequestMethod.Post);
                ResultFormat result = Newtonsoft.Json.JsonConvert.DeserializeObject<ResultFormat>(pageData);
                WriteLog("同步订单", result.code == "0" ? "成功" : "失败", pageData);
                // trade_state goes through the ResultFormat getter, so the caller receives a label
                // such as 支付成功 rather than the raw code.
                if (result.code == "0")
                {
                    return result.trade_state;
                }
                // Retries on any non-"0" code, including a null code. Trace: the call with
                // frequency 0 fails, sleeps 5 s and recurses with 1; that fails, sleeps and
                // recurses with 2; that fails and returns. This gives at most three requests and
                // about 10 s of blocking on the calling thread.
                if (frequency > 1)
                {
                    err_msg = result.err_msg;
                    return "查询异常";
                }
                frequency++;
                System.Threading.Thread.Sleep(5000);
                return GetInquire(out_trade_no, version, ref err_msg, frequency);
            }
            catch (Exception ex)
            {
                WriteLog("同步订单", "失败", ex.Message);
                err_msg = ex.Message;
                // Both the retry limit and an exception return the same 查询异常 text; err_msg tells
                // them apart.
                return "查询异常";
            }
        }
        #endregion

        #region 查询订单
        /// <summary>
        /// 查询订单
        /// </summary>
        /// <param name="out_trade_no">商户订单号</param>
        /// <param name="version">版本号，API版本</param>
        /// <param name="err_msg">返回的错误信息</param>
        /// <returns></returns>
        ///
        public static ResultFormat GetSearch(string out_trade_no, string version, ref string err_msg, int frequency = 0, bool isTable = false)
        {

            string nonce_str = CreateNonStr();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("appid", appid);
            dic.Add("nonce_str", nonce_str);//随机字符串
            dic.Add("out_trade_no", out_trade_no);//商户交易单号，需开发者自行指定
            dic.Add("version", version);// 版本号，API版本
            string _sign = CreateSign(dic, appsecret);//签名
            dic.Add("sign", _sign);

            string url = "https://" + ip + "/haipay/query";
            try
            {
                string pageData = PageRequest(url, dic, RequestMethod.Post);

                ResultFormat result = Newtonsoft.Json.JsonConvert.DeserializeObject<ResultFormat>(pageData);
                // A non-"0" code returns at once with no retry, copying the gateway's error
                // message into err_msg.
                if (result.code != "0")
                {
                    err_msg = result.err_msg;
                    WriteLog("查询订单", result.code == "0" ? "成功" : "失败", pageData);
                    return result;
                }
                else
                {
                    // The comparison is against the translated label, which relies on the
                    // trade_state getter mapping "0" to 未支付. When isTable is true, polling is
                    // skipped and the first answer is returned.
                    if (result.trade_state == "未支付" && !isTable)
                    {
                        // Trace for an order that stays unpaid: requests are made with frequency
                        // 0, 1 and 2, each followed by a 5 s sleep, and the request at frequency 3
                        // returns. That is four requests in all and about 15 s blocked. This early
                        // return and every unpaid retry skip the WriteLog call below.
                        if (frequency > 2)
                        {
                            return result;
                        }
                        else
                        {
                            frequency++;
                            System.Threading.Thread.Sleep(5000);
                        }
                        return GetSearch(out_trade_no, version, ref err_msg, frequency, false);
                    }
                    WriteLog("查询订单", result.code == "0" ? "成功" : "失败", pageData);
                    return result;
                }
            }
            catch (Exception ex)
            {
                WriteLog("查询订单", "失败", ex.Message);
                // Unlike the other query methods, an exception here yields null, so callers must
                // null-check before reading the result.
                return null;
            }
        }
        #endregion

        #region 订单对账
        /// <summary>
        /// 订单对账
        /// </summary>
        /// <param name="time">对账时间</param>
        /// <param name="version">版本号，API版本</param>
        /// <param name="err_msg">返回的错误信息</param>
        /// <returns></returns>
        ///
        public static DataTable GetReconciliation(string time, string version, ref string err_msg)
        {
            string nonce_str = CreateNonStr();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("appid", appid);
            dic.Add("nonce_str", nonce_str);//随机字符串
            dic.Add("time", time);//对账时间
            dic.Add("version", version);// 版本号，API版
            string _sign = CreateSign(dic, appsecret);//签名
            dic.Add("sign", _sign);

            string url = "https://" + ip + "/haipay/bill-order";
            try
            {
                string pageData = PageRequest(url, dic, RequestMethod.Post);
                ResultFormat result = Newtonsoft.Json.JsonConvert.DeserializeObject<ResultFormat>(pageData);

                WriteLog("订单对账", result.code == "0" ? "成功" : "失败", pageData);
                DataTable dt = new DataTable();
                if (result.code == "0")
                {
                    // The gateway reports amounts in fen, and they are converted to yuan before
                    // the table is built, so 2000 becomes 20.00. Null amounts stay null. A null
                    // order_lists throws here, which lands in the catch block and returns null.
                    result.order_lists.ForEach(p => p.total_amount=p.total_amount/Convert.ToDecimal(100));
                    result.order_lists.ForEach(p => p.refund_amount = p.refund_amount / Convert.ToDecimal(100));
                    // The table's column values come from the OrderList getters, so trade_state
                    // and pay_type hold the translated labels wherever the code is known.
                    dt = ToDataTable(result.order_lists);
                    DataTable no_pay = dt.Clone();
                    // Keeps every row whose pay_type is not the raw "-1" code. Each kept row is
                    // copied into a clone of the table so that the schema is preserved.
                    DataRow[] rows = dt.Select("pay_type<>'-1'");
                    foreach (DataRow dr in rows)
                    {
                        DataRow newrow = no_pay.NewRow();
                        //新建一行数据，并且把 dr的数据插入到新行中。 
                        newrow.ItemArray = dr.ItemArray;
                        no_pay.Rows.Add(newrow);
                    }
                    dt.Clear();
                    dt = no_pay;
                }
                else
                {
                    err_msg = result.err_msg;
                }
                // On a non-"0" code this returns a new DataTable with no columns and no rows, and
                // err_msg holds the gateway's message.
                return dt;
            }
            catch (Exception ex)
            {
                WriteLog("订单对账", "失败", ex.Message);
                return null;
            }
        }
        #endregion

        #region 申请退款
        /// <summary>
        /// 申请退款
        /// </summary>
        /// <param name="refund_fee">退款金额</param>
        /// <param name="out_trade_no">商户订单号</param>
        /// <param name="out_refund_no">退款订单号</param>
        /// <param name="version">版本号，API版本</param>
        /// <param name="err_msg">返回的错误信息</param>
        /// <returns></returns>
        ///
        public static bool GetReturns(decimal refund_fee, string out_trade_no, string out_refund_no, string version, ref string err_msg)
        {
            string nonce_str = CreateNonStr();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // The refund amount in yuan is truncated to whole fen, so 0.019 becomes 1.
            int fen = (int)(refund_fee * 100);
            dic.Add("appid", appid);
            dic.Add("nonce_str", nonce_str);//随机字符串
            dic.Add("out_trade_no", out_trade_no);//商户交易单号，需开发者自行指定
            dic.Add("out_refund_no", out_refund_no);//退款订单号
            dic.Add("refund_fee", fen.ToString());// 退款金额
            dic.Add("version", version);// 版本号，API版本
            if (!string.IsNullOrEmpty(openid))
            {
                dic.Add("openid", openid);
            }
            string _sign = CreateSign(dic, appsecret);//签名
            dic.Add("sign", _sign);

            string url = "https://" + ip + "/haipay/refund";
            try
            {
                string pageData = PageRequest(url, dic, RequestMethod.Post);
                ResultFormat result = Newtonsoft.Json.JsonConvert.DeserializeObject<ResultFormat>(pageData);
                WriteLog("申请退款", result.code == "0" ? "成功" : "失败", pageData);
                // Only code "0" counts as a successful refund. An exception returns false without
                // setting err_msg, so err_msg keeps whatever value the caller passed in.
                if (result.code == "0")
                {
                    return true;
                }
                err_msg = result.err_msg;
                return false;
            }
            catch (Exception ex)
            {
                WriteLog("申请退款", "失败", ex.Message);
                return false;
            }
        }
        #endregion

        #region 写日志
        /// <summary>
        /// Each entry records the API name, the status text and the raw response or exception
        /// message, prefixed with a timestamp. The folder is created on demand.
        /// </summary>
        private static void WriteLog(string api, string status, string result)
        {
            try
            {
                if (!Directory.Exists(Application.StartupPath + "\\YZF_HD\\"))
                {
                    Directory.CreateDirectory(Application.StartupPath + "\\YZF_HD\\");
                }

                StringBuilder strData = new StringBuilder(4096);
                // Opened in append mode with the GB2312 encoding, so the Chinese labels are
                // written in that code page.
                using (StreamWriter sw = new StreamWriter(_logFile, true, Encoding.GetEncoding("GB2312")))
                {
                    strData = new StringBuilder(4096);
                    strData.Append(api + "\r\n");
                    strData.Append("请求状态：" + status + "\r\n");
                    strData.Append("返回结果：" + result + "\r\n");
                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strData.ToString());
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                // A logging failure is rethrown. Because the public methods call WriteLog inside
                // their try blocks, a failure there is caught and then WriteLog is called again in
                // the catch block, which can throw out of the public method.
                throw ex;
            }
        }
        #endregion

        #region 生成随机数
        /// <summary>
        /// Builds the nonce from 32 characters. Random.Next(1, 9) excludes its upper bound, so each
        /// character is a digit from 1 through 8 and the string is always exactly 32 characters
        /// long.
        /// </summary>
        private static string CreateNonStr()
        {
            StringBuilder sb = new StringBuilder();
            Random rand = new Random();
            for (int i = 0; i < 32; i++)
            {
                sb.Append(rand.Next(1, 9));
            }
            return sb.ToString();
        }
        #endregion

        #region ToMD5
        /// <summary>
        /// Hashes the UTF-8 bytes with MD5 and renders them as uppercase hex with the dashes
        /// removed, which always gives a 32-character string.
        /// </summary>
        private static string ToMD5(string srcStr)
        {
            var md5Bytes = Encoding.UTF8.GetBytes(srcStr);
            var md5Provider = MD5.Create();
            var encrypt = md5Provider.ComputeHash(md5Bytes);
            string EncryptedString = BitConverter.ToString(encrypt).Replace("-", "").ToUpper();

            return EncryptedString;
        } 
        #endregion

        #region 9、PageRequest(申请支付)
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postParam"></param>
        /// <param name="reqMethod"></param>
        /// <returns></returns>
        private static string PageRequest(string url, Dictionary<string, string> postParam = null, RequestMethod reqMethod = RequestMethod.Get)
        {
            // The gateway is not called directly. The request is relayed through the POS web
            // service, whose address is resolved from RetailGlobal, and the proxy is disposed
            // after each call.
            using (eShop5POS.WebServicePosInfo.PosService webService = new eShop5POS.WebServicePosInfo.PosService())
            {
                webService.Url = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebPosServicePath);

                // The target URL, the encoded form body and a flag that is true for POST are
                // passed to the service's PageRequest, which returns the response text.
                return webService.PageRequest(url, CreatePostParam(postParam), reqMethod == RequestMethod.Post);
            }
        }

        /// <summary>
        /// Joins the pairs in dictionary insertion order with the sign field last. Values are
        /// inserted as stored, so {appid:a, version:1} becomes "appid=a&amp;version=1". An empty
        /// dictionary yields an empty string.
        /// </summary>
        private static string CreatePostParam(Dictionary<string, string> dicParam)
        {
            StringBuilder builder = new StringBuilder();
            foreach (var item in dicParam)
            {
                builder.Append(string.Format("&{0}={1}", item.Key, item.Value));
            }

            string param = builder.ToString().Trim();
            // Each pair is written with a leading &, so only the first & is stripped.
            if (!string.IsNullOrEmpty(param) && param.IndexOf("&") == 0)
            {
                param = param.TrimStart(new char[] { '&' });
            }
            return param;
        }


        #region 将列表转换为DataTable
        /// <summary>
        ///  将列表转换为DataTable
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        private static DataTable ToDataTable<T>(List<T> items)
        {
            // The table is named after the element type, and one column is created for each public
            // instance property.
            var tb = new DataTable(typeof(T).Name);
            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var prop in props)
            {
                // Column types are unwrapped from Nullable<T>, because a DataTable column cannot
                // be typed as decimal?. A decimal? property therefore becomes a decimal column.
                Type t = GetCoreType(prop.PropertyType);
                tb.Columns.Add(prop.Name, t);
            }
            foreach (var item in items)
            {
                // Values are read with the same props array that defined the columns, so each
                // value lines up with its column by index.
                var values = new object[props.Length];
                for (var i = 0; i < props.Length; i++)
                {
                    values[i] = props[i].GetValue(item, null);
                }

                tb.Rows.Add(values);
            }
            return tb;
        }

        /// <summary>
        /// Returns T for Nullable&lt;T&gt;. Reference types and non-nullable value types come back
        /// unchanged, so decimal? gives decimal, while string and int stay as they are.
        /// </summary>
        public static Type GetCoreType(Type t)
        {
            if (t != null && IsNullable(t))
            {
                if (!t.IsValueType)
                {
                    return t;
                }
                else
                {
                    return Nullable.GetUnderlyingType(t);
                }
            }
            else
            {
                return t;
            }
        }
        public static bool IsNullable(Type t)
        {
            // True for any reference type or any Nullable<T>, and false for plain value types such
            // as int.
            return !t.IsValueType || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>));
        }
        #endregion
        #region 创建签名
        /// <summary>
        /// Produces the gateway signature: keys in sorted order, each written as lowercased
        /// key=value, joined with &amp;, followed by &amp;appsecret=secret, then hashed with ToMD5.
        /// </summary>
        private static string CreateSign(Dictionary<string, string> dictParam, string _appsecr)
        {
            var sb = new StringBuilder();
            List<string> lKey = new List<string>();
            foreach (var item in dictParam)
            {
                lKey.Add(item.Key);
            }
            // List.Sort uses the default culture-sensitive string comparer. The server must see
            // the same order for the signatures to match, so changing the sort changes every
            // signature.
            lKey.Sort();

            foreach (var key in lKey)
            {
                if (dictParam.ContainsKey(key))
                {
                    string value = dictParam[key];
                    // The key is trimmed and lowercased, but the value is written unchanged.
                    // Example: {version:1, appid:A} gives "appid=A&version=1" before the secret is
                    // appended.
                    sb.AppendFormat("&{0}={1}", key.Trim().ToLower(), value);
                }

            }
            string str = sb.ToString().TrimStart(new char[] { '&' });
            // The secret is always appended last, after the sorted pairs, whatever its name would
            // sort to.
            str += string.Format("&appsecret={0}", _appsecr);
            return ToMD5(str);
        }

        #endregion
        #endregion
    }

    #region ResultFormat
    /// <summary>
    /// A single response shape is shared by every endpoint, so each method reads only the fields
    /// its endpoint fills and the rest stay null or empty.
    /// </summary>
    public class ResultFormat
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string err_msg { get; set; }
        /// <summary>
        /// Holds either the raw status code set by the JSON deserializer or, after the first read,
        /// its label.
        /// </summary>
        private string _trade_state = "";
        /// <summary>
        /// 交易状态
        /// </summary>
        public string trade_state
        {
            get
            {
                // Reading the property overwrites the backing field with the label. Later reads
                // return the same label because no label matches a case. Codes without a case,
                // such as "5", are returned unchanged.
                switch (_trade_state)
                {
                    case "0":
                        _trade_state = "未支付";
                        break;
                    case "1":
                        _trade_state = "支付成功";
                        break;
                    case "2":
                        _trade_state = "支付失败";
                        break;
                    case "3":
                        _trade_state = "已退款";
                        break;
                    case "4":
                        _trade_state = "已撤销";
                        break;
                    case "6":
                        _trade_state = "订单关闭";
                        break;
                    default:
                        break;
                }
                return _trade_state;
            }
            set
            {
                _trade_state = value;
            }
        }
        /// <summary>
        /// 交印交易单号	
        /// </summary>
        public string trade_id { get; set; }
        /// <summary>
        /// 时间格式:yyyyMMddHHmmss，例如：20091103120112代表：2009年11月3日12点01分12秒。支付时间	
        /// </summary>
        public string pay_time { get; set; }
        /// <summary>
        /// 二维码地址，用于生成二维码图片，扫码支付	固定20我们的海汇付订单号	
        /// </summary>
        public string qrcode_url { get; set; }
        /// <summary>
        /// 我们的海汇付退款订单号	
        /// </summary>
        public string haipay_refund_id { get; set; }
        /// <summary>
        /// 时间格式:yyyyMMddHHmmss，例如：20091103120112代表：2009年11月3日12点01分12秒。退款时间	
        /// </summary>
        public string refund_time { get; set; }
        /// <summary>
        /// 操作退款的总金额，单位为分。此处为2000代表20.00元	
        /// </summary>
        public decimal? total_amount { get; set; }
        /// <summary>
        /// 申请退款的金额	
        /// </summary>
        public decimal? refund_amount { get; set; }
        /// <summary>
        /// 商户交易单号	
        /// </summary>
        public string out_trade_no { get; set; }
        /// <summary>
        /// 商户交易单号	
        /// </summary>
        public string out_teade_no { get; set; }
        /// <summary>
        /// Holds the raw payment type code until the first read replaces it with its label.
        /// </summary>
        private string _pay_type = "";
        /// <summary>
        /// 支付类型
        /// </summary>
        public string pay_type
        {
            get
            {
                // Only "0", "1" and "3" are translated. Any other code, including "-1" and "2",
                // passes through unchanged, which is what the pay_type<>'-1' filter in
                // GetReconciliation relies on.
                switch (_pay_type)
                {
                    case "0":
                        _pay_type = "微信";
                        break;
                    case "1":
                        _pay_type = "支付宝";
                        break;
                    case "3":
                        _pay_type = "翼支付";
                        break;
                    default:
                        break;
                }
                return _pay_type;
            }
            set
            {
                _pay_type = value;
            }
        }
        /// <summary>
        /// 订单列表对象
        /// </summary>
        public List<OrderList> order_lists { get; set; }
    } 
    #endregion

    /// <summary>
    /// 订单列表对象
    /// </summary>
    public class OrderList
    {
        /// <summary>
        /// 交易状态，
        /// 交易状态，0未支付，1支付成功，2支付失败，3已退款，4订单撤销。枚举值：0  未支付、1  支付成功、2  支付失败、3已退款、4订单撤销	
        /// </summary>
        private string _trade_state = "";
        /// <summary>
        /// Uses the same translate-on-read pattern as ResultFormat.trade_state, so a DataTable
        /// built from these objects holds labels instead of codes.
        /// </summary>
        public string trade_state
        {
            get
            {
                switch (_trade_state)
                {
                    case "0":
                        _trade_state = "未支付";
                        break;
                    case "1":
                        _trade_state = "支付成功";
                        break;
                    case "2":
                        _trade_state = "支付失败";
                        break;
                    case "3":
                        _trade_state = "已退款";
                        break;
                    case "4":
                        _trade_state = "已撤销";
                        break;
                    case "6":
                        _trade_state = "订单关闭";
                        break;
                    default:
                        break;
                }
                return _trade_state;
            }
            set
            {
                _trade_state = value;
            }
        }
        /// <summary>
        /// 操作退款的总金额，单位为分。此处为2000代表20.00元	
        /// </summary>
        public decimal? total_amount { get; set; }
        /// <summary>
        /// 已经退款的总金额。单位为分。	
        /// </summary>
        public decimal? refund_amount { get; set; }
        /// <summary>
        /// 商户交易单号	
        /// </summary>
        public string out_trade_no { get; set; }
        /// <summary>
        /// 交印交易单号	
        /// </summary>
        public string trade_id { get; set; }
        /// <summary>
        /// 支付时间	
        /// </summary>
        public string pay_time { get; set; }
        private string _pay_type = "";
        /// <summary>
        /// 类型
        /// </summary>
        public string pay_type
        {
            get
            {
                // Reading this property in ToDataTable turns "0", "1" and "3" into labels before
                // the table's filter runs, while "-1" is kept as raw text so that the filter can
                // match it.
                switch (_pay_type)
                {
                    case "0":
                        _pay_type = "微信";
                        break;
                    case "1":
                        _pay_type = "支付宝";
                        break;
                    case "3":
                        _pay_type = "翼支付";
                        break;
                    default:
                        break;
                }
                return _pay_type;
            }
            set
            {
                _pay_type = value;
            }
        }
        /// <summary>
        /// 发起退款的次数	
        /// </summary>
        public Int32? refund_number { get; set; }
    }

    #region RefundList
    /// <summary>
    /// A plain data holder for one refund record. It has no translating getters, so refund_status
    /// keeps the gateway's raw code.
    /// </summary>
    public class RefundList
    {
        /// <summary>
        /// 我们的海汇付退款订单号	
        /// </summary>
        public string trade_refund_id { get; set; }
        /// <summary>
        /// 退款订单号	
        /// </summary>
        public string out_refund_no { get; set; }
        /// <summary>
        /// 时间格式:yyyyMMddHHmmss，例如：20091103120112代表：2009年11月3日12点01分12秒。退款时间	
        /// </summary>
        public string refund_time { get; set; }
        /// <summary>
        /// 操作退款的总金额，单位为分。此处为2000代表20.00元	
        /// </summary>
        public decimal? refund_amount { get; set; }
        /// <summary>
        /// 退款状态:退款状态 0:等待退款	1:退款成功	2.退款失败	3.退款申请已提交，原支付渠道尚未响应，请查询任务列表中的任务执行状态，	
        /// </summary>
        public string refund_status { get; set; }
    }
    #endregion
}

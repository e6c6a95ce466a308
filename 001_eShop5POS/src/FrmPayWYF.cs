/*
 * A payment dialog that charges a fixed amount against a scanned customer code through a gateway
 * URL read from local settings. Pressing Enter runs Pay, which sorts the request fields,
 * serializes them with Getparam, signs them with an MD5 over the content plus a key,
 * Base64-encodes the result and posts it. The reply is URL-decoded, Base64-decoded, unescaped and
 * parsed into PayWYF. A success message closes the form with OK. Any other message opens
 * FrmWYFWait. The F1 button repeats that check using the order number kept in _orderflowNo, which
 * each attempt sets and each confirmed payment clears.
 */
using eShop5POS.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Windows.Forms;
namespace eShop5POS
{
    /// <summary>
    /// 会员微信支付页面
    /// </summary>
    public class FrmPayWYF : FrmBase
    {
       
        private PosSaleWay _posSaleWay = PosSaleWay.Sale;
        private decimal _totalAmt;
        private decimal _needPay;
        /// <summary>
        /// Set to _needPay as soon as Enter is pressed, before the outcome is known, so it only
        /// means money was taken when DialogResult is OK.
        /// </summary>
        public decimal ReturnMoney = 0.00M;
        public string ReturnMemo = "";
        /// <summary>
        /// Merchant id read from RetailGlobal when the form is created; btnQuery passes it to
        /// FrmWYFWait.
        /// </summary>
        public string _mid = RetailGlobal.Wymid;
        /// <summary>
        /// Holds the order number of the last unconfirmed attempt. It is empty before any attempt
        /// and after a confirmed payment.
        /// </summary>
        public string _orderflowNo = "";
       
        private FrmMask _frmMask;

        private IContainer components;
        private KeyBoard keyBoard1;
        private TextBox txtAmount;
        private Label label2;
        private TextBox txtScanCode;
        private Label label1;
        private ButtonEx btnQuery;
        private Label label3;
        private Label label4;
        private Panel panel1;
        private LabelTitle labelTitle1;

        public FrmPayWYF()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sheetAmt">单据金额</param>
        /// <param name="needPay">要支付的金额</param>
        public FrmPayWYF(decimal sheetAmt, decimal needPay, PosSaleWay posSaleWay)
        {
            InitializeComponent();
            _needPay = needPay;
            _totalAmt = sheetAmt;
            _posSaleWay = posSaleWay;
            // The amount box is filled from needPay and then locked, so the srcAmt that Pay sends
            // is needPay.ToString(), e.g. 12.50M becomes "12.50".
            txtAmount.Text = needPay.ToString();
            txtAmount.Enabled = false;
            txtScanCode.Focus();
        }

        private void FrmPayWYF_Load(object sender, EventArgs e)
        {
            txtScanCode.Focus();
        }

        private void FrmPayWYF_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so a scanner's trailing Enter reaches this handler even while the
            // scan box has focus.
            if (e.KeyCode == Keys.Enter)
            {
                ReturnMoney = _needPay;
                Pay();
            }
            if (e.KeyCode == Keys.Escape)
            {
                MessageBox.Show("沃银付款取消", RetailGlobal.AppTitle);
                DialogResult = DialogResult.Cancel;
            }
        }

        private void keyBoard1_Load(object sender, EventArgs e)
        {

        }

        private void Pay()
        {
            String orderFlowNo = "";
            try
            {
                
               
                // Pay reads index 0 as the signing key, 1 as encryptId, 2 as the merchant id and 3
                // as the API version.
                string[] key = new string[5] { RetailGlobal.Wykey, "YOUR_ENCRYPT_ID", RetailGlobal.Wymid, "1", ""};
                string config_wys_url = Gfunc.GetLocalSysParam("pos", "wy_url", "http://203.0.113.10:18006/transfer/gateway/qrapi.do", RetailGlobal.InitFile);


                string resultStr = "";
                // SortedDictionary orders keys with the default string comparer. Getparam
                // therefore emits fields in a fixed order, and the signature is computed over
                // exactly that text.
                SortedDictionary<string, string> dic = new SortedDictionary<string, string>();
                string Str = "";
                dic["encryptId"] = key[1];
                dic["apiVersion"] = key[3];
                // Unix time in seconds from GetTimeStamp.
                dic["txnDate"] = GetTimeStamp();
                dic["method"] = "createAndPay";
                dic["mid"] = key[2];
                dic["qrcode"] = txtScanCode.Text.Trim();
                dic["srcAmt"] = txtAmount.Text.Trim();
                dic["isAsynchronous"] = "0";
                string flowNo = Gfunc.GetFlowNo();
                // Order number is the flow number plus the local time, e.g. flow "A001" at
                // 14:03:09 gives "A001140309". It is kept for logging and for the F1 query.
                string bizOrderNumber = flowNo  + DateTime.Now.ToString("HHmmss");
                orderFlowNo = bizOrderNumber;
                _orderflowNo = bizOrderNumber;
                dic["bizOrderNumber"] = bizOrderNumber;
                dic["tid"] = RetailGlobal.PosId;
                Str = Getparam(dic);
                // The signed text is JSON whose content is the escaped field list in braces,
                // followed by the key. The MD5 digest is turned into uppercase hex, with
                // BitConverter's dashes removed.
                string sign = "{\"content\":\"{" + Str + "}\",\"key\":\"" + key[0] + "\"}";
                byte[] bs = Encoding.UTF8.GetBytes(sign);
                MD5 csp = new MD5CryptoServiceProvider();
                byte[] sourceByte = csp.ComputeHash(bs);
                string signstr = BitConverter.ToString(sourceByte).Replace("-", "").ToUpper();
                // The same envelope carries sign in place of key, so the key itself is not sent.
                // The trailing space is part of the Base64 payload.
                string lastStr = "{\"content\":\"{" + Str + "}\",\"sign\":\"" + signstr + "\"} ";
                string lastStrBase64 = Base64Encode(Encoding.UTF8, lastStr);
                


                string url = "method=createAndPay&data=" + lastStrBase64;
                string wyUrl = Gfunc.GetLocalSysParam("pos", "wy_url", "http://203.0.113.10:18006/transfer/gateway/qrapi.do", RetailGlobal.InitFile);
                HttpWebRequest lxRequest = WebRequest.Create(wyUrl) as HttpWebRequest;
                lxRequest.ContentType = "application/x-www-form-urlencoded";
                lxRequest.Method = "POST";
                // Twenty-second limit. A timeout raises an exception into the catch below, which
                // logs the order number so the cashier can check it with F1.
                lxRequest.Timeout = 20000;
                byte[] data = Encoding.UTF8.GetBytes(url);
                lxRequest.ContentLength = data.Length;
                lxRequest.GetRequestStream().Write(data, 0, data.Length);

                HttpWebResponse response = lxRequest.GetResponse() as HttpWebResponse;
                StreamReader sr = new StreamReader(response.GetResponseStream());
                string html = sr.ReadToEnd();
                response.Close();   // 释放连接：未关闭的应答占着连接，同一地址的后续请求等到超时
                // The reply arrives URL-encoded Base64 and is unwrapped in that order.
                html = HttpUtility.UrlDecode(html, Encoding.UTF8);
                resultStr = Base64Decode(Encoding.UTF8, html);

                // Strips backslashes and the quotes around nested objects so an embedded JSON
                // string becomes a real object, e.g. "result":"{\"code\":…}" becomes
                // "result":{"code":…}.
                string resultStr1 = resultStr.Replace("\\", "").Replace("\"{", "{").Replace("}\"", "}");
                PayWYF pp1 = JsonConvert.DeserializeObject<PayWYF>(resultStr1);
                if (pp1 != null && pp1.result != null)
                {
                    // Outcome is decided by the trimmed message text alone. Only this exact
                    // success text closes the form without the waiting dialog.
                    if (pp1.result.message.Trim() == "被扫成功")
                    {
                        DialogResult = DialogResult.OK;
                        ReturnMemo = bizOrderNumber;
                        // Cleared so a later F1 press does not query an order that is already
                        // settled.
                        _orderflowNo = "";
                    }
                    else if (pp1.result.message.Trim() == "交易处理中")
                    {
                        // Passes the merchant id and order number to the waiting dialog, and its
                        // OK is treated the same as immediate success.
                        FrmWYFWait fWYFWait = new FrmWYFWait(key[2], bizOrderNumber);
                        DialogResult dr = fWYFWait.ShowDialog();
                        if (dr == DialogResult.OK)
                        {
                            DialogResult = DialogResult.OK;
                            ReturnMemo = bizOrderNumber;
                            _orderflowNo = "";
                        }
                        else
                        {
                            txtScanCode.Text = "";
                            Gfunc.WriteErrorLog(resultStr1 + "    订单号:" + orderFlowNo);
                            
                        }
                    }
                    else
                    {
                        // Any other message also goes to the waiting dialog rather than failing at
                        // once.
                        FrmWYFWait fWYFWait = new FrmWYFWait(key[2], bizOrderNumber);
                        DialogResult dr = fWYFWait.ShowDialog();
                        if (dr == DialogResult.OK)
                        {
                            DialogResult = DialogResult.OK;
                            ReturnMemo = bizOrderNumber;
                            _orderflowNo = "";
                        }
                        else
                        {
                            txtScanCode.Text = "";
                            Gfunc.WriteErrorLog(resultStr1 + "    订单号:" + orderFlowNo);
                           
                        }
                    }
                }
                else
                {
                    // No parsable result: clear the scan box for a rescan and log the raw reply.
                    txtScanCode.Text = "";
                    MessageBox.Show("沃银付款失败", RetailGlobal.AppTitle);
                    Gfunc.WriteErrorLog(resultStr1 + "    订单号:" + orderFlowNo);
                }

                
            }
            catch (Exception ex)
            {
                // Network, decoding and parsing errors all end here; the scan box is cleared and
                // the order number logged.
                MessageBox.Show(ex.Message + "\r\n请联系代理商或沃银技术人员！", RetailGlobal.AppTitle);
                txtScanCode.Text = "";
                Gfunc.WriteErrorLog(ex.Message + "    订单号:" + orderFlowNo);
            }
        }
        public string GetTimeStamp()
        {
            
            // Seconds since 1970-01-01 UTC. Convert.ToInt64 rounds to the nearest integer, so 1.5
            // s becomes 2 and 2.5 s also becomes 2.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }
        /// <summary>
        /// Builds the field list with backslash-escaped quotes because it is placed inside a JSON
        /// string value. The four numeric keys are written unquoted, e.g. apiVersion "1" and mid
        /// "M1" give \"apiVersion\":1,\"mid\":\"M1\". Values are inserted as they are, the final
        /// comma is trimmed, and an empty dictionary yields "".
        /// </summary>
        public string Getparam(SortedDictionary<string, string> dic)
        {
            string str = "";
            foreach (KeyValuePair<string, string> kv in dic)
            {
                if (kv.Key == "apiVersion" || kv.Key == "txnDate" || kv.Key == "isAsynchronous" || kv.Key == "srcAmt")
                {
                    str += "\\\"" + kv.Key + "\\\":" + kv.Value + ",";
                }
                else
                {
                    str += "\\\"" + kv.Key + "\\\":\\\"" + kv.Value + "\\\","; 
                }
            }
            str = str.TrimEnd(',');
            return str;
        }

        public string Base64Encode(Encoding encodeType, string source)
        {
            string encode = string.Empty;
            byte[] bytes = encodeType.GetBytes(source);
            try
            {
                encode = Convert.ToBase64String(bytes);
            }
            catch
            {
                // If encoding throws, the plain source text is returned instead.
                encode = source;
            }
            return encode;
        }
        public static string Base64Decode(Encoding encodeType, string result)
        {
            string decode = string.Empty;
            // FromBase64String sits outside the try, so malformed input throws to the caller; in
            // Pay that lands in its catch.
            byte[] bytes = Convert.FromBase64String(result);
            try
            {
                decode = encodeType.GetString(bytes);
            }
            catch
            {
                decode = result;
            }
            return decode;
        }
        
        private void FrmPayWYF_Activated(object sender, EventArgs e)
        {
            txtScanCode.Focus();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Re-checks the last attempt using _mid and _orderflowNo; after a confirmed payment,
            // or before any attempt, the order number is empty.
            FrmWYFWait fWYFWait = new FrmWYFWait(_mid, _orderflowNo);
            DialogResult dr = fWYFWait.ShowDialog();
            if (dr == DialogResult.OK)
            {
                DialogResult = DialogResult.OK;
                // The order number is copied to ReturnMemo before it is cleared.
                ReturnMemo = _orderflowNo;
                _orderflowNo = "";
            }
            else
            {
                txtScanCode.Text = "";
                Gfunc.WriteErrorLog("订单号:" + _orderflowNo);
            }
        }

        private void FrmPayWYF_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the mask form together with this dialog when one is set.
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The form has no border and uses KeyPreview so that Enter and Escape reach
        /// FrmPayWYF_KeyDown; btnQuery and all labels sit inside panel1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.txtScanCode = new TextBox();
            this.label1 = new Label();
            this.txtAmount = new TextBox();
            this.label2 = new Label();
            this.btnQuery = new ButtonEx(this.components);
            this.keyBoard1 = new KeyBoard();
            this.label3 = new Label();
            this.label4 = new Label();
            this.panel1 = new Panel();
            this.labelTitle1 = new LabelTitle(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtScanCode
            // 
            this.txtScanCode.Location = new Point(147, 101);
            this.txtScanCode.Name = "txtScanCode";
            this.txtScanCode.Size = new Size(146, 21);
            this.txtScanCode.TabIndex = 30;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(81, 105);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 31;
            this.label1.Text = "扫描条码：";
            // 
            // txtAmount
            // 
            this.txtAmount.Location = new Point(147, 64);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new Size(146, 21);
            this.txtAmount.TabIndex = 28;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(81, 68);
            this.label2.Name = "label2";
            this.label2.Size = new Size(65, 12);
            this.label2.TabIndex = 29;
            this.label2.Text = "应付金额：";
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = Color.Transparent;
            this.btnQuery.Location = new Point(49, 325);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(117, 36);
            this.btnQuery.TabIndex = 32;
            this.btnQuery.Text = "查询付款结果(F1)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            // 
            // keyBoard1
            // 
            this.keyBoard1.BackColor = Color.FromArgb(238, 238, 238);
            this.keyBoard1.BackgroundImage = Resources.touch_pay_keynew;
            this.keyBoard1.BackgroundImageLayout = ImageLayout.Center;
            this.keyBoard1.Location = new Point(49, 146);
            this.keyBoard1.Name = "keyBoard1";
            this.keyBoard1.Size = new Size(305, 164);
            this.keyBoard1.TabIndex = 27;
            this.keyBoard1.Load += new EventHandler(this.keyBoard1_Load);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.Red;
            this.label3.Location = new Point(172, 327);
            this.label3.Name = "label3";
            this.label3.Size = new Size(185, 12);
            this.label3.TabIndex = 33;
            this.label3.Text = "如果付款发生异常，可点击该按钮";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = Color.Red;
            this.label4.Location = new Point(172, 344);
            this.label4.Name = "label4";
            this.label4.Size = new Size(101, 12);
            this.label4.TabIndex = 34;
            this.label4.Text = "主动查询付款结果";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.keyBoard1);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Controls.Add(this.txtAmount);
            this.panel1.Controls.Add(this.txtScanCode);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(396, 376);
            this.panel1.TabIndex = 35;
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = Color.FromArgb(153, 153, 153);
            this.labelTitle1.BorderStyle = BorderStyle.FixedSingle;
            this.labelTitle1.Dock = DockStyle.Top;
            this.labelTitle1.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = Color.White;
            this.labelTitle1.Location = new Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new Size(396, 50);
            this.labelTitle1.TabIndex = 35;
            this.labelTitle1.Text = "沃银付款";
            this.labelTitle1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FrmPayWYF
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(412, 392);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmPayWYF";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "沃银付款";
            this.Activated += new EventHandler(this.FrmPayWYF_Activated);
            this.FormClosing += new FormClosingEventHandler(this.FrmPayWYF_FormClosing);
            this.Load += new EventHandler(this.FrmPayWYF_Load);
            this.KeyDown += new KeyEventHandler(this.FrmPayWYF_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
       
    }
    #region  沃银支付服务器返回格式
    /// <summary>
    /// Shape of the parsed gateway reply; Pay reads only result.message.
    /// </summary>
    public class PayWYF
    {
        public Result result { get; set; }

        public class Result
        {
            public string code { get; set; }
            public Data data { get; set; }
            public string message { get; set; }
            public class Data
            {
                public string txnStatus { get; set; }
            }

        }

    }
    #endregion
}

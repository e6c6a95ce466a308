/*
 * Shows a borderless waiting dialog that polls a payment gateway for one order number and closes
 * with OK when the gateway reports success, or with Cancel when the user gives up or revokes the
 * order. On load a worker thread starts a 2-second System.Timers.Timer whose Elapsed handler calls
 * PayQuery, then spins watching _returnMess; when PayQuery records a failure there, the worker
 * stops the timer and asks whether to keep querying. PayQuery and PayCancel build the same request
 * (sorted parameters, MD5 sign, Base64, form POST) and reverse it on the reply before
 * deserializing into PayWYFQuery or PayWYFCancel. The worker, the timer callback and the UI thread
 * share _isStopThread, _returnMess and timer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web;
using System.Text;
using System.Net;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.IO;

namespace eShop5POS
{
    public class FrmWYFWait : FrmBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBox1;
        private ButtonEx btnESC;
        private System.Windows.Forms.Label lblLoading;
        /// <summary>
        /// A Windows Forms timer whose Tick also calls PayQuery; Load switches it off and the
        /// cancel paths keep it off, so polling runs through the System.Timers.Timer below.
        /// </summary>
        private System.Windows.Forms.Timer timpayZfb;

        private string _mid = "";
        private string _bizOrderNumber = "";
        /// <summary>
        /// work() keeps looping while this is true; the success branch of PayQuery is the one place
        /// that sets it false, and every failure branch sets it true again.
        /// </summary>
        private bool _isStopThread = true;

        private System.Threading.Thread workThread;

        /// <summary>
        /// Raises Elapsed on a thread-pool thread, so PayQuery runs off the UI thread and has to
        /// close the form through BeginInvoke.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer();

        /// <summary>
        /// Empty means no failure is pending; PayQuery writes a failure text here, and work() reads
        /// it, asks the user, and clears it to resume polling.
        /// </summary>
        private string _returnMess = "";

        /// <summary>
        /// The order number is sent in every query and cancel request; the merchant id that is
        /// actually sent comes from RetailGlobal.Wymid.
        /// </summary>
        public FrmWYFWait(string mid, string bizOrderNumber)
        {
            InitializeComponent();
            _mid = mid;
            _bizOrderNumber = bizOrderNumber;
        }

        //加载从零开始计时
        private void FrmWYFWait_Load(object sender, EventArgs e)
        {
            timpayZfb.Enabled = false;
            // Polling is set up on a separate thread so the dialog stays responsive while requests
            // wait up to 20 seconds.
            workThread = new System.Threading.Thread(work);
            workThread.Start();
        }

        private void work()
        {
            // The poll interval is 2000 ms; PayQuery disables the timer while its own request is
            // running, so calls do not overlap.
            timer.Interval = 2000;
            timer.Elapsed += timer_Elapsed;
            timer.Enabled = true;
            while (_isStopThread)
            {
                if (_isStopThread)
                {
                    if (_returnMess != "")
                    {
                        timer.Enabled = false;
                        // This prompt is shown from the worker thread with the timer stopped, so
                        // no query runs while the user decides.
                        DialogResult dr = MessageBox.Show("沃银付款结果查询失败,确定继续查询吗？取消则视为本次付款失败！", "提示", MessageBoxButtons.OKCancel);
                        if (dr == DialogResult.OK)
                        {
                            // Choosing OK clears the failure flag before restarting the timer;
                            // otherwise the loop would prompt again straight away.
                            _returnMess = "";
                            timer.Enabled = true;
                        }
                        else if(dr == DialogResult.Cancel)
                        {
                            // The close has to run on the UI thread, so it is queued with
                            // BeginInvoke; the worker then stops the timer and ends itself.
                            this.BeginInvoke((MethodInvoker)delegate
                            {
                                DialogResult = DialogResult.Cancel;
                                this.Close();
                            });
                            timer.Enabled = false;
                            System.Threading.Thread.CurrentThread.Abort();
                        }
                    }
                }
            }
        }

        #region 事件

        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            PayQuery();
        }


        private void timpayZfb_Tick(object sender, EventArgs e)
        {
            PayQuery();
        }

        /// <summary>
        /// After a Yes confirmation, asks the gateway to cancel the order and then closes the form,
        /// whatever the cancel reply was.
        /// </summary>
        private void btnESC_Click(object sender, EventArgs e)
        {
            DialogResult result1 = MessageBox.Show("是否撤销交易？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result1 == DialogResult.No)
                return;
            try
            {
                timpayZfb.Enabled = false;
                timpayZfb.Enabled = false;
                PayCancel();

                this.Close();
                this.Close();
            }
            catch (Exception)
            {
                DialogResult result = MessageBox.Show("交易撤销失败，是否退出交易？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    timpayZfb.Enabled = false;
                    this.Close();
                }
            }
        }

        private void FrmWYFWait_KeyDown(object sender, KeyEventArgs e)
        {
            // Esc goes through the same confirmation; null is passed because the click handler
            // ignores its arguments.
            if (e.KeyCode == Keys.Escape) btnESC_Click(null, null);
        }
        #endregion


        /// <summary>
        /// Runs on the UI thread and sends method=cancel for _bizOrderNumber; it catches its own
        /// exceptions and reports failures by message box and error log.
        /// </summary>
        private void PayCancel()
        {
            try
            {
                string key = RetailGlobal.Wykey;
                string encryptId = "YOUR_WY_ENCRYPT_ID";//加密编号
                string mid = RetailGlobal.Wymid;
                string apiVersion = "1";//定值
                string url = Gfunc.GetLocalSysParam("pos", "wy_url", "http://203.0.113.10:18006/transfer/gateway/qrapi.do", RetailGlobal.InitFile);//定值


                string result = "";
                // A SortedDictionary makes Getparam emit keys in sorted order: apiVersion,
                // bizOrderNumber, encryptId, method, mid, tid, txnDate.
                SortedDictionary<string, string> keyValuePair = new SortedDictionary<string, string>();
                string param = "";
                keyValuePair["encryptId"] = encryptId;//加密编号
                keyValuePair["apiVersion"] = apiVersion;//版本
                keyValuePair["txnDate"] = GetTimeStamp();//时间戳    1573458594
                keyValuePair["method"] = "cancel";//
                keyValuePair["mid"] = mid;
                keyValuePair["bizOrderNumber"] = _bizOrderNumber;
                // The cancel request includes the terminal id, which the query request leaves out.
                keyValuePair["tid"] = RetailGlobal.PosId;
                param = Getparam(keyValuePair);
                // The sign is computed over the escaped parameter block wrapped with the key; the
                // key itself is never sent.
                string content = "{\"content\":\"{" + param + "}\",\"key\":\"" + key + "\"}";//sign来自content和密钥 

                byte[] Bt = Encoding.UTF8.GetBytes(content);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] bytes = md5.ComputeHash(Bt);
                // The 16 MD5 bytes come out as "A1-B2-…"; removing the dashes leaves 32 uppercase
                // hex characters.
                string sign = BitConverter.ToString(bytes).Replace("-", "").ToUpper();

                // The sent body swaps the key for the sign, and its trailing space is
                // Base64-encoded along with the rest.
                string data = "{\"content\":\"{" + param + "}\",\"sign\":\"" + sign + "\"} ";

                string pal = Base64Encode(Encoding.UTF8, data);

                // The Base64 text is appended to the form body as it is.
                var content1 = "method=cancel&data=" + pal;

                string url1 = Gfunc.GetLocalSysParam("pos", "wy_url", "http://203.0.113.10:18006/transfer/gateway/qrapi.do", RetailGlobal.InitFile);
                //1.创建Http
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url1);
                // 填充方式
                request.ContentType = "application/x-www-form-urlencoded";
                request.Method = "POST";
                request.Timeout = 20000;

                //POST的数据格式为utf-8
                byte[] data2 = System.Text.Encoding.UTF8.GetBytes(content1);
                //设置request.ContentLength
                request.ContentLength = data2.Length;
                // 获得请求
                request.GetRequestStream().Write(data2, 0, data2.Length);
                //2. 接收响应的数据
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                //3. 读取数据
                StreamReader sr = new StreamReader(response.GetResponseStream());
                string str = sr.ReadToEnd();
                response.Close();   // 释放连接：未关闭的应答占着连接，同一地址的后续请求等到超时
                // The reply is URL-decoded first and then Base64-decoded, which reverses the order
                // in which the request was encoded.
                str = HttpUtility.UrlDecode(str, Encoding.UTF8);
                result = Base64Decode(Encoding.UTF8, str);//base64解密后的返回结果

                // Stripping every backslash and the quotes around embedded objects turns
                // {"result":"{\"code\":…}"} into {"result":{"code":…}}, so nested data
                // deserializes as objects.
                string reSul = result.Replace("\\", "").Replace("\"{", "{").Replace("}\"", "}");
                PayWYFCancel cancelEntity = JsonConvert.DeserializeObject<PayWYFCancel>(reSul);
                if (cancelEntity != null && cancelEntity.result != null)
                {
                    if (cancelEntity.result.data == null)
                    {
                        Gfunc.WriteErrorLog(cancelEntity.result.message);
                        timpayZfb.Enabled = false;
                        // On a form shown with ShowDialog, setting DialogResult closes it once
                        // this handler returns.
                        DialogResult = DialogResult.Cancel;
                        Gfunc.WriteErrorLog(reSul);
                    }
                    else if (cancelEntity.result.message.Trim() == "撤销订单成功")
                    {
                        timpayZfb.Enabled = false;
                       
                        MessageBox.Show("撤销订单成功", RetailGlobal.AppTitle);
                        DialogResult = DialogResult.Cancel;
                       
                    }
                }
                else
                {
                    MessageBox.Show("沃银付款失败", RetailGlobal.AppTitle);
                    Gfunc.WriteErrorLog(reSul);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("沃银付款失败异常", RetailGlobal.AppTitle);
                Gfunc.WriteErrorLog(ex.Message);
            }
        }
        /// <summary>
        /// Called from the timer thread. It leaves the outcome in _isStopThread and _returnMess, or
        /// closes the form itself on success.
        /// </summary>
        private void PayQuery()
        {
            try
            {
                // Turned off so that no second Elapsed starts while this request is running.
                timer.Enabled = false;
                string key = RetailGlobal.Wykey;
                string encryptId = "YOUR_WY_ENCRYPT_ID";//加密编号
                string mid = RetailGlobal.Wymid;
                string apiVersion = "1";//定值
                string url = Gfunc.GetLocalSysParam("pos", "wy_url", "http://203.0.113.10:18006/transfer/gateway/qrapi.do", RetailGlobal.InitFile);//定值


                string result = "";
                SortedDictionary<string, string> keyValuePair = new SortedDictionary<string, string>();
                string param = "";
                keyValuePair["encryptId"] = encryptId;
                keyValuePair["apiVersion"] = apiVersion;
                keyValuePair["txnDate"] = GetTimeStamp();//时间戳    1573458594
                keyValuePair["method"] = "query";//定值
                keyValuePair["mid"] = mid;
                keyValuePair["bizOrderNumber"] = _bizOrderNumber;
                param = Getparam(keyValuePair);
                string content = "{\"content\":\"{" + param + "}\",\"key\":\"" + key + "\"}";//sign来自content和密钥 

                byte[] Bt = Encoding.UTF8.GetBytes(content);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] bytes = md5.ComputeHash(Bt);
                string sign = BitConverter.ToString(bytes).Replace("-", "").ToUpper();

                string data = "{\"content\":\"{" + param + "}\",\"sign\":\"" + sign + "\"} ";

                string pal = Base64Encode(Encoding.UTF8, data);

                string content1 = "method=query&data=" + pal;

                url = Gfunc.GetLocalSysParam("pos", "wy_url", "http://203.0.113.10:18006/transfer/gateway/qrapi.do", RetailGlobal.InitFile);
                //1.创建Http
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // 填充方式
                request.ContentType = "application/x-www-form-urlencoded";
                request.Method = "POST";
                request.Timeout = 20000;

                //POST的数据格式为utf-8
                byte[] data2 = System.Text.Encoding.UTF8.GetBytes(content1);
                //设置request.ContentLength
                request.ContentLength = data2.Length;
                // 获得请求
                request.GetRequestStream().Write(data2, 0, data2.Length);
                //2. 接收响应的数据
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                //3. 读取数据
                StreamReader sr = new StreamReader(response.GetResponseStream());
                string str = sr.ReadToEnd();
                response.Close();   // 释放连接：未关闭的应答占着连接，同一地址的后续请求等到超时
                str = HttpUtility.UrlDecode(str, Encoding.UTF8);
                result = Base64Decode(Encoding.UTF8, str);//base64解密后的返回结果

                string reSul = result.Replace("\\", "").Replace("\"{", "{").Replace("}\"", "}");


                // Re-enabled before parsing, so a still-pending status leads to another query 2 s
                // later; if an exception happens before this point, the timer stays off until the
                // user chooses to continue.
                timer.Enabled = true;
                PayWYFQuery queryEntity = JsonConvert.DeserializeObject<PayWYFQuery>(reSul);
                // A status other than "s" or "c" changes nothing, and the order is simply queried
                // again on the next tick.
                if (queryEntity != null && queryEntity.result != null)
                {
                    if (queryEntity.result.data == null)
                    {
                        Gfunc.WriteErrorLog(queryEntity.result.message);
                        Gfunc.WriteErrorLog(reSul+ "移动订单号：" + _bizOrderNumber);
                        _returnMess = "沃银付款失败";
                        _isStopThread = true;
                    }
                    else if (queryEntity.result.data.txnStatus.ToLower() == "s")//成功
                    {
                        _isStopThread = false;
                        timer.Enabled = false;
                        // BeginInvoke is needed because this runs on a thread-pool thread, not the
                        // UI thread.
                        this.BeginInvoke((MethodInvoker)delegate
                        {
                            DialogResult = DialogResult.OK;
                            this.Close();
                        });
                    }
                    else if (queryEntity.result.data.txnStatus.ToLower() == "c")//取消
                    {
                        Gfunc.WriteErrorLog(reSul + "移动订单号：" + _bizOrderNumber);
                        _returnMess = "沃银付款失败,请重新发起订单";
                        timpayZfb.Enabled = false;
                        _isStopThread = true;
                    }
                }
                else
                {
                    _isStopThread = true;
                    _returnMess = "沃银付款失败";                    
                    Gfunc.WriteErrorLog(reSul + "移动订单号：" + _bizOrderNumber);
                }
            }
            catch (Exception ex)
            {
                // This catches network errors, invalid Base64 from Base64Decode and JSON errors;
                // all of them become a failure for work() to prompt on.
                _isStopThread = true;
                _returnMess = "沃银付款失败," + ex.Message;
                Gfunc.WriteErrorLog(ex.Message + "移动订单号：" + _bizOrderNumber);
            }
        }

        /// <summary>
        /// Returns whole seconds since 1970-01-01 UTC; Convert.ToInt64 rounds, so 1573458594.6
        /// becomes "1573458595".
        /// </summary>
        public string GetTimeStamp()
        {
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);

            string timeStamp = Convert.ToInt64((DateTime.UtcNow - startTime).TotalSeconds).ToString();

            return timeStamp;
        }
        /// <summary>
        /// Builds the inner JSON members with backslash-escaped quotes, in the dictionary's sorted
        /// key order, for embedding inside the outer content string.
        /// </summary>
        public string Getparam(SortedDictionary<string, string> dic)//取当前null参数以及排列
        {
            string str = "";
            //排序
            foreach (KeyValuePair<string, string> kv in dic)
            {
                // These keys are written unquoted as numbers: apiVersion "1" gives
                // \"apiVersion\":1, while method "query" gives \"method\":\"query\".
                if (kv.Key == "apiVersion" || kv.Key == "txnDate" || kv.Key == "isAsynchronous" || kv.Key == "srcAmt")
                {
                    str += "\\\"" + kv.Key + "\\\"" + ":" + kv.Value + ",";
                }
                else
                {
                    str += "\\\"" + kv.Key + "\\\"" + ":" + "\\\"" + kv.Value + "\\\"" + ",";
                }
            }

            // Removes the trailing comma; an empty dictionary returns "".
            str = str.TrimEnd(',');
            return str;
        }

        /// <summary>
        /// Encodes the text with the given encoding and Base64; if that conversion throws, the
        /// input is returned unchanged.
        /// </summary>
        public string Base64Encode(Encoding encodeType, string source)//base64编码
        {
            string encode = string.Empty;
            byte[] bytes = encodeType.GetBytes(source);

            try
            {
                encode = Convert.ToBase64String(bytes);
            }

            catch

            {

                encode = source;

            }

            return encode;

        }
        /// <summary>
        /// FromBase64String is outside the try, so an invalid reply throws to the caller; only
        /// decoding the bytes to text falls back to the raw input.
        /// </summary>
        public static string Base64Decode(Encoding encodeType, string result)
        {
            string decode = string.Empty;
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

        /// <summary>
        /// Ends the worker loop and disposes the timer so that no further Elapsed events call
        /// PayQuery after the dialog is gone.
        /// </summary>
        private void FrmWYFWait_FormClosed(object sender, FormClosedEventArgs e)
        {
            workThread.Abort();
            timer.Enabled = false;
            timer.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnESC = new ButtonEx(this.components);
            this.lblLoading = new System.Windows.Forms.Label();
            this.timpayZfb = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = eShop5POS.Properties.Resources.picLoading_Image;
            this.pictureBox1.Location = new System.Drawing.Point(12, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(39, 35);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // btnESC
            // 
            this.btnESC.BackColor = System.Drawing.SystemColors.Control;
            this.btnESC.ForeColor = System.Drawing.Color.Transparent;
            this.btnESC.Location = new System.Drawing.Point(171, 54);
            this.btnESC.Name = "btnESC";
            this.btnESC.Size = new System.Drawing.Size(89, 22);
            this.btnESC.TabIndex = 15;
            this.btnESC.TabStop = false;
            this.btnESC.Text = "撤销交易(Esc)";
            this.btnESC.UseVisualStyleBackColor = false;
            this.btnESC.Click += new System.EventHandler(this.btnESC_Click);
            // 
            // lblLoading
            // 
            this.lblLoading.AutoSize = true;
            this.lblLoading.ForeColor = System.Drawing.Color.White;
            this.lblLoading.Location = new System.Drawing.Point(57, 28);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(191, 12);
            this.lblLoading.TabIndex = 16;
            this.lblLoading.Text = "交易正在等待确认付款，请稍等...";
            // 
            // timpayZfb
            // 
            this.timpayZfb.Interval = 1000;
            this.timpayZfb.Tick += new System.EventHandler(this.timpayZfb_Tick);
            // 
            // FrmWYFWait
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.ClientSize = new System.Drawing.Size(266, 80);
            this.Controls.Add(this.lblLoading);
            this.Controls.Add(this.btnESC);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmWYFWait";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmWYFWait_FormClosed);
            this.Load += new System.EventHandler(this.FrmWYFWait_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmWYFWait_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
    /// <summary>
    /// The shape of the query reply after unescaping; a null data counts as a failure, and
    /// txnStatus is compared case-insensitively with "s" and "c".
    /// </summary>
    public class PayWYFQuery
    {
        public Result result { get; set; }
        public class Result
        {
            public string code { get; set; }
            public Data data { get; set; }
            /// <summary>
            /// 交易成功
            /// </summary>
            public string message { get; set; }

            public class Data
            {
                /// <summary>
                /// s
                /// </summary>
                public string txnStatus { get; set; }
                /// <summary>
                /// 00
                /// </summary>
                public string walletType { get; set; }
            }
        }
    }

    /// <summary>
    /// The shape of the cancel reply; a null data is logged as a failure, otherwise message is
    /// compared with the success text.
    /// </summary>
    public class PayWYFCancel
    {
        public Result result { get; set; }
        public class Result
        {
            public string code { get; set; }
            public Data data { get; set; }
            /// <summary>
            /// 撤销订单成功
            /// </summary>
            public string message { get; set; }

            public class Data
            {
                /// <summary>
                /// 1573459514161
                /// </summary>
                public string bizOrderNumber { get; set; }
                /// <summary>
                /// 00
                /// </summary>
                public string walletType { get; set; }
            }
        }
    }
}

/*
 * Looks up a member by mobile number on a remote HTTP data service and shows the first matching
 * record in a grid of labels. A query first calls GetToken, which sends a GET request for an
 * access token. btnQuery_Click then builds a signed JSON body, POSTs it with that token in the
 * query string, and deserializes the reply into VipQuery. Both requests use a base URL read from
 * local settings, with a built-in default. GetTimeStamp and SHA1 produce the signature. F1, Esc
 * and F2 reach the key handler because KeyPreview is turned on in InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Newtonsoft.Json;
using System.Net;

using EVMETOR.MODEL;


namespace eShop5POS
{
    public class FrmGaltevoVipQuery : FrmBase
    {
        /// <summary>
        /// Container that the ButtonEx and LabelTitle controls are registered with, so Dispose
        /// releases them together.
        /// </summary>
        private IContainer components;
        private TextBox tBxVipNo;
        private ButtonEx btnQuery;
        private Label label2;
        private Panel panel1;
        private Label label7;
        private Label label4;
        private Label label3;
        private Label label13;
        private ButtonEx btnCancel;
        /// <summary>
        /// The lb01 to lb15 labels hold values from the returned record; the label-numbered
        /// controls are fixed captions beside them.
        /// </summary>
        private Label lb01;
        private Label lb03;
        private Label lb02;
        private Label lb06;
        private Label label14;
        private Label lb15;
        private Label label20;
        private Label lb09;
        private Label label11;
        private Label lb10;
        private Label label16;
        private Label lb05;
        private Label label8;
        private Label lb04;
        private Label label5;
        private Label lb07;
        private Label label26;
        private Label lb08;
        private Label label28;
        private Label lb14;
        private Label label22;
        private Label lb13;
        private Label label24;
        private Label lb12;
        private Label label18;
        private Label lb11;
        private Label label15;
        private Panel panel2;
        private LabelTitle labelTitle1;

        public FrmGaltevoVipQuery()
        {
            InitializeComponent();
        }

        private void FrmGaltevoVipQuery_Load(object sender, EventArgs e)
        {
        }

        private void FrmGaltevoVipQuery_Activated(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Calls the click handlers with null arguments, which they never read.
        /// </summary>
        private void FrmGaltevoVipQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                this.btnQuery_Click(null, null);
                return;
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.btnCancel_Click(null, null);
                return;
            }
            if (e.KeyCode == Keys.F2)
            {
                this.tBxVipNo.Focus();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {

            try
            {
            // A WebException from GetToken is caught by the handler below; other exceptions, such
            // as JSON parse errors, are not.
            string access_tokens = GetToken();
            if (access_tokens == "" || access_tokens == null)
            {
                MessageBox.Show("获取access_tokens失败！", RetailGlobal.AppTitle);
                return;
            }

            // The signature is the uppercase hex SHA1 of the timestamp followed by the fixed key
            // literal, for example "1700000000" plus the key, hashed to 40 hex characters.
            string timestamp = GetTimeStamp();
            string text1 = timestamp + "YOUR_SIGN_KEY";
            text1 = SHA1(text1, Encoding.UTF8);

            SortedDictionary<string, string> parameter = new SortedDictionary<string, string>();

            string mob = tBxVipNo.Text.Trim();    
            // JsonConvert.ToString wraps the mobile number in quotes and escapes it, so quotes or
            // backslashes typed by the user cannot break the JSON; an empty box sends "".
            string postData = "{\"timestamp\":\"" + timestamp + "\",\"params\":{\"p_mobile\":" + JsonConvert.ToString(mob) + "},\"sign\":\"" + text1 + "\"}";

            // The token travels in the query string, while the signature travels in the body.
            string url = Gfunc.GetLocalSysParam("pos", "galtevo_datahub_url", "http://203.0.113.10:8080", RetailGlobal.InitFile) + "/datahub/cmd/9001?appid=YOUR_APP_ID&ACCESS_TOKEN=" + access_tokens;
            
            HttpWebRequest http2 = (HttpWebRequest)WebRequest.Create(url);
            
            http2.ContentType = "text/html;charset=UTF-8";
            http2.Method = "POST";
            // Timeout is 20000 ms, which is 20 seconds, and covers GetRequestStream and
            // GetResponse.
            http2.Timeout = 20000;

            byte[] btBodys= Encoding.UTF8.GetBytes(postData);
            // The length is the UTF-8 byte count, which differs from postData.Length when the text
            // has multi-byte characters.
            http2.ContentLength = btBodys.Length;
            using (Stream reqStream = http2.GetRequestStream())
            {
                reqStream.Write(btBodys, 0, btBodys.Length);
            }

            string Result;
            // GetResponse throws a WebException on a non-success HTTP status, so that path ends in
            // the catch below.
            using (HttpWebResponse response = (HttpWebResponse)http2.GetResponse())
            using (StreamReader sr = new StreamReader(response.GetResponseStream()))
            {
                Result = sr.ReadToEnd();
            }

            VipQuery data = JsonConvert.DeserializeObject<VipQuery>(Result);
            // Only the first record is shown; a null reply, a null list or an empty list clears
            // every label and shows the not-found message.
            if (data != null && data.data != null && data.data.Count > 0)
            {
                this.lb01.Text = data.data[0].CMCUSTID;
                this.lb02.Text = data.data[0].CDMTYPE;
                this.lb03.Text = data.data[0].CTNAME;
                // Any status other than "Y", including null, shows the second text.
                this.lb04.Text = data.data[0].CDMSTATUS=="Y" ? "正常" : "注销";
                this.lb05.Text = data.data[0].CMNAME;
                // Any sex code other than "M", including null, falls to the second text.
                this.lb06.Text = data.data[0].CMSEX == "M" ? "男" : "女";
                this.lb07.Text = data.data[0].CDMMINDATE;
                this.lb08.Text = data.data[0].CDMMAXDATE;
                // ID type codes "1" to "5" map to named types; any other value, including null,
                // shows the fallback text.
                this.lb09.Text = (data.data[0].CMIDTYPE == "1")?"身份证":(data.data[0].CMIDTYPE == "2")?"护照" : (data.data[0].CMIDTYPE == "3")?"身驾驶证" : (data.data[0].CMIDTYPE == "4") ? "警官证" :(data.data[0].CMIDTYPE == "5") ? "军官证" :  "其他" ;
                this.lb10.Text = data.data[0].CMIDNO;
                this.lb11.Text = data.data[0].CMBIRTHDAY;
                this.lb12.Text = data.data[0].CMMOBILE1;
                this.lb13.Text = data.data[0].CMLXTYPE3;
                this.lb14.Text = data.data[0].CMADDR;
                this.lb15.Text = data.data[0].CMTOTJF;
            }
            else
            {
                this.lb01.Text = "";
                this.lb02.Text = "";
                this.lb03.Text = "";
                this.lb04.Text = "";
                this.lb05.Text = "";
                this.lb06.Text = "";
                this.lb07.Text = "";
                this.lb08.Text = "";
                this.lb09.Text = "";
                this.lb10.Text = "";
                this.lb11.Text = "";
                this.lb12.Text = "";
                this.lb13.Text = "";
                this.lb14.Text = "";
                this.lb15.Text = "";
                MessageBox.Show("未找到会员信息！", RetailGlobal.AppTitle);
            }
            }
            catch (WebException ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }

        }
        
        /// <summary>
        /// 方法名称:此方法用于进行SHA1加密
        /// 参数1:字符串
        /// 参数2:编码方式
        /// </summary>
        /// <param name="content"></param>
        /// <param name="encode"></param>
        /// <returns></returns>
        public string SHA1(string content, System.Text.Encoding encode)
        {
            // BitConverter.ToString gives uppercase pairs joined by dashes, for example bytes
            // 0xAB,0x0C become "AB-0C" and then "AB0C"; a 20-byte SHA1 hash always yields 40
            // characters.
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
                // Rewrapping as a plain Exception drops the original exception type.
                throw new Exception("SHA1加密出错：" + ex.Message);
            }
        }
        
        /// <summary>
        /// 获取timestamp
        /// </summary>
        /// <returns></returns>
        public string GetTimeStamp()
        {
            // Gives whole seconds since the Unix epoch in UTC; Convert.ToInt64 rounds to the
            // nearest value instead of truncating, so 1.6 seconds becomes 2.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }
        
        /// <summary>
        /// 获取Token
        /// </summary>
        /// <returns></returns>
        public string GetToken()
        {
            // Returns "" when the reply has no access_token, which the caller checks for; a failed
            // request throws a WebException to the caller instead.
            string url = Gfunc.GetLocalSysParam("pos", "galtevo_datahub_url", "http://203.0.113.10:8080", RetailGlobal.InitFile) + "/datahub/access_token?appid=YOUR_APP_ID&secret=YOUR_APP_SECRET";
            HttpWebRequest http = (HttpWebRequest)WebRequest.Create(url);
            http.Method = "GET";
            http.ContentType = "text/html;charset=UTF-8";
            
            HttpWebResponse response = (HttpWebResponse)http.GetResponse();
            Stream stream = response.GetResponseStream();
            StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
            var Result = sr.ReadToEnd();
            TokenData data = JsonConvert.DeserializeObject<TokenData>(Result);
            // The reader and stream are closed only when reading and deserializing succeed,
            // because there is no using or finally block.
            sr.Close();
            stream.Close();
            if (data != null && data.access_token != null)
            {
                return data.access_token;
            }
            return "";
        }

        /// <summary>
        /// Joins entries in sorted key order as key=value pairs separated by "&amp;", for example
        /// {b:2, a:1} gives "&amp;a=1&amp;b=2", then "a=1&amp;b=2" once the leading "&amp;" is
        /// trimmed. An empty dictionary returns "". Values are not URL-encoded.
        /// </summary>
        private static string CreatePostParam(SortedDictionary<string, string> dicParam)
        {
            StringBuilder buffer = new StringBuilder();
            foreach (KeyValuePair<string, string> temp in dicParam)
            {
                buffer.Append(string.Format("&{0}={1}", temp.Key, temp.Value));
            }
            string reqParam = buffer.ToString().Trim();
            if (!string.IsNullOrEmpty(reqParam))
            {
                if (reqParam.IndexOf("&") == 0)
                {
                    reqParam = reqParam.TrimStart(new char[] { '&' });
                }
            }
            return reqParam;
        }


        /// <summary>
        /// Disposes the designer container only on an explicit dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. panel2 holds the title, the input row and panel1, where the captions
        /// and value labels sit. Setting CancelButton to btnCancel also binds Esc to it, and
        /// KeyPreview sends keys to the form's KeyDown handler before they reach the focused
        /// control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmGaltevoVipQuery));
            this.tBxVipNo = new TextBox();
            this.btnQuery = new ButtonEx(this.components);
            this.label2 = new Label();
            this.panel1 = new Panel();
            this.lb07 = new Label();
            this.label26 = new Label();
            this.lb08 = new Label();
            this.label28 = new Label();
            this.lb14 = new Label();
            this.label22 = new Label();
            this.lb13 = new Label();
            this.label24 = new Label();
            this.lb12 = new Label();
            this.label18 = new Label();
            this.lb11 = new Label();
            this.label15 = new Label();
            this.lb15 = new Label();
            this.label20 = new Label();
            this.lb09 = new Label();
            this.label11 = new Label();
            this.lb10 = new Label();
            this.label16 = new Label();
            this.lb05 = new Label();
            this.label8 = new Label();
            this.lb04 = new Label();
            this.label5 = new Label();
            this.lb03 = new Label();
            this.lb02 = new Label();
            this.lb06 = new Label();
            this.lb01 = new Label();
            this.label13 = new Label();
            this.label7 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.btnCancel = new ButtonEx(this.components);
            this.label14 = new Label();
            this.panel2 = new Panel();
            this.labelTitle1 = new LabelTitle(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            base.SuspendLayout();
            this.tBxVipNo.Location = new Point(13, 77);
            this.tBxVipNo.Name = "tBxVipNo";
            this.tBxVipNo.Size = new Size(351, 21);
            this.tBxVipNo.TabIndex = 1;
            this.btnQuery.ForeColor = Color.Transparent;
            this.btnQuery.Location = new Point(370, 77);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(72, 23);
            this.btnQuery.TabIndex = 2;
            this.btnQuery.Text = "确定(F1)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            this.label2.BackColor = Color.White;
            this.label2.BorderStyle = BorderStyle.FixedSingle;
            this.label2.Font = new Font("宋体", 10f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.label2.ForeColor = Color.Blue;
            this.label2.Location = new Point(-2, 371);
            this.label2.Name = "label2";
            this.label2.Size = new Size(438, 1);
            this.label2.TabIndex = 6;
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            this.panel1.BackColor = Color.White;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lb07);
            this.panel1.Controls.Add(this.label26);
            this.panel1.Controls.Add(this.lb08);
            this.panel1.Controls.Add(this.label28);
            this.panel1.Controls.Add(this.lb14);
            this.panel1.Controls.Add(this.label22);
            this.panel1.Controls.Add(this.lb13);
            this.panel1.Controls.Add(this.label24);
            this.panel1.Controls.Add(this.lb12);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.lb11);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.lb15);
            this.panel1.Controls.Add(this.label20);
            this.panel1.Controls.Add(this.lb09);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.lb10);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.lb05);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.lb04);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.lb03);
            this.panel1.Controls.Add(this.lb02);
            this.panel1.Controls.Add(this.lb06);
            this.panel1.Controls.Add(this.lb01);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new Point(13, 106);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(495, 252);
            this.panel1.TabIndex = 7;
            this.lb07.AutoSize = true;
            this.lb07.Location = new Point(112, 95);
            this.lb07.Name = "lb07";
            this.lb07.Size = new Size(0, 12);
            this.lb07.TabIndex = 10;
            this.label26.AutoSize = true;
            this.label26.Location = new Point(40, 95);
            this.label26.Name = "label26";
            this.label26.Size = new Size(65, 12);
            this.label26.TabIndex = 54;
            this.label26.Text = "开始日期：";
            this.lb08.AutoSize = true;
            this.lb08.Location = new Point(343, 95);
            this.lb08.Name = "lb08";
            this.lb08.Size = new Size(0, 12);
            this.lb08.TabIndex = 11;
            this.label28.AutoSize = true;
            this.label28.Location = new Point(271, 95);
            this.label28.Name = "label28";
            this.label28.Size = new Size(65, 12);
            this.label28.TabIndex = 52;
            this.label28.Text = "结束日期：";
            this.label28.TextAlign = ContentAlignment.TopRight;
            this.lb14.AutoSize = true;
            this.lb14.Location = new Point(343, 185);
            this.lb14.Name = "lb14";
            this.lb14.Size = new Size(0, 12);
            this.lb14.TabIndex = 17;
            this.label22.AutoSize = true;
            this.label22.Location = new Point(295, 185);
            this.label22.Name = "label22";
            this.label22.Size = new Size(41, 12);
            this.label22.TabIndex = 50;
            this.label22.Text = "地址：";
            this.lb13.AutoSize = true;
            this.lb13.Location = new Point(112, 185);
            this.lb13.Name = "lb13";
            this.lb13.Size = new Size(0, 12);
            this.lb13.TabIndex = 16;
            this.label24.AutoSize = true;
            this.label24.Location = new Point(64, 185);
            this.label24.Name = "label24";
            this.label24.Size = new Size(41, 12);
            this.label24.TabIndex = 48;
            this.label24.Text = "邮箱：";
            this.lb12.AutoSize = true;
            this.lb12.Location = new Point(343, 155);
            this.lb12.Name = "lb12";
            this.lb12.Size = new Size(0, 12);
            this.lb12.TabIndex = 15;
            this.label18.AutoSize = true;
            this.label18.Location = new Point(271, 155);
            this.label18.Name = "label18";
            this.label18.Size = new Size(65, 12);
            this.label18.TabIndex = 46;
            this.label18.Text = "手机号码：";
            this.lb11.AutoSize = true;
            this.lb11.Location = new Point(112, 155);
            this.lb11.Name = "lb11";
            this.lb11.Size = new Size(0, 12);
            this.lb11.TabIndex = 14;
            this.label15.AutoSize = true;
            this.label15.Location = new Point(64, 155);
            this.label15.Name = "label15";
            this.label15.Size = new Size(41, 12);
            this.label15.TabIndex = 44;
            this.label15.Text = "生日：";
            this.lb15.AutoSize = true;
            this.lb15.ForeColor = Color.Blue;
            this.lb15.Location = new Point(112, 215);
            this.lb15.Name = "lb15";
            this.lb15.Size = new Size(0, 12);
            this.lb15.TabIndex = 18;
            this.label20.AutoSize = true;
            this.label20.ForeColor = Color.Blue;
            this.label20.Location = new Point(40, 215);
            this.label20.Name = "label20";
            this.label20.Size = new Size(65, 12);
            this.label20.TabIndex = 42;
            this.label20.Text = "当期积分：";
            this.lb09.AutoSize = true;
            this.lb09.Location = new Point(112, 125);
            this.lb09.Name = "lb09";
            this.lb09.Size = new Size(0, 12);
            this.lb09.TabIndex = 12;
            this.label11.AutoSize = true;
            this.label11.Location = new Point(40, 125);
            this.label11.Name = "label11";
            this.label11.Size = new Size(65, 12);
            this.label11.TabIndex = 40;
            this.label11.Text = "证件类型：";
            this.lb10.AutoSize = true;
            this.lb10.Location = new Point(343, 125);
            this.lb10.Name = "lb10";
            this.lb10.Size = new Size(0, 12);
            this.lb10.TabIndex = 13;
            this.label16.AutoSize = true;
            this.label16.Location = new Point(283, 125);
            this.label16.Name = "label16";
            this.label16.Size = new Size(53, 12);
            this.label16.TabIndex = 38;
            this.label16.Text = "证件号：";
            this.label16.TextAlign = ContentAlignment.TopRight;
            this.lb05.AutoSize = true;
            this.lb05.Location = new Point(112, 65);
            this.lb05.Name = "lb05";
            this.lb05.Size = new Size(0, 12);
            this.lb05.TabIndex = 8;
            this.label8.AutoSize = true;
            this.label8.Location = new Point(40, 65);
            this.label8.Name = "label8";
            this.label8.Size = new Size(65, 12);
            this.label8.TabIndex = 36;
            this.label8.Text = "会员名称：";
            this.lb04.AutoSize = true;
            this.lb04.Location = new Point(343, 35);
            this.lb04.Name = "lb04";
            this.lb04.Size = new Size(0, 12);
            this.lb04.TabIndex = 7;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(295, 35);
            this.label5.Name = "label5";
            this.label5.Size = new Size(41, 12);
            this.label5.TabIndex = 34;
            this.label5.Text = "状态：";
            this.lb03.AutoSize = true;
            this.lb03.Location = new Point(112, 35);
            this.lb03.Name = "lb03";
            this.lb03.Size = new Size(0, 12);
            this.lb03.TabIndex = 6;
            this.lb02.AutoSize = true;
            this.lb02.Location = new Point(343, 5);
            this.lb02.Name = "lb02";
            this.lb02.Size = new Size(0, 12);
            this.lb02.TabIndex = 5;
            this.lb06.AutoSize = true;
            this.lb06.Location = new Point(343, 65);
            this.lb06.Name = "lb06";
            this.lb06.Size = new Size(0, 12);
            this.lb06.TabIndex = 9;
            this.lb01.AutoSize = true;
            this.lb01.Location = new Point(112, 5);
            this.lb01.Name = "lb01";
            this.lb01.Size = new Size(0, 12);
            this.lb01.TabIndex = 4;
            this.label13.AutoSize = true;
            this.label13.Location = new Point(295, 65);
            this.label13.Name = "label13";
            this.label13.Size = new Size(41, 12);
            this.label13.TabIndex = 6;
            this.label13.Text = "性别：";
            this.label13.TextAlign = ContentAlignment.TopRight;
            this.label7.AutoSize = true;
            this.label7.Location = new Point(16, 35);
            this.label7.Name = "label7";
            this.label7.Size = new Size(89, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "会员等级名称：";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(271, 5);
            this.label4.Name = "label4";
            this.label4.Size = new Size(65, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "会员等级：";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(40, 5);
            this.label3.Name = "label3";
            this.label3.Size = new Size(65, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "会员账号：";
            this.label3.TextAlign = ContentAlignment.TopRight;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ForeColor = Color.Transparent;
            this.btnCancel.Location = new Point(452, 77);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.label14.AutoSize = true;
            this.label14.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.label14.ForeColor = Color.Red;
            this.label14.Location = new Point(5, 56);
            this.label14.Name = "label14";
            this.label14.Size = new Size(170, 12);
            this.label14.TabIndex = 11;
            this.label14.Text = " 提示：请输入手机号码[F2]";
            this.panel2.Controls.Add(this.labelTitle1);
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.tBxVipNo);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnQuery);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Location = new Point(8, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(539, 379);
            this.panel2.TabIndex = 12;
            this.labelTitle1.BackColor = Color.FromArgb(153, 153, 153);
            this.labelTitle1.BorderStyle = BorderStyle.FixedSingle;
            this.labelTitle1.Dock = DockStyle.Top;
            this.labelTitle1.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.labelTitle1.ForeColor = Color.White;
            this.labelTitle1.Location = new Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new Size(539, 50);
            this.labelTitle1.TabIndex = 12;
            this.labelTitle1.Text = "会员资料查询";
            this.labelTitle1.TextAlign = ContentAlignment.MiddleCenter;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(238, 238, 238);
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(557, 394);
            base.Controls.Add(this.panel2);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.KeyPreview = true;
            base.Name = "FrmGaltevoVipQuery";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "会员查询";
            base.KeyDown += new KeyEventHandler(this.FrmGaltevoVipQuery_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            base.ResumeLayout(false);
        }

    }


}

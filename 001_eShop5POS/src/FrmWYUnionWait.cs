/*
 * Shows a borderless waiting dialog that runs one card-terminal operation through the native
 * mis_api function on a background thread and closes with OK or Cancel. The style code given to
 * the constructor selects the request; each request is a pipe-delimited string, and the reply is
 * written into a byte buffer and decoded as GB2312. Success is detected by the reply containing
 * "交易成功". The two settlement styles print misPintFile.log line by line to the POS printer. The
 * timer, button and key handlers do nothing, so the dialog closes only through CloseWin or
 * CloseWinPayFail.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using eShop5POS.MODEL;
using System.IO;

namespace eShop5POS
{
    public class FrmWYUnionWait : FrmBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBox1;
        private ButtonEx btnESC;
        private System.Windows.Forms.Label lblLoading;
        private System.Windows.Forms.Timer timpayZfb;

        /// <summary>
        /// The code uses only the byte overload; passing outData[0] by ref hands the native call a
        /// pointer to the first byte, so the reply lands in that array.
        /// </summary>
        [DllImport("testdll.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int mis_api(string reqMsg, [MarshalAs(UnmanagedType.VBByRefStr)] ref string rspMsg);
        [DllImport("testdll.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int mis_api(string reqMsg, ref byte rspMsg);

        /// <summary>
        /// Formatted with the default decimal ToString, so 12.50m is sent as "03|12.50|".
        /// </summary>
        private decimal _amount;
        private PosSaleWay _posSaleWay = PosSaleWay.Sale;

        private bool _isfinish = false;
        /// <summary>
        /// Selects which branch of WYUnionDo runs; both constructors replace this default.
        /// </summary>
        private string _wyStyle = "03";//沃银银联类型银行卡消费、退款、中心签到、批结算、打印结算查询、打印结算总结单
        /// <summary>
        /// Filled after a successful purchase from field 13 of the follow-up reply, and supplied
        /// through the four-argument constructor for a refund.
        /// </summary>
        public string _wyUnionFlow = "";

        public FrmWYUnionWait(PosSaleWay posSaleWay, decimal amount, string wyStyle)
        {
            InitializeComponent();
            _posSaleWay = posSaleWay;
            _amount = amount;
            _wyStyle = wyStyle;
        }
        public FrmWYUnionWait(PosSaleWay posSaleWay, decimal amount, string wyStyle,string wyUnionFlow)
        {
            InitializeComponent();
            _posSaleWay = posSaleWay;
            _amount = amount;
            _wyStyle = wyStyle;
            _wyUnionFlow = wyUnionFlow;
        }

        //加载从零开始计时
        private void FrmWYUnionWait_Load(object sender, EventArgs e)
        {
            timpayZfb.Enabled = true;
            // The native call blocks, so it runs off the UI thread; the results come back through
            // the Invoke-based close methods.
            System.Threading.Thread th = new System.Threading.Thread(WYUnionDo);
            th.Start();
        }

        /// <summary>
        /// The branches are separate if statements, but only one matches a given style. _isfinish
        /// is set only by completed paths, while failure paths close with Cancel directly.
        /// </summary>
        private void WYUnionDo()
        {
            try
            {
                //银行卡消费
                if (_wyStyle == "03")
                {
                    //金额，从request传过来
                    string transAmt = string.Format("03|{0}|", _amount);

                    // GetString decodes the whole 128-byte buffer, so the result also contains the
                    // unused trailing zero bytes; Contains still finds the success text.
                    byte[] outData = new byte[128];
                    mis_api(transAmt, ref outData[0]);
                    string result = System.Text.Encoding.GetEncoding("GB2312").GetString(outData);
                    if (result.Contains("交易成功"))
                    {
                        _isfinish = true;
                        outData = new byte[500];
                        transAmt = "07|000000|";
                        mis_api(transAmt, ref outData[0]);
                        result = System.Text.Encoding.GetEncoding("GB2312").GetString(outData);
                        // The reply must have at least 14 pipe-separated fields; with fewer, the
                        // index throws into the catch, which closes with Cancel even though
                        // _isfinish is already true.
                        string[] tokens = result.Split('|');
                        _wyUnionFlow= tokens[13];//交易流水号
                    }
                    else
                    {
                        MessageBox.Show("沃银银联付款失败！", RetailGlobal.AppTitle);
                        CloseWinPayFail();
                    }
                }

                //退款
                if (_wyStyle == "04")
                {
                    //金额，从request传过来
                    string transAmt = string.Format("04|{0}|{1}|", _amount, _wyUnionFlow);

                    byte[] outData = new byte[128];
                    mis_api(transAmt, ref outData[0]);
                    string result = System.Text.Encoding.GetEncoding("GB2312").GetString(outData);
                    if (result.Contains("交易成功"))
                    {
                        outData = new byte[500];
                        _isfinish = true;

                        // The follow-up call is made after a refund as well, but its reply is not
                        // parsed.
                        transAmt = "07|000000|";
                        mis_api(transAmt, ref outData[0]);
                        result = System.Text.Encoding.GetEncoding("GB2312").GetString(outData);
                    }
                    else
                    {
                        MessageBox.Show("沃银银联退款失败！", RetailGlobal.AppTitle);
                        CloseWinPayFail();
                    }
                }
                //同步签到 ,结算函数已经被占用了
                if (_wyStyle == "06")
                {
                    string transAmt = "06|";

                    byte[] outData = new byte[128];
                    mis_api(transAmt, ref outData[0]);
                    string result = System.Text.Encoding.GetEncoding("GB2312").GetString(outData);

                    // The reply is not checked, so this style always closes with OK unless the
                    // call throws.
                    _isfinish = true;
                }
                //7 打印结算总单
                if (_wyStyle == "07")
                {
                    string transAmt = "07|000000|";

                    byte[] outData = new byte[500];
                    mis_api(transAmt, ref outData[0]);
                    string result = System.Text.Encoding.GetEncoding("GB2312").GetString(outData);
                    
                    _isfinish = true;

                    #region 打印工作交由沃银自己打印
                    List<t_pos_printer_out> items = new List<t_pos_printer_out>();

                    // Read with the system default encoding, and each line is indented by two
                    // spaces; a missing file throws into the catch and closes with Cancel.
                    StreamReader sr = new StreamReader(Application.StartupPath + "\\" + "misPintFile.log", System.Text.Encoding.Default);
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        t_pos_printer_out item = new t_pos_printer_out();
                        item.Text = "  " + line;
                        items.Add(item);
                    }
                    sr.Close();

                    // The printer is opened, written to and closed in that order on this worker
                    // thread.
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);

                    RetailGlobal.PosPrinter.PrintOut(items);
                    RetailGlobal.PosPrinter.ClosePrinter();
                    #endregion
                }
                //结算
                if (_wyStyle == "02")
                {
                    string transAmt = "02|";

                    byte[] outData = new byte[128];
                    mis_api(transAmt, ref outData[0]);
                    string result = System.Text.Encoding.GetEncoding("GB2312").GetString(outData);
                    if (result.Contains("交易成功"))
                    {
                        _isfinish = true;
                        // After a successful settlement, the "08|" call is made before the log
                        // file is printed.
                        transAmt = "08|";

                        outData = new byte[500];
                        mis_api(transAmt, ref outData[0]);
                        result = System.Text.Encoding.GetEncoding("GB2312").GetString(outData);

                        #region 打印工作交由沃银自己打印
                        List<t_pos_printer_out> items = new List<t_pos_printer_out>();

                        StreamReader sr = new StreamReader(Application.StartupPath + "\\" + "misPintFile.log", System.Text.Encoding.Default);
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            t_pos_printer_out item = new t_pos_printer_out();
                            item.Text = "  " + line;
                            items.Add(item);
                        }
                        sr.Close();

                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);

                        RetailGlobal.PosPrinter.PrintOut(items);
                        RetailGlobal.PosPrinter.ClosePrinter();
                        #endregion
                    }
                    else
                    {
                        MessageBox.Show("沃银银联结算失败！", RetailGlobal.AppTitle);
                        CloseWinPayFail();
                    }
                }
                if (_isfinish)
                {
                    CloseWin();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                Gfunc.WriteErrorLog(ex.Message);
                CloseWinPayFail();
            }
        }

        delegate void DispMSGDelegate();
        /// <summary>
        /// When called from the worker, it re-enters itself through the synchronous Invoke, so
        /// DialogResult and Close run on the UI thread while the worker waits.
        /// </summary>
        private void CloseWin()
        {
            //委托
            if (this.InvokeRequired)
            {
                DispMSGDelegate d = new DispMSGDelegate(CloseWin);
                this.Invoke(d);
            }
            else
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// This is the same marshalling as CloseWin, but it sets Cancel instead of OK.
        /// </summary>
        private void CloseWinPayFail()
        {
            //委托
            if (this.InvokeRequired)
            {
                DispMSGDelegate d = new DispMSGDelegate(CloseWinPayFail);
                this.Invoke(d);
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        private void timpayZfb_Tick(object sender, EventArgs e)
        {
        }

        private void btnESC_Click(object sender, EventArgs e)
        {
        }

        private void FrmWYUnionWait_KeyDown(object sender, KeyEventArgs e)
        {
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
            this.btnESC.Location = new System.Drawing.Point(169, 50);
            this.btnESC.Name = "btnESC";
            this.btnESC.Size = new System.Drawing.Size(89, 22);
            this.btnESC.TabIndex = 15;
            this.btnESC.TabStop = false;
            this.btnESC.Text = "撤销交易(Esc)";
            this.btnESC.UseVisualStyleBackColor = false;
            this.btnESC.Visible = false;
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
            // FrmWYUnionWait
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.ClientSize = new System.Drawing.Size(266, 80);
            this.Controls.Add(this.lblLoading);
            this.Controls.Add(this.btnESC);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmWYUnionWait";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmWYUnionWait_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmWYUnionWait_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

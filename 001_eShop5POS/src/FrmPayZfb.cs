/*
 * Runs an Alipay barcode payment or refund dialog for the POS. The constructor picks the mode and
 * prefills the amounts. btnOk_Click, which Enter also reaches through KeyPreview, checks the
 * input, builds a PayInfo and passes it to BarCodePay or BarCodeReturn. Those two methods post an
 * encoded JSON request to the pay server at RetailGlobal.WCFIP on port 18911. On a confirmed
 * success they set _returnMoney, _returnMemo and _isCancel and close the form; on failure the form
 * stays open with a red message so the cashier can try again.
 */
using System;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using eShop5POS.MODEL;
using eShop5POS.Common;
using RsaHelper = ObneNex.RsaHelper;

namespace eShop5POS
{
    public partial class FrmPayZfb : FrmBase
    {
        /// <summary>
        /// Set from the typed amount on each confirm attempt, then replaced with the absolute
        /// amount on success, so a refund typed as -25.00 ends as 25. Read it only when IsCancel is
        /// false.
        /// </summary>
        private decimal _returnMoney = 0;
        /// <summary>
        /// On success holds the request number generated for that attempt: flow_no for a sale,
        /// out_request_no for a refund.
        /// </summary>
        private string _returnMemo = "";
        public string ReturnMemo { get { return _returnMemo; } }
        public bool IsCancel { get { return _isCancel; } }
        public decimal ReturnMoney { get { return _returnMoney; } }
        public ZfbPayState PayState { get { return _payState; } }
        /// <summary>
        /// Starts true, so any close other than a confirmed success reports a cancel. That covers
        /// Esc, the cancel button and a pending payment that did not succeed.
        /// </summary>
        private bool _isCancel = true;
        /// <summary>
        /// Sale flow number supplied by the caller; it forms the middle part of every generated
        /// request number.
        /// </summary>
        private string _flowNo = string.Empty;
        /// <summary>
        /// Flow number of the original payment; a refund sends it as flow_no so the server can
        /// match the trade being refunded.
        /// </summary>
        private string _retFlowNo = string.Empty;
        public string FlowNo { get { return _flowNo; } set { _flowNo = value; } }
        public string RetFlowNo { get { return _retFlowNo; } set { _retFlowNo = value; } }
        /// <summary>
        /// Fixed by the constructor; every mode-dependent branch in btnOk_Click checks it.
        /// </summary>
        private ZfbPayState _payState = ZfbPayState.PayAmt;

        private bool isBusy = false;
        private FrmMask _frmMask;

        /// <summary>
        /// The amount box is disabled in both modes, so the cashier cannot change the prefilled
        /// amount here. For a refund the amount is negated for display: payAmt 25 shows -25.00,
        /// which is the sign btnOk_Click requires for BackAmt. The barcode box is also disabled for
        /// a refund because a refund needs no customer code.
        /// </summary>
        public FrmPayZfb(ZfbPayState payState, decimal payAmt, string flowNo, string retFlowNo)
        {
            InitializeComponent();
            this._flowNo = flowNo;
            this._retFlowNo = retFlowNo;
            this._payState = payState;
            this.txtAmt.Enabled = false;
            switch (payState)
            {
                case ZfbPayState.PayAmt:
                    {
                        this.lbTitle.Text = "支付宝条码支付";
                        this.txtPayMoney.Text = payAmt.ToString("0.00");
                        this.txtAmt.Text = payAmt.ToString("0.00");
                        break;
                    }
                case ZfbPayState.BackAmt:
                    {
                        this.lbTitle.Text = "支付宝退款";
                        this.txtPayMoney.Text = (payAmt * (-1)).ToString("0.00");
                        this.txtAmt.Text = (payAmt * (-1)).ToString("0.00");
                        this.txtBarCode.Enabled = false;
                        break;
                    }
            }
        }

        private void FrmPayZfb_Load(object sender, EventArgs e)
        {
            // Lets the form see keys before the focused control, which is what makes F1, F2, Enter
            // and Esc in FrmPayZfb_KeyDown work from any box.
            this.KeyPreview = true;
        }

        /// <summary>
        /// Filters amount keystrokes. Digits and control keys such as Backspace pass, and '.' and
        /// '-' pass only if the box has none yet. Any other punctuation, and any letter, is
        /// swallowed. Example: with text 12.5 a second '.' is rejected while '-' is still accepted,
        /// and the position of '-' is not checked.
        /// </summary>
        private void txtAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && !char.IsPunctuation(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                //不是数字或标点,则取消字符输入
                e.Handled = true;
            }
            else
            {
                if (char.IsPunctuation(e.KeyChar))
                {
                    if (e.KeyChar == '.')
                    {
                        if (((TextBox)sender).Text.LastIndexOf('.') != -1)
                        {
                            e.Handled = true; //则取消'.'的输入
                        }
                    }
                    else if (e.KeyChar == '-')
                    {
                        if (((TextBox)sender).Text.LastIndexOf('-') != -1)
                        {
                            e.Handled = true; //则取消'-'的输入
                        }
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        private void FrmPayZfb_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    this.txtAmt.Focus();
                    this.txtAmt.SelectAll();
                    break;
                case Keys.F2:
                    this.txtBarCode.Focus();
                    this.txtBarCode.SelectAll();
                    break;
                // Enter confirms even while focus is in a text box, because KeyPreview routes the
                // key here first.
                case Keys.Enter:
                    this.btnOk_Click(sender, e);
                    break;
                case Keys.Escape:
                    this.btnCancel_Click(sender, e);
                    break;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.isBusy = true;
            // Without a server address no request URL can be built, so this fails before the
            // inputs are read.
            if (string.IsNullOrEmpty(RetailGlobal.WCFIP))
            {
                this.lblMessage.Text = "服务地址未设置，支付宝付款失败！";
                this.lblMessage.Visible = true;
                return;
            }
            string barcode = this.txtBarCode.Text.Trim();
            // Only a sale needs the customer's phone barcode; for a refund the box is disabled and
            // may be empty.
            if (_payState == ZfbPayState.PayAmt && string.IsNullOrEmpty(barcode))
            {
                this.lblMessage.Text = "手机条码不能为空！";
                this.lblMessage.Visible = true;
                this.txtBarCode.Focus();
                this.txtBarCode.SelectAll();
                return;
            }
            // TryDec turns the amount text into a signed decimal, and the sign must match the mode
            // checked next.
            this._returnMoney = SIString.TryDec(this.txtAmt.Text.Trim());
            if (this._payState == ZfbPayState.PayAmt && this._returnMoney <= 0)
            {
                this.lblMessage.Text = "销售支付宝付款金额不能小于等于0";
                this.lblMessage.Visible = true;
                this.txtAmt.Focus();
                this.txtAmt.SelectAll();
                return;
            }
            if (this._payState == ZfbPayState.BackAmt && this._returnMoney >= 0)
            {
                this.lblMessage.Text = "退货支付宝付款金额不能大于等于0";
                this.lblMessage.Visible = true;
                this.txtAmt.Focus();
                this.txtAmt.SelectAll();
                return;
            }
            // Compares magnitudes so the same rule holds for negative refund amounts: payable
            // 30.00 with amount 35 is rejected, while 30 or less passes.
            if (Math.Abs(SIString.TryDec(this.txtPayMoney.Text.Trim())) < Math.Abs(this._returnMoney))
            {
                this.lblMessage.Text = "支付宝付款金额不能大于应付金额" + this.txtPayMoney.Text.Trim() + "！";
                this.lblMessage.Visible = true;
                this.txtAmt.Focus();
                this.txtAmt.SelectAll();
                return;
            }
            try
            {
                PayInfo payinfo = new PayInfo();
                payinfo.app_name = "eShop5";
                payinfo.bar_code = barcode;
                // The server receives a positive amount; the direction comes from which endpoint
                // is called.
                payinfo.pay_amt = Math.Abs(this._returnMoney);

                //应用商户编号
                payinfo.partner = RetailGlobal.UserPID;
                //应用密钥
                payinfo.md5key = RetailGlobal.MD5Key;
                //门店加密锁硬件号
                if (string.IsNullOrEmpty(RetailGlobal.LockNo))
                    RetailGlobal.LockNo = "00000000";
                // An empty lock number is replaced in the global itself, so later payments in this
                // session reuse the same value.
                payinfo.softdog_id = RetailGlobal.LockNo;

                // Five random digits give each attempt a different request number, so a retry
                // after a failure does not resend the previous number. Example: lock A1, branch
                // 0001, flow 123 and digits 40917 give A1000112340917.
                Random rd = new Random();
                string rd1 = string.Empty;
                for (int i = 1; i <= 5; i++)
                    rd1 += rd.Next(0, 10);
                string flowNo = RetailGlobal.LockNo + RetailGlobal.BranchNo + this._flowNo + rd1;
                // A sale sends the new number as flow_no. A refund sends the original payment's
                // number as flow_no and the new one as out_request_no.
                if (this._payState == ZfbPayState.PayAmt)
                {
                    payinfo.order_title = "条码支付-" + RetailGlobal.BranchName;
                    payinfo.out_request_no = string.Empty;
                    payinfo.flow_no = flowNo;
                    BarCodePay(payinfo);
                }
                else if (this._payState == ZfbPayState.BackAmt)
                {
                    payinfo.order_title = "退款-" + RetailGlobal.BranchName;
                    payinfo.flow_no = this._retFlowNo;
                    payinfo.out_request_no = flowNo;
                    BarCodeReturn(payinfo);
                }
            }
            catch (Exception ex)
            {
                // Catches failures while the request is being prepared; both called methods catch
                // their own errors. The form stays open and _isCancel is unchanged.
                string sheetNo = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new LoggerModel
                {
                    sheetNo = sheetNo,
                    operType = "TOT",
                    money = this._returnMoney,
                    strMemo = "支付宝付款异常..",
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                });
                MessageBox.Show("付款异常：" + ex.Message, RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// 条码支付
        /// </summary>
        /// <param name="payinfo">PayInfo</param>
        public void BarCodePay(PayInfo payinfo)
        {
            try
            {
                this.lblMessage.Text = "正在交易，请稍后......";
                // Each log entry takes a fresh number from Gfunc.GetFlowNo, separate from the
                // payment's flow_no.
                string flowNo = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new LoggerModel
                {
                    sheetNo = flowNo,
                    operType = "TOT",
                    money = payinfo.pay_amt,
                    strMemo = "支付宝准备数据..",
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                });
                // The object sent over the wire carries only the open fields. Partner, key, flow
                // number and amount are not set on it and travel only inside request_data. Its
                // softdog_id is the lock number followed by the branch number.
                PayInfo m_PayInfo = new PayInfo();
                m_PayInfo.softdog_id = payinfo.softdog_id + RetailGlobal.BranchNo;
                m_PayInfo.order_title = payinfo.order_title;
                m_PayInfo.bar_code = payinfo.bar_code;
                m_PayInfo.app_name = payinfo.app_name;
                m_PayInfo.out_request_no = payinfo.out_request_no;

                // One 2048-capacity builder is filled by GetVer and read into version, then passed
                // to GetEnc and read again into request_data. The two reads must stay in this
                // order.
                StringBuilder pVersion = new StringBuilder(2048);
                RsaHelper.GetVer(pVersion, 2048);
                m_PayInfo.version = pVersion.ToString();

                string nextLine = "\n";
                string sVaPlain = payinfo.partner + nextLine +
                                  payinfo.md5key + nextLine +
                                  payinfo.flow_no + nextLine +
                                  payinfo.pay_amt.ToString();
                RsaHelper.GetEnc(sVaPlain, pVersion, 2048);
                m_PayInfo.request_data = pVersion.ToString();

                // 建立网络服务对象
                WebClient wc = new WebClient();
                // 设置请求消息头中Content-Type字段的值为application/json
                wc.Headers["Content-Type"] = "application/json";
                // 设置字符集编码为UTF-8
                wc.Encoding = Encoding.UTF8;
                // 建立发送的数据
                string jsonStr = JsonConvert.SerializeObject(m_PayInfo);
                // 获取程序的服务器端IP
                string ip = RetailGlobal.WCFIP;
                // 端口为固定18911
                string servicePort = "18911";
                // Sales post to CreatAndPay1 at a plain http address built from the configured
                // host and the fixed port.
                string handler = "http://" + ip + ":" + servicePort + "/PayServer/CreatAndPay1";
                // 使用POST方法将数据发送到刚才设定好的地址
                // 得到的result是文本格式的返回值
                string result = wc.UploadString(handler, "POST", jsonStr);
                // 将返回值的信息转化为对象进行操作
                ReturnPayInfo m_returnPayInfo = JsonConvert.DeserializeObject<ReturnPayInfo>(result);
                // A null result means the body deserialized to nothing. UploadString itself throws
                // on connection or HTTP errors, and those land in the catch below.
                if (m_returnPayInfo != null)
                {
                    // is_success says whether the server handled the request; result_code then
                    // says what happened to the payment.
                    if (m_returnPayInfo.is_success == "T")
                    {
                        // Paid at once: the result is recorded, the cancel flag is cleared and the
                        // form closes.
                        if (m_returnPayInfo.result_code == "ORDER_SUCCESS_PAY_SUCCESS")
                        {
                            this._returnMoney = payinfo.pay_amt;
                            this._returnMemo = payinfo.flow_no;
                            string sheetNo = Gfunc.GetFlowNo(false);
                            RetailGlobal.OperLogger.WriteLog(new LoggerModel
                            {
                                sheetNo = sheetNo,
                                operType = "TOT",
                                money = payinfo.pay_amt,
                                strMemo = "支付宝支付已完成..",
                                operId = RetailGlobal.CashierNo,
                                itemNo = "",
                                salePrice = 0,
                                isGenFlowNo = false
                            });
                            this._isCancel = false;
                            this.Close();
                        }
                        else if (m_returnPayInfo.result_code == "ORDER_SUCCESS_PAY_INPROCESS")
                        {
                            // Payment is still in process. FrmWait receives the same wire object,
                            // and ShowDialog blocks until that window closes with a trade status.
                            FrmWait frmWait = new FrmWait(m_PayInfo);
                            frmWait.ShowDialog();
                            // The form closes here whatever the outcome; only TRADE_SUCCESS turns
                            // the attempt into a result, and any other status reports a cancel.
                            if (frmWait.trade_status.Equals(TradeStatus.TRADE_SUCCESS))
                            {
                                this._returnMoney = payinfo.pay_amt;
                                this._returnMemo = payinfo.flow_no;
                                string sheetNo = Gfunc.GetFlowNo(false);
                                RetailGlobal.OperLogger.WriteLog(new LoggerModel
                                {
                                    sheetNo = sheetNo,
                                    operType = "TOT",
                                    money = payinfo.pay_amt,
                                    strMemo = "支付宝支付已完成..",
                                    operId = RetailGlobal.CashierNo,
                                    itemNo = "",
                                    salePrice = 0,
                                    isGenFlowNo = false
                                });
                                this._isCancel = false;
                            }
                            else
                            {
                                this._isCancel = true;
                            }
                            this.Close();
                        }
                        else
                        {
                            // Any other result code keeps the form open with the server's reason,
                            // so a retry gets a new request number.
                            string sheetNo = Gfunc.GetFlowNo(false);
                            RetailGlobal.OperLogger.WriteLog(new LoggerModel
                            {
                                sheetNo = sheetNo,
                                operType = "TOT",
                                money = payinfo.pay_amt,
                                strMemo = "支付宝支付失败，失败原因:" + m_returnPayInfo.detail_error_des,
                                operId = RetailGlobal.CashierNo,
                                itemNo = "",
                                salePrice = 0,
                                isGenFlowNo = false
                            });
                            this.lblMessage.Text = "支付失败，失败原因:" + m_returnPayInfo.detail_error_des;
                        }
                    }
                    else
                    {
                        // The server rejected the request; the text replacement widens its
                        // configuration message before it is logged and shown.
                        string sheetNo = Gfunc.GetFlowNo(false);
                        RetailGlobal.OperLogger.WriteLog(new LoggerModel
                        {
                            sheetNo = sheetNo,
                            operType = "TOT",
                            money = payinfo.pay_amt,
                            strMemo = "支付宝支付失败，失败原因:" + m_returnPayInfo.error.Replace("后台没有配置", "后台没有配置或配置不正确"),
                            operId = RetailGlobal.CashierNo,
                            itemNo = "",
                            salePrice = 0,
                            isGenFlowNo = false
                        });
                        this.lblMessage.Text = "支付失败，失败原因:" + m_returnPayInfo.error.Replace("后台没有配置", "后台没有配置或配置不正确");
                    }
                }
                else
                {
                    string sheetNo = Gfunc.GetFlowNo(false);
                    RetailGlobal.OperLogger.WriteLog(new LoggerModel
                    {
                        sheetNo = sheetNo,
                        operType = "TOT",
                        money = payinfo.pay_amt,
                        strMemo = "支付宝支付失败，失败原因:未能连接到服务器！",
                        operId = RetailGlobal.CashierNo,
                        itemNo = "",
                        salePrice = 0,
                        isGenFlowNo = false
                    });
                    this.lblMessage.Text = "支付失败，失败原因:未能连接到服务器！";
                }
            }
            catch (Exception ex)
            {
                // Network and HTTP failures end here: they are logged and shown, the form stays
                // open and _isCancel is unchanged.
                string sheetNo = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new LoggerModel
                {
                    sheetNo = sheetNo,
                    operType = "TOT",
                    money = payinfo.pay_amt,
                    strMemo = "支付宝支付异常，支付失败..",
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                });
                MessageBox.Show("支付异常：" + ex.Message, RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="payinfo">PayInfo</param>
        public void BarCodeReturn(PayInfo payinfo)
        {
            try
            {
                // Builds the refund request with the same steps as BarCodePay but writes no
                // operation log entries.
                this.lblMessage.Text = "正在交易，请稍后......";

                PayInfo m_PayInfo = new PayInfo();
                m_PayInfo.softdog_id = payinfo.softdog_id + RetailGlobal.BranchNo;
                m_PayInfo.order_title = payinfo.order_title;
                m_PayInfo.bar_code = payinfo.bar_code;
                m_PayInfo.app_name = payinfo.app_name;
                m_PayInfo.out_request_no = payinfo.out_request_no;

                StringBuilder pVersion = new StringBuilder(2048);
                RsaHelper.GetVer(pVersion, 2048);
                m_PayInfo.version = pVersion.ToString();

                string nextLine = "\n";
                string sVaPlain = payinfo.partner + nextLine +
                                  payinfo.md5key + nextLine +
                                  payinfo.flow_no + nextLine +
                                  payinfo.pay_amt.ToString();

                RsaHelper.GetEnc(sVaPlain, pVersion, 2048);
                m_PayInfo.request_data = pVersion.ToString();
                // 建立网络服务对象
                WebClient wc = new WebClient();
                // 设置请求消息头中Content-Type字段的值为application/json
                wc.Headers["Content-Type"] = "application/json";
                // 设置字符集编码为UTF-8
                wc.Encoding = Encoding.UTF8;
                // 建立发送的数据
                string jsonStr = JsonConvert.SerializeObject(m_PayInfo);
                // 获取程序的服务器端IP
                string ip = RetailGlobal.WCFIP;
                // 端口为固定18911
                string servicePort = "18911";
                // Refunds post to Refund1 on the same server and port.
                string handler = "http://" + ip + ":" + servicePort + "/PayServer/Refund1";
                // 使用POST方法将数据发送到刚才设定好的地址
                // 得到的result是文本格式的返回值
                string result = wc.UploadString(handler, "POST", jsonStr);
                // 将返回值的信息转化为对象进行操作
                ReturnPayInfo m_returnPayInfo = JsonConvert.DeserializeObject<ReturnPayInfo>(result);
                if (m_returnPayInfo != null)
                {
                    if (m_returnPayInfo.is_success == "T")
                    {
                        // A refund succeeds only on SUCCESS. Any other code, a server error or a
                        // null response leaves the form open with the reason.
                        if (m_returnPayInfo.result_code == "SUCCESS")
                        {
                            this._returnMoney = payinfo.pay_amt;
                            // The memo for a refund is its own new request number, not the
                            // original payment's flow number.
                            this._returnMemo = payinfo.out_request_no;
                            this._isCancel = false;
                            this.Close();
                        }
                        else
                        {
                            this.lblMessage.Text = "退款失败，失败原因:" + m_returnPayInfo.detail_error_des;
                        }
                    }
                    else
                    {
                        this.lblMessage.Text = "退款失败，失败原因:" + m_returnPayInfo.error;
                    }
                }
                else
                {
                    this.lblMessage.Text = "退款失败，失败原因:未能连接到服务。";
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including network failures from UploadString, are only shown;
                // nothing is logged and the form stays open.
                MessageBox.Show("退款异常：" + ex.Message, RetailGlobal.AppTitle);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Reached from the button and from Esc. The result fields keep whatever they held, so
            // callers must check IsCancel first.
            this._isCancel = true;
            this.Close();
        }

        /// <summary>
        /// Closes the mask window together with this form when one has been set.
        /// </summary>
        private void FrmPayZfb_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this._frmMask != null)
                this._frmMask.Close();
        }

    }
}

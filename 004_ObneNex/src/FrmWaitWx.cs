using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ObneNex
{
    /// <summary>
    /// 等待窗口：把一笔交易发往 PayServer（/PayServer/AlipayV2pay|refund|precreate|query），
    /// 结果未定时每隔几秒查询一次，直到交易成功/关闭，或收银员按 Esc。
    /// </summary>
    public class FrmWaitWx : Form
    {
        AlipayV2PayInfo payinfo;
        AlipayV2PayInfo copyPay;
        MyTradeType tradeType;
        Ali2ReturnToProduct RT;
        Label lblInfo = new Label();
        PictureBox pbxQrCode = new PictureBox();
        Timer tmrQuery = new Timer();
        bool isQuerying;

        public alipayv2_trade_state trade_status = alipayv2_trade_state.UNKNOWN;
        public string LabelReturnMsg = string.Empty;
        public bool ManualCancel;
        public bool NetTestRst;
        public bool QueryThenCloseWin;  //手工核销：只查一次

        public FrmWaitWx(AlipayV2PayInfo inpayinfo, AlipayV2PayInfo incopyPay, MyTradeType intradeType, Ali2ReturnToProduct inrt)
        {
            payinfo = inpayinfo;
            copyPay = incopyPay;
            tradeType = intradeType;
            RT = inrt;

            this.Text = "支付宝2.0";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.KeyPreview = true;
            this.ClientSize = new Size(360, tradeType == MyTradeType.precreate ? 400 : 120);
            lblInfo.Dock = DockStyle.Fill;
            lblInfo.TextAlign = ContentAlignment.MiddleCenter;
            lblInfo.Font = new Font("宋体", 12F);
            pbxQrCode.Dock = DockStyle.Top;
            pbxQrCode.Height = 300;
            pbxQrCode.SizeMode = PictureBoxSizeMode.Zoom;
            pbxQrCode.Visible = tradeType == MyTradeType.precreate;
            this.Controls.Add(lblInfo);
            this.Controls.Add(pbxQrCode);
            tmrQuery.Interval = 3000;
            tmrQuery.Tick += tmrQuery_Tick;
            this.Shown += (s, e) => BeginInvoke(new Action(Run));
            this.KeyDown += FrmWaitWx_KeyDown;
        }

        string Url(string action)
        {
            return "http://" + payinfo.server_ip + ":" + GParam.serverPort + "/PayServer/" + action;
        }

        string Post(string action)
        {
            GLog.WLog(action + " 通讯开始");
            string rst = MU.HttpReq(Url(action), JsonConvert.SerializeObject(copyPay));
            GLog.WLog(action + " 通讯结束：" + rst);
            return rst;
        }

        /// <summary>
        /// 创建交易（条码付款），返回应答 JSON
        /// </summary>
        public string CreateTrans()
        {
            return Post("AlipayV2pay");
        }

        public AlipayV2QueryResult QueryCore()
        {
            return JsonConvert.DeserializeObject<AlipayV2QueryResult>(Post("AlipayV2query"));
        }

        void Run()
        {
            try
            {
                switch (tradeType)
                {
                    case MyTradeType.testbeforepay:
                        NetTestRst = TestNet();
                        this.Close();
                        break;
                    case MyTradeType.pay:
                        ShowInfo("正在付款，请稍候…");
                        PayResult(CreateTrans());
                        break;
                    case MyTradeType.refund:
                        ShowInfo("正在退款，请稍候…");
                        RefundResult(Post("AlipayV2refund"));
                        break;
                    case MyTradeType.precreate:
                        ShowInfo("正在下单，请稍候…");
                        PrecreateResult(Post("AlipayV2precreate"));
                        break;
                    case MyTradeType.payquery:
                        ShowInfo("正在查询，请稍候…");
                        if (QueryThenCloseWin)
                        {
                            QueryResult(QueryCore());
                            this.Close();
                        }
                        else
                        {
                            StartQuery();
                        }
                        break;
                }
            }
            catch (Exception exp)
            {
                GLog.WLog("FrmWaitWx " + tradeType + ":" + MU.GED(exp));
                // 连接失败说明请求没有到达服务端；其他网络异常时交易可能已创建，转入查询
                WebException wexp = exp as WebException;
                if (tradeType == MyTradeType.pay && wexp != null && wexp.Status != WebExceptionStatus.ConnectFailure
                    && wexp.Status != WebExceptionStatus.NameResolutionFailure)
                {
                    SaveLastQuery();
                    StartQuery();
                    return;
                }
                LabelReturnMsg = exp.Message;
                this.Close();
            }
        }

        bool TestNet()
        {
            try
            {
                using (TcpClient tc = new TcpClient())
                {
                    return tc.ConnectAsync(payinfo.server_ip, int.Parse(GParam.serverPort)).Wait(3000) && tc.Connected;
                }
            }
            catch (Exception exp)
            {
                GLog.WLog("网络检查：" + exp.Message);
                return false;
            }
        }

        void PayResult(string json)
        {
            alipay_trade_pay_response rsp = JsonConvert.DeserializeObject<AlipayV2PayResult>(json).alipay_trade_pay_response;
            SetCode(rsp.code, rsp.msg, rsp.sub_code, rsp.sub_msg);
            if (rsp.code == "10000")
            {
                Success(rsp.trade_no, rsp.out_trade_no, rsp.receipt_amount, rsp.buyer_pay_amount, rsp.gmt_payment);
            }
            else if (rsp.code == "10003" || rsp.code == "20000")
            {
                //等待顾客确认，或结果未知：记下单据，转入查询
                SaveLastQuery();
                StartQuery();
            }
            else
            {
                Fail(rsp.code, rsp.msg, rsp.sub_code, rsp.sub_msg);
            }
        }

        void RefundResult(string json)
        {
            JToken rsp = JObject.Parse(json)["alipay_trade_refund_response"];
            SetCode((string)rsp["code"], (string)rsp["msg"], (string)rsp["sub_code"], (string)rsp["sub_msg"]);
            if ((string)rsp["code"] == "10000")
            {
                RT.refund_id = (string)rsp["refund_id"];
                RT.trade_no = (string)rsp["trade_no"];
                RT.out_trade_no = (string)rsp["out_trade_no"];
                trade_status = alipayv2_trade_state.SUCCESS;
                this.Close();
            }
            else
            {
                Fail((string)rsp["code"], (string)rsp["msg"], (string)rsp["sub_code"], (string)rsp["sub_msg"]);
            }
        }

        void PrecreateResult(string json)
        {
            JToken rsp = JObject.Parse(json)["alipay_trade_precreate_response"];
            SetCode((string)rsp["code"], (string)rsp["msg"], (string)rsp["sub_code"], (string)rsp["sub_msg"]);
            if ((string)rsp["code"] != "10000")
            {
                Fail((string)rsp["code"], (string)rsp["msg"], (string)rsp["sub_code"], (string)rsp["sub_msg"]);
                return;
            }
            string fileFullName;
            FrmMain.GenQrCodeFromUrl((string)rsp["qr_code"], payinfo.out_trade_no, out fileFullName);
            RT.qr_code_img_full_name = fileFullName;
            if (File.Exists(fileFullName))
            {
                using (Image img = Image.FromFile(fileFullName))
                {
                    pbxQrCode.Image = new Bitmap(img);
                }
            }
            StartQuery();
        }

        void StartQuery()
        {
            isQuerying = true;
            ShowInfo(tradeType == MyTradeType.precreate ? "请顾客用支付宝扫码付款（Esc 取消）" : "等待顾客付款…（Esc 取消）");
            tmrQuery.Start();
        }

        void tmrQuery_Tick(object sender, EventArgs e)
        {
            tmrQuery.Stop();
            try
            {
                if (QueryResult(QueryCore()))
                {
                    return;
                }
            }
            catch (Exception exp)
            {
                GLog.WLog("查询：" + exp.Message);
                ShowInfo(exp.Message);
            }
            if (isQuerying)
            {
                tmrQuery.Start();
            }
        }

        /// <summary>
        /// 处理查询结果，交易有结果（成功或关闭）时关闭窗口并返回 true
        /// </summary>
        bool QueryResult(AlipayV2QueryResult rst)
        {
            alipay_trade_query_response rsp = rst.alipay_trade_query_response;
            SetCode(rsp.code, rsp.msg, rsp.sub_code, rsp.sub_msg);
            if (rsp.code != "10000")
            {
                LabelReturnMsg = Msg("查询失败：", rsp.code, rsp.msg, rsp.sub_code, rsp.sub_msg);
                ShowInfo(LabelReturnMsg);
                return false;
            }
            string state = (rsp.trade_status ?? "").Trim().ToUpper();
            RT.trade_status = state;
            GParam.trade_status = state;
            if (state == "TRADE_SUCCESS" || state == "TRADE_FINISHED")
            {
                Success(rsp.trade_no, rsp.out_trade_no, SIString.TryDec(rsp.receipt_amount), SIString.TryDec(rsp.buyer_pay_amount), rsp.send_pay_date);
                return true;
            }
            if (state == "TRADE_CLOSED")
            {
                trade_status = alipayv2_trade_state.TRADE_CLOSED;
                LabelReturnMsg = "交易已关闭";
                DeleteLastQuery();
                isQuerying = false;
                this.Close();
                return true;
            }
            LabelReturnMsg = "交易状态：" + state;
            return false;
        }

        void Success(string trade_no, string out_trade_no, decimal receipt_amount, decimal buyer_pay_amount, string pay_date)
        {
            RT.trade_no = trade_no;
            RT.out_trade_no = out_trade_no;
            RT.receipt_amount = receipt_amount;
            RT.buyer_pay_amount = buyer_pay_amount;
            RT.send_pay_date = pay_date;
            RT.trade_status = "TRADE_SUCCESS";
            GParam.trade_status = "TRADE_SUCCESS";
            trade_status = alipayv2_trade_state.SUCCESS;
            LabelReturnMsg = string.Empty;
            DeleteLastQuery();
            isQuerying = false;
            this.Close();
        }

        void Fail(string code, string msg, string sub_code, string sub_msg)
        {
            LabelReturnMsg = Msg(tradeType == MyTradeType.refund ? "退款失败：" : "付款失败：", code, msg, sub_code, sub_msg);
            GLog.WLog(LabelReturnMsg);
            this.Close();
        }

        static string Msg(string head, params string[] parts)
        {
            foreach (string p in parts)
            {
                if (!string.IsNullOrEmpty(p))
                {
                    head += " " + p;
                }
            }
            return head;
        }

        void SetCode(string code, string msg, string sub_code, string sub_msg)
        {
            RT.code = code;
            RT.msg = msg;
            RT.sub_code = sub_code;
            RT.sub_msg = sub_msg;
        }

        void SaveLastQuery()
        {
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "out_trade_no", payinfo.out_trade_no ?? "", GParam.LastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "flow_no", payinfo.flow_no ?? "", GParam.LastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "total_amount", payinfo.total_amount ?? "", GParam.LastQueryOrderIniFname);
        }

        void DeleteLastQuery()
        {
            if (tradeType != MyTradeType.refund && File.Exists(GParam.LastQueryOrderIniFname))
            {
                File.Delete(GParam.LastQueryOrderIniFname);
            }
        }

        void ShowInfo(string msg)
        {
            lblInfo.Text = msg;
            lblInfo.Refresh();
        }

        void FrmWaitWx_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && isQuerying)
            {
                //未完成的单据留在 LastQueryOrderIniFname，下次可继续查询
                GLog.WLog("等待窗口ESC被按下");
                isQuerying = false;
                tmrQuery.Stop();
                ManualCancel = true;
                LabelReturnMsg = "已取消等待，交易状态未知，可手工核销";
                this.Close();
            }
        }
    }
}

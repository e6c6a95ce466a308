using System;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using eShop5POS.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 支付宝付款处理中时轮询支付服务的交易状态，结果在 trade_status；取消时保持 WAIT_BUYER_PAY
    /// </summary>
    public partial class FrmWait : FrmBase
    {
        private readonly PayInfo _payInfo;
        public TradeStatus trade_status = TradeStatus.WAIT_BUYER_PAY;

        public FrmWait(PayInfo payInfo)
        {
            InitializeComponent();
            _payInfo = payInfo;
        }

        private void FrmWait_Shown(object sender, EventArgs e)
        {
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            try
            {
                WebClient wc = new WebClient();
                wc.Headers["Content-Type"] = "application/json";
                wc.Encoding = Encoding.UTF8;
                string handler = "http://" + RetailGlobal.WCFIP + ":18911/PayServer/Query1";
                string result = wc.UploadString(handler, "POST", JsonConvert.SerializeObject(_payInfo));
                ReturnQueryInfo info = JsonConvert.DeserializeObject<ReturnQueryInfo>(result);
                TradeStatus status;
                if (info != null && info.is_success == "T" && Enum.TryParse(info.trade_status, out status))
                {
                    trade_status = status;
                    lblState.Text = info.trade_status;
                    if (status != TradeStatus.WAIT_BUYER_PAY && status != TradeStatus.TRADE_BUSY)
                    {
                        DialogResult = status == TradeStatus.TRADE_SUCCESS ? DialogResult.OK : DialogResult.Cancel;
                        return;
                    }
                }
                else if (info != null)
                {
                    lblState.Text = info.detail_error_des ?? info.error;
                }
            }
            catch (Exception ex)
            {
                lblState.Text = ex.Message;
            }
            timer1.Start();
        }

        private void FrmWait_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer1.Stop();
        }
    }
}

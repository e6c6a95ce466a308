using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using eShop5POS;
using PubWShopFunc;

namespace PubWShopForm
{
    /// <summary>
    /// 微订单线下退款的等待窗口：显示后向微商城发出退款，结果放在 Retresult，失败时提示原因，完成即关闭
    /// </summary>
    public class FrmWRetWait : FrmBase
    {
        private readonly string _httpAddress;
        private readonly string _title;
        private readonly OfflineRefundMoneyDTO _refundDto;

        public OfflineRefundMoneyRetDTO Retresult { get; private set; }

        public FrmWRetWait(string httpAddress, string title, OfflineRefundMoneyDTO refundDto)
        {
            _httpAddress = httpAddress;
            _title = title;
            _refundDto = refundDto;
            Retresult = new OfflineRefundMoneyRetDTO { success = false, msg = string.Empty };

            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 90);
            Label lblWait = new Label();
            lblWait.Dock = DockStyle.Fill;
            lblWait.TextAlign = ContentAlignment.MiddleCenter;
            lblWait.Text = "正在退款，订单号：" + refundDto.orderno + "，请稍候......";
            Controls.Add(lblWait);
            Shown += FrmWRetWait_Shown;
        }

        private void FrmWRetWait_Shown(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() => WShopMain.OfflineRefundMoney(_httpAddress, _refundDto))
                .ContinueWith(t =>
                {
                    Retresult = t.Result;
                    if (!Retresult.success)
                    {
                        MessageBox.Show(this, "订单号【" + _refundDto.orderno + "】退款失败：" + Retresult.msg, _title);
                    }
                    Close();
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }
}

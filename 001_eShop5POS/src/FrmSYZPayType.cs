using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using eShop5POS.Common;
using eShop5POS.Device;

namespace eShop5POS
{
    /// <summary>
    /// 电信商户翼支付收款：扫顾客付款码，或出示二维码由顾客扫码，收款成功返回 OK
    /// </summary>
    public partial class FrmSYZPayType : FrmBase
    {
        private const string Version = "V1.0";
        private readonly string _sheetNo;
        private readonly decimal _payAmt;

        public FrmSYZPayType(string sheetNo, decimal payAmt)
        {
            InitializeComponent();
            _sheetNo = sheetNo;
            _payAmt = payAmt;
            this.lblAmt.Text = "应付金额：" + payAmt.ToString("0.00");
        }

        private void FrmSYZPayType_Load(object sender, EventArgs e)
        {
            this.txtCode.Focus();
        }

        private void FrmSYZPayType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnOk_Click(null, null);
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(null, null);
        }

        /// <summary>
        /// 扫顾客付款码收款
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            string code = this.txtCode.Text.Trim();
            if (code == "")
            {
                this.txtCode.Focus();
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            try
            {
                ResultFormat ret = YZF_HD.GetCardPay(_payAmt, code, _sheetNo, Version);
                if (ret == null || ret.code != "0")
                {
                    MessageBox.Show("支付失败：" + (ret == null ? "" : ret.err_msg), RetailGlobal.AppTitle);
                    this.txtCode.SelectAll();
                    return;
                }
                if (ret.trade_state == "支付成功")
                    this.DialogResult = DialogResult.OK;
                else
                    CheckPaid();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 生成收款二维码
        /// </summary>
        private void btnQr_Click(object sender, EventArgs e)
        {
            ResultFormat ret;
            try
            {
                ret = YZF_HD.GetScanCode(_payAmt, _sheetNo, Version);
            }
            catch (Exception ex)
            {
                MessageBox.Show("生成二维码失败：" + ex.Message, RetailGlobal.AppTitle);
                return;
            }
            if (ret == null || ret.code != "0" || string.IsNullOrEmpty(ret.qrcode_url))
            {
                MessageBox.Show("生成二维码失败：" + (ret == null ? "" : ret.err_msg), RetailGlobal.AppTitle);
                return;
            }
            string file = Path.Combine(Path.GetTempPath(), "syz_" + _sheetNo + ".png");
            QrCode.CreateQrCode(ret.qrcode_url, file, 200, 200);
            using (Image img = Image.FromFile(file))
            {
                this.picQr.Image = new Bitmap(img);
            }
            this.btnCheck.Focus();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                CheckPaid();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 查询订单，已支付则返回 OK
        /// </summary>
        private void CheckPaid()
        {
            string msg = "";
            ResultFormat ret = YZF_HD.GetSearch(_sheetNo, Version, ref msg);
            if (ret != null && ret.code == "0" && ret.trade_state == "支付成功")
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show(ret == null ? "未找到订单" : (ret.code == "0" ? "订单状态：" + ret.trade_state : msg), RetailGlobal.AppTitle);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}

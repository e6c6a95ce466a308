using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 微信支付方式选择：OK 为扫顾客付款码，No 为顾客扫二维码，Cancel 为不支付
    /// </summary>
    public partial class FrmWXFSelect : FrmBase
    {
        public FrmWXFSelect()
        {
            InitializeComponent();
        }

        private void FrmWXFSelect_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.D1:
                case Keys.NumPad1:
                    btnBarCode_Click(null, null);
                    break;
                case Keys.D2:
                case Keys.NumPad2:
                    btnQrCode_Click(null, null);
                    break;
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        private void btnBarCode_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btnQrCode_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
        }
    }
}

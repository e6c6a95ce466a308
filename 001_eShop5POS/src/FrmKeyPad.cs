using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 触摸屏全键盘输入，结果在 cardNo
    /// </summary>
    public partial class FrmKeyPad : FrmBase
    {
        public string cardNo = string.Empty;

        public FrmKeyPad()
        {
            InitializeComponent();
        }

        private void FrmKeyPad_Shown(object sender, EventArgs e)
        {
            txtInput.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            cardNo = txtInput.Text.Trim();
            DialogResult = DialogResult.OK;
        }
    }
}

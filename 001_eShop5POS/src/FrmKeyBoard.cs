using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 触摸屏数字键盘输入，结果在 cardNo
    /// </summary>
    public partial class FrmKeyBoard : FrmBase
    {
        public string cardNo = string.Empty;

        public FrmKeyBoard()
        {
            InitializeComponent();
        }

        private void FrmKeyBoard_Shown(object sender, EventArgs e)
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

using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 校验卡密码：输入与传入的密码相同时返回OK
    /// </summary>
    public partial class FrmInputPwd : FrmBase
    {
        private readonly string _pwd;

        public FrmInputPwd(string pwd)
        {
            InitializeComponent();
            _pwd = (pwd ?? string.Empty).Trim();
        }

        private void FrmInputPwd_Shown(object sender, EventArgs e)
        {
            txtPwd.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (txtPwd.Text.Trim() != _pwd)
            {
                MessageBox.Show("密码错误，请重新输入！", RetailGlobal.AppTitle);
                txtPwd.SelectAll();
                txtPwd.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}

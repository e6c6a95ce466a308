using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 收银员修改登录密码：先改服务器，再改本地
    /// </summary>
    public partial class FrmChangePwd : FrmBase
    {
        public FrmChangePwd()
        {
            InitializeComponent();
            lbTitle.Text = string.Format("修改密码 [{0}]{1}", RetailGlobal.CashierNo, RetailGlobal.CashierName);
        }

        private void FrmChangePwd_Shown(object sender, EventArgs e)
        {
            txtOld.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (RetailGlobal.Bll.OperPwd(RetailGlobal.CashierNo, txtOld.Text) != 1)
            {
                MessageBox.Show("原密码错误！", RetailGlobal.AppTitle);
                txtOld.SelectAll();
                txtOld.Focus();
                return;
            }
            if (txtNew.Text.Trim() != txtConfirm.Text.Trim())
            {
                MessageBox.Show("两次输入的新密码不一致！", RetailGlobal.AppTitle);
                txtConfirm.SelectAll();
                txtConfirm.Focus();
                return;
            }
            try
            {
                if (RetailGlobal.ServerBll.SetCashierPwd(RetailGlobal.CashierNo, txtNew.Text.Trim()) <= 0)
                {
                    MessageBox.Show("修改密码失败！", RetailGlobal.AppTitle);
                    return;
                }
                RetailGlobal.Bll.SetCashierPwd(RetailGlobal.CashierNo, txtNew.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show("修改密码失败：" + ex.Message, RetailGlobal.AppTitle);
                return;
            }
            MessageBox.Show("密码修改成功！", RetailGlobal.AppTitle);
            DialogResult = DialogResult.OK;
        }
    }
}

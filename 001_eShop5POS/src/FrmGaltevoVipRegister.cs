using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 绿地会员注册：录入手机号、姓名、性别、生日。源码中的绿地接口没有会员注册，确定时只校验资料并提示
    /// </summary>
    public partial class FrmGaltevoVipRegister : FrmBase
    {
        public FrmGaltevoVipRegister()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        private void FrmGaltevoVipRegister_Load(object sender, EventArgs e)
        {
            cboSex.Items.AddRange(new object[] { "男", "女" });
            cboSex.SelectedIndex = 0;
            txtMobile.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!GalteVoGiftCertHelper.IsMobilePhone(txtMobile.Text.Trim()))
            {
                lblInfo.Text = "请输入11位手机号码！";
                txtMobile.Focus();
                return;
            }
            if (txtName.Text.Trim() == "")
            {
                lblInfo.Text = "请输入会员姓名！";
                txtName.Focus();
                return;
            }
            lblInfo.Text = "绿地接口未提供会员注册，会员未注册。";
        }

        private void FrmGaltevoVipRegister_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    txtMobile.Focus();
                    break;
                case Keys.F2:
                    txtName.Focus();
                    break;
                case Keys.Enter:
                    btnOK_Click(null, null);
                    e.SuppressKeyPress = true;
                    break;
            }
        }
    }
}

using System;
using System.Linq;
using System.Windows.Forms;
using eShop5POS.Commen;

namespace eShop5POS
{
    /// <summary>
    /// 人脸会员绑定手机号：收银员录入，或由人脸设备取得顾客输入的手机号
    /// </summary>
    public partial class FrmJSFBindMobile : FrmBase
    {
        /// <summary>
        /// 录入的手机号
        /// </summary>
        public string Mobile { get; private set; } = "";

        public FrmJSFBindMobile()
        {
            InitializeComponent();
        }

        private void FrmJSFBindMobile_Load(object sender, EventArgs e)
        {
            this.txtMobile.Focus();
            JalviNoJSFHelper.JSFGetPhoneNumber();
        }

        private void FrmJSFBindMobile_FormClosing(object sender, FormClosingEventArgs e)
        {
            JalviNoJSFHelper.JSFCancelGetPhoneNumber();
        }

        private void FrmJSFBindMobile_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnOk_Click(null, null);
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(null, null);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string mobile = this.txtMobile.Text.Trim();
            if (mobile.Length != 11 || !mobile.All(char.IsDigit))
            {
                MessageBox.Show("请输入11位手机号！", RetailGlobal.AppTitle);
                this.txtMobile.SelectAll();
                this.txtMobile.Focus();
                return;
            }
            this.Mobile = mobile;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}

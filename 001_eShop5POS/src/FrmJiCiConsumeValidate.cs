using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 验证操作员密码：通过后 isOper 为 true（标题由调用方通过 Text 指定）
    /// </summary>
    public partial class FrmJiCiConsumeValidate : FrmBase
    {
        /// <summary>
        /// 操作员密码验证通过
        /// </summary>
        public bool isOper;

        public FrmJiCiConsumeValidate()
        {
            InitializeComponent();
        }

        private void FrmJiCiConsumeValidate_Load(object sender, EventArgs e)
        {
            this.lblTitle.Text = this.Text;
            this.txtOper.Text = RetailGlobal.CashierNo;
            this.txtPwd.Focus();
        }

        private void FrmJiCiConsumeValidate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (this.txtOper.Focused)
                    this.txtPwd.Focus();
                else
                    btnOk_Click(null, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(null, null);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string oper = this.txtOper.Text.Trim();
            if (oper == "" || RetailGlobal.Bll.OperPwd(oper, this.txtPwd.Text.Trim()) == -1)
            {
                MessageBox.Show("操作员或密码错误，请重新输入！", RetailGlobal.AppTitle);
                this.txtPwd.Text = "";
                this.txtPwd.Focus();
                return;
            }
            this.isOper = true;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.isOper = false;
            this.DialogResult = DialogResult.Cancel;
        }
    }
}

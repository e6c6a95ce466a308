using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 修改已审核计次单的有效期与客户名称
    /// </summary>
    public partial class FrmJiCiEdit : FrmBase
    {
        /// <summary>
        /// 有效期（yyyy-MM-dd）
        /// </summary>
        public string valid_date = "";

        /// <summary>
        /// 客户名称
        /// </summary>
        public string cust_no = "";

        public FrmJiCiEdit(string validDate, string custName)
        {
            InitializeComponent();
            this.dtpValidDate.Value = SIString.TryDateTime(validDate) ?? DateTime.Now;
            this.txtCustName.Text = custName;
        }

        private void FrmJiCiEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnOk_Click(null, null);
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(null, null);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.txtCustName.Text.Trim() == "")
            {
                MessageBox.Show("客户名称不能为空！", RetailGlobal.AppTitle);
                this.txtCustName.Focus();
                return;
            }
            this.valid_date = this.dtpValidDate.Value.ToString("yyyy-MM-dd");
            this.cust_no = this.txtCustName.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}

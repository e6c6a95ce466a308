using System;
using System.Data;
using System.Windows.Forms;
using eShop5POS.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 挂账付款时选择或新增挂账客户，确定后客户信息在 RetSaleflow
    /// </summary>
    public partial class FrmCustomerGua : FrmBase
    {
        private WebServicePosInfo.t_rm_gzcustomer _retSaleflow;

        public FrmCustomerGua(decimal gzAmt)
        {
            InitializeComponent();
            dgvList.AutoGenerateColumns = false;
            lblAmt.Text = "挂账金额：" + gzAmt.ToString("0.00");
        }

        public WebServicePosInfo.t_rm_gzcustomer RetSaleflow
        {
            get { return _retSaleflow; }
        }

        private void FrmCustomerGua_Shown(object sender, EventArgs e)
        {
            btnSearch_Click(null, null);
            txtKey.Focus();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                string key = txtKey.Text.Trim().Replace("'", "''");
                string where = key == "" ? "" : string.Format(" and (temp_cust_no like '%{0}%' or cust_name like '%{0}%' or cust_tel like '%{0}%')", key);
                dgvList.DataSource = RetailGlobal.ServerBll.GetGZCustomer(where);
            }
            catch (Exception ex)
            {
                MessageBox.Show("查询客户失败：" + ex.Message, RetailGlobal.AppTitle);
            }
        }

        private void dgvList_SelectionChanged(object sender, EventArgs e)
        {
            DataRowView row = dgvList.CurrentRow == null ? null : dgvList.CurrentRow.DataBoundItem as DataRowView;
            if (row == null)
            {
                return;
            }
            txtName.Text = Field(row, "cust_name");
            txtMan.Text = Field(row, "cust_man");
            txtTel.Text = Field(row, "cust_tel");
            txtAddr.Text = Field(row, "cust_addr");
            txtOther1.Text = Field(row, "cust_other1");
            txtOther2.Text = Field(row, "cust_other2");
        }

        private static string Field(DataRowView row, string name)
        {
            return row.Row.Table.Columns.Contains(name) ? SIString.TryStr(row[name]).Trim() : "";
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim() == "")
            {
                MessageBox.Show("请输入客户名称！", RetailGlobal.AppTitle);
                txtName.Focus();
                return;
            }
            try
            {
                t_rm_gzcustomer_temp cust = new t_rm_gzcustomer_temp();
                cust.branch_no = RetailGlobal.BranchNo;
                cust.temp_cust_no = RetailGlobal.ServerBll.GetGZCustomerNo(RetailGlobal.BranchNo);
                cust.cust_name = txtName.Text.Trim();
                cust.cust_man = txtMan.Text.Trim();
                cust.cust_tel = txtTel.Text.Trim();
                cust.cust_addr = txtAddr.Text.Trim();
                cust.cust_other1 = txtOther1.Text.Trim();
                cust.cust_other2 = txtOther2.Text.Trim();
                if (!RetailGlobal.ServerBll.InsertGZCustomer(cust))
                {
                    MessageBox.Show("新增客户失败：服务器连接不上", RetailGlobal.AppTitle);
                    return;
                }
                txtKey.Text = cust.temp_cust_no;
                btnSearch_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show("新增客户失败：" + ex.Message, RetailGlobal.AppTitle);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim() == "")
            {
                MessageBox.Show("请选择或新增挂账客户！", RetailGlobal.AppTitle);
                return;
            }
            _retSaleflow = new WebServicePosInfo.t_rm_gzcustomer();
            _retSaleflow.cust_name = txtName.Text.Trim();
            _retSaleflow.cust_man = txtMan.Text.Trim();
            _retSaleflow.cust_tel = txtTel.Text.Trim();
            _retSaleflow.cust_addr = txtAddr.Text.Trim();
            _retSaleflow.cust_other1 = txtOther1.Text.Trim();
            _retSaleflow.cust_other2 = txtOther2.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F2 || (keyData == Keys.Enter && txtKey.Focused))
            {
                btnSearch_Click(null, null);
                return true;
            }
            if (keyData == Keys.F3)
            {
                btnNew_Click(null, null);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}

using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 输入营业员：可直接输入编号，或在列表中选择
    /// </summary>
    public partial class FrmInputSaler : FrmBase
    {
        private string _saleMan = string.Empty;
        private string _saleName = string.Empty;

        public FrmInputSaler()
        {
            InitializeComponent();
            dgvSaleMan.AutoGenerateColumns = false;
        }

        public string SaleMan
        {
            get { return _saleMan; }
        }

        public string SaleName
        {
            get { return _saleName; }
        }

        private void FrmInputSaler_Load(object sender, EventArgs e)
        {
            LoadSaleMan();
        }

        private void FrmInputSaler_Shown(object sender, EventArgs e)
        {
            txtSaleMan.Focus();
        }

        private void LoadSaleMan()
        {
            try
            {
                dgvSaleMan.DataSource = RetailGlobal.Bll.getSaleManList(RetailGlobal.BranchNo, txtSaleMan.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        private void txtSaleMan_TextChanged(object sender, EventArgs e)
        {
            LoadSaleMan();
        }

        private void dgvSaleMan_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                txtSaleMan.Text = SIString.TryStr(dgvSaleMan.Rows[e.RowIndex].Cells["colSaleId"].Value).Trim();
                btnOk_Click(null, null);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (dgvSaleMan.Rows.Count > 0 && (keyData == Keys.Up || keyData == Keys.Down) && txtSaleMan.Focused)
            {
                dgvSaleMan.Focus();
            }
            else if (keyData == Keys.Enter && dgvSaleMan.Focused)
            {
                btnOk_Click(null, null);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string code = txtSaleMan.Text.Trim();
            if ((dgvSaleMan.Focused || code == "") && dgvSaleMan.CurrentRow != null)
            {
                code = SIString.TryStr(dgvSaleMan.CurrentRow.Cells["colSaleId"].Value).Trim();
            }
            if (code == "")
            {
                MessageBox.Show("请输入营业员！", RetailGlobal.AppTitle);
                txtSaleMan.Focus();
                return;
            }
            string name = RetailGlobal.Bll.CheckSaler(code, RetailGlobal.BranchNo);
            if (name == "")
            {
                MessageBox.Show(string.Format("营业员[{0}]不存在或已失效！", code), RetailGlobal.AppTitle);
                txtSaleMan.SelectAll();
                txtSaleMan.Focus();
                return;
            }
            _saleMan = code;
            _saleName = name;
            DialogResult = DialogResult.OK;
        }
    }
}

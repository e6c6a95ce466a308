using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 查询操作日志(salelog.db 的 t_rm_operator_log)
    /// </summary>
    public partial class FrmLogQuery : FrmBase
    {
        public FrmLogQuery()
        {
            InitializeComponent();
            dgvList.AutoGenerateColumns = false;
        }

        private void FrmLogQuery_Load(object sender, EventArgs e)
        {
            dtpBegin.Value = RetailGlobal.DefDateTime.Date;
            dtpEnd.Value = RetailGlobal.DefDateTime.Date.AddDays(1).AddMinutes(-1);
            btnQuery_Click(null, null);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            try
            {
                dgvList.DataSource = RetailGlobal.Bll.GetLogFlow(txtKeyword.Text.Trim(), txtMemo.Text.Trim(), dtpBegin.Value, dtpEnd.Value);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        private void FrmLogQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5 || (e.KeyCode == Keys.Enter && !dgvList.Focused))
            {
                btnQuery_Click(null, null);
                e.Handled = true;
            }
        }
    }
}

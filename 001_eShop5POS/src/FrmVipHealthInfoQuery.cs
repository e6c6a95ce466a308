using System;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 会员健康档案查询：按关键字查出会员，显示所选会员的健康档案，确定返回所选卡号
    /// </summary>
    public partial class FrmVipHealthInfoQuery : FrmBase
    {
        private readonly int _vipFlag;

        /// <summary>
        /// 所选会员的卡 ID
        /// </summary>
        public string CardID { get; private set; } = "";

        public FrmVipHealthInfoQuery(string queryType)
        {
            InitializeComponent();
            _vipFlag = queryType == "sav" ? 2 : 0;
            this.gvVip.AutoGenerateColumns = false;
            AddColumn("card_id", "卡ID", 120);
            AddColumn("card_no", "卡号", 120);
            AddColumn("vip_name", "姓名", 100);
            AddColumn("mobile", "手机", 110);
            AddColumn("type_name", "等级", 100);
            this.gvVip.Columns["card_id"].Visible = !RetailGlobal.IsVipNoInvisible;
        }

        private void AddColumn(string name, string header, int width)
        {
            this.gvVip.Columns.Add(new DataGridViewTextBoxColumn { Name = name, DataPropertyName = name, HeaderText = header, Width = width });
        }

        private void FrmVipHealthInfoQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (this.txtKey.Focused && this.txtKey.Text.Trim() != "")
                    btnQuery_Click(null, null);
                else
                    btnOk_Click(null, null);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(null, null);
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            string key = this.txtKey.Text.Trim();
            if (key == "")
                return;
            DataTable dt = RetailGlobal.ServerBll.GetListVipCard(key, _vipFlag, RetailGlobal.VipdctType, false, false);
            this.gvHealth.DataSource = null;
            if (dt == null || dt.Rows.Count == 0)
            {
                this.gvVip.DataSource = null;
                MessageBox.Show(Language.GetString("#0353"), RetailGlobal.AppTitle);
                this.txtKey.SelectAll();
                return;
            }
            this.gvVip.DataSource = dt;
            this.txtKey.Text = "";
            this.gvVip.Focus();
            ShowHealthInfo();
        }

        private void gvVip_SelectionChanged(object sender, EventArgs e)
        {
            ShowHealthInfo();
        }

        private void ShowHealthInfo()
        {
            if (this.gvVip.CurrentRow == null)
                return;
            string cardId = SIString.TryStr(this.gvVip.CurrentRow.Cells["card_id"].Value).Trim();
            try
            {
                this.gvHealth.DataSource = RetailGlobal.ServerBll.GetListVipHealthInfo(cardId);
            }
            catch (Exception ex)
            {
                this.gvHealth.DataSource = null;
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        private void gvVip_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                btnOk_Click(null, null);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.gvVip.CurrentRow == null)
            {
                this.txtKey.Focus();
                return;
            }
            this.CardID = SIString.TryStr(this.gvVip.CurrentRow.Cells["card_id"].Value).Trim();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}

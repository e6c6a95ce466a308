using System;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 会员卡（"vip"）或储值卡（"sav"）查询：按关键字查出会员，确定返回所选卡号
    /// </summary>
    public partial class FrmVipQuery : FrmBase
    {
        private readonly bool _isSav;

        /// <summary>
        /// 所选会员的卡 ID
        /// </summary>
        public string CardID { get; private set; } = "";

        public FrmVipQuery(string queryType)
        {
            InitializeComponent();
            _isSav = queryType == "sav";
            if (_isSav)
                this.Text = this.lblTitle.Text = "储值卡查询";
            this.gvVip.AutoGenerateColumns = false;
            AddColumn("card_id", "卡ID", 110);
            AddColumn("card_no", "卡号", 110);
            AddColumn("vip_name", "姓名", 90);
            AddColumn("mobile", "手机", 100);
            AddColumn("type_name", "等级", 90);
            AddColumn("residual_amt", "余额", 80);
            AddColumn("now_acc_num", "积分", 80);
            this.gvVip.Columns["card_id"].Visible = !RetailGlobal.IsVipNoInvisible;
        }

        private void AddColumn(string name, string header, int width)
        {
            this.gvVip.Columns.Add(new DataGridViewTextBoxColumn { Name = name, DataPropertyName = name, HeaderText = header, Width = width });
        }

        private void FrmVipQuery_KeyDown(object sender, KeyEventArgs e)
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
            DataTable dt = RetailGlobal.ServerBll.GetListVipCard(key, _isSav ? 2 : 0, RetailGlobal.VipdctType, false, false);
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

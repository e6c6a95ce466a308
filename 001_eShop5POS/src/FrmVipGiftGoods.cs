using System;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 会员赠送商品领取：勾选要领取的赠品（item_flag='1'），确定后由调用方加入销售
    /// </summary>
    public partial class FrmVipGiftGoods : FrmBase
    {
        /// <summary>
        /// 赠品表，勾选的行 item_flag 为 '1'
        /// </summary>
        public DataTable dtGiftGoods;

        public FrmVipGiftGoods(DataTable dt)
        {
            InitializeComponent();
            dtGiftGoods = dt;
            if (!dtGiftGoods.Columns.Contains("item_flag"))
                dtGiftGoods.Columns.Add("item_flag", typeof(string));
            foreach (DataRow row in dtGiftGoods.Rows)
            {
                if (SIString.TryStr(row["item_flag"]) != "1")
                    row["item_flag"] = "0";
            }
        }

        private void FrmVipGiftGoods_Load(object sender, EventArgs e)
        {
            this.gvGoods.AutoGenerateColumns = false;
            this.gvGoods.Columns.Add(new DataGridViewCheckBoxColumn { Name = "item_flag", DataPropertyName = "item_flag", HeaderText = "领取", TrueValue = "1", FalseValue = "0", Width = 50 });
            AddColumn("item_no", "货号", 120);
            AddColumn("item_name", "品名", 200);
            AddColumn("gift_nums", "赠送数量", 90);
            this.gvGoods.DataSource = dtGiftGoods;
            this.gvGoods.Focus();
        }

        private void AddColumn(string name, string header, int width)
        {
            if (dtGiftGoods.Columns.Contains(name))
                this.gvGoods.Columns.Add(new DataGridViewTextBoxColumn { Name = name, DataPropertyName = name, HeaderText = header, Width = width });
        }

        private void ToggleCurrent()
        {
            DataRowView row = this.gvGoods.CurrentRow == null ? null : this.gvGoods.CurrentRow.DataBoundItem as DataRowView;
            if (row != null)
            {
                row["item_flag"] = SIString.TryStr(row["item_flag"]) == "1" ? "0" : "1";
                row.EndEdit();   // committed, so the check on OK (dtGiftGoods.Select) sees the tick
            }
        }

        private void gvGoods_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 0)
                ToggleCurrent();
        }

        private void FrmVipGiftGoods_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Space:
                    ToggleCurrent();
                    e.Handled = true;
                    break;
                case Keys.Enter:
                    btnOk_Click(null, null);
                    e.Handled = true;
                    break;
                case Keys.Escape:
                    btnCancel_Click(null, null);
                    break;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dtGiftGoods.Select("item_flag='1'").Length == 0)
            {
                MessageBox.Show("请勾选要领取的赠品！", RetailGlobal.AppTitle);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}

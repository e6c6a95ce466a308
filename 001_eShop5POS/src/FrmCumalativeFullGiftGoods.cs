using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 会员累积买满赠领取：勾选赠品（item_flag='1'）并填领取数量（get_nums），
    /// 每张单据领取的总数不超过该单可领数（"单号|数量"以 '&amp;' 连接）
    /// </summary>
    public partial class FrmCumalativeFullGiftGoods : FrmBase
    {
        private readonly DataTable _dtGoods;
        private readonly Dictionary<string, decimal> _dicSheetNums = new Dictionary<string, decimal>();

        public FrmCumalativeFullGiftGoods(DataTable dtGoods, string sheetAndNums)
        {
            InitializeComponent();
            _dtGoods = dtGoods;
            foreach (string pair in (sheetAndNums ?? "").Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split('|');
                if (parts.Length > 1)
                    _dicSheetNums[parts[0].Trim()] = SIString.TryDec(parts[1].Trim());
            }
            if (!_dtGoods.Columns.Contains("item_flag"))
                _dtGoods.Columns.Add("item_flag", typeof(string));
            if (!_dtGoods.Columns.Contains("get_nums"))
                _dtGoods.Columns.Add("get_nums", typeof(decimal));
            foreach (DataRow row in _dtGoods.Rows)
            {
                if (SIString.TryStr(row["item_flag"]) != "1")
                    row["item_flag"] = "0";
                if (row["get_nums"] == DBNull.Value)
                    row["get_nums"] = 1;
            }
        }

        private void FrmCumalativeFullGiftGoods_Load(object sender, EventArgs e)
        {
            List<string> tips = new List<string>();
            foreach (KeyValuePair<string, decimal> kv in _dicSheetNums)
                tips.Add(kv.Key + "：" + kv.Value.ToString("0.##"));
            this.lblTip.Text = "可领取数量  " + string.Join("  ", tips);
            this.gvGoods.AutoGenerateColumns = false;
            this.gvGoods.Columns.Add(new DataGridViewCheckBoxColumn { Name = "item_flag", DataPropertyName = "item_flag", HeaderText = "领取", TrueValue = "1", FalseValue = "0", Width = 50, ReadOnly = true });
            AddColumn("sheet_no", "单号", 140);
            AddColumn("item_no", "货号", 110);
            AddColumn("item_name", "品名", 170);
            AddColumn("get_nums", "领取数量", 80);
            this.gvGoods.Columns["get_nums"].ReadOnly = false;
            this.gvGoods.DataSource = _dtGoods;
        }

        private void AddColumn(string name, string header, int width)
        {
            if (_dtGoods.Columns.Contains(name))
                this.gvGoods.Columns.Add(new DataGridViewTextBoxColumn { Name = name, DataPropertyName = name, HeaderText = header, Width = width, ReadOnly = true });
        }

        private void ToggleCurrent()
        {
            DataRowView row = this.gvGoods.CurrentRow == null ? null : this.gvGoods.CurrentRow.DataBoundItem as DataRowView;
            if (row != null)
                row.Row["item_flag"] = SIString.TryStr(row["item_flag"]) == "1" ? "0" : "1";
        }

        private void gvGoods_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 0)
                ToggleCurrent();
        }

        private void FrmCumalativeFullGiftGoods_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.gvGoods.IsCurrentCellInEditMode)
                return;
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
            this.gvGoods.EndEdit();
            DataRow[] rows = _dtGoods.Select("item_flag='1'");
            if (rows.Length == 0)
            {
                MessageBox.Show("请勾选要领取的赠品！", RetailGlobal.AppTitle);
                return;
            }
            Dictionary<string, decimal> sums = new Dictionary<string, decimal>();
            foreach (DataRow row in rows)
            {
                decimal num = SIString.TryDec(row["get_nums"]);
                if (num <= 0)
                {
                    MessageBox.Show("领取数量必须大于0！", RetailGlobal.AppTitle);
                    return;
                }
                string sheetNo = SIString.TryStr(row["sheet_no"]).Trim();
                sums[sheetNo] = (sums.ContainsKey(sheetNo) ? sums[sheetNo] : 0) + num;
            }
            foreach (KeyValuePair<string, decimal> kv in sums)
            {
                if (_dicSheetNums.ContainsKey(kv.Key) && kv.Value > _dicSheetNums[kv.Key])
                {
                    MessageBox.Show(string.Format("单据{0}最多可领取{1}件赠品！", kv.Key, _dicSheetNums[kv.Key].ToString("0.##")), RetailGlobal.AppTitle);
                    return;
                }
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}

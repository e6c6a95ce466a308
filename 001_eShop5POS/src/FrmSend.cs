using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 促销赠品选择：列出促销方案（本档次）指定的赠送商品，录入各赠品数量，合计不超过方案的赠送数量。
    /// 确定后 ArrSelectedRow 为数量大于 0 的行（列 item_no、real_qty，批次列 item_barcode、produce_date、valid_date
    /// 由调用方回写）；取消时为 null
    /// </summary>
    public partial class FrmSend : FrmBase
    {
        private t_rm_plan_master _plan;
        private GroupModel _group;
        private decimal _limit;

        public DataGridViewRow[] ArrSelectedRow;

        public FrmSend(t_rm_plan_master planModel, List<t_rm_saleflow> listSaleFlow)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            _plan = planModel;
        }

        /// <summary>
        /// 按套组数量倍增赠送数量
        /// </summary>
        public FrmSend(t_rm_plan_master planModel, GroupModel listItem, List<t_rm_saleflow> listSaleFlow) : this(planModel, listSaleFlow)
        {
            _group = listItem;
        }

        /// <summary>
        /// 惠搭配（W/O）按规则参数后缀的档次取赠品
        /// </summary>
        private bool IsWO
        {
            get { return _plan.range_flag == "W" || _plan.range_flag == "O"; }
        }

        private string Tier
        {
            get
            {
                string tier = (_plan.rule_para ?? "").TrimStart('T', 'R', 'B', 'C');
                return tier == "" ? _plan.row_id.ToString("0") : tier;
            }
        }

        private void FrmSend_Load(object sender, EventArgs e)
        {
            lblPlan.Text = "促销方案：[" + _plan.plan_no + "]" + _plan.plan_name;
            dgvItem.AutoGenerateColumns = false;
            AddColumn("item_no", "货号", 100, true);
            AddColumn("item_subno", "自编码", 100, true);
            AddColumn("item_name", "品名", 180, true);
            AddColumn("unit_no", "单位", 50, true);
            AddColumn("sale_price", "售价", 70, true);
            AddColumn("real_qty", "赠送数量", 80, false);
            foreach (string name in new[] { "item_barcode", "produce_date", "valid_date" })
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.Name = name;
                col.Visible = false;
                dgvItem.Columns.Add(col);
            }

            DataTable qty = IsWO
                ? (_group == null ? RetailGlobal.Bll.GetSendBarcodeQtyWO(_plan.plan_no, Tier) : RetailGlobal.Bll.GetSendBarcodeQtyWO(_plan.plan_no, Tier, _group))
                : (_group == null ? RetailGlobal.Bll.GetSendBarcodeQty(_plan.plan_no, _plan.row_id) : RetailGlobal.Bll.GetSendBarcodeQty(_plan.plan_no, _plan.row_id, _group));
            _limit = 0;
            foreach (DataRow row in qty.Rows)
            {
                _limit += SIString.TryDec(row["rule_val"]);
            }
            lblLimit.Text = qty.Rows.Count == 0 ? "" : "可赠送数量：" + _limit.ToString("0.##");
            QueryItems();
        }

        private void AddColumn(string name, string header, int width, bool readOnly)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.Name = name;
            col.DataPropertyName = name;
            col.HeaderText = header;
            col.Width = width;
            col.ReadOnly = readOnly;
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvItem.Columns.Add(col);
        }

        private void QueryItems()
        {
            string key = txtKeyword.Text.Trim();
            DataTable dt = IsWO ? RetailGlobal.Bll.GetSendBarcodeDataWO(_plan.plan_no, Tier, key) : RetailGlobal.Bll.GetSendBarcodeData(_plan.plan_no, _plan.row_id, key);
            // 多个赠品时由收银员录数量；只有一个时直接带出可赠数量
            foreach (DataRow row in dt.Rows)
            {
                row["real_qty"] = dt.Rows.Count == 1 ? (_limit > 0 ? _limit : 1) : 0;
            }
            dgvItem.DataSource = dt;
            if (dt.Rows.Count > 0)
            {
                dgvItem.CurrentCell = dgvItem.Rows[0].Cells["real_qty"];
                dgvItem.Focus();
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            QueryItems();
        }

        private void txtKeyword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                QueryItems();
                e.SuppressKeyPress = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            dgvItem.EndEdit();
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            decimal total = 0;
            foreach (DataGridViewRow row in dgvItem.Rows)
            {
                decimal qty = SIString.TryDec(row.Cells["real_qty"].Value);
                if (qty < 0)
                {
                    MessageBox.Show("赠送数量不能小于0！", RetailGlobal.AppTitle);
                    return;
                }
                if (qty > 0)
                {
                    total += qty;
                    rows.Add(row);
                }
            }
            if (rows.Count == 0)
            {
                MessageBox.Show("请录入赠品数量！", RetailGlobal.AppTitle);
                return;
            }
            if (_limit > 0 && total > _limit)
            {
                MessageBox.Show("赠品数量合计不能超过" + _limit.ToString("0.##") + "！", RetailGlobal.AppTitle);
                return;
            }
            ArrSelectedRow = rows.ToArray();
            this.DialogResult = DialogResult.OK;
        }

        private void FrmSend_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    txtKeyword.Focus();
                    break;
                case Keys.F2:
                    QueryItems();
                    break;
                case Keys.Enter:
                    if (!txtKeyword.Focused)
                    {
                        btnOK_Click(null, null);
                        e.SuppressKeyPress = true;
                    }
                    break;
            }
        }
    }
}

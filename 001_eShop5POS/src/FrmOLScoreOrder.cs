using System;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 线上积分订单提货：按积分单号（可加商品）查后台订单商品，确认发货后由后台扣减门店库存和会员积分
    /// （OLScoreUpdateStock；会员取订单行的 card_id，积分取各行 score 之和）
    /// </summary>
    public partial class FrmOLScoreOrder : FrmBase
    {
        private DataTable _dt;

        public FrmOLScoreOrder()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        private void FrmOLScoreOrder_Load(object sender, EventArgs e)
        {
            dgvList.AutoGenerateColumns = false;
            AddColumn("item_no", "货号", 110);
            AddColumn("item_name", "品名", 200);
            AddColumn("sale_qnty", "数量", 80);
            AddColumn("score", "积分", 80);
            AddColumn("card_id", "会员卡号", 120);
            txtFlowNo.Focus();
        }

        private void AddColumn(string name, string header, int width)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.Name = name;
            col.DataPropertyName = name;
            col.HeaderText = header;
            col.Width = width;
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvList.Columns.Add(col);
        }

        private void QueryOrder()
        {
            string flowNo = txtFlowNo.Text.Trim();
            if (string.IsNullOrEmpty(flowNo))
            {
                MessageBox.Show("请输入积分单号！", RetailGlobal.AppTitle);
                txtFlowNo.Focus();
                return;
            }
            try
            {
                _dt = RetailGlobal.ServerBll.OLScoreItembarcode(flowNo, txtItemNo.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return;
            }
            dgvList.DataSource = _dt;
            if (_dt == null || _dt.Rows.Count == 0)
            {
                lblInfo.Text = "";
                MessageBox.Show("没有找到该积分订单的商品！", RetailGlobal.AppTitle);
                return;
            }
            lblInfo.Text = string.Format("会员卡号：{0}    积分合计：{1}", _dt.Rows[0]["card_id"], TotalScore());
        }

        private decimal TotalScore()
        {
            decimal total = 0;
            foreach (DataRow row in _dt.Rows)
            {
                total += SIString.TryDec(row["score"]);
            }
            return total;
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            QueryOrder();
        }

        private void txtQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                QueryOrder();
                e.SuppressKeyPress = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_dt == null || _dt.Rows.Count == 0)
            {
                MessageBox.Show("请先查询积分订单！", RetailGlobal.AppTitle);
                return;
            }
            if (MessageBox.Show("确认积分订单[" + txtFlowNo.Text.Trim() + "]发货？", RetailGlobal.AppTitle, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            try
            {
                if (!RetailGlobal.ServerBll.OLScoreUpdateStock(_dt, true, RetailGlobal.BranchNo, SIString.TryStr(_dt.Rows[0]["card_id"]), RetailGlobal.CashierNo, TotalScore()))
                {
                    MessageBox.Show("发货失败，请检查网络！", RetailGlobal.AppTitle);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return;
            }
            MessageBox.Show("发货成功！", RetailGlobal.AppTitle);
            this.DialogResult = DialogResult.OK;
        }

        private void FrmOLScoreOrder_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    txtFlowNo.Focus();
                    break;
                case Keys.F2:
                    txtItemNo.Focus();
                    break;
                case Keys.F3:
                    QueryOrder();
                    break;
                case Keys.F5:
                    btnOK_Click(null, null);
                    break;
            }
        }
    }
}

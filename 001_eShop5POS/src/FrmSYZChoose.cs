using System;
using System.Data;
using System.Windows.Forms;
using eShop5POS.Device;

namespace eShop5POS
{
    /// <summary>
    /// 电信商户翼支付：订单查询、订单对账与申请退款
    /// </summary>
    public partial class FrmSYZChoose : FrmBase
    {
        private const string Version = "V1.0";

        public FrmSYZChoose()
        {
            InitializeComponent();
        }

        private void FrmSYZChoose_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            using (FrmSYZSearch frm = new FrmSYZSearch())
            {
                frm.ShowDialog();
            }
        }

        private void btnBill_Click(object sender, EventArgs e)
        {
            string msg = "";
            DataTable dt = YZF_HD.GetReconciliation(this.dtpDate.Value.ToString("yyyyMMdd"), Version, ref msg);
            if (dt == null || !string.IsNullOrEmpty(msg))
            {
                MessageBox.Show(string.IsNullOrEmpty(msg) ? "订单对账失败" : msg, RetailGlobal.AppTitle);
                return;
            }
            this.gvBill.DataSource = dt;
        }

        private void gvBill_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DataRowView row = this.gvBill.CurrentRow == null ? null : this.gvBill.CurrentRow.DataBoundItem as DataRowView;
            if (row != null && row.Row.Table.Columns.Contains("out_trade_no"))
            {
                this.txtTradeNo.Text = SIString.TryStr(row["out_trade_no"]);
                this.txtRefund.Text = SIString.TryStr(row["total_amount"]);
            }
        }

        private void btnRefund_Click(object sender, EventArgs e)
        {
            string tradeNo = this.txtTradeNo.Text.Trim();
            decimal amt = SIString.TryDec(this.txtRefund.Text.Trim());
            if (tradeNo == "" || amt <= 0)
            {
                MessageBox.Show("请输入商户订单号和退款金额！", RetailGlobal.AppTitle);
                return;
            }
            string oper = RetailGlobal.CashierNo, msg = "";
            if (!Gfunc.PosCheckGrant(ref oper, PosGrant.Return, ref msg))
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }
            if (MessageBox.Show(string.Format("确定对订单{0}退款{1}元？", tradeNo, amt.ToString("0.00")), RetailGlobal.AppTitle, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            string refundNo = tradeNo + "R" + DateTime.Now.ToString("HHmmss");
            if (YZF_HD.GetReturns(amt, tradeNo, refundNo, Version, ref msg))
            {
                MessageBox.Show("退款成功！", RetailGlobal.AppTitle);
                this.txtTradeNo.Text = this.txtRefund.Text = "";
            }
            else
            {
                MessageBox.Show("退款失败：" + msg, RetailGlobal.AppTitle);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

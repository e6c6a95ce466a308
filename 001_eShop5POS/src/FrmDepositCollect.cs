using System;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 订金收取/返还：收取时录入客户资料和金额，经 FrmCustOrderPayWay 选付款方式（扫码付在其中完成）；
    /// 返还时按订金单号带出客户资料和金额，经 FrmCustOrderPayWayByCancel 选退款方式。
    /// 确定后 CusOrder（pay_way 为所选付款方式）、TradeNo、PayCard 交给调用方保存
    /// </summary>
    public partial class FrmDepositCollect : FrmBase
    {
        private bool _isReturn;
        private string _flowNo;

        public WebServicePosInfo.t_rm_salespe_info CusOrder { get; private set; }
        public string TradeNo { get; private set; } = "";
        public string PayCard { get; private set; } = "";

        public FrmDepositCollect(bool isReturn, string flowNo)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            _isReturn = isReturn;
            _flowNo = flowNo;
        }

        private void FrmDepositCollect_Load(object sender, EventArgs e)
        {
            if (!_isReturn)
            {
                txtCustNo.Focus();
                return;
            }
            lblTitle.Text = "订金返还";
            lblFlowNo.Text = "订金单号：" + _flowNo;
            DataTable dt = RetailGlobal.ServerBll.GetDepositQuery(RetailGlobal.BranchNo, _flowNo, "DJ");
            if (dt == null || dt.Rows.Count == 0)
            {
                MessageBox.Show("请输入正确的订金单号!", RetailGlobal.AppTitle);
                this.Close();
                return;
            }
            DataRow row = dt.Rows[0];
            txtCustNo.Text = row["temp_cust_no"].ToString();
            txtCustName.Text = row["cust_name"].ToString();
            txtCustMan.Text = row["cust_man"].ToString();
            txtCustTel.Text = row["cust_tel"].ToString();
            txtCustAddr.Text = row["cust_addr"].ToString();
            txtOther1.Text = row["cust_other1"].ToString();
            txtOther2.Text = row["cust_other2"].ToString();
            txtAmt.Text = SIString.TryDec(row["sale_amt"]).ToString("0.00");
            foreach (Control c in this.Controls)
            {
                if (c is TextBox)
                {
                    ((TextBox)c).ReadOnly = true;
                }
            }
            btnOK.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            decimal amt = SIString.TryDec(txtAmt.Text.Trim());
            if (amt <= 0)
            {
                MessageBox.Show(_isReturn ? "该订金金额为0，无需返还！" : "请输入订金金额！", RetailGlobal.AppTitle);
                txtAmt.Focus();
                return;
            }
            if (!_isReturn && string.IsNullOrEmpty(txtCustName.Text.Trim()) && string.IsNullOrEmpty(txtCustTel.Text.Trim()))
            {
                MessageBox.Show("请输入客户名称或电话！", RetailGlobal.AppTitle);
                txtCustName.Focus();
                return;
            }
            string payWay;
            if (_isReturn)
            {
                FrmCustOrderPayWayByCancel frm = new FrmCustOrderPayWayByCancel(amt, OrderPayWay.RMB, txtCustNo.Text.Trim());
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                payWay = frm.PayWay.ToString();
                PayCard = frm.PayCard ?? "";
            }
            else
            {
                FrmCustOrderPayWay frm = new FrmCustOrderPayWay(amt, OrderPayWay.RMB, txtCustNo.Text.Trim());
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                payWay = RetailGlobal.OrderDiyPayment ? frm.PayWayNew : frm.PayWay.ToString();
                amt = frm.OrderAmt;
                TradeNo = frm.RetTradeNo ?? "";
                PayCard = frm.PayCard ?? "";
            }
            WebServicePosInfo.t_rm_salespe_info order = new WebServicePosInfo.t_rm_salespe_info();
            // 收取时单号即调用方随后记付款流水所用的当前流水号
            order.flow_no = _isReturn ? _flowNo : Gfunc.GetFlowNo();
            order.branch_no = RetailGlobal.BranchNo;
            order.temp_cust_no = txtCustNo.Text.Trim();
            order.cust_name = txtCustName.Text.Trim();
            order.cust_man = txtCustMan.Text.Trim();
            order.cust_tel = txtCustTel.Text.Trim();
            order.cust_addr = txtCustAddr.Text.Trim();
            order.cust_other1 = txtOther1.Text.Trim();
            order.cust_other2 = txtOther2.Text.Trim();
            order.sale_amt = amt;
            order.pay_way = payWay;
            order.oper_id = RetailGlobal.CashierNo;
            order.oper_date = DateTime.Now;
            order.pay_flag = "0";
            order.com_flag = "0";
            CusOrder = order;
            this.DialogResult = DialogResult.OK;
        }

        private void FrmDepositCollect_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox[] keys = { txtCustNo, txtCustName, txtCustMan, txtCustTel, txtCustAddr, txtOther1, txtOther2, txtAmt };
            int i = e.KeyCode - Keys.F1;
            if (i >= 0 && i < keys.Length)
            {
                keys[i].Focus();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                btnOK_Click(null, null);
                e.SuppressKeyPress = true;
            }
        }
    }
}

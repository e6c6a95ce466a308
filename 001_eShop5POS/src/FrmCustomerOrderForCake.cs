using System;
using System.Collections.Generic;
using System.Windows.Forms;
using eShop5POS.MODEL;
using t_rm_saleflow = EVMETOR.MODEL.t_rm_saleflow;

namespace eShop5POS
{
    /// <summary>
    /// 蛋糕（客户）订货：录入客户、提货时间和预付订金，经 FrmCustOrderPayWay 收订金
    /// （允许组合付款时逐笔收到订金收齐，各笔记入 payWayQuery）。
    /// 确定后 CusOrder、FlowNo、TradeNo、PayCard 交给调用方保存订单
    /// </summary>
    public partial class FrmCustomerOrderForCake : FrmBase
    {
        private decimal _saleAmt;
        private List<t_rm_saleflow> _listSaleFlow;

        public t_rm_cusorder CusOrder { get; private set; }
        public string FlowNo { get; private set; } = "";
        public string TradeNo { get; private set; } = "";
        public string PayCard { get; private set; } = "";
        public List<PayWayAndAmount> payWayQuery = new List<PayWayAndAmount>();

        public FrmCustomerOrderForCake(decimal saleAmt, string cardNo, string cusName, string cusTel, string cusAddr, List<t_rm_saleflow> listSaleFlow)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            _saleAmt = saleAmt;
            _listSaleFlow = listSaleFlow;
            txtCusNo.Text = cardNo;
            txtCusName.Text = cusName;
            txtCusTel.Text = cusTel;
            txtCusAddr.Text = cusAddr;
        }

        private void FrmCustomerOrderForCake_Load(object sender, EventArgs e)
        {
            lblSaleAmt.Text = _saleAmt.ToString("0.00") + "（" + _listSaleFlow.Count + "个商品）";
            txtOrdAmt.Text = _saleAmt.ToString("0.00");
            dtpPick.Value = DateTime.Now.AddDays(1);
            txtCusName.Focus();
        }

        /// <summary>
        /// 付款方式编码：自定义付款方式时取 PayWayNew
        /// </summary>
        private static string PayWayCode(FrmCustOrderPayWay frm)
        {
            return RetailGlobal.OrderDiyPayment ? frm.PayWayNew : frm.PayWay.ToString();
        }

        private void TakeResult(FrmCustOrderPayWay frm)
        {
            if (!string.IsNullOrEmpty(frm.FlowNo))
            {
                FlowNo = frm.FlowNo;
            }
            if (!string.IsNullOrEmpty(frm.RetTradeNo))
            {
                TradeNo = frm.RetTradeNo;
            }
            if (!string.IsNullOrEmpty(frm.PayCard))
            {
                PayCard = frm.PayCard;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtCusName.Text.Trim()) || string.IsNullOrEmpty(txtCusTel.Text.Trim()))
            {
                MessageBox.Show("请输入客户名称和电话！", RetailGlobal.AppTitle);
                txtCusName.Focus();
                return;
            }
            if (dtpPick.Value < DateTime.Now)
            {
                MessageBox.Show("提货时间不能早于当前时间！", RetailGlobal.AppTitle);
                dtpPick.Focus();
                return;
            }
            decimal ordAmt = SIString.TryDec(txtOrdAmt.Text.Trim());
            if (ordAmt < 0 || ordAmt > _saleAmt)
            {
                MessageBox.Show("预付订金须在0到订单金额之间！", RetailGlobal.AppTitle);
                txtOrdAmt.Focus();
                return;
            }
            string cardNo = txtCusNo.Text.Trim();
            string payWay;
            payWayQuery = new List<PayWayAndAmount>();
            if (RetailGlobal.OrderPayMore)
            {
                // 组合付款：每次收一笔，直到订金收齐
                decimal remain = ordAmt;
                payWay = "RMB";
                do
                {
                    FrmCustOrderPayWay frm = new FrmCustOrderPayWay(remain, OrderPayWay.RMB, cardNo);
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        if (payWayQuery.Count > 0)
                        {
                            MessageBox.Show("订金未收齐，订货取消！已付部分可在[取货]-[异常处理]中退款。", RetailGlobal.AppTitle);
                        }
                        return;
                    }
                    payWay = PayWayCode(frm);
                    payWayQuery.Add(new PayWayAndAmount { payWay = payWay, payAmount = frm.OrderAmt });
                    TakeResult(frm);
                    remain -= frm.OrderAmt;
                }
                while (remain > 0);
            }
            else
            {
                FrmCustOrderPayWay frm = new FrmCustOrderPayWay(ordAmt, OrderPayWay.RMB, cardNo);
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                payWay = PayWayCode(frm);
                TakeResult(frm);
            }
            t_rm_cusorder order = new t_rm_cusorder();
            order.CusNo = cardNo;
            order.CardNo = cardNo;
            order.CusName = txtCusName.Text.Trim();
            order.CusTel = txtCusTel.Text.Trim();
            order.CusAddr = txtCusAddr.Text.Trim();
            order.Memo = txtMemo.Text.Trim();
            order.OrdDate = dtpPick.Value;
            order.PickDateTime = dtpPick.Value;
            order.CusOrdAmt = ordAmt;
            order.order_amt = ordAmt;
            order.SaleAmount = _saleAmt;
            order.PayWay = payWay;
            order.OrderPayWay = payWay;
            order.TradeNo = TradeNo;
            order.PickBranchNo = RetailGlobal.BranchNo;
            order.deal_branch_no = RetailGlobal.BranchNo;
            CusOrder = order;
            this.DialogResult = DialogResult.OK;
        }

        private void FrmCustomerOrderForCake_KeyDown(object sender, KeyEventArgs e)
        {
            Control[] keys = { txtCusNo, txtCusName, txtCusTel, txtCusAddr, dtpPick, txtMemo, txtOrdAmt };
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

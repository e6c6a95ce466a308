using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using eShop5POS.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 非交易收支（附加单据）：现金收入（sell_way '+'）或支出（'-'），以收支项目为备注；
    /// 先存后台（SaveFJYBill），成功后记本地付款流水、开钱箱并按 pos_fjypay_num 份数打印
    /// </summary>
    public partial class FrmFJYBill : FrmBase
    {
        public FrmFJYBill()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        private void FrmFJYBill_Load(object sender, EventArgs e)
        {
            txtMemo.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string memo = txtMemo.Text.Trim();
            if (string.IsNullOrEmpty(memo))
            {
                MessageBox.Show("请输入收支项目！", RetailGlobal.AppTitle);
                txtMemo.Focus();
                return;
            }
            decimal amt = SIString.TryDec(txtAmt.Text.Trim());
            if (amt <= 0)
            {
                MessageBox.Show("请输入金额！", RetailGlobal.AppTitle);
                txtAmt.Focus();
                return;
            }
            char sellWay = rbIn.Checked ? '+' : '-';
            string flowNo = Gfunc.GetFlowNo();
            DateTime operDate = RetailGlobal.Bll.GetOperDataTime();

            DataTable dt = new DataTable("FJYBill");
            foreach (string col in new[] { "flow_id", "flow_no", "branch_no", "sell_way", "sale_amount", "pay_way", "coin_no", "coin_rate", "pay_amount",
                "oper_date", "oper_id", "counter_no", "sale_man", "cashier_no", "memo", "pay_flag", "com_flag" })
            {
                dt.Columns.Add(col);
            }
            dt.Rows.Add(1, flowNo, RetailGlobal.BranchNo, sellWay.ToString(), amt, "RMB", "RMB", 1.00m, amt,
                operDate, RetailGlobal.CashierNo, RetailGlobal.CounterNo, RetailGlobal.SaleMan, RetailGlobal.CashierNo, memo, 1, 1);
            try
            {
                if (!RetailGlobal.ServerBll.SaveFJYBill(dt))
                {
                    MessageBox.Show("保存失败，请检查网络！", RetailGlobal.AppTitle);
                    return;
                }
                t_rm_payflow pay = new t_rm_payflow();
                pay.rdm_no = Gfunc.GetRandNo();
                pay.flow_no = flowNo;
                pay.flow_id = 1;
                pay.branch_no = RetailGlobal.BranchNo;
                pay.counter_no = RetailGlobal.CounterNo;
                pay.sale_man = RetailGlobal.SaleMan;
                pay.oper_id = RetailGlobal.CashierNo;
                pay.sell_way = sellWay;
                pay.pay_way = "RMB";
                pay.coin_rate = 1;
                pay.sale_amount = amt;
                pay.pay_amount = amt;
                pay.card_id = "";
                pay.vip_no = "";
                pay.memo = memo;
                pay.oper_date = operDate;
                RetailGlobal.Bll.SaveFJYBill(pay);
                Gfunc.SetFlowNo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return;
            }
            Print(flowNo, sellWay, amt, memo);
            MessageBox.Show("保存成功！", RetailGlobal.AppTitle);
            this.DialogResult = DialogResult.OK;
        }

        private void Print(string flowNo, char sellWay, decimal amt, string memo)
        {
            int copies = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "pos_fjypay_num", "1", RetailGlobal.InitFile), 1);
            if (string.IsNullOrEmpty(RetailGlobal.PrinterName) || copies <= 0)
            {
                return;
            }
            List<string> head = new List<string>();
            head.Add("分店：" + RetailGlobal.BranchName + "   收银员：" + RetailGlobal.CashierName);
            head.Add(flowNo);
            head.Add(DateTime.Now.ToString("yyyy.MM.dd HH:mm"));
            List<string> body = new List<string>();
            body.Add((sellWay == '+' ? "非交易收入：" : "非交易支出：") + amt.ToString(RetailGlobal.PosSaleAmtPoint));
            body.Add("收支项目：" + memo);
            try
            {
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                for (int i = 0; i < copies; i++)
                {
                    Gfunc.ListWinPrtStrClear();
                    Gfunc.PrintHeader(flowNo, false);
                    Gfunc.PrintFJYAtOnce(head, body);
                    // 只在第一份开钱箱
                    if (i == 0)
                    {
                        Gfunc.SendToPrint(true);
                    }
                    else
                    {
                        Gfunc.SendToPrintNoOpenCashBox();
                    }
                }
                RetailGlobal.PosPrinter.ClosePrinter();
            }
            catch (Exception ex)
            {
                MessageBox.Show("打印失败：" + ex.Message, RetailGlobal.AppTitle);
            }
        }

        private void FrmFJYBill_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    rbIn.Checked = true;
                    break;
                case Keys.F2:
                    rbOut.Checked = true;
                    break;
                case Keys.F3:
                    txtMemo.Focus();
                    break;
                case Keys.F4:
                    txtAmt.Focus();
                    break;
                case Keys.Enter:
                    btnOK_Click(null, null);
                    e.SuppressKeyPress = true;
                    break;
            }
        }
    }
}

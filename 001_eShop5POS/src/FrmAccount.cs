using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 收银对账：按付款方式汇总本收银员本班次的收款，可打印，交班后退出登录
    /// </summary>
    public partial class FrmAccount : FrmBase
    {
        private bool _isLogout;
        private DataTable _dtPay;
        private decimal _sumAmt;

        public FrmAccount()
        {
            InitializeComponent();
            dgvPay.AutoGenerateColumns = false;
        }

        /// <summary>
        /// 交班成功，调用方需注销收银员并回到登录界面
        /// </summary>
        public bool IsLogout
        {
            get { return _isLogout; }
        }

        private void FrmAccount_Load(object sender, EventArgs e)
        {
            lblCashier.Text = string.Format("收银员：[{0}]{1}", RetailGlobal.CashierNo, RetailGlobal.CashierName);
            lblPos.Text = string.Format("门店：{0}  POS机：{1}", RetailGlobal.BranchNo, RetailGlobal.PosId);
            DateTime dtStart, dtEnd;
            bool hasData;
            DateTime? dtLast = RetailGlobal.Bll.GetLastAccountTime();
            RetailGlobal.Bll.GetQueryPeriod(dtLast, out dtStart, out dtEnd, out hasData);
            if (!hasData && !dtLast.HasValue)
            {
                dtStart = RetailGlobal.DefDateTime.Date;
            }
            dtpStart.Value = dtStart;
            dtpEnd.Value = RetailGlobal.DefDateTime > dtEnd ? RetailGlobal.DefDateTime : dtEnd;
            dtpStart.Enabled = RetailGlobal.IsModifyAccTime;
            Query();
        }

        private void Query()
        {
            try
            {
                DataSet ds = RetailGlobal.Bll.GetPayCash2(RetailGlobal.BranchNo, RetailGlobal.CashierNo, dtpStart.Value, dtpEnd.Value);
                _dtPay = new DataTable();
                _dtPay.Columns.Add("pay_name", typeof(string));
                _dtPay.Columns.Add("sell_name", typeof(string));
                _dtPay.Columns.Add("memo_name", typeof(string));
                _dtPay.Columns.Add("count", typeof(int));
                _dtPay.Columns.Add("amount", typeof(decimal));
                foreach (DataRow row in ds.Tables["t_rm_jycash_info"].Rows)
                {
                    string payWay = SIString.TryStr(row["pay_way"]).Trim();
                    string payName = payWay;
                    decimal rate = 1;
                    RetailGlobal.Bll.GetPaymentInfo(payWay, ref payName, ref rate);
                    _dtPay.Rows.Add("[" + payWay + "]" + payName, SellWayName(SIString.TryStr(row["sell_way"])),
                        MemoName(SIString.TryStr(row["memo"])), SIString.TryInt(row["count"]),
                        Math.Round(SIString.TryDec(row["amount"]), 2));
                }
                dgvPay.DataSource = _dtPay;
                lblSale.Text = CountAmt("销售：", ds.Tables["t_rm_salecash_info"]);
                lblReturn.Text = CountAmt("退货：", ds.Tables["t_rm_returncash_info"]);
                _sumAmt = RetailGlobal.Bll.GetSumAccountAmt(dtpStart.Value, dtpEnd.Value);
                lblTotal.Text = "应交金额：" + _sumAmt.ToString("0.00");
            }
            catch (Exception ex)
            {
                MessageBox.Show("查询对账数据失败：" + ex.Message, RetailGlobal.AppTitle);
            }
        }

        private static string CountAmt(string title, DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return title + "0笔  0.00";
            }
            return string.Format("{0}{1}笔  {2}", title, SIString.TryInt(dt.Rows[0]["count"]), SIString.TryDec(dt.Rows[0]["amount"]).ToString("0.00"));
        }

        private static string SellWayName(string sellWay)
        {
            switch (sellWay)
            {
                case "A": return "销售";
                case "B": return "退货";
                default: return sellWay;
            }
        }

        /// <summary>
        /// GetPayCash2 把付款备注归成代码，这里还原成名称
        /// </summary>
        private static string MemoName(string memo)
        {
            switch (memo)
            {
                case "0": return "";
                case "1": return "储值项目";
                case "2": return "储值卡充值";
                case "3": return "储值卡项目充值";
                case "4": return "挂账回款";
                case "5": return "收订金";
                case "6": return "退订金";
                case "50": return "订金收取";
                case "60": return "订金返还";
                case "7": return "计次/套餐充值";
                case "8": return "计次/套餐退单";
                case "9": return "券包销售";
                case "10": return "PLUS会员购买";
                case "14": return "积分兑换";
                default: return memo;
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            Query();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (_dtPay == null)
            {
                return;
            }
            int len = RetailGlobal.PrtLen > 0 ? RetailGlobal.PrtLen : 32;
            List<string> lines = new List<string>();
            lines.Add(Gfunc.PrintStrAlign("收银对账单", len, TextAlign.Center));
            lines.Add(lblCashier.Text);
            lines.Add(lblPos.Text);
            lines.Add("开始：" + dtpStart.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            lines.Add("结束：" + dtpEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            lines.Add("".PadLeft(len, '-'));
            foreach (DataRow row in _dtPay.Rows)
            {
                string left = row["pay_name"] + " " + row["sell_name"] + " " + row["memo_name"];
                string right = row["count"] + "笔 " + SIString.TryDec(row["amount"]).ToString("0.00");
                lines.Add(Gfunc.PrintStrAlign(left, len - 16, TextAlign.Left) + Gfunc.PrintStrAlign(right, 16, TextAlign.Right));
            }
            lines.Add("".PadLeft(len, '-'));
            lines.Add(lblSale.Text);
            lines.Add(lblReturn.Text);
            lines.Add(lblTotal.Text);
            lines.Add("打印时间：" + RetailGlobal.DefDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
            try
            {
                RetailGlobal.PosPrinter.ClosePrinter();
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                foreach (string line in lines)
                {
                    RetailGlobal.PosPrinter.PrintOut(line + "\r\n");
                }
                RetailGlobal.PosPrinter.FooterEmptyLine();
                RetailGlobal.PosPrinter.PrintCut();
                RetailGlobal.PosPrinter.ClosePrinter();
            }
            catch (Exception ex)
            {
                MessageBox.Show("打印失败：" + ex.Message, RetailGlobal.AppTitle);
            }
        }

        private void btnHandOver_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要交班吗？交班后将退出当前收银员。", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            string errMsg;
            if (!RetailGlobal.Bll.InsertAccountRecord(dtpStart.Value, dtpEnd.Value, _sumAmt, out errMsg))
            {
                MessageBox.Show("交班失败：" + errMsg, RetailGlobal.AppTitle);
                return;
            }
            _isLogout = true;
            DialogResult = DialogResult.OK;
        }

        private void FrmAccount_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F5:
                    btnQuery_Click(null, null);
                    break;
                case Keys.F6:
                    btnPrint_Click(null, null);
                    break;
                case Keys.F8:
                    btnHandOver_Click(null, null);
                    break;
                default:
                    return;
            }
            e.Handled = true;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using eShop5POS.Commen;

namespace eShop5POS
{
    /// <summary>
    /// 物品租赁：按后台租赁项目录入租赁数量，收租金和保管金（先存后台再记本地，打印租赁单）；
    /// 归还：按租赁单号列出未还物品，选中一项归还并退回其保管金
    /// </summary>
    public partial class FrmRentService : FrmBase
    {
        private DataTable _rentDt;
        private DataTable _retDt;

        public FrmRentService()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        private void FrmRentService_Load(object sender, EventArgs e)
        {
            dgvRent.AutoGenerateColumns = false;
            AddColumn(dgvRent, "trans_no", "项目编码", 90, true);
            AddColumn(dgvRent, "trans_name", "项目名称", 170, true);
            AddColumn(dgvRent, "qty", "可租数量", 80, true);
            AddColumn(dgvRent, "rent_price", "租金单价", 80, true);
            AddColumn(dgvRent, "cost_price", "保管单价", 80, true);
            AddColumn(dgvRent, "num", "租赁数量", 80, false);
            AddColumn(dgvRent, "amt", "金额", 80, true);
            dgvReturn.AutoGenerateColumns = false;
            AddColumn(dgvReturn, "trans_no", "项目编码", 100, true);
            AddColumn(dgvReturn, "trans_name", "项目名称", 200, true);
            AddColumn(dgvReturn, "sale_qty", "租赁数量", 100, true);
            AddColumn(dgvReturn, "cost_price", "保管单价", 100, true);
            AddColumn(dgvReturn, "cost_amt", "保管金额", 100, true);

            // 只列不需设备或扫码的付款方式
            List<MODEL.t_bd_payment_info> list = RetailGlobal.Bll.GetPaymentInfo(" pay_flag = '0' and (pay_way = 'RMB' OR (pay_memo<>'系统默认' and pay_way<>'WZF')) order by pay_way desc ");
            if (list != null)
            {
                foreach (MODEL.t_bd_payment_info model in list)
                {
                    if (model.acc_flag != '1')
                    {
                        cboPayment.Items.Add(new ListItem(model.pay_name, model.pay_way.ToUpper().Trim()));
                    }
                }
            }
            if (cboPayment.Items.Count == 0)
            {
                cboPayment.Items.Add(new ListItem("人民币", "RMB"));
            }
            cboPayment.DisplayMember = "Key";
            cboPayment.SelectedIndex = 0;

            try
            {
                _rentDt = RetailGlobal.ServerBll.GetRentProject(RetailGlobal.BranchNo);
                dgvRent.DataSource = _rentDt;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        private static void AddColumn(DataGridView dgv, string name, string header, int width, bool readOnly)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.Name = name;
            col.DataPropertyName = name;
            col.HeaderText = header;
            col.Width = width;
            col.ReadOnly = readOnly;
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgv.Columns.Add(col);
        }

        private string PayWay
        {
            get { return ((ListItem)cboPayment.SelectedItem).Value; }
        }

        private void dgvRent_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataRow row = _rentDt.Rows[e.RowIndex];
            decimal num = SIString.TryDec(row["num"]);
            if (num < 0 || num > SIString.TryDec(row["qty"]))
            {
                MessageBox.Show("租赁数量须在0到可租数量之间！", RetailGlobal.AppTitle);
                num = 0;
            }
            row["num"] = num.ToString("0.##");
            row["amt"] = ((SIString.TryDec(row["rent_price"]) + SIString.TryDec(row["cost_price"])) * num).ToString("0.00");
            decimal sum = 0;
            foreach (DataRow r in _rentDt.Rows)
            {
                sum += SIString.TryDec(r["amt"]);
            }
            lblAmt.Text = sum.ToString("0.00");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            dgvRent.EndEdit();
            if (_rentDt == null)
            {
                return;
            }
            string flowNo = Gfunc.GetFlowNo();
            List<t_is_lend_flow> list = new List<t_is_lend_flow>();
            List<string> body = new List<string>();
            decimal total = 0;
            foreach (DataRow row in _rentDt.Rows)
            {
                decimal num = SIString.TryDec(row["num"]);
                if (num <= 0)
                {
                    continue;
                }
                t_is_lend_flow flow = new t_is_lend_flow();
                flow.flow_no = flowNo;
                flow.trans_no = row["trans_no"].ToString();
                flow.c_name = txtCusName.Text.Trim();
                flow.c_address = txtCusAddr.Text.Trim();
                flow.c_tel = txtCusTel.Text.Trim();
                flow.memo = txtMemo.Text.Trim();
                flow.oper_id = RetailGlobal.CashierNo;
                flow.sale_qty = num;
                flow.rent_price = SIString.TryDec(row["rent_price"]);
                flow.rent_amt = Math.Round(flow.rent_price.Value * num, 2, MidpointRounding.AwayFromZero);
                flow.cost_price = SIString.TryDec(row["cost_price"]);
                flow.cost_amt = Math.Round(flow.cost_price.Value * num, 2, MidpointRounding.AwayFromZero);
                total += flow.rent_amt.Value + flow.cost_amt.Value;
                list.Add(flow);
                body.Add(string.Format("{0} x{1}  租金{2:0.00} 保管金{3:0.00}", row["trans_name"], num.ToString("0.##"), flow.rent_amt, flow.cost_amt));
            }
            if (list.Count == 0)
            {
                MessageBox.Show("请录入租赁数量！", RetailGlobal.AppTitle);
                return;
            }
            if (string.IsNullOrEmpty(txtCusName.Text.Trim()) || string.IsNullOrEmpty(txtCusTel.Text.Trim()))
            {
                MessageBox.Show("请输入客户姓名和电话！", RetailGlobal.AppTitle);
                txtCusName.Focus();
                return;
            }
            if (MessageBox.Show(string.Format("{0}项租赁，合计金额：{1:0.00} \n确认租赁？", list.Count, total), RetailGlobal.AppTitle, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            try
            {
                // 后台存成功后才记本地
                if (!RetailGlobal.ServerBll.SaveRentProjectFlow(RetailGlobal.BranchNo, RetailGlobal.CashierNo, "", flowNo, total.ToString(), RetailGlobal.SaleMan, txtMemo.Text.Trim(), PayWay, list))
                {
                    MessageBox.Show("租赁失败，请检查程序是否断网！", RetailGlobal.AppTitle);
                    return;
                }
                RetailGlobal.Bll.SaveRentProjectFlow(RetailGlobal.BranchNo, RetailGlobal.CashierNo, "", flowNo, total.ToString(), RetailGlobal.SaleMan, txtMemo.Text.Trim(), PayWay, list);
                Gfunc.SetFlowNo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return;
            }
            body.Add("合计：" + total.ToString(RetailGlobal.PosSaleAmtPoint) + "  " + ((ListItem)cboPayment.SelectedItem).Key);
            body.Add("客户：" + txtCusName.Text.Trim() + "  " + txtCusTel.Text.Trim());
            Print("物品租赁", flowNo, body);
            MessageBox.Show("租赁成功，租赁单号：" + flowNo, RetailGlobal.AppTitle);
            this.DialogResult = DialogResult.OK;
        }

        private void QueryReturn()
        {
            string flowNo = txtRetFlowNo.Text.Trim();
            if (string.IsNullOrEmpty(flowNo))
            {
                MessageBox.Show("请输入租赁单号！", RetailGlobal.AppTitle);
                txtRetFlowNo.Focus();
                return;
            }
            try
            {
                _retDt = RetailGlobal.ServerBll.GetRentProjectByFlowNo(flowNo, "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return;
            }
            dgvReturn.DataSource = _retDt;
            if (_retDt == null || _retDt.Rows.Count == 0)
            {
                MessageBox.Show("没有该租赁单的未还物品！", RetailGlobal.AppTitle);
            }
            else
            {
                dgvReturn.Focus();
            }
        }

        private void btnRetQuery_Click(object sender, EventArgs e)
        {
            QueryReturn();
        }

        private void txtRetFlowNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                QueryReturn();
                e.SuppressKeyPress = true;
            }
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            if (dgvReturn.CurrentRow == null || _retDt == null)
            {
                MessageBox.Show("请选择归还的物品！", RetailGlobal.AppTitle);
                return;
            }
            DataRow row = _retDt.Rows[dgvReturn.CurrentRow.Index];
            string oldFlowNo = row["flow_no"].ToString();
            string transNo = row["trans_no"].ToString();
            string amt = SIString.TryDec(row["cost_amt"]).ToString("0.00");
            if (MessageBox.Show("归还[" + row["trans_name"] + "]，退保管金 " + amt + " ？", RetailGlobal.AppTitle, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            string flowNo = Gfunc.GetFlowNo();
            try
            {
                if (!RetailGlobal.ServerBll.LendReturn(RetailGlobal.BranchNo, RetailGlobal.CashierNo, "", flowNo, amt, RetailGlobal.SaleMan, "租赁归还", PayWay, oldFlowNo, transNo))
                {
                    MessageBox.Show("归还失败，请检查程序是否断网！", RetailGlobal.AppTitle);
                    return;
                }
                RetailGlobal.Bll.LendReturn(RetailGlobal.BranchNo, RetailGlobal.CashierNo, "", flowNo, amt, RetailGlobal.SaleMan, "租赁归还", PayWay, oldFlowNo, transNo);
                Gfunc.SetFlowNo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return;
            }
            Print("物品归还", flowNo, new List<string> { "原租赁单：" + oldFlowNo, row["trans_name"] + "  退保管金：" + amt });
            MessageBox.Show("归还成功！", RetailGlobal.AppTitle);
            QueryReturn();
        }

        private void Print(string title, string flowNo, List<string> body)
        {
            if (string.IsNullOrEmpty(RetailGlobal.PrinterName))
            {
                return;
            }
            List<string> head = new List<string> { title, "分店：" + RetailGlobal.BranchName + "   收银员：" + RetailGlobal.CashierName, "单号：" + flowNo, DateTime.Now.ToString("yyyy.MM.dd HH:mm") };
            try
            {
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                Gfunc.ListWinPrtStrClear();
                Gfunc.PrintHeader(flowNo, false);
                Gfunc.PrintFJYAtOnce(head, body);
                Gfunc.SendToPrint(true);
                RetailGlobal.PosPrinter.ClosePrinter();
            }
            catch (Exception ex)
            {
                MessageBox.Show("打印失败：" + ex.Message, RetailGlobal.AppTitle);
            }
        }

        private void FrmRentService_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1: txtCusName.Focus(); break;
                case Keys.F2: txtCusTel.Focus(); break;
                case Keys.F3: txtCusAddr.Focus(); break;
                case Keys.F4: txtMemo.Focus(); break;
                case Keys.F5: txtRetFlowNo.Focus(); break;
                case Keys.F6: QueryReturn(); break;
                case Keys.F7: btnReturn_Click(null, null); break;
                case Keys.Enter:
                    if (!txtRetFlowNo.Focused && !dgvReturn.Focused)
                    {
                        btnOK_Click(null, null);
                        e.SuppressKeyPress = true;
                    }
                    break;
            }
        }
    }
}

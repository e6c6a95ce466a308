/*
 * Lets an operator look up payment records by keyword and refund one of them. The constructor puts
 * the starting keyword in the text box. Load builds the grid's nine fixed columns and runs the
 * first query through RetailGlobal.Bll.GetErrorPayBill. The refund button works from the grid's
 * current row: it asks for confirmation, normalises the pay-way code and logs the request. It then
 * opens FrmCustOrderPayWayByCancel, and only if that dialog returns OK does it call
 * BackErrorPayBill and refresh the list. Keyboard handlers let the operator focus the search box,
 * re-run the query and move through the grid without leaving the text box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using eShop5POS.BLL;
using eShop5POS.MODEL;

namespace eShop5POS
{
    public partial class FrmPayErrorReturn : FrmBase
    {

        private string _cardNo;
        public string _cust_name;
        public string _cust_tel;
        public string _cust_addr;
        public string CardNo
        {
            get { return _cardNo; }
        }

        /// <summary>
        /// The filter only fills the keyword box here. No query runs until Load, so this text is
        /// the first filter GetErrorPayBill receives.
        /// </summary>
        public FrmPayErrorReturn(string filter)
        {
            InitializeComponent();
            this.tbxVipno.Text = filter;
        }

        /// <summary>
        /// Builds nine read-only, non-sortable text columns, each bound by DataPropertyName to a
        /// t_rm_payflow property and styled with the form's colours. Load calls it once, and each
        /// call adds another full set of nine columns to the grid.
        /// </summary>
        private void SetGridViewColumns()
        {
            DataGridViewCellStyle dataGridViewCellStyle = null;
            DataGridViewTextBoxColumn dataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn.HeaderText = "交易单号";
            dataGridViewTextBoxColumn.Name = "flow_no";
            dataGridViewTextBoxColumn.DataPropertyName = "flow_no";
            dataGridViewTextBoxColumn.ReadOnly = true;
            dataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewTextBoxColumn.Width = 120;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = this.BackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle;
            // Visible is already the default for new columns; the other eight rely on that
            // default.
            dataGridViewTextBoxColumn.Visible = true;

            DataGridViewTextBoxColumn dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn1.HeaderText = "交易时间";
            dataGridViewTextBoxColumn1.Name = "oper_date";
            dataGridViewTextBoxColumn1.DataPropertyName = "oper_date";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewTextBoxColumn1.Width = 120;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = this.BackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle;

            DataGridViewTextBoxColumn dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2.HeaderText = "付款方式编码";
            dataGridViewTextBoxColumn2.Name = "pay_way";
            dataGridViewTextBoxColumn2.Width = 90;
            dataGridViewTextBoxColumn2.DataPropertyName = "pay_way";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = this.BackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle;

            DataGridViewTextBoxColumn dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3.HeaderText = "付款方式名称";
            dataGridViewTextBoxColumn3.Name = "pay_name";
            dataGridViewTextBoxColumn3.Width = 90;
            dataGridViewTextBoxColumn3.DataPropertyName = "pay_name";
            dataGridViewTextBoxColumn3.ReadOnly = true;
            dataGridViewTextBoxColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = this.BackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle;

            DataGridViewTextBoxColumn dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4.HeaderText = "付款金额";
            dataGridViewTextBoxColumn4.Name = "pay_amount";
            dataGridViewTextBoxColumn4.DataPropertyName = "pay_amount";
            dataGridViewTextBoxColumn4.ReadOnly = true;
            dataGridViewTextBoxColumn4.Width = 70;
            dataGridViewTextBoxColumn4.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            // The amount column is the only one aligned right; the rest stay left-aligned.
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle.BackColor = this.BackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle;

            DataGridViewTextBoxColumn dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5.HeaderText = "卡号/凭证号";
            dataGridViewTextBoxColumn5.Name = "pay_card";
            dataGridViewTextBoxColumn5.DataPropertyName = "pay_card";
            dataGridViewTextBoxColumn5.Width = 120;
            dataGridViewTextBoxColumn5.ReadOnly = true;
            dataGridViewTextBoxColumn5.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = this.BackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle;

            DataGridViewTextBoxColumn dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn6.HeaderText = "会员名称";
            dataGridViewTextBoxColumn6.Name = "pay_card_name";
            dataGridViewTextBoxColumn6.DataPropertyName = "pay_card_name";
            dataGridViewTextBoxColumn6.ReadOnly = true;
            dataGridViewTextBoxColumn6.Width = 90;
            dataGridViewTextBoxColumn6.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = this.BackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle;

            DataGridViewTextBoxColumn dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn7.HeaderText = "备注1";
            dataGridViewTextBoxColumn7.Name = "memo";
            dataGridViewTextBoxColumn7.DataPropertyName = "memo";
            dataGridViewTextBoxColumn7.Width = 100;
            dataGridViewTextBoxColumn7.ReadOnly = true;
            dataGridViewTextBoxColumn7.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = this.BackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle;

            DataGridViewTextBoxColumn dataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn8.HeaderText = "备注2";
            dataGridViewTextBoxColumn8.Name = "other1";
            dataGridViewTextBoxColumn8.DataPropertyName = "other1";
            dataGridViewTextBoxColumn8.ReadOnly = true;
            dataGridViewTextBoxColumn8.Width = 100;
            dataGridViewTextBoxColumn8.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = this.BackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle;

            this.gvVipList.Columns.AddRange(
            new DataGridViewColumn[] {
                dataGridViewTextBoxColumn,
                dataGridViewTextBoxColumn1,
                dataGridViewTextBoxColumn2,
                dataGridViewTextBoxColumn3,
                dataGridViewTextBoxColumn4,
                dataGridViewTextBoxColumn5,
                dataGridViewTextBoxColumn6,
                dataGridViewTextBoxColumn7,
                dataGridViewTextBoxColumn8
                });

            // With auto-generation off, binding a list of t_rm_payflow shows only the nine columns
            // above. Without it, the grid would add a column for every other public property of
            // the model.
            this.gvVipList.AutoGenerateColumns = false;
            // Full-row selection makes SelectedRows, which the Return key handler checks, contain
            // whole rows.
            this.gvVipList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gvVipList.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.gvVipList.BackgroundColor = this.BackColor;
        }

        private void FrmPayErrorReturn_Load(object sender, EventArgs e)
        {

            SetGridViewColumns();
            btnQuery_Click(null, null);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // This is null when the grid has no current row, or when the bound item is not a
            // t_rm_payflow.
            var model = this.gvVipList.CurrentRow == null ? null : this.gvVipList.CurrentRow.DataBoundItem as t_rm_payflow;
            if (model == null)
            {
                MessageBox.Show("请先选择需要处理的数据!");
                return;
            }

            // The box offers only Yes and No, so any result other than No goes on to the refund.
            var ret = MessageBox.Show("确认是否要进行退款？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo);
            if (ret == DialogResult.No)
                return;

            var flow_no = model.flow_no;
            // pay_amount is converted to decimal here. The call sits outside the try below, so a
            // failed conversion escapes this click handler.
            var amt = Convert.ToDecimal(model.pay_amount);
            var payway = model.pay_way;
            var cardNo = model.card_id;
            // A code outside these eight is refunded as RMB; for example, a record with pay_way
            // "ABC" is offered to the refund dialog as RMB.
            if (payway != "SWX"
                && payway != "SUP"
                && payway != "SZF"
                && payway != "SAV"
                && payway != "RMB"
                && payway != "ZFB"
                && payway != "WXF"
                && payway != "CRD"
                )
            {
                payway = "RMB";
            }

            var paywayEnum = OrderPayWay.RMB;
            // The string is matched by enum member name, so after the step above it is one of the
            // eight listed codes or RMB.
            Enum.TryParse<OrderPayWay>(payway, out paywayEnum);
            decimal pay_amount_all = amt;
            // other1, shown in the grid as the second remark column, is passed to the refund
            // dialog and to every log line as the trade number.
            var third_tradeno = model.other1;

            // payway is already one of the exact upper-case codes at this point, so the ToUpper
            // check matches only "SAV". Only then does an empty card_id fall back to pay_card, the
            // card/voucher column.
            if (!string.IsNullOrEmpty(payway) && payway.ToUpper() == "SAV" && string.IsNullOrEmpty(cardNo))
            {
                cardNo = model.pay_card;
            }

            // The same transaction time goes to both the refund dialog and BackErrorPayBill.
            var oper_date = model.oper_date;

            // Logged before the dialog opens, so a record of the attempt exists even if the
            // operator then cancels.
            RetailGlobal.Bll.LogCheckout(string.Format("开始进行退款：flow_no: {0}, payway:{1},amt:{2},pay_card:{3},tradeno:{4},pay_card_name:{5}  "
                                                        , model.flow_no
                                                        , paywayEnum.ToString()
                                                        , pay_amount_all
                                                        , cardNo
                                                        , third_tradeno
                                                        , model.pay_card_name
                ));

            // The dialog carries out the refund itself, in the BackAmt state, with the amount, pay
            // way, card and trade number gathered above.
            FrmCustOrderPayWayByCancel frmCustOrderPayWayByCancel = new FrmCustOrderPayWayByCancel(pay_amount_all,
                            paywayEnum,
                            cardNo,
                            SavPayState.BackAmt,
                            third_tradeno,
                            oper_date
                            );
            // Only an OK result continues. The dialog's own pay way and card then replace the
            // values passed in, and later log lines use those new values.
            if (frmCustOrderPayWayByCancel.ShowDialog() == DialogResult.OK)
            {
                paywayEnum = frmCustOrderPayWayByCancel.PayWay;
                payway = paywayEnum.ToString();
                cardNo = frmCustOrderPayWayByCancel.PayCard;
            }
            else
            {
                // Any other dialog result leaves here, so BackErrorPayBill is not called and the
                // list is not refreshed.
                return;
            }

            RetailGlobal.Bll.LogCheckout(string.Format("退款成功，开始进行线下异常数据处理：flow_no: {0}, payway:{1},amt:{2},pay_card:{3},tradeno:{4}  "
                                                       , model.flow_no
                                                       , paywayEnum.ToString()
                                                       , pay_amount_all
                                                       , cardNo
                                                       , third_tradeno
                ));
            // The try covers only the offline processing and its logging. Any exception is logged
            // in full and its message shown, and the list is refreshed afterwards in every case.
            try
            {
                //销售单退款未知结果异常处理
                var isok = RetailGlobal.Bll.BackErrorPayBill(model.flow_no, pay_amount_all, model.oper_date);
                // A false result is logged and reported to the user; the list is still refreshed
                // below.
                RetailGlobal.Bll.LogCheckout(string.Format((isok ? "线下处理完成" : "线下异常数据处理失败") + "：flow_no: {0}, payway:{1},amt:{2},pay_card:{3},tradeno:{4} "
                                                       , model.flow_no
                                                       , paywayEnum.ToString()
                                                       , pay_amount_all
                                                       , cardNo
                                                       , third_tradeno
                ));
                if (!isok)
                {
                    // The refund has already gone through at this point, so the message tells the
                    // operator not to refund again and to handle the record by hand.
                    MessageBox.Show("退款已完成，但线下异常数据处理失败，请勿重复退款，请手工处理该记录！");
                }
               
            }
            catch(Exception ex)
            {
                RetailGlobal.Bll.LogCheckout(string.Format("处理进行线下异常数据处理：flow_no: {0}, payway:{1},amt:{2},pay_card:{3},tradeno:{4}  exception:{5}"
                                                       , model.flow_no
                                                       , paywayEnum.ToString()
                                                       , pay_amount_all
                                                       , cardNo
                                                       , third_tradeno
                                                        , ex.ToString()
                ));

                MessageBox.Show(ex.Message);
            }

            // Re-runs the query with whatever keyword is currently in the box, so the list
            // reflects the record's new state.
            btnQuery_Click(null, null);
        }

        private void gvVipList_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void gvVipList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

       
        /// <summary>
        /// Reads the keyword on every call and passes it unchanged to GetErrorPayBill. Load, the
        /// button, F5 and Enter all come through here. If the call throws, the message is shown and
        /// the grid keeps its previous data.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            string filter = tbxVipno.Text;
            try
            {
                 List<t_rm_payflow> list = RetailGlobal.Bll.GetErrorPayBill(filter);
                bindingVipList.DataSource = list;
                // Rebinding the grid on every query makes it pick up the new list set on the
                // binding source.
                gvVipList.DataSource = bindingVipList;
                gvVipList.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show("查询数据发生异常：" + ex.Message);
            }
        }

        private void FrmPayErrorReturn_Activated(object sender, EventArgs e)
        {
           
            // Activated fires again whenever the form regains activation, for example after the
            // refund dialog or a message box closes. This moves focus back to the keyword box even
            // though the query set it to the grid.
            tbxVipno.Focus();
        }

        /// <summary>
        /// Escape closes the form. Up and Down move the grid's current cell in column 0 while focus
        /// stays in the text box. Enter runs the query.
        /// </summary>
        private void tbxVipno_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.Close();
                    break;
                case Keys.Up:
                    if (this.gvVipList.Rows.Count > 0)
                    {
                        if (this.gvVipList.CurrentRow == null)
                        {
                            // With no current row, both arrow keys jump to the first row. Handled
                            // is not set in that case.
                            this.gvVipList.CurrentCell = this.gvVipList[0, 0];
                        }
                        else
                        {
                            if (this.gvVipList.CurrentRow.Index != 0)
                            {
                                this.gvVipList.CurrentCell = this.gvVipList[0, this.gvVipList.CurrentRow.Index - 1];
                                // Marking the key handled stops the text box from also treating
                                // the arrow as caret movement.
                                e.Handled = true;
                            }
                        }
                    }
                    break;
                case Keys.Down:
                    if (this.gvVipList.Rows.Count > 0)
                    {
                        if (this.gvVipList.CurrentRow == null)
                        {
                            this.gvVipList.CurrentCell = this.gvVipList[0, 0];
                        }
                        else
                        {
                            // This stops at the last row. For example, with 5 rows and the current
                            // index at 4, 5 == 4 + 1 is true, so the selection does not move.
                            if (!(this.gvVipList.Rows.Count == this.gvVipList.CurrentRow.Index + 1))
                            {
                                this.gvVipList.CurrentCell = this.gvVipList[0, this.gvVipList.CurrentRow.Index + 1];
                                e.Handled = true;
                            }
                        }
                    }
                    break;
                case Keys.Return:
                    // Nothing happens when a grid row is selected and the keyword is empty.
                    // Otherwise the query runs only if the text box itself has focus.
                    if (this.gvVipList.SelectedRows.Count > 0 && this.gvVipList.SelectedRows[0] != null && this.tbxVipno.Text == "")
                    {
                    }
                    else if (tbxVipno.Focused)
                    {
                        btnQuery_Click(sender, e);
                    }

                    break;
                case Keys.Right:
                    break;
                default:
                    break;
            }
        }

        private void gvVipList_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Numbers the row headers from 1, so row index 0 shows "1". The event fires on row
            // state changes such as selection, so headers are set as rows change state.
            e.Row.HeaderCell.Value = string.Format("{0}", (e.Row.Index + 1));
        }

        private void FrmPayErrorReturn_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees these keys before the focused control does. F3
            // jumps to the keyword box with its text selected, and F5 re-runs the query from
            // anywhere on the form.
            switch (e.KeyCode)
            {
                case Keys.F3:
                    this.tbxVipno.Focus();
                    this.tbxVipno.SelectAll();
                    break;
                case Keys.F5:
                    this.btnQuery_Click(null, null);
                    break;
                case Keys.F4:
                    break;
                default:
                    break;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a form shown modally. The designer also makes this
            // button the form's CancelButton, so Escape gives the same result.
            DialogResult = DialogResult.Cancel;           
        }        

        private void FrmPayErrorReturn_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

    }
}

/*
 * Shows the recharge promotion schemes that match a top-up amount, branch and card type, and
 * returns the one the cashier picks. The constructor stores the three filters. Load passes them to
 * RetailGlobal.ServerBll.GetUsedRechargeType and binds the returned table to dgItem. Double-click,
 * the OK button and Enter each read start_amt and send_amt from the current row into the two
 * public fields, set DialogResult.OK and close. Escape and Cancel close with DialogResult.Cancel.
 * The public fields are written only on the OK path, so after a cancel they still hold 0.
 */
using System;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Common;

namespace eShop5POS
{
    /// <summary>
    /// 冲值系统的优惠方案选择
    /// </summary>
    public partial class FrmRechargeSelect : FrmBase
    {
        /// <summary>
        /// Filters passed to the server query in Load; they are fixed once the constructor runs.
        /// </summary>
        private decimal _addAmount = 0;
        /// <summary>
        /// Parsed start_amt and send_amt of the chosen row; callers should read them only when the
        /// dialog returned OK.
        /// </summary>
        public decimal selectedAmount;
        public decimal selectedSendAmt;
        private string _branch_no = "";
        private string _cardType = "";
        /// <summary>
        /// 带入数据
        /// </summary>
        /// <param name="addAmount"></param>
        public FrmRechargeSelect(decimal addAmount, string branch_no, string cardType)
        {
            InitializeComponent();
            _addAmount = addAmount;
            _branch_no = branch_no;
            _cardType = cardType;
        }

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmRechargeSelect_Load(object sender, EventArgs e)
        {
            DataTable dtItem = RetailGlobal.ServerBll.GetUsedRechargeType(_addAmount,_branch_no,_cardType);
            // No matching scheme, or no table at all, ends the dialog as Cancel without showing
            // the grid to the cashier.
            if (dtItem == null || dtItem.Rows.Count == 0)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            this.dgItem.DataSource = dtItem;
        }


        /// <summary>
        /// 行双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgItem_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells report index -1, so double-clicking a header or the row-header area
            // selects nothing.
            if (e.RowIndex > -1 && e.ColumnIndex>-1)
            {
                string selAmt = Convert.ToString(this.dgItem.CurrentRow.Cells["start_amt"].Value);
                string selSendAmt = Convert.ToString(this.dgItem.CurrentRow.Cells["send_amt"].Value);
                // Convert.ToString turns a DBNull cell into an empty string; such a row is ignored
                // here without a message, unlike the OK and Enter paths.
                if (!string.IsNullOrEmpty(selAmt))
                {
                    // Only start_amt is checked for emptiness; send_amt goes to SIString.TryDec as
                    // it is.
                    selectedAmount = SIString.TryDec(selAmt);
                    selectedSendAmt = SIString.TryDec(selSendAmt);                    
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the bound table has no rows, so this guard stops the cell
            // reads below from failing.
            if (dgItem.CurrentRow == null)
            {
                MessageBox.Show("无可用充值优惠方案！", RetailGlobal.AppTitle);
                return;
            }
            string selAmt = Convert.ToString(this.dgItem.CurrentRow.Cells["start_amt"].Value);
            string selSendAmt = Convert.ToString(this.dgItem.CurrentRow.Cells["send_amt"].Value);
            if (!string.IsNullOrEmpty(selAmt))
            {
                selectedAmount = SIString.TryDec(selAmt);
                selectedSendAmt = SIString.TryDec(selSendAmt);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show("所选的充值优惠方案异常,请检查！", RetailGlobal.AppTitle);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// KeyPreview is on, so the form sees Enter and Escape before the grid does. Neither
        /// handler sets e.Handled, so with focus in the grid both handlers can run; they read the
        /// same row and write the same values.
        /// </summary>
        private void FrmRechargeSelect_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (dgItem.CurrentRow == null)
                {
                    MessageBox.Show("无可用充值优惠方案！", RetailGlobal.AppTitle);
                    return;
                }
                string selAmt = Convert.ToString(this.dgItem.CurrentRow.Cells["start_amt"].Value);
                string selSendAmt = Convert.ToString(this.dgItem.CurrentRow.Cells["send_amt"].Value);
                if (!string.IsNullOrEmpty(selAmt))
                {
                    selectedAmount = SIString.TryDec(selAmt);
                    selectedSendAmt = SIString.TryDec(selSendAmt);
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    MessageBox.Show("所选的充值优惠方案异常,请检查！", RetailGlobal.AppTitle);
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// Repeats the form-level Enter and Escape logic for key presses that reach the grid
        /// itself.
        /// </summary>
        private void dgItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (dgItem.CurrentRow == null)
                {
                    MessageBox.Show("无可用充值优惠方案！", RetailGlobal.AppTitle);
                    return;
                }
                string selAmt = Convert.ToString(this.dgItem.CurrentRow.Cells["start_amt"].Value);
                string selSendAmt = Convert.ToString(this.dgItem.CurrentRow.Cells["send_amt"].Value);
                if (!string.IsNullOrEmpty(selAmt))
                {
                    selectedAmount = SIString.TryDec(selAmt);
                    selectedSendAmt = SIString.TryDec(selSendAmt);
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    MessageBox.Show("所选的充值优惠方案异常,请检查！", RetailGlobal.AppTitle);
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }
    }
}

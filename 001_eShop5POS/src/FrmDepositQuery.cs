/*
 * Shows a dialog for looking up deposit records of type "DJ" for the current branch by keyword,
 * listed in a grid. The keyword box shows a grey placeholder that the Enter and Leave handlers
 * swap in and out. Keyboard shortcuts call the same handlers as the buttons. Confirming a row
 * updates the deposit's status and returns its amount only when the form was built with the
 * decimal constructor. Otherwise confirming just closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using Evmetor.Payments;
using EvmetorPayCore;
using EvmetorWxpayCore;
using Newtonsoft.Json;
using System.Transactions;
using System.Web;

namespace eShop5POS
{
    public partial class FrmDepositQuery : FrmBase
    {
        /// <summary>
        /// Set from the selected row's sale_amt only after a successful status update; read by the
        /// caller once DialogResult is OK.
        /// </summary>
        public decimal ReturnMoney;
        /// <summary>
        /// Set only by the decimal constructor; gates the update-and-return path in
        /// buttonEx2_Click.
        /// </summary>
        private bool isPay = false;

        FrmMask _frmMask;

        public FrmDepositQuery()
        {
            InitializeComponent();
        }

        public FrmDepositQuery(decimal mongey)
        {
            InitializeComponent();
            dgItem.AutoGenerateColumns = false;
            // Runs before Load sets the placeholder, so the query uses the box's initial text.
            dgItem.DataSource = RetailGlobal.ServerBll.GetDepositQuery(RetailGlobal.BranchNo, txtkeywords.Text.Trim(), "DJ");
            isPay = true;
        }

        /// <summary>
        /// Shown as a grey hint and never sent as a search key.
        /// </summary>
        private string defaultkey = "请输入单号，客户编号，客户名称，客户电话关键字进行查询";

        private void buttonEx1_Click(object sender, EventArgs e)
        {
            dgItem.AutoGenerateColumns = false;
            string key = txtkeywords.Text.Trim();
            // An untouched box still holds the placeholder, so the query runs with an empty key.
            if (txtkeywords.Text.Trim() == defaultkey)
            {
                key = "";
            }
            dgItem.DataSource = RetailGlobal.ServerBll.GetDepositQuery(RetailGlobal.BranchNo, key, "DJ");
        }

        private void buttonEx2_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows; the form then closes without setting
            // DialogResult.
            if (dgItem.CurrentRow != null && dgItem.CurrentRow.Index >= 0
                && isPay)
            {
                ReturnMoney = SIString.TryDec(dgItem.CurrentRow.Cells["sale_amt"].Value.ToString());  
                string saleno = dgItem.CurrentRow.Cells["flow_no"].Value.ToString();
                // Passes the deposit's flow_no, a newly generated flow number, the amount and the
                // cashier.
                bool ret = RetailGlobal.ServerBll.UpdateDepositStatus(saleno, Gfunc.GetFlowNo(), ReturnMoney,RetailGlobal.CashierNo);
                if (!ret)
                {
                    // Returns without closing so the cashier can retry on the same selection.
                    MessageBox.Show("订金流水状态更新失败，请重试！", RetailGlobal.AppTitle);
                    return;
                }    
                DialogResult = DialogResult.OK;
            }
            this.Close();
        }

        private void buttonEx3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmDepositQuery_Load(object sender, EventArgs e)
        {
            txtkeywords.Text = defaultkey;
            txtkeywords.ForeColor = Color.Silver;
        }

        private void txtkeywords_Enter(object sender, EventArgs e)
        {
            if (txtkeywords.Text.Trim() == defaultkey)
            {
                txtkeywords.Text = "";
                txtkeywords.ForeColor = Color.Black;
            }
        }

        private void txtkeywords_Leave(object sender, EventArgs e)
        {
            if (txtkeywords.Text.Trim() == "")
            {
                txtkeywords.Text = defaultkey;
                txtkeywords.ForeColor = Color.Silver;
            }
        }

        private void FrmDepositQuery_Shown(object sender, EventArgs e)
        {
            // Focus starts on the search button, so the placeholder stays until F1 or a click
            // moves focus into the box.
            buttonEx1.Focus();
        }

        private void FrmDepositQuery_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer sets KeyPreview, so the form sees these keys before the focused control
            // does.
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    this.buttonEx2_Click(null, null);
                    break;
                case Keys.Escape:
                    this.buttonEx3_Click(null, null);
                    break;
                case Keys.F1:
                    txtkeywords.Focus();
                    break;
                case Keys.F2:
                    this.buttonEx1_Click(null, null);
                    break;
                case Keys.F10:
                    btnKeyPad_Click(null, null);
                    break;
            }
        }

        private void FrmDepositQuery_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }

        private void btnKeyPad_Click(object sender, EventArgs e)
        {
            FrmKeyPad f = new FrmKeyPad();
            f.ShowDialog();
            if (f.DialogResult == DialogResult.OK)
            {
                // The keypad result replaces the keyword, and a search runs at once.
                this.txtkeywords.Text = f.cardNo;
                this.buttonEx1_Click(null,null);
            }
        }
    }
}

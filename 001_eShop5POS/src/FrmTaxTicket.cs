/*
 * Shows a menu of invoice operations. Each button opens its own modal dialog, except the stock
 * check, which asks which invoice kind to count and queries it through TaxTicketBll in place.
 * Letter keys O, D, Z, C and Q run the same handlers as the buttons through one shared key
 * handler, which the buttons' own key handlers also call. ShowDialog blocks, so this menu waits
 * until the chosen dialog closes.
 */
using System;
using System.Windows.Forms;
using eShop5POS.BLL;

namespace eShop5POS
{
    public partial class FrmTaxTicket : FrmBase
    {
        public FrmTaxTicket()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 发票开票
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            // Creation is the only operation here that checks the server connection; when offline
            // it shows a notice and opens nothing.
            if (!RetailGlobal.IsConnectonServer)
            {
                MessageBox.Show("断网状态,操作不可行", RetailGlobal.AppTitle);
                return;
            }
            lbFrmTaxTicketCreate frm = new lbFrmTaxTicketCreate();
            frm.ShowDialog();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lbTitle_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 发票作废
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDestory_Click(object sender, EventArgs e)
        {
            lbFrmTaxTicketDestory frm = new lbFrmTaxTicketDestory();
            frm.ShowDialog();
        }
        /// <summary>
        /// 发票打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            FrmTaxTicketPrint frm = new FrmTaxTicketPrint();
            frm.ShowDialog();
        }
        /// <summary>
        /// 发票库存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStock_Click(object sender, EventArgs e)
        {
            try
            {
                // This starting value is overwritten in both accepted branches; Cancel, or closing
                // the box, returns before any query runs.
                var type = "41";
                var result = MessageBox.Show("查询发票的库存数量，选择”是“查询普票，选择”否“查询专票", RetailGlobal.AppTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                    type = "41";
                else if (result == DialogResult.No)
                    type = "0";
                else
                {
                    MessageBox.Show("取消操作!", RetailGlobal.AppTitle);
                    return;
                }

                var tb = new TaxTicketBll();
                // The reply carries succ, msg and kc; on failure only msg is shown and the count
                // is ignored.
                var queryStock = tb.QueryTicket(type);
                if (!queryStock.succ)
                {
                    MessageBox.Show(string.Format("操作失败:{0}", queryStock.msg), RetailGlobal.AppTitle);
                    return;
                }
                // A null or empty kc is shown as zero, so a successful reply with no count reads
                // as none left.
                MessageBox.Show(string.Format("剩余{0}张" , (string.IsNullOrEmpty(queryStock.kc) ? "0" : queryStock.kc )), RetailGlobal.AppTitle);
            }
            catch (Exception ex)
            {
                // Any exception from the query is logged under the TaxTicket category, and the
                // user sees only a generic failure message.
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.Message, "TaxTicket");
                MessageBox.Show("操作失败", RetailGlobal.AppTitle);
            }
        }
        /// <summary>
        /// 发票查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            FrmTaxTicketQuery frm = new FrmTaxTicketQuery();
            frm.ShowDialog();
        }


        private void FrmTaxTicket_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // None of the handlers read sender or e, so passing null runs them as if clicked; any
            // other key falls through and does nothing.
            switch (e.KeyCode)
            {
                case Keys.O:    //发票开具
                    btnCreate_Click(null, null);
                    break;
                case Keys.D:   //发票打印
                    btnPrint_Click(null, null);
                    break;
                case Keys.Z:   //发票作废
                    btnDestory_Click(null, null);
                    break;
                case Keys.C:  //发票库存
                    btnStock_Click(null, null);
                    break;
                case Keys.Q:   //发票查询
                    btnQuery_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// A focused button receives PreviewKeyDown itself, so this and the next three handlers
        /// forward to the form handler to keep the letter shortcuts working while that button has
        /// focus.
        /// </summary>
        private void btnCreate_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            FrmTaxTicket_PreviewKeyDown(sender, e);
        }

        private void btnPrint_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            FrmTaxTicket_PreviewKeyDown(sender, e);
        }

        private void btnDestory_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            FrmTaxTicket_PreviewKeyDown(sender, e);
        }

        private void btnStock_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            FrmTaxTicket_PreviewKeyDown(sender, e);
        }

     
    }
}

using System;
using System.Windows.Forms;
using eShop5POS.BLL;

namespace eShop5POS
{
    /// <summary>
    /// 按单据号打印已开具的发票
    /// </summary>
    public partial class FrmTaxTicketPrint : FrmBase
    {
        public FrmTaxTicketPrint()
        {
            InitializeComponent();
        }

        private void FrmTaxTicketPrint_Shown(object sender, EventArgs e)
        {
            txtFlowNo.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!RetailGlobal.IsConnectonServer)
            {
                MessageBox.Show("断网状态,操作不可行", RetailGlobal.AppTitle);
                return;
            }
            string flowNo = txtFlowNo.Text.Trim();
            if (flowNo == "")
            {
                MessageBox.Show("请填写单据号", RetailGlobal.AppTitle);
                txtFlowNo.Focus();
                return;
            }
            try
            {
                string msg = string.Empty;
                if (new TaxTicketBll().EvmetorTicketPrintByFlowNo(flowNo, ref msg))
                {
                    MessageBox.Show("打印成功", RetailGlobal.AppTitle);
                }
                else
                {
                    MessageBox.Show(string.Format("打印失败:{0}", msg ?? ""), RetailGlobal.AppTitle);
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.Message, "TaxTicket");
                MessageBox.Show("打印失败", RetailGlobal.AppTitle);
            }
        }
    }
}

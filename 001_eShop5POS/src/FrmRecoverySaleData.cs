using System;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 数据恢复：按操作日志列出本收银员最后一笔交易的操作记录，并检查该单是否已存入销售流水，
    /// 未存入时收银员可据此重新录入
    /// </summary>
    public partial class FrmRecoverySaleData : FrmBase
    {
        public FrmRecoverySaleData()
        {
            InitializeComponent();
            dgvList.AutoGenerateColumns = false;
        }

        private void FrmRecoverySaleData_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable dtLast = RetailGlobal.Bll.GetSaleLogMaxFlowAllNo(RetailGlobal.BranchNo, RetailGlobal.CashierNo);
                if (dtLast == null || dtLast.Rows.Count == 0)
                {
                    lblLast.Text = "没有可恢复的操作记录";
                    return;
                }
                DataRow last = dtLast.Rows[0];
                string sheetNo = SIString.TryStr(last["sheet_no"]).Trim();
                DateTime operDate = SIString.TryDateTime(last["oper_date"], RetailGlobal.DefDateTime);
                lblLast.Text = string.Format("收银员[{0}]最后一笔：单号 {1}，时间 {2:yyyy-MM-dd HH:mm:ss}", RetailGlobal.CashierNo, sheetNo, operDate);
                lblState.Text = RetailGlobal.Bll.IsExistsFlowNo(sheetNo) ? "该单已保存到销售流水，无需恢复" : "该单未保存到销售流水，请按以下记录重新录入";
                dgvList.DataSource = RetailGlobal.Bll.GetLogFlow(sheetNo, "", operDate.Date, operDate.Date.AddDays(1));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }
    }
}

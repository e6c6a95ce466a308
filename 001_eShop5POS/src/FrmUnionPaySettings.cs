using System;
using System.Windows.Forms;
using eShop5POS.Commen;

namespace eShop5POS
{
    /// <summary>
    /// 银联设置：调用银联终端的管理功能（签到、结算、参数设置等由终端菜单完成）
    /// </summary>
    public partial class FrmUnionPaySettings : FrmBase
    {
        public FrmUnionPaySettings()
        {
            InitializeComponent();
        }

        private void FrmUnionPaySettings_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                btnTerminal_Click(null, null);
            else if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void btnTerminal_Click(object sender, EventArgs e)
        {
            string msg = "";
            try
            {
                if (!new UnionPay().Other(ref msg))
                    MessageBox.Show(msg, RetailGlobal.AppTitle);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 绿地会员积分查询：按手机号查积分记录。源码中的绿地接口只有会员查询（cmd/9001，积分合计见会员查询），
    /// 没有积分记录的接口，确定时只校验手机号并提示
    /// </summary>
    public partial class FrmGaltevoRecordQuery : FrmBase
    {
        public FrmGaltevoRecordQuery()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        private void FrmGaltevoRecordQuery_Load(object sender, EventArgs e)
        {
            txtMobile.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!GalteVoGiftCertHelper.IsMobilePhone(txtMobile.Text.Trim()))
            {
                lblInfo.Text = "请输入11位手机号码！";
                txtMobile.Focus();
                return;
            }
            lblInfo.Text = "绿地接口未提供积分记录查询，积分合计请在[会员查询]中查看。";
        }

        private void FrmGaltevoRecordQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                txtMobile.Focus();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                btnOK_Click(null, null);
                e.SuppressKeyPress = true;
            }
        }
    }
}

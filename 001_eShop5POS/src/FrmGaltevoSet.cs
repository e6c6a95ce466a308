using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 绿地接口设置：显示礼券接口地址（GalteVoGiftCertHelper.baseUrl，程序内定，不可改），并测试能否连通
    /// </summary>
    public partial class FrmGaltevoSet : FrmBase
    {
        public FrmGaltevoSet()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        private void FrmGaltevoSet_Load(object sender, EventArgs e)
        {
            txtUrl.Text = GalteVoGiftCertHelper.baseUrl;
        }

        /// <summary>
        /// 以空券号查一次礼券接口：有应答即连通
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            lblResult.Text = "正在连接......";
            Application.DoEvents();
            try
            {
                GiftCertDetailResponseDTO res = FrmGaltevoGiftCertDetail.QueryCoupon("");
                lblResult.Text = "连接成功" + (res == null ? "" : "：" + res.message);
            }
            catch (Exception ex)
            {
                lblResult.Text = "连接失败：" + ex.Message;
            }
        }

        private void FrmGaltevoSet_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnTest_Click(null, null);
                e.SuppressKeyPress = true;
            }
        }
    }
}

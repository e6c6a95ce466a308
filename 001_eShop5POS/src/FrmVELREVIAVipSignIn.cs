using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 好友邦会员签到：按卡号（录入或读卡）查出会员并核对；后台没有记签到的接口，确定时只核对会员
    /// </summary>
    public partial class FrmVELREVIAVipSignIn : FrmBase
    {
        public FrmVELREVIAVipSignIn()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        private void FrmVELREVIAVipSignIn_Load(object sender, EventArgs e)
        {
            txtCardNo.Focus();
        }

        private void btnReadCard_Click(object sender, EventArgs e)
        {
            string card = FrmVELREVIAVipQuery.ReadCard();
            if (card != "")
            {
                txtCardNo.Text = card;
                btnOK_Click(null, null);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            lbxInfo.Items.Clear();
            string cardNo = txtCardNo.Text.Trim();
            if (string.IsNullOrEmpty(cardNo))
            {
                MessageBox.Show("请输入会员卡号！", RetailGlobal.AppTitle);
                txtCardNo.Focus();
                return;
            }
            string[] lines;
            try
            {
                lines = FrmVELREVIAVipQuery.VipLines(cardNo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return;
            }
            if (lines == null)
            {
                MessageBox.Show("会员卡[" + cardNo + "]不存在，不能签到！", RetailGlobal.AppTitle);
                return;
            }
            lbxInfo.Items.AddRange(lines);
            MessageBox.Show("后台未提供好友邦会员签到接口，签到未记录。", RetailGlobal.AppTitle);
        }

        private void FrmVELREVIAVipSignIn_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    txtCardNo.Focus();
                    break;
                case Keys.F5:
                    btnReadCard_Click(null, null);
                    break;
                case Keys.Enter:
                    btnOK_Click(null, null);
                    e.SuppressKeyPress = true;
                    break;
            }
        }
    }
}

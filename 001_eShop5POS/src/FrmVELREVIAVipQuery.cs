using System;
using System.Windows.Forms;
using eShop5POS.Commen;

namespace eShop5POS
{
    /// <summary>
    /// 好友邦会员信息查询：按卡号（录入或读卡）查后台会员，列出会员资料、积分和余额
    /// </summary>
    public partial class FrmVELREVIAVipQuery : FrmBase
    {
        public FrmVELREVIAVipQuery()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        private void FrmVELREVIAVipQuery_Load(object sender, EventArgs e)
        {
            txtCardNo.Focus();
        }

        /// <summary>
        /// 会员资料各行；查无此卡返回 null
        /// </summary>
        internal static string[] VipLines(string cardNo)
        {
            EVMETOR.MODEL.t_rm_vip_info vip = CommonMethod.GetVipInfo(cardNo, 0, RetailGlobal.VipdctType);
            if (vip == null)
            {
                return null;
            }
            return new[]
            {
                "会员卡号：" + vip.card_id,
                "会员姓名：" + vip.vip_name,
                "手机号码：" + vip.mobile,
                "会员类型：" + vip.type_name,
                "卡 状 态：" + (vip.card_status == '0' ? "正常" : "停用"),
                "有 效 期：" + (vip.vip_end_date.HasValue ? vip.vip_end_date.Value.ToString("yyyy-MM-dd") : ""),
                "当前积分：" + vip.now_acc_num.ToString("0.##"),
                "储值余额：" + vip.residual_amt,
            };
        }

        /// <summary>
        /// 读卡器读卡号；没有读卡器时提示并返回空
        /// </summary>
        internal static string ReadCard()
        {
            if (RetailGlobal.CardReadWirter == null || RetailGlobal.CardReadWirter is eShop5POS.Device.Null)
            {
                MessageBox.Show(Language.GetString("#0441"), RetailGlobal.AppTitle);
                return "";
            }
            try
            {
                return RetailGlobal.CardReadWirter.GetCardId();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return "";
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            lbxInfo.Items.Clear();
            if (string.IsNullOrEmpty(txtCardNo.Text.Trim()))
            {
                MessageBox.Show("请输入会员卡号！", RetailGlobal.AppTitle);
                txtCardNo.Focus();
                return;
            }
            string[] lines;
            try
            {
                lines = VipLines(txtCardNo.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return;
            }
            if (lines == null)
            {
                MessageBox.Show("会员卡[" + txtCardNo.Text.Trim() + "]不存在！", RetailGlobal.AppTitle);
                return;
            }
            lbxInfo.Items.AddRange(lines);
        }

        private void btnReadCard_Click(object sender, EventArgs e)
        {
            string card = ReadCard();
            if (card != "")
            {
                txtCardNo.Text = card;
                btnQuery_Click(null, null);
            }
        }

        private void txtCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnQuery_Click(null, null);
                e.SuppressKeyPress = true;
            }
        }

        private void FrmVELREVIAVipQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                txtCardNo.Focus();
            }
            else if (e.KeyCode == Keys.F5)
            {
                btnReadCard_Click(null, null);
            }
        }
    }
}

using System;
using System.Windows.Forms;
using eShop5POS.Commen;
using EVMETOR.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 当前会员的更多信息：会员资料，及近期购买、常购品牌、常购商品、计次信息查询
    /// </summary>
    public partial class FrmVipMainMore : FrmBase
    {
        private readonly string _cardId;
        private string _cardNo;

        public FrmVipMainMore(string cardId)
        {
            InitializeComponent();
            _cardId = cardId ?? "";
            _cardNo = _cardId;
        }

        private void FrmVipMainMore_Load(object sender, EventArgs e)
        {
            t_rm_vip_info vip = _cardId == "" ? null : CommonMethod.GetVipInfo(_cardId, 0, RetailGlobal.VipdctType);
            if (vip == null)
            {
                this.lbCardNo.Text = _cardId;
                return;
            }
            _cardNo = vip.card_flowno;
            this.lbCardNo.Text = vip.card_flowno;
            this.lbName.Text = vip.vip_name;
            this.lbMobile.Text = vip.mobile;
            this.lbType.Text = vip.type_name;
            this.lbScore.Text = vip.now_acc_num.ToString(RetailGlobal.PosSaleAmtPoint);
            this.lbAmt.Text = vip.residual_amt;
            this.lbEndDate.Text = vip.vip_end_date.HasValue ? vip.vip_end_date.Value.ToString("yyyy-MM-dd") : "";
        }

        private void FrmVipMainMore_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1: btnRecent_Click(null, null); break;
                case Keys.F2: btnBrand_Click(null, null); break;
                case Keys.F3: btnGoods_Click(null, null); break;
                case Keys.F4: btnJici_Click(null, null); break;
                case Keys.Escape: this.Close(); break;
            }
        }

        private void ShowQuery(Form frm)
        {
            if (!RetailGlobal.IsConnectonServer)
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            using (frm)
            {
                frm.ShowDialog();
            }
        }

        private void btnRecent_Click(object sender, EventArgs e)
        {
            ShowQuery(new FrmVipRecentOrder(_cardNo));
        }

        private void btnBrand_Click(object sender, EventArgs e)
        {
            ShowQuery(new FrmVipUsualBrand(_cardNo));
        }

        private void btnGoods_Click(object sender, EventArgs e)
        {
            ShowQuery(new FrmVipUsualGoods(_cardNo));
        }

        private void btnJici_Click(object sender, EventArgs e)
        {
            ShowQuery(new FrmVipJici(_cardNo));
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

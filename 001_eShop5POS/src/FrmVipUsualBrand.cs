using System;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 会员常购品牌查询（FrmVipUsualGoods 以同一窗体查常购商品）
    /// </summary>
    public partial class FrmVipUsualBrand : FrmBase
    {
        private readonly bool _isGoods;

        public FrmVipUsualBrand(string cardNo) : this(cardNo, false)
        {
        }

        protected FrmVipUsualBrand(string cardNo, bool isGoods)
        {
            InitializeComponent();
            _isGoods = isGoods;
            if (isGoods)
                this.Text = this.lblTitle.Text = "会员常购商品查询";
            this.txtCardNo.Text = SIString.ToDBC(cardNo ?? "");
        }

        private void FrmVipUsualBrand_Load(object sender, EventArgs e)
        {
            if (this.txtCardNo.Text.Trim() != "")
                SearchData();
        }

        private void FrmVipUsualBrand_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
                SearchData();
            else if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchData();
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SearchData()
        {
            string status;
            DataTable dt;
            try
            {
                dt = _isGoods ? RetailGlobal.Bll.GetVipUsualGoods(this.txtCardNo.Text.Trim(), out status)
                              : RetailGlobal.Bll.GetVipUsualBrand(this.txtCardNo.Text.Trim(), out status);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return;
            }
            if (status == "1")
                MessageBox.Show("该会员卡不存在或未查到该商品的会员消费信息", RetailGlobal.AppTitle);
            else if (status == "2")
                MessageBox.Show("该会员卡状态不正常", RetailGlobal.AppTitle);
            else
                this.gvData.DataSource = dt;
        }
    }
}

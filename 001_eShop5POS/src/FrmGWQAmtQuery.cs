using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using eShop5POS.Commen;
using EVMETOR.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 领购券余额查询：显示当前会员的领购券余额与本单可用金额
    /// </summary>
    public partial class FrmGWQAmtQuery : FrmBase
    {
        private readonly t_rm_vip_info _vipInfo;
        private readonly List<t_rm_saleflow> _listSaleFlow;

        public FrmGWQAmtQuery(t_rm_vip_info vipInfo, List<t_rm_saleflow> listSaleFlow)
        {
            InitializeComponent();
            _vipInfo = vipInfo;
            _listSaleFlow = listSaleFlow ?? new List<t_rm_saleflow>();
        }

        private void FrmGWQAmtQuery_Load(object sender, EventArgs e)
        {
            decimal gwqAmt = _vipInfo.GWQAmt ?? 0;
            t_rm_vip_info vip = CommonMethod.GetVipInfo(_vipInfo.card_id, 0, RetailGlobal.VipdctType);
            if (vip != null)
                gwqAmt = vip.GWQAmt ?? 0;
            decimal saleAmt = _listSaleFlow.Sum(r => r.sale_money);
            this.lbCardNo.Text = _vipInfo.card_flowno;
            this.lbVipName.Text = _vipInfo.vip_name;
            this.lbGwqAmt.Text = gwqAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            this.lbSaleAmt.Text = saleAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            this.lbUseAmt.Text = Math.Max(0, Math.Min(gwqAmt, saleAmt)).ToString(RetailGlobal.PosSaleAmtPoint);
        }

        private void FrmGWQAmtQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Enter)
                this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

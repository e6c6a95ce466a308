using System;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace eShop5POS
{
    /// <summary>
    /// 绿地礼券明细：按券号查礼券接口（couponInfoDetailApp.do），列出礼券的全部资料
    /// </summary>
    public partial class FrmGaltevoGiftCertDetail : FrmBase
    {
        public FrmGaltevoGiftCertDetail()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        private void FrmGaltevoGiftCertDetail_Load(object sender, EventArgs e)
        {
            txtCouponNo.Focus();
        }

        /// <summary>
        /// 查一张券；接口异常时抛出
        /// </summary>
        internal static GiftCertDetailResponseDTO QueryCoupon(string couponNo)
        {
            string json = JsonConvert.SerializeObject(new { couponNo = couponNo, shopCode = RetailGlobal.BranchNo.Trim() });
            string ret = GalteVoGiftCertHelper.QueryApiByParmas(json, GalteVoGiftCertHelper.baseUrl + "/storeAdmin/couponInfoDetailApp.do");
            return JsonConvert.DeserializeObject<GiftCertDetailResponseDTO>(ret);
        }

        internal static string TypeName(int couponType)
        {
            switch (couponType)
            {
                case 10: return "代金券";
                case 11: return "满减券";
                case 12: return "折扣券";
                case 13: return "礼品券";
                default: return couponType.ToString();
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            lbxInfo.Items.Clear();
            string couponNo = txtCouponNo.Text.Trim();
            if (couponNo == "")
            {
                MessageBox.Show("券号不能为空！", RetailGlobal.AppTitle);
                return;
            }
            GiftCertDetailResponseDTO res;
            try
            {
                res = QueryCoupon(couponNo);
            }
            catch (Exception ex)
            {
                MessageBox.Show("券号查询出现异常！" + ex.Message, RetailGlobal.AppTitle);
                return;
            }
            if (res == null || !res.success || res.data == null)
            {
                MessageBox.Show(string.Format("券号[{0}]查询失败！{1}", couponNo, res == null ? "" : res.message), RetailGlobal.AppTitle);
                return;
            }
            GiftCertDetailResponseDTO.Data d = res.data;
            lbxInfo.Items.AddRange(new object[]
            {
                "券    号：" + d.couponNo,
                "券 名 称：" + d.couponName,
                "券 类 型：" + TypeName(d.couponType),
                "券 金 额：" + d.couponAmt,
                "满减门槛：" + d.couponRate,
                "折    扣：" + d.zheKou,
                "使用状态：" + (d.useStatus == 0 ? "未使用" : "已使用"),
                "有 效 期：" + d.useTimeStart + " 至 " + d.useTimeEnd,
                "可用门店：" + d.useStore,
                "使用规则：" + d.useRule,
                "会员手机：" + d.mobile,
                "发券时间：" + d.createTime,
            });
        }

        private void txtCouponNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnQuery_Click(null, null);
                e.SuppressKeyPress = true;
            }
        }

        private void FrmGaltevoGiftCertDetail_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                txtCouponNo.Focus();
            }
        }
    }
}

using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;

namespace eShop5POS.Properties
{
    /// <summary>
    /// 窗体用到的图片，取自 Resources.resx（都是空白占位图，以 byte[] 存放）
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("eShop5POS.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static Stream GetStream(string name)
        {
            return new MemoryStream((byte[])ResourceManager.GetObject(name, resourceCulture));
        }

        internal static Bitmap Gd_no { get { return new Bitmap(GetStream("Gd_no")); } }
        internal static Bitmap Gd_yes { get { return new Bitmap(GetStream("Gd_yes")); } }
        internal static Icon Main64 { get { return new Icon(GetStream("Main64")); } }
        internal static Bitmap PDown_0 { get { return new Bitmap(GetStream("PDown_0")); } }
        internal static Bitmap PDown_00 { get { return new Bitmap(GetStream("PDown_00")); } }
        internal static Bitmap PDown_1 { get { return new Bitmap(GetStream("PDown_1")); } }
        internal static Bitmap PDown_2 { get { return new Bitmap(GetStream("PDown_2")); } }
        internal static Bitmap PDown_3 { get { return new Bitmap(GetStream("PDown_3")); } }
        internal static Bitmap PDown_4 { get { return new Bitmap(GetStream("PDown_4")); } }
        internal static Bitmap PDown_5 { get { return new Bitmap(GetStream("PDown_5")); } }
        internal static Bitmap PDown_6 { get { return new Bitmap(GetStream("PDown_6")); } }
        internal static Bitmap PDown_7 { get { return new Bitmap(GetStream("PDown_7")); } }
        internal static Bitmap PDown_8 { get { return new Bitmap(GetStream("PDown_8")); } }
        internal static Bitmap PDown_9 { get { return new Bitmap(GetStream("PDown_9")); } }
        internal static Bitmap PDown__ { get { return new Bitmap(GetStream("PDown__")); } }
        internal static Bitmap PDown_储蓄卡 { get { return new Bitmap(GetStream("PDown_储蓄卡")); } }
        internal static Bitmap PDown_取消 { get { return new Bitmap(GetStream("PDown_取消")); } }
        internal static Bitmap PDown_折扣 { get { return new Bitmap(GetStream("PDown_折扣")); } }
        internal static Bitmap PDown_现金 { get { return new Bitmap(GetStream("PDown_现金")); } }
        internal static Bitmap PDown_议价 { get { return new Bitmap(GetStream("PDown_议价")); } }
        internal static Bitmap PDown_退出 { get { return new Bitmap(GetStream("PDown_退出")); } }
        internal static Bitmap PDown_退格 { get { return new Bitmap(GetStream("PDown_退格")); } }
        internal static Bitmap PDown_重输 { get { return new Bitmap(GetStream("PDown_重输")); } }
        internal static Bitmap SysDefPay { get { return new Bitmap(GetStream("SysDefPay")); } }
        internal static Bitmap evmetor_log { get { return new Bitmap(GetStream("evmetor_log")); } }
        internal static Bitmap evmetor_new { get { return new Bitmap(GetStream("evmetor_new")); } }
        internal static Bitmap login_keyboard_green { get { return new Bitmap(GetStream("login_keyboard_green")); } }
        internal static Bitmap login_keyboard_red { get { return new Bitmap(GetStream("login_keyboard_red")); } }
        internal static Bitmap login_keyboard_yellow { get { return new Bitmap(GetStream("login_keyboard_yellow")); } }
        internal static Bitmap login_logo_bldb { get { return new Bitmap(GetStream("login_logo_bldb")); } }
        internal static Bitmap login_logo_bzb { get { return new Bitmap(GetStream("login_logo_bzb")); } }
        internal static Bitmap login_logo_myb { get { return new Bitmap(GetStream("login_logo_myb")); } }
        internal static Bitmap login_logo_xls { get { return new Bitmap(GetStream("login_logo_xls")); } }
        internal static Bitmap login_pass { get { return new Bitmap(GetStream("login_pass")); } }
        internal static Bitmap login_setup { get { return new Bitmap(GetStream("login_setup")); } }
        internal static Bitmap login_title { get { return new Bitmap(GetStream("login_title")); } }
        internal static Bitmap login_user { get { return new Bitmap(GetStream("login_user")); } }
        internal static Bitmap m_checkout { get { return new Bitmap(GetStream("m_checkout")); } }
        internal static Bitmap m_close { get { return new Bitmap(GetStream("m_close")); } }
        internal static Bitmap m_date { get { return new Bitmap(GetStream("m_date")); } }
        internal static Bitmap m_frm_close { get { return new Bitmap(GetStream("m_frm_close")); } }
        internal static Bitmap m_frm_minbox { get { return new Bitmap(GetStream("m_frm_minbox")); } }
        internal static Bitmap m_hbej { get { return new Bitmap(GetStream("m_hbej")); } }
        internal static Bitmap m_keyboard_48 { get { return new Bitmap(GetStream("m_keyboard_48")); } }
        internal static Bitmap m_more { get { return new Bitmap(GetStream("m_more")); } }
        internal static Bitmap m_next_page { get { return new Bitmap(GetStream("m_next_page")); } }
        internal static Bitmap m_notice_no_new { get { return new Bitmap(GetStream("m_notice_no_new")); } }
        internal static Bitmap m_pay_recording { get { return new Bitmap(GetStream("m_pay_recording")); } }
        internal static Bitmap m_pd_payment { get { return new Bitmap(GetStream("m_pd_payment")); } }
        internal static Bitmap m_previous_page { get { return new Bitmap(GetStream("m_previous_page")); } }
        internal static Bitmap m_smf { get { return new Bitmap(GetStream("m_smf")); } }
        internal static Bitmap m_vip_addCharge { get { return new Bitmap(GetStream("m_vip_addCharge")); } }
        internal static Bitmap m_vipcard { get { return new Bitmap(GetStream("m_vipcard")); } }
        internal static Bitmap newpay_0 { get { return new Bitmap(GetStream("newpay_0")); } }
        internal static Bitmap newpay_00 { get { return new Bitmap(GetStream("newpay_00")); } }
        internal static Bitmap newpay_1 { get { return new Bitmap(GetStream("newpay_1")); } }
        internal static Bitmap newpay_2 { get { return new Bitmap(GetStream("newpay_2")); } }
        internal static Bitmap newpay_3 { get { return new Bitmap(GetStream("newpay_3")); } }
        internal static Bitmap newpay_4 { get { return new Bitmap(GetStream("newpay_4")); } }
        internal static Bitmap newpay_5 { get { return new Bitmap(GetStream("newpay_5")); } }
        internal static Bitmap newpay_6 { get { return new Bitmap(GetStream("newpay_6")); } }
        internal static Bitmap newpay_7 { get { return new Bitmap(GetStream("newpay_7")); } }
        internal static Bitmap newpay_8 { get { return new Bitmap(GetStream("newpay_8")); } }
        internal static Bitmap newpay_9 { get { return new Bitmap(GetStream("newpay_9")); } }
        internal static Bitmap newpay_backspace { get { return new Bitmap(GetStream("newpay_backspace")); } }
        internal static Bitmap newpay_bargain { get { return new Bitmap(GetStream("newpay_bargain")); } }
        internal static Bitmap newpay_cancel { get { return new Bitmap(GetStream("newpay_cancel")); } }
        internal static Bitmap newpay_cash { get { return new Bitmap(GetStream("newpay_cash")); } }
        internal static Bitmap newpay_coupon { get { return new Bitmap(GetStream("newpay_coupon")); } }
        internal static Bitmap newpay_czk { get { return new Bitmap(GetStream("newpay_czk")); } }
        internal static Bitmap newpay_dian { get { return new Bitmap(GetStream("newpay_dian")); } }
        internal static Bitmap newpay_discount { get { return new Bitmap(GetStream("newpay_discount")); } }
        internal static Bitmap newpay_empty { get { return new Bitmap(GetStream("newpay_empty")); } }
        internal static Bitmap newpay_exc { get { return new Bitmap(GetStream("newpay_exc")); } }
        internal static Bitmap newpay_frame { get { return new Bitmap(GetStream("newpay_frame")); } }
        internal static Bitmap newpay_hui { get { return new Bitmap(GetStream("newpay_hui")); } }
        internal static Bitmap newpay_kezhi { get { return new Bitmap(GetStream("newpay_kezhi")); } }
        internal static Bitmap newpay_more { get { return new Bitmap(GetStream("newpay_more")); } }
        internal static Bitmap newpay_scan { get { return new Bitmap(GetStream("newpay_scan")); } }
        internal static Bitmap newpay_sixunpaylogo { get { return new Bitmap(GetStream("newpay_sixunpaylogo")); } }
        internal static Bitmap newpay_unionpay { get { return new Bitmap(GetStream("newpay_unionpay")); } }
        internal static Bitmap newpay_unionpay_select { get { return new Bitmap(GetStream("newpay_unionpay_select")); } }
        internal static Bitmap notice_no { get { return new Bitmap(GetStream("notice_no")); } }
        internal static Bitmap notice_pic_1 { get { return new Bitmap(GetStream("notice_pic_1")); } }
        internal static Bitmap notice_pic_10 { get { return new Bitmap(GetStream("notice_pic_10")); } }
        internal static Bitmap notice_pic_2 { get { return new Bitmap(GetStream("notice_pic_2")); } }
        internal static Bitmap notice_pic_3 { get { return new Bitmap(GetStream("notice_pic_3")); } }
        internal static Bitmap notice_pic_4 { get { return new Bitmap(GetStream("notice_pic_4")); } }
        internal static Bitmap notice_pic_5 { get { return new Bitmap(GetStream("notice_pic_5")); } }
        internal static Bitmap notice_pic_6 { get { return new Bitmap(GetStream("notice_pic_6")); } }
        internal static Bitmap notice_pic_7 { get { return new Bitmap(GetStream("notice_pic_7")); } }
        internal static Bitmap notice_pic_8 { get { return new Bitmap(GetStream("notice_pic_8")); } }
        internal static Bitmap notice_pic_9 { get { return new Bitmap(GetStream("notice_pic_9")); } }
        internal static Bitmap notice_yes { get { return new Bitmap(GetStream("notice_yes")); } }
        internal static Bitmap picLoading_Image { get { return new Bitmap(GetStream("picLoading_Image")); } }
        internal static Bitmap sale_auto_bac { get { return new Bitmap(GetStream("sale_auto_bac")); } }
        internal static Bitmap sale_study_bac { get { return new Bitmap(GetStream("sale_study_bac")); } }
        internal static Bitmap touch_pay_keynew { get { return new Bitmap(GetStream("touch_pay_keynew")); } }
        internal static Bitmap vip_plus { get { return new Bitmap(GetStream("vip_plus")); } }
        internal static Bitmap wx_order_no { get { return new Bitmap(GetStream("wx_order_no")); } }
        internal static Bitmap wx_order_yes { get { return new Bitmap(GetStream("wx_order_yes")); } }
        internal static Bitmap 储蓄卡Img { get { return new Bitmap(GetStream("储蓄卡Img")); } }
        internal static Bitmap 取消新 { get { return new Bitmap(GetStream("取消新")); } }
        internal static Bitmap 微信_不可用 { get { return new Bitmap(GetStream("微信_不可用")); } }
        internal static Bitmap 微信_正常 { get { return new Bitmap(GetStream("微信_正常")); } }
        internal static Bitmap 微信新 { get { return new Bitmap(GetStream("微信新")); } }
        internal static Bitmap 扫码付_不可用 { get { return new Bitmap(GetStream("扫码付_不可用")); } }
        internal static Bitmap 扫码付_正常 { get { return new Bitmap(GetStream("扫码付_正常")); } }
        internal static Bitmap 扫码付新 { get { return new Bitmap(GetStream("扫码付新")); } }
        internal static Bitmap 折扣新 { get { return new Bitmap(GetStream("折扣新")); } }
        internal static Bitmap 支付宝_不可用 { get { return new Bitmap(GetStream("支付宝_不可用")); } }
        internal static Bitmap 支付宝_正常 { get { return new Bitmap(GetStream("支付宝_正常")); } }
        internal static Bitmap 支付宝新 { get { return new Bitmap(GetStream("支付宝新")); } }
        internal static Bitmap 现金新 { get { return new Bitmap(GetStream("现金新")); } }
        internal static Bitmap 议价新 { get { return new Bitmap(GetStream("议价新")); } }
        internal static Bitmap 购物券1 { get { return new Bitmap(GetStream("购物券1")); } }
        internal static Bitmap 购物券新 { get { return new Bitmap(GetStream("购物券新")); } }
        internal static Bitmap 退出新 { get { return new Bitmap(GetStream("退出新")); } }
        internal static Bitmap 银行卡1 { get { return new Bitmap(GetStream("银行卡1")); } }
        internal static Bitmap 银行卡新 { get { return new Bitmap(GetStream("银行卡新")); } }
        internal static Bitmap 键盘新 { get { return new Bitmap(GetStream("键盘新")); } }
    }
}

using System;
using EVMETOR.ESHOP5.Kezhi;

namespace EVMETOR.MODEL
{
    /// <summary>
    /// 会员资料。Kezhi 通过 It_rm_vip_info 使用。
    /// </summary>
    [Serializable]
    public class t_rm_vip_info : It_rm_vip_info
    {
        public string acc_flag { get; set; } = "";
        public decimal acc_num { get; set; }
        public decimal accCurKj { get; set; }
        public DateTime birthday { get; set; }
        public string bth_flag { get; set; }
        public string By_product { get; set; }
        public string card_flowno { get; set; } = "";
        public string card_id { get; set; } = "";
        public string card_pass { get; set; }
        public char card_status { get; set; }
        public string card_type { get; set; }
        public decimal change_amt { get; set; }
        public string Com_flag { get; set; }
        public string Company { get; set; }
        public string Condition_describe { get; set; }
        public decimal? consum_amt { get; set; }
        public int consum_count { get; set; }
        public decimal dec_num { get; set; }
        public string Diet { get; set; }
        public decimal discount { get; set; }
        public string Dishn_age { get; set; }
        public string Doctor_guide { get; set; }
        public string Entity_name { get; set; }
        public string Entity_type { get; set; }
        public string Eye_disease { get; set; }
        public string face_id { get; set; } = "";
        public string favor { get; set; }
        public string Glycuresis { get; set; }
        public decimal? GWQAmt { get; set; }
        public string Hbalc { get; set; }
        public string Hepatopathy { get; set; }
        public string HomePlace { get; set; }
        public string Hyperlipidemia { get; set; }
        public string Hypertension { get; set; }
        public string Immune { get; set; }
        public string Intro_id { get; set; }
        public string Intro_name { get; set; }
        public string Intro_phone { get; set; }
        public string Is_returnvisit { get; set; }
        public bool? IsBirthdayDiscount { get; set; }
        public string isKZ { get; set; }
        public string item_flag { get; set; } = "";
        public string Jl { get; set; }
        public string Lately_case { get; set; }
        public string LivePlace { get; set; }
        public string Memo { get; set; }
        public string Metabolism { get; set; }
        public string mobile { get; set; } = "";
        public string Nerve_disease { get; set; }
        public decimal now_acc_num { get; set; }
        public string Now_pharmacy { get; set; }
        public string Other_case { get; set; }
        public string Physical_truth { get; set; }
        public string price_type { get; set; }
        public string quota_type { get; set; }
        public string referrer_id { get; set; }
        public string RegPlace { get; set; }
        /// <summary>
        /// 剩余积分 = 累计积分 - 已扣积分
        /// </summary>
        public decimal remain_num
        {
            get { return acc_num - dec_num; }
        }
        public string residual_amt { get; set; }
        public string sale_id { get; set; }
        public string sale_way { get; set; }
        public string saleman_id { get; set; } = "";
        public DateTime? sav_end_date { get; set; }
        public DateTime? sav_start_date { get; set; }
        public string saving_flag { get; set; }
        public string social_id { get; set; }
        public string Sport { get; set; }
        public string Synthesis { get; set; }
        public string type_name { get; set; } = "";
        public int use_num { get; set; }
        public string Vessel_disease { get; set; }
        public string Vip_add { get; set; }
        public decimal vip_creditamt { get; set; }
        public DateTime? vip_end_date { get; set; }
        public string vip_name { get; set; } = "";
        public DateTime? vip_start_date { get; set; }
        public string vip_tel { get; set; } = "";

        #region 其他
        public string VIPCode { get; set; }
        public string branch_no { get; set; }
        /// <summary>
        /// 会员证件类型（CoreEnum.VipCredentials 的数值）
        /// </summary>
        public string vip_credentials { get; set; }
        /// <summary>
        /// 最近消费日期
        /// </summary>
        public DateTime? vip_date { get; set; }
        public string openid { get; set; }
        public string wx_faceid { get; set; }
        public string ali_faceid { get; set; }
        /// <summary>
        /// PLUS 会员：本月限额与本月已用
        /// </summary>
        public bool isVipPlus { get; set; }
        public decimal limit_consume { get; set; }
        public decimal cur_mon_plus_amt { get; set; }
        public eShop5POS.MODEL.t_rm_vip_plusinfo t_rm_vip_plusinfo { get; set; }
        #endregion
    }
}

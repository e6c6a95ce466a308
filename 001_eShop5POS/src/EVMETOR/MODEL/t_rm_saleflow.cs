using System;
using System.Collections.Generic;
using EVMETOR.ESHOP5.Kezhi;

namespace EVMETOR.MODEL
{
    /// <summary>
    /// 销售流水（一行商品）。列名即属性名；Kezhi 通过 It_rm_saleflow 使用。
    /// </summary>
    [Serializable]
    public class t_rm_saleflow : It_rm_saleflow, ICloneable
    {
        #region 表字段
        public string flow_no { get; set; } = "";
        public int flow_id { get; set; }
        public string branch_no { get; set; } = "";
        public string item_no { get; set; } = "";
        public decimal sale_qnty { get; set; }
        public decimal source_price { get; set; }
        public decimal sale_price { get; set; }
        public decimal discount { get; set; }
        public decimal sale_money { get; set; }
        public char sell_way { get; set; } = 'A';
        public string oper_id { get; set; } = "";
        public string sale_man { get; set; } = "";
        public decimal sale_rate { get; set; }
        public DateTime oper_date { get; set; }
        public string shift_no { get; set; } = "";
        public string item_flag { get; set; } = "0";
        public string spec_flag { get; set; } = "";
        public decimal pref_amt { get; set; }
        public decimal vip_price { get; set; }
        public decimal in_price { get; set; }
        public decimal cost_price { get; set; }
        public decimal acc_num { get; set; }
        public decimal dec_rate { get; set; }
        public string card_id { get; set; } = "";
        public string card_no { get; set; } = "";
        public string pro_id { get; set; } = "";
        public string memo { get; set; } = "";
        public string item_barcode { get; set; } = "";
        public DateTime produce_date { get; set; }
        public DateTime valid_date { get; set; }
        public string maf_price_memo { get; set; } = "";
        public decimal maf_add_price { get; set; }
        public decimal add_price { get; set; }
        /// <summary>
        /// 套餐标志：Y 套餐主商品，N 套餐子商品
        /// </summary>
        public string suit_flag { get; set; } = "";
        public int suit_no { get; set; }
        public string suit_item_no { get; set; } = "";
        public decimal suit_item_qty { get; set; }
        public int parent_flowid { get; set; }
        public string giftcert_no { get; set; } = "";
        public decimal vip_acc { get; set; }
        /// <summary>
        /// 客至标志，未设置时保存为 "1"
        /// </summary>
        public string kz_flag { get; set; }
        public string record_no { get; set; } = "";
        public string posid { get; set; } = "";
        public string counter_no { get; set; } = "";
        public string rdm_no { get; set; } = "";
        #endregion

        #region 商品资料
        public string item_name { get; set; } = "";
        public string item_englishname { get; set; } = "";
        public string item_subno { get; set; } = "";
        public string item_subname { get; set; } = "";
        public string item_clsno { get; set; } = "";
        public string item_brand { get; set; } = "";
        /// <summary>
        /// 储值扣减设置比较用：大类、货号、属性(S 专项，D 代收代缴)
        /// </summary>
        public string com_clscode { get; set; } = "";
        public string item_code { get; set; } = "";
        public string item_attr { get; set; } = "";
        public string dept_no { get; set; } = "";
        public string unit_no { get; set; } = "";
        public string item_size { get; set; } = "";
        public string combine_sta { get; set; } = "";
        /// <summary>
        /// 计量方式：1 计重
        /// </summary>
        public string measure_type { get; set; } = "";
        public string item_status { get; set; } = "";
        public string item_saleflag { get; set; } = "";
        public string item_stock { get; set; } = "";
        public string stock_type { get; set; } = "";
        public string allowDiscount { get; set; } = "";
        public string allowChgPrice { get; set; } = "";
        public string branch_sale { get; set; } = "";
        public string Item_Sn_Flag { get; set; } = "";
        public string Item_Sn_No { get; set; } = "";
        /// <summary>
        /// 是否允许赠送（en_gift）
        /// </summary>
        public string IsGive { get; set; } = "";
        public bool cm_flag { get; set; }
        /// <summary>
        /// 保质期（天）
        /// </summary>
        public decimal valid_days { get; set; }
        public decimal purchase_spec { get; set; }
        public decimal tablevip_price1 { get; set; }
        public decimal vip_price2 { get; set; }
        public decimal vip_price3 { get; set; }
        public decimal vip_price4 { get; set; }
        public decimal vip_price5 { get; set; }
        public decimal stock_num { get; set; }
        #endregion

        #region 销售过程
        public decimal source_qnty { get; set; }
        public decimal source_money { get; set; }
        public string last_item_name { get; set; } = "";
        public string pro_flag { get; set; } = "";
        public decimal dec_acc { get; set; }
        /// <summary>
        /// 赠品标志："1" 赠品
        /// </summary>
        public string Gift_type { get; set; } = "";
        public string spec_flag_bk { get; set; } = "";
        public string spec_sheet_no { get; set; } = "";
        public string old_same_plan_no { get; set; } = "";
        public string tempStr { get; set; } = "";
        public bool is_saleprice { get; set; }
        public decimal? Low_Price { get; set; }
        public decimal? before_spec_price { get; set; }
        public decimal? before_plus_price { get; set; }
        public decimal vip_price_bak { get; set; }
        public decimal vip_sale_bak { get; set; }
        public bool IsVipSale { get; set; }
        public bool IsJC { get; set; }
        public bool IsContiue { get; set; }
        public bool IsFreshItem { get; set; }
        public bool Item_Get_Last_Price { get; set; }
        public bool isOddNumber { get; set; }
        public bool isOuShuDisJiShu { get; set; }
        /// <summary>
        /// 条码类型（电子秤码等）
        /// </summary>
        public EnumBarcodeType BarcodeType { get; set; } = EnumBarcodeType.None;
        public decimal BarcodeQty { get; set; }
        public decimal BarcodeAmt { get; set; }
        /// <summary>
        /// 当前执行的促销方案
        /// </summary>
        public t_rm_plan_master_extend CurPlan { get; set; }
        public List<t_rm_plan_master_extend> ListPlan { get; set; } = new List<t_rm_plan_master_extend>();
        public List<t_rm_plan_master_extend> TotPlan { get; set; } = new List<t_rm_plan_master_extend>();
        /// <summary>
        /// 套餐子商品
        /// </summary>
        public List<t_rm_saleflow> suit_items { get; set; }

        /// <summary>
        /// 件数：计重商品每行算一件，其余按数量
        /// </summary>
        public decimal PieceQty
        {
            get { return measure_type == "1" ? 1 : sale_qnty; }
        }
        #endregion

        /// <summary>
        /// 复制一行；方案列表与套餐子商品列表各自另建，改动不互相影响
        /// </summary>
        public object Clone()
        {
            t_rm_saleflow copy = (t_rm_saleflow)this.MemberwiseClone();
            copy.ListPlan = new List<t_rm_plan_master_extend>(this.ListPlan);
            copy.TotPlan = new List<t_rm_plan_master_extend>(this.TotPlan);
            if (this.suit_items != null)
                copy.suit_items = new List<t_rm_saleflow>(this.suit_items);
            return copy;
        }
    }
}

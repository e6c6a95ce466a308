/*
 * Carries one item's full master-data record as a mutable set of values with no behaviour of its
 * own. Each property except flag and item_barcode reads and writes a private backing field, with
 * no checks, conversions or cross-field rules, so whatever a caller assigns is kept as given,
 * including null, negatives or unknown codes. The field initializers decide what a newly
 * constructed instance holds before anything is assigned. Because the class is marked
 * Serializable, a binary formatter copies the private fields, so their names and types are part of
 * the serialized shape.
 */
using System;

namespace eShop5POS.MODEL
{
    [Serializable]
    public class t_bd_item_info_complete
    {
        #region Model
        /// <summary>
        /// flag is an auto-property with no initializer and no named backing field, so it starts
        /// null, and nothing in this class reads or sets it.
        /// </summary>
        public string flag { get; set; }
        /// <summary>
        /// _item_no has no initializer, so a new instance carries a null item number until a caller
        /// assigns one.
        /// </summary>
        private string _item_no;
        /// <summary>
        /// String flag and code fields set to text such as "0" or "1" read as that text on a new
        /// instance, not null; a caller that sets one to null gets null back, because the setters
        /// do not restore the default.
        /// </summary>
        private string _item_subno = "0";
        private string _item_name;
        private string _item_subname;
        /// <summary>
        /// _item_clsno and _item_brand start as the literal codes shown, so a record saved without
        /// assigning them carries those codes rather than null.
        /// </summary>
        private string _item_clsno = "LB";
        private string _item_brand = "PP";
        private string _item_brandname;
        private string _unit_no;
        private string _item_size;
        /// <summary>
        /// _price and _base_price are non-nullable decimals with no initializer, so they start at 0
        /// and can never hold null. The nullable price fields below are set to 0 explicitly, so all
        /// of them read 0 on a new instance, but only the nullable ones can later be cleared to
        /// null.
        /// </summary>
        private decimal _price;
        private decimal _base_price;
        private decimal? _sale_price = 0;
        private decimal? _vip_price = 0;
        private string _combine_sta = "0";
        private string _measure_flag = "0";
        private string _status = "1";
        private string _sale_flag = "0";
        private string _display_flag = "1";
        /// <summary>
        /// The order and sale cycles are nullable ints set to 0, so a new instance reports 0 rather
        /// than null.
        /// </summary>
        private int? _po_cycle = 0;
        private int? _so_cycle = 0;
        private string _automin_flag = "1";
        private string _en_gift = "0";
        private string _change_price = "0";
        private string _en_dis = "0";
        private string _branch_price = "0";
        private string _item_com = "0";
        /// <summary>
        /// Both tax fields share the same non-zero default, so an instance whose taxes are never
        /// assigned still carries 0.17 in each, not 0 or null.
        /// </summary>
        private decimal? _purchase_tax = 0.17M;
        private decimal? _sale_tax = 0.17M;
        /// <summary>
        /// The purchase and shipment specs start at 1 rather than 0.
        /// </summary>
        private decimal? _purchase_spec = 1;
        private decimal? _shipment_spec = 1;
        /// <summary>
        /// _item_supcust starts as an empty string while _main_supcust starts as "0", so a null
        /// check on either does not match on a new instance.
        /// </summary>
        private string _item_supcust = "";
        private string _main_supcust = "0";
        private string _item_sup_flag = "A";
        /// <summary>
        /// Unlike most nullable decimals here, _sup_rate has no initializer, so it is null until
        /// assigned.
        /// </summary>
        private decimal? _sup_rate;
        private string _item_stock = "1";
        /// <summary>
        /// _build_date is a non-nullable DateTime with no initializer, so an unassigned build date
        /// is DateTime.MinValue. _modify_date and _stop_date are nullable and stay null.
        /// </summary>
        private DateTime _build_date;
        private DateTime? _modify_date;
        private DateTime? _stop_date;
        private string _abc = "C";
        private string _item_rem;
        private decimal? _sale_min_price = 0;
        private string _vip_acc_flag = "1";
        private decimal? _vip_acc_num = 0;
        private string _dpfm_type = "0";
        private decimal? _return_rate = 0;
        /// <summary>
        /// _update_date is held as a string, not a DateTime, so assigning it parses or validates
        /// nothing.
        /// </summary>
        private string _update_date;
        /// <summary>
        /// The six product code fields start as empty strings, not null.
        /// </summary>
        private string _pro_code1 = "";
        private string _pro_code2 = "";
        private string _pro_code3 = "";
        private string _pro_code4 = "";
        private string _pro_code5 = "";
        private string _pro_code6 = "";
        /// <summary>
        /// _scheme_price and the four extra VIP price tiers below all start at 0.
        /// </summary>
        private decimal? _scheme_price = 0;
        private decimal? _vip_price2 = 0;
        private decimal? _vip_price3 = 0;
        private decimal? _vip_price4 = 0;
        private decimal? _vip_price5 = 0;
        /// <summary>
        /// _valid_days is a nullable decimal rather than an int, so it can store fractional values.
        /// </summary>
        private decimal? _valid_days = 0;
        private string _product_area;
        private string _memo;
        private string _item_picture;
        private string _picture_type;
        /// <summary>
        /// The eight numbered base prices are separate from the non-nullable _base_price. They are
        /// nullable, they start at 0, and nothing here keeps them in step with _base_price.
        /// </summary>
        private decimal? _base_price1 = 0;
        private decimal? _base_price2 = 0;
        private decimal? _base_price3 = 0;
        private decimal? _base_price4 = 0;
        private decimal? _base_price5 = 0;
        private decimal? _base_price6 = 0;
        private decimal? _base_price7 = 0;
        private decimal? _base_price8 = 0;
        private string _new_oper_id;
        private string _modify_oper_id;
        private string _base_sn_flag = "0";
        private string _com_flag;
        /// <summary>
        /// _used_days has no initializer, so it is null on a new instance, while _not_sale_days
        /// below starts at 1.
        /// </summary>
        private int? _used_days;
        /// <summary>
        /// _package_ratio is a non-nullable int starting at 1, so it can never be null, and a new
        /// instance gives a ratio of 1 rather than 0.
        /// </summary>
        private int _package_ratio = 1;       // 包装换算比
        private string _try_flag = "0";       // 是否试销
        private string _stock_type = "B";     // 库存类型
        private int? _not_sale_days = 1;      // 滞销天数
        private string _item_englishname;     //英文名称
        /// <summary>
        /// Of the three reminder levels, only the first starts non-zero, at 10. The other two start
        /// at 0.
        /// </summary>
        private decimal? _first_remind = 10;    //一级滞销
        private decimal? _second_remind = 0;    //二级滞销
        private decimal? _third_remind = 0;     //三级滞销
        private string _item_day_clear = "0";  //是否当日出清
        private string _vip_mark_percentage="1"; //参加积分折扣
        /// <summary>
        /// _plus_price has no initializer, so it is null until assigned.
        /// </summary>
        private decimal? _plus_price;

        /// <summary>
        /// Like the properties after it, item_no passes straight through to its field, and the
        /// setter accepts null or empty text unchanged.
        /// </summary>
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        public string item_subno
        {
            set { _item_subno = value; }
            get { return _item_subno; }
        }
        public string item_name
        {
            set { _item_name = value; }
            get { return _item_name; }
        }
        public string item_subname
        {
            set { _item_subname = value; }
            get { return _item_subname; }
        }
        public string item_clsno
        {
            set { _item_clsno = value; }
            get { return _item_clsno; }
        }
        public string item_brand
        {
            set { _item_brand = value; }
            get { return _item_brand; }
        }
        public string item_brandname
        {
            set { _item_brandname = value; }
            get { return _item_brandname; }
        }
        public string unit_no
        {
            set { _unit_no = value; }
            get { return _unit_no; }
        }
        public string item_size
        {
            set { _item_size = value; }
            get { return _item_size; }
        }
        /// <summary>
        /// price exposes a non-nullable field, so readers never need a null check here, unlike
        /// sale_price and vip_price below.
        /// </summary>
        public decimal price
        {
            set { _price = value; }
            get { return _price; }
        }
        public decimal base_price
        {
            set { _base_price = value; }
            get { return _base_price; }
        }
        /// <summary>
        /// Assigning null to sale_price replaces the 0 default with null, so code that reads it has
        /// to handle both.
        /// </summary>
        public decimal? sale_price
        {
            set { _sale_price = value; }
            get { return _sale_price; }
        }
        public decimal? vip_price
        {
            set { _vip_price = value; }
            get { return _vip_price; }
        }
        public string combine_sta
        {
            set { _combine_sta = value; }
            get { return _combine_sta; }
        }
        public string measure_flag
        {
            set { _measure_flag = value; }
            get { return _measure_flag; }
        }
        public string status
        {
            set { _status = value; }
            get { return _status; }
        }
        public string sale_flag
        {
            set { _sale_flag = value; }
            get { return _sale_flag; }
        }
        public string display_flag
        {
            set { _display_flag = value; }
            get { return _display_flag; }
        }
        public int? po_cycle
        {
            set { _po_cycle = value; }
            get { return _po_cycle; }
        }
        public int? so_cycle
        {
            set { _so_cycle = value; }
            get { return _so_cycle; }
        }
        public string automin_flag
        {
            set { _automin_flag = value; }
            get { return _automin_flag; }
        }
        public string en_gift
        {
            set { _en_gift = value; }
            get { return _en_gift; }
        }
        public string change_price
        {
            set { _change_price = value; }
            get { return _change_price; }
        }
        public string en_dis
        {
            set { _en_dis = value; }
            get { return _en_dis; }
        }
        public string branch_price
        {
            set { _branch_price = value; }
            get { return _branch_price; }
        }
        public string item_com
        {
            set { _item_com = value; }
            get { return _item_com; }
        }
        /// <summary>
        /// The tax properties return whatever was last stored. If nothing was ever assigned, that
        /// is the shared initializer value.
        /// </summary>
        public decimal? purchase_tax
        {
            set { _purchase_tax = value; }
            get { return _purchase_tax; }
        }
        public decimal? sale_tax
        {
            set { _sale_tax = value; }
            get { return _sale_tax; }
        }
        public decimal? purchase_spec
        {
            set { _purchase_spec = value; }
            get { return _purchase_spec; }
        }
        public decimal? shipment_spec
        {
            set { _shipment_spec = value; }
            get { return _shipment_spec; }
        }
        public string item_supcust
        {
            set { _item_supcust = value; }
            get { return _item_supcust; }
        }
        public string main_supcust
        {
            set { _main_supcust = value; }
            get { return _main_supcust; }
        }
        public string item_sup_flag
        {
            set { _item_sup_flag = value; }
            get { return _item_sup_flag; }
        }
        public decimal? sup_rate
        {
            set { _sup_rate = value; }
            get { return _sup_rate; }
        }
        public string item_stock
        {
            set { _item_stock = value; }
            get { return _item_stock; }
        }
        /// <summary>
        /// build_date returns DateTime.MinValue when never assigned, because its type cannot be
        /// null.
        /// </summary>
        public DateTime build_date
        {
            set { _build_date = value; }
            get { return _build_date; }
        }
        public DateTime? modify_date
        {
            set { _modify_date = value; }
            get { return _modify_date; }
        }
        public DateTime? stop_date
        {
            set { _stop_date = value; }
            get { return _stop_date; }
        }
        public string abc
        {
            set { _abc = value; }
            get { return _abc; }
        }
        public string item_rem
        {
            set { _item_rem = value; }
            get { return _item_rem; }
        }
        public decimal? sale_min_price
        {
            set { _sale_min_price = value; }
            get { return _sale_min_price; }
        }
        public string vip_acc_flag
        {
            set { _vip_acc_flag = value; }
            get { return _vip_acc_flag; }
        }
        public decimal? vip_acc_num
        {
            set { _vip_acc_num = value; }
            get { return _vip_acc_num; }
        }
        public string dpfm_type
        {
            set { _dpfm_type = value; }
            get { return _dpfm_type; }
        }
        public decimal? return_rate
        {
            set { _return_rate = value; }
            get { return _return_rate; }
        }
        /// <summary>
        /// update_date stores and returns text exactly as given.
        /// </summary>
        public string update_date
        {
            set { _update_date = value; }
            get { return _update_date; }
        }
        public string pro_code1
        {
            set { _pro_code1 = value; }
            get { return _pro_code1; }
        }
        public string pro_code2
        {
            set { _pro_code2 = value; }
            get { return _pro_code2; }
        }
        public string pro_code3
        {
            set { _pro_code3 = value; }
            get { return _pro_code3; }
        }
        public string pro_code4
        {
            set { _pro_code4 = value; }
            get { return _pro_code4; }
        }
        public string pro_code5
        {
            set { _pro_code5 = value; }
            get { return _pro_code5; }
        }
        public string pro_code6
        {
            set { _pro_code6 = value; }
            get { return _pro_code6; }
        }
        public decimal? scheme_price
        {
            set { _scheme_price = value; }
            get { return _scheme_price; }
        }
        public decimal? vip_price2
        {
            set { _vip_price2 = value; }
            get { return _vip_price2; }
        }
        public decimal? vip_price3
        {
            set { _vip_price3 = value; }
            get { return _vip_price3; }
        }
        public decimal? vip_price4
        {
            set { _vip_price4 = value; }
            get { return _vip_price4; }
        }
        public decimal? vip_price5
        {
            set { _vip_price5 = value; }
            get { return _vip_price5; }
        }
        public decimal? valid_days
        {
            set { _valid_days = value; }
            get { return _valid_days; }
        }
        public string product_area
        {
            set { _product_area = value; }
            get { return _product_area; }
        }
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        public string item_picture
        {
            set { _item_picture = value; }
            get { return _item_picture; }
        }
        public string picture_type
        {
            set { _picture_type = value; }
            get { return _picture_type; }
        }
        public decimal? base_price1
        {
            set { _base_price1 = value; }
            get { return _base_price1; }
        }
        public decimal? base_price2
        {
            set { _base_price2 = value; }
            get { return _base_price2; }
        }
        public decimal? base_price3
        {
            set { _base_price3 = value; }
            get { return _base_price3; }
        }
        public decimal? base_price4
        {
            set { _base_price4 = value; }
            get { return _base_price4; }
        }
        public decimal? base_price5
        {
            set { _base_price5 = value; }
            get { return _base_price5; }
        }
        public decimal? base_price6
        {
            set { _base_price6 = value; }
            get { return _base_price6; }
        }
        public decimal? base_price7
        {
            set { _base_price7 = value; }
            get { return _base_price7; }
        }
        public decimal? base_price8
        {
            set { _base_price8 = value; }
            get { return _base_price8; }
        }
        public string new_oper_id
        {
            set { _new_oper_id = value; }
            get { return _new_oper_id; }
        }
        public string modify_oper_id
        {
            set { _modify_oper_id = value; }
            get { return _modify_oper_id; }
        }
        public string base_sn_flag
        {
            set { _base_sn_flag = value; }
            get { return _base_sn_flag; }
        }
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
        public int? used_days
        {
            set { _used_days = value; }
            get { return _used_days; }
        }
        /// <summary>
        /// package_ratio accepts any int unchanged, including 0 or negative values.
        /// </summary>
        public int package_ratio
        {
            set { _package_ratio = value; }
            get { return _package_ratio; }
        }
        public string try_flag
        {
            set { _try_flag = value; }
            get { return _try_flag; }
        }
        public string stock_type
        {
            set { _stock_type = value; }
            get { return _stock_type; }
        }
        /// <summary>
        /// not_sale_days returns 1 on a new instance because of its field initializer.
        /// </summary>
        public int? not_sale_days
        {
            set { _not_sale_days = value; }
            get { return _not_sale_days; }
        }

        /// <summary>
        /// item_barcode is an auto-property with no named backing field and no initializer, so it
        /// starts null, unlike the defaulted string codes above.
        /// </summary>
        public string item_barcode
        {
            set;
            get;
        }

        /// <summary>
        /// 英文名称
        /// </summary>
        public string item_englishname
        {
            set { _item_englishname = value; }
            get { return _item_englishname; }
        }
        /// <summary>
        /// 一级滞销
        /// </summary>
        public Nullable<decimal> first_remind
        {
            set { _first_remind = value; }
            get { return _first_remind; }
        }
        /// <summary>
        /// 二级滞销
        /// </summary>
        public Nullable<decimal> second_remind
        {
            set { _second_remind = value; }
            get { return _second_remind; }
        }
        /// <summary>
        /// 三级滞销
        /// </summary>
        public Nullable<decimal> third_remind
        {
            set { _third_remind = value; }
            get { return _third_remind; }
        }
        /// <summary>
        /// 当天出清
        /// </summary>
        public string item_day_clear
        {
            // item_day_clear and vip_mark_percentage return their string defaults, "0" and "1",
            // until a caller assigns something else.
            set { _item_day_clear = value; }
            get { return _item_day_clear; }
        }
        
        /// <summary>
        /// 积分参与打折
        /// </summary>
        public string vip_mark_percentage
        {
            set { _vip_mark_percentage = value; }
            get { return _vip_mark_percentage; }
        }
       
        /// <summary>
        /// 应减差价
        /// </summary>
        public decimal? plus_price
        {
            // plus_price returns null until set, so arithmetic on it needs a null check or a
            // fallback value.
            set{ _plus_price = value; }
            get { return _plus_price; }
        }

        #endregion Model

    }
}

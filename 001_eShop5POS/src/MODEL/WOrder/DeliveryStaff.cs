/*
 * Data record for a delivery staff member, with DisplayName captions. Per its caption, the
 * nullable employ_state uses 1 for employed and 2 for departed.
 */
using System;
using System.ComponentModel;

namespace eShop5POS.MODEL.WOrder
{
    public class DeliveryStaff
    {
        public long Id { get; set; }
        [DisplayName("配送员姓名")]
        public string staff_name { get; set; }
        [DisplayName("门店ID")]
        public string shopid { get; set; }
        [DisplayName("配送员手机号码")]
        public string staff_tel { get; set; }
        [DisplayName("配送员在职状态（1在职；2离职）")]
        public int? employ_state { get; set; }
        [DisplayName("新增日期")]
        public DateTime add_date { get; set; }
        public bool smsnotice { get; set; }
    }
}

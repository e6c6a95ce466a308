/*
 * Records one sale line that links a sheet, a card and an item with a quantity and a date, as
 * plain data.
 */
using System;

namespace eShop5POS.MODEL
{
    public class t_rm_vip_speprice_saleflow
    {
        public string sheet_no { get; set; }
        public string card_id { get; set; }
        public string item_no { get; set; }
        public decimal qty { get; set; }
        /// <summary>
        /// saleDate cannot be null, so an unassigned date reads DateTime.MinValue.
        /// </summary>
        public DateTime saleDate { get; set; }
        public string flow_no { get; set; }
    }
}

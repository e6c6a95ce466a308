/*
 * Describes one item line of a sale: item identity, class and brand, quantities, cost, source and
 * sale prices, sale rate and money, flow, operator and card fields, and produce and valid dates.
 */
using System;

namespace EVMETOR.ESHOP5.Kezhi
{
	public interface It_rm_saleflow
	{
		string card_id { get; set; }

		string item_no { get; set; }

		string item_flag { get; set; }

		string item_stock { get; set; }

		string branch_no { get; set; }

		decimal sale_qnty { get; set; }

		/// <summary>
		/// BarcodeQty is kept separate from sale_qnty, and both are decimals, so fractional
		/// quantities fit.
		/// </summary>
		decimal BarcodeQty { get; set; }

		string oper_id { get; set; }

		DateTime oper_date { get; set; }

		string memo { get; set; }

		decimal cost_price { get; set; }

		decimal sale_price { get; set; }

		/// <summary>
		/// flow_id is an int here, while the pay row's flow_id is a decimal, so matching the two
		/// needs a conversion.
		/// </summary>
		int flow_id { get; set; }

		string flow_no { get; set; }

		/// <summary>
		/// sell_way is a char, as on the pay row.
		/// </summary>
		char sell_way { get; set; }

		string sale_man { get; set; }

		string item_barcode { get; set; }

		DateTime produce_date { get; set; }

		DateTime valid_date { get; set; }

		string tempStr { get; set; }

		decimal source_price { get; set; }

		decimal sale_money { get; set; }

		decimal sale_rate { get; set; }

		string posid { get; set; }

		string spec_flag { get; set; }

		string card_no { get; set; }

		string item_name { get; set; }

		string item_brand { get; set; }

		string item_clsno { get; set; }

		string kz_flag { get; set; }
	}
}

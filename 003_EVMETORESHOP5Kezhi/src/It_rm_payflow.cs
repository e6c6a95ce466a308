/*
 * Describes one payment row of a sale: the amount paid against the sale amount, the currency code
 * and rate, flow and card identifiers, operator and time, and a kz_no.
 */
using System;

namespace EVMETOR.ESHOP5.Kezhi
{
	public interface It_rm_payflow
	{
		string pay_way { get; set; }

		decimal pay_amount { get; set; }

		decimal sale_amount { get; set; }

		/// <summary>
		/// sell_way is a single char, not a string.
		/// </summary>
		char sell_way { get; set; }

		decimal coin_rate { get; set; }

		string coin_no { get; set; }

		/// <summary>
		/// flow_id is a decimal here, but an int on the sale item row.
		/// </summary>
		decimal flow_id { get; set; }

		string flow_no { get; set; }

		string rdm_no { get; set; }

		string branch_no { get; set; }

		DateTime oper_date { get; set; }

		string oper_id { get; set; }

		string card_id { get; set; }

		string vip_no { get; set; }

		string memo { get; set; }

		string other1 { get; set; }

		string kz_no { get; set; }
	}
}

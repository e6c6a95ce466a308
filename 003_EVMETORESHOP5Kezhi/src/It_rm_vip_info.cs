/*
 * Describes a member card record. It covers card identity, status, type and password, account and
 * stored-value amounts, discount and price settings, and validity and saving periods. It also
 * holds contact and referrer details and many free-text health and lifestyle fields.
 */
using System;

namespace EVMETOR.ESHOP5.Kezhi
{
	public interface It_rm_vip_info
	{
		string acc_flag { get; set; }

		decimal acc_num { get; set; }

		decimal accCurKj { get; set; }

		/// <summary>
		/// birthday is a plain DateTime, unlike the nullable period dates below, so it cannot hold
		/// null.
		/// </summary>
		DateTime birthday { get; set; }

		string bth_flag { get; set; }

		string By_product { get; set; }

		string card_flowno { get; set; }

		string card_id { get; set; }

		string card_pass { get; set; }

		/// <summary>
		/// card_status is a single char code.
		/// </summary>
		char card_status { get; set; }

		string card_type { get; set; }

		decimal change_amt { get; set; }

		string Com_flag { get; set; }

		string Company { get; set; }

		string Condition_describe { get; set; }

		/// <summary>
		/// consum_amt and GWQAmt are nullable, so callers must handle null as well as zero.
		/// </summary>
		decimal? consum_amt { get; set; }

		int consum_count { get; set; }

		decimal dec_num { get; set; }

		string Diet { get; set; }

		decimal discount { get; set; }

		string Dishn_age { get; set; }

		string Doctor_guide { get; set; }

		string Entity_name { get; set; }

		string Entity_type { get; set; }

		string Eye_disease { get; set; }

		string face_id { get; set; }

		string favor { get; set; }

		string Glycuresis { get; set; }

		decimal? GWQAmt { get; set; }

		string Hbalc { get; set; }

		string Hepatopathy { get; set; }

		string HomePlace { get; set; }

		string Hyperlipidemia { get; set; }

		string Hypertension { get; set; }

		string Immune { get; set; }

		string Intro_id { get; set; }

		string Intro_name { get; set; }

		string Intro_phone { get; set; }

		string Is_returnvisit { get; set; }

		/// <summary>
		/// IsBirthdayDiscount has three states: true, false or null.
		/// </summary>
		bool? IsBirthdayDiscount { get; set; }

		/// <summary>
		/// isKZ is a string, not a bool.
		/// </summary>
		string isKZ { get; set; }

		string item_flag { get; set; }

		string Jl { get; set; }

		string Lately_case { get; set; }

		string LivePlace { get; set; }

		string Memo { get; set; }

		string Metabolism { get; set; }

		string mobile { get; set; }

		string Nerve_disease { get; set; }

		decimal now_acc_num { get; set; }

		string Now_pharmacy { get; set; }

		string Other_case { get; set; }

		string Physical_truth { get; set; }

		string price_type { get; set; }

		string quota_type { get; set; }

		string referrer_id { get; set; }

		string RegPlace { get; set; }

		/// <summary>
		/// remain_num is the only member here without a setter, so callers cannot assign it through
		/// this interface.
		/// </summary>
		decimal remain_num { get; }

		/// <summary>
		/// residual_amt is a string while the other amounts are decimals, so it must be parsed
		/// before any arithmetic.
		/// </summary>
		string residual_amt { get; set; }

		string sale_id { get; set; }

		string sale_way { get; set; }

		string saleman_id { get; set; }

		/// <summary>
		/// The saving and vip start and end dates are nullable, so an unset period can be
		/// represented by null.
		/// </summary>
		DateTime? sav_end_date { get; set; }

		DateTime? sav_start_date { get; set; }

		string saving_flag { get; set; }

		string social_id { get; set; }

		string Sport { get; set; }

		string Synthesis { get; set; }

		string type_name { get; set; }

		int use_num { get; set; }

		string Vessel_disease { get; set; }

		string Vip_add { get; set; }

		decimal vip_creditamt { get; set; }

		DateTime? vip_end_date { get; set; }

		string vip_name { get; set; }

		DateTime? vip_start_date { get; set; }

		string vip_tel { get; set; }
	}
}

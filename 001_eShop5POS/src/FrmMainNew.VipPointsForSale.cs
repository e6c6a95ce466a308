/*
 * Works out the points a member gets for one finished sale or return and records them with
 * InsertVipAccList. The inputs are the sale and payment tables in the DataSet, the form's VipInfo
 * and CurSaleWay, and rules read per card type through GetJfType and GetSystemVarValue. The work
 * runs as one pipeline: gate checks, then a base score chosen by pos_consume_type with the lines
 * that may not earn points removed. After that come scaling by the share paid with point-earning
 * pay ways, optional rounding, date multipliers, gift points, a per-transaction cap and, for
 * returns, replacement by server-side return rules. Every stage writes to the same score and
 * baseScore locals, so the order of the stages decides the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using eShop5POS.Common;
using eShop5POS.MODEL;
using eShop5POS.Properties;
using PubWShopForm;
using EVMETOR.MODEL;
using ZXing;
using EVMETOR.ESHOP5.Kezhi;
using EvmetorPayCore;
using ICSharpCode.SharpZipLib.Zip;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
		/// <summary>
		/// Works out the points this checkout or return earns for the current member and records
		/// them through InsertVipAccList. Table 0 holds the sale lines and table 1 the payment
		/// lines, and table 1 must have at least one row because row 0 supplies the voucher and
		/// flow numbers, the sell way, the sale amount and the date. Any exception along the way
		/// makes the method return 0 and skips the recording; it is written to the error log.
		/// </summary>
		private decimal GetVipCurConsumeAccPos(DataSet ds, bool isStore)
		{
			decimal result;
			try
			{
				DataTable saleTable = ds.Tables[0];
				DataTable payTable = ds.Tables[1];
				// Both numbers come from the first payment line only. voucherNo later keys the
				// score rules for return lines and the return overrides, while flowNo keys the
				// sale-line rules and the recorded row.
				string voucherNo = payTable.Rows[0]["voucher_no"].ToString();
				string flowNo = payTable.Rows[0]["flow_no"].ToString();
				// Pay ways are collected from every payment line whatever its sell way, so one
				// "VIP" line anywhere in the payment table is enough to trip the check below.
				List<string> payWays = new List<string>();
				foreach (DataRow payRow in payTable.Rows)
				{
					payWays.Add(payRow["pay_way"].ToString());
				}
				// With pos_accpay_flag at "1", a checkout that used pay way "VIP" earns nothing,
				// and InsertVipAccList is not called at all, not even with zero.
				if (RetailGlobal.Bll.GetSystemVarValue("pos_accpay_flag") == "1" && payWays.Contains("VIP"))
				{
					result = 0m;
				}
				else
				{
					decimal weightedMoney = 0m;
					decimal baseScore = 0m;
					// score carries the per-item rate multipliers and baseScore holds the same
					// points without them. The date multipliers further down start from baseScore.
					decimal score = 0m;
					foreach (DataRow row in saleTable.Rows)
					{
						weightedMoney += Convert.ToDecimal(row["sale_money"]);
					}
					// The member comes from the form's VipInfo and not from the DataSet, so it
					// must hold this transaction's member before the call. card_type selects every
					// GetJfType rule below.
					string cardType = this.VipInfo.card_type;
					string cardFlowNo = this.VipInfo.card_flowno;
					string accFlag = this.VipInfo.acc_flag;
					// acc_flag "0" stops the method before any rule is read and before anything is
					// recorded. Any other value, including an empty one, goes on.
					if (accFlag == "0")
					{
						result = 0m;
					}
					else
					{
						// An empty pos_consume_type also returns 0 with nothing recorded. A value
						// other than 1, 2, 3, 4 or 9 matches no branch below, so the base score
						// stays 0, but the gift score, multipliers, cap and recording still run.
						string consumeType = RetailGlobal.Bll.GetJfType(cardType, "pos_consume_type");
						if (string.IsNullOrEmpty(consumeType))
						{
							result = 0m;
						}
						else
						{
							// Each rule falls back to a default when the card type has no value.
							// With the defaults, lines that have a plan_no and shift_no "C" are
							// dropped, while the plan, "vd", "pv", "pc", "pd" and per-item tests
							// stay off.
							string vipPolicy = RetailGlobal.Bll.GetJfType(cardType, "pos_vip_policy");
							if (string.IsNullOrEmpty(vipPolicy))
							{
								vipPolicy = "1";
							}
							string vipPolicyPc = RetailGlobal.Bll.GetJfType(cardType, "pos_vip_policy_pc");
							if (string.IsNullOrEmpty(vipPolicyPc))
							{
								vipPolicyPc = "1";
							}
							string buySendNoAcc = RetailGlobal.Bll.GetJfType(cardType, "pos_buysend_noacc");
							if (string.IsNullOrEmpty(buySendNoAcc))
							{
								buySendNoAcc = "1";
							}
							string itemJf = RetailGlobal.Bll.GetJfType(cardType, "pos_item_jf");
							if (string.IsNullOrEmpty(itemJf))
							{
								itemJf = "0|0|0";
							}
							string noScoreFlag = RetailGlobal.Bll.GetJfType(cardType, "pos_vip_no_score");
							if (string.IsNullOrEmpty(noScoreFlag))
							{
								noScoreFlag = "0";
							}
							// pos_item_jf is read as flag|mode|percent. For "1|0|80" the test is
							// on, mode "0" compares salePrice / basePrice with minRate 0.8, and
							// mode "1" would compare the profit rate instead. Missing fields keep
							// these defaults and a minRate of 0.
							string itemJfFlag = "0";
							string itemJfMode = "0";
							decimal minRate = 0m;
							string[] itemJfParts = itemJf.Split(new char[]
							{
								'|'
							});
							if (itemJfParts.Length >= 1)
							{
								itemJfFlag = itemJfParts[0];
							}
							if (itemJfParts.Length >= 2)
							{
								itemJfMode = itemJfParts[1];
							}
							if (itemJfParts.Length >= 3)
							{
								// The third field is a percent, so 80 becomes 0.8. A non-numeric
								// value throws and ends the method through the catch.
								minRate = Convert.ToDecimal(itemJfParts[2]) / new decimal(100);
							}
							// Every sale and return line's item_no must have a row here, because
							// the lookups below take [0] of the Select result with no length
							// check, and a missing item makes the method return 0. The rows supply
							// vip_acc_flag, vip_acc_num, item_clsno and item_brand.
							DataTable itemVipAccFlag = RetailGlobal.Bll.getItemVipAccFlag("");
							// This is called with the same flow number that GetScoreRuleSaleFlow
							// reads next, along with the branch, the card type and the sale lines.
							this.SpVipscoreruleItembz(flowNo, RetailGlobal.BranchNo, cardType, saleTable, itemVipAccFlag);
							decimal baseMoney = 0m;
							// The gross total summed above is dropped here. From this point
							// weightedMoney holds money times each item's rate, and baseMoney the
							// same money without rates.
							weightedMoney = 0m;
							// Sale lines take their rate from the rows stored under this flow
							// number, and return lines from the rows under voucherNo. An item with
							// no row gets rate 1.
							DataTable saleScoreRules = RetailGlobal.Bll.GetScoreRuleSaleFlow(flowNo);
							DataTable voucherScoreRules = RetailGlobal.Bll.GetScoreRuleSaleFlow(voucherNo);
							// Only sell_way 'A' and 'B' lines enter any consume type. Lines with
							// any other sell way add nothing to the base score.
							DataRow[] saleRows = saleTable.Select("sell_way = 'A'");
							DataRow[] returnRows = saleTable.Select("sell_way = 'B'");
							// Types 1 and 2 work on money: every sale line is added, then the
							// lines collected in excludedTable are subtracted.
							if (consumeType == "1" || consumeType == "2")
							{
								// Each row holds money to take back off the totals: sale_money
								// with the item's rate applied and base_sale_money without it.
								DataTable excludedTable = new DataTable();
								excludedTable.Columns.Add("sale_money", Type.GetType("System.Decimal"));
								excludedTable.Columns.Add("com_no", Type.GetType("System.Decimal"));
								excludedTable.Columns.Add("base_sale_money", Type.GetType("System.Decimal"));
								foreach (DataRow saleRow in saleRows)
								{
									DataRow[] ruleRows = saleScoreRules.Select("item_no = '" + saleRow["item_no"].ToString() + "'");
									// Example: sale_money 50 with var_value 2 adds 100 to
									// weightedMoney and 50 to baseMoney.
									decimal rate = (ruleRows.Length > 0) ? Convert.ToDecimal(ruleRows[0]["var_value"]) : 1m;
									weightedMoney += Convert.ToDecimal(saleRow["sale_money"]) * rate;
									baseMoney += Convert.ToDecimal(saleRow["sale_money"]);
									string vipAccFlag = itemVipAccFlag.Select("item_no = '" + saleRow["item_no"].ToString() + "'")[0]["vip_acc_flag"].ToString();
									// The DataRow indexer gives DBNull, not null, for an empty
									// column, and DBNull.ToString() is "". So an empty plan_no,
									// spec_flag or shift_no reads as "" either way.
									string planNo = (saleRow["plan_no"] == null) ? "" : saleRow["plan_no"].ToString();
									string specFlag = (saleRow["spec_flag"] == null) ? "" : saleRow["spec_flag"].ToString();
									string shiftNo = (saleRow["shift_no"] == null) ? "" : saleRow["shift_no"].ToString();
									decimal salePrice = Convert.ToDecimal(saleRow["sale_price"]);
									decimal sourcePrice = Convert.ToDecimal(saleRow["source_price"]);
									decimal inPrice = Convert.ToDecimal(saleRow["in_price"]);
									// profitRate is the margin on the sale price: sale_price 10
									// and in_price 7 give 0.3. A zero sale price gives 0 instead
									// of dividing by zero.
									decimal profitRate = (salePrice == 0m) ? 0m : ((salePrice - inPrice) / salePrice);
									// basePrice prefers source_price, then sale_price, then 1, so
									// salePrice / basePrice never divides by zero. A sale price of
									// 8 against a source price of 10 gives a ratio of 0.8.
									decimal basePrice = (sourcePrice == 0m) ? ((salePrice == 0m) ? 1m : salePrice) : sourcePrice;
									// A sale line is dropped when any one test holds: vip_acc_flag
									// "0"; vipPolicy "0" with a plan_no or spec_flag "vd";
									// noScoreFlag "1" with "pv"; vipPolicyPc "0" with "pc" or
									// "pd"; buySendNoAcc "1" with a plan_no and shift_no "C"; or
									// the per-item value under minRate. With minRate 0.8, a ratio
									// of 0.75 is dropped and 0.8 is kept.
									if (vipAccFlag == "0" || (vipPolicy == "0" && (planNo.Length > 0 || specFlag == "vd")) || (noScoreFlag == "1" && specFlag == "pv") || (vipPolicyPc == "0" && (specFlag == "pc" || specFlag == "pd")) || (buySendNoAcc == "1" && planNo.Length > 0 && shiftNo == "C") || (itemJfFlag == "1" && ((itemJfMode == "0" && salePrice / basePrice < minRate) || (itemJfMode == "1" && profitRate < minRate))))
									{
										DataRow excludedRow = excludedTable.NewRow();
										excludedRow["sale_money"] = Convert.ToDecimal(saleRow["sale_money"]) * rate;
										excludedRow["com_no"] = 0;
										excludedRow["base_sale_money"] = Convert.ToDecimal(saleRow["sale_money"]);
										excludedTable.Rows.Add(excludedRow);
									}
								}
								// Return lines are never added to the totals. A return line that
								// passes every test, each level below being the negation of one
								// sale-side test, is put into excludedTable and so subtracted. A
								// return line that fails any test has no effect on the score.
								foreach (DataRow returnRow in returnRows)
								{
									DataRow[] ruleRows = voucherScoreRules.Select("item_no = '" + returnRow["item_no"].ToString() + "'");
									decimal rate = (ruleRows.Length > 0) ? Convert.ToDecimal(ruleRows[0]["var_value"]) : 1m;
									string vipAccFlag = itemVipAccFlag.Select("item_no = '" + returnRow["item_no"].ToString() + "'")[0]["vip_acc_flag"].ToString();
									string planNo = (returnRow["plan_no"] == null) ? "" : returnRow["plan_no"].ToString();
									string specFlag = (returnRow["spec_flag"] == null) ? "" : returnRow["spec_flag"].ToString();
									string shiftNo = (returnRow["shift_no"] == null) ? "" : returnRow["shift_no"].ToString();
									decimal salePrice = Convert.ToDecimal(returnRow["sale_price"]);
									decimal sourcePrice = Convert.ToDecimal(returnRow["source_price"]);
									decimal inPrice = Convert.ToDecimal(returnRow["in_price"]);
									decimal profitRate = (salePrice == 0m) ? 0m : ((salePrice - inPrice) / salePrice);
									decimal basePrice = (sourcePrice == 0m) ? ((salePrice == 0m) ? 1m : salePrice) : sourcePrice;
									if (vipAccFlag == "1")
									{
										if ((vipPolicy == "0" && (planNo.Length == 0 && specFlag != "vd")) || vipPolicy == "1")
										{
											if ((noScoreFlag == "1" && specFlag != "pv") || noScoreFlag == "0")
											{
												if (planNo.Length == 0 || (planNo.Length > 0 && (buySendNoAcc == "0" || (buySendNoAcc == "1" && shiftNo != "C"))))
												{
													if ((vipPolicyPc == "0" && (specFlag != "pc" && specFlag != "pd")) || vipPolicyPc == "1")
													{
														// In mode "0" this branch compares salePrice / basePrice
														// with minRate, the same as the sale side, so both sides
														// are symmetric for the same line.
														if (itemJfFlag == "0" || (itemJfFlag == "1" && ((itemJfMode == "0" && salePrice / basePrice >= minRate) || (itemJfMode == "1" && profitRate >= minRate))))
														{
															DataRow excludedRow = excludedTable.NewRow();
															excludedRow["sale_money"] = Convert.ToDecimal(returnRow["sale_money"]) * rate;
															excludedRow["com_no"] = 0;
															excludedRow["base_sale_money"] = Convert.ToDecimal(returnRow["sale_money"]);
															excludedTable.Rows.Add(excludedRow);
														}
													}
												}
											}
										}
									}
								}
								// Example: sales weighted 300 with a base of 250, plus one dropped
								// sale weighted 40 with a base of 40, leave 260 and 210.
								foreach (DataRow excludedRow in excludedTable.Rows)
								{
									weightedMoney -= Convert.ToDecimal(excludedRow["sale_money"]);
									baseMoney -= Convert.ToDecimal(excludedRow["base_sale_money"]);
								}
								// Type 1 gives one point per moneyLimit of money. A weighted total
								// of 260 with limit 10 gives score 26, and the base of 210 gives
								// baseScore 21. A missing or zero limit leaves both scores at 0.
								if (consumeType == "1")
								{
									string limitText = RetailGlobal.Bll.GetJfType(cardType, "pos_byonly_limit");
									decimal moneyLimit = string.IsNullOrEmpty(limitText) ? 0m : Convert.ToDecimal(limitText);
									if (moneyLimit != 0m)
									{
										score = weightedMoney / moneyLimit;
										baseScore = baseMoney / moneyLimit;
									}
								}
								if (consumeType == "2")
								{
									string limitText = RetailGlobal.Bll.GetJfType(cardType, "pos_bytiem_limit");
									// Example: a limit of 100 and a fixed score of 5 give 5 for a
									// net 260, -5 for a net -150 and 0 for a net 80. With a limit
									// of 0, any non-zero net gets the fixed score.
									decimal moneyLimit = string.IsNullOrEmpty(limitText) ? 0m : Convert.ToDecimal(limitText);
									string scoreText = RetailGlobal.Bll.GetJfType(cardType, "pos_bytiem_score");
									decimal fixedScore = string.IsNullOrEmpty(scoreText) ? 0m : Convert.ToDecimal(scoreText);
									// Type "2" gives a fixed score once the net weighted money
									// reaches the limit, whatever the amount above it. A net
									// return takes the same score off, with the sign following
									// weightedMoney. A net amount of zero gives no score.
									if (Math.Abs(weightedMoney) >= moneyLimit)
									{
										if (weightedMoney > 0m)
										{
											score = fixedScore;
											baseScore = fixedScore;
										}
										else if (weightedMoney < 0m)
										{
											score = -fixedScore;
											baseScore = -fixedScore;
										}
									}
								}
							}
							else if (consumeType == "3")
							{
								// Type 3 counts points per unit rather than per money. Each sale
								// line adds quantity × vip_acc_num × rate to score and quantity ×
								// vip_acc_num to baseScore. The dropped sale lines and the
								// qualifying return lines are summed apart and subtracted at the
								// end.
								decimal excludedScore = 0m;
								decimal excludedBaseScore = 0m;
								foreach (DataRow saleRow in saleRows)
								{
									DataRow[] flagRows = itemVipAccFlag.Select("item_no = '" + saleRow["item_no"].ToString() + "'");
									DataRow[] ruleRows = saleScoreRules.Select("item_no = '" + saleRow["item_no"].ToString() + "'");
									decimal rate = (ruleRows.Length > 0) ? Convert.ToDecimal(ruleRows[0]["var_value"]) : 1m;
									// The points per unit come from the line's own vip_acc_num
									// column. Example: quantity 3, vip_acc_num 2 and rate 1.5 add
									// 9 to score and 6 to baseScore.
									decimal accNum = (flagRows[0]["vip_acc_num"] == null) ? 0m : Convert.ToDecimal(saleRow["vip_acc_num"]);
									decimal saleQnty = Convert.ToDecimal(saleRow["sale_qnty"]);
									score += saleQnty * accNum * rate;
									baseScore += saleQnty * accNum;
									string vipAccFlag = flagRows[0]["vip_acc_flag"].ToString();
									string planNo = (saleRow["plan_no"] == null) ? "" : saleRow["plan_no"].ToString();
									string specFlag = (saleRow["spec_flag"] == null) ? "" : saleRow["spec_flag"].ToString();
									string shiftNo = (saleRow["shift_no"] == null) ? "" : saleRow["shift_no"].ToString();
									decimal salePrice = Convert.ToDecimal(saleRow["sale_price"]);
									decimal sourcePrice = Convert.ToDecimal(saleRow["source_price"]);
									decimal inPrice = Convert.ToDecimal(saleRow["in_price"]);
									decimal profitRate = (salePrice == 0m) ? 0m : ((salePrice - inPrice) / salePrice);
									decimal basePrice = (sourcePrice == 0m) ? ((salePrice == 0m) ? 1m : salePrice) : sourcePrice;
									// This is the same exclusion test as in types 1 and 2. A
									// dropped line has already been added above, so its points are
									// collected here and cancelled.
									if (vipAccFlag == "0" || (vipPolicy == "0" && (planNo.Length > 0 || specFlag == "vd")) || (noScoreFlag == "1" && specFlag == "pv") || (vipPolicyPc == "0" && (specFlag == "pc" || specFlag == "pd")) || (buySendNoAcc == "1" && planNo.Length > 0 && shiftNo == "C") || (itemJfFlag == "1" && ((itemJfMode == "0" && salePrice / basePrice < minRate) || (itemJfMode == "1" && profitRate < minRate))))
									{
										excludedScore += saleQnty * accNum * rate;
										excludedBaseScore += saleQnty * accNum;
									}
								}
								foreach (DataRow returnRow in returnRows)
								{
									DataRow[] flagRows = itemVipAccFlag.Select("item_no = '" + returnRow["item_no"].ToString() + "'");
									DataRow[] ruleRows = voucherScoreRules.Select("item_no = '" + returnRow["item_no"].ToString() + "'");
									decimal rate = (ruleRows.Length > 0) ? Convert.ToDecimal(ruleRows[0]["var_value"]) : 1m;
									decimal accNum = (flagRows[0]["vip_acc_num"] == null) ? 0m : Convert.ToDecimal(returnRow["vip_acc_num"]);
									decimal saleQnty = Convert.ToDecimal(returnRow["sale_qnty"]);
									string vipAccFlag = flagRows[0]["vip_acc_flag"].ToString();
									string planNo = (returnRow["plan_no"] == null) ? "" : returnRow["plan_no"].ToString();
									string specFlag = (returnRow["spec_flag"] == null) ? "" : returnRow["spec_flag"].ToString();
									string shiftNo = (returnRow["shift_no"] == null) ? "" : returnRow["shift_no"].ToString();
									decimal salePrice = Convert.ToDecimal(returnRow["sale_price"]);
									decimal sourcePrice = Convert.ToDecimal(returnRow["source_price"]);
									decimal inPrice = Convert.ToDecimal(returnRow["in_price"]);
									decimal profitRate = (salePrice == 0m) ? 0m : ((salePrice - inPrice) / salePrice);
									decimal basePrice = (sourcePrice == 0m) ? ((salePrice == 0m) ? 1m : salePrice) : sourcePrice;
									// On the return side of types 3, 4 and 9, a line with
									// sale_price 0 never qualifies, so such a return is not
									// subtracted.
									if (vipAccFlag == "1" && salePrice != 0m)
									{
										if ((vipPolicy == "0" && (planNo.Length == 0 && specFlag != "vd")) || vipPolicy == "1")
										{
											if ((noScoreFlag == "1" && specFlag != "pv") || noScoreFlag == "0")
											{
												if (planNo.Length == 0 || (planNo.Length > 0 && (buySendNoAcc == "0" || (buySendNoAcc == "1" && shiftNo != "C"))))
												{
													if ((vipPolicyPc == "0" && (specFlag != "pc" && specFlag != "pd")) || vipPolicyPc == "1")
													{
														if (itemJfFlag == "0" || (itemJfFlag == "1" && ((itemJfMode == "0" && basePrice >= minRate) || (itemJfMode == "1" && profitRate >= minRate))))
														{
															excludedScore += saleQnty * accNum * rate;
															excludedBaseScore += saleQnty * accNum;
														}
													}
												}
											}
										}
									}
								}
								// The net score is the sale points minus the dropped sale lines
								// and the qualifying returns.
								score -= excludedScore;
								baseScore -= excludedBaseScore;
							}
							else if (consumeType == "4")
							{
								// Type 4 sums money per item class. clsTable gets every sale line,
								// and excludedClsTable gets the dropped sale lines and the
								// qualifying returns, both keyed by item_clsno. Each class total
								// is then turned into points on its own, added for clsTable and
								// subtracted for excludedClsTable.
								string consumeScoreText = RetailGlobal.Bll.GetJfType(cardType, "pos_consume_score");
								// pos_consume_score is the fallback divisor for a class that has
								// no minimum amount set.
								decimal consumeScore = string.IsNullOrEmpty(consumeScoreText) ? 0m : Convert.ToDecimal(consumeScoreText);
								DataTable clsTable = new DataTable();
								clsTable.Columns.Add("sale_money", Type.GetType("System.Decimal"));
								clsTable.Columns.Add("item_clsno", Type.GetType("System.String"));
								clsTable.Columns.Add("base_sale_money", Type.GetType("System.Decimal"));
								DataTable excludedClsTable = new DataTable();
								excludedClsTable.Columns.Add("sale_money", Type.GetType("System.Decimal"));
								excludedClsTable.Columns.Add("item_clsno", Type.GetType("System.String"));
								excludedClsTable.Columns.Add("base_sale_money", Type.GetType("System.Decimal"));
								foreach (DataRow saleRow in saleRows)
								{
									DataRow[] ruleRows = saleScoreRules.Select("item_no = '" + saleRow["item_no"].ToString() + "'");
									decimal rate = (ruleRows.Length > 0) ? Convert.ToDecimal(ruleRows[0]["var_value"]) : 1m;
									string itemClsNo = itemVipAccFlag.Select("item_no = '" + saleRow["item_no"].ToString() + "'")[0]["item_clsno"].ToString();
									bool found = false;
									// This is a linear search of the rows built so far. The first
									// row with the same class gets the money added, otherwise a
									// new row is made, so each class appears at most once.
									foreach (DataRow clsRow in clsTable.Rows)
									{
										string rowClsNo = clsRow["item_clsno"].ToString();
										if (rowClsNo == itemClsNo)
										{
											clsRow["sale_money"] = Convert.ToDecimal(clsRow["sale_money"]) + Convert.ToDecimal(saleRow["sale_money"]) * rate;
											clsRow["base_sale_money"] = Convert.ToDecimal(clsRow["base_sale_money"]) + Convert.ToDecimal(saleRow["sale_money"]);
											found = true;
											break;
										}
									}
									if (!found)
									{
										DataRow newRow = clsTable.NewRow();
										newRow["sale_money"] = Convert.ToDecimal(saleRow["sale_money"]) * rate;
										newRow["item_clsno"] = itemClsNo;
										newRow["base_sale_money"] = Convert.ToDecimal(saleRow["sale_money"]);
										clsTable.Rows.Add(newRow);
									}
									string vipAccFlag = itemVipAccFlag.Select("item_no = '" + saleRow["item_no"].ToString() + "'")[0]["vip_acc_flag"].ToString();
									string planNo = (saleRow["plan_no"] == null) ? "" : saleRow["plan_no"].ToString();
									string specFlag = (saleRow["spec_flag"] == null) ? "" : saleRow["spec_flag"].ToString();
									string shiftNo = (saleRow["shift_no"] == null) ? "" : saleRow["shift_no"].ToString();
									decimal salePrice = Convert.ToDecimal(saleRow["sale_price"]);
									decimal sourcePrice = Convert.ToDecimal(saleRow["source_price"]);
									decimal inPrice = Convert.ToDecimal(saleRow["in_price"]);
									decimal profitRate = (salePrice == 0m) ? 0m : ((salePrice - inPrice) / salePrice);
									decimal basePrice = (sourcePrice == 0m) ? ((salePrice == 0m) ? 1m : salePrice) : sourcePrice;
									// A dropped line stays in clsTable as well. Its entry in
									// excludedClsTable cancels it when both tables are converted.
									if (vipAccFlag == "0" || (vipPolicy == "0" && (planNo.Length > 0 || specFlag == "vd")) || (noScoreFlag == "1" && specFlag == "pv") || (vipPolicyPc == "0" && (specFlag == "pc" || specFlag == "pd")) || (buySendNoAcc == "1" && planNo.Length > 0 && shiftNo == "C") || (itemJfFlag == "1" && ((itemJfMode == "0" && salePrice / basePrice < minRate) || (itemJfMode == "1" && profitRate < minRate))))
									{
										bool excludedFound = false;
										foreach (DataRow excludedRow in excludedClsTable.Rows)
										{
											string rowClsNo = excludedRow["item_clsno"].ToString();
											if (rowClsNo == itemClsNo)
											{
												excludedRow["sale_money"] = Convert.ToDecimal(excludedRow["sale_money"]) + Convert.ToDecimal(saleRow["sale_money"]) * rate;
												excludedRow["base_sale_money"] = Convert.ToDecimal(excludedRow["base_sale_money"]) + Convert.ToDecimal(saleRow["sale_money"]);
												excludedFound = true;
												break;
											}
										}
										if (!excludedFound)
										{
											DataRow newRow = excludedClsTable.NewRow();
											newRow["sale_money"] = Convert.ToDecimal(saleRow["sale_money"]) * rate;
											newRow["item_clsno"] = itemClsNo;
											newRow["base_sale_money"] = Convert.ToDecimal(saleRow["sale_money"]);
											excludedClsTable.Rows.Add(newRow);
										}
									}
								}
								foreach (DataRow returnRow in returnRows)
								{
									DataRow[] flagRows = itemVipAccFlag.Select("item_no = '" + returnRow["item_no"].ToString() + "'");
									DataRow[] ruleRows = voucherScoreRules.Select("item_no = '" + returnRow["item_no"].ToString() + "'");
									decimal rate = (ruleRows.Length > 0) ? Convert.ToDecimal(ruleRows[0]["var_value"]) : 1m;
									string itemClsNo = flagRows[0]["item_clsno"].ToString();
									string vipAccFlag = flagRows[0]["vip_acc_flag"].ToString();
									string planNo = (returnRow["plan_no"] == null) ? "" : returnRow["plan_no"].ToString();
									string specFlag = (returnRow["spec_flag"] == null) ? "" : returnRow["spec_flag"].ToString();
									string shiftNo = (returnRow["shift_no"] == null) ? "" : returnRow["shift_no"].ToString();
									decimal salePrice = Convert.ToDecimal(returnRow["sale_price"]);
									decimal sourcePrice = Convert.ToDecimal(returnRow["source_price"]);
									decimal inPrice = Convert.ToDecimal(returnRow["in_price"]);
									decimal profitRate = (salePrice == 0m) ? 0m : ((salePrice - inPrice) / salePrice);
									decimal basePrice = (sourcePrice == 0m) ? ((salePrice == 0m) ? 1m : salePrice) : sourcePrice;
									if (vipAccFlag == "1" && salePrice != 0m)
									{
										if ((vipPolicy == "0" && (planNo.Length == 0 && specFlag != "vd")) || vipPolicy == "1")
										{
											if ((noScoreFlag == "1" && specFlag != "pv") || noScoreFlag == "0")
											{
												if (planNo.Length == 0 || (planNo.Length > 0 && (buySendNoAcc == "0" || (buySendNoAcc == "1" && shiftNo != "C"))))
												{
													if ((vipPolicyPc == "0" && (specFlag != "pc" && specFlag != "pd")) || vipPolicyPc == "1")
													{
														if (itemJfFlag == "0" || (itemJfFlag == "1" && ((itemJfMode == "0" && basePrice >= minRate) || (itemJfMode == "1" && profitRate >= minRate))))
														{
															bool excludedFound = false;
															foreach (DataRow excludedRow in excludedClsTable.Rows)
															{
																string rowClsNo = excludedRow["item_clsno"].ToString();
																if (rowClsNo == itemClsNo)
																{
																	excludedRow["sale_money"] = Convert.ToDecimal(excludedRow["sale_money"]) + Convert.ToDecimal(returnRow["sale_money"]) * rate;
																	excludedRow["base_sale_money"] = Convert.ToDecimal(excludedRow["base_sale_money"]) + Convert.ToDecimal(returnRow["sale_money"]);
																	excludedFound = true;
																	break;
																}
															}
															if (!excludedFound)
															{
																DataRow newRow = excludedClsTable.NewRow();
																newRow["sale_money"] = Convert.ToDecimal(returnRow["sale_money"]) * rate;
																newRow["item_clsno"] = itemClsNo;
																newRow["base_sale_money"] = Convert.ToDecimal(returnRow["sale_money"]);
																excludedClsTable.Rows.Add(newRow);
															}
														}
													}
												}
											}
										}
									}
								}
								// Each class total is converted on its own, so the settings of one
								// class never affect another.
								foreach (DataRow clsRow in clsTable.Rows)
								{
									decimal minVipAmt = 0m;
									int vipNum = 0;
									decimal clsScore = 0m;
									decimal clsBaseScore = 0m;
									decimal clsMoney = Convert.ToDecimal(clsRow["sale_money"]);
									decimal clsBaseMoney = Convert.ToDecimal(clsRow["base_sale_money"]);
									string itemClsNo = clsRow["item_clsno"].ToString();
									// A non-zero minimum amount selects the tiered setting. When
									// GetMaxVipCls returns a value, the amount is replaced by
									// vip_amt from the first GetVipSet row, and vip_num from that
									// row gives points per amount. Example: class money 230,
									// vip_amt 100 and vip_num 5 give 11.5 points.
									minVipAmt = RetailGlobal.Bll.GetMinVipAmt(cardType, itemClsNo, consumeType, true);
									if (minVipAmt != 0m)
									{
										string maxVipCls = RetailGlobal.Bll.GetMaxVipCls(cardType, itemClsNo, consumeType);
										DataTable vipSet = RetailGlobal.Bll.GetVipSet(cardType, itemClsNo, maxVipCls, minVipAmt, consumeType);
										if (!string.IsNullOrEmpty(maxVipCls))
										{
											// Convert.ToInt32 rounds any fraction in vip_amt or
											// vip_num to a whole number. If maxVipCls is set but
											// GetVipSet returns no row, minVipAmt becomes 0 and
											// the division below throws, which makes the method
											// return 0.
											minVipAmt = ((vipSet.Rows.Count > 0) ? Convert.ToInt32(vipSet.Rows[0]["vip_amt"]) : 0);
										}
										vipNum = ((vipSet.Rows.Count > 0) ? Convert.ToInt32(vipSet.Rows[0]["vip_num"]) : 0);
										clsScore = clsMoney / minVipAmt * vipNum;
										clsBaseScore = clsBaseMoney / minVipAmt * vipNum;
									}
									else if (consumeScore != 0m)
									{
										clsScore = clsMoney / consumeScore;
										clsBaseScore = clsBaseMoney / consumeScore;
									}
									score += clsScore;
									baseScore += clsBaseScore;
								}
								// Excluded classes go through the same conversion and are
								// subtracted. A class whose sale lines were all dropped, and that
								// has no qualifying returns, therefore nets to zero.
								foreach (DataRow excludedRow in excludedClsTable.Rows)
								{
									decimal minVipAmt = 0m;
									int vipNum = 0;
									decimal clsScore = 0m;
									decimal clsBaseScore = 0m;
									decimal clsMoney = Convert.ToDecimal(excludedRow["sale_money"]);
									decimal clsBaseMoney = Convert.ToDecimal(excludedRow["base_sale_money"]);
									string itemClsNo = excludedRow["item_clsno"].ToString();
									minVipAmt = RetailGlobal.Bll.GetMinVipAmt(cardType, itemClsNo, consumeType, true);
									if (minVipAmt != 0m)
									{
										string maxVipCls = RetailGlobal.Bll.GetMaxVipCls(cardType, itemClsNo, consumeType);
										DataTable vipSet = RetailGlobal.Bll.GetVipSet(cardType, itemClsNo, maxVipCls, minVipAmt, consumeType);
										if (!string.IsNullOrEmpty(maxVipCls))
										{
											minVipAmt = ((vipSet.Rows.Count > 0) ? Convert.ToInt32(vipSet.Rows[0]["vip_amt"]) : 0);
										}
										vipNum = ((vipSet.Rows.Count > 0) ? Convert.ToInt32(vipSet.Rows[0]["vip_num"]) : 0);
										clsScore = clsMoney / minVipAmt * vipNum;
										clsBaseScore = clsBaseMoney / minVipAmt * vipNum;
									}
									else if (consumeScore != 0m)
									{
										clsScore = clsMoney / consumeScore;
										clsBaseScore = clsBaseMoney / consumeScore;
									}
									score -= clsScore;
									baseScore -= clsBaseScore;
								}
							}
							else if (consumeType == "9")
							{
								// Type 9 repeats the type 4 scheme with item_brand in place of
								// item_clsno and pos_ppconsume_score as the fallback divisor.
								string brandScoreText = RetailGlobal.Bll.GetJfType(cardType, "pos_ppconsume_score");
								decimal brandConsumeScore = string.IsNullOrEmpty(brandScoreText) ? 0m : Convert.ToDecimal(brandScoreText);
								// brand_one_level_6bit chooses how brand settings are looked up,
								// as brandByClass below shows.
								string brandOneLevel = RetailGlobal.Bll.GetSystemVarValue("brand_one_level_6bit");
								DataTable brandTable = new DataTable();
								brandTable.Columns.Add("sale_money", Type.GetType("System.Decimal"));
								brandTable.Columns.Add("item_brand", Type.GetType("System.String"));
								brandTable.Columns.Add("base_sale_money", Type.GetType("System.Decimal"));
								DataTable excludedBrandTable = new DataTable();
								excludedBrandTable.Columns.Add("sale_money", Type.GetType("System.Decimal"));
								excludedBrandTable.Columns.Add("item_brand", Type.GetType("System.String"));
								excludedBrandTable.Columns.Add("base_sale_money", Type.GetType("System.Decimal"));
								foreach (DataRow saleRow in saleRows)
								{
									DataRow[] ruleRows = saleScoreRules.Select("item_no = '" + saleRow["item_no"].ToString() + "'");
									decimal rate = (ruleRows.Length > 0) ? Convert.ToDecimal(ruleRows[0]["var_value"]) : 1m;
									string itemBrand = itemVipAccFlag.Select("item_no = '" + saleRow["item_no"].ToString() + "'")[0]["item_brand"].ToString();
									bool found = false;
									foreach (DataRow brandRow in brandTable.Rows)
									{
										string rowBrand = brandRow["item_brand"].ToString();
										if (rowBrand == itemBrand)
										{
											brandRow["sale_money"] = Convert.ToDecimal(brandRow["sale_money"]) + Convert.ToDecimal(saleRow["sale_money"]) * rate;
											brandRow["base_sale_money"] = Convert.ToDecimal(brandRow["base_sale_money"]) + Convert.ToDecimal(saleRow["sale_money"]);
											found = true;
											break;
										}
									}
									if (!found)
									{
										DataRow newRow = brandTable.NewRow();
										newRow["sale_money"] = Convert.ToDecimal(saleRow["sale_money"]) * rate;
										newRow["item_brand"] = itemBrand;
										newRow["base_sale_money"] = Convert.ToDecimal(saleRow["sale_money"]);
										brandTable.Rows.Add(newRow);
									}
									string vipAccFlag = itemVipAccFlag.Select("item_no = '" + saleRow["item_no"].ToString() + "'")[0]["vip_acc_flag"].ToString();
									string planNo = (saleRow["plan_no"] == null) ? "" : saleRow["plan_no"].ToString();
									string specFlag = (saleRow["spec_flag"] == null) ? "" : saleRow["spec_flag"].ToString();
									string shiftNo = (saleRow["shift_no"] == null) ? "" : saleRow["shift_no"].ToString();
									decimal salePrice = Convert.ToDecimal(saleRow["sale_price"]);
									decimal sourcePrice = Convert.ToDecimal(saleRow["source_price"]);
									decimal inPrice = Convert.ToDecimal(saleRow["in_price"]);
									decimal profitRate = (salePrice == 0m) ? 0m : ((salePrice - inPrice) / salePrice);
									decimal basePrice = (sourcePrice == 0m) ? ((salePrice == 0m) ? 1m : salePrice) : sourcePrice;
									if (vipAccFlag == "0" || (vipPolicy == "0" && (planNo.Length > 0 || specFlag == "vd")) || (noScoreFlag == "1" && specFlag == "pv") || (vipPolicyPc == "0" && (specFlag == "pc" || specFlag == "pd")) || (buySendNoAcc == "1" && planNo.Length > 0 && shiftNo == "C") || (itemJfFlag == "1" && ((itemJfMode == "0" && salePrice / basePrice < minRate) || (itemJfMode == "1" && profitRate < minRate))))
									{
										bool excludedFound = false;
										foreach (DataRow excludedRow in excludedBrandTable.Rows)
										{
											string rowBrand = excludedRow["item_brand"].ToString();
											if (rowBrand == itemBrand)
											{
												excludedRow["sale_money"] = Convert.ToDecimal(excludedRow["sale_money"]) + Convert.ToDecimal(saleRow["sale_money"]) * rate;
												excludedRow["base_sale_money"] = Convert.ToDecimal(excludedRow["base_sale_money"]) + Convert.ToDecimal(saleRow["sale_money"]);
												excludedFound = true;
												break;
											}
										}
										if (!excludedFound)
										{
											DataRow newRow = excludedBrandTable.NewRow();
											newRow["sale_money"] = Convert.ToDecimal(saleRow["sale_money"]) * rate;
											newRow["item_brand"] = itemBrand;
											newRow["base_sale_money"] = Convert.ToDecimal(saleRow["sale_money"]);
											excludedBrandTable.Rows.Add(newRow);
										}
									}
								}
								foreach (DataRow returnRow in returnRows)
								{
									DataRow[] flagRows = itemVipAccFlag.Select("item_no = '" + returnRow["item_no"].ToString() + "'");
									DataRow[] ruleRows = voucherScoreRules.Select("item_no = '" + returnRow["item_no"].ToString() + "'");
									decimal rate = (ruleRows.Length > 0) ? Convert.ToDecimal(ruleRows[0]["var_value"]) : 1m;
									string itemBrand = flagRows[0]["item_brand"].ToString();
									string vipAccFlag = flagRows[0]["vip_acc_flag"].ToString();
									string planNo = (returnRow["plan_no"] == null) ? "" : returnRow["plan_no"].ToString();
									string specFlag = (returnRow["spec_flag"] == null) ? "" : returnRow["spec_flag"].ToString();
									string shiftNo = (returnRow["shift_no"] == null) ? "" : returnRow["shift_no"].ToString();
									decimal salePrice = Convert.ToDecimal(returnRow["sale_price"]);
									decimal sourcePrice = Convert.ToDecimal(returnRow["source_price"]);
									decimal inPrice = Convert.ToDecimal(returnRow["in_price"]);
									decimal profitRate = (salePrice == 0m) ? 0m : ((salePrice - inPrice) / salePrice);
									decimal basePrice = (sourcePrice == 0m) ? ((salePrice == 0m) ? 1m : salePrice) : sourcePrice;
									if (vipAccFlag == "1" && salePrice != 0m)
									{
										if ((vipPolicy == "0" && (planNo.Length == 0 && specFlag != "vd")) || vipPolicy == "1")
										{
											if ((noScoreFlag == "1" && specFlag != "pv") || noScoreFlag == "0")
											{
												if (planNo.Length == 0 || (planNo.Length > 0 && (buySendNoAcc == "0" || (buySendNoAcc == "1" && shiftNo != "C"))))
												{
													if ((vipPolicyPc == "0" && (specFlag != "pc" && specFlag != "pd")) || vipPolicyPc == "1")
													{
														if (itemJfFlag == "0" || (itemJfFlag == "1" && ((itemJfMode == "0" && basePrice >= minRate) || (itemJfMode == "1" && profitRate >= minRate))))
														{
															bool excludedFound = false;
															foreach (DataRow excludedRow in excludedBrandTable.Rows)
															{
																string rowBrand = excludedRow["item_brand"].ToString();
																if (rowBrand == itemBrand)
																{
																	excludedRow["sale_money"] = Convert.ToDecimal(excludedRow["sale_money"]) + Convert.ToDecimal(returnRow["sale_money"]) * rate;
																	excludedRow["base_sale_money"] = Convert.ToDecimal(excludedRow["base_sale_money"]) + Convert.ToDecimal(returnRow["sale_money"]);
																	excludedFound = true;
																	break;
																}
															}
															if (!excludedFound)
															{
																DataRow newRow = excludedBrandTable.NewRow();
																newRow["sale_money"] = Convert.ToDecimal(returnRow["sale_money"]) * rate;
																newRow["item_brand"] = itemBrand;
																newRow["base_sale_money"] = Convert.ToDecimal(returnRow["sale_money"]);
																excludedBrandTable.Rows.Add(newRow);
															}
														}
													}
												}
											}
										}
									}
								}
								// An empty value or "0" makes brands use the same
								// GetMinVipAmt(..., true), GetMaxVipCls and GetVipSet path as
								// classes. Any other value uses GetMinVipAmt(..., false) and takes
								// only vip_num from GetVipSetBrand.
								bool brandByClass = string.IsNullOrEmpty(brandOneLevel) || brandOneLevel == "0";
								foreach (DataRow brandRow in brandTable.Rows)
								{
									decimal minVipAmt = 0m;
									int vipNum = 0;
									decimal brandScore = 0m;
									decimal brandBaseScore = 0m;
									decimal brandMoney = Convert.ToDecimal(brandRow["sale_money"]);
									decimal brandBaseMoney = Convert.ToDecimal(brandRow["base_sale_money"]);
									string itemBrand = brandRow["item_brand"].ToString();
									if (brandByClass)
									{
										minVipAmt = RetailGlobal.Bll.GetMinVipAmt(cardType, itemBrand, consumeType, true);
									}
									else
									{
										minVipAmt = RetailGlobal.Bll.GetMinVipAmt(cardType, itemBrand, consumeType, false);
									}
									if (minVipAmt != 0m)
									{
										if (brandByClass)
										{
											string maxVipCls = RetailGlobal.Bll.GetMaxVipCls(cardType, itemBrand, consumeType);
											DataTable vipSet = RetailGlobal.Bll.GetVipSet(cardType, itemBrand, maxVipCls, minVipAmt, consumeType);
											if (!string.IsNullOrEmpty(maxVipCls))
											{
												minVipAmt = ((vipSet.Rows.Count > 0) ? Convert.ToInt32(vipSet.Rows[0]["vip_amt"]) : 0);
											}
											vipNum = ((vipSet.Rows.Count > 0) ? Convert.ToInt32(vipSet.Rows[0]["vip_num"]) : 0);
										}
										else
										{
											// minVipAmt is not replaced here, so the divisor is
											// the value GetMinVipAmt returned, which is non-zero
											// in this branch.
											DataTable vipSetBrand = RetailGlobal.Bll.GetVipSetBrand(cardType, itemBrand, minVipAmt, consumeType);
											vipNum = ((vipSetBrand.Rows.Count > 0) ? Convert.ToInt32(vipSetBrand.Rows[0]["vip_num"]) : 0);
										}
										brandScore = brandMoney / minVipAmt * vipNum;
										brandBaseScore = brandBaseMoney / minVipAmt * vipNum;
									}
									else if (brandConsumeScore != 0m)
									{
										brandScore = brandMoney / brandConsumeScore;
										brandBaseScore = brandBaseMoney / brandConsumeScore;
									}
									score += brandScore;
									baseScore += brandBaseScore;
								}
								// Excluded brand totals are converted in the same way and
								// subtracted.
								foreach (DataRow excludedRow in excludedBrandTable.Rows)
								{
									decimal minVipAmt = 0m;
									int vipNum = 0;
									decimal brandScore = 0m;
									decimal brandBaseScore = 0m;
									decimal brandMoney = Convert.ToDecimal(excludedRow["sale_money"]);
									decimal brandBaseMoney = Convert.ToDecimal(excludedRow["base_sale_money"]);
									string itemBrand = excludedRow["item_brand"].ToString();
									if (brandByClass)
									{
										minVipAmt = RetailGlobal.Bll.GetMinVipAmt(cardType, itemBrand, consumeType, true);
									}
									else
									{
										minVipAmt = RetailGlobal.Bll.GetMinVipAmt(cardType, itemBrand, consumeType, false);
									}
									if (minVipAmt != 0m)
									{
										if (brandByClass)
										{
											string maxVipCls = RetailGlobal.Bll.GetMaxVipCls(cardType, itemBrand, consumeType);
											DataTable vipSet = RetailGlobal.Bll.GetVipSet(cardType, itemBrand, maxVipCls, minVipAmt, consumeType);
											if (!string.IsNullOrEmpty(maxVipCls))
											{
												minVipAmt = ((vipSet.Rows.Count > 0) ? Convert.ToInt32(vipSet.Rows[0]["vip_amt"]) : 0);
											}
											vipNum = ((vipSet.Rows.Count > 0) ? Convert.ToInt32(vipSet.Rows[0]["vip_num"]) : 0);
										}
										else
										{
											DataTable vipSetBrand = RetailGlobal.Bll.GetVipSetBrand(cardType, itemBrand, minVipAmt, consumeType);
											vipNum = ((vipSetBrand.Rows.Count > 0) ? Convert.ToInt32(vipSetBrand.Rows[0]["vip_num"]) : 0);
										}
										brandScore = brandMoney / minVipAmt * vipNum;
										brandBaseScore = brandBaseMoney / minVipAmt * vipNum;
									}
									else if (brandConsumeScore != 0m)
									{
										brandScore = brandMoney / brandConsumeScore;
										brandBaseScore = brandBaseMoney / brandConsumeScore;
									}
									score -= brandScore;
									baseScore -= brandBaseScore;
								}
							}
							RetailGlobal.Bll.GetJfType(cardType, "pos_record_vip");
							// The ?? covers only null. An empty pos_vip_acc_int stays "" and, like
							// any value other than "1", leaves the scores unrounded. The date
							// rules default to "" and are then skipped.
							string accInt = RetailGlobal.Bll.GetJfType(cardType, "pos_vip_acc_int") ?? "0";
							RetailGlobal.Bll.GetJfType(cardType, "pos_vipitem_point");
							string birthdayRule = RetailGlobal.Bll.GetJfType(cardType, "pos_vip_birthday") ?? "";
							string birthMonthRule = RetailGlobal.Bll.GetJfType(cardType, "pos_vip_birthday_num") ?? "";
							string multipleRule = RetailGlobal.Bll.GetJfType(cardType, "pos_vip_multiple") ?? "";
							string weekRule = RetailGlobal.Bll.GetJfType(cardType, "pos_vip_week") ?? "";
							RetailGlobal.Bll.GetJfType(cardType, "pos_father_jf");
							// Points are scaled by the share of the payment made with pay ways
							// whose payment info has jf_flag '1'.
							decimal jfPayAmount = 0m;
							decimal otherPayAmount = 0m;
							List<t_bd_payment_info> jfPayments = RetailGlobal.Bll.GetPaymentInfo("jf_flag='1'");
							List<string> jfPayWays = new List<string>();
							foreach (t_bd_payment_info payment in jfPayments)
							{
								jfPayWays.Add(payment.pay_way);
							}
							// Only payment lines with sell way A or B count here, unlike the VIP
							// check at the top, which looked at every line.
							foreach (DataRow paidRow in payTable.Select("sell_way='A' or sell_way='B'"))
							{
								string payWay = paidRow["pay_way"].ToString();
								string memo = paidRow["memo"].ToString();
								decimal payAmount = Convert.ToDecimal(paidRow["pay_amount"]);
								if (jfPayWays.Contains(payWay))
								{
									jfPayAmount += payAmount;
									// A zero-amount line on a qualifying pay way with this memo
									// ends the scan with jfPayAmount 1 and otherPayAmount 0. That
									// keeps the full score whatever the other lines paid.
									if (memo == "外送零钱" && payAmount == 0m)
									{
										jfPayAmount = 1m;
										otherPayAmount = 0m;
										break;
									}
								}
								else
								{
									otherPayAmount += payAmount;
								}
							}
							// No qualifying payment gives no points. Otherwise score is multiplied
							// by the qualifying share: 60 qualifying and 40 other turn 20 points
							// into 12. When other is 0 the score is kept, and amounts that sum to
							// 0 with other non-zero divide by zero and end in the catch.
							if (jfPayAmount == 0m)
							{
								score = 0m;
								baseScore = 0m;
							}
							else if (otherPayAmount != 0m)
							{
								score = jfPayAmount / (jfPayAmount + otherPayAmount) * score;
								baseScore = jfPayAmount / (jfPayAmount + otherPayAmount) * baseScore;
							}
							ChineseLunisolarCalendar lunarCalendar = new ChineseLunisolarCalendar();
							int lunarYear = lunarCalendar.GetYear(DateTime.Now);
							int lunarMonth = lunarCalendar.GetMonth(DateTime.Now);
							int lunarLeap = lunarCalendar.GetLeapMonth(lunarYear);
							// GetMonth numbers a leap year's months 1 to 13, and GetLeapMonth
							// gives the leap month's position. Shifting each month from that
							// position down by one gives the leap month the number of the month it
							// repeats. With a leap month at position 5, positions 5 and 6 become 4
							// and 5.
							if (lunarLeap > 0 && lunarMonth >= lunarLeap) lunarMonth--;
							int lunarDay = lunarCalendar.GetDayOfMonth(DateTime.Now);
							// Row 0 of the member's data is read with no count check. A missing
							// birthday becomes "1900-00-00", whose month and day "00-00" never
							// match a real date, so no birthday or birth-month rule applies.
							DataTable vipInfoTable = RetailGlobal.Bll.GetVipInfoByID(this.VipInfo.card_id);
							string birthFlag = vipInfoTable.Rows[0]["bth_flag"].ToString();
							string birthday = (vipInfoTable.Rows[0]["birthday"] != DBNull.Value) ? Convert.ToDateTime(vipInfoTable.Rows[0]["birthday"]).ToString("yyyy-MM-dd") : "1900-00-00";
							string today = DateTime.Now.ToString("yyyy-MM-dd");
							// Both date strings are yyyy-MM-dd, so Substring(5) gives MM-dd and
							// Substring(5, 2) gives the month for the comparisons below.
							string lunarToday = lunarYear.ToString() + "-" + lunarMonth.ToString("00") + "-" + lunarDay.ToString("00");
							vipInfoTable.Rows[0]["father_card"].ToString();
							// The cast truncates toward zero, so 12.7 becomes 12 and -3.6 becomes
							// -3. It runs before the multipliers, which therefore start from a
							// whole number.
							if (accInt == "1")
							{
								score = (int)score;
								baseScore = (int)baseScore;
							}
							// Every multiplier works from the same base. The rules are checked in
							// the order birthday, birth month, day of month and weekday, and
							// the last one that matches sets multipliedScore. The results never
							// stack.
							decimal baseForMultiple = baseScore;
							decimal multipliedScore = 0m;
							decimal multiple = 0m;
							// The rule text is a switch character, a separator and a multiple read
							// from index 2, so "1|3" triples, and a multiple of "0" counts as 1.
							// bth_flag "1" compares the birthday with the lunar date and "0" with
							// the Gregorian date. Any other value never matches.
							if (!string.IsNullOrEmpty(birthdayRule))
							{
								if (birthdayRule.Substring(0, 1) == "1")
								{
									multiple = ((birthdayRule.Substring(2, birthdayRule.Length - 2) == "0") ? 1m : Convert.ToDecimal(birthdayRule.Substring(2, birthdayRule.Length - 2)));
									if ((birthFlag == "1" && birthday.Substring(5) == lunarToday.Substring(5)) || (birthFlag == "0" && birthday.Substring(5) == today.Substring(5)))
									{
										multipliedScore = baseForMultiple * multiple;
									}
								}
							}
							// This rule has the birthday rule's format, but only the month part
							// must match.
							if (!string.IsNullOrEmpty(birthMonthRule))
							{
								if (birthMonthRule.Substring(0, 1) == "1")
								{
									multiple = ((birthMonthRule.Substring(2, birthMonthRule.Length - 2) == "0") ? 1m : Convert.ToDecimal(birthMonthRule.Substring(2, birthMonthRule.Length - 2)));
									if ((birthFlag == "1" && birthday.Substring(5, 2) == lunarToday.Substring(5, 2)) || (birthFlag == "0" && birthday.Substring(5, 2) == today.Substring(5, 2)))
									{
										multipliedScore = baseForMultiple * multiple;
									}
								}
							}
							// The format is a switch, a separator, a day list and an optional
							// "|multiple". "1|5,15,25|3" triples on the 5th, 15th and 25th, and
							// "1|5,15" doubles on those days.
							if (!string.IsNullOrEmpty(multipleRule))
							{
								if (multipleRule.Substring(0, 1) == "1")
								{
									string multipleText = multipleRule.Substring(2);
									multiple = ((multipleText.IndexOf("|") < 0) ? 2m : Convert.ToDecimal(multipleText.Substring(multipleText.IndexOf("|") + 1)));
									string multipleDays = (multipleText.IndexOf("|") > 0) ? ("," + multipleText.Substring(0, multipleText.IndexOf("|")) + ",") : ("," + multipleText + ",");
									// The test matches on today's day of the month. For example,
									// on the 15th the rule applies when the list holds 15.
									string daysInMonth = "," + DateTime.Now.Day.ToString() + ",";
									// Commas on both sides keep the 5th from matching 15 or 25,
									// because ",5," is not inside ",15,25,".
									if (multipleDays.IndexOf(daysInMonth) > -1)
									{
										multipliedScore = baseForMultiple * multiple;
									}
								}
							}
							if (!string.IsNullOrEmpty(weekRule))
							{
								if (weekRule.Substring(0, 1) == "1")
								{
									// The appended "|" gives the split a trailing empty field, and
									// the rule must carry a third field. "1|1,3,5|2" splits into
									// "1", "1,3,5", "2" and "", so the multiple is 2 on Monday,
									// Wednesday and Friday.
									string weekText = weekRule + "|";
									string[] weekParts = weekText.Split(new char[]
									{
										'|'
									});
									multiple = Convert.ToDecimal(weekParts[2]);
									string weekDays = weekParts[1] + ",";
									// DayOfWeek numbers Monday to Saturday 1 to 6 and Sunday 0, so
									// Sunday is mapped to 7. Weekdays are found with a trailing
									// comma, as "3," inside "1,3,5,".
									string todayWeek = (DateTime.Now.DayOfWeek != DayOfWeek.Sunday) ? (Convert.ToInt32(DateTime.Now.DayOfWeek).ToString() + ",") : "7";
									if (weekDays.IndexOf(todayWeek) > -1)
									{
										multipliedScore = baseForMultiple * multiple;
									}
								}
							}
							string useMultiple = string.Empty;
							// The multiplied value replaces the base only when the base is
							// non-zero and the result is larger in size, so a base of 10 with
							// multiple 2 gives 20. A multiple below 1 never lowers the points, and
							// a zero base stays zero.
							if (Math.Abs(baseScore) > 0m && Math.Abs(baseScore) < Math.Abs(multipliedScore))
							{
								baseScore = multipliedScore;
								useMultiple = "1";
							}
							if (useMultiple == "1")
							{
								// score takes the multiplied base, so the item rates in the
								// weighted score no longer apply once a multiplier is used. A
								// weighted 15 from a base of 10 becomes 20 with multiple 2.
								score = baseScore;
							}
							decimal giftScore = 0m;
							// itemList becomes a quoted, comma-separated list with single quotes
							// doubled inside each item number. Items X and Y give 'X','Y','', and
							// with no lines the list is ''. sellWay ends up as the sell way of the
							// last line.
							string itemList = "'";
							string sellWay = string.Empty;
							decimal giftMoney = 0m;
							decimal giftQnty = 0m;
							foreach (DataRow itemRow in saleTable.Select("sell_way in ('A','B')"))
							{
								string itemNo = itemRow["item_no"].ToString();
								itemList = itemList + itemNo.Replace("'", "''") + "','";
								sellWay = itemRow["sell_way"].ToString();
								giftMoney += Convert.ToDecimal(itemRow["sale_money"]);
								giftQnty += Convert.ToDecimal(itemRow["sale_qnty"]);
							}
							itemList += "'";
							// GetGiftScore is asked twice: with mode "0" and the money total, and
							// with mode "1" and the quantity total. Both results are added after
							// the payment scaling and the multipliers, so gift points are never
							// scaled or multiplied.
							giftScore += RetailGlobal.Bll.GetGiftScore(itemList, RetailGlobal.BranchNo, cardType, sellWay, giftMoney, "0");
							giftScore += RetailGlobal.Bll.GetGiftScore(itemList, RetailGlobal.BranchNo, cardType, sellWay, giftQnty, "1");
							score += giftScore;
							// accScore is the value that is capped, overridden, recorded and
							// returned.
							decimal accScore = score;
							// one_highest_score caps a single transaction. An empty value counts
							// as "0", which means no cap, and a value starting with "1" is read
							// from index 2, so "1|500" cuts 800 points to 500. The cap only lowers
							// scores above it, so negative scores and the return overrides below
							// are never capped.
							string highestScoreText = RetailGlobal.Bll.GetSystemVarValue("one_highest_score");
							highestScoreText = ((highestScoreText == "") ? "0" : highestScoreText);
							decimal highestScore = 0m;
							if (highestScoreText != "0")
							{
								if (highestScoreText.Substring(0, 1) == "1")
								{
									highestScore = Convert.ToDecimal(highestScoreText.Substring(2));
								}
							}
							if (highestScore > 0m && accScore > highestScore)
							{
								accScore = highestScore;
							}
							decimal saleAmount = 0m;
							// The first payment line decides the sign, so sale_amount 120 on a 'B'
							// line is recorded as -120.
							if (payTable.Rows[0]["sell_way"].ToString() == "B")
							{
								saleAmount = -Convert.ToDecimal(payTable.Rows[0]["sale_amount"]);
							}
							else
							{
								saleAmount = Convert.ToDecimal(payTable.Rows[0]["sale_amount"]);
							}
							// A null oper_date falls back to the current time in the format shown.
							string operDate = (payTable.Rows[0]["oper_date"] != DBNull.Value) ? payTable.Rows[0]["oper_date"].ToString() : DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
							// In return mode only, system switches can replace the calculated
							// score, and both need a voucher number. vipacc_rebyorder "1" uses
							// VipaccRebyOrder's value only when it sets rebyOrderDone, and it also
							// stops the rate switch from being checked. Otherwise vipacc_rebyrate
							// "1" takes VipaccRebyRate's value as it is.
							if (this.CurSaleWay == PosSaleWay.Return)
							{
								if (RetailGlobal.Bll.GetSystemVarValue("vipacc_rebyorder") == "1")
								{
									if (!string.IsNullOrEmpty(voucherNo))
									{
										bool rebyOrderDone = false;
										decimal orderScore = RetailGlobal.ServerBll.VipaccRebyOrder(voucherNo, this.VipInfo.card_id, saleTable, ref rebyOrderDone);
										if (rebyOrderDone)
										{
											accScore = orderScore;
										}
									}
								}
								else if (RetailGlobal.Bll.GetSystemVarValue("vipacc_rebyrate") == "1" && !string.IsNullOrEmpty(voucherNo))
								{
									accScore = RetailGlobal.ServerBll.VipaccRebyRate(voucherNo, this.VipInfo.card_id, payTable);
								}
							}
							// The value written is the value returned. If InsertVipAccList throws,
							// the points already worked out are not returned, and the catch
							// returns 0.
							RetailGlobal.ServerBll.InsertVipAccList(this.VipInfo.card_id, cardFlowNo, cardType, RetailGlobal.BranchNo, flowNo, accScore, RetailGlobal.CashierNo, operDate, saleAmount);
							result = accScore;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The whole exception text goes to the error log after a fixed prefix, and the
				// caller only sees 0.
				Gfunc.WriteErrorLog("计算会员积分失败:" + ex.ToString());
				result = 0m;
			}
			return result;
		}
	}
}

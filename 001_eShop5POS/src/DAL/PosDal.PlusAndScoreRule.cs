/*
 * Reads and writes SQLite tables through the shared connections dbPosItem, dbPosSale and
 * dbPosSaleLog, which this part of PosDal uses without opening or closing. The areas covered are
 * membership validity rows, per-card member lookups, score rules and their per-flow results,
 * per-class and per-brand score settings, purchase gift scores, promotion sheet prices, operator
 * log and award flow queries, and combination-item lookups. Each method builds one statement and
 * runs it, and the file imposes no call order. The only shared-state cycle is
 * InsertScoreRuleSaleFlow, GetScoreRuleSaleFlow and DeleteScoreRuleSaleFlow working on the same
 * flow_no rows. Many lookups swallow failures and return null, an empty string or 0, while others
 * rethrow, log, or let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;

namespace eShop5POS.DAL {
    public partial class PosDal : DalBase {

        /// <summary>
        /// Takes one of three paths. A refund ends validity. A card with a readable end_date has
        /// that date extended by validDays. Any other card gets a new row. The return value is true
        /// when the executed statement affected at least one row. limitConsume is written only on
        /// insert, so extending an existing card leaves its stored limit_consume unchanged.
        /// </summary>
        public bool SavePlusInfo(string card_id, int validDays, bool isRefund,decimal limitConsume) {
            int result = 0;
            try {
                if (isRefund) {//如果有+会员，则进行+会员退货
                    // Setting end_date to yesterday in SQLite local time makes the card lapse at
                    // once. If no row exists for card_id, nothing changes and the method returns
                    // false.
                    result = dbPosItem.ExecuteSql(@"UPDATE t_rm_vip_plusinfo SET end_date = datetime('now','localtime','-1 days'), stop_flag='0' WHERE card_id = @card_id",
                        new SQLiteParameter("@card_id", card_id));
                }
                else {
                    string s = "SELECT end_date FROM t_rm_vip_plusinfo WHERE card_id = @card_id";
                    object endDate = dbPosItem.GetObjectSingle(s, new SQLiteParameter("@card_id", card_id));
                    // An existing end date counts only when SIString.TryDateTime gives something
                    // other than DateTime.MinValue. Otherwise the insert branch runs, even if a
                    // row for this card already holds an unreadable or empty end_date.
                    if (endDate != null && SIString.TryDateTime(endDate) != DateTime.MinValue) {

                        DateTime? edt = SIString.TryDateTime(endDate);
                        // An expiry already in the past restarts from now, and a live expiry is
                        // extended. For example, with validDays 30, an end date 5 days ago becomes
                        // 30 days from now, while an end date 10 days ahead becomes 40 days from
                        // now.
                        if (edt.Value < DateTime.Now)
                            edt = DateTime.Now.AddDays(validDays);
                        else
                            edt = edt.Value.AddDays(validDays);
                        // start_date and tip_flag keep their stored values. stop_flag is reset to
                        // '0' so a stopped card becomes active again.
                        result = dbPosItem.ExecuteSql(string.Format(@"UPDATE t_rm_vip_plusinfo SET end_date = @end_date, stop_flag='0' WHERE card_id = @card_id"),
                            new SQLiteParameter("@card_id", card_id), new SQLiteParameter("@end_date", edt));
                    }
                    else {
                        // validDays and limitConsume are formatted into the SQL text rather than
                        // bound. With validDays 365, the end is datetime('now','localtime','+365
                        // days'), so start and end both use local time like the refund branch.
                        result = dbPosItem.ExecuteSql(string.Format(@"INSERT INTO t_rm_vip_plusinfo (card_id, [start_date], end_date, stop_flag, tip_flag,limit_consume) 
                                VALUES (@card_id, datetime('now','localtime'), datetime('now','localtime','+{0} days'), '0', '0',{1})", validDays, limitConsume),
                                new SQLiteParameter("@card_id", card_id));
                    }
                }
                return result > 0;
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the raw scalar from GetObjectSingle without parsing, so the caller must handle
        /// whatever it yields for a card with no row. Failures propagate.
        /// </summary>
        public object GetPlusEndDate(string card_id) {
            try {
                string s = "SELECT end_date FROM t_rm_vip_plusinfo WHERE card_id = @card_id";
                return dbPosItem.GetObjectSingle(s, new SQLiteParameter("@card_id", card_id));
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Returns every column of the card's plus-info rows. An unknown card gives an empty table,
        /// and failures propagate.
        /// </summary>
        public DataTable GetPlusInfo(string card_id) {
            try {
                string s = "SELECT * FROM t_rm_vip_plusinfo WHERE card_id = @card_id";
                return dbPosItem.GetData(s, new SQLiteParameter("@card_id", card_id));
            }
            catch (Exception ex) {
                throw ex;
            }
        }
        /// <summary>
        /// 根据卡号和日期侦查有效的会员信息
        /// </summary>
        /// <param name="card_id"></param>
        /// <param name="now"></param>
        /// <returns></returns>
        public DataTable GetVipInfoByDate(string card_id, string now) {
            try {
                // BETWEEN compares @now as text and is inclusive at both ends. The caller's now
                // string must therefore use the same layout as the stored vip_start_date and
                // vip_end_date for the range check to hold.
                string strSQL = "select * from t_rm_vip_info where card_id=@card_id and @now between vip_start_date and vip_end_date";
                return dbPosItem.GetData(strSQL, new SQLiteParameter("@card_id", card_id), new SQLiteParameter("@now", now));
            }
            catch (Exception) {
                // A failure returns null rather than an empty table, so callers must check for
                // both.
                return null;
            }
        }

        /// <summary>
        /// 根据会员类型取得总账账号
        /// </summary>
        /// <param name="vip_type"></param>
        /// <returns></returns>
        public string GetAccFlag(string vip_type) {
            try {
                string strSQL = "select acc_flag from t_rm_vip_type where type_id=@type_id";
                // Any exception, including one from calling ToString on a missing scalar, is
                // caught and becomes an empty string.
                return dbPosItem.GetObjectSingle(strSQL, new SQLiteParameter("@type_id", vip_type)).ToString();
            }
            catch (Exception) {
                return "";
            }
        }

        /// <summary>
        /// 取得赠分规则
        /// </summary>
        /// <param name="range_flag"></param>
        /// <param name="branch_no"></param>
        /// <param name="vip_type"></param>
        /// <returns></returns>
        public DataTable GetScoreRule(string range_flag, string branch_no, string vip_type) {
            // Returns one row per range_flag and var_code pair, with var_value taken from the
            // newest qualifying sheet. A sheet qualifies when it is approved, active at the
            // current time, linked to branch_no, and made for vip_type or for every type ('Y').
            try {
                DateTime dt = DateTime.Now;
                // The "yyyy-MM-dd HH:mm:ss" layout lets @now compare as text against begin_date
                // and end_date.
                string now = dt.ToString("yyyy-MM-dd HH:mm:ss");
                // An empty range_flag drops the filter and returns rules of every range.
                // @range_flag is still bound below and is simply unused then.
                string condition = string.IsNullOrEmpty(range_flag) ? "" : "and a.range_flag=@range_flag ";
                // The inner query picks max(sheet_no) per group, compared as text, and the outer
                // join fetches that sheet's var_value. For example, if sheets S001 and S002 both
                // cover var_code X in range 'I', only S002's value is returned.
                string strSQL = string.Format(@"select a.range_flag,a.sheet_no,a.var_code,b.var_value
		from 
		(
			select a.range_flag,max(c.sheet_no) as sheet_no,c.var_code
			from t_rm_vipscorerule_master a
			inner join t_rm_vipscorerule_branch b on a.sheet_no=b.sheet_no and b.branch_no=@branch_no 
			inner join t_rm_vipscorerule_detail c on a.sheet_no=c.sheet_no
			where a.approve_flag='1' {0} and @now >= a.begin_date and @now <=a.end_date 
				  and a.vip_type in ('Y',@vip_type)
			group by a.range_flag,c.var_code
		) a
		inner join t_rm_vipscorerule_detail b on a.sheet_no=b.sheet_no and a.var_code=b.var_code", condition);

                SQLiteParameter[] sp = new SQLiteParameter[] {
                    new SQLiteParameter("@range_flag",range_flag),
                    new SQLiteParameter("@branch_no",branch_no),
                    new SQLiteParameter("@vip_type",vip_type),
                    new SQLiteParameter("@now",now)
                };
                return dbPosItem.GetData(strSQL, sp);
            }
            catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// 删除赠分款数表记录
        /// </summary>
        /// <param name="flow_no"></param>
        public void DeleteScoreRuleSaleFlow(string flow_no) {
            try {
                // Removes every stored rule amount for the flow. Errors are swallowed silently, so
                // the caller cannot tell whether the delete succeeded.
                string strSQL = "delete from t_rm_vipscorerule_saleflow where flow_no=@flow_no";
                dbPosItem.ExecuteSql(strSQL, new SQLiteParameter("@flow_no", flow_no));
            }
            catch (Exception) {

            }
        }

        /// <summary>
        /// 新增赠分款数表记录
        /// </summary>
        /// <param name="flow_no"></param>
        public void InsertScoreRuleSaleFlow(string flow_no, string item_no, string sheet_no, decimal var_value) {
            try {
                // Adds one item's chosen sheet and amount for the flow, read back by
                // GetScoreRuleSaleFlow. The parameters @maxsheetno and @maxvalue carry sheet_no
                // and var_value. Failures are ignored, so a row may be missing without any notice.
                string strSQL = @"insert into t_rm_vipscorerule_saleflow(flow_no,item_no,sheet_no,var_value)
			values(@flow_no,@item_no,@maxsheetno,@maxvalue)";
                SQLiteParameter[] sps = new SQLiteParameter[] {
                    new SQLiteParameter("@flow_no",flow_no),
                    new SQLiteParameter("@item_no",item_no),
                    new SQLiteParameter("@maxsheetno",sheet_no),
                    new SQLiteParameter("@maxvalue",var_value)
                };
                dbPosItem.ExecuteSql(strSQL, sps);
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// 查询积分计算方式
        /// </summary>
        /// <param name="vip_type"></param>
        /// <param name="sys_var_id"></param>
        /// <returns></returns>
        public string GetJfType(string vip_type, string sys_var_id) {
            try {
                // Only the stored vip_type is trimmed, so the caller must pass an already trimmed
                // vip_type to match.
                string strSQL = "select sys_var_value from t_rm_vip_reference where trim(vip_type)=@vip_type and sys_var_id=@sys_var_id";
                SQLiteParameter[] sps = new SQLiteParameter[] {
                    new SQLiteParameter("@vip_type",vip_type),
                    new SQLiteParameter("@sys_var_id",sys_var_id),
                };
                // If no row matches, the resulting exception is caught and null is returned, the
                // same as any other failure.
                return dbPosItem.GetObjectSingle(strSQL, sps).ToString();
            }
            catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// 针对单货规则，生成每个单货适合的的赠分规则数额
        /// </summary>
        public DataTable GetScoreRuleSaleFlow(string flow_no) {
            try {
                // Returns the rows InsertScoreRuleSaleFlow wrote for this flow_no, or null on
                // failure.
                string strSQL = "select * from t_rm_vipscorerule_saleflow where flow_no=@flow_no";
                return dbPosItem.GetData(strSQL, new SQLiteParameter("@flow_no", flow_no));
            }
            catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// 得到一级分类类最小积分额
        /// </summary>
        /// <param name="vip_type"></param>
        /// <param name="item_clsno"></param>
        /// <returns></returns>
        public decimal GetMinVipAmt(string vip_type, string item_clsno, string jf_type, bool brandOneLevel6Bit = true) {
            try {
                // A setting applies when its vip_item_cls is a prefix of item_clsno. For
                // item_clsno '010203', the classes '01' and '0102' both match. Grouping by the
                // first two characters gives one minimum per two-character group, and adding
                // 0.0000 forces a numeric result.
                string strSQL = @"select min(vip_amt)+0.0000 from t_rm_vip_set where trim(vip_type)=@vip_type and trim(jf_type)=@jf_type and vip_item_cls=substr(@item_clsno,1,length(vip_item_cls)) 
                  group by substr(vip_item_cls,1,2) ";
                // Without the default prefix rule, only a setting whose class equals item_clsno
                // exactly counts, and no grouping is done.
                if (!brandOneLevel6Bit) {
                    strSQL = @"select min(vip_amt)+0.0000 from t_rm_vip_set where trim(vip_type)=@vip_type and trim(jf_type)=@jf_type and vip_item_cls=@item_clsno ";
                }
                SQLiteParameter[] sp = new SQLiteParameter[] {
                    new SQLiteParameter("@vip_type",vip_type),
                    new SQLiteParameter("@item_clsno",item_clsno),
                    new SQLiteParameter("@jf_type",jf_type)
                };

                // SIString.TryDec converts the scalar. Any exception gives 0, which callers cannot
                // tell apart from a real minimum of 0.
                return SIString.TryDec(dbPosItem.GetObjectSingle(strSQL, sp));
            }
            catch (Exception) {
                return 0;
            }
        }

        /// <summary>
        /// 得到 最大的品类号
        /// </summary>
        /// <param name="vip_type"></param>
        /// <param name="item_clsno"></param>
        /// <param name="jf_type"></param>
        /// <returns></returns>
        public string GetMaxVipCls(string vip_type, string item_clsno, string jf_type) {
            try {
                // Every matching vip_item_cls is a prefix of the same item_clsno, so the text MAX
                // is the longest, most specific class. For '010203', '0102' wins over '01'. Rows
                // with null vip_num fail vip_num>=0 and are excluded.
                string strSQL = @"select MAX(vip_item_cls) from t_rm_vip_set where trim(vip_type)=@vip_type and trim(jf_type)=@jf_type and vip_item_cls=substr(@item_clsno,1,length(vip_item_cls)) and vip_num>=0 ";
                SQLiteParameter[] sp = new SQLiteParameter[] {
                    new SQLiteParameter("@vip_type",vip_type),
                    new SQLiteParameter("@item_clsno",item_clsno),
                    new SQLiteParameter("@jf_type",jf_type)
                };
                // A lookup with no match makes MAX return NULL. That value, or the exception from
                // converting it, ends as an empty string.
                return dbPosItem.GetObjectSingle(strSQL, sp).ToString();
            }
            catch (Exception) {
                return "";
            }
        }

        /// <summary>
        /// 取得赠分百分比
        /// </summary>
        /// <param name="vip_type"></param>
        /// <param name="item_clsno"></param>
        /// <returns></returns>
        public DataTable GetVipSet(string vip_type, string item_clsno, string temp_clsno, decimal vip_amt, string jf_type) {
            try {
                // A given temp_clsno selects one exact class. Otherwise rows are chosen by
                // vip_amt, which is written into the SQL text, so 5.5 yields " and
                // ifnull(vip_amt,0) = 5.5 ".
                StringBuilder where = new StringBuilder();
                if (!string.IsNullOrEmpty(temp_clsno)) {
                    where.Append(" and vip_item_cls = @temp_clsno ");
                }
                else {
                    where.Append(" and ifnull(vip_amt,0) = " + vip_amt + " ");
                }

                // Unlike GetMaxVipCls, ifnull lets rows with null vip_num pass the vip_num>=0
                // check. The prefix match on vip_item_cls works the same way as in the other class
                // queries.
                string strSQL = string.Format(@"select * from t_rm_vip_set where trim(vip_type)=@vip_type and trim(jf_type)=@jf_type and vip_item_cls=substr(@item_clsno,1,length(vip_item_cls)) and ifnull(vip_num,0)>=0 {0} ", where.ToString());
                // @temp_clsno is bound even when the filter that uses it is not added.
                SQLiteParameter[] sp = new SQLiteParameter[] {
                    new SQLiteParameter("@vip_type",vip_type),
                    new SQLiteParameter("@item_clsno",item_clsno),
                    new SQLiteParameter("@jf_type",jf_type),
                    new SQLiteParameter("@temp_clsno",temp_clsno)
                };
                return dbPosItem.GetData(strSQL, sp);
            }
            catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// 取得品牌赠分百分比
        /// </summary>
        /// <param name="vip_type"></param>
        /// <param name="item_brandno"></param>
        /// <returns></returns>
        public DataTable GetVipSetBrand(string vip_type, string item_brandno, decimal vip_amt, string jf_type) {
            try {
                // The brand number is compared with vip_item_cls exactly, not by prefix. Here
                // vip_num must be strictly positive, so zero-valued settings drop out, unlike the
                // class queries.
                string strSQL = "select vip_num from t_rm_vip_set where trim(vip_type)=@vip_type and trim(jf_type)=@jf_type and vip_item_cls=@item_brand and ifnull(vip_amt,0) = @vip_amt and ifnull(vip_num,0)>0";

                SQLiteParameter[] sp = new SQLiteParameter[] {
                    new SQLiteParameter("@vip_type",vip_type),
                    new SQLiteParameter("@item_brand",item_brandno),
                    new SQLiteParameter("@jf_type",jf_type),
                    new SQLiteParameter("@vip_amt",vip_amt)
                };
                return dbPosItem.GetData(strSQL, sp);
            }
            catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// 取得会员信息
        /// </summary>
        /// <param name="card_id"></param>
        /// <returns></returns>
        public DataTable GetVipInfoByID(string card_id) {
            try {
                // Unlike GetVipInfoByDate, no validity dates are checked here, so expired cards
                // are returned too.
                string strSQL = "select * from t_rm_vip_info where card_id=@card_id";
                SQLiteParameter[] sp = new SQLiteParameter[] {
                    new SQLiteParameter("@card_id",card_id)
                };
                return dbPosItem.GetData(strSQL, sp);
            }
            catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// 购买赠送积分或储值
        /// </summary>
        /// <param name="item_nos"></param>
        /// <param name="branch_no"></param>
        /// <param name="vip_type"></param>
        /// <param name="sell_way"></param>
        /// <param name="sale_value"></param>
        /// <param name="gift_type"></param>
        /// <returns></returns>
        public decimal GetGiftScore(string item_nos, string branch_no, string vip_type, string sell_way, decimal sale_value, string gift_type) {
            try {
                // item_nos is placed directly into the IN lists. The caller must pass a ready,
                // quoted, comma-separated list. The three branches cover rules by item (range
                // 'I'), by brand ('B') and by class prefix ('C'). Each rule met gives one row with
                // its sheet_no, so two rules with equal gift_score are both summed.
                string strSQL = string.Format(@"select SUM(a.gift_score)
			from
			(
				select distinct d.sheet_no,d.gift_score
				from t_bd_item_info e 
				inner join t_rm_vipscoregift_detail b on e.item_no=b.var_code
				inner join t_rm_vipscoregift_branch c on b.sheet_no=c.sheet_no and c.branch_no=@branch_no
				inner join t_rm_vipscoregift_master d on c.sheet_no=d.sheet_no and d.approve_flag='1' and d.range_flag='I' and @now>= d.begin_date and @now<=d.end_date and d.vip_type in ('Y',@vip_type)
				where e.item_no in ({0}) AND e.vip_acc_flag='1' AND d.gift_type=@gift_type
				group by d.sheet_no,d.range_flag,d.buy_amt,d.gift_score
				having (case @sell_way when 'B' then -@sale_money else @sale_money end)>=d.buy_amt
				union
				select distinct d.sheet_no,d.gift_score
				from t_bd_item_info e 
				inner join t_rm_vipscoregift_detail b on e.item_brand=b.var_code
				inner join t_rm_vipscoregift_branch c on b.sheet_no=c.sheet_no and c.branch_no=@branch_no
				inner join t_rm_vipscoregift_master d on c.sheet_no=d.sheet_no and d.approve_flag='1' and d.range_flag='B' and @now>= d.begin_date and @now<=d.end_date and d.vip_type in ('Y',@vip_type)
				where e.item_no in ({0}) AND e.vip_acc_flag='1' AND d.gift_type=@gift_type
				group by d.sheet_no,d.range_flag,d.buy_amt,d.gift_score
				having (case @sell_way when 'B' then -@sale_money else @sale_money end)>=d.buy_amt
				union
				select distinct d.sheet_no,d.gift_score
				from t_bd_item_info e 
				inner join t_rm_vipscoregift_detail b on substr(e.item_clsno,1,length(b.var_code))=b.var_code
				inner join t_rm_vipscoregift_branch c on b.sheet_no=c.sheet_no and c.branch_no=@branch_no 
				inner join t_rm_vipscoregift_master d on c.sheet_no=d.sheet_no and d.approve_flag='1' and d.range_flag='C' and @now>= d.begin_date and @now<=d.end_date and d.vip_type in ('Y',@vip_type)
				where e.item_no in ({0}) AND e.vip_acc_flag='1' AND d.gift_type=@gift_type
				group by d.sheet_no,d.range_flag,d.buy_amt,d.gift_score
				having (case @sell_way when 'B' then -@sale_money else @sale_money end)>=d.buy_amt
			)a", item_nos);

                // @now uses the same text layout as in GetScoreRule. For sell_way 'B' the HAVING
                // clause negates @sale_money before comparing with buy_amt, so sale_value -200
                // compares as 200. Any other sell_way compares the value as given: for example,
                // 150 meets buy_amt 100.
                SQLiteParameter[] sp = new SQLiteParameter[] {
                    new SQLiteParameter("@branch_no",branch_no),
                    new SQLiteParameter("@vip_type",vip_type),
                    new SQLiteParameter("@sell_way",sell_way),
                    new SQLiteParameter("@sale_money",sale_value),
                    new SQLiteParameter("@now",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                    new SQLiteParameter("@gift_type",gift_type)
                };

                // DISTINCT and the grouping keep a sheet matched by several items in item_nos to
                // one row. Its gift_score is therefore added once, not once per item.
                object v = dbPosItem.GetObjectSingle(strSQL, sp);
                // SUM over no qualifying rows yields NULL, which arrives as DBNull and is returned
                // as 0.
                if (v == DBNull.Value) {
                    return 0;
                }
                else {
                    return SIString.TryDec(v);
                }
            }
            catch (Exception) {
                return 0;
            }
        }

        /// <summary>
        /// 取得商品的批销单
        /// </summary>
        /// <param name="item_no"></param>
        /// <param name="vip_type"></param>
        /// <param name="spec_saleprice"></param>
        /// <param name="limit_qty"></param>
        /// <returns></returns>
        public string GetDMSheetData(string item_no, string vip_type, ref decimal spec_saleprice, ref decimal limit_qty) {
            try {
                string sheet_no = string.Empty;
                // An empty vip_type becomes "ALL", which matches only sheets whose master vip_type
                // is 'ALL'.
                vip_type = string.IsNullOrEmpty(vip_type) ? "ALL" : vip_type;
                // The four patterns find vip_type as the first, last, middle or only entry of a
                // comma-separated list. For example, a master value of '01,02,03' matches '02'
                // through the middle pattern. The cheapest spec_saleprice wins.
                string strSQL = @"select d.* from t_dm_sheet_detail d
                            left join t_dm_sheet_master m on m.sheet_no = d.sheet_no
                            where item_no = @item_no and (m.vip_type like @vip_type || ',%' or m.vip_type like '%,' || @vip_type or m.vip_type like '%,' || @vip_type || ',%' or m.vip_type = @vip_type or m.vip_type = 'ALL')
                            order by spec_saleprice limit 1 ";
                SQLiteParameter[] sp = new SQLiteParameter[] {         
                    new SQLiteParameter("@item_no",item_no),
                    new SQLiteParameter("@vip_type",vip_type)
                };

                DataTable dt = dbPosItem.GetData(strSQL, sp);
                // When nothing matches, spec_saleprice and limit_qty keep whatever values the
                // caller passed in, and an empty sheet_no is returned.
                if (dt.Rows.Count > 0) {
                    sheet_no = dt.Rows[0]["sheet_no"].ToString();
                    spec_saleprice = SIString.TryDec(dt.Rows[0]["spec_saleprice"]);
                    limit_qty = SIString.TryDec(dt.Rows[0]["limit_qty"]);
                }

                // A zero limit, whether read from the row or passed in, is replaced by 99999999, a
                // cap no normal quantity reaches.
                if (limit_qty == 0) {
                    limit_qty = 99999999;
                }

                return sheet_no;
            }
            catch (Exception) {
                // On failure the ref values may already have been changed before the exception
                // occurred.
                return "";
            }
        }

        /// <summary>
        /// 获取某个收银员在某会计月内的最后一笔收银信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashier_no"></param>
        /// <returns></returns>
        public DataTable GetSaleLogMaxFlowAllNo(string branchNo, string cashier_no) {
            // Reads dbPosSaleLog, not the item database. branchNo gets '%' appended, so it matches
            // every branch number that starts with it. The most recent row by oper_date, for the
            // cashier, is returned, and the query has no date filter. Failures propagate.
            StringBuilder sb = new StringBuilder();
            sb.Append(@"select  distinct flow_no, sheet_no, oper_date, cashier_no, card_no, memo
                                    from t_rm_operator_log
                                where branch_no like @branch_no and cashier_no=@cashier_no ");
            sb.Append(" order by oper_date desc limit 1 ");

            string sqlText = sb.ToString();
            return dbPosSaleLog.GetData(sqlText
                , new SQLiteParameter("@branch_no", branchNo + "%")
                , new SQLiteParameter("@cashier_no", cashier_no));
        }

        /// <summary>
        /// 根据帐单日志流水取得流水号
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public DataTable GetLogFlow(string keyword, string memo, DateTime beginDate, DateTime endDate) {
            // Filters the operator log by optional substring matches on sheet_no and memo plus a
            // required date range. "where 1=1" lets each optional filter begin with " and".
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> sps = new List<SQLiteParameter>();
            sb.AppendFormat(@"SELECT  flow_no, sheet_no, oper_date, cashier_no, card_no, memo FROM t_rm_operator_log 
            where 1=1 ");
            if (!string.IsNullOrEmpty(keyword)) {
                sb.Append(" and sheet_no like @keyword ");
                // Wrapping the keyword in '%' makes it match anywhere in sheet_no, for example
                // "123" matches "XS0012345".
                sps.Add(new SQLiteParameter("@keyword", "%" + keyword + "%"));
            }

            if (!string.IsNullOrEmpty(memo)) {
                sb.Append(" and memo like @memo ");
                sps.Add(new SQLiteParameter("@memo", "%" + memo + "%"));
            }

            // The range is inclusive at both ends, compared as text with the stored oper_date.
            sb.AppendFormat(" and oper_date between '{0}' and '{1}' ", beginDate.ToString("yyyy-MM-dd HH:mm:ss"), endDate.ToString("yyyy-MM-dd HH:mm:ss"));
            string sqlText = sb.ToString();
            return dbPosSaleLog.GetData(sqlText, sps.ToArray());
        }

        /// <summary>
        /// 取得买操作备注
        /// </summary>
        /// <returns></returns>
        public DataTable GetItemDoMemo() {
            // LIKE 'WD' has no wildcards, so it acts as an equality test, which SQLite makes
            // case-insensitive for ASCII. The rows come back ordered by code_id.
            string sqlText = "  SELECT    t_bd_base_code.code_id ,"
                  + "\r\n                        t_bd_base_code.code_name ,"
                  + "\r\n                        t_bd_base_code.english_name ,"
                  + "\r\n                        t_bd_base_code.memo ,"
                  + "\r\n                        t_bd_base_code.code_type ,"
                  + "\r\n                        t_bd_base_code.type_no"
                  + "\r\n              FROM      t_bd_base_code"
                  + "\r\n              WHERE     ( t_bd_base_code.type_no LIKE 'WD' )"
                  + "\r\n              ORDER BY  t_bd_base_code.code_id ASC  ";
            return dbPosItem.GetData(sqlText);
        }

        /// <summary>
        /// 更新销售抽奖list流水发送状态
        /// </summary>
        public void UpdateAward(List<string> flow_nos,bool flag) {
            // One named parameter is made per flow number, so three flows produce "in
            // (@flow_no0,@flow_no1,@flow_no2)".
            List<string> names = new List<string>();
            for (int i = 0; i < flow_nos.Count; i++) {
                names.Add("@flow_no" + i);
            }
            // An empty list produces in (''), which matches only rows whose flow_no is an empty
            // string.
            string sql = string.Format(@"update wxsf_reward_lose set 
                                        upload_flag=@upload_flag,
                                        updated_time=@updated_time
                                    where flow_no in ({0})", names.Count > 0 ? string.Join(",", names) : "''");
            try {
                SQLiteCommand sqlcom = new SQLiteCommand();
                // The command runs on dbPosSale as it stands; nothing here opens or closes the
                // connection.
                sqlcom.Connection = dbPosSale;
                sqlcom.CommandText = sql;

                for (int i = 0; i < flow_nos.Count; i++) {
                    sqlcom.Parameters.AddWithValue(names[i], flow_nos[i]);
                }
                sqlcom.Parameters.AddWithValue("@upload_flag", flag ? "1" : "0");
                // updated_time is bound as a DateTime, so its stored text format is decided by the
                // SQLite provider.
                sqlcom.Parameters.AddWithValue("@updated_time", DateTime.Now);
                sqlcom.ExecuteNonQuery();
            }
            catch (Exception ex) {
                // Failures are logged through Gfunc.WriteErrorLog and not rethrown, so the caller
                // cannot see that the update failed.
                Gfunc.WriteErrorLog(string.Format("更新销售抽奖信息失败！{0}", ex));
            }
        }

        /// <summary>
        /// 查询销售抽奖list流水
        /// </summary>
        public DataTable GetAwardLoss(string flow_no, string startTime, string endTime, string upload_flag) {

            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> sps = new List<SQLiteParameter>();
            // git_value is returned as times, and chk_no is always '0'. upload_status is text
            // derived from upload_flag, where '1' gives '已上传' and anything else gives '未上传'.
            sb.Append(@"select flow_id,lottery_activity_id,'0' as chk_no,created_time,branch_no,branch_name,flow_no,card_id,vip_name,openid,git_value as times ");
            sb.Append(@" ,upload_flag, case when upload_flag = '1' then '已上传' else '未上传' end as upload_status ");
            sb.Append(@" from wxsf_reward_lose where 1=1 ");

            if (!string.IsNullOrEmpty(flow_no)) {
                sb.Append(" and flow_no like @flow_no ");
                sps.Add(new SQLiteParameter("@flow_no", "%" + flow_no + "%"));
            }

            if (!string.IsNullOrEmpty(startTime)) {
                // startTime and endTime compare as text with created_time and are inclusive, so
                // they must use the stored layout.
                sb.Append(" and created_time>=@startTime ");
                sps.Add(new SQLiteParameter("@startTime", startTime));
            }

            if (!string.IsNullOrEmpty(endTime)) {
                sb.Append(" and created_time<=@endTime ");
                sps.Add(new SQLiteParameter("@endTime", endTime));
            }

            if (!string.IsNullOrEmpty(upload_flag)) {
                sb.Append(" and upload_flag=@upload_flag ");
                sps.Add(new SQLiteParameter("@upload_flag", upload_flag));
            }

            // The columns are declared before filling so flow_id and times come out as Int32
            // whatever type SQLite reports. Fill adds upload_status, which is not declared here,
            // as an extra column.
            DataTable dt = new DataTable();
            dt.Columns.Add("flow_id", typeof(Int32));
            dt.Columns.Add("lottery_activity_id", typeof(String));
            dt.Columns.Add("chk_no", typeof(String));
            dt.Columns.Add("created_time", typeof(String));
            dt.Columns.Add("branch_no", typeof(String));
            dt.Columns.Add("branch_name", typeof(String));
            dt.Columns.Add("flow_no", typeof(String));
            dt.Columns.Add("card_id", typeof(String));
            dt.Columns.Add("vip_name", typeof(String));
            dt.Columns.Add("openid", typeof(String));
            dt.Columns.Add("times", typeof(Int32));
            dt.Columns.Add("upload_flag", typeof(String));

            // 执行查询

            using (SQLiteCommand com = new SQLiteCommand(sb.ToString(), dbPosSale)) {
                com.Parameters.AddRange(sps.ToArray());
                SQLiteDataAdapter sda = new SQLiteDataAdapter(com);
                try {
                    sda.Fill(dt);
                }
                catch (Exception ex) {
                    // Fill errors propagate to the caller. The command is still disposed by the
                    // using block.
                    throw ex;
                }
            }

            return dt;
        }
        /// <summary>
        /// 套装查询
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetSuitItems(string itemNo, string branchNo) {
            StringBuilder strSQL = new StringBuilder();

            // Lists the components of combination item itemNo in sort_no order, with item details,
            // branch pricing and brand name. sale_flag falls back from the branch row to the item
            // row. Both sides are trimmed so padded codes still match. itemNo and branchNo must
            // not be null, since both are trimmed before binding.
            strSQL.Append("SELECT d.item_no, a.item_subno, a.item_name, a.item_subname, a.item_clsno, a.price, a.item_brand, ")
                  .Append("a.status, a.combine_sta, a.item_stock, a.en_dis, a.change_price, a.measure_flag, a.dpfm_type, ")
                  .Append("ifnull( b.sale_flag, a.sale_flag) as sale_flag , a.vip_acc_flag, a.vip_acc_num, a.return_rate, a.sup_rate, a.sale_min_price, ")
                  .Append("a.unit_no, a.item_size, a.item_rem, a.en_gift, ")
                  .Append("b.vip_price, b.vip_price2, b.vip_price3, b.vip_price4, b.vip_price5, b.sale_price, b.sale_flag as branch_saleflag, ")
                  .Append("b.price AS cost_price, c.return_rate AS clss_rate, d.item_qty, d.sort_no, e.code_name AS item_brandname ")
                  .Append("FROM t_bd_item_combsplit d ")
                  .Append("LEFT JOIN t_bd_item_info a ON TRIM(d.item_no) = TRIM(a.item_no) AND TRIM(d.comb_item_no) = @item_no ")
                  .Append("LEFT JOIN t_pc_branch_price b ON TRIM(d.item_no) = TRIM(b.item_no) AND TRIM(b.branch_no) = @branch_no ")
                  .Append("LEFT JOIN t_bd_item_cls c ON TRIM(a.item_clsno) = TRIM(c.item_clsno) ")
                  .Append("LEFT JOIN t_bd_base_code e ON TRIM(a.item_brand) = TRIM(e.code_id) AND e.type_no = 'PP'"
                  +"  where TRIM(d.comb_item_no) = @item_no ")
                  .Append("ORDER BY d.sort_no");

            return dbPosItem.GetData(strSQL.ToString()
                , new SQLiteParameter("@item_no", itemNo.Trim())
                , new SQLiteParameter("@branch_no", branchNo.Trim()));
        }
        /// <summary>
        /// 查询所有套装品
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetAllSuitItem(string filter, string branchNo, bool isAll) {
            StringBuilder strSQL = new StringBuilder();

            // Lists items with combine_sta '8', with branch prices that fall back to item prices
            // and brand names from base code type 'PP'.
            strSQL.Append("SELECT a.item_no, a.item_subno, a.item_name, a.item_size, a.item_rem, a.unit_no, ")
                  .Append("a.item_brand, a.item_clsno, c.item_clsname, d.code_name AS item_brandname, ")
                  .Append("IFNULL(b.sale_price, a.sale_price) AS sale_price, IFNULL(b.vip_price, a.vip_price) AS vip_price ")
                  .Append("FROM t_bd_item_info a ")
                  .Append("LEFT JOIN t_pc_branch_price b ON TRIM(a.item_no) = TRIM(b.item_no) AND TRIM(b.branch_no) = @branch_no ")
                  .Append("LEFT JOIN t_bd_item_cls c ON TRIM(a.item_clsno) = TRIM(c.item_clsno) ")
                  .Append("LEFT JOIN t_bd_base_code d ON TRIM(a.item_brand) = TRIM(d.code_id) AND d.type_no = 'PP' ")
                  .Append("WHERE a.combine_sta = '8' ");

            if (!isAll) {
                // When isAll is false, only items that have at least one component row are kept.
                strSQL.Append("AND EXISTS (SELECT NULL FROM t_bd_item_combsplit t1 WHERE TRIM(t1.comb_item_no) = TRIM(a.item_no)) ");
            }

            if (!string.IsNullOrEmpty(filter)) {
                strSQL.Append("AND (a.item_no LIKE @val OR a.item_subno LIKE @val OR a.item_name LIKE @val OR a.item_rem LIKE @val) ");
            }

            strSQL.Append("ORDER BY a.item_no");

            // @val is always bound, but it is used only when filter is non-empty. filter must
            // still not be null, because it is trimmed here in either case.
            return dbPosItem.GetData(strSQL.ToString()
                , new SQLiteParameter("@val", "%" + filter.Trim() + "%")
                , new SQLiteParameter("@branch_no", branchNo.Trim()));
        }
        /// <summary>
        /// 查询套装可换货品
        /// </summary>
        /// <param name="comb_item_no"></param>
        /// <param name="sort_no"></param>
        /// <returns></returns>
        public DataTable GetSuitItemChange(string comb_item_no, string sort_no) {
            StringBuilder strSQL = new StringBuilder();

            // The first half returns the components at the given sort_no, with add_price 0. The
            // second half returns substitutes from t_bd_item_combsplit_sup whose item_no_sub is
            // one of those components, with their own add_price.
            strSQL.Append("select a.item_no,a.item_name,0 as add_price,d.item_qty from t_bd_item_combsplit d"
                 +" INNER JOIN t_bd_item_info a ON TRIM(d.item_no) = TRIM(a.item_no) AND TRIM(d.comb_item_no) =@comb_item_no"
                +@"
                          LEFT JOIN t_pc_branch_price b ON TRIM(d.item_no) = TRIM(b.item_no)         ");
            // A missing branch price row counts as sale_flag '0', so only items whose branch row
            // holds another flag are excluded. A null sort_no counts as 0.
            strSQL.Append(" where  TRIM(comb_item_no)=@comb_item_no and ifnull(d.sort_no,0)=@sort_no   and ifnull(b.sale_flag,'0') = '0' ");

            strSQL.Append(" union all");

            strSQL.Append(" select a.item_no,a.item_name,d.add_price,d.item_qty from t_bd_item_combsplit_sup d"+
                @" INNER JOIN t_bd_item_info a ON TRIM(d.item_no) = TRIM(a.item_no) AND TRIM(d.comb_item_no) = @comb_item_no 
                          LEFT JOIN t_pc_branch_price b ON TRIM(d.item_no) = TRIM(b.item_no)  ");
            strSQL.Append(" where TRIM(comb_item_no)=@comb_item_no and TRIM(item_no_sub) in (select item_no from t_bd_item_combsplit where TRIM(comb_item_no)=@comb_item_no and ifnull(sort_no,0)=@sort_no )   and ifnull(b.sale_flag,'0') = '0' ");

            // sort_no is converted by SIString.TryInt, so "2" selects the components at sort_no 2.
            return dbPosItem.GetData(strSQL.ToString()
                , new SQLiteParameter("@comb_item_no", comb_item_no.Trim())
                , new SQLiteParameter("@sort_no", SIString.TryInt(sort_no)));
        }
        /// <summary>
        /// 线上套装品满送赠送
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetMatchItemInfo(string itemNo, string branchNo) {

            // The WHERE condition on p.branch_no drops match items without a price row at this
            // branch, so the price join acts like an inner join. Only the stored branch_no is
            // trimmed, so branchNo must be passed already trimmed.
            string sqlText = "SELECT  m.match_item_no ,"
                + "\r\n                                m.memo ,"
                + "\r\n                                b.item_name ,"
                + "\r\n                                m.ch_message,"
                + "\r\n                                p.sale_price"
                + "\r\n                        FROM    t_bd_item_match m"
                + "\r\n                                LEFT JOIN t_bd_item_info b ON trim(m.match_item_no) =  trim(b.item_no)"
                + "\r\n                                LEFT JOIN t_pc_branch_price p ON  trim(p.item_no) =  trim(b.item_no) WHERE trim(p.branch_no) = @branchNo AND  trim(m.item_no) = @itemNo";

            return dbPosItem.GetData(sqlText, new SQLiteParameter("@itemNo", itemNo.Trim())
                , new SQLiteParameter("@branchNo", branchNo));
        }
        /// <summary>
        /// 是否是合并品或拆分品
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public DataTable GetCombineSta(string itemNo) {
            // A non-empty result means itemNo is a combination parent with component rows; an
            // empty table means it has none.
            string sqlText = "select * from t_bd_item_combsplit where trim(comb_item_no)=@itemNo ";
            return dbPosItem.GetData(sqlText, new SQLiteParameter("@itemNo", itemNo.Trim()));
        }
        /// <summary>
        /// 获取服务器时间
        /// </summary>
        /// <returns></returns>
        public DateTime GetServerDateTime() {
            return default(DateTime);
        }
        /// <summary>
        /// 获取本地销售表最大时间
        /// </summary>
        /// <returns></returns>
        public DateTime GetLastSaleTime() {
            try {
                object endTime = null;

                // An empty t_rm_saleflow makes max() return NULL, which reaches the code as
                // DBNull.
                string sql = "select max(oper_date) from t_rm_saleflow";
                SQLiteCommand cmd = new SQLiteCommand(sql, dbPosSale);
                endTime = cmd.ExecuteScalar();

                cmd.Dispose();

                if (!object.Equals(endTime, null) && !object.Equals(endTime, DBNull.Value)) {
                    return Convert.ToDateTime(endTime);
                }
                else {
                    // With no sales, RetailGlobal.DefDateTime is formatted as a short date and
                    // parsed back, which keeps only its date part.
                    return Convert.ToDateTime(RetailGlobal.DefDateTime.ToShortDateString());
                }

            }
            catch (Exception e) {
                // Only the message is kept in the new exception, so the caller sees the failure
                // text without the original exception.
                throw new Exception(e.Message);
            }
        }
    }
}

/*
 * Reads member-card data from the item database (dbPosItem) and writes card-related payment and
 * ledger records to the sales database (dbPosSale), both as SQLite. Lookups build SQL text with
 * caller strings passed through EscapeSql. They turn the stored residual_amt (decrypted with
 * Gfunc.Decrypt) into a two-decimal string. Some can also lower the type discount from the tiers
 * in t_rm_vip_discount. The write methods mostly use SQLiteParameter commands against
 * t_rm_payflow, t_is_lend_flow and t_rm_vip_acclist. Shared configuration comes from RetailGlobal
 * (VipLikeRange, IsVipManageByArea, BranchNo, DefDateTime).
 */
using System; 
using System.Collections.Generic;
using System.Data; 
using System.Text;
using System.Data.SQLite;
using eShop5POS.WebServicePosInfo; 
namespace eShop5POS.DAL
{
    /// <summary>
    /// 业务处理类-POS
    /// </summary>
    public partial class PosDal : DalBase
    {
        #region 会员

        /// <summary>
        /// Doubles every single quote so a value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null. Every lookup here that splices caller text into SQL
        /// routes it through this first.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取会员卡信息
        /// </summary>
        /// <param name="cardNo">查询条件</param>
        /// <returns></returns>
        public DataTable GetListVipCardNotStatus(string cardNo, int vipFlag, string vipAccDctType)
        {
            //卡号类型查询范围
            string[] vipRange = RetailGlobal.VipLikeRange.Split(new char[] { '|' });
            // VipLikeRange is a '|'-separated list of "1"/other flags, read by position: card_id,
            // card_no, mobile, vip_tel, vip_name, vip_zjm, then optionally social_id. Each "1"
            // adds a LIKE clause, joined with OR, e.g. "0|1|1|0|0|0" gives card_no LIKE ... or
            // mobile LIKE .... Indexes 0 to 5 are read unconditionally, so the setting needs at
            // least six entries.
            string strWhere = "";
            if (vipRange[0] == "1")
            {
                strWhere += (strWhere == "" ? "" : " or ") + " a.card_id like '%{0}%' ";
            }
            if (vipRange[1] == "1")
            {
                strWhere += (strWhere == "" ? "" : " or ") + " a.card_no like '%{0}%' ";
            }
            if (vipRange[2] == "1")
            {
                strWhere += (strWhere == "" ? "" : " or ") + " a.mobile like '%{0}%' ";
            }
            if (vipRange[3] == "1")
            {
                strWhere += (strWhere == "" ? "" : " or ") + " a.vip_tel like '%{0}%' ";
            }
            if (vipRange[4] == "1")
            {
                strWhere += (strWhere == "" ? "" : " or ") + " a.vip_name like '%{0}%' ";
            }
            if (vipRange[5] == "1")
            {
                strWhere += (strWhere == "" ? "" : " or ") + " a.vip_zjm like '%{0}%' ";
            }
            // The seventh flag is optional; the length check lets six-entry settings keep working.
            if (vipRange.Length > 6 && vipRange[6] == "1")
            {
                strWhere += (strWhere == "" ? "" : " or ") + " a.social_id like '%{0}%' ";
            }
            // When no flag is "1" the search falls back to a mobile-number match, so the WHERE
            // clause never ends up as an empty "()".
            if (strWhere == "")
            {
                strWhere = " a.mobile like '%{0}%' ";
            }
            StringBuilder strSql = new StringBuilder();
            // now_acc_num is acc_num minus dec_num with nulls taken as 0, e.g. acc 500 and dec 120
            // give 380. No placeholders appear in these fragments, so AppendFormat leaves them
            // unchanged.
            strSql.AppendFormat("select b.type_name, b.sale_way, b.price_type, b.saving_flag, b.discount,a.card_id,a.card_no,a.card_type,a.use_num,a.consum_count,a.acc_num,a.dec_num,ifnull(a.acc_num,0) - ifnull(a.dec_num,0) AS now_acc_num,");
            strSql.AppendFormat("a.use_num,a.vip_name,a.card_status,a.bth_flag,a.birthday,a.vip_end_date,a.vip_tel,a.company,a.memo,a.residual_amt,a.pass as card_pass,a.mobile,a.favor,");
            strSql.AppendFormat("a.homeplace,a.reg_place,a.live_place,a.isKZ ");
            strSql.AppendFormat(" from t_rm_vip_info a,t_rm_vip_type b ");
            // Every LIKE clause uses the same {0}, so one escaped cardNo fills all of them as a
            // substring match. Type and card are joined on trimmed ids, so padded type codes still
            // match.
            strSql.AppendFormat(" where rtrim(ltrim(b.type_id)) = rtrim(ltrim(a.card_type)) and (" + strWhere + ") ", EscapeSql(cardNo));
            if (RetailGlobal.IsVipManageByArea)
            {
                // With area management on, only card types marked 'ALL' or whose branch_clsno
                // equals the first two characters of this branch's class number are returned, e.g.
                // class "0102" allows types with "01".
                strSql.AppendFormat(" AND(b.branch_clsno = 'ALL' OR b.branch_clsno IN (SELECT substr(branch_clsno,1,2) FROM t_bd_branch_info WHERE branch_no='{0}'))", RetailGlobal.BranchNo);
            }
            // Caps a broad substring search at 20 rows.
            strSql.Append(" limit 20 ");
            DataTable dt = dbPosItem.GetData(strSql.ToString());

            if (dt != null)
            {
                // Each returned row has its stored balance replaced in place by a display string,
                // so callers read residual_amt as text, not the raw stored value.
                foreach (DataRow dr in dt.Rows)
                {
                    if (object.Equals(dr["residual_amt"], null) || object.Equals(dr["residual_amt"], DBNull.Value) ||
                        string.IsNullOrEmpty(dr["residual_amt"].ToString()))
                    {
                        // A missing or empty stored balance is shown as "0.00" rather than passed
                        // to Decrypt.
                        dr["residual_amt"] = "0.00";
                    }
                    else
                    {
                        // The decrypted text is parsed and divided by 10000, then formatted to two
                        // places, e.g. a decrypted 1234567 becomes "123.46".
                        decimal residualAmt = SIString.TryDec(Gfunc.Decrypt(dr["residual_amt"].ToString()));
                        dr["residual_amt"] = (residualAmt / 10000M).ToString("0.00");
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// 获取会员卡信息
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <returns></returns>
        public DataTable GetSingleVipCard(string cardId)
        {
            // Returns only name and mobile for an exact card_id, with no status, type or date
            // filtering.
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select a.vip_name,a.mobile ");
            strSql.AppendFormat(" from t_rm_vip_info a ");
            strSql.AppendFormat(" where (a.card_id='{0}') ", EscapeSql(cardId));
            return dbPosItem.GetData(strSql.ToString());
        }

        /// <summary>
        /// Looks up the card_id linked to a face_id, requiring the card's type row to exist. It
        /// returns the first match converted through SIString.TryStr.
        /// </summary>
        public string FaceCardId(string strInput)
        {
            string strSql = @" select card_id
                               from t_rm_vip_info a,t_rm_vip_type b 
                               where b.type_id = a.card_type and 
                               (a.face_id = '" + EscapeSql(strInput) + "' ) limit 1";
            object obj = dbPosItem.GetObjectSingle(strSql);
            return SIString.TryStr(obj);
        }

        /// <summary>
        /// 获取会员卡信息【不带限制】
        /// </summary>
        /// <param name="cardId">条件</param>
        /// <param name="vipFlag">类型：1-积分卡，2-储值卡，3-增值项目</param>
        /// <param name="vipAccDctType">累计折扣类型：0-按照历史消费查询当前折扣；1-按照卡上的累计消费更新折扣</param>
        /// <returns></returns>
        public DataTable GetSingleVipCard(string cardId, int vipFlag, string vipAccDctType)
        {
            // Loads one card by exact card_id with type settings and balance. It can then narrow
            // by card purpose through vipFlag and lower the discount by cumulative spend through
            // vipAccDctType. The cardId argument to this first AppendFormat has no placeholder to
            // fill.
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select b.type_name, b.sale_way, b.price_type, b.saving_flag, b.discount,a.card_id,a.card_no,a.card_type,a.use_num,a.consum_count,a.acc_num,a.dec_num,ifnull(a.acc_num,0) - ifnull(a.dec_num,0) AS now_acc_num,",cardId);       
            strSql.AppendFormat("a.use_num,a.social_id,a.vip_name,a.card_status,a.bth_flag,a.birthday,a.vip_end_date,a.vip_tel,a.company,a.memo,a.residual_amt,a.pass as card_pass,a.mobile,a.favor,b.acc_flag, b.item_flag,0 as GWQAmt,a.change_amt,"); 
            strSql.AppendFormat("a.sav_start_date,a.sav_end_date,a.homeplace,a.reg_place,a.live_place,a.sale_id,'0' as vip_creditamt,a.face_id,vip_add,a.branch_no as branch_no ");
            strSql.AppendFormat(" from t_rm_vip_info a,t_rm_vip_type b ");
            // Cards whose card_status is '2' or '3' are excluded here. GetSingleAllVipCard omits
            // this status filter.
            strSql.AppendFormat(" where rtrim(ltrim(b.type_id)) = rtrim(ltrim(a.card_type)) and a.card_status not in ('2','3') and (a.card_id='{0}') ", EscapeSql(cardId));           
            //卡类型范围修改
            if (RetailGlobal.IsVipManageByArea)
            {
                strSql.AppendFormat(" AND(b.branch_clsno = 'ALL' OR b.branch_clsno IN (SELECT substr(branch_clsno,1,2) FROM t_bd_branch_info WHERE branch_no='{0}'))", RetailGlobal.BranchNo);
            }
            // vipFlag 1 requires the type's acc_flag and today inside
            // vip_start_date..vip_end_date. Flag 2 requires saving_flag and today inside the
            // savings date window. Flag 3 requires item_flag, and any other value adds no filter.
            // Dates are compared against the local clock via SQLite datetime('now','localtime').
            switch (vipFlag)
            {
                case 1:
                    //积分卡-Y
                    strSql.AppendFormat(" and datetime(a.vip_start_date) <= datetime('now','localtime') and datetime(a.vip_end_date) >=datetime('now','localtime') and b.acc_flag='1' ");
                    break;
                case 2:
                    //储值卡-Y
                    strSql.AppendFormat(" and b.saving_flag='1' and datetime(a.sav_start_date) <= datetime('now','localtime') and datetime(a.sav_end_date)>=datetime('now','localtime') ");
                    break;
                case 3:
                    //增值服务项目卡
                    strSql.AppendFormat(" and b.item_flag='1' ");
                    break;
                default:
                    break;
            }
            DataTable dt = dbPosItem.GetData(strSql.ToString());
            // Only the first row's balance is converted; card_id is matched exactly, so normally
            // at most one row comes back.
            if (dt != null && dt.Rows.Count > 0)
            {
                if (object.Equals(dt.Rows[0]["residual_amt"], null) || object.Equals(dt.Rows[0]["residual_amt"], DBNull.Value) ||
                    string.IsNullOrEmpty(dt.Rows[0]["residual_amt"].ToString()))
                {
                    dt.Rows[0]["residual_amt"] = "0.00";
                }
                else
                {
                    decimal residualAmt = SIString.TryDec(Gfunc.Decrypt(dt.Rows[0]["residual_amt"].ToString()));
                    dt.Rows[0]["residual_amt"] = (residualAmt / 10000M).ToString("0.00");
                }
            }

            // Any non-empty vipAccDctType turns on the cumulative-discount step; an empty string
            // skips it and leaves the type discount as loaded.
            if (dt != null && dt.Rows.Count > 0 && vipAccDctType != "")
            {
                #region VIPFLAG - 累计折扣

                //check: 卡上是否存在累计折扣 - 根据累计金额与会员类型，查询表【t_rm_vip_discount】
                StringBuilder strSqlDisc = new StringBuilder();
                strSqlDisc.AppendFormat("select vip_type,acc_num,acc_disc from t_rm_vip_discount where vip_type='{0}' ", dt.Rows[0]["card_type"].ToString());
                // "0" compares tiers against the net figure now_acc_num; any other non-empty value
                // compares against the gross acc_num column.
                if (vipAccDctType.Equals("0"))
                {
                    //按历史消费查询
                    strSqlDisc.AppendFormat(" and acc_num <= {0} ", dt.Rows[0]["now_acc_num"].ToString());
                }
                else
                {
                    //按卡上累计消费查询
                    strSqlDisc.AppendFormat(" and acc_num <= {0} ", dt.Rows[0]["acc_num"].ToString());
                }
                // Descending order with limit 1 picks the highest tier threshold not above the
                // card's figure. For example, with tiers at 1000 and 5000 and a figure of 3200,
                // the 1000 tier is chosen.
                strSqlDisc.Append(" order by acc_num desc limit 1 ");
                DataTable dtDisc = dbPosItem.GetData(strSqlDisc.ToString());
                if (dtDisc != null && dtDisc.Rows.Count > 0)
                {
                    //以上查询到会员卡是否存在累计折扣
                    decimal accDisc = SIString.TryDec(dtDisc.Rows[0]["acc_disc"].ToString());
                    // The tier value replaces the type discount only when it is smaller. For
                    // example, type discount 1.0 with tier 0.95 becomes 0.95, while type discount
                    // 0.9 stays 0.9.
                    if (accDisc < SIString.TryDec(dt.Rows[0]["discount"].ToString()))
                    {
                        dt.Rows[0]["discount"] = accDisc;
                    }
                }
                #endregion
            }
            return dt;
        }

        /// <summary>
        /// Same pipeline as the three-argument GetSingleVipCard, but without the card_status
        /// exclusion. It uses an exact (untrimmed) join on type_id and returns extra columns such
        /// as isKz, vip_start_date, a.GWQAmt and openid.
        /// </summary>
        public DataTable GetSingleAllVipCard(string cardId, int vipFlag, string vipAccDctType)
        {
            StringBuilder strSql = new StringBuilder();
            // The only placeholder is the escaped card_id; the area and vipFlag clauses below are
            // appended after it with AND.
            strSql.AppendFormat(@"
                SELECT  b.type_name ,
                        b.sale_way ,
                        b.price_type ,
                        b.saving_flag ,
                        b.discount ,
                        a.card_id ,
                        a.card_no ,
                        a.card_type ,isKz, a.branch_no as branch_no,
                        a.use_num ,
                        a.consum_count ,
                        a.acc_num ,
                        a.dec_num ,
                        ifnull(a.acc_num,0) - ifnull(a.dec_num,0) AS now_acc_num ,
                        a.use_num ,
                        a.vip_name ,
                        a.card_status ,
                        a.bth_flag ,
                        a.birthday ,
                        a.vip_end_date ,a.vip_start_date,
                        a.vip_tel ,
                        a.company ,
                        a.memo ,
                        a.residual_amt ,
                        a.pass AS card_pass ,a.GWQAmt,
        a.mobile ,
                        a.favor ,
                        a.social_id ,
                        b.acc_flag ,
                        b.item_flag ,
                        a.homeplace ,
                        a.reg_place ,
                        a.live_place ,
                        a.vip_add ,
                        a.change_amt,a.sale_id,'0' as vip_creditamt,a.openid 
                FROM    t_rm_vip_info a
                INNER JOIN
        t_rm_vip_type b ON b.type_id = a.card_type
WHERE   a.card_id='{0}'", EscapeSql(cardId));  
            //卡类型范围修改
            if (RetailGlobal.IsVipManageByArea)
            {
                strSql.AppendFormat(" AND(b.branch_clsno = 'ALL' OR b.branch_clsno IN (SELECT substr(branch_clsno,1,2) FROM t_bd_branch_info WHERE branch_no='{0}'))", RetailGlobal.BranchNo);
            }
            // vipFlag filters work exactly as in GetSingleVipCard: 1 points window, 2 savings
            // window, 3 item_flag, others none.
            switch (vipFlag)
            {
                case 1:
                    //积分卡-Y
                    strSql.AppendFormat(" and datetime(a.vip_start_date) <= datetime('now','localtime') and datetime(a.vip_end_date) >=datetime('now','localtime') and b.acc_flag='1' ");
                    break;
                case 2:
                    //储值卡-Y
                    strSql.AppendFormat(" and b.saving_flag='1' and datetime(a.sav_start_date) <= datetime('now','localtime') and datetime(a.sav_end_date)>=datetime('now','localtime') ");
                    break;
                case 3:
                    //增值服务项目卡
                    strSql.AppendFormat(" and b.item_flag='1' ");
                    break;
                default:
                    break;
            }
            DataTable dt = dbPosItem.GetData(strSql.ToString());
            // Balance conversion of the first row, identical to GetSingleVipCard: empty becomes
            // "0.00", otherwise the decrypted value divided by 10000.
            if (dt != null && dt.Rows.Count > 0)
            {
                if (object.Equals(dt.Rows[0]["residual_amt"], null) || object.Equals(dt.Rows[0]["residual_amt"], DBNull.Value) ||
                    string.IsNullOrEmpty(dt.Rows[0]["residual_amt"].ToString()))
                {
                    dt.Rows[0]["residual_amt"] = "0.00";
                }
                else
                {
                    decimal residualAmt = SIString.TryDec(Gfunc.Decrypt(dt.Rows[0]["residual_amt"].ToString()));
                    dt.Rows[0]["residual_amt"] = (residualAmt / 10000M).ToString("0.00");
                }
            }

            // Cumulative-discount tier lookup, identical to GetSingleVipCard; the smaller of tier
            // and type discount is kept.
            if (dt != null && dt.Rows.Count > 0 && vipAccDctType != "")
            {
                #region VIPFLAG - 累计折扣

                //check: 卡上是否存在累计折扣 - 根据累计金额与会员类型，查询表【t_rm_vip_discount】
                StringBuilder strSqlDisc = new StringBuilder();
                strSqlDisc.AppendFormat("select vip_type,acc_num,acc_disc from t_rm_vip_discount where vip_type='{0}' ", dt.Rows[0]["card_type"].ToString());
                if (vipAccDctType.Equals("0"))
                {
                    //按历史消费查询
                    strSqlDisc.AppendFormat(" and acc_num <= {0} ", dt.Rows[0]["now_acc_num"].ToString());
                }
                else
                {
                    //按卡上累计消费查询
                    strSqlDisc.AppendFormat(" and acc_num <= {0} ", dt.Rows[0]["acc_num"].ToString());
                }
                strSqlDisc.Append(" order by acc_num desc limit 1 ");
                DataTable dtDisc = dbPosItem.GetData(strSqlDisc.ToString());
                if (dtDisc != null && dtDisc.Rows.Count > 0)
                {
                    //以上查询到会员卡是否存在累计折扣
                    decimal accDisc = SIString.TryDec(dtDisc.Rows[0]["acc_disc"].ToString());
                    if (accDisc < SIString.TryDec(dt.Rows[0]["discount"].ToString()))
                    {
                        dt.Rows[0]["discount"] = accDisc;
                    }
                }
                #endregion
            }
            return dt;
        }

        public DataTable GetVipTypeClsDiscountLocal(string vipType)
        {
            // Returns every category-discount row for one member type; an unknown type gives an
            // empty table.
            string strSql = string.Format("select * from t_rm_vip_cls_discount where vip_type='{0}'", EscapeSql(vipType));

            return dbPosItem.GetData(strSql);
        }

        /// <summary>
        /// 设置会员卡的上传标志。
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public bool UpdateComFlag(string cardID)
        {
            try
            {
                // Marks the card's com_flag as '1'. The result is true only when at least one row
                // matched card_id, so an unknown card gives false.
                string strSql = "update t_rm_vip_info set com_flag='1' where card_id ='" + EscapeSql(cardID) + "' ";
                return (dbPosItem.ExecuteSql(strSql) > 0);
            }
            catch (Exception e)
            {
                throw e;
            }
        } 

        #region 储值卡
        /// <summary>
        /// 保存储值卡交易流水（充值、退款）
        /// </summary>
        /// <param name="memoType">0=充值，1=退款</param>
        public bool SavCardAddAmtByRMB(string branchNo, string cashierNO, string shiftNumber,
            string flowNO, string cardId, string cardNo, decimal payAmt, string payType, int memoType, string paymemo, string saleId)
        {
            string payWay = string.Empty;
            // memoType only selects the memo text: 0 or any unknown value records a recharge, 1 a
            // refund. sell_way stays 'A' and payAmt is stored exactly as passed.
            switch (memoType)
            {
                case 0://储值卡充值
                    payWay = "储值卡充值";
                    break;
                case 1://储值卡退货
                    payWay = "储值卡退款";
                    break;
                default://储值卡充值
                    payWay = "储值卡充值";
                    break;
            }
            //----------------  保存充值记录 -------------------------
            try
            {
                #region 保存1000H交易流水

                // Writes one payflow line with flow_id 1 and coin_rate 1. payType fills both
                // pay_way and coin_no, and cashierNO fills both oper_id and cashier_no.
                // sale_amount and pay_amount get the same payAmt, and com_flag is preset to '1'.
                string strSql = "insert into t_rm_payflow(flow_no,flow_id,card_id,card_no,sale_amount,branch_no,pay_way,sell_way,coin_no,coin_rate,pay_amount,oper_date,oper_id,cashier_no,memo,shift_no,com_flag,other1,sale_man) values(@flowNO,1,@cardId,@cardNo,@saleAmount,@branchNo,@payType,'A',@payType,1,@payAmount,@operDate,@cashierNo,@cashierNo,@memo,@shiftNo,'1',@other1,@sale_man)";
                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                SQLiteParameter[] pram = {
                    new SQLiteParameter("@flowNO",flowNO),
                    new SQLiteParameter("@cardId",cardId),
                    new SQLiteParameter("@cardNo",cardNo),
                    new SQLiteParameter("@saleAmount",payAmt),
                    new SQLiteParameter("@payAmount",payAmt),
                    new SQLiteParameter("@branchNo",branchNo),
                    new SQLiteParameter("@operDate",RetailGlobal.DefDateTime),
                    new SQLiteParameter("@cashierNo",cashierNO),
                    new SQLiteParameter("@memo",payWay),
                    new SQLiteParameter("@shiftNo",shiftNumber),
                    new SQLiteParameter("@payType",payType),
                    new SQLiteParameter("@other1",paymemo),
                    new SQLiteParameter("@sale_man",saleId),
                };
                cmd.Parameters.AddRange(pram);
                int rev = cmd.ExecuteNonQuery();
                pram = null;
                cmd.Dispose();
                cmd = null;
                #endregion
                // True when the insert reported at least one affected row.
                return rev > 0;
            }
            catch (Exception e)
            {
                throw e;
            }
        }



        /// <summary>
        /// 查询当前会员的未结金额
        /// </summary>
        /// <returns></returns>
        public decimal GetGZNotPay(string card_no, string branch_no)
        {
            try
            {
                // Sums sale_amt minus pay_amt over rows with pay_flag 0 for this customer number,
                // counting nulls as 0. branch_no is matched as a prefix via LIKE 'x%', so "01"
                // also covers "0101"; an empty branch_no matches every branch.
                string sql = string.Format(@"select (sum(ifnull(sale_amt,0))-sum(ifnull(pay_amt,0))) amt from t_rm_gzcustomer g 
                             left join t_rm_vip_info v on v.card_no = g.temp_cust_no
                             where pay_flag=0 and temp_cust_no='{0}' and g.branch_no like '{1}' ", EscapeSql(card_no), EscapeSql(branch_no) + "%");
                DataTable dt = dbPosItem.GetData(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The single aggregate cell is parsed with SIString.TryDec; an empty table
                    // yields 0.
                    return SIString.TryDec(dt.Rows[0][0]);
                }
                else
                {
                    return 0M;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion



        #region 增值项目



        public bool SaveVASProjectFlow(string branchNo, string cashierNo, string cardId, string flowNo,
            string payAmt, string saleId, string memo, string payType, List<t_rm_payflow_is> list)
        {
            try
            {
                #region 保存1000H交易流水

                // Writes one value-added-service payflow line stamped with DateTime.Now. The memo
                // has "(增值服务)" appended, shift_no is empty, and both pay_flag and com_flag are
                // preset to '1'.
                string strSql = "insert into t_rm_payflow(flow_no,flow_id,card_id,sale_amount,branch_no,pay_way,sell_way,coin_no,coin_rate,pay_amount,oper_date,oper_id,memo,shift_no,sale_man,pay_flag,com_flag) values(@flowNO,1,@cardId,@saleAmount,@branchNo,@payType,'A',@payType,@coin_rate,@payAmount,@nowTime,@cashierNo,@memo,@shiftNo,@sale_man,'1','1')";

                SQLiteParameter[] pram = {
                    new SQLiteParameter("@flowNO",flowNo),
                    new SQLiteParameter("@saleAmount",payAmt),
                    new SQLiteParameter("@payAmount",payAmt),
                    new SQLiteParameter("@branchNo",branchNo),
                    new SQLiteParameter("@cashierNo",cashierNo),
                    new SQLiteParameter("@cardId",cardId),
                    new SQLiteParameter("@memo",@memo+"(增值服务)"),
                    new SQLiteParameter("@shiftNo",""),
                    new SQLiteParameter("@payType",payType),
                    new SQLiteParameter("@coin_rate",1),
                    new SQLiteParameter("@sale_man",saleId),
                    new SQLiteParameter("@nowTime",DateTime.Now)
                };
                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                cmd.Parameters.AddRange(pram);
                int rev = cmd.ExecuteNonQuery();
                pram = null;
                cmd.Dispose();
                cmd = null;
                #endregion
                return rev > 0;
            }
            catch (Exception e)
            {
                throw e;
            }
        } 

        /// <summary>
        /// 保存银牌租赁交易流水
        /// bool:true表示保存成功，false表示保存失败
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashierNo"></param>
        /// <param name="cardId"></param>
        /// <param name="flowNo"></param>
        /// <param name="payAmt"></param>
        /// <param name="saleId"></param>
        /// <param name="memo"></param>
        /// <param name="payType"></param>
        /// <returns>保存失败The operation has timed out原因：，发现保存1000明细时，时而返回正常，时而返回The operation has timed out，估此处需改为循环调用。</returns>
        public bool SaveRentProjectFlow(string branchNo, string cashierNo, string cardId, string flowNo,
            string payAmt, string saleId, string memo, string payType, List<t_is_lend_flow> list)
        {
            try
            {
                #region 保存1000H交易流水

                // A single command is reused for every payflow line of the rental; its parameters
                // are rebuilt per list item.
                string strSql = "insert into t_rm_payflow(flow_no,flow_id,card_id,sale_amount,branch_no,pay_way,sell_way,coin_no,coin_rate,pay_amount,oper_date,oper_id,memo,shift_no,sale_man,cashier_no) values(@flowNO,1,@cardId,@saleAmount,@branchNo,@payType,'A',@payType,@coin_rate,@payAmount,getdate(),@cashierNo,@memo,@shiftNo,@sale_man,@cashierNo)";
                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);

                foreach (t_is_lend_flow flow in list)
                {
                    SQLiteParameter[] pram = {
                    new SQLiteParameter("@flowNO",flowNo),
                    new SQLiteParameter("@saleAmount",payAmt),
                    new SQLiteParameter("@payAmount",payAmt),
                    new SQLiteParameter("@branchNo",branchNo),
                    new SQLiteParameter("@cashierNo",cashierNo),
                    new SQLiteParameter("@cardId",cardId),
                    new SQLiteParameter("@memo",memo),
                    new SQLiteParameter("@shiftNo",""),
                    new SQLiteParameter("@payType",payType),
                    new SQLiteParameter("@coin_rate",1),
                    new SQLiteParameter("@sale_man",saleId)
                    };
                    //保存租赁单价金额到交易流水
                    if (flow.rent_amt > 0 && flow.rent_amt != null)
                    {
                        // For each item, a positive rent_amt writes a payflow line with
                        // pay_way/coin_no "LRT", and a positive cost_amt writes another with
                        // "LCA". pram[1], pram[2] and pram[8] are @saleAmount, @payAmount and
                        // @payType. The caller's payAmt and payType are therefore overridden, e.g.
                        // rent 20 and cost 5 give two lines of 20 and 5.
                        pram[1].Value = flow.rent_amt;
                        pram[2].Value = flow.rent_amt;
                        pram[8].Value = "LRT";// 银牌租赁
                        cmd.Parameters.AddRange(pram);
                        cmd.ExecuteNonQuery();
                        // Parameters are cleared after each execution so the next AddRange on the
                        // same command does not add duplicate names.
                        cmd.Parameters.Clear();
                    }
                    //保存保管单价金额到交易流水
                    if (flow.cost_amt > 0 && flow.cost_amt != null)
                    {
                        // A zero, negative or null cost_amt writes no line, just like rent_amt
                        // above.
                        pram[1].Value = flow.cost_amt;
                        pram[2].Value = flow.cost_amt;
                        pram[8].Value = "LCA";// 保管
                        cmd.Parameters.AddRange(pram);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                }
                cmd.Dispose();
                cmd = null;
                #endregion

                #region 存入物品租赁保管流水记录

                // Each rental item is then recorded in t_is_lend_flow with status "0" and com_flag
                // '0'. LendReturn later flips status to '1' for a return.
                string insertSql = @"insert into t_is_lend_flow (flow_no,branch_no,
                        [status],trans_no,c_name,c_address,c_tel,memo,oper_date,
                        oper_id,sale_qty,rent_price,rent_amt,cost_price,cost_amt,com_flag)
                        values(@flow_no,@branch_no,@status,@trans_no,@c_name,@c_address,@c_tel,@memo,getdate(),
                        @oper_id,@sale_qty,@rent_price,@rent_amt,@cost_price,@cost_amt,'0')";
                SQLiteCommand insertCmd = new SQLiteCommand(insertSql, dbPosSale);
                int rev = 0;
                foreach (t_is_lend_flow flow in list)
                {
                    SQLiteParameter[] pram = {
                        new SQLiteParameter("@flow_no",flow.flow_no),
                        new SQLiteParameter("@branch_no",branchNo),
                        new SQLiteParameter("@status","0"),
                        new SQLiteParameter("@trans_no",flow.trans_no),
                        new SQLiteParameter("@c_name",flow.c_name),
                        new SQLiteParameter("@c_address",flow.c_address),
                        new SQLiteParameter("@c_tel",flow.c_tel),
                        new SQLiteParameter("@memo",flow.memo),
                        new SQLiteParameter("@oper_id",flow.oper_id),
                        new SQLiteParameter("@sale_qty",flow.sale_qty),
                        new SQLiteParameter("@rent_price",flow.rent_price),
                        new SQLiteParameter("@rent_amt",flow.rent_amt),
                        new SQLiteParameter("@cost_price",flow.cost_price),
                        new SQLiteParameter("@cost_amt",flow.cost_amt)
                        };
                    insertCmd.Parameters.AddRange(pram);
                    insertCmd.ExecuteNonQuery();
                    insertCmd.Parameters.Clear();
                    // rev counts items written, so the method returns true whenever the list had
                    // at least one entry and no exception occurred; an empty list gives false.
                    rev++;
                }
                insertCmd.Dispose();
                insertCmd = null;

                #endregion

                return rev > 0;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #region 银牌退货


        /// <summary>
        /// 银牌租赁退货
        /// 1.保存交易流水一条退款流水记录。
        /// 2.将原交易流水对应的出租流水表记录置位已成功退回状态。
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashierNo"></param>
        /// <param name="cardId"></param>
        /// <param name="flowNo"></param>
        /// <param name="payAmt"></param>
        /// <param name="saleId"></param>
        /// <param name="memo"></param>
        /// <param name="payType"></param>
        /// <param name="oldFlowNo">原交易单号</param>
        /// <param name="trans_no">总单唯一码[退货]</param>
        /// <returns></returns>
        public bool LendReturn(string branchNo, string cashierNo, string cardId, string flowNo,
            string payAmt, string saleId, string memo, string payType, string oldFlowNo, string trans_no)
        {
            try
            {
                #region 保存一条交易流水

                // Return payflow line: same columns as the rental payment but sell_way 'B', with
                // amount and pay type taken as passed.
                string strSql = "insert into t_rm_payflow(flow_no,flow_id,card_id,sale_amount,branch_no,pay_way,sell_way,coin_no,coin_rate,pay_amount,oper_date,oper_id,memo,shift_no,sale_man,cashier_no) values(@flowNO,1,@cardId,@saleAmount,@branchNo,@payType,'B',@payType,@coin_rate,@payAmount,getdate(),@cashierNo,@memo,@shiftNo,@sale_man,@cashierNo)";

                SQLiteParameter[] pram = {
                    new SQLiteParameter("@flowNO",flowNo),
                    new SQLiteParameter("@saleAmount",payAmt),
                    new SQLiteParameter("@payAmount",payAmt),
                    new SQLiteParameter("@branchNo",branchNo),
                    new SQLiteParameter("@cashierNo",cashierNo),
                    new SQLiteParameter("@cardId",cardId),
                    new SQLiteParameter("@memo",memo),
                    new SQLiteParameter("@shiftNo",""),
                    new SQLiteParameter("@payType",payType),
                    new SQLiteParameter("@coin_rate",1),
                    new SQLiteParameter("@sale_man",saleId)
                    };
                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);

                cmd.Parameters.AddRange(pram);
                int rev = cmd.ExecuteNonQuery();
                pram = null;
                cmd.Dispose();
                cmd = null;
                #endregion

                #region 出租流水表中置位已归还状态

                // Marks the original rental rows as returned. @trans_no binds as one value, so
                // only rows whose trans_no equals trans_no exactly and whose flow_no is oldFlowNo
                // change.
                string updateSql = "update t_is_lend_flow set status='1' where flow_no = @flowNo and trans_no in (@trans_no)";
                SQLiteParameter[] pramRent = new SQLiteParameter[]{
                    new SQLiteParameter("@flowNo",oldFlowNo),
                    new SQLiteParameter("@trans_no",trans_no)
                    };
                SQLiteCommand updateCmd = new SQLiteCommand(updateSql, dbPosSale);
                updateCmd.Parameters.AddRange(pramRent);
                updateCmd.ExecuteNonQuery();
                updateCmd.Dispose();
                updateCmd = null;
                #endregion
                // The result reflects only the payflow insert; how many lend rows were updated
                // does not affect it.
                return rev > 0;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion
        #endregion

        public bool SavTendCardPayflow(string branchNo, string cashierNO, string shiftNumber,
            string flowNO, string cardId, string cardNo, string payWay, decimal payAmt)
        {

            try
            {
                #region 保存1000H交易流水
                
                // Card-project recharge line: coin_no is fixed to 'RMB', the memo is fixed, payWay
                // fills pay_way, oper_date comes from RetailGlobal.DefDateTime, and com_flag is
                // preset to '1'.
                string strSql = "insert into t_rm_payflow(flow_no,flow_id,card_id,card_no,sale_amount,branch_no,pay_way,sell_way,coin_no,coin_rate,pay_amount,oper_date,oper_id,memo,shift_no,com_flag) values(@flowNO,1,@cardId,@cardNo,@saleAmount,@branchNo,@pay_way,'A','RMB',1,@payAmount,@operDate,@cashierNo,@memo,@shiftNo,'1')";
                SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                SQLiteParameter[] pram = {
                    new SQLiteParameter("@flowNO",flowNO),
                    new SQLiteParameter("@cardId",cardId),
                    new SQLiteParameter("@cardNo",cardNo),
                    new SQLiteParameter("@saleAmount",payAmt),
                    new SQLiteParameter("@payAmount",payAmt),
                    new SQLiteParameter("@branchNo",branchNo),
                    new SQLiteParameter("@pay_way",payWay),
                    new SQLiteParameter("@operDate",RetailGlobal.DefDateTime),
                    new SQLiteParameter("@cashierNo",cashierNO),
                    new SQLiteParameter("@memo","储值卡项目充值"),
                    new SQLiteParameter("@shiftNo",shiftNumber)
                };
                cmd.Parameters.AddRange(pram);
                int rev = cmd.ExecuteNonQuery();
                pram = null;
                cmd.Dispose();
                cmd = null;
                #endregion
                return rev > 0;
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        public eShop5POS.MODEL.t_rm_vip_acclist GetAccList(string flow_no)
        {
            // Stays null when no acclist row exists for flow_no.
            eShop5POS.MODEL.t_rm_vip_acclist vipAcc = null;
            string strSql = "select card_id,acc_num,dec_num,cur_num,residual_amt,use_num,vip_acc from t_rm_vip_acclist where flow_no=@flow_no ";
            SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
            cmd.Parameters.AddWithValue("@flow_no", flow_no);
            SQLiteDataReader reader = cmd.ExecuteReader();
            if (reader != null)
            {
                // If several rows share the flow_no, each read replaces vipAcc, so the last row
                // read is returned.
                while (reader.Read())
                {
                    vipAcc = new eShop5POS.MODEL.t_rm_vip_acclist();
                    vipAcc.Flow_No = flow_no;
                    vipAcc.Card_ID = reader["card_id"].ToString();
                    vipAcc.Acc_Num = SIString.TryDec(reader["acc_num"]);
                    vipAcc.Dec_Num = SIString.TryDec(reader["dec_num"]);
                    vipAcc.Cur_Num = SIString.TryDec(reader["cur_num"]);
                    vipAcc.Residual_Amt = SIString.TryDec(reader["residual_amt"]);
                    vipAcc.Use_Num = SIString.TryDec(reader["use_num"]);
                    vipAcc.Vip_acc = SIString.TryDec(reader["vip_acc"]);
                }
                reader.Close();
            }
            return vipAcc;
        }

        public bool InsertAccList(string flow_no, decimal curNum, EVMETOR.MODEL.t_rm_vip_info vipInfo)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("insert into t_rm_vip_acclist(flow_no,card_id,acc_num,dec_num,cur_num,residual_amt,use_num,oper_date,vip_acc)");
                // Snapshot of the card after a sale. dec_num is stored already increased by
                // accCurKj and vip_acc records accCurKj itself, e.g. dec_num 100 with accCurKj 30
                // stores 130 and 30. Numeric values are formatted into the SQL text, while flow_no
                // and card_id are parameters.
                sb.AppendFormat("values(@flow_no,@card_id,{0},{1},{2},{3},{4},datetime('now','localtime'),{5})",
                    vipInfo.acc_num, vipInfo.dec_num+vipInfo.accCurKj, curNum,
                    vipInfo.residual_amt, vipInfo.use_num, vipInfo.accCurKj);//记录下单刷卡发生的积分数为赠送时的积分数，后期退款扣减此笔积分
                // The timestamp comes from SQLite's local clock, not from RetailGlobal.DefDateTime
                // as in the payflow writers.
                SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), dbPosSale);
                cmd.Parameters.AddWithValue("@flow_no", flow_no);
                cmd.Parameters.AddWithValue("@card_id", vipInfo.card_id);
                cmd.ExecuteNonQuery();
            }
            catch
            {
                
            }
            return true;

        }

        #endregion
    }
}

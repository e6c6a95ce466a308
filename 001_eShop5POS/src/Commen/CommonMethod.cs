/*
 * Static helpers for the POS client, sharing no state of their own and reading settings and
 * services from RetailGlobal. Several methods fetch a VIP card as a DataTable from
 * RetailGlobal.ServerBll, or pick one from a table the caller already holds, and copy the first
 * matching row into a t_rm_vip_info. Each variant reads a different column set and returns null
 * when nothing matches. Other helpers strip scanner-added prefixes and postfixes from card
 * numbers, format the current lunar date, measure strings in Encoding.Default bytes for length
 * checks and receipt line wrapping, and read AliasAttribute text from enum fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVMETOR.MODEL;
using EVMETOR.Common;
using System.Data;
using System.Reflection;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 通用公共方法
    /// </summary>
    public class CommonMethod
    {
        /// <summary>
        /// 通用方法--判断传入值是否为数字
        /// </summary>
        /// <param name="digitValue">需要判断的值</param>
        /// <returns>true表示为数字；false表示非数字</returns>
        public static bool IsDigit(string digitValue)
        {
            // Convert.ToDecimal parses with the current culture and NumberStyles.Number. "12.5"
            // gives true, while "abc", "1e3", an empty string or a value beyond decimal's range
            // throw and give false. A null string converts to 0, so null reports true.
            try
            {
                Convert.ToDecimal(digitValue);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool IsDateTime(string StrSource)
        {
            // Returns true for every input; the birthday readers below use its result to choose
            // Convert.ToDateTime.
            return true;
        }

        /// <summary>
        /// 通用方法--根据会员卡号查询对应会员的信息
        /// </summary>
        /// <param name="card_id">会员卡号</param>
        /// <returns>返回t_rm_vip_info</returns>
        public static t_rm_vip_info GetVipInfo(string card_id, int vipFlag, string vipDctType)
        {
            // Maps only the first row of GetSingleVipCard's result and returns null when the table
            // is null or empty, so callers must test for null. Columns read without a
            // Columns.Contains guard must exist in the result, or the DataRow indexer throws.
            t_rm_vip_info vip_info = null;
            DataTable dt = RetailGlobal.ServerBll.GetSingleVipCard(card_id, vipFlag, vipDctType);

            if (dt != null && dt.Rows.Count > 0)
            {
                vip_info = new t_rm_vip_info();
                // The table's card_no column is stored in card_flowno, while card_id keeps the
                // card key.
                vip_info.card_id = dt.Rows[0]["card_id"].ToString();
                vip_info.card_flowno = dt.Rows[0]["card_no"].ToString();
                vip_info.card_type = dt.Rows[0]["card_type"].ToString();
                vip_info.type_name = dt.Rows[0]["type_name"].ToString();
                vip_info.sale_way = dt.Rows[0]["sale_way"].ToString();
                vip_info.price_type = dt.Rows[0]["price_type"].ToString();
                // saving_flag is set here untrimmed and set again further down after trimming; the
                // later, trimmed value is the one kept.
                vip_info.saving_flag = dt.Rows[0]["saving_flag"].ToString();
                vip_info.discount = SIString.TryDec(dt.Rows[0]["discount"].ToString());
                vip_info.acc_num = SIString.TryDec(dt.Rows[0]["acc_num"].ToString());
                vip_info.now_acc_num = SIString.TryDec(dt.Rows[0]["now_acc_num"].ToString());
                vip_info.dec_num = SIString.TryDec(dt.Rows[0]["dec_num"].ToString());
                // use_num and consum_count go straight through Convert.ToInt32, so a DBNull in
                // either column throws InvalidCastException instead of giving zero.
                vip_info.use_num = Convert.ToInt32(dt.Rows[0]["use_num"]);
                vip_info.consum_count = Convert.ToInt32(dt.Rows[0]["consum_count"]);
                vip_info.GWQAmt = SIString.TryDec(dt.Rows[0]["GWQAmt"]);
                vip_info.vip_name = dt.Rows[0]["vip_name"].ToString();
                // Convert.ToChar needs a one-character value; an empty or longer string in
                // card_status throws.
                vip_info.card_status = Convert.ToChar(dt.Rows[0]["card_status"]);
                // Date columns are assigned only when their text is non-empty. A DBNull prints as
                // an empty string, so a missing date leaves the property at its default in
                // t_rm_vip_info.
                if (!string.IsNullOrEmpty(dt.Rows[0]["birthday"].ToString()))
                    vip_info.birthday = IsDateTime(dt.Rows[0]["birthday"].ToString()) ? Convert.ToDateTime(dt.Rows[0]["birthday"]) : SIString.TryDateTime("1901-01-01").Value;
                if (!string.IsNullOrEmpty(dt.Rows[0]["vip_end_date"].ToString()))
                    vip_info.vip_end_date = Convert.ToDateTime(dt.Rows[0]["vip_end_date"]);
                vip_info.bth_flag = dt.Rows[0]["bth_flag"].ToString();
                vip_info.residual_amt = dt.Rows[0]["residual_amt"].ToString();
                vip_info.vip_tel = dt.Rows[0]["vip_tel"].ToString();
                vip_info.mobile = dt.Rows[0]["mobile"].ToString();
                vip_info.HomePlace = dt.Rows[0]["homeplace"].ToString();
                vip_info.Vip_add = dt.Rows[0]["vip_add"].ToString();
                vip_info.RegPlace = dt.Rows[0]["reg_place"].ToString();
                vip_info.LivePlace = dt.Rows[0]["live_place"].ToString();
                vip_info.Company = dt.Rows[0]["company"].ToString();
                // Password, memo and flag columns pass through SIString.TryStr and are trimmed,
                // unlike the plain ToString fields above.
                vip_info.card_pass = SIString.TryStr(dt.Rows[0]["card_pass"]).Trim();
                vip_info.Memo = SIString.TryStr(dt.Rows[0]["memo"]).Trim();
                vip_info.acc_flag = SIString.TryStr(dt.Rows[0]["acc_flag"]).Trim();
                vip_info.saving_flag = SIString.TryStr(dt.Rows[0]["saving_flag"]).Trim();
                vip_info.item_flag = SIString.TryStr(dt.Rows[0]["item_flag"]).Trim();
                if (!string.IsNullOrEmpty(dt.Rows[0]["sav_start_date"].ToString()))
                    vip_info.sav_start_date = Convert.ToDateTime(dt.Rows[0]["sav_start_date"]);
                if (!string.IsNullOrEmpty(dt.Rows[0]["sav_end_date"].ToString()))
                    vip_info.sav_end_date = Convert.ToDateTime(dt.Rows[0]["sav_end_date"]);
                vip_info.social_id = SIString.TryStr(dt.Rows[0]["social_id"]);      //身份证号码
                vip_info.sale_id = SIString.TryStr(dt.Rows[0]["sale_id"]);      //负责人号码
                vip_info.vip_creditamt = SIString.TryDec(dt.Rows[0]["vip_creditamt"]);      //额度
                // vip_date is optional twice over: the column must exist and its value must not be
                // DBNull before it is converted.
                if (dt.Columns.Contains("vip_date") && dt.Rows[0]["vip_date"] != DBNull.Value)
                {
                    vip_info.vip_date = Convert.ToDateTime(dt.Rows[0]["vip_date"]);
                }
                // branch_no, openid and face_id are optional columns; when a column is absent, its
                // property is not assigned.
                if (dt.Columns.Contains("branch_no"))
                {
                    vip_info.branch_no = SIString.TryStr(dt.Rows[0]["branch_no"]);
                }
                if (dt.Columns.Contains("openid"))
                {
                    vip_info.openid = SIString.TryStr(dt.Rows[0]["openid"]);
                }
                if (dt.Columns.Contains("face_id"))
                {
                    vip_info.face_id = SIString.TryStr(dt.Rows[0]["face_id"]);
                }
                // The trace entry is written only when a card was found and records both the card
                // key and its flow number.
                RetailGlobal.Bll.WriteVIPTraceLog(string.Format("设置会员信息：card_id:{0} card_no:{1}", vip_info.card_id, vip_info.card_flowno));
            }
            return vip_info;
        }

        /// <summary>
        /// 通用方法--根据会员卡号查询对应会员的信息
        /// </summary>
        /// <param name="card_id">会员卡号</param>
        /// <returns>返回t_rm_vip_info</returns>
        public static t_rm_vip_info GetVipInfoOther(string card_id, int vipFlag, string vipDctType, bool cardNo)
        {
            // Same mapping as GetVipInfo, but over GetSingleVipCardOther, with cardNo passed
            // through to the server call. This variant also reads vip_start_date and an optional
            // change_amt. It skips now_acc_num, GWQAmt, sale_id, vip_date, openid and face_id, and
            // writes no trace log.
            t_rm_vip_info vip_info = null;
            DataTable dt = RetailGlobal.ServerBll.GetSingleVipCardOther(card_id, vipFlag, vipDctType, cardNo);

            if (dt != null && dt.Rows.Count > 0)
            {
                vip_info = new t_rm_vip_info();
                vip_info.card_id = dt.Rows[0]["card_id"].ToString();
                vip_info.card_flowno = dt.Rows[0]["card_no"].ToString();
                vip_info.card_type = dt.Rows[0]["card_type"].ToString();
                vip_info.type_name = dt.Rows[0]["type_name"].ToString();
                vip_info.sale_way = dt.Rows[0]["sale_way"].ToString();
                vip_info.price_type = dt.Rows[0]["price_type"].ToString();
                // Overwritten later by the trimmed saving_flag read.
                vip_info.saving_flag = dt.Rows[0]["saving_flag"].ToString();
                vip_info.discount = SIString.TryDec(dt.Rows[0]["discount"].ToString());
                vip_info.acc_num = SIString.TryDec(dt.Rows[0]["acc_num"].ToString());
                vip_info.dec_num = SIString.TryDec(dt.Rows[0]["dec_num"].ToString());
                vip_info.use_num = Convert.ToInt32(dt.Rows[0]["use_num"]);
                vip_info.consum_count = Convert.ToInt32(dt.Rows[0]["consum_count"]);
                vip_info.vip_name = dt.Rows[0]["vip_name"].ToString();
                vip_info.card_status = Convert.ToChar(dt.Rows[0]["card_status"]);
                if (!string.IsNullOrEmpty(dt.Rows[0]["birthday"].ToString()))
                    vip_info.birthday = IsDateTime(dt.Rows[0]["birthday"].ToString()) ? Convert.ToDateTime(dt.Rows[0]["birthday"]) : SIString.TryDateTime("1901-01-01").Value;
                if (!string.IsNullOrEmpty(dt.Rows[0]["vip_end_date"].ToString()))
                    vip_info.vip_end_date = Convert.ToDateTime(dt.Rows[0]["vip_end_date"]);
                if (!string.IsNullOrEmpty(dt.Rows[0]["vip_start_date"].ToString()))
                    vip_info.vip_start_date = Convert.ToDateTime(dt.Rows[0]["vip_start_date"]);
                vip_info.bth_flag = dt.Rows[0]["bth_flag"].ToString();
                vip_info.residual_amt = dt.Rows[0]["residual_amt"].ToString();
                vip_info.vip_tel = dt.Rows[0]["vip_tel"].ToString();
                vip_info.mobile = dt.Rows[0]["mobile"].ToString();
                vip_info.HomePlace = dt.Rows[0]["homeplace"].ToString();
                vip_info.Vip_add = dt.Rows[0]["vip_add"].ToString();
                vip_info.RegPlace = dt.Rows[0]["reg_place"].ToString();
                vip_info.LivePlace = dt.Rows[0]["live_place"].ToString();
                vip_info.Company = dt.Rows[0]["company"].ToString();
                vip_info.card_pass = SIString.TryStr(dt.Rows[0]["card_pass"]).Trim();
                vip_info.Memo = SIString.TryStr(dt.Rows[0]["memo"]).Trim();
                vip_info.acc_flag = SIString.TryStr(dt.Rows[0]["acc_flag"]).Trim();
                vip_info.saving_flag = SIString.TryStr(dt.Rows[0]["saving_flag"]).Trim();
                vip_info.item_flag = SIString.TryStr(dt.Rows[0]["item_flag"]).Trim();
                if (!string.IsNullOrEmpty(dt.Rows[0]["sav_start_date"].ToString()))
                    vip_info.sav_start_date = Convert.ToDateTime(dt.Rows[0]["sav_start_date"]);
                if (!string.IsNullOrEmpty(dt.Rows[0]["sav_end_date"].ToString()))
                    vip_info.sav_end_date = Convert.ToDateTime(dt.Rows[0]["sav_end_date"]);
                vip_info.social_id = SIString.TryStr(dt.Rows[0]["social_id"]);      //身份证号码
                vip_info.vip_creditamt = SIString.TryDec(dt.Rows[0]["vip_creditamt"]);      //额度 
                // change_amt is optional here, whereas the GetVipAll... variants read it without a
                // guard.
                if (dt.Columns.Contains("change_amt"))
                {
                    vip_info.change_amt = SIString.TryDec(dt.Rows[0]["change_amt"].ToString());      //剩余积分
                }
                if (dt.Columns.Contains("branch_no"))
                {
                    vip_info.branch_no = SIString.TryStr(dt.Rows[0]["branch_no"]);
                }
            }
            return vip_info;
        }

        /// <summary>
        /// 通用方法--根据会员类型查询对应会员的折扣
        /// </summary>
        /// <param name="vipType">会员类型</param>
        /// <returns>返回List<t_rm_vip_cls_discount></returns>
        public static List<t_rm_vip_cls_discount> GetVipTypeClsDiscount(string vipType)
        {
            // The card type is trimmed once, and that trimmed value is both sent to the server and
            // stored in every result item.
            vipType = SIString.TryStr(vipType).Trim();
            // The list is never null: a null table or a table with no rows yields an empty list.
            List<t_rm_vip_cls_discount> list = new List<t_rm_vip_cls_discount>();

            DataTable dt = RetailGlobal.ServerBll.GetVipTypeClsDiscount(vipType);

            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    t_rm_vip_cls_discount vip_cls = new t_rm_vip_cls_discount();
                    // vip_type comes from the argument, not from a column, so every item carries
                    // the same trimmed type.
                    vip_cls.vip_type = vipType;
                    vip_cls.cls_no = dr["cls_no"].ToString();
                    vip_cls.cls_name = dr["cls_name"].ToString();
                    vip_cls.discount = SIString.TryDec(dr["discount"]);

                    list.Add(vip_cls);
                }
            }
            return list;
        }


        /// <summary>
        /// 通用方法--根据会员卡号查询对应会员的信息
        /// </summary>
        /// <param name="card_id">会员卡号</param>
        /// <returns>返回t_rm_vip_info</returns>
        public static t_rm_vip_info GetVipAllInfoOther(string card_id, int vipFlag, string vipDctType, bool cardNo)
        {
            // Reads GetSingleAllVipCardOther's first row, or returns null when there is none.
            // change_amt is read unguarded, so the column must exist. saving_flag keeps its
            // untrimmed value because this variant has no second trimmed read. acc_flag,
            // vip_creditamt and vip_start_date are not read.
            t_rm_vip_info vip_info = null;
            DataTable dt = RetailGlobal.ServerBll.GetSingleAllVipCardOther(card_id, vipFlag, vipDctType, cardNo);

            if (dt != null && dt.Rows.Count > 0)
            {
                vip_info = new t_rm_vip_info();
                vip_info.card_id = dt.Rows[0]["card_id"].ToString();
                vip_info.card_flowno = dt.Rows[0]["card_no"].ToString();
                vip_info.card_type = dt.Rows[0]["card_type"].ToString();
                vip_info.type_name = dt.Rows[0]["type_name"].ToString();
                vip_info.sale_way = dt.Rows[0]["sale_way"].ToString();
                vip_info.price_type = dt.Rows[0]["price_type"].ToString();
                vip_info.saving_flag = dt.Rows[0]["saving_flag"].ToString();
                vip_info.discount = SIString.TryDec(dt.Rows[0]["discount"].ToString());
                vip_info.acc_num = SIString.TryDec(dt.Rows[0]["acc_num"].ToString());
                vip_info.dec_num = SIString.TryDec(dt.Rows[0]["dec_num"].ToString());
                vip_info.use_num = Convert.ToInt32(dt.Rows[0]["use_num"]);
                vip_info.consum_count = Convert.ToInt32(dt.Rows[0]["consum_count"]);
                vip_info.vip_name = dt.Rows[0]["vip_name"].ToString();
                vip_info.card_status = Convert.ToChar(dt.Rows[0]["card_status"]);
                if (!string.IsNullOrEmpty(dt.Rows[0]["birthday"].ToString()))
                    vip_info.birthday = IsDateTime(dt.Rows[0]["birthday"].ToString()) ? Convert.ToDateTime(dt.Rows[0]["birthday"]) : SIString.TryDateTime("1901-01-01").Value;
                if (!string.IsNullOrEmpty(dt.Rows[0]["vip_end_date"].ToString()))
                    vip_info.vip_end_date = Convert.ToDateTime(dt.Rows[0]["vip_end_date"]);
                vip_info.bth_flag = dt.Rows[0]["bth_flag"].ToString();
                vip_info.residual_amt = dt.Rows[0]["residual_amt"].ToString();
                vip_info.vip_tel = dt.Rows[0]["vip_tel"].ToString();
                vip_info.mobile = dt.Rows[0]["mobile"].ToString();
                vip_info.HomePlace = dt.Rows[0]["homeplace"].ToString();
                vip_info.Vip_add = dt.Rows[0]["vip_add"].ToString();
                vip_info.RegPlace = dt.Rows[0]["reg_place"].ToString();
                vip_info.LivePlace = dt.Rows[0]["live_place"].ToString();
                vip_info.Company = dt.Rows[0]["company"].ToString();
                vip_info.card_pass = SIString.TryStr(dt.Rows[0]["card_pass"]).Trim();
                vip_info.Memo = SIString.TryStr(dt.Rows[0]["memo"]).Trim();
                vip_info.social_id = SIString.TryStr(dt.Rows[0]["social_id"]);      //身份证号码
                // Unlike in GetVipInfoOther, change_amt is required here; a result without the
                // column throws.
                vip_info.change_amt = SIString.TryDec(dt.Rows[0]["change_amt"].ToString());      //剩余积分
                vip_info.item_flag = SIString.TryStr(dt.Rows[0]["item_flag"]).Trim();
                if (!string.IsNullOrEmpty(dt.Rows[0]["sav_start_date"].ToString()))
                    vip_info.sav_start_date = Convert.ToDateTime(dt.Rows[0]["sav_start_date"]);
                if (!string.IsNullOrEmpty(dt.Rows[0]["sav_end_date"].ToString()))
                    vip_info.sav_end_date = Convert.ToDateTime(dt.Rows[0]["sav_end_date"]);

                // branch_no is the only column guarded by Columns.Contains in this variant.
                if (dt.Columns.Contains("branch_no"))
                {
                    vip_info.branch_no = SIString.TryStr(dt.Rows[0]["branch_no"]);
                }
            }
            return vip_info;
        }

        /// <summary>
        /// 通用方法--根据会员卡号查询对应会员的信息
        /// </summary>
        /// <param name="card_id">会员卡号</param>
        /// <returns>返回t_rm_vip_info</returns>
        public static t_rm_vip_info GetVipAllInfo(string card_id, int vipFlag, string vipDctType)
        {
            // The narrowest mapping: it reads GetSingleAllVipCard's first row without item_flag,
            // savings dates, acc_flag, credit amount or branch_no. change_amt is still required.
            t_rm_vip_info vip_info = null;
            DataTable dt = RetailGlobal.ServerBll.GetSingleAllVipCard(card_id, vipFlag, vipDctType);

            if (dt != null && dt.Rows.Count > 0)
            {
                vip_info = new t_rm_vip_info();
                vip_info.card_id = dt.Rows[0]["card_id"].ToString();
                vip_info.card_flowno = dt.Rows[0]["card_no"].ToString();
                vip_info.card_type = dt.Rows[0]["card_type"].ToString();
                vip_info.type_name = dt.Rows[0]["type_name"].ToString();
                vip_info.sale_way = dt.Rows[0]["sale_way"].ToString();
                vip_info.price_type = dt.Rows[0]["price_type"].ToString();
                vip_info.saving_flag = dt.Rows[0]["saving_flag"].ToString();
                vip_info.discount = SIString.TryDec(dt.Rows[0]["discount"].ToString());
                vip_info.acc_num = SIString.TryDec(dt.Rows[0]["acc_num"].ToString());
                vip_info.dec_num = SIString.TryDec(dt.Rows[0]["dec_num"].ToString());
                vip_info.use_num = Convert.ToInt32(dt.Rows[0]["use_num"]);
                vip_info.consum_count = Convert.ToInt32(dt.Rows[0]["consum_count"]);
                vip_info.vip_name = dt.Rows[0]["vip_name"].ToString();
                vip_info.card_status = Convert.ToChar(dt.Rows[0]["card_status"]);
                if (!string.IsNullOrEmpty(dt.Rows[0]["birthday"].ToString()))
                    vip_info.birthday = IsDateTime(dt.Rows[0]["birthday"].ToString()) ? Convert.ToDateTime(dt.Rows[0]["birthday"]) : SIString.TryDateTime("1901-01-01").Value;
                if (!string.IsNullOrEmpty(dt.Rows[0]["vip_end_date"].ToString()))
                    vip_info.vip_end_date = Convert.ToDateTime(dt.Rows[0]["vip_end_date"]);
                vip_info.bth_flag = dt.Rows[0]["bth_flag"].ToString();
                vip_info.residual_amt = dt.Rows[0]["residual_amt"].ToString();
                vip_info.vip_tel = dt.Rows[0]["vip_tel"].ToString();
                vip_info.mobile = dt.Rows[0]["mobile"].ToString();
                vip_info.HomePlace = dt.Rows[0]["homeplace"].ToString();
                vip_info.Vip_add = dt.Rows[0]["vip_add"].ToString();
                vip_info.RegPlace = dt.Rows[0]["reg_place"].ToString();
                vip_info.LivePlace = dt.Rows[0]["live_place"].ToString();
                vip_info.Company = dt.Rows[0]["company"].ToString();
                vip_info.card_pass = SIString.TryStr(dt.Rows[0]["card_pass"]).Trim();
                vip_info.Memo = SIString.TryStr(dt.Rows[0]["memo"]).Trim();
                vip_info.social_id = SIString.TryStr(dt.Rows[0]["social_id"]);      //身份证号码
                vip_info.change_amt = SIString.TryDec(dt.Rows[0]["change_amt"].ToString());      //剩余积分
            }
            return vip_info;
        }


        /// <summary>
        /// 获取健康会员信息 
        /// </summary>
        /// <param name="card_id"></param>
        /// <returns></returns>
        public static t_rm_vip_info GetVipHealthInfoByRow(string card_id, DataTable dt)
        {
            t_rm_vip_info vip_info = null;
            // Searches the caller's table in memory without a server call. A null or empty card_id
            // returns null without touching dt, but any other value needs a non-null dt.
            if (!string.IsNullOrEmpty(card_id))
            {

                // Single quotes are doubled so the value stays inside the filter literal. For
                // example, A'1 becomes card_id='A''1'.
                DataRow[] rows = dt.Select(string.Format(" card_id='{0}' ", card_id.Replace("'", "''")));
                if (rows != null && rows.Length > 0)
                {
                    // CopyToDataTable builds a new table from the matched rows and rebinds only
                    // the local dt, so the caller's table is unchanged. Only the first copied row
                    // is mapped.
                    dt = rows.CopyToDataTable();
                    vip_info = new t_rm_vip_info();
                    // Health fields are copied as plain strings, so a DBNull value becomes an
                    // empty string. Every listed column must exist in the table.
                    vip_info.card_id = dt.Rows[0]["card_id"].ToString();
                    vip_info.Entity_type = dt.Rows[0]["entity_type"].ToString();
                    vip_info.Entity_name = dt.Rows[0]["entity_name"].ToString();
                    vip_info.Dishn_age = dt.Rows[0]["dishn_age"].ToString();
                    vip_info.Intro_name = dt.Rows[0]["intro_name"].ToString();
                    vip_info.Intro_id = dt.Rows[0]["intro_id"].ToString();
                    vip_info.Intro_phone = dt.Rows[0]["intro_phone"].ToString();
                    vip_info.Lately_case = dt.Rows[0]["lately_case"].ToString();
                    vip_info.Hbalc = dt.Rows[0]["hbalc"].ToString();
                    vip_info.Hypertension = dt.Rows[0]["Hypertension"].ToString();
                    vip_info.Hyperlipidemia = dt.Rows[0]["Hyperlipidemia"].ToString();
                    vip_info.Hepatopathy = dt.Rows[0]["Hepatopathy"].ToString();
                    vip_info.Glycuresis = dt.Rows[0]["glycuresis"].ToString();
                    vip_info.Now_pharmacy = dt.Rows[0]["now_pharmacy"].ToString();
                    vip_info.Doctor_guide = dt.Rows[0]["doctor_guide"].ToString();
                    vip_info.Diet = dt.Rows[0]["diet"].ToString();
                    vip_info.Sport = dt.Rows[0]["sport"].ToString();
                    vip_info.Metabolism = dt.Rows[0]["metabolism"].ToString();
                    vip_info.Eye_disease = dt.Rows[0]["eye_disease"].ToString();
                    vip_info.Vessel_disease = dt.Rows[0]["vessel_disease"].ToString();
                    vip_info.Nerve_disease = dt.Rows[0]["nerve_disease"].ToString();
                    vip_info.Immune = dt.Rows[0]["immune"].ToString();
                    vip_info.Synthesis = dt.Rows[0]["synthesis"].ToString();
                    vip_info.Other_case = dt.Rows[0]["other_case"].ToString();
                    vip_info.Condition_describe = dt.Rows[0]["condition_describe"].ToString();
                    vip_info.Jl = dt.Rows[0]["jl"].ToString();
                    vip_info.By_product = dt.Rows[0]["by_product"].ToString();
                    vip_info.Is_returnvisit = dt.Rows[0]["is_returnvisit"].ToString();
                    vip_info.Physical_truth = dt.Rows[0]["physical_truth"].ToString();
                }
            }
            return vip_info;
        }


        /// <summary>
        /// 获取会员信息 
        /// </summary>
        /// <param name="card_id"></param>
        /// <returns></returns>
        public static t_rm_vip_info GetVipInfoByRow(string card_id, DataTable dt, bool isLike = true, bool isStatus = true)
        {
            t_rm_vip_info vip_info = null;
            // A null or empty card_id returns null without filtering, so dt is used only when
            // there is something to search for.
            if (!string.IsNullOrEmpty(card_id))
            {
                var strwhere = string.Empty;
                var filterId = card_id.Replace("'", "''");
                // With isLike, the value may be a card id, card number or mobile; isStatus also
                // requires card_status '0'. Without isLike, only card_id is compared and isStatus
                // is ignored. For example, A100 with both flags true gives (card_id='A100' or
                // card_no='A100' or mobile='A100') and card_status = '0'.
                if (isLike)
                {
                    if (isStatus)
                    {
                        strwhere = string.Format(" (card_id='{0}' or card_no='{0}' or mobile='{0}') and card_status = '0' ", filterId);
                    }
                    else
                    {
                        strwhere = string.Format(" (card_id='{0}' or card_no='{0}' or mobile='{0}')  ", filterId);
                    }
                }
                else
                {
                    strwhere = string.Format(" card_id='{0}' ", filterId);
                }
                // When several rows match, for example one card's mobile equals another card's
                // card_no, the first row Select returns is used.
                DataRow[] rows = dt.Select(strwhere);
                if (rows != null && rows.Length > 0)
                {
                    // Fields are read from the matched row directly, with no copy into a new table
                    // as in GetVipHealthInfoByRow.
                    vip_info = new t_rm_vip_info();
                    vip_info.card_id = rows[0]["card_id"].ToString();
                    vip_info.card_flowno = rows[0]["card_no"].ToString();
                    vip_info.card_type = rows[0]["card_type"].ToString();
                    vip_info.type_name = rows[0]["type_name"].ToString();
                    vip_info.sale_way = rows[0]["sale_way"].ToString();
                    vip_info.price_type = rows[0]["price_type"].ToString();
                    vip_info.saving_flag = rows[0]["saving_flag"].ToString();
                    vip_info.discount = SIString.TryDec(rows[0]["discount"].ToString());
                    vip_info.acc_num = SIString.TryDec(rows[0]["acc_num"].ToString());
                    vip_info.dec_num = SIString.TryDec(rows[0]["dec_num"].ToString());
                    vip_info.use_num = Convert.ToInt32(rows[0]["use_num"]);
                    vip_info.consum_count = Convert.ToInt32(rows[0]["consum_count"]);
                    vip_info.vip_name = rows[0]["vip_name"].ToString();
                    vip_info.card_status = Convert.ToChar(rows[0]["card_status"]);
                    if (!string.IsNullOrEmpty(rows[0]["birthday"].ToString()))
                        vip_info.birthday = IsDateTime(rows[0]["birthday"].ToString()) ? Convert.ToDateTime(rows[0]["birthday"]) : SIString.TryDateTime("1901-01-01").Value;
                    if (!string.IsNullOrEmpty(rows[0]["vip_start_date"].ToString()))
                        vip_info.vip_start_date = Convert.ToDateTime(rows[0]["vip_start_date"]);
                    if (!string.IsNullOrEmpty(rows[0]["vip_end_date"].ToString()))
                        vip_info.vip_end_date = Convert.ToDateTime(rows[0]["vip_end_date"]);
                    vip_info.bth_flag = rows[0]["bth_flag"].ToString();
                    vip_info.residual_amt = rows[0]["residual_amt"].ToString();
                    vip_info.vip_tel = rows[0]["vip_tel"].ToString();
                    vip_info.mobile = rows[0]["mobile"].ToString();
                    vip_info.HomePlace = rows[0]["homeplace"].ToString();
                    vip_info.Vip_add = rows[0]["vip_add"].ToString();
                    vip_info.RegPlace = rows[0]["reg_place"].ToString();
                    vip_info.LivePlace = rows[0]["live_place"].ToString();
                    vip_info.Company = rows[0]["company"].ToString();
                    vip_info.card_pass = SIString.TryStr(rows[0]["card_pass"]).Trim();
                    vip_info.Memo = SIString.TryStr(rows[0]["memo"]).Trim();
                    vip_info.social_id = SIString.TryStr(rows[0]["social_id"]);      //身份证号码
                    vip_info.favor = SIString.TryStr(rows[0]["favor"]).Trim();       //业态
                    // Optional columns are checked on dt, the table the rows came from.
                    if (dt.Columns.Contains("sale_id"))
                    {
                        vip_info.sale_id = SIString.TryStr(rows[0]["sale_id"]);
                    }
                    // acc_flag is required here and kept untrimmed, unlike the trimmed read in
                    // GetVipInfo.
                    vip_info.acc_flag = rows[0]["acc_flag"].ToString(); //是否积分累计
                    vip_info.vip_creditamt = SIString.TryDec(rows[0]["vip_creditamt"]);
                    // When the column is missing, referrer_id is set to an empty string, while the
                    // other optional columns leave their properties unassigned.
                    vip_info.referrer_id = dt.Columns.Contains("referrer_id") ? SIString.TryStr(rows[0]["referrer_id"]) : "";      //推荐人证号码
                    if (dt.Columns.Contains("change_amt"))
                    {
                        vip_info.change_amt = SIString.TryDec(rows[0]["change_amt"].ToString());      //剩余积分
                    }
                    if (dt.Columns.Contains("face_id"))
                    {
                        vip_info.face_id = SIString.TryStr(rows[0]["face_id"]);
                    }

                    if (dt.Columns.Contains("wx_face_id"))
                    {
                        vip_info.wx_faceid = SIString.TryStr(rows[0]["wx_face_id"]);
                    }

                    if (dt.Columns.Contains("ali_face_id"))
                    {
                        vip_info.ali_faceid = SIString.TryStr(rows[0]["ali_face_id"]);
                    }
                    if (dt.Columns.Contains("branch_no"))
                    {
                        vip_info.branch_no = SIString.TryStr(rows[0]["branch_no"]);
                    }
                }
            }
            return vip_info;
        }

        /// <summary>
        /// 处理条码枪多刷卡问题造成的自动添加开头和结尾
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public static string GetCardNo(string cardNo)
        {
            // Null or empty input is returned as it is.
            if (string.IsNullOrEmpty(cardNo))
            {
                return cardNo;
            }
            // At most one prefix is removed from the start and then one postfix from the end. The
            // postfix test runs on the already shortened value. With prefix AB and postfix Z,
            // AB1234Z gives 1234, 1234 stays 1234, and ABZ gives an empty string.
            if (cardNo.StartsWith(RetailGlobal.VipNoPrefix) && RetailGlobal.VipNoPrefix.Length > 0)
            {
                cardNo = cardNo.Substring(RetailGlobal.VipNoPrefix.Length);
            }
            if (cardNo.EndsWith(RetailGlobal.VipNoPostfix) && RetailGlobal.VipNoPostfix.Length > 0)
            {
                cardNo = cardNo.Substring(0, cardNo.Length - RetailGlobal.VipNoPostfix.Length);
            }
            return cardNo;
        }

        /// <summary>
        /// 获取当前农历日期（年-月-日）
        /// </summary>
        /// <returns></returns>
        public static string GetLaunDay()
        {
            // The date comes from RetailGlobal.DefDateTime and is converted through
            // ChineseCalendar into lunar year, month and day.
            DateTime nowTime = RetailGlobal.DefDateTime;
            ChineseCalendar cc = new ChineseCalendar(nowTime);
            int y = cc.ChineseYear;
            string ynow = y.ToString();

            int m = cc.ChineseMonth;
            string mnow = m.ToString();
            // Month and day are padded to two digits: month 3 becomes 03, while 12 stays 12. The
            // year is not padded.
            if (mnow.Length == 1)
            {
                mnow = string.Format("0{0}", m);
            }

            int d = cc.ChineseDay;
            string dnow = d.ToString();
            if (dnow.Length == 1)
            {
                dnow = string.Format("0{0}", d);
            }

            // Gives year-month-day with hyphens, for example lunar month 3 day 7 in year Y gives
            // Y-03-07.
            return string.Format("{0}-{1}-{2}", ynow, mnow, dnow);
        }

        /// <summary>
        /// 获取当前农历月日（月日）
        /// </summary>
        /// <returns></returns>
        public static string GetLaunDayMD()
        {
            // Same lunar conversion and padding as GetLaunDay, but only month and day go into the
            // result.
            DateTime nowTime = RetailGlobal.DefDateTime;
            ChineseCalendar cc = new ChineseCalendar(nowTime);
            int y = cc.ChineseYear;
            string ynow = y.ToString();

            int m = cc.ChineseMonth;
            string mnow = m.ToString();
            if (mnow.Length == 1)
            {
                mnow = string.Format("0{0}", m);
            }

            int d = cc.ChineseDay;
            string dnow = d.ToString();
            if (dnow.Length == 1)
            {
                dnow = string.Format("0{0}", d);
            }

            // Month and day are joined without a separator, so lunar month 8 day 15 gives 0815.
            return string.Format("{0}{1}", mnow, dnow);
        }


        /// <summary>
        /// 检查长度超出指定的长度,返回超长的信息
        /// </summary>
        /// <param name="charMess">需要检查的字符串</param>
        /// <param name="charName">属性名称</param>
        /// <param name="maxLength">允许最大的长度</param>
        /// <param name="refMessage">超长信息</param>
        /// <returns>返回是否超长</returns>
        public static bool IsOverChar(string charMess, string charName, int maxLength, ref string refMessage)
        {

            // charMess must not be null, because Trim is called on it. A string of only whitespace
            // counts as not over, clears refMessage and is never measured.
            if (string.IsNullOrEmpty(charMess.Trim()))
            {
                refMessage = string.Empty;
                return false;
            }

            // Length is counted in Encoding.Default bytes of the untrimmed string. The message
            // text tells the user that one Chinese character counts as two.
            byte[] b = System.Text.Encoding.Default.GetBytes(charMess);
            int length = b.Length;

            // A byte count equal to maxLength passes. For example, with maxLength 4, abcd gives
            // false, while abcde gives true and a message naming 4 as the limit and 5 as the
            // count.
            if (length > maxLength)
            {
                refMessage = string.Format("{0}的最大字符数为{1}\r\n当前字符数为{2}(一个汉字充当两个字符)", charName, maxLength, length);
                return true;
            }

            refMessage = string.Empty;
            return false;
        }


        /// <summary>
        /// 检查长度超出指定的长度,返回超长的信息
        /// </summary>
        /// <param name="charMess">需要检查的字符串</param>
        /// <param name="maxLength">允许最大的长度</param>
        /// <returns>返回是否超长</returns>
        public static bool IsOverChar(string charMess, int maxLength)
        {
            // charMess must not be null. Whitespace-only input returns false without measuring.
            if (string.IsNullOrEmpty(charMess.Trim()))
            {
                return false;
            }

            byte[] b = System.Text.Encoding.Default.GetBytes(charMess);
            int length = b.Length;
            // Two bytes are kept in reserve. For example, abc is 3 bytes, so maxLength 5 gives
            // 3+2=5, which is not over, while maxLength 4 gives true.
            if (length + 2 > maxLength)
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// 检查是超出包含特殊的字符
        /// </summary>
        /// <param name="source">需要检查的源字符串</param>
        /// <param name="specialChar">特殊字符串</param>
        /// <returns>返回是否包括特殊字符串</returns>
        public static bool IsSpecialChar(string source, string specialChar)
        {
            //多个字符之间 使用空格 隔开
            string[] specialChars = specialChar.Split(' ');

            // Returns on the first token that occurs in source. String.Contains is ordinal and
            // case-sensitive, and source must not be null. An empty token, from a doubled, leading
            // or trailing space or an empty specialChar, matches every source. For example, the
            // list ' ; % against a;b gives true.
            foreach (var item in specialChars)
            {
                if (source.Contains(item))
                {
                    return true;
                }
            }
            return false;
        }



        /// <summary>
        /// 获取枚举类上增加的AliasAttribute
        /// </summary>
        /// <param name="enumType">枚举类型</param>
        /// <param name="enumFieldName">枚举类型的字段名</param>
        /// <returns>返回AliasAttribute的值</returns>
        public static string GetEnumAlias(Type enumType, string enumFieldName)
        {
            try
            {
                // Type.GetField finds public fields, which enum members are. An unknown name gives
                // null, and the NullReferenceException that follows is swallowed, so the method
                // returns string.Empty.
                FieldInfo field = enumType.GetField(enumFieldName);
                object[] attrs = field.GetCustomAttributes(typeof(AliasAttribute), true);
                // Only the first AliasAttribute found is used, including inherited ones because
                // the inherit argument is true.
                if (attrs.Length > 0)
                    return ((AliasAttribute)attrs[0]).Alias;
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }


        /// <summary>
        /// 小票打印指定宽度字符的函数
        /// </summary>
        /// <param name="listPrtStr">打印行LIST</param>
        /// <param name="printLen">每行打印的长度</param>
        /// <param name="content">打印的内容</param>
        /// <param name="textAlign">布局方式</param>
        public static void PrintIn(List<PrintString> listPrtStr, int printLen, string content, TextAlign textAlign = TextAlign.Left)
        {
            //取打印内容的字节数
            int ilen = System.Text.Encoding.Default.GetByteCount(content);

            //将打印内容转换成字节数组
            Byte[] PrintBuffer = System.Text.Encoding.Default.GetBytes(content);

            //打印机每行打印长度
            int iPrintLen = printLen;

            //偏移量
            int offset = 0;

            // Holds the text of the line being cut from the byte buffer.
            string buff = "";
            //循环指导打印完成
            while (ilen > iPrintLen)
            {
                // Each pass decodes a window of iPrintLen bytes starting at offset.
                buff = System.Text.Encoding.Default.GetString(PrintBuffer, offset, iPrintLen);
                // When the window cuts a double-byte character, decoding its lone lead byte gives
                // '?', so the window shrinks one byte at a time. For example, ABC中 is 5 bytes:
                // with printLen 4, bytes 0-3 decode to ABC?, which is trimmed to ABC. That leaves
                // 2 bytes, from offset 3, for 中.
                while (buff.EndsWith(@"?"))
                {
                    iPrintLen--;
                    buff = System.Text.Encoding.Default.GetString(PrintBuffer, offset, iPrintLen);
                }
                // The byte count and offset advance only by the bytes actually accepted into this
                // line.
                ilen -= iPrintLen;
                offset += iPrintLen;
                listPrtStr.Add(new PrintString(buff, printLen, textAlign));
                // Widths after the first line come from RetailGlobal.PrtLen, while every
                // PrintString still receives printLen.
                iPrintLen = RetailGlobal.PrtLen;
            }

            // The remaining bytes always form the last line. Empty content yields one empty line.
            buff = System.Text.Encoding.Default.GetString(PrintBuffer, offset, ilen);
            listPrtStr.Add(new PrintString(buff, printLen, textAlign));
    }
        /// <summary>
        /// 获取一个枚举的别名
        /// </summary>
        /// <typeparam name="T">枚举类型</typeparam>
        /// <param name="enumValue">枚举值，使用Convert.ToInt32(myEnum)可以得到</param>
        /// <returns>别名</returns>
        public static string GetEnumAliasName<T>(int enumValue)
        {
            // Enum.ToObject accepts values that have no member. For example, 99 prints as "99",
            // GetField finds no field, and the method returns null.
            string name = ((T)Enum.ToObject(typeof(T), enumValue)).ToString();
            FieldInfo field = typeof(T).GetField(name, BindingFlags.Static | BindingFlags.Public);
            if (field == null)
                return null;
            // A member without AliasAttribute gives null here, whereas GetEnumAlias returns
            // string.Empty.
            AliasAttribute attr = Attribute.GetCustomAttribute(field, typeof(AliasAttribute)) as AliasAttribute;
            if (attr != null)
                return attr.Alias;
            return null;
        }

        /// <summary>
        /// 获取一个枚举的所有别名对应的列表
        /// </summary>
        /// <typeparam name="T">枚举类型</typeparam>
        /// <returns></returns>
        public static  List<KeyValuePair<string, string>> GetEnumAliasList<T>()
        {
             // Each pair maps the member's numeric value, as text, to its alias, or to null when
             // it has none. Pairs follow the order Enum.GetNames returns.
             List<KeyValuePair<string, string>> resultValue = new  List<KeyValuePair<string, string>>();
            foreach (string eachName in Enum.GetNames(typeof(T)))
            {
                Enum enumItem = Enum.Parse(typeof(T), eachName) as Enum;
                // The alias is looked up by value, not by eachName, so names that share one value
                // all receive the alias of the name ToString chooses for that value.
                resultValue.Add(new KeyValuePair<string, string>(Convert.ToInt32(enumItem).ToString(), GetEnumAliasName<T>(Convert.ToInt32(enumItem))));
            }
            return resultValue;
        }
    }
}

/*
 * Reads and writes point-of-sale settings and records in the local SQLite databases. It covers
 * payment-flow rows for points redemption, mother-and-baby member details, per-cashier daily
 * cash-drawer open counts, mail-message checks, and receipt printer and customer display
 * configuration. Sale-side data (payment flow, drawer counts, transactions) goes through the
 * dbPosSale connection, while member details, mail flags and device settings go through dbPosItem.
 * Reads map each result column by name into a model object. Most methods turn a SQLiteException
 * into a plain Exception carrying only its message, so callers catch Exception rather than SQLite
 * types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data;
using EVMETOR.MODEL;
using eShop5POS.MODEL;
using t_rm_vip_info_spec_mombaby = eShop5POS.WebServicePosInfo.t_rm_vip_info_spec_mombaby;
using System.Data.Common;

namespace eShop5POS.DAL
{
    public partial class PosDal : DalBase
    {
        #region 积分兑换

        /// <summary>
        /// 保存付款流水
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool SaveVipDecPayFlow(t_rm_payflow item)
        {
            // Any failure, including a SQLite error, reaches the caller as the same exception
            // object that was caught.
            try
            {
                // Only the listed values come from item; flow_id is fixed at 1, currency at 'RMB'
                // with rate 1, memo at the redemption label and com_flag at '1'. oper_date is
                // taken from RetailGlobal.DefDateTime, not from item.
                string sql = "insert into t_rm_payflow(flow_no,flow_id,card_id,sale_amount,branch_no,pay_way,sell_way,coin_no,coin_rate,pay_amount,oper_date,oper_id,memo,com_flag,card_no,pay_card,voucher_no) " +
                    "values(@flowNO,1,@cardId,@saleAmount,@branchNo,@payType,@sell_way,'RMB',1,@payAmount,@operDate,@cashierNo,'积分兑换','1',@card_no,@pay_card,@voucher_no)";
                // The command runs directly on dbPosSale with no transaction, so the row is
                // committed on its own as soon as it executes.
                SQLiteCommand sqlCmd = new SQLiteCommand(sql, dbPosSale);
                // sell_way is sent as its string form, so the column receives text whatever type
                // the model field has.
                SQLiteParameter[] cmdParms = new SQLiteParameter[]{
                    new SQLiteParameter("@flowNO",item.flow_no),
                    new SQLiteParameter("@cardId",item.card_id),
                    new SQLiteParameter("@saleAmount",item.sale_amount),
                    new SQLiteParameter("@payAmount",item.pay_amount),
                    new SQLiteParameter("@branchNo",item.branch_no),
                    new SQLiteParameter("@operDate",RetailGlobal.DefDateTime),
                    new SQLiteParameter("@cashierNo",item.oper_id),
                    new SQLiteParameter("@payType",item.pay_way),
                    new SQLiteParameter("@sell_way",item.sell_way.ToString()),
                    new SQLiteParameter("@card_no",item.card_no),
                    new SQLiteParameter("@pay_card",item.pay_card),
                    new SQLiteParameter("@voucher_no",item.voucher_no)
                };
                sqlCmd.Parameters.AddRange(cmdParms);
                int rowCount = sqlCmd.ExecuteNonQuery();
                cmdParms = null;
                sqlCmd.Dispose();
                sqlCmd = null;
                // True when the insert affected at least one row.
                return rowCount > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
        #region 母婴信息

        /// <summary>
        /// 获取母婴信息
        /// </summary>
        /// <returns>母婴信息</returns>
        public t_rm_vip_info_spec_mombaby GetMombabySpecInfo(string vipCardId)
        {
            // Stays null when the reader is null or no row matches the card, so callers must
            // null-check the result.
            t_rm_vip_info_spec_mombaby specInfo = null;
            // ifnull makes birth_flag read as '0' when the column is empty, so BabyIsBirth is
            // never filled from a database NULL.
            string comstr = "select card_id,baby_name,baby_zjm,baby_sex,baby_birthday,diaper_brand,first_milk,second_milk,third_milk,mother_name,pre_birthdate,ifnull(birth_flag,'0') as birth_flag from t_rm_vip_info_spec_mombaby where card_id=@cardId ";
            SQLiteDataReader dr = dbPosItem.QueryReader(comstr,
                new SQLiteParameter[]
                {
                    new SQLiteParameter("@cardId", vipCardId)
                });
            if (dr != null)
            {
                // Every matching row overwrites specInfo, so if several rows share a card_id the
                // last one read is returned.
                while (dr.Read())
                {
                    specInfo = new t_rm_vip_info_spec_mombaby();
                    // CardId comes from the argument rather than the card_id column; both are
                    // equal because of the where clause.
                    specInfo.CardId = vipCardId;
                    specInfo.BabyName = SIString.TryStr(dr["baby_name"]);
                    specInfo.BabyZJM = SIString.TryStr(dr["baby_zjm"]);
                    specInfo.BabySex = SIString.TryStr(dr["baby_sex"]);
                    specInfo.BabyBirthday = SIString.TryDateTime(dr["baby_birthday"]);
                    specInfo.DiaperBrand = SIString.TryStr(dr["diaper_brand"]);
                    specInfo.FirstMilkBrand = SIString.TryStr(dr["first_milk"]);
                    specInfo.SecondMilkBrand = SIString.TryStr(dr["second_milk"]);
                    specInfo.ThirdMilkBrand = SIString.TryStr(dr["third_milk"]);
                    specInfo.MotherName = SIString.TryStr(dr["mother_name"]);
                    specInfo.PreBirthDate = SIString.TryDateTime(dr["pre_birthdate"]);
                    specInfo.BabyIsBirth = SIString.TryStr(dr["birth_flag"]);
                }
                dr.Close();
            }
            return specInfo;
        }
        #endregion
        #region 开钱箱次数

        /// <summary>
        /// 开钱箱次数
        /// </summary>
        /// <param name="cashierId"></param>
        public void OpenCashBoxNumberAdd(string cashierId)
        {
            // Declared outside the try so that both catch blocks can roll back whatever
            // transaction was opened.
            SQLiteTransaction sqlTrans = null;
            try
            {
                // The date is spliced in as yyyy-MM-dd text, so rows are keyed by calendar day
                // string; GetOpenCashBoxNumber must format its date the same way to find them.
                string comstr = "select count(1) from t_rm_opendrawer_number where oper_date = '" + RetailGlobal.DefDateTime.ToString("yyyy-MM-dd") + "' and cashier_id = @cashierId";
                // The count check and the following insert or update share one transaction, so the
                // two steps commit or roll back together.
                sqlTrans = dbPosSale.BeginTransaction();
                SQLiteCommand comm = new SQLiteCommand(comstr, dbPosSale);
                comm.Transaction = sqlTrans;
                comm.Parameters.Add(new SQLiteParameter("@cashierId", DbType.AnsiString, cashierId));
                object obj = comm.ExecuteScalar();
                // The count chooses the branch. Example: the first drawer opening of the day finds
                // 0 and inserts number 1; the third opening finds the existing row and raises
                // number from 2 to 3.
                if (Convert.ToInt32(obj) == 0)
                {//插入新记录                    
                    comstr = "Insert into t_rm_opendrawer_number (oper_date,cashier_id,number) Values ('" + RetailGlobal.DefDateTime.ToString("yyyy-MM-dd") + "', @cashierId, 1)";
                }
                else
                {//更新开箱次数
                    comstr = "Update t_rm_opendrawer_number set number = number + 1  where oper_date = '" + RetailGlobal.DefDateTime.ToString("yyyy-MM-dd") + "' and cashier_id = @cashierId";
                }
                // A new command is built because the SQL text changed; it must be attached to the
                // same transaction again or it would run outside it.
                comm = new SQLiteCommand(comstr, dbPosSale);
                comm.Transaction = sqlTrans;
                comm.Parameters.Add(new SQLiteParameter("@cashierId", DbType.AnsiString, cashierId));
                comm.ExecuteNonQuery();
                sqlTrans.Commit();
            }
            catch (SQLiteException ex)
            {
                // Rollback happens before rethrowing, so a failed count or write leaves no partial
                // change.
                if (sqlTrans != null)
                {
                    sqlTrans.Rollback();
                }
                // Only the message is kept; the SQLiteException type and its error code do not
                // reach the caller.
                throw new Exception(ex.Message);
            }
            catch (Exception ex)
            {
                if (sqlTrans != null)
                {
                    sqlTrans.Rollback();
                }
                throw ex;
            }
        }

        /// <summary>
        /// 读取收资员的开钱箱次数
        /// </summary>
        /// <param name="cashierId">收资员ID</param>
        /// <param name="date">日期</param>
        /// <returns></returns>
        public int GetOpenCashBoxNumber(string cashierId, DateTime date)
        {
            try
            {
                // Looks up the count for one cashier on the day of date; any time of day on date
                // is ignored because only yyyy-MM-dd is used.
                string comstr = "select number from t_rm_opendrawer_number where oper_date = '" + date.ToString("yyyy-MM-dd") + "' and cashier_id = @cashierId";
                SQLiteCommand comm = new SQLiteCommand(comstr, dbPosSale);
                comm.Parameters.Add(new SQLiteParameter("@cashierId", DbType.AnsiString, cashierId));
                object obj = comm.ExecuteScalar();
                // No row for that cashier and day yields null, and a NULL number yields DBNull;
                // both are reported as 0 openings.
                if (object.Equals(obj, null) || object.Equals(obj, DBNull.Value))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(obj);
                }
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 开始事务
        /// </summary>
        /// <param name="objTrans"></param>
        /// <returns></returns>
        public bool BeginSQLTrans(ref IDbTransaction objTrans)
        {
            // The transaction is opened on dbPosSale and handed back through objTrans; the caller
            // owns it and must commit or roll it back.
            objTrans = dbPosSale.BeginTransaction();
            // Always true; a failure to begin the transaction surfaces as an exception instead.
            return true;
        }


        /// <summary>
        /// 检查是否有新邮件
        /// </summary>
        /// <returns></returns>
        public int CheckNewMailMsg()
        {
            try
            {
                int iNum = 0;
                object sNum = null;
                // Counts only unread messages, those with com_flag '0', whose oper_date falls on
                // or after the cutoff.
                string comStr = "select count(flow_id) from t_sys_mailmsg_info where oper_date>=@oper_date and com_flag='0' order by oper_date desc";
                SQLiteParameter[] cmdParm ={
                    new SQLiteParameter("@oper_date",Convert.ToDateTime(RetailGlobal.DefDateTime.ToShortDateString()).AddDays(-3))};
                sNum = dbPosItem.GetObjectSingle(comStr, cmdParm);
                cmdParm = null;
                // A missing or NULL scalar leaves the result at 0.
                if (!object.Equals(sNum, null) && !object.Equals(sNum, DBNull.Value))
                {
                    iNum = Convert.ToInt32(sNum);
                }
                sNum = null;
                return iNum;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 获取公司邮件消息
        /// </summary>
        /// <returns></returns>
        public List<t_sys_mailmsg_info> GetMailMsgInfo()
        {
            try
            {
                List<t_sys_mailmsg_info> item = new List<t_sys_mailmsg_info>();
                // Messages come from the server via RetailGlobal.ServerBll, not from the local
                // table; when the connection test fails the method returns an empty list.
                if (RetailGlobal.ServerBll.TestConnection())
                {
                    // The query is scoped to the current branch and cashier taken from
                    // RetailGlobal.
                    DataTable dt = RetailGlobal.ServerBll.GetMailMsgInfo(RetailGlobal.BranchNo, RetailGlobal.CashierNo);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            t_sys_mailmsg_info model = new t_sys_mailmsg_info();
                            model.msg_subject = row["msg_subject"].ToString();
                            model.msg_detail = row["msg_detail"].ToString();
                            // Convert.ToDateTime throws on a NULL or unparseable oper_date; the
                            // catch below turns that into a null result.
                            model.oper_date = Convert.ToDateTime(row["oper_date"]);
                            // The raw com_flag value is stored in com_flag_name without
                            // translation.
                            model.com_flag_name = row["com_flag"].ToString();
                            item.Add(model);
                        }
                    }
                }
                return item;
            }
            catch (Exception)   
            {
                // Any error gives null, while an unreachable server or no messages gives an empty
                // list, so callers can tell the two apart.
                return null;
            }
        }

        /// <summary>
        ///  更新邮件消息阅读标识
        /// </summary>
        /// <returns></returns>
        public bool UpdateMailMsgInfo()
        {
            try
            {
                // Marks every unread local message as read, regardless of date, branch or cashier.
                string comStr = "update t_sys_mailmsg_info set com_flag='1' where com_flag='0'";
                // False when nothing was unread, not only on failure.
                return dbPosItem.ExecuteSql(comStr) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region POS小票机

        /// <summary>
        /// 读取所有的小票机
        /// </summary>
        /// <returns></returns>
        public List<t_sys_pos_printer> GetListPosPrinter()
        {
            // An empty table yields an empty list, not null.
            List<t_sys_pos_printer> lstPosPrinter = new List<t_sys_pos_printer>();
            string sql = "select * from t_sys_pos_printer";
            try
            {
                SQLiteDataReader dr = dbPosItem.QueryReader(sql);
                while (dr.Read())
                {
                    t_sys_pos_printer item = new t_sys_pos_printer();
                    item.dev_name = dr["dev_name"].ToString().Trim();
                    // Convert.ToInt16 and Convert.ToInt32 throw an InvalidCastException on a NULL
                    // column; that is not a SQLiteException, so it propagates unchanged instead of
                    // being wrapped by the catch below.
                    item.dev_std = Convert.ToInt16(dr["dev_std"]);
                    item.port_type = dr["port_type"].ToString().Trim();
                    item.baudrate = Convert.ToInt32(dr["baudrate"]);
                    // Unlike the other text columns, parity is not trimmed here.
                    item.parity = dr["parity"].ToString();
                    item.databit = Convert.ToInt16(dr["databit"]);
                    item.stopbit = Convert.ToInt16(dr["stopbit"]);
                    item.flag_dtr = Convert.ToInt16(dr["flag_dtr"]);
                    item.flag_rts = Convert.ToInt16(dr["flag_rts"]);
                    item.printer_hz = dr["printer_hz"].ToString().Trim();
                    item.printer_type = Convert.ToInt16(dr["printer_type"]);
                    item.printer_delay = Convert.ToInt32(dr["printer_delay"]);
                    // printer_init is not read in this method, so printers from this list do not
                    // carry their init string; GetPosPrinter reads it.
                    item.printer_big = dr["printer_big"].ToString().Trim();
                    item.printer_cut = dr["printer_cut"].ToString().Trim();
                    lstPosPrinter.Add(item);
                }
                dr.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return lstPosPrinter;
        }

        /// <summary>
        /// 获取小票机
        /// </summary>
        /// <param name="prinerName">小票机名称</param>
        /// <returns></returns>
        public t_sys_pos_printer GetPosPrinter(string prinerName)
        {
            t_sys_pos_printer posPrinter = null;
            string sql = "select * from t_sys_pos_printer where dev_name = @devName";
            // A name containing "ISMART" (case-sensitive check) switches to a pattern match that
            // ignores the rest of the name. Example: "ISMART-80" matches any device whose name
            // contains ISMART, and the first such row is returned.
            if (prinerName.Contains("ISMART"))
            {
                sql = "select * from t_sys_pos_printer where dev_name like '%ISMART%'";
            }
            try
            {
                // The @devName parameter is supplied in both cases; the pattern query has no
                // placeholder for it.
                SQLiteDataReader dr = dbPosItem.QueryReader(sql,
                    new SQLiteParameter[] 
                    {
                        new SQLiteParameter("@devName", prinerName)
                    });
                // Only the first matching row is read; null is returned when there is none.
                if (dr.Read())
                {
                    posPrinter = new t_sys_pos_printer();
                    posPrinter.dev_name = dr["dev_name"].ToString().Trim();
                    posPrinter.dev_std = Convert.ToInt16(dr["dev_std"]);
                    posPrinter.port_type = dr["port_type"].ToString().Trim();
                    posPrinter.baudrate = Convert.ToInt32(dr["baudrate"]);

                    dr["printer_hz"].ToString();

                    posPrinter.parity = dr["parity"].ToString();
                    posPrinter.databit = Convert.ToInt16(dr["databit"]);
                    posPrinter.stopbit = Convert.ToInt16(dr["stopbit"]);
                    posPrinter.flag_dtr = Convert.ToInt16(dr["flag_dtr"]);
                    posPrinter.flag_rts = Convert.ToInt16(dr["flag_rts"]);
                    posPrinter.printer_hz = dr["printer_hz"].ToString().Trim();
                    posPrinter.printer_type = Convert.ToInt16(dr["printer_type"]);
                    posPrinter.printer_delay = Convert.ToInt32(dr["printer_delay"]);
                    posPrinter.printer_init = dr["printer_init"].ToString().Trim();
                    posPrinter.printer_big = dr["printer_big"].ToString().Trim();
                    posPrinter.printer_cut = dr["printer_cut"].ToString().Trim();
                }
                dr.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return posPrinter;
        }

        /// <summary>
        /// 增加小票机
        /// </summary>
        /// <param name="printer">小票机</param>
        /// <returns></returns>
        public bool AddPosPrinter(t_sys_pos_printer printer)
        {
            string sqlAddPrinter = "insert into t_sys_pos_printer(dev_name,dev_std,port_type,baudrate,parity,databit,stopbit,flag_dtr,flag_rts,printer_hz,printer_type,printer_delay,printer_init,printer_big,printer_cut) "
                    + "values (@dev_name,@dev_std,@port_type,@baudrate,@parity,@databit,@stopbit,@flag_dtr,@flag_rts,@printer_hz,@printer_type,@printer_delay,@printer_init,@printer_big,@printer_cut)";
            int n = dbPosItem.ExecuteSql(sqlAddPrinter, new SQLiteParameter[] 
                {  
                    new SQLiteParameter("@dev_name",printer.dev_name), 
                    new SQLiteParameter("@dev_std",printer.dev_std),                     
                    new SQLiteParameter("@port_type",printer.port_type),                    
                    new SQLiteParameter("@baudrate",printer.baudrate), 
                    new SQLiteParameter("@parity",printer.parity.ToString()), 
                    new SQLiteParameter("@databit",printer.databit), 
                    new SQLiteParameter("@stopbit",printer.stopbit), 
                    new SQLiteParameter("@flag_dtr",printer.flag_dtr), 
                    new SQLiteParameter("@flag_rts",printer.flag_rts), 
                    new SQLiteParameter("@printer_hz",printer.printer_hz),
                    new SQLiteParameter("@printer_type",printer.printer_type), 
                    new SQLiteParameter("@printer_delay",printer.printer_delay), 
                    new SQLiteParameter("@printer_init",printer.printer_init), 
                    new SQLiteParameter("@printer_big",printer.printer_big), 
                    new SQLiteParameter("@printer_cut",printer.printer_cut)});
            // True when the insert affected at least one row.
            return n > 0;
        }

        /// <summary>
        /// 修改小票机
        /// </summary>
        /// <param name="printer">小票机</param>
        /// <returns></returns>
        public bool UpdatePosPrinter(t_sys_pos_printer printer)
        {
            // The row is found by dev_name, so neither dev_name nor dev_std can be changed here;
            // renaming means deleting and adding again.
            string sqlUpdatePrinter = "update t_sys_pos_printer set port_type = @port_type,baudrate = @baudrate,parity = @parity,databit = @databit,stopbit = @stopbit,flag_dtr = @flag_dtr,flag_rts = @flag_rts,printer_hz = @printer_hz,printer_type = @printer_type,printer_delay = @printer_delay,"
            + "printer_init = @printer_init,printer_big = @printer_big,printer_cut = @printer_cut where dev_name = @dev_name";
            int n = dbPosItem.ExecuteSql(sqlUpdatePrinter, new SQLiteParameter[] 
                {  
                    new SQLiteParameter("@dev_name",printer.dev_name),  
                    new SQLiteParameter("@port_type",printer.port_type),                    
                    new SQLiteParameter("@baudrate",printer.baudrate), 
                    new SQLiteParameter("@parity",printer.parity), 
                    new SQLiteParameter("@databit",printer.databit), 
                    new SQLiteParameter("@stopbit",printer.stopbit), 
                    new SQLiteParameter("@flag_dtr",printer.flag_dtr), 
                    new SQLiteParameter("@flag_rts",printer.flag_rts), 
                    new SQLiteParameter("@printer_hz",printer.printer_hz),
                    new SQLiteParameter("@printer_type",printer.printer_type), 
                    new SQLiteParameter("@printer_delay",printer.printer_delay), 
                    new SQLiteParameter("@printer_init",printer.printer_init), 
                    new SQLiteParameter("@printer_big",printer.printer_big), 
                    new SQLiteParameter("@printer_cut",printer.printer_cut)});
            // False when no printer has that dev_name, as nothing was updated.
            return n > 0;
        }

        /// <summary>
        /// 删除小票机
        /// </summary>
        /// <param name="printer">小票机</param>
        /// <returns></returns>
        public bool DelPosPrinter(t_sys_pos_printer printer)
        {
            string sqlDelPrinter = "delete from t_sys_pos_printer where dev_name = @dev_name";
            int n = dbPosItem.ExecuteSql(sqlDelPrinter, new SQLiteParameter[]
                {
                    new SQLiteParameter("@dev_name",printer.dev_name.ToString())});
            // Only exactly one deleted row counts as success; 0 rows, such as when no printer has
            // that name, gives false.
            if (n != 1)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region 客显器
        /// <summary>
        /// 读取所有的客显器
        /// </summary>
        /// <returns></returns>
        public List<t_sys_pos_display> GetListPosDisplay()
        {
            // Mirrors GetListPosPrinter for customer displays: every row is mapped, and an empty
            // table gives an empty list.
            List<t_sys_pos_display> lstPosDisplay = new List<t_sys_pos_display>();
            string sql = "select * from t_sys_pos_display";
            try
            {
                SQLiteDataReader dr = dbPosItem.QueryReader(sql);
                while (dr.Read())
                {
                    t_sys_pos_display item = new t_sys_pos_display();
                    item.dev_name = dr["dev_name"].ToString().Trim();
                    item.dev_std = Convert.ToInt16(dr["dev_std"]);
                    item.port_type = dr["port_type"].ToString().Trim();
                    item.baudrate = Convert.ToInt32(dr["baudrate"]);
                    item.parity = dr["parity"].ToString().Trim();
                    item.databit = Convert.ToInt16(dr["databit"]);
                    item.stopbit = Convert.ToInt16(dr["stopbit"]);
                    // As with the printers, a NULL in any numeric column raises a conversion error
                    // that is not wrapped by the SQLiteException catch.
                    item.flag_dtr = Convert.ToInt16(dr["flag_dtr"]);
                    item.flag_rts = Convert.ToInt16(dr["flag_rts"]);
                    item.disp_lines = Convert.ToInt16(dr["disp_lines"]);
                    item.disp_lang = dr["disp_lang"].ToString().Trim();
                    item.disp_length = Convert.ToInt16(dr["disp_length"]);
                    item.init_cmd = dr["init_cmd"].ToString().Trim();
                    // The six disp_cmd fields and the three sound_cmd fields are copied as trimmed
                    // text with no parsing or validation.
                    item.disp_cmd_10 = dr["disp_cmd_10"].ToString().Trim();
                    item.disp_cmd_11 = dr["disp_cmd_11"].ToString().Trim();
                    item.disp_cmd_12 = dr["disp_cmd_12"].ToString().Trim();
                    item.disp_cmd_20 = dr["disp_cmd_20"].ToString().Trim();
                    item.disp_cmd_21 = dr["disp_cmd_21"].ToString().Trim();
                    item.disp_cmd_22 = dr["disp_cmd_22"].ToString().Trim();
                    item.disp_light = Convert.ToInt16(dr["disp_light"]);
                    item.disp_black = dr["disp_black"].ToString().Trim();
                    item.disp_price = dr["disp_price"].ToString().Trim();
                    item.disp_total = dr["disp_total"].ToString().Trim();
                    item.disp_paid = dr["disp_paid"].ToString().Trim();
                    item.disp_chge = dr["disp_chge"].ToString().Trim();
                    item.func_sound = Convert.ToInt16(dr["func_sound"]);
                    item.sound_cmd1 = dr["sound_cmd1"].ToString().Trim();
                    item.sound_cmd2 = dr["sound_cmd2"].ToString().Trim();
                    item.sound_cmd3 = dr["sound_cmd3"].ToString().Trim();
                    lstPosDisplay.Add(item);
                }
                dr.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return lstPosDisplay;
        }

        /// <summary>
        /// 获取客显器
        /// </summary>
        /// <param name="custDisplayer">客显器</param>
        /// <returns></returns>
        public t_sys_pos_display GetPosDisplay(string custDisplayer)
        {
            t_sys_pos_display posDisplayer = null;
            // Unlike GetPosPrinter, only an exact dev_name match is used; no partial-name case
            // exists for displays.
            string sql = "select * from t_sys_pos_display where dev_name = @devName";
            try
            {
                SQLiteDataReader dr = dbPosItem.QueryReader(sql,
                    new SQLiteParameter[] 
                    {
                        new SQLiteParameter("@devName", custDisplayer)
                    });
                // Only the first matching row is read; null is returned when no display has that
                // name.
                if (dr.Read())
                {
                    // The field mapping matches GetListPosDisplay column for column, so a column
                    // added to one should be added to the other.
                    posDisplayer = new t_sys_pos_display();
                    posDisplayer.dev_name = dr["dev_name"].ToString().Trim();
                    posDisplayer.dev_std = Convert.ToInt16(dr["dev_std"]);
                    posDisplayer.port_type = dr["port_type"].ToString().Trim();
                    posDisplayer.baudrate = Convert.ToInt32(dr["baudrate"]);
                    posDisplayer.parity = dr["parity"].ToString().Trim();
                    posDisplayer.databit = Convert.ToInt16(dr["databit"]);
                    posDisplayer.stopbit = Convert.ToInt16(dr["stopbit"]);
                    posDisplayer.flag_dtr = Convert.ToInt16(dr["flag_dtr"]);
                    posDisplayer.flag_rts = Convert.ToInt16(dr["flag_rts"]);
                    posDisplayer.disp_lines = Convert.ToInt16(dr["disp_lines"]);
                    posDisplayer.disp_lang = dr["disp_lang"].ToString().Trim();
                    posDisplayer.disp_length = Convert.ToInt16(dr["disp_length"]);
                    posDisplayer.init_cmd = dr["init_cmd"].ToString().Trim();
                    posDisplayer.disp_cmd_10 = dr["disp_cmd_10"].ToString().Trim();
                    posDisplayer.disp_cmd_11 = dr["disp_cmd_11"].ToString().Trim();
                    posDisplayer.disp_cmd_12 = dr["disp_cmd_12"].ToString().Trim();
                    posDisplayer.disp_cmd_20 = dr["disp_cmd_20"].ToString().Trim();
                    posDisplayer.disp_cmd_21 = dr["disp_cmd_21"].ToString().Trim();
                    posDisplayer.disp_cmd_22 = dr["disp_cmd_22"].ToString().Trim();
                    posDisplayer.disp_light = Convert.ToInt16(dr["disp_light"]);
                    posDisplayer.disp_black = dr["disp_black"].ToString().Trim();
                    posDisplayer.disp_price = dr["disp_price"].ToString().Trim();
                    posDisplayer.disp_total = dr["disp_total"].ToString().Trim();
                    posDisplayer.disp_paid = dr["disp_paid"].ToString().Trim();
                    posDisplayer.disp_chge = dr["disp_chge"].ToString().Trim();
                    posDisplayer.func_sound = Convert.ToInt16(dr["func_sound"]);
                    posDisplayer.sound_cmd1 = dr["sound_cmd1"].ToString().Trim();
                    posDisplayer.sound_cmd2 = dr["sound_cmd2"].ToString().Trim();
                    posDisplayer.sound_cmd3 = dr["sound_cmd3"].ToString().Trim();
                }
                dr.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return posDisplayer;
        }
        #endregion
    }
}

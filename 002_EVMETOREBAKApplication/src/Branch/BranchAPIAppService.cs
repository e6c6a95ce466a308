/*
 * Lets external callers write, change and remove rows of t_bsg_master, the table the display
 * screen reads, using a CallItemModel as input. Each method opens its own SQL transaction and runs
 * its statements inside it. It commits on success, rolls back on an exception and disposes the
 * transaction in finally. Each call returns a new IResult holding State and a message, and logs
 * through Logger.Logbsg, plus LogError on failure. UpdateOutItemStatus and DeleteOutItem find
 * their target row by Id, then order_no, then show_no, each lookup limited to the given branch_no.
 */
using System;
using System.Linq;
using EVMETOR.Common;
using EVMETOR.ESHOP5.Application.Core;
using System.Data.SqlClient;
using Newtonsoft.Json;
using EVMETOR.EBAK.Application.BranchModel;
using EVMETOR.ESHOP5.Entity;
using System.Data.Common;
using EVMETOR.ESHOP5.Domain.Admin.Contract;
using EVMETOR.ESHOP5.Domain.Admin.Implement;

namespace EVMETOR.EBAK.Application.Branch
{
     /// <summary>
     /// 供外部操作的API服务
     /// </summary>
    public class BranchAPIAppService : BaseAppService
    {
        ISysSettingService _sysSet;
        IOperGrantService _operGrant;

        IResult ir = new IResult();
        public BranchAPIAppService()
        {
            _operGrant = new OperGrantService();
            _sysSet = new SysSettingService();
        }
        public IResult SaveOutItemData(CallItemModel data)
        {
            IResult result = new IResult();
            result.State = false;
            // Opened before the try, so a failure while opening is not caught here and reaches the
            // caller; inside the try every path ends in Commit or Rollback.
            SqlTransaction tran = DBHelper.BeginSQLTrans();

            try
            {
                // Null order_no or branch_no are bound as empty strings here and in the insert, so
                // all records sent without these keys share the empty-string key.
                int num = SIString.TryInt(DBHelper.GetSingle("select count(1) from t_bsg_master where order_no = @order_no and branch_no = @branch_no", new SqlParameter[] { new SqlParameter("@order_no", data.order_no ?? ""), new SqlParameter("@branch_no", data.branch_no ?? "") }, tran));
                if (num>0)
                {
                    // Removes every row with the same order and branch, so saving an order again
                    // replaces it rather than adding a duplicate; the delete and the insert commit
                    // together or not at all.
                    DBHelper.ExecuteSql("delete from t_bsg_master where  order_no = @order_no and branch_no = @branch_no", new SqlParameter[] { new SqlParameter("@order_no", data.order_no ?? ""), new SqlParameter("@branch_no", data.branch_no ?? "") }, tran);
                }
                string sql = string.Format( " insert into t_bsg_master (branch_no,order_no,source,show_no,updated,status,oper,memo)\r\n                                                                  values(@branch_no,@order_no,@source,@show_no,@updated,@status,@oper,@memo) ");

                // Defaults: an empty source becomes 1, a missing updated becomes now, and a status
                // of zero or below becomes 1, so status 0 is stored as 1 while status 3 is kept.
                SqlParameter[] param = new SqlParameter[]{
                   new SqlParameter("@branch_no",data.branch_no??""),
                   new SqlParameter("@order_no",data.order_no??""),
                   new SqlParameter("@source",string.IsNullOrEmpty(data.source)?"1":data.source),
                   new SqlParameter("@show_no",data.show_no??""),
                   new SqlParameter("@updated",data.updated??DateTime.Now),
                   new SqlParameter("@status",data.status<=0?1:data.status),
                   new SqlParameter("@oper",data.oper??""),
                   new SqlParameter("@memo",data.memo??""),

               };


                DBHelper.ExecuteSql(sql, param, tran);
                tran.Commit();
                result.State = true;
                result.Msg = "成功";
                Logger.Logbsg("新增数据完成:" + JsonConvert.SerializeObject(data));
                return result;
            }
            catch (Exception ex)
            {
                // The full input and exception text go to the bsg log, while the caller's Msg
                // carries only the exception message.
                Logger.Logbsg("##############保存出品单数据发生异常: data:" + JsonConvert.SerializeObject(data)+"   \r\n error:"+ex.ToString());
                Logger.LogError("SaveOutItemData发生异常：" + ex.ToString());
                tran.Rollback();
                result.State = false;
                result.Msg = "存储数据发生异常：" + ex.Message;
                return result;
            }
            finally
            {
                if (tran != null)
                    tran.Dispose();
            }

        }
        /// <summary>
        /// Sets status and updated time on one existing row; returns State false with a message
        /// when no row matches.
        /// </summary>
        public IResult UpdateOutItemStatus(CallItemModel data)
        {
            IResult result = new IResult();
            result.State = false;
            SqlTransaction tran = DBHelper.BeginSQLTrans();
          
                try
                {
                    string strsql = string.Empty;
                    long id = 0;
                    // Id is tried only when positive; each later lookup runs only if the previous
                    // one gave no positive id.
                    if(data.Id>0)
                    {
                        strsql = "select top 1 id from t_bsg_master where id = @id and branch_no = @branch_no";
                        id = SIString.TryInt(DBHelper.GetSingle(strsql, new SqlParameter[] { new SqlParameter("@id", data.Id), new SqlParameter("@branch_no", data.branch_no ?? "") },tran));
                    }
                    if (id <= 0)
                    {
                        // top 1 with no order by means that when several rows share this order_no,
                        // or below this show_no, one of them is picked and only that row changes.
                        strsql = "select top 1 id from t_bsg_master where order_no = @order_no and branch_no = @branch_no";
                        id = SIString.TryInt(DBHelper.GetSingle(strsql, new SqlParameter[] { new SqlParameter("@order_no", data.order_no ?? ""), new SqlParameter("@branch_no", data.branch_no ?? "") },tran));
                    }
                    if (id <= 0)
                    {
                        strsql = "select top 1 id  from t_bsg_master where show_no = @show_no and branch_no = @branch_no ";
                        id = SIString.TryInt(DBHelper.GetSingle(strsql, new SqlParameter[] { new SqlParameter("@show_no", data.show_no ?? ""), new SqlParameter("@branch_no", data.branch_no ?? "") },tran));
                    }


                    // On a miss nothing is committed and the transaction is disposed in finally;
                    // the message lists Id, order_no and show_no, for example [0 A1 12].
                    if (id <= 0)
                    {
                        result.State = false;
                        result.Msg = string.Format("不存在此单据！[{0} {1} {2}]",data.Id, data.order_no, data.show_no);
                        return result;
                    }
                    else
                    {
                        // Only updated and status change; show_no, memo and the other columns keep
                        // their stored values. As in SaveOutItemData, status 0 or below is written
                        // as 1.
                        strsql = string.Format( " update t_bsg_master set updated=@updated, status =@status \r\n                                                                 where Id = @id ");
                        SqlParameter[] param = new SqlParameter[]{
                   new SqlParameter("@updated",data.updated??DateTime.Now),
                   new SqlParameter("@status",data.status<=0?1:data.status),
                   new SqlParameter("@id",id),

               };

                        DBHelper.ExecuteSql(strsql, param,tran);
                        tran.Commit();
                        result.State = true;
                        result.Msg = "成功";
                        Logger.Logbsg("更新状态完成:" + JsonConvert.SerializeObject(data));
                        return result;
                    }

                }
                catch (Exception ex)
                {
                    Logger.Logbsg("##############更新出品单状态发生异常: data:" + JsonConvert.SerializeObject(data) + "   \r\n error:" + ex.ToString());
                    Logger.LogError("UpdateOutItemStatus发生异常：" + ex.ToString());
                    tran.Rollback();
                    result.State = false;
                    result.Msg = "更新数据发生异常：" + ex.Message;
                    return result;

               
            }
            finally
            {
                if (tran != null)
                    tran.Dispose();
            }
          
        }
        /// <summary>
        /// Resolves a row the same way as UpdateOutItemStatus, but deletes only that single id,
        /// unlike SaveOutItemData, which clears every row sharing order_no and branch_no.
        /// </summary>
        public IResult DeleteOutItem(CallItemModel data)
        {
            IResult result = new IResult();
            result.State = false;
            SqlTransaction tran = DBHelper.BeginSQLTrans();


            try
            {
                string strsql = string.Empty;
                long id = 0;
                if (data.Id > 0)
                {
                    strsql = "select top 1 id from t_bsg_master where id = @id and branch_no = @branch_no";
                    id = SIString.TryInt(DBHelper.GetSingle(strsql, new SqlParameter[] { new SqlParameter("@id", data.Id), new SqlParameter("@branch_no", data.branch_no ?? "") },tran));
                }
                if (id <= 0)
                {
                    strsql = "select top 1 id from t_bsg_master where order_no = @order_no and branch_no = @branch_no";
                    id = SIString.TryInt(DBHelper.GetSingle(strsql, new SqlParameter[] { new SqlParameter("@order_no", data.order_no ?? ""), new SqlParameter("@branch_no", data.branch_no ?? "") },tran));
                }
                if (id <= 0)
                {
                    strsql = "select top 1 id  from t_bsg_master where show_no = @show_no and branch_no = @branch_no ";
                    id = SIString.TryInt(DBHelper.GetSingle(strsql, new SqlParameter[] { new SqlParameter("@show_no", data.show_no ?? ""), new SqlParameter("@branch_no", data.branch_no ?? "") },tran));
                }


                // A miss returns State false and deletes nothing.
                if (id <= 0)
                {
                    result.State = false;
                    result.Msg = string.Format("不存在此单据！[{0} {1} {2}]", data.Id, data.order_no, data.show_no);
                    return result;
                }
                else
                {
                    strsql = string.Format(" delete from  t_bsg_master \r\n                                                                 where Id = @id ");
                    SqlParameter[] param = new SqlParameter[]{
                   
                  
                   new SqlParameter("@id",id)

               };

                    DBHelper.ExecuteSql(strsql, param,tran);
                    tran.Commit();
                    result.State = true;
                    result.Msg = "成功";
                    Logger.Logbsg("删除出品单数据完成:" + JsonConvert.SerializeObject(data));
                    return result;
                }

            }
            catch (Exception ex)
            {
                Logger.Logbsg("##############删除出品单数据发生异常: data:" + JsonConvert.SerializeObject(data) + "   \r\n error:" + ex.ToString());
                Logger.LogError("DeleteOutItem发生异常：" + ex.ToString());
                tran.Rollback();
                result.State = false;
                result.Msg = "删除数据发生异常：" + ex.Message;
                return result;


            }
            finally
            {
                if (tran != null)
                    tran.Dispose();
            }
        }
    }
}

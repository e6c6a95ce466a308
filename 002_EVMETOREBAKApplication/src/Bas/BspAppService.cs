/*
 * Serves a branch's production display screen from the t_bsg_master table and the t_bsg_configure
 * table. It reads today's unfinished rows, reads and saves the screen configuration, and updates
 * or deletes single screen rows. Input comes from the conditions dictionary. Every method except
 * GetScreenConfig answers through the shared ir field. Exceptions are logged and reported by
 * setting ir.State to false and ir.Msg to the exception message, instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Common;
using EVMETOR.ESHOP5.Application.Core;
using EVMETOR.ESHOP5.Entity;
using Newtonsoft.Json.Linq;
using EVMETOR.ESHOP5.Entity.ExModel;
using AutoMapper;

namespace EVMETOR.EBAK.Application.Bas
{
    public class BspAppService : BaseAppService
    {
        /// <summary>
        /// Created once per instance and returned by each method, so State, Msg and Data written by
        /// one call are still present when a later call on the same instance returns it.
        /// </summary>
        IResult ir = new IResult();

        #region 门店出品屏幕数据
        public IResult GetScreenGoods(Dictionary<string, JToken> conditions, string currentOperId, string currentBranchNo, string CurrentBranchTradeType)
        {
            try
            {
                // The cutoff is today's local midnight written as text, so a call at 15:30 still
                // returns every row updated since the day began.
                SqlParameter[] param = new SqlParameter[] { new SqlParameter("@branch_no", currentBranchNo), 
                                                                  new SqlParameter("@datetime", DateTime.Now.ToString("yyyy-MM-dd 00:00:00")) };
                // Keeps this branch's rows whose status is below 3, oldest update first; the left
                // join adds dealtime from the matching order and still keeps screen rows that have
                // no matching order.
                var data = Repository.QueryReadUncommitted<tBsgMaster>(@"select a.*,b.dealtime from t_bsg_master  a
                    left join wxsf_order_master b on a.order_no = b.orderno
                    where a.status < 3 and a.branch_no=@branch_no and a.updated>=@datetime  order by a.updated", param);

                ir.Data = new { data };

                return ir;

            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
                ir.State = false;
                ir.Msg = ex.Message;
                return ir;
            }
        }
        public t_bsg_configure GetScreenConfig(Dictionary<string, JToken> conditions, string currentOperId, string currentBranchNo, string CurrentBranchTradeType)
        {

            try
            {
                // Takes the first configuration row with no branch filter, which fits
                // SaveScreenConfig storing new configurations under branch 0000.
                return Repository.t_bsg_configure.FirstOrDefault();
            }
            catch (Exception ex)
            {
                // The caller receives only null; the failure details are written to the shared ir
                // field, which this method does not return.
                Logger.Error(ex.Message, ex);
                ir.State = false;
                ir.Msg = ex.Message;
                return null;
            }
        }

        public IResult SaveScreenConfig(Dictionary<string, JToken> conditions, string currentOperId, string currentBranchNo, string CurrentBranchTradeType)
        {

            try
            {
                var menu = conditions["update_data"].ToObject<EVMETOR.ESHOP5.Entity.t_bsg_configure>();
                // A positive Id updates the existing row and stamps updator and updated; zero or a
                // negative Id inserts a new row stamped with creator, created and branch 0000.
                if (menu.Id > 0)
                {
                    menu.updator = currentOperId;
                    menu.updated = DateTime.Now;
                    Repository.Update<t_bsg_configure>(menu);
                }
                else
                {
                    menu.creator = currentOperId;
                    menu.created = DateTime.Now;
                    menu.branch_no = "0000";
                    Repository.Add<t_bsg_configure>(menu);
                }
                // Both branches only stage the change and this Save writes it; the posted entity
                // is then returned wrapped as menu.
                Repository.Save();
                ir.Data = new { menu };
                return ir;
            }
            catch (Exception ex)
            {
                Logger.Error("大屏配置更新：" + ex.Message, ex);
                ir.State = false;
                ir.Msg = ex.Message;
                return ir;
            }
        }

        /// <summary>
        /// 更新状态
        /// </summary>
        /// <param name="conditions"></param>
        /// <param name="currentOperId"></param>
        /// <param name="currentBranchNo"></param>
        /// <param name="CurrentBranchTradeType"></param>
        /// <returns></returns>
        public IResult UpdateScreenGoods(Dictionary<string, JToken> conditions, string currentOperId, string currentBranchNo, string CurrentBranchTradeType)
        {

            int count = 0;
            try
            {
                // The whole record comes from update_data; oper and updated are overwritten with
                // the current operator and time, whatever the client sent.
                EVMETOR.ESHOP5.Entity.t_bsg_master goods = conditions["update_data"].ToObject<EVMETOR.ESHOP5.Entity.t_bsg_master>();
                goods.oper = currentOperId;
                goods.updated = DateTime.Now;
                if (goods.status == 1)
                {
                    goods.sounded_times = 0;//修改状态为待制作的时候播报次数改为0
                }
                
                Repository.Update<t_bsg_master>(goods);
                Repository.Save();
                if (count > 0)
                    ir.Data = new { count };

                return ir;
            }
            catch (Exception ex)
            {
                Logger.Error("大屏数据更新：" + ex.Message, ex);
                ir.State = false;
                ir.Msg = ex.Message;
                return ir;
            }
        }

       

        public IResult DeleteScreenGoods(Dictionary<string, JToken> conditions, string currentBranchNo, string CurrentOperId, string operName, string branchName, string CurrentStockNo, string CurrentStockName)
        {
            int count = 0;
            try
            {
                // bsp_id is read as a string and bound as @Id, so the row is chosen by Id alone
                // with no branch filter.
                string ScreenGoodsId = conditions["bsp_id"].ToObject<string>();
                string sql = "delete from  t_bsg_master WHERE Id=@Id;";


                SqlParameter[] param = new SqlParameter[]{
                   new SqlParameter("@Id",ScreenGoodsId),
               };

               count = Repository.Database.ExecuteSqlCommand(sql,param);

                // Data is set only when a row was removed; deleting an Id that does not exist
                // returns ir without Data and without changing State.
                if (count > 0)
                    ir.Data = new { count };

                return ir;
            }
            catch (Exception ex)
            {
                Logger.Error("删除大屏数据：" + ex.Message, ex);
                ir.State = false;
                ir.Msg = ex.Message;
                return ir;
            }
        }
        #endregion
    }
}

/*
 * Carries out scan-and-buy order refunds at the till, either the whole order or chosen lines. Each
 * refund has the same steps: check the server link, fetch the order's sale and payment rows from
 * the server, restamp them with a new local flow number, cashier and branch, and save them in a
 * local transaction. The transaction is committed only after the online refund notice succeeds.
 * Both the server lookup and a local voucher-number check stop an order being refunded twice. A
 * separate background routine can rewrite the pay way of local payment rows to match the online
 * payment type.
 */
using eShop5POS;
using eShop5POS.Common;
using eShop5POS.DAL;
using eShop5POS.MODEL;
using Newtonsoft.Json;
using EVMETOR.ESHOP5.POS.BLL.ThirdParty.ScanShoping.Entities;
using EVMETOR.ESHOP5.POS.BLL.ThirdParty.ScanShoping.IBusiness;
using EVMETOR.MODEL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.ESHOP5.POS.BLL.ThirdParty.ScanShoping.Business
{
    /// <summary>
    /// 商品订单接口
    /// </summary>
    public class OrderBusiness : IOrderBusiness
    {
        
        /// <summary>
        /// Points at sale.db in the application's startup folder. RefundFull and IsRefunded assign
        /// it to dbPosSale before opening, so both of them work on that file.
        /// </summary>
        private string dbPosSaleConnectStr = "Data Source=" + Application.StartupPath + "\\sale.db;Emulator=True;Encoding=UTF8;";

        /// <summary>
        /// 订单全退
        /// </summary>
        /// <param name="orderNo">订单编码</param>
        /// <returns></returns>
        public ExecuteResult RefundFull(string orderNo)
        {
            // Any exception outside the inner database block, such as one from the server lookup
            // or from stamping the rows, ends up in the outer catch and returns the generic
            // refund-failed message.
            try
            {
                IDbTransaction trans = null;
                PosDal posDal = new PosDal();

                // The refund has to reach the server to read the order and to notify it, so
                // nothing is done while offline.
                if (!eShop5POS.RetailGlobal.ServerBll.TestConnection())
                {
                    return ExecuteResult.Excute(false, "断网无法操作");
                }



                RefundDTO dto = new RefundDTO();
                dto.OrderNo = orderNo;
                dto.OrderStatus = OrderStatus.RefundFull;

                // An empty or unparsable server reply counts as "already refunded". On success,
                // Data holds the order's sale and payment rows.
                var r = BeforeRefundFullValidateOnService(orderNo);
                if (!r.Success)
                {
                    return ExecuteResult.Excute(false, "不支持全退,已退货过");
                }

                // BeforeRefundFullValidateOnService always sets Data to an OrderForRefundFullDTO
                // when it succeeds, so this cast does not yield null here.
                OrderForRefundFullDTO OrderForRefundFullDTO = r.Data as OrderForRefundFullDTO;


                // Reads the next local flow number without advancing it. Gfunc.SetFlowNo runs only
                // after a successful commit.
                string flow_no = Gfunc.GetFlowNo();

                // Summed before the payment rows are restamped: the full refund amount is the
                // total of all the order's original payments.
                decimal pay_amount = OrderForRefundFullDTO.PayFlow.Sum(p => p.pay_amount);
                OrderForRefundFullDTO.SaleFlow.ForEach(p =>
               {
                   p.flow_no = flow_no;
                   p.branch_no = RetailGlobal.BranchNo;
                   p.sell_way = 'B';
                   p.oper_id = RetailGlobal.CashierNo;
                   p.oper_date = DateTime.Now;
                   p.memo = "扫码购退货-全退";
               });

                OrderForRefundFullDTO.PayFlow.ForEach(p =>
                {
                    // Keeps the original sale's flow number as the voucher number.
                    // ContainsFlowNoByVoucherNos below, and IsRefunded, look for exactly these
                    // voucher numbers to detect an earlier local refund.
                    p.voucher_no = p.flow_no;
                    p.flow_no = flow_no;
                    p.branch_no = RetailGlobal.BranchNo;
                    p.sell_way = 'B';
                    p.oper_id = RetailGlobal.CashierNo;
                    p.oper_date = DateTime.Now;
                    p.memo = "扫码购退款-全退";

                });



                try
                {
                    posDal.dbPosSale.ConnectionString = dbPosSaleConnectStr;
                    posDal.dbPosSale.Open();

                    // If any original payment already appears as a voucher on a local bill, the
                    // order was refunded at this till, so it is rejected before a transaction is
                    // opened.
                    if (posDal.ContainsFlowNoByVoucherNos(OrderForRefundFullDTO.PayFlow.Select(p => p.voucher_no).ToArray()))
                    {
                        return ExecuteResult.Excute(false).AppendMessage("不支持全退,已退货过", true);
                    }

                    posDal.BeginSQLTrans(ref trans);

                    posDal.SavePosBill(OrderForRefundFullDTO.SaleFlow, OrderForRefundFullDTO.PayFlow, trans);

                    dto.Amt = pay_amount;
                    dto.ShopId = OrderForRefundFullDTO.ShopId;

                    // The online notice is sent while the local transaction is still open. The
                    // local bill is therefore committed only if the server accepts the refund.
                    BaseResult br = RefundNoticeOnLine(dto);


                    if (!br.success)
                    {
                        // Returns without Commit. The finally block then disposes the uncommitted
                        // transaction and closes the database.
                        return ExecuteResult.Excute(false, !string.IsNullOrWhiteSpace(br.message) ? "线上返回:" + br.message : "");
                    }


                    trans.Commit();

                    // The flow number is advanced only after a commit. A failed refund leaves the
                    // same number free for the next bill.
                    Gfunc.SetFlowNo();
                    return br.Resolve();

                }
                catch
                {
                    // trans is still null if the failure came before BeginSQLTrans, for example
                    // while opening the database.
                    if (trans != null)
                    {
                        trans.Rollback();
                    }
                    return ExecuteResult.Excute(false);
                }
                finally
                {
                    if (trans != null)
                    {
                        trans.Dispose();
                    }
                    posDal.dbPosSale.Close();
                }

            }
            catch
            {
                return ExecuteResult.Excute(false).AppendMessage("退货失败", false);
            }
            

        }

        

        /// <summary>
        /// 退款部分
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="refundDto"></param>
        /// <returns></returns>
        public ExecuteResult RedfundPart(string orderNo, List<OrderBeforeRefundPartDTO> refundDto)
        {
            try
            {
                if (!eShop5POS.RetailGlobal.ServerBll.TestConnection())
                {
                    return ExecuteResult.Excute(false, "断网无法操作");
                }

                RefundDTO dto = new RefundDTO();
                dto.OrderNo = orderNo;
                dto.OrderStatus = OrderStatus.RefundPart;


                // The caller's selected lines go to the server as JSON, and the server returns the
                // refundable sale and payment rows of the order.
                string strResult = eShop5POS.RetailGlobal.ServerBll.ScanShopingNeedRefundPart(orderNo, JsonConvert.SerializeObject(refundDto));

                if (string.IsNullOrWhiteSpace(strResult))
                {
                    return ExecuteResult.Excute(false, "部分退货失败,可退数据无");
                }

                OrderForRefundFullDTO OrderForRefundFullDTO = JsonConvert.DeserializeObject<OrderForRefundFullDTO>(strResult);

                if (OrderForRefundFullDTO == null || OrderForRefundFullDTO.SaleFlow == null || OrderForRefundFullDTO.SaleFlow.Count <= 0)
                {
                    return ExecuteResult.Excute(false, "部分退货失败,可退数据空");
                }



                string flow_no = Gfunc.GetFlowNo();


                // Keeps only the sale rows whose flow_id was selected by the caller. Rows the
                // server returns but the caller did not pick are dropped.
                OrderForRefundFullDTO.SaleFlow = OrderForRefundFullDTO.SaleFlow.Where(p => refundDto.Select(c => c.FlowId).Contains(p.flow_id)).ToList();

                foreach (var item in OrderForRefundFullDTO.SaleFlow)
                {
                    var model = refundDto.FirstOrDefault(p => p.FlowId == item.flow_id);

                    // RefundedQty is used here as the quantity to refund now. If it is null, the
                    // lifted comparison is false and the .Value below throws, which lands in the
                    // outer catch.
                    if (item.sale_qnty < model.RefundedQty)
                    {
                        return ExecuteResult.Excute(false, string.Format("货号：{0}超出可退数量", item.item_no));
                    }

                    item.sale_qnty = model.RefundedQty.Value;
                    // For example, refunding 2 of a line priced 3.50 gives sale_money 7.00.
                    item.sale_money = item.sale_qnty * item.sale_price;
                    item.flow_no = flow_no;
                    item.branch_no = RetailGlobal.BranchNo;
                    item.sell_way = 'B';
                    item.oper_id = RetailGlobal.CashierNo;
                    item.oper_date = DateTime.Now;
                    item.memo = "扫码购退货-部分";
                };

                // The partial refund is booked as one payment row, the first one the server
                // returned, whatever the original payment split was.
                OrderForRefundFullDTO.PayFlow = OrderForRefundFullDTO.PayFlow.Take(1).ToList();
                OrderForRefundFullDTO.PayFlow.ForEach(p =>
                {
                    p.voucher_no = p.flow_no;
                    p.flow_no = flow_no;
                    p.branch_no = RetailGlobal.BranchNo;
                    p.sell_way = 'B';
                    p.oper_id = RetailGlobal.CashierNo;
                    p.oper_date = DateTime.Now;
                    p.memo = "扫码购退款-部分";
                    // The single payment row carries the total of the refunded lines. For example,
                    // lines of 7.00 and 4.00 give sale_amount and pay_amount of 11.00.
                    p.sale_amount = OrderForRefundFullDTO.SaleFlow.Sum(c => c.sale_money);
                    p.pay_amount = OrderForRefundFullDTO.SaleFlow.Sum(c => c.sale_money);
                });


                // Equals the sale total set just above, because only one payment row remains.
                decimal pay_amount = OrderForRefundFullDTO.PayFlow.Sum(p => p.pay_amount);
                IDbTransaction trans = null;
                PosDal posDal = new PosDal();
                try
                {
                    // Unlike RefundFull, this opens the database through dbOpen instead of setting
                    // dbPosSale's connection string here.
                    posDal.dbOpen();
                    posDal.BeginSQLTrans(ref trans);

                    posDal.SavePosBill(OrderForRefundFullDTO.SaleFlow, OrderForRefundFullDTO.PayFlow, trans);

                    dto.Amt = pay_amount;
                    dto.ShopId = OrderForRefundFullDTO.ShopId;
                    // As in RefundFull, the local bill is committed only after the server accepts
                    // the notice.
                    BaseResult br = RefundNoticeOnLine(dto);

                    if (!br.success)
                    {
                        return ExecuteResult.Excute(false, !string.IsNullOrWhiteSpace(br.message) ? "线上返回:" + br.message : "");
                    }

                    trans.Commit();
                    Gfunc.SetFlowNo();

                    return br.Resolve();
                }
                catch
                {
                    trans.Rollback();
                    return ExecuteResult.Excute(false);
                }
                finally
                {
                    trans.Dispose();
                    posDal.dbClose();
                }
            }
            catch
            {
                return ExecuteResult.Excute(false).AppendMessage("退货失败", false);
            }
        }

        /// <summary>
        /// 退款/退货验证
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public ExecuteResult IsRefunded(string orderNo)
        {
            try
            {

                // This is the same server lookup used before a full refund. A failed lookup is
                // reported as already refunded.
                var r = BeforeRefundFullValidateOnService(orderNo);

                if (!r.Success)
                {
                    return ExecuteResult.Excute(false, "已退货");
                }

                OrderForRefundFullDTO OrderForRefundFullDTO = r.Data as OrderForRefundFullDTO;

                PosDal posDal = new PosDal();
                posDal.dbPosSale.ConnectionString = dbPosSaleConnectStr;
                posDal.dbPosSale.Open();

                // These are the original payment flow numbers. A local refund bill stores them as
                // voucher_no, so a match means this till already booked a refund.
                var flow_nos = OrderForRefundFullDTO.PayFlow.Select(p => p.flow_no).ToList();


                if (posDal.ContainsFlowNoByVoucherNos(flow_nos.ToArray()))
                {
                    return ExecuteResult.Excute(false).AppendMessage("已退货", true);
                }
                posDal.dbPosSale.Close();
                return ExecuteResult.Excute(true);

            }
            catch
            {
                return ExecuteResult.Excute(false, "验证失败");
            }

        }

        

        /// <summary>
        /// 退单通知线上
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        private BaseResult RefundNoticeOnLine(RefundDTO dto)
        {
            try
            {

                // The timestamp is set just before sending, so each notice carries the time it was
                // sent.
                dto.CreateTimeStamp();
                // The JSON built by RefundDTO.ToString is DES-encrypted into a hex string and sent
                // as the single form field refunddata.
                string areqdata = EncryptHelper.Encrypt(dto.ToString(), Const.EncryptKey);


                //参数
                string param = "refunddata=" + areqdata;

                string strResult = HttpHelper.Post(Const.Url + Const.RefundApiAction, param, null);


                // A failed request yields a result with success false and no message. Callers then
                // return a failure without the "线上返回" text.
                if (!HttpHelper.IsRequestSuccess(strResult))
                {
                    return BaseResult.Create(false);
                }

                if (string.IsNullOrEmpty(strResult))
                {
                    return BaseResult.Create(false);
                }
                else
                {

                    // The server's JSON reply supplies success, data and message, which callers
                    // turn into their result through Resolve.
                    return BaseResult.Create(strResult);
                }
            }
            catch (Exception ex)
            {
                // The exception goes back to the caller, whose inner catch rolls back the open
                // local transaction.
                throw ex;
            }
        }


        /// <summary>
        /// 全退：判断线上是否有退款记录
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        private ExecuteResult BeforeRefundFullValidateOnService(string orderNo)
        {
            // The server returns the order's refundable rows as JSON. A blank reply is taken to
            // mean the order cannot be fully refunded.
            string strResult = eShop5POS.RetailGlobal.ServerBll.ScanShopingNeedRefundFull(orderNo);

            if (string.IsNullOrWhiteSpace(strResult))
            {
                return ExecuteResult.Excute(false, "不支持全退,已退货过");
            }


            OrderForRefundFullDTO dto = JsonConvert.DeserializeObject<OrderForRefundFullDTO>(strResult);

            if (dto == null)
            {
                return ExecuteResult.Excute(false, "不支持全退,已退货过");
            }

            // The parsed order goes back in Data, and both RefundFull and IsRefunded read it from
            // there.
            return ExecuteResult.Excute(true).SetData(dto);
        }

        /// <summary>
        /// 修改的到的支付信息
        /// </summary>
        /// <param name="list">消费记录</param>
        /// <param name="dic">参数</param>
        /// <returns></returns>
        private void RefundModifyPayType(List<t_rm_payflow> list, Dictionary<string, object> dic)
        {
            FunRefundFullModifyPayTypeAsync a = new FunRefundFullModifyPayTypeAsync(RefundFullModifyPayTypeAsync);
            // Starts the pay-type fix on a thread-pool thread through the delegate's BeginInvoke
            // and returns at once. The first dictionary value is taken as the online pay type, and
            // the outcome is not collected.
            var iresult = a.BeginInvoke(list, dic.FirstOrDefault().Value.ToString(), null, null);
        }

        #region 全退支付方式

        /// <summary>
        /// Signature shared with RefundFullModifyPayTypeAsync so it can be started asynchronously
        /// through BeginInvoke.
        /// </summary>
        private delegate ExecuteResult FunRefundFullModifyPayTypeAsync(List<t_rm_payflow> list, string payType);

        /// <summary>
        /// 退款方式与支付方式不一致的修改为一致
        /// </summary>
        /// <param name="list"></param>
        /// <param name="payType"></param>
        /// <returns></returns>
        private ExecuteResult RefundFullModifyPayTypeAsync(List<t_rm_payflow> list, string payType)
        {
            try
            {
                if (list == null || list.Count <= 0)
                {
                    return ExecuteResult.Excute(true);
                }

                if (string.IsNullOrWhiteSpace(payType))
                {
                    return ExecuteResult.Excute(true);
                }

                string evmetorPayType = string.Empty;

                switch (payType)
                {
                    //cardpay: 'SAV'

                    case "cardpay":
                        evmetorPayType = CoreEnum.PayType.SAV.ToString();
                        break;

                    //wxpay: 'WXF',

                    case "wxpay":
                        evmetorPayType = CoreEnum.PayType.WXF.ToString();
                        break;


                    //sisspay: 'SPY'

                    case "sisspay":
                        evmetorPayType = CoreEnum.PayType.SPY.ToString();
                        break;

                    default:
                        break;
                }

                // An online pay type with no mapping leaves the rows unchanged and still reports
                // success.
                if (string.IsNullOrWhiteSpace(evmetorPayType))
                {
                    return ExecuteResult.Excute(true);
                }


                List<string> flow_nos = new List<string>();

                StringBuilder strSql = new StringBuilder();
                // Collects the flow numbers of rows whose pay_way differs from the mapped type. A
                // null flow number is sent as an empty string.
                list.ForEach(p =>
                {
                    if (p.pay_way != evmetorPayType)
                    {
                        flow_nos.Add(p.flow_no ?? string.Empty);
                    }
                });

                if (flow_nos == null || flow_nos.Count <= 0)
                {
                    return ExecuteResult.Excute(true);
                }


                // Up to three attempts. An update that changes zero rows, or that throws, uses up
                // one attempt.
                int i = 3;
                while (i > 0)
                {
                    ScanShopDal scanShopDal = new ScanShopDal();

                    try
                    {
                        strSql.Clear();
                        // Slot 0 is the new pay way, and each flow number gets its own numbered
                        // parameter. For example, two flow numbers give three parameters and "in
                        // (@flow_no0,@flow_no1)".
                        SqlParameter[] parameters = new SqlParameter[flow_nos.Count + 1];
                        parameters[0] = new SqlParameter("@pay_way", evmetorPayType);
                        for (int n = 0; n < flow_nos.Count; n++)
                        {
                            parameters[n + 1] = new SqlParameter("@flow_no" + n, flow_nos[n]);
                        }

                        // The update matches by flow_no, so every payment row sharing one of the
                        // collected flow numbers is set, not only the mismatched ones.
                        strSql.Append("update t_rm_payflow set pay_way=@pay_way where 1=1  AND flow_no in (");
                        strSql.Append(string.Join(",", flow_nos.Select((f, n) => "@flow_no" + n)));
                        strSql.Append(")");
                        int result = scanShopDal.ExecuteSql(strSql.ToString(), parameters);

                        if (result > 0)
                        {
                            return ExecuteResult.Excute(true);
                        }

                        i--;
                    }
                    catch 
                    {
                        i--;
                        continue;
                    }
                    finally
                    {
                        scanShopDal.Dispose();
                    }

                }

                // Reached after three attempts that each changed no rows or failed.
                return ExecuteResult.Excute(false);

            }
            catch 
            {
                return ExecuteResult.Excute(false);
            }
        }
        #endregion
    }
}

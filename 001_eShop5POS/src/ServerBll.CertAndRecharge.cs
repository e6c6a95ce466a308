/*
 * Forwards point-of-sale requests about members, coupons, certificates and stored-value recharges
 * to a remote PosService web service and hands back its results. Nearly every method has the same
 * shape. It checks reachability with TestConnection or the RetailGlobal.IsConnectonServer flag,
 * creates a PosService proxy, points its Url at GetWebUrl(RetailGlobal.WebPosServicePath), makes
 * one call and disposes the proxy. The methods differ mainly in how they fail: some rethrow, some
 * log the stack trace and return null, and some write a message into a ref string. Offline paths
 * return null, false, zero or an empty table. Shared state read here includes the branch number,
 * the sales clerk, the pay card number and the area-management switch, all taken from
 * RetailGlobal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using eShop5POS.WebServicePosInfo;
using EVMETOR.Common;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Diagnostics;

namespace eShop5POS
{
    public partial class ServerBll
    {
        /// <summary>
        /// 修改会员宝宝信息
        /// </summary>
        /// <param name="spec"></param>
        /// <returns></returns>
        public bool UpdateMombabySpecInfo(t_rm_vip_info_spec_mombaby spec, ref string err)
        {
            // Failures never escape this method: an unreachable server or any exception leaves bl
            // false and puts the reason in err, so callers should check both the return value and
            // err.
            bool bl = false;
            if (TestConnection())
            {
                try
                {
                    using (PosService ws = new PosService())
                    {
                        // The proxy's Url is set before the call so the request goes to the
                        // configured POS service path rather than to the address the proxy was
                        // created with; every method here repeats this step.
                        ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        bl = ws.UpdateMombabySpecInfo(spec, ref err);
                    }
                }
                catch (Exception ex)
                {
                    // Only the exception message is kept; the exception itself is swallowed and
                    // false is returned.
                    err = ex.Message;
                }
            }
            else
            {
                err = "服务器连接失败！";
            }
            return bl;
        }

        /// <summary>
        /// 取字符串拼音简写
        /// </summary>
        /// <param name="strchar"></param>
        /// <returns></returns>
        public string getZJMCode(string strchar)
        {
            // Returns an empty string when the server is unreachable; exceptions from the call are
            // rethrown to the caller rather than swallowed.
            string str = "";
            if (TestConnection())
            {
                try
                {
                    using (PosService ws = new PosService())
                    {
                        ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                        str = ws.getZJMCode(strchar);
                        // Keeps at most the first 10 characters, so a 14-character code becomes
                        // its first 10 and a 6-character code is returned whole.
                        if (str.Length > 10)
                            str = str.Substring(0, 10);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return str;
        }

        /// <summary>
        /// 根据会员卡号取宝宝生日信息
        /// </summary>
        /// <param name="vipCardId">会员卡号</param>
        /// <returns>宝宝生日信息</returns>
        public t_rm_vip_info_spec_mombaby GetMombabySpecInfo(string vipCardId)
        {
            // The explicit try/finally disposes the proxy even when the return inside try runs;
            // null is returned only when TestConnection fails.
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetMombabySpecInfo(vipCardId);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// Passes strType to the service unchanged and returns null when the server cannot be
        /// reached; any service exception is rethrown after the proxy is disposed.
        /// </summary>
        public DataTable GetVipTypeInfo(string strType)
        {
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetVipTypeInfo(strType);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return null; ;
        }

        /// <summary>
        /// Online, the answer comes entirely from the service, which is also told whether members
        /// are managed by area, and message is left untouched. Offline, the check is strict only
        /// under area management: then it fails with a network message, otherwise it returns true
        /// so the card can still be used.
        /// </summary>
        public bool CheckVipTypeIsValid(string typeId, string branchNo, ref string message)
        {
            //20150318 修改没有网络情况下，会员卡不能收银的问题，按卡号来判断
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.CheckVipTypeIsValid(typeId, RetailGlobal.IsVipManageByArea, branchNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            else
            {
                if (RetailGlobal.IsVipManageByArea)
                {
                    message = "当前网络不通畅，请稍后操作！";
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Follows the same rules as CheckVipTypeIsValid, but the service looks the type up from
        /// the card id instead of taking a type id.
        /// </summary>
        public bool CheckVipTypeIsValidByCardId(string cardId, string branchNo, ref string message)
        {
            //20150318 修改没有网络情况下，会员卡不能收银的问题，按卡号来判断
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.CheckVipTypeIsValidByCardId(cardId, RetailGlobal.IsVipManageByArea, branchNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            else
            {
                if (RetailGlobal.IsVipManageByArea)
                {
                    message = "当前网络不通畅，请稍后操作！";
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// dtReturn is only used offline: it is a new table named CardValidate with no columns,
        /// returned in both offline branches, and message is set only when members are managed by
        /// area. Online, the service's table is returned instead.
        /// </summary>
        public DataTable CheckVipTypeIsValidByCards(DataTable dtCards, string branchNo, ref string message)
        {
            //20150318 修改没有网络情况下，会员卡不能收银的问题，按卡号来判断
            var dtReturn = new DataTable("CardValidate");

            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.CheckVipTypeIsValidByCards(dtCards, RetailGlobal.IsVipManageByArea, branchNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            else
            {
                if (RetailGlobal.IsVipManageByArea)
                {
                    message = "当前网络不通畅，请稍后操作！";
                    return dtReturn;
                }
                return dtReturn;
            }
        }

        /// <summary>
        /// Unlike the member checks, there is no offline allowance: without a connection the sales
        /// clerk is always rejected with a network message. Online, the service result is returned
        /// and message is not touched.
        /// </summary>
        public bool CheckSaleManIsValid(string saleId, string branchNo, ref string message)
        {
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.CheckSaleManIsValid(saleId, branchNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            message = "当前网络不通畅，请稍后操作！";
            return false;
        }

        /// <summary>
        /// 获取储值返券信息
        /// </summary>
        /// <param name="strTypeID"></param>
        /// <param name="strAccVal"></param>
        /// <param name="strAmtVal"></param>
        /// <returns></returns>
        public DataTable GetVipMultiAccAmtInfo(string strTypeID, string strAccVal, string strAmtVal)
        {
            // The three strings go to the service as given; null is returned when offline, and
            // exceptions are rethrown.
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetVipMultiAccAmtInfo(strTypeID, strAccVal, strAmtVal);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return null;
        }


        /// <summary>
        /// Returns null when offline; otherwise returns the service's table for the type and amount
        /// strings.
        /// </summary>
        public DataTable GetVipMultiAcc(string strTypeID, string strAmtVal)
        {
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetVipMultiAcc(strTypeID, strAmtVal);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// Returns false both when offline and when the service reports failure, so a false result
        /// does not say which of the two happened; exceptions are rethrown.
        /// </summary>
        public bool UpdateVipInfo(string cardId, string cardNo, string cardType, decimal remainAcc, decimal decNum, string branchNo, string operId, string memo, string flowNo)
        {
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.UpdateVipInfo(cardId, cardNo, cardType, remainAcc, decNum, branchNo, operId, memo, flowNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// Makes no connection check first. Any failure, including an unreachable server, is
        /// written to the error log as a stack trace only, and null is returned.
        /// </summary>
        public DataTable GetGiftNewOther(string card_id)
        {
            DataTable dt = null;
            try
            {
                using (PosService ws = new PosService())
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    dt = ws.GetGiftNewOther(card_id);
                }
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog(string.Format("GetGiftNewOther:{0}", ex.StackTrace));
            }
            return dt;
        }

        /// <summary>
        /// Uses the same error handling as GetGiftNewOther: no connection test, the stack trace is
        /// logged, and null is returned on failure.
        /// </summary>
        public t_rm_gift_certificate GetGiftInfo(string giftNo)
        {
            t_rm_gift_certificate dt = null;
            try
            {
                using (PosService ws = new PosService())
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    dt = ws.GetGiftInfo(giftNo);
                }
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog(string.Format("购物券信息:{0}", ex.StackTrace));
            }
            return dt;
        }

        /// <summary>
        /// Returns the certificate data as a DataSet rather than a typed object, with the same
        /// log-and-return-null handling as GetGiftInfo.
        /// </summary>
        public DataSet GetGiftInfoDataSet(string giftNo)
        {
            DataSet ds = null;
            try
            {
                using (PosService ws = new PosService())
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    ds = ws.GetGiftInfoDataSet(giftNo);
                }
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog(string.Format("购物券信息:{0}", ex.StackTrace));
            }
            return ds;
        }

        /// <summary>
        /// Logs the stack trace and returns null on any failure, without testing the connection
        /// first.
        /// </summary>
        public DataTable GetCertBaseInfo(string cert_code)
        {
            DataTable dt = null;
            try
            {
                using (PosService ws = new PosService())
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    dt = ws.GetCertBaseInfo(cert_code);
                }
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog(string.Format("获取制券信息:{0}", ex.StackTrace));
            }
            return dt;
        }

        /// <summary>
        /// The list is turned into an array for the service. A null list throws inside the try, so
        /// it is logged and null is returned like any other failure.
        /// </summary>
        public DataTable GetCertBaseInfoLst(List<string> certs, string branchNo)
        {
            DataTable dt = null;
            try
            {
                using (PosService ws = new PosService())
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    dt = ws.GetCertBaseInfoLst(certs.ToArray(), branchNo);
                }
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog(string.Format("获取制券信息:{0}", ex.StackTrace));
            }
            return dt;
        }

        /// <summary>
        /// 根据券号信息获取 适用类型
        /// </summary>
        /// <param name="cert_code"></param>
        /// <returns></returns>
        public DataTable GetCertLimitGoods(string cert_code)
        {
            // Checks the cached IsConnectonServer flag instead of calling TestConnection, and
            // returns null at once while that flag is false.
            DataTable dt = null;
            if (!RetailGlobal.IsConnectonServer) { return dt; }
            try
            {
                using (PosService ws = new PosService())
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    dt = ws.GetCertLimitGoods(cert_code);
                }
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog(string.Format("获取礼券限制使用商品范围信息:{0}", ex.StackTrace));
                // When the error message contains the remote-server-unreachable text, the shared
                // flag is set to false, so this method and GetRechargeSent skip the network from
                // then on. Nothing in this file sets the flag back to true.
                if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                {
                    RetailGlobal.IsConnectonServer = false;
                }
            }
            return dt;
        }

        /// <summary>
        /// 获取礼券制券信息:使用店号信息
        /// </summary>
        /// <param name="cert_code"></param>
        /// <returns></returns>
        public DataTable GetCertUseBranch(string cert_code)
        {
            // Returns null when offline; otherwise returns the service's table of branches for the
            // certificate, with exceptions rethrown.
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetCertUseBranch(cert_code);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return null;
        }
        /// <summary>
        /// 取已经使用过某类券的数量 参数：远程
        /// </summary>
        /// <param name="card_id">卡号</param>
        /// <param name="certCode">券号</param>
        /// <returns></returns>
        public int GetMemberUsedCertNums(string card_id, string certCode)
        {
            // Offline returns 0, the same value as for a member who has used none of this
            // certificate, so callers cannot tell the two apart from the result alone.
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetMemberUsedCertNums(card_id, certCode);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return 0;
        }

        /// <summary>
        /// 根据行号来判断购物券是否已经被使用
        /// </summary>
        /// <param name="certCode">vip 实用礼券编号</param>
        /// <param name="giftNOs">购物券号码格式：'1212','3232' 字符串形式传过来</param>
        /// <returns></returns>
        public int GetMemberUsedNumFromGift(string certCode, string giftNOs)
        {
            // Offline returns 0; otherwise the comma-separated gift numbers are rebuilt into a
            // quoted list before the call.
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    string gNos = "";
                    // Each comma-separated item is wrapped in single quotes, any quote inside it
                    // is doubled, and the items are joined with commas, so "12,3'4" becomes
                    // '12','3''4'. Spaces are kept, so "1, 2" gives '1',' 2'. An empty input
                    // yields one item and gives a single empty pair of quotes.
                    foreach (var item in giftNOs.Split(','))
                    {
                        gNos += (gNos == "" ? "" : ",") + "'" + item.Replace("'", "''") + "'";
                    }
                    return ws.GetMemberUsedNumFromGift(certCode, gNos);
                } 
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return 0;
        }

        /// <summary>
        /// 取已经领取过某类券的数量（非指赠送领取的量，还包括购物赠送的）
        /// </summary>
        /// <param name="card_id">卡号</param>
        /// <param name="certCode">券号</param>
        /// <returns></returns>
        public int GetMemberGotCertNums(string card_id, string certCode)
        {
            // Offline returns 0, which is the same value as for a member who has received none of
            // the certificate.
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetMemberGotCertNums(card_id, certCode);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return 0;
        }

        /// <summary>
        /// 取已经领取过某类券的数量（非指赠送领取的量，还包括购物赠送不分会员）
        /// </summary>
        /// <param name="card_id">卡号</param>
        /// <param name="certCode">券号</param>
        /// <returns></returns>
        public int GetMemberGotCertNumsForAll(string card_id, string certCode)
        {
            // Works the same way as GetMemberGotCertNums but calls the service's ForAll variant;
            // returns 0 when offline.
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetMemberGotCertNumsForAll(card_id, certCode);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return 0;
        }

        /// <summary>
        /// The list is copied into an array for the service. A null list throws before the call,
        /// the exception is rethrown, and finally still disposes the proxy.
        /// </summary>
        public bool SaveVASProjectFlow(string branchNo, string cashierNo, string cardId, string flowNo, string payAmt, string saleId, string memo, string payType, List<t_rm_payflow_is> list)
        {
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.SaveVASProjectFlow(branchNo, cashierNo, cardId, flowNo, payAmt, saleId, memo, payType, list.ToArray());
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// All ten arguments are passed through in the same order; returns false when offline, and
        /// exceptions are rethrown.
        /// </summary>
        public bool LendReturn(string branchNo, string cashierNo, string cardId, string flowNo, string payAmt, string saleId, string memo, string payType, string oldFlowNo, string transNo)
        {
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.LendReturn(branchNo, cashierNo, cardId, flowNo, payAmt, saleId, memo, payType, oldFlowNo, transNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// Has the same shape as SaveVASProjectFlow but sends lend-flow records; returns false when
        /// offline.
        /// </summary>
        public bool SaveRentProjectFlow(string branchNo, string cashierNo, string cardId, string flowNo, string payAmt, string saleId, string memo, string payType, List<t_is_lend_flow> list)
        {
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.SaveRentProjectFlow(branchNo, cashierNo, cardId, flowNo, payAmt, saleId, memo, payType, list.ToArray());
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// Unpacks the DTO into locals and builds descriptive text and SQL strings for the log. It
        /// then sends the whole DTO to the service's SavCardAddAmtByParam call and returns that
        /// call's result.
        /// </summary>
        public bool SavCardAddAmtByRMB(SavCardAddAmtDTO savDto)
        {
            string branchNo = savDto.branchNo;
            string cashierNO = savDto.cashierNO;
            string shiftNumber = savDto.shiftNumber;
            string flowNO = savDto.flowNO;
            string cardId = savDto.cardId;
            string cardNo = savDto.cardNo;
            decimal addAmt = savDto.addAmt;
            decimal addAcc = savDto.addAcc;
            string strRemainAmt = savDto.remainAmt;
            decimal payAmt = savDto.payAmt;
            string payType = savDto.payType;
            string payCardNum = SIString.TryStr(savDto.payCardNum);
            int sendCnt = savDto.sendCnt;
            decimal sendAmt = savDto.sendAmt;
            string memoType = SIString.TryStr(savDto.memoType);
            string certCode = SIString.TryStr(savDto.senddCode);
            int certQty = savDto.sendGiftQty;
            int certCnt = savDto.sendGiftCnt;
            string saleId = SIString.TryStr(savDto.saleId);
            bool isSpecSav = savDto.isSpecSav;
            decimal specAccNum = savDto.specAccNum;
            string specCheckFlag = SIString.TryStr(savDto.specCheckFlag);
            string specCheckItems = SIString.TryStr(savDto.specCheckItems);
            bool isSpecSavSend = savDto.isSpecSavSend;
            decimal specAccNumSend = savDto.specAccNumSend;
            string specCheckFlagSend = SIString.TryStr(savDto.specCheckFlagSend);
            string specCheckItemsSend = SIString.TryStr(savDto.specCheckItemsSend);
            string strMemoNew = SIString.TryStr(savDto.strMemoNew);
            string sendCertBagId = SIString.TryStr(savDto.sendCertBagId);
            int sendCertBagPerQty = SIString.TryInt(savDto.sendCertBagPerQty);
            int sendCertBagCnt = SIString.TryInt(savDto.sendCertBagCnt);

            string type = string.Empty;
            string memo = string.Empty;
            string remark = string.Empty;
            // remark is the text between the first and second '#', so "0#cash" gives "cash" and
            // "0#a#b" gives "a"; without any '#', remark stays empty.
            if (memoType.Contains("#"))
            {
                remark = memoType.Split('#')[1];
            }
            // Any memoType containing "0#" gets the front-desk recharge label with "0#" removed.
            // Everything else, including an empty memoType, gets the refund label with "1#"
            // removed. Both branches set the same type text, so "1#card" gives the memo 前台退款card.
            if (memoType.Contains("0#"))
            {
                type = "储值卡充值";
                memo = "前台充值" + memoType.Replace("0#", "");
            }
            else
            {
                type = "储值卡充值";
                memo = "前台退款" + memoType.Replace("1#", "");
            }
            memo += strMemoNew;
            decimal result = new decimal(0);
            // The stored remaining amount is decrypted, parsed and divided by 10000, so a
            // decrypted "1250000" yields 125. Text that does not parse leaves result at 0.
            string remainAmtYuan = Gfunc.Decrypt(strRemainAmt);
            Decimal.TryParse(remainAmtYuan, out result);
            result /= new decimal(10000);

            // The three SQL texts below are built one after another into update, and each one is
            // written to the error log before the next overwrites it.
            string update = string.Format("update t_rm_vip_info set residual_amt = dbo.f_set_descry(dbo.f_get_descry(residual_amt)+{0}), save_amt = isnull(save_amt,0) +{0}, vip_date = '{1}'" +
                            " where card_id = '{2}'", savDto.addAmt, DateTime.Now, savDto.cardId);
            Gfunc.WriteErrorLog("更新会员表:" + update);
            // In the save-list text, the card type is fixed at "0", the operation type at 4 and
            // the pay count at 0. consum_amt takes addAmt, real_amt takes payAmt, remain_amt takes
            // the decrypted balance, item_no takes saleId and other takes remark.
            update = string.Format("insert into t_rm_vip_savelist(card_id,card_no,card_type,branch_no,flow_no,oper_type,oper_id,ope_date,consum_amt,new_cardno,oper_des,memo,real_amt,db_flag,remain_amt,pay_num,item_no,other)" +
                    "values('{0}','{1}','{2}','{3}','{4}','4','{5}',getdate(),'{6}',NULL,'{7}','{8}','{9}',1,'{10}','{11}','{12}','{13}')", cardId, cardNo, "0",
                    branchNo, flowNO, cashierNO, addAmt, type, memo, payAmt, result, 0, saleId, remark);
            Gfunc.WriteErrorLog("更新储值表:" + update);
            // Here payType fills both pay_way and coin_no, the rate is 1, and cashierNO fills both
            // oper_id and cashier_no. The memo column gets the type label, and other1 gets
            // memoType with "0#" and "1#" removed.
            update = string.Format("insert into t_rm_payflow(flow_no,flow_id,card_id,card_no,sale_amount,branch_no,pay_way,sell_way,coin_no,coin_rate,pay_amount,oper_date,oper_id,cashier_no,memo,shift_no,other1,sale_man)" +
                    " values('{0}',1,'{1}','{2}','{3}','{4}','{5}','A','{6}','{7}','{8}',getdate(),\r\n\t\t\t\t\t\t\t" +
                            "'{9}','{10}','{11}','{12}','{13}','{14}')", flowNO, cardId,
                    cardNo, payAmt, branchNo, payType, payType, 1, payAmt, cashierNO, cashierNO, type, shiftNumber,
                    memoType.Replace("0#", "").Replace("1#", ""), saleId);
            Gfunc.WriteErrorLog("更新收银表:" + update);

            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    // The DTO's payCardNum is overwritten with the global pay card number before
                    // sending, so the caller's object changes too and any value it had set is
                    // replaced.
                    savDto.payCardNum = RetailGlobal.PayCardNum.ToString();
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.SavCardAddAmtByParam(savDto);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            // Returns false without calling the service when offline; the log lines above are
            // written in either case.
            return false;
        }

        /// <summary>
        /// Returns false when offline; otherwise returns the service result, with exceptions
        /// rethrown.
        /// </summary>
        public bool LGQPay(string card_id, string card_no, decimal GWQAmt, string BranchNo, string flowNo, string cashierNO)
        {
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.LGQPay(card_id, card_no, GWQAmt, BranchNo, flowNo, cashierNO);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// The global pay card number is inserted between payType and sendCnt; all other arguments
        /// reach SavCardAddAmtSPayNew in the order given.
        /// </summary>
        public bool SavCardAddAmtByRMBNew(string storeNo, string cashierNO, string shiftNumber, string sheetNo, string cardId, string cardNo,
            decimal addAmt, decimal addAcc, string strRemainAmt, decimal payAmt, string payType,
            string sendCnt, string sendAmt, string memoType, string certCode, int certQty, int certCnt, string saleId, string txtGiftAmt, string tbxSavAmt, string card_type, string strMemoNew)
        {
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.SavCardAddAmtSPayNew(storeNo, cashierNO, shiftNumber, sheetNo, cardId, cardNo, addAmt, addAcc, strRemainAmt, payAmt, payType,
                                        RetailGlobal.PayCardNum.ToString(), sendCnt, sendAmt, memoType, certCode, certQty, certCnt, saleId, txtGiftAmt, tbxSavAmt, card_type, strMemoNew);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null when offline; otherwise returns the service's string for the given plus
        /// number and card.
        /// </summary>
        public string PlusCertValidate(string plusNo, string cardId)
        {
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.PlusCertValidate(plusNo, cardId);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// Passes the amount through unchanged; returns false when offline, and exceptions are
        /// rethrown.
        /// </summary>
        public bool PaySendGWQAmt(string cardId, string cardNo, string branchNo, string flowNO, string cashierNO, decimal sendGWQAmt)
        {
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.PaySendGWQAmt(cardId, cardNo, branchNo, flowNO, cashierNO, sendGWQAmt);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// Packs the arguments into one DTO for the service, together with the area-management
        /// switch, the pay card number and the current sales clerk from RetailGlobal. The service
        /// can report back through mess.
        /// </summary>
        public decimal SavCardPlusAmt(string branchNo, string cardId, string cardNo, string password, decimal payAmt, bool bPayNeedPass,
            string flowNO, string cashierNo, bool bIsStudy, DataSet ds, ref string mess, string memo)
        {
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    var payCardNum = RetailGlobal.PayCardNum.ToString();
                    var dto = new SavCardPlusAmtBySpecialDTO()
                        {
                            branchNo = branchNo,
                            isManageByArea = RetailGlobal.IsVipManageByArea,
                            cardId = cardId,
                            cardNo = cardNo,
                            password = password,
                            payAmt = payAmt,
                            bPayNeedPass = bPayNeedPass,
                            flowNO = flowNO,
                            cashierNo = cashierNo,
                            bIsStudy = bIsStudy,
                            ds = ds,
                            PayCardNum = payCardNum,
                            saleId = RetailGlobal.SaleMan,
                            memo = memo
                        };
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.SavCardPlusAmtBySpecial(dto, ref mess);
                }
                catch (Exception ex)
                {
                    // Exceptions are not rethrown here. mess gets a network-down prefix plus the
                    // exception text, the proxy is disposed, and execution falls through to return
                    // 0.
                    mess = "网络断网，" + ex.Message;
                }
                finally
                {
                    ws.Dispose();
                }
                return new decimal(0);
            }
            // Offline, mess carries the same prefix followed by RetailGlobal.ErrMsg, so both local
            // failure paths return 0 with mess filled.
            mess = "网络断网，" + RetailGlobal.ErrMsg;
            return new decimal(0);
        }

        /// <summary>
        /// The branch comes from RetailGlobal.BranchNo rather than from an argument; returns 0 when
        /// offline.
        /// </summary>
        public decimal GetRechargeSentAmt(decimal RechareAmt, string vip_type)
        {
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetRechargeSentAmt(RechareAmt, RetailGlobal.BranchNo, vip_type);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return new decimal(0);
        }

        /// <summary>
        /// Adds RetailGlobal.BranchNo and a fixed zero as the last argument; returns 0 when
        /// offline.
        /// </summary>
        public decimal GetRechargeSentAcc(decimal RechareAmt, decimal SendAcc, string vip_type)
        {
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetRechargeSentAcc(RechareAmt, SendAcc, RetailGlobal.BranchNo, vip_type, new decimal(0));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return new decimal(0);
        }

        /// <summary>
        /// Uses the same arguments as GetRechargeSentAcc but asks for the count; returns 0 when
        /// offline.
        /// </summary>
        public decimal GetRechargeSentCnt(decimal RechareAmt, decimal SendAcc, string vip_type)
        {
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetRechargeSentCnt(RechareAmt, SendAcc, RetailGlobal.BranchNo, vip_type, new decimal(0));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return new decimal(0);
        }

        /// <summary>
        /// Uses the same argument pattern as GetRechargeSentAcc but returns the matching recharge
        /// setting, or null when offline.
        /// </summary>
        public t_rm_vip_saveset GetRechargeSet(decimal RechareAmt, decimal SendAmt, string vip_type)
        {
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetRechargeSet(RechareAmt, SendAmt, RetailGlobal.BranchNo, vip_type, new decimal(0));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// Runs through ExecuteMethod, whose lambda receives a service proxy. flowId may be null
        /// and is passed on as it is, and the branch is taken from RetailGlobal.
        /// </summary>
        public t_rm_vip_saveset GetRechargeCertBag(decimal RechareAmt, decimal SendAmt, string vip_type,decimal? flowId)
        {
            return ExecuteMethod(ws =>
            {
                return ws.GetRechargeCertBag(RechareAmt, SendAmt, RetailGlobal.BranchNo, vip_type, flowId);
            }, null);
        }

        /// <summary>
        /// 获取在【赠送预约券码】中定义的【储值卡类型】已经设置的列表
        /// </summary>
        /// <param name="RechareAmt"></param>
        /// <returns></returns>
        public DataTable GetUsedRechargeType(decimal RechareAmt,string branchNo,string vip_type)
        {
            // Unlike its neighbours, this method takes the branch number from the branchNo
            // argument, and the call goes through ExecuteMethod with null as the second argument.
            return ExecuteMethod(ws =>
            {
                return ws.GetUsedRechargeType(RechareAmt, branchNo, vip_type);
            }, null);
        }

        /// <summary>
        /// 获取储值卡充值赠送信息（一次性获取，为了加快储值卡充值）
        /// </summary>
        public DataSet GetRechargeSent(decimal rechareAmt, decimal sendmoney, string cardType,decimal realAmt)
        {
            // Starts with an empty DataSet, so the caller gets an empty set rather than null when
            // the cached flag says offline or the call throws.
            DataSet ds = new DataSet();
            if (RetailGlobal.IsConnectonServer)
            {
                try
                {
                    using (PosService ws = new PosService())
                    {
                        // The URL is obtained through RetailGlobal.ServerBll rather than through
                        // this instance's own GetWebUrl.
                        ws.Url = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebPosServicePath);
                        ds = ws.GetRechargeSent(rechareAmt, sendmoney, cardType, RetailGlobal.BranchNo, realAmt);
                    }
                }
                catch (Exception ex)
                {
                    // Only the stack trace is logged; the exception itself is not passed on, and
                    // the empty or partly assigned set is returned.
                    Gfunc.WriteErrorLog(string.Format("获取储值卡充值赠送信息（一次性获取，为了加快储值卡充值）:{0}", ex.StackTrace));
                }
            }
            return ds;
        }

        /// <summary>
        /// Returns null when offline; otherwise returns the service's table for
        /// RetailGlobal.BranchNo, with exceptions rethrown.
        /// </summary>
        public DataTable GetSavingGrant(string BranchNo)
        {
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetSavingGrant(RetailGlobal.BranchNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// Sends RetailGlobal.BranchNo with the date range as given; returns null when offline.
        /// </summary>
        public DataTable GetSavAmt(string BranchNo, DateTime BeginDate, DateTime EndDate)
        {
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.GetSavAmt(RetailGlobal.BranchNo, BeginDate, EndDate);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    ws.Dispose();
                }
            }
            return null;
        }

        public DataTable GetSavFlowQuery(DateTime beginDate, DateTime endDate, string card_id, string flow_no, string branch_no)
        {
            // Starts with an empty table, which is returned as it is when offline. There is no try
            // block here, so exceptions from the call reach the caller directly.
            DataTable dt = new DataTable();
            if (TestConnection())
            {
                PosService ws = new PosService();
                ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                dt = ws.GetSavFlowQuery(beginDate, endDate,card_id,flow_no,branch_no);
            }
            return dt;
        }

        /// <summary>
        /// Builds the same kind of DTO as SavCardPlusAmt, adding the amount and the original pay
        /// count. It uses the same failure handling: any exception or lost connection returns 0,
        /// with mess prefixed by the network-down text.
        /// </summary>
        public decimal SavCardAddAmt(string branchNo, string cardId, string cardNo, decimal addAmt, string flowNO, string cashierN0, int oriPayNum, bool bIsStudy, DataSet ds, ref string mess)
        {
            if (TestConnection())
            {
                PosService ws = new PosService();
                try
                {
                    var dto = new SavCardAddAmtBySpecialDTO()
                        {
                            branchNo = branchNo,
                            isManageByArea = RetailGlobal.IsVipManageByArea,
                            cardId = cardId,
                            cardNo = cardNo,
                            addAmt = addAmt,
                            flowNO = flowNO,
                            cashierN0 = cashierN0,
                            oriPayNum = oriPayNum,
                            bIsStudy = bIsStudy,
                            ds = ds,
                            payCardNum = RetailGlobal.PayCardNum.ToString(),
                            saleId = RetailGlobal.SaleMan
                        };
                    ws.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return ws.SavCardAddAmtBySpecial(dto, ref mess);
                }
                catch (Exception ex)
                {
                    // The exception text is kept in mess, and the method returns 0 below instead
                    // of rethrowing.
                    mess = "网络断网，" + ex.Message;
                }
                finally
                {
                    ws.Dispose();
                }
                return new decimal(0);
            }
            // Offline, the global error message is appended to the same prefix before returning 0.
            mess = "网络断网，" + RetailGlobal.ErrMsg;
            return new decimal(0);
        }
    }
}

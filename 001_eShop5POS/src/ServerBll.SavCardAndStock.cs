/*
 * Forwards point-of-sale requests about stored-value cards, member points and lookups, gift
 * vouchers, deposits, serial numbers and stock to the PosService web service. Each call creates a
 * new PosService, sets its Url from GetWebUrl(RetailGlobal.WebPosServicePath), makes one service
 * call and disposes the proxy. Most methods run only when TestConnection() returns true. A few are
 * gated instead by the shared RetailGlobal.IsConnectonServer flag, which they clear when an
 * exception message shows the remote server could not be reached. When the gate fails, methods
 * return a default value (0, false, "", null or an empty table), while the member and project
 * lookups near the end fall back to the local RetailGlobal.Bll.
 */
using eShop5POS.WebServicePosInfo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using eShop5POS.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// POS与服务器业务交互类
    /// </summary>
    public partial class ServerBll
    {
        #region 储值

        /// <summary>
        /// 储值金充
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="cardId">会员ID</param>
        /// <param name="cardNo">会员号</param>
        /// <param name="addAmt">储值金额</param>
        /// <param name="flowNO">退货零售单号</param>
        /// <param name="cashierN0">收银员</param>
        /// <param name="mess">消息</param>
        public decimal SavCardRerutnAddAmt(string branchNo, string cardId,
            string cardNo, decimal addAmt, string flowNO, string cashierN0, bool bIsStudy, DataTable dtTendVipInfo, ref string mess)
        {
            // Stored-value top-up tied to a return. The server is called only when TestConnection
            // passes. Otherwise mess receives RetailGlobal.ErrMsg and 0 comes back, so a caller
            // that gets 0 should read mess. Exceptions thrown by the server call are rethrown to
            // the caller rather than turned into a message.
            if (TestConnection())
            {
                // A fresh proxy is created for each call and released in the finally block, so no
                // web-service state carries over between calls.
                PosService webService = new PosService();
                try
                {
                    // The URL must be set before the call. GetWebUrl throws when no server address
                    // is configured, and that exception also leaves this method through the
                    // rethrow below.
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Besides the caller's arguments, the area-management flag and the pay card
                    // count (sent in string form) are read from RetailGlobal at call time, so
                    // their current values affect the server-side top-up.
                    return webService.SavCardRerutnAddAmt(branchNo, RetailGlobal.IsVipManageByArea, cardId,
                        cardNo, addAmt, flowNO, cashierN0, bIsStudy, RetailGlobal.PayCardNum.ToString(), dtTendVipInfo, ref mess);
                }
                catch (Exception ex)
                {
                    // Rethrown unchanged: network and server errors become the caller's
                    // responsibility; only a failed connection check is turned into a message.
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            else
            {// 其它情况
                // Offline path: no server call is made, the global error text goes into mess and
                // the top-up amount is reported as 0.
                mess = RetailGlobal.ErrMsg;
                return 0;
            }
        }
        /// <summary>
        /// 储值金充(特殊方式，第一期为储值限额)
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="cardId">会员ID</param>
        /// <param name="cardNo">会员号</param>
        /// <param name="addAmt">储值金额</param>
        /// <param name="flowNO">退货零售单号</param>
        /// <param name="cashierN0">收银员</param>
        /// <param name="mess">消息</param>
        public decimal SavCardRerutnAddAmt(string branchNo, string cardId,
            string cardNo, decimal addAmt, string flowNO, string cashierN0, bool bIsStudy, DataSet ds, ref string mess)
        {
            // This overload never throws. It packs every argument into one DTO, and any failure,
            // whether the connection check or an exception, yields 0 with mess starting with the
            // network-down text. A return of 0 together with a non-empty mess therefore means the
            // top-up did not go through.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    // The DTO carries the same values as the DataTable overload, plus the whole
                    // DataSet and the current salesperson taken from RetailGlobal.SaleMan.
                    SavCardRerutnAddAmtBySpecialDTO Params = new SavCardRerutnAddAmtBySpecialDTO();
                    Params.branchNo = branchNo;
                    Params.isManageByArea = RetailGlobal.IsVipManageByArea;
                    Params.cardId = cardId;
                    Params.cardNo = cardNo;
                    Params.addAmt = addAmt;
                    Params.flowNO = flowNO;
                    Params.cashierN0 = cashierN0;
                    Params.bIsStudy = bIsStudy;
                    Params.ds = ds;
                    // The DTO field is a string, so the numeric PayCardNum is sent in its string
                    // form.
                    Params.payCardNum = RetailGlobal.PayCardNum.ToString();
                    Params.saleId = RetailGlobal.SaleMan;
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.SavCardRerutnAddAmtBySpecial(Params, ref mess);
                }
                catch (Exception ex)
                {
                    // The exception is swallowed and its message appended. The finally block still
                    // disposes the proxy, and control then reaches the return 0 below.
                    mess = "网络断网，" + ex.Message;
                }
                finally
                {
                    webService.Dispose();
                }
                // Reached only after a caught exception, because the successful path returns from
                // inside the try block.
                return 0;
            }
            else
            {// 其它情况
                // The offline result matches the exception result: 0 and a network-down prefix,
                // here followed by the global error text.
                mess = "网络断网，" + RetailGlobal.ErrMsg;
                return 0;
            }
        }

        /// <summary>
        /// 修改储值卡
        /// </summary>
        /// <param name="cardNo">会员号</param>
        ///<param name="cardId">会员ID</param>
        /// <param name="oldPass">原密码</param>
        /// <param name="newPass">新密码</param>
        /// <param name="mess">消息</param>
        public bool SavCardUpdatePass(string cardNo, string cardId, string oldPass,
            string newPass, ref string mess)
        {
            // Changes the stored-value card password on the server, which also fills mess. When
            // the connection check fails, it returns false with the global error message.
            // Exceptions are rethrown.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url =
                        GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.SavCardUpdatePass(cardNo, cardId, oldPass, newPass, ref mess);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            else
            {// 其它情况
                mess = RetailGlobal.ErrMsg;
                return false;
            }
        }

        /// <summary>
        /// 将现储值卡余额减储值卡付款
        /// 计算保存储值卡先保存储值卡付款金额不变，然后进行保存储值卡进行特殊修改
        /// 储值卡付款记录改名储值卡减少金额
        /// </summary>
        /// <param name="flowNo">零售单号</param>
        public bool CheckSavPay(string flowNo, decimal savePayAmt)
        {
            // Unlike most methods here, no connection check runs first. Any failure, including a
            // missing server address in GetWebUrl, is caught and reported as false.
            PosService webService = new PosService();
            // The initial true is never returned as-is: every path either replaces it with the
            // server result or sets it to false in the catch.
            bool bRet = true;
            try
            {
                // An empty card list is sent, so the server gets only the flow number and amount.
                // CheckSaveCard sends the same call with the full flow#card#id list.
                string saveCard = "";
                webService.Url = GetWebUrl(
                    RetailGlobal.WebPosServicePath);
                // The amount is sent as an absolute value, so a refund passed in as -50 is checked
                // as 50.
                bRet = webService.CheckSavPay(flowNo, saveCard, Math.Abs(savePayAmt));
            }
            catch (Exception)
            {
                bRet = false;
            }
            finally
            {
                webService.Dispose();
            }
            return bRet;
        }

        /// <summary>
        /// 检查储值卡付款
        /// </summary>
        public string CheckSaveCard(string flowNo, List<t_rm_payflow> payList)
        {
            // An empty return string means nothing needs attention. Any non-empty string is a
            // prompt whose yes/no wording lets the caller decide whether to go on with settlement.
            string mess = "";
            decimal savePayAmt = 0;
            bool isHave = false;
            // Collects one segment per SAV payment, each starting with a comma. For example, two
            // payments give ",F1#C1#7,F1#C2#-1", where the last part is the card id read from memo
            // or -1.
            string flowNoAndCardNoStr = ""; // 说明[零售单号#储值卡号#储值卡付款对应储值卡的id,...]增加储值卡id为了防止在储值卡退货时保存的储值卡与付款储值卡不一样引起的不检查问题
            string vipIdInPayRecord = "";
            string[] strArray;
            // Only rows whose pay_way is "SAV" take part; every other payment row is skipped.
            foreach (t_rm_payflow payFLow in payList)
            {
                if (payFLow.pay_way == "SAV")// 储值金额需要增充检查
                {
                    // A SAV row with a blank card number ends the scan immediately. The message is
                    // returned before any server call, and amounts already summed are dropped.
                    if (SIString.TryStr(payFLow.pay_card).Trim() == "")
                    {
                        mess = "储值付款检查到异常：未正确记录到储值卡号，建议重新付款！\n选“是”继续结账！\n选“否”取消付款记录再重新付款！";
                        break;
                    }
                    // Amounts are summed with their signs and only the total is made absolute
                    // later, so rows of 100 and -30 are checked as 70.
                    savePayAmt += payFLow.pay_amount;
                    isHave = true;
                    // memo is split on '#' and its second part is taken as the card id. A memo of
                    // "x#123" gives "123"; a memo with no '#' gives "-1".
                    strArray = payFLow.memo.Split('#');
                    if (strArray.Length > 1)
                    {
                        vipIdInPayRecord = strArray[1];
                    }
                    else
                    {
                        vipIdInPayRecord = "-1";
                    }
                    flowNoAndCardNoStr += "," + SIString.TryStr(payFLow.flow_no).Trim() + "#" + SIString.TryStr(payFLow.pay_card).Trim() + "#" + vipIdInPayRecord; //增加储值卡id为了防止在储值卡退货时保存的储值卡与付款储值卡不一样引起的不检查问题
                }
            }
            // Returns early with the missing-card message, or with an empty string when there was
            // no SAV row and so nothing to verify.
            if (mess != "" || !isHave)
            {
                return mess;
            }
            // A failed connection check produces a retry prompt rather than an error verdict,
            // because the payment could not be verified at all.
            if (!TestConnection())
            {
                mess = "储值卡检查：网络不稳定，建议完成后核对储值卡信息！\n选“是”继续结账！\n选“否”重试！";
                return mess;
            }
            PosService webService = new PosService();
            try
            {
                webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                // A false from the server becomes the abnormal-payment prompt; true leaves mess
                // empty, meaning the check passed.
                if (!webService.CheckSavPay(flowNo, flowNoAndCardNoStr, Math.Abs(savePayAmt)))
                {
                    mess = "储值付款检查到异常：可能未正确付款，建议核查储值卡付款情况！\n选“是”继续结账！\n选“否”取消付款！\n请详细核查储值卡付款的实际情况来做处理，\n否则可能会引起收银账款的不准确.";
                }
            }
            catch (Exception)
            {
                // An exception during the check gives the same retry prompt as a failed connection
                // test, so the caller treats both cases alike.
                mess = "储值卡检查：网络不稳定，建议完成后核对储值卡信息！\n选“是”继续结账！\n选“否”重试！";
            }
            finally
            {
                webService.Dispose();
            }
            return mess;
        }

        #endregion 储值

        /// <summary>
        /// 会员本次积分
        /// </summary>
        /// <param name="dataset">数据</param>
        /// <param name="isStore">是否储值</param>
        public decimal GetVipCurConsumeAcc(DataSet dataset, bool isStore)
        {
            // Points for the current sale are requested only while the shared IsConnectonServer
            // flag is set. Otherwise the method returns 0 without trying the server.
            if (RetailGlobal.IsConnectonServer)
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.GetVipCurConsumeAcc(dataset, isStore);
                }
                catch (Exception ex)
                {
                    // When the exception message contains the text for an unreachable remote
                    // server, the shared flag is cleared. Later flag-gated calls in this class
                    // then skip the server until something sets the flag again. The error is
                    // logged and rethrown in every case.
                    if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                    Gfunc.WriteErrorLog(string.Format("获取会员消费本次积分:{0}", ex.Message));
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return 0;
        }

        /// <summary>
        /// 获取会员对应的最后一次会员价
        /// </summary>
        /// <param name="item_no">商品号</param>
        /// <param name="vip_no">会员号</param>
        public decimal getLastVipprice(string item_no,string vip_no)
        {
            // Returns the member's last price for the item from the server. 0 is also what comes
            // back when the connection check fails. Server exceptions are rethrown.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.GetLastVipPrice(item_no,vip_no);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return 0;
        }

        /// <summary>
        /// 用于对于会员积分兑换明细
        /// </summary>
        /// <param name="dtVipGood">会员信息</param>
        /// <param name="branchNo">门店号</param>
        /// <param name="card_id">物理编号</param>
        public int InserGoodsFlow(DataTable dtVipGood, string branchNo, string card_id, string operId,decimal adAcc)
        {
            // Sends point-redemption detail rows, the branch, card id, operator and point amount
            // to the server. The result is the server's integer, or 0 when the connection check
            // fails.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.InserGoodsFlow(dtVipGood, branchNo, card_id,operId, adAcc);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return 0;
        }

        /// <summary>
        /// 用于对于会员积分兑换明细
        /// </summary>
        /// <param name="dtVipGood">会员信息</param>
        /// <param name="branchNo">门店号</param>
        /// <param name="card_id">物理编号</param>
        public int InserGoodsFlow(DataTable dtVipGood, DataTable dtMainItems, string branchNo, string card_id, string operId, decimal adAcc, string memo)
        {
            // Overload that also sends the main item rows and a memo, and calls
            // InserGoodsFlowForEshop5 on the server. The offline result is still 0.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.InserGoodsFlowForEshop5(dtVipGood, dtMainItems, branchNo, card_id, operId, adAcc, memo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return 0;
        }

        /// <summary>
        /// Redemption save that also records a cash part: payment type, payment flow number, cash
        /// amount and salesperson are sent along with the points. It returns the server's integer,
        /// or 0 when the connection check fails, and rethrows exceptions.
        /// </summary>
        public int InserGoodsFlowWithMoney(DataTable dtVipGood, DataTable dtMainItems, string branchNo, string card_id, string operId, decimal adAcc, string payType, string payFlowno, decimal cashAmt, string saleId, string memo)
        {
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.InserGoodsFlowWithMoney(dtVipGood, dtMainItems, branchNo, card_id, operId, adAcc, payType, payFlowno, cashAmt, saleId, memo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return 0;
        }

        /// <summary>
        /// Looks up main items for the given item numbers on the server. When the connection check
        /// fails it returns null rather than an empty table, so callers must test for null.
        /// </summary>
        public DataTable GetAutoConvertMainItems(string[] lstItemNo)
        {
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.GetAutoConvertMainItems(lstItemNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return null;
        }


        /// <summary>
        /// 更新会员的操作信息
        /// </summary>
        /// <param name="cardId">会员ID</param>
        /// <returns></returns>
        public bool UpdateComFlag(string cardId)
        {
            // Updates the member's flag on the server for the current branch, taken from
            // RetailGlobal.BranchNo. Returns false when offline.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.UpdateComFlag(cardId, RetailGlobal.BranchNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// 获取更新会员的操作信息
        /// </summary>
        /// <param name="cardId">会员ID</param>
        /// <returns></returns>
        public string GetOneVipComflag(string cardId)
        {
            // Reads the member's flag value from the server. Returns an empty string when the
            // connection check fails.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.GetOneVipComflag(cardId);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return "";
        }

        /// <summary>
        /// 检查会员ID是否有效
        /// </summary>
        public bool CheckVipCardId(string cardId)
        {
            // Asks the server whether the card id is valid. A false result covers both an invalid
            // id and a failed connection check.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.CheckVipCardId(cardId);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// 获取系统参数密码密码
        /// </summary>
        /// <returns></returns>
        public string GetSysCardPwd()
        {
            // Fetches the system card password from the server. Returns an empty string when the
            // connection check fails.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.GetSysCardPwd();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return "";
        }

        /// <summary>
        /// 获取商品供应商供货方式
        /// </summary>
        public string GetItemSupSaleWay(string branchNo, string itemNo)
        {
            // Gated by the shared flag like GetVipCurConsumeAcc: no request is made while
            // IsConnectonServer is false. An unreachable-server exception clears the flag before
            // it is rethrown.
            if (RetailGlobal.IsConnectonServer)
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.GetItemSupSaleWay(branchNo, itemNo);
                }
                catch (Exception ex)
                {
                    if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return "";
        }

        /// <summary>
        /// 获取商品门店库存
        /// </summary>
        /// <param name="branchNo">门店</param>
        /// <param name="itemNo">商品内码</param>
        /// <returns></returns>
        public decimal GetItemStockQty(string branchNo, string itemNo)
        {
            // This stock read never throws. When the flag is off or any failure occurs it returns
            // 0, and an unreachable-server message also clears the shared flag.
            if (!RetailGlobal.IsConnectonServer)
                return 0;
            try
            {
                // The using block disposes the proxy even when the call throws, before the catch
                // below runs.
                using (PosService webService = new PosService())
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.GetItemStockQty(branchNo, itemNo);
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                {
                    RetailGlobal.IsConnectonServer = false;
                }
                return 0;
            }
        }

        /// <summary>
        /// 获取商品国际条码信息，带有效期管理
        /// </summary>
        /// <returns></returns>
        public DataTable GetItemBarCodeInfoValidDate(string itemNo, string itemBarCode, string branchNo, bool blEmpty)
        {
            // Gated by the shared flag and returns null when the flag is off. Exceptions are
            // rethrown without the message test that clears the flag in the neighbouring
            // flag-gated methods.
            if (RetailGlobal.IsConnectonServer)
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.GetItemBarCodeInfoValidDate(itemNo, itemBarCode, branchNo, blEmpty);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// 获取商品门店条码库存
        /// </summary>
        /// <param name="branchNo">门店</param>
        /// <param name="itemNo">商品内码</param>
        /// <param name="barcode">条码</param>
        /// <returns></returns>
        public decimal GetItemBarcodeStockQty(string branchNo, string itemNo, string barcode)
        {
            // Stock for one barcode of an item at a branch. Returns 0 when the connection check
            // fails; server exceptions are rethrown.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.GetItemBarcodeStockQty(branchNo, itemNo, barcode);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return 0;
        }
        /// <summary>
        /// Stock query filtered by item number, subNo, branch, class number and ppNo, each passed
        /// through unchanged. Returns null when the connection check fails; exceptions are
        /// rethrown.
        /// </summary>
        public DataTable GetStockQuery(string itemNo, string subNo, string branchNO, string clsNo, string ppNo)
        {
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.GetStockQuery(itemNo, subNo, branchNO, clsNo, ppNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// 库存查询
        /// </summary>
        /// <returns></returns>
        public DataTable GetItemStockQueryByKey(string stockNo, string keyQuery, string cashierNo)
        {
            // Keyword stock search run on the server for a stock number and cashier. Returns null
            // when the connection check fails.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.GetItemStockQueryByKey(stockNo, keyQuery, cashierNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// 库存查询
        /// </summary>
        /// <returns></returns>
        public DataTable GetStockQueryByKey(string branchNO, string keyQuery, string cashierNo, string loginBranchNo, string loginTradeType)
        {
            // Keyword stock search that also passes the login branch and trade type through to the
            // server. Returns null when the connection check fails.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.GetStockQueryByKey(branchNO, keyQuery, cashierNo, loginBranchNo, loginTradeType);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// 保存收银员密码为新密码
        /// </summary>
        /// <param name="cashierId"></param>
        /// <param name="nPwd">新密码</param>
        /// <returns></returns>
        public int SetCashierPwd(string cashierId, string nPwd)
        {
            // Password change gated by the shared flag: it returns 0 without contacting the server
            // when the flag is off, and clears the flag on an unreachable-server exception before
            // rethrowing.
            if (RetailGlobal.IsConnectonServer)
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.SetCashierPwd(cashierId, nPwd);
                }
                catch (Exception ex)
                {
                    if (ex.Message.ToString().Contains("无法连接到远程服务器"))
                    {
                        RetailGlobal.IsConnectonServer = false;
                    }
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return 0;
        }

        /// <summary>
        ///  检查用条码方式会员是否存在
        /// </summary>
        /// <returns></returns>
        public int CheckVipExistByCardNo(string cardNo, bool isSav)
        {
            // No connection check is done, so the server is always called. Any failure, including
            // a missing server address in GetWebUrl, reaches the caller as an exception.
            PosService webService = new PosService();
            try
            {
                webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                return webService.CheckVipExistByCardNo(cardNo, isSav);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                webService.Dispose();
            }
        }

        /// <summary>
        /// 通过其他信息判定VIP是否存在
        /// </summary>
        /// <param name="strInput">输入信息</param>
        /// <param name="isSav">是否储值卡结账</param>
        /// <returns>1存在、0不存在、-1出错</returns>
        public int CheckVipExistByOther(string strInput, bool isSav)
        {
            // Same shape as CheckVipExistByCardNo. The doc comment lists 1, 0 and -1 as server
            // answers, but a network failure here surfaces as an exception rather than as -1.
            PosService webService = new PosService();
            try
            {
                webService.Url = GetWebUrl(
                    RetailGlobal.WebPosServicePath);
                return webService.CheckVipExistByOther(
                    strInput, isSav);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                webService.Dispose();
            }
        }

        /// <summary>
        /// 保存更改储值
        /// </summary>
        /// <param name="payWay">储值支付方式</param>
        /// <param name="payAmt">付款金额</param>
        /// <param name="cardId">会员物理标识</param>
        public bool UpdateVipChangeAmt(string payWay, string cardId,
            decimal payAmt, ref double before_amt)
        {
            // before_amt is passed by reference so the server call can write back into it. When
            // the connection check fails it is left untouched and false is returned.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(
                        RetailGlobal.WebPosServicePath);
                    return webService.UpdateVipChangeAmt(
                        payWay, cardId, payAmt, ref before_amt);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            else
            {// 其它情况
                return false;
            }
        }

        #region 礼品券

        /// <summary>
        /// 更新礼品券信息
        /// </summary>
        /// <param name="branchNo">门店</param>
        /// <param name="flowNo">零售单号</param>
        /// <param name="payOper">操作员</param>
        /// <param name="giftcertNo">礼品券内码</param>
        /// <returns></returns>
        public bool UpdateGiftInfo(string branchNo, string flowNo,
            string payOper, string giftcertNo, bool isCertUse, string useCardID)
        {
            // Besides a passing connection check, RetailGlobal.IsStudyFlag must be off. With that
            // flag set, false is returned and no voucher is updated even when the server is
            // reachable.
            if (TestConnection() && !RetailGlobal.IsStudyFlag)
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.UpdateGiftInfo(branchNo, flowNo, payOper,
                        giftcertNo, isCertUse, useCardID);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            else
            {// 其它情况
                return false;
            }
        }


        /// <summary>
        /// 更新礼品券信息
        /// </summary>
        /// <param name="branchNo">门店</param>
        /// <param name="flowNo">零售单号</param>
        /// <param name="payOper">操作员</param>
        /// <param name="giftNos">礼品券内码</param>
        /// <param name="userID">使用人</param>
        /// <returns></returns>
        public bool UpdateGiftInfo(string branchNo, string flowNo,
           string payOper, string giftNos, string userID)
        {
            // This overload does not look at the study flag. It calls UpdateGiftCert with the
            // giftNos string and the user id as given.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.UpdateGiftCert(branchNo, flowNo, payOper,
                        giftNos, userID);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            else
            {// 其它情况
                return false;
            }
        }

        /// <summary>
        /// Calls the server's UpdateGiftInfoRoball for the flow and voucher number. Returns false
        /// when the connection check fails; exceptions are rethrown.
        /// </summary>
        public bool UpdateGiftInfoRoball(string flowNo, string giftcertNo)
        {
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.UpdateGiftInfoRoball(flowNo, giftcertNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            else
            {// 其它情况
                return false;
            }
        }

        /// <summary>
        /// 查询礼品券信息
        /// </summary>
        /// <param name="gift_no">礼品券信息</param>
        /// <param name="branch_no">门店</param>
        /// <param name="card_id">会员ID</param>
        public DataTable QueryGiftItems(string gift_no, string branch_no, string card_id, string gift_type, ref string Msg)
        {
            // Msg is passed by reference into GiftCertL for the server to fill. When the
            // connection check fails, the method returns null and leaves Msg unchanged.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.GiftCertL(gift_no, branch_no, card_id, gift_type, ref Msg);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            else
            {// 其它情况
                return null;
            }
        }

        #endregion 礼品券


        #region 废旧引

        /// <summary>
        /// 保存废旧引信息
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool SaveFJYBill(System.Data.DataTable dt)
        {
            // Sends the whole table to the server in a single call. Returns false when the
            // connection check fails.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.SaveFJYBill(dt);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            else
            {// 其它情况
                return false;
            }
        }

        #endregion 废旧引


        #region 定金

        /// <summary>
        /// 保存定金信息
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool SaveDepositCollect(WebServicePosInfo.t_rm_salespe_info salespe, System.Data.DataTable dt)
        {
            // Sends the header object and its detail table together in one server call. Returns
            // false when the connection check fails.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.SaveDepositCollect(salespe,dt);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            else
            {// 其它情况
                return false;
            }
        }

        /// <summary>
        /// 查询定金信息
        /// </summary>
        /// <param name="branch_no"></param>
        /// <param name="flow_no"></param>
        /// <returns></returns>
        public DataTable GetDepositQuery(string branch_no, string flow_no, string state = "DJ")
        {
            // state defaults to "DJ" and is passed through unchanged. When offline, the method
            // returns an empty DataTable rather than null, so callers can loop over its rows
            // without a null check.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.GetDepositQuery(branch_no, flow_no, state);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            else
            {// 其它情况
                return new DataTable();
            }
        }

        /// <summary>
        /// 更新定金信息
        /// </summary>
        /// <param name="sheetno"></param>
        /// <param name="payno"></param>
        /// <param name="payamount"></param>
        /// <param name="operid"></param>
        /// <returns></returns>
        public bool UpdateDepositStatus(string sheetno, string payno, decimal payamount, string operid)
        {
            // Updates the deposit by sheet number and payment number, with the amount and
            // operator. Returns false when the connection check fails.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.UpdateDepositStatus(sheetno, payno, payamount, operid);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            else
            {// 其它情况
                return false;
            }
        }

        #endregion


        /// <summary>
        /// 网络路径
        /// </summary>
        /// <param name="webPath">网络路径</param>
        /// <returns></returns>
        public string GetWebUrl(string webPath)
        {
            // TryStr is applied before Trim. A blank or whitespace-only _serverUrl throws here,
            // which stops every caller before any request is sent.
            if (SIString.TryStr(_serverUrl).Trim() == string.Empty)
            {
                throw new Exception("服务器地址不能为空！");
            }
            // The base address and webPath are joined directly with no separator added, so any
            // slash between them must come from the configured values. The joined string is
            // trimmed before it is returned.
            return SIString.TryStr(_serverUrl + webPath).Trim();
        }

        /// <summary>
        /// 序列号是否存在
        /// </summary>
        public bool IsExistItemSn(string itemNo, string snNo, ref string mess)
        {
            // No connection check is done. Any exception, including a missing server address,
            // returns false with a confirmation prompt in mess. False with an empty mess is the
            // server's own answer; false with a prompt means the serial could not be checked.
            try
            {
                PosService webService = new PosService();
                webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                bool bValidSN = webService.IsExistItemSn(itemNo, snNo);
                mess = "";
                return bValidSN;
            }
            catch (Exception)
            {
                // The prompt asks the user to confirm, so the caller can still accept the serial
                // number while offline.
                mess = "断网状态不能判断序列号是否有效！是否确认继续使用该序列号？";                
                return false;
            }
        }

        /// <summary>
        /// 序列号是否存在
        /// </summary>
        public bool IsExistItemSnForReturn(string itemNo, string snNo, string returnSrcFlowNo, ref string mess)
        {
            // Same as IsExistItemSn, except that the return's source flow number is also passed to
            // the server call.
            try
            {
                PosService webService = new PosService();
                webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                bool bValidSN = webService.IsExistItemSnForReturn(itemNo, snNo, returnSrcFlowNo);
                mess = "";
                return bValidSN;
            }
            catch (Exception)
            {
                // Same offline prompt and false result as IsExistItemSn.
                mess = "断网状态不能判断序列号是否有效！是否确认继续使用该序列号？";
                return false;
            }
        }

        /// <summary>
        /// 更换会员卡信息
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public DataTable GetTendVipInfo(string cardId, bool isContainOverdue = true)
        {
            // Calls GeteShop5TendVipInfo; isContainOverdue defaults to true. Returns null when the
            // connection check fails; exceptions are rethrown.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(
                        RetailGlobal.WebPosServicePath);
                    return webService.GeteShop5TendVipInfo(cardId, isContainOverdue);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// 查找搜索结果
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public DataTable GetTendVipInfoOfSearch(string cardId, string condition, bool isContainOverdue = true)
        {
            // Search variant that adds a condition string to the card id, with the same overdue
            // default. Returns null when the connection check fails.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.GeteShop5TendVipInfoOfSearch(cardId, condition, isContainOverdue);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return null;
        }



        /// <summary>
        /// 获取所有单号，退货退积分用
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public DataTable GetAllTendVipInfo(string cardId)
        {
            // Returns the server's table of orders for the card, or null when the connection check
            // fails. Exceptions are rethrown.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(
                        RetailGlobal.WebPosServicePath);
                    return webService.GetAllTendVipInfo(cardId);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// 获取所有单商品明细，执行营销活动用
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetAllTendItemInfo(string flowNo)
        {
            // Returns the item details for a flow number from the server, or null when the
            // connection check fails.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.GetAllTendItemInfo(flowNo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// 获取会员健康档案
        /// </summary>
        /// <param name="card_id"></param>
        /// <returns></returns>
        public DataTable GetListVipHealthInfo(string card_id)
        {
            // Returns the member's health records from the server, or null when the connection
            // check fails.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.GetListVipHealthInfo(card_id);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// 会员查询（没有会员状态限制）
        /// </summary>
        /// <param name="cardNo">会员输入条件</param>
        /// <param name="vipFlag">为1时是返回单条记录，为2时，根据输入条件变化返回信息</param>
        /// <param name="vipAccDctType">获取积分抵减方式</param>
        /// <returns></returns>
        public DataTable GetListVipCardNotStatus(string cardNo, int vipFlag, string vipAccDctType)
        {
            // When online, the server also receives the branch and the IsVipLike and VipLikeRange
            // settings from RetailGlobal, and its exceptions are rethrown. Only a failed
            // connection check leads to the local fallback below.
            if (TestConnection())
            {
                PosService webService = new PosService();
                try
                {
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    return webService.GetListVipCardNotStatus(cardNo, vipFlag, vipAccDctType, RetailGlobal.BranchNo, RetailGlobal.IsVipLike, RetailGlobal.VipLikeRange);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    webService.Dispose();
                }
            }
            // For example, vipFlag 2 while offline gives null, while vipFlag 1 while offline is
            // answered from the local RetailGlobal.Bll data.
            if (vipFlag > 1)
                return null;
            return RetailGlobal.Bll.GetListVipCardNotStatus(cardNo, vipFlag, vipAccDctType);
        }

        /// <summary>
        /// Member lookup that never throws. Any exception from the connection test or the service
        /// call is logged, and both that case and a failed connection check fall back to local
        /// data. isAll is sent only to the server, and isKZ only to the local lookup.
        /// </summary>
        public DataTable GetListVipCard(string cardNo, int vipFlag, string vipAccDctType, bool isAll = false, bool isKZ = false)
        {
            // Starts as an empty table but is returned only after a successful server call, which
            // replaces it.
            DataTable dtRet = new DataTable();
            bool blIsSuccess = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    dtRet = webService.GetListVipCard(cardNo, RetailGlobal.IsVipManageByArea, vipFlag, vipAccDctType, RetailGlobal.BranchNo, RetailGlobal.IsVipLike, RetailGlobal.VipLikeRange, isAll);
                    // Set only once the server call has returned, so a null table from the server
                    // still counts as success and is returned as null.
                    blIsSuccess = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex1)
            {
                // Failures from TestConnection, GetWebUrl or the service call all end up here.
                // Only the stack trace is logged, under the "test_connection" tag, and execution
                // falls through to the local lookup.
                RetailGlobal.Bll.WriteEvmetorPayLog(ex1.StackTrace, "test_connection");
            }
            if (!blIsSuccess)
            {
                // Same rule as GetListVipCardNotStatus: offline multi-row requests (vipFlag above
                // 1) give null, and single-record requests go to local data.
                if (vipFlag > 1)
                    return null;
                return RetailGlobal.Bll.GetListVipCard(cardNo, vipFlag, vipAccDctType, isKZ);
            }
            else
            {
                return dtRet;
            }
        }

        /// <summary>
        /// Same server-then-local pattern for GetVASProject data, keyed by payment way, branch and
        /// operator. Local data is used whenever the server path is skipped or throws.
        /// </summary>
        public DataTable GetVASProject(string payWay, string branchNo, string operId)
        {
            DataTable dtRet = new DataTable();
            bool blIsSuccess = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    dtRet = webService.GetVASProject(payWay, branchNo, operId);
                    blIsSuccess = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex1)
            {
                // Logged the same way as in GetListVipCard, after which the local RetailGlobal.Bll
                // result is returned.
                RetailGlobal.Bll.WriteEvmetorPayLog(ex1.StackTrace, "test_connection");
            }
            if (!blIsSuccess)
                return RetailGlobal.Bll.GetVASProject(payWay, branchNo, operId);
            else
                return dtRet;
        }

        /// <summary>
        /// Rent projects for a branch. The server is tried first and the local RetailGlobal.Bll
        /// otherwise; errors are logged, not thrown.
        /// </summary>
        public DataTable GetRentProject(string branchNo)
        {
            DataTable dtRet = new DataTable();
            bool blIsSuccess = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    dtRet = webService.GetRentProject(branchNo);
                    blIsSuccess = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex1)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex1.StackTrace, "test_connection");
            }
            if (!blIsSuccess)
                return RetailGlobal.Bll.GetRentProject(branchNo);
            else
                return dtRet;
        }

        /// <summary>
        /// Rent projects for a flow number and card number, with the same server-first,
        /// local-fallback handling and logging.
        /// </summary>
        public DataTable GetRentProjectByFlowNo(string flowNo, string card_no)
        {
            DataTable dtRet = new DataTable();
            bool blIsSuccess = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    dtRet = webService.GetRentProjectByFlowNo(flowNo, card_no);
                    blIsSuccess = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex1)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(ex1.StackTrace, "test_connection");
            }
            if (!blIsSuccess)
                return RetailGlobal.Bll.GetRentProjectByFlowNo(flowNo, card_no);
            else
                return dtRet;
        }

        /// <summary>
        /// Unlike the other fallback lookups, this one has no local source. Any failure or failed
        /// connection check gives an empty string, the same value as an empty answer from the
        /// server.
        /// </summary>
        public string GetListVipCardForBranch(string cardId)
        {
            string strRet = "";
            bool blIsSuccess = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    strRet = webService.GetListVipCardForBranch(cardId);
                    blIsSuccess = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex1)
            {
                // Logged like the other lookups; the empty string below is then returned.
                RetailGlobal.Bll.WriteEvmetorPayLog(ex1.StackTrace, "test_connection");
            }
            if (!blIsSuccess)
                return "";
            else
                return strRet;
        }

        /// <summary>
        /// 复制代码（GetListVipCard）校验服务器间是否相同，专用于储值卡时判断是划线代码还是有发卡门店不同代码（仅专用于储值卡）
        /// </summary>
        /// <param name="cardNo">会员输入条件</param>
        /// <param name="vipFlag">为1时是返回单条记录，为2时，根据输入条件变化返回信息</param>
        /// <param name="vipAccDctType">获取积分抵减方式</param>
        /// <returns></returns>
        public DataTable GetListVipCardAlone(string cardNo, int vipFlag, string vipAccDctType, bool isAll = false, bool isKZ = false)
        {
            // Same body as GetListVipCard, but online it calls the server's GetListVipCardAlone.
            // The offline fallback still uses the local GetListVipCard, so the separate server
            // check happens only while online.
            DataTable dtRet = new DataTable();
            bool blIsSuccess = false;
            try
            {
                if (TestConnection())
                {
                    PosService webService = new PosService();
                    webService.Url = GetWebUrl(RetailGlobal.WebPosServicePath);
                    // Passes the same arguments as GetListVipCard: area flag, vipFlag, deduction
                    // type, branch, IsVipLike, VipLikeRange and isAll.
                    dtRet = webService.GetListVipCardAlone(cardNo, RetailGlobal.IsVipManageByArea, vipFlag, vipAccDctType, RetailGlobal.BranchNo, RetailGlobal.IsVipLike, RetailGlobal.VipLikeRange, isAll);
                    blIsSuccess = true;
                    webService.Dispose();
                }
            }
            catch (Exception ex1)
            {
                // Failures are logged under the "test_connection" tag and then lead to the local
                // fallback, exactly as in GetListVipCard.
                RetailGlobal.Bll.WriteEvmetorPayLog(ex1.StackTrace, "test_connection");
            }
            if (!blIsSuccess)
            {
                // While offline, vipFlag above 1 gives null, and a single-record request is
                // answered by the local lookup with isKZ.
                if (vipFlag > 1)
                    return null;
                return RetailGlobal.Bll.GetListVipCard(cardNo, vipFlag, vipAccDctType, isKZ);
            }
            else
            {
                return dtRet;
            }
        }
    }
}

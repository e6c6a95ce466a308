/*
 * Implements the retail POS side of SXKeZhi on top of KzMemberBase. It covers enabling and
 * initialising SXKeZhi, member lookup, deposit and pickup of stored goods, order self-delivery and
 * its return, and pay, refund and cancel during settlement. Most entry points run the same gate of
 * cashier grant, server connectivity and KZValidateCheck before they call SXKeZhi. Instance fields
 * carry one settlement: InitKezhiPaying resets them, LoadTradeInfo uploads the sale, KezhiPay
 * starts the trade and BeginSubmit hands it over. SXKeZhi_SubmitCompleted and OnTdMemberCallback
 * record flow-number to order-number pairs in KzMemberFactory.UpdateKzFlag, and
 * InvokeComplementByBefore reads KezhiVar.UpdateKzFlagList to stamp kz_no and kz_flag onto the
 * flows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using KzMemberPay.Model;
using KzMemberPay.Command;
using SIXUN.KeZhi.Model.BO;
using SIXUN.KeZhi;
using System.Threading;

namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 零售版客至会员接口
    /// </summary>
    public class KzMember : KzMemberBase
    {
        #region 构造

        /// <summary>
        /// Set once LoadTradeInfo has passed the sale to SXKeZhi.LoadTrade. While it is true, a
        /// later LoadTradeInfo call skips the upload for a by-sheet return or when the pay list
        /// already holds a pay way that IsKezhiPay accepts; in every other case the trade is
        /// rebuilt and uploaded again. InitKezhiPaying clears it at the start of each settlement.
        /// </summary>
        private bool isLoadKzInfo = false;
        public KzMember(SysVersions version) : base(version)
        {
        }
        #endregion

        #region 全局

        /// <summary>
        /// 启用客至时，先销售订单再按【客至功能】
        /// </summary>
        private KTrade trade;
        /// <summary>
        /// True from a successful SXKeZhi.BeginSubmit call in BeginSubmit until InitKezhiPaying
        /// clears it; IsBeginSubmit reports this value to the caller.
        /// </summary>
        private bool isBeginSubmit = false;
        /// <summary>
        /// The DTO of the self-delivery or self-delivery return in progress. SXKeZhi invokes
        /// DeliveryHandlerGoods with only a KDeliveryResult, so the callback reads the member, the
        /// flow factories and the UI hooks from this field. It is overwritten by each
        /// KZPosSelfDelivery and KZPosSelfDeliveryReturn call and is not cleared anywhere in this
        /// class.
        /// </summary>
        private KezhiPosSelfDeliveryDTO PosSelfDeliveryKz;
        /// <summary>
        /// Marks that an SXKeZhi refund has been started in the current transaction. KezhiPay and
        /// KezhiReturn set it on the return path, BeginSubmit clears it, and IsKezhiReturning
        /// returns it. InitKezhiPaying does not reset it, so it survives into the next settlement
        /// until BeginSubmit runs.
        /// </summary>
        private bool isKezhiPaying = false;
        //自提流水的销售方式：A 自提，B 自提退货
        private char deliverySellWay = 'A';


        /// <summary>
        /// Runs the base initialisation first; its result is returned unchanged. When
        /// KezhiVar.EnableNewPayKeZhi is on, an optional KezhiSettCallback can switch
        /// RetailGlobal.EnableNewPayKeZhi off. After that the SXKeZhi controller is enabled or
        /// disabled according to KZValidateCheck. Any exception is logged and rethrown to the
        /// caller.
        /// </summary>
        public override bool InitGlobal()
        {
            try
            {
                bool init = base.InitGlobal();
                if (init && KezhiVar.EnableNewPayKeZhi)
                {
                    #region 根据配置判断是否启用

                    // The handler is read once into a local. When none is set,
                    // RetailGlobal.EnableNewPayKeZhi is left exactly as it was.
                    KezhiSettHandler settCallback = KezhiSettCallback;
                    if (settCallback != null)
                    {
                        try
                        {
                            KezhiCallbackResultDTO ret = settCallback();
                            WriteLog(ret, "InitGlobal kezhiSettCallback");
                            // The flag stays true only if it was already true and the callback
                            // returned a non-null result with success set. A null result or
                            // success=false turns it off. An exception from the callback is only
                            // logged and leaves the flag untouched.
                            if (RetailGlobal.EnableNewPayKeZhi && ret != null && ret.success)
                            {
                                RetailGlobal.EnableNewPayKeZhi = true;
                            }
                            else
                            {
                                RetailGlobal.EnableNewPayKeZhi = false;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            WriteLog(ex, "kezhiSettCallback");
                        }
                    }
                    #endregion
                }
                // Checked again after the callback. When the flag is off, SXKeZhi.Enable, the
                // version and the SubmitCompleted subscription are not touched by this method.
                if (KezhiVar.EnableNewPayKeZhi)
                {
                    WriteLogByResult(KezhiVar, init, "InitGlobal");
                    //是否需要启用
                    if (KZValidateCheck())
                    {
                        // KZValidateCheck decides whether SXKeZhi is actually enabled. A failed
                        // check still runs InitKezhiController(false), so the version string is
                        // set and Enable is cleared.
                        InitKezhiController(true);
                    }
                    else
                    {
                        InitKezhiController(false);
                    }
                }
                return init;
            }
            catch (Exception ex)
            {
                WriteLog(ex, "InitGlobal");
                throw ex;
            }
        }

        /// <summary>
        /// 客至控制器
        /// </summary>
        /// <param name="isTrue"></param>
        private void InitKezhiController(bool isTrue)
        {
            // SXKeZhi.Enable is what Init, KezhiCancel, KezhiReturn, LoadTradeInfo and
            // KezhiGetTradeMemberInfo test before they do any work. Version is "2" when
            // KezhiVar.IsKzPlatformPos is set and "1" otherwise.
            SXKeZhi.Enable = isTrue;
            SXKeZhi.Version = KezhiVar.IsKzPlatformPos ? "2" : "1";

            if (KezhiVar.EnableNewPayKeZhi)
            {
                string eventSubscribeAdditionInfo = "Bind => SXKeZhi_SubmitCompleted";
                WriteLog(eventSubscribeAdditionInfo, "InitKezhiController");
                // Removing before adding leaves a single subscription of this instance's handler
                // even when InitGlobal runs more than once. Without the removal, a second
                // initialisation would make each completed submit write its UpdateKzFlag entry and
                // database update twice.
                SXKeZhi.SubmitCompleted -= new Action<KResult>(SXKeZhi_SubmitCompleted);
                SXKeZhi.SubmitCompleted += new Action<KResult>(SXKeZhi_SubmitCompleted);
            }
            else
            {
                // When the feature is off only the removal runs, so a handler bound by an earlier
                // initialisation stops receiving SubmitCompleted.
                SXKeZhi.SubmitCompleted -= new Action<KResult>(SXKeZhi_SubmitCompleted);
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="init"></param>
        public override void Init(IInitDTO init)
        {
            try
            {
                // Passes the branch, operator and POS ids to SXKeZhi.Init only when both the
                // feature flag and SXKeZhi.Enable are on. InitKezhiController, called from
                // InitGlobal, sets Enable, and while it is false this method does nothing.
                if (KezhiVar.EnableNewPayKeZhi && SIXUN.KeZhi.SXKeZhi.Enable)
                {
                    SIXUN.KeZhi.SXKeZhi.Init(init.branchNo, init.operId, init.posId);
                    string eventSubscribeAdditionInfo = string.Format("Init => {0},{1},{2}", init.branchNo, init.operId, init.posId);
                    WriteLog(eventSubscribeAdditionInfo, "Init");
                }

            }
            catch (Exception ex)
            {
                WriteLog(ex, "Init");
                throw ex;
            }
        }

        #endregion

        #region 配置变化

        /// <summary>
        /// Handles the "客至功能" menu entry: validates through KezhiValidate, then calls SXKeZhi.Open.
        /// A failed Open result is only shown to the user and the method still reports success. An
        /// exception from Open goes to KezhiThrowEx and reports failure. With the feature flag off,
        /// the method returns success without doing anything.
        /// </summary>
        public override KezhiChangeConfigResultDTO ChangeConfig(KezhiChangeConfigDTO config)
        {
            KezhiChangeConfigResultDTO ret = new KezhiChangeConfigResultDTO();
            ret.success = true;
            try
            {
                if (KezhiVar.EnableNewPayKeZhi)
                {
                    ret = KezhiValidate<KezhiChangeConfigDTO, KezhiChangeConfigResultDTO>(config, "客至功能");
                    if (!ret.success)
                    {
                        WriteLogByResult(config, ret, "ChangeConfig");
                        return ret;
                    }
                    KResult openKz;
                    try
                    {
                        openKz = SXKeZhi.Open();
                        WriteLog(openKz, "ChangeConfig");
                        if (openKz != null && openKz.Success == false)
                        {
                            MessageBox.Show(openKz.Message, RetailGlobal.AppTitle);
                        }
                    }
                    catch (Exception ex)
                    {
                        KeZhiErrorDTO errex = new KeZhiErrorDTO();
                        errex.ErrorType = KeZhiErrorType.Kezhi;
                        errex.Error = ex;
                        errex.MethodName = "ChangeConfig";
                        KezhiThrowEx(errex);
                        ret.success = false;
                        // When the exception text is the localized .NET message for a missing
                        // dictionary key, the user is also told to check the SXKeZhi
                        // configuration.
                        if (ex.Message.Contains("给定关键字不在字典中"))
                        {
                            config.ShowMessage("请检查客至配置！");
                        }
                        return ret;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors raised outside the Open call, such as from KezhiValidate, go to
                // ThrowExError and end as a failed result instead of propagating.
                ThrowExError(ex);
                ret.success = false;
                return ret;
            }
            return ret;
        }

        #endregion

        #region 客至寄存取货

        /// <summary>
        /// 寄存提货
        /// </summary>
        /// <param name="kz">是否寄存，Type--2 寄存  3取货</param>
        /// <returns></returns>
        public override KezhiGetStorageGoodsResultDTO KZGetStorageGoods(KezhiGetStorageGoodsDTO kz)
        {
            // Deposit (Type "2") and pickup (Type "3") share one flow. PaymentMethod.StorageGoods
            // returns a preview of the goods, the goods are written locally as stock rows, and
            // only then is the operation confirmed. If the local write does not complete, the
            // previewed goods are handed back. Any Type other than "2" takes the pickup branches
            // when saving, rolling back and confirming.
            KezhiGetStorageGoodsResultDTO ret = new KezhiGetStorageGoodsResultDTO();
            ret.success = true;
            string Msg = string.Empty;
            string cashierNo = RetailGlobal.CashierNo;
            string out_msg = string.Empty;
            // The cashier must hold the RetailGlobal.KzUse grant. cashierNo and out_msg are passed
            // by ref, and on refusal out_msg carries the text shown to the user.
            if (!Gfunc.PosCheckGrant(ref cashierNo, RetailGlobal.KzUse, ref out_msg))
            {
                kz.SetNeedSpecial(false);
                kz.ShowMessage(out_msg);
                MessageBox.Show(out_msg, RetailGlobal.AppTitle);
                ret.success = false;
                return ret;
            }
            // Deposit and pickup need the server connection; offline they stop with a
            // type-specific message before anything is sent to SXKeZhi.
            if (!RetailGlobal.IsConnectonServer)
            {
                if (kz.Type == "2")
                {
                    Msg = "断网状态下不能使用[客至寄存]功能！";
                }
                else
                {
                    Msg = "断网状态下不能使用[客至取货]功能！";
                }
                kz.SetNeedSpecial(false);
                kz.ShowMessage(Msg);
                MessageBox.Show(Msg, RetailGlobal.AppTitle);
                ret.success = false;
                return ret;
            }
            // KZValidateCheck must pass as well. The same three-step gate of grant, connection and
            // registration opens KZPosSelfDelivery and KezhiVipInfo.
            if (!KZValidateCheck())
            {
                Msg = "您的客至未注册用户或申请点数已被占满，系统使用受限，为了不影响系统使用，请尽快联系客至销售人员处理！";
                kz.SetNeedSpecial(false);
                kz.ShowMessage(Msg);
                MessageBox.Show(Msg, RetailGlobal.AppTitle);
                ret.success = false;
                return ret;
            }
            try
            {
                PaymentMethod kzMemberPayment = new PaymentMethod();
                StorageCardRet ret1 = new StorageCardRet();
                // The first call, with no third argument, returns the preview, and a retCode of
                // "0" means success. After the local write, the finally block calls the same
                // method again with ret1 to confirm, so ret1 must stay intact until then.
                ret1 = kzMemberPayment.StorageGoods(kz.Type,"");//寄存
                WriteLogByResult(kz, ret1, "StorageGoods");
                if (ret1 != null && ret1.retCode == "0")
                {
                    //将预览流水保存到该机器上
                    StorageGetOutInfo storage = ret1.result;
                    if (storage != null)
                    {
                        // Set true only after SavePosJcItemStock returns, and then the finally
                        // block confirms the operation. It stays false when no local item matches,
                        // no line has a positive quantity, or an exception occurs, and the finally
                        // block then rolls the goods back. A rollback without an exception still
                        // ends the method with success true.
                        bool isRollback = false;
                        try
                        {
                            //客至流水都销售类型，寄存或取货时，返回变为退货数据
                            List<ConfirmStorageGoods> confirmGoods = storage.GoodsList;
                            // The goods numbers are gathered so the local item data for all of
                            // them comes from one GetListJcItemData call.
                            List<string> No = new List<string>();
                            foreach (var g in confirmGoods)
                            {
                                No.Add(g.fGoodsNum);
                            }
                            DataTable items = RetailGlobal.Bll.GetListJcItemData(No);
                            if (items != null && items.Rows.Count > 0)
                            {
                                List<It_rm_saleflow> listsale = new List<It_rm_saleflow>();// 销售单
                                foreach (var g in confirmGoods)
                                {
                                    // One sale line is built per preview entry. The inner loop
                                    // fills it from the local row whose item_no equals fGoodsNum,
                                    // and an entry without a matching row produces no line.
                                    It_rm_saleflow saleItem = kz.CreateSaleFlowHandler();
                                    foreach (DataRow drItem in items.Rows)
                                    {
                                        if (SIString.TryStr(drItem["item_no"]) == g.fGoodsNum)
                                        {
                                            saleItem.item_no = SIString.TryStr(drItem["item_no"]);
                                            saleItem.item_flag = SIString.TryStr(drItem["combine_sta"]);
                                            // Any item_stock value other than "1" is stored as
                                            // "0".
                                            saleItem.item_stock = SIString.TryStr(drItem["item_stock"]) == "1" ? "1" : "0";
                                            saleItem.branch_no = RetailGlobal.StoreNo;//门店
                                            saleItem.sale_qnty = g.fStorageCount * 1;//数量
                                            saleItem.BarcodeQty = g.fStorageCount * 1 ; //扫码数量
                                            saleItem.oper_id = RetailGlobal.CashierNo;//收银员
                                            saleItem.oper_date = DateTime.Now;//时间
                                            saleItem.memo = storage.KzSheetCode;//客至单号bill_code
                                            // e.g. an fVipPrice of 1250 gives 12.50. cost_price is
                                            // set to the same value as sale_price.
                                            saleItem.sale_price = saleItem.cost_price = ((decimal)g.fVipPrice) / 100;//网店取得是分，除以100才是Decimal类型的元
                                            // Lines with zero or negative quantity are dropped, so
                                            // a preview made only of such lines leads to the
                                            // rollback path.
                                            if (saleItem.sale_qnty > 0)
                                            {
                                                listsale.Add(saleItem);
                                            }
                                        }
                                    }
                                }
                                //调用接口，将未提取商品【预览记录到本地】
                                if (listsale.Count > 0)
                                {
                                    #region 按退货保存
                                    // The lines are copied into an untyped DataTable named
                                    // saleflow, which SavePosJcItemStock receives; values are
                                    // stored as they are found on the sale line.
                                    System.Data.DataTable saleflow = new System.Data.DataTable("saleflow");
                                    saleflow.Columns.Add("flow_id");
                                    saleflow.Columns.Add("flow_no");//流水号
                                    saleflow.Columns.Add("branch_no");//门店
                                    saleflow.Columns.Add("item_no");//商品条码
                                    saleflow.Columns.Add("memo");//客至单号
                                    saleflow.Columns.Add("sale_price");//价格
                                    saleflow.Columns.Add("sale_qnty");//数量
                                    saleflow.Columns.Add("sell_way");//销售方式
                                    saleflow.Columns.Add("oper_id");//收银员
                                    saleflow.Columns.Add("sale_man");//营业员
                                    saleflow.Columns.Add("oper_date");//时间
                                    saleflow.Columns.Add("stock_flag");//是否计算库存
                                    saleflow.Columns.Add("item_barcode");//条码
                                    saleflow.Columns.Add("produce_date");//生产日期
                                    saleflow.Columns.Add("valid_date");//失效日期
                                    saleflow.Columns.Add("com_no");//交班流水
                                    saleflow.Columns.Add("Item_Sn_No");//序列号
                                    foreach (var sale in listsale)
                                    {
                                        DataRow dr = saleflow.NewRow();
                                        dr["flow_id"] = sale.flow_id;
                                        dr["flow_no"] = sale.flow_no;
                                        dr["branch_no"] = sale.branch_no;
                                        dr["item_no"] = sale.item_no;
                                        dr["memo"] = sale.memo;
                                        dr["sale_price"] = sale.sale_price;
                                        // The sale_qnty column takes BarcodeQty, which was set to
                                        // fStorageCount above.
                                        dr["sale_qnty"] = sale.BarcodeQty;
                                        dr["sell_way"] = sale.sell_way;
                                        dr["oper_id"] = sale.oper_id;
                                        dr["sale_man"] = sale.sale_man;
                                        dr["oper_date"] = sale.oper_date;
                                        dr["stock_flag"] = sale.item_stock;
                                        dr["item_barcode"] = sale.item_barcode;
                                        dr["produce_date"] = sale.produce_date;
                                        dr["valid_date"] = sale.valid_date;

                                        //特殊字段
                                        DataTable dtBarcode = RetailGlobal.ServerBll.GetItemBarCodeInfo(sale.item_no, sale.item_barcode, sale.branch_no, true);
                                        // Barcode rows from the server override the dates, and
                                        // with several rows the last one wins. When a row has no
                                        // date, or no rows come back, the date becomes
                                        // DateTime.Now, but only for lines with a non-empty
                                        // item_barcode; otherwise the value copied from the sale
                                        // line stays.
                                        if (dtBarcode != null && dtBarcode.Rows.Count > 0)
                                        {
                                            foreach (DataRow drB in dtBarcode.Rows)
                                            {
                                                //有效期后台有开启效验磅称的最大有效期
                                                if ((DBNull.Value != drB["produce_date"] && !string.IsNullOrWhiteSpace(Convert.ToString(drB["produce_date"]))))
                                                {
                                                    dr["produce_date"] = Convert.ToDateTime(drB["produce_date"]);
                                                }
                                                else
                                                {
                                                    if (!string.IsNullOrEmpty(sale.item_barcode))
                                                    {
                                                        dr["produce_date"] = DateTime.Now;
                                                    }
                                                }
                                                if ((DBNull.Value != drB["valid_date"] && !string.IsNullOrWhiteSpace(Convert.ToString(drB["valid_date"]))))
                                                {
                                                    dr["valid_date"] = Convert.ToDateTime(drB["valid_date"]);
                                                }
                                                else
                                                {
                                                    if (!string.IsNullOrEmpty(sale.item_barcode))
                                                    {
                                                        dr["valid_date"] = DateTime.Now;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (!string.IsNullOrEmpty(sale.item_barcode))
                                            {
                                                dr["produce_date"] = DateTime.Now;
                                                dr["valid_date"] = DateTime.Now;
                                            }
                                        }
                                        // com_no is filled from the sale line's tempStr.
                                        dr["com_no"] = sale.tempStr;
                                        saleflow.Rows.Add(dr);
                                    }
                                    // The second argument selects deposit (true, Type "2") or
                                    // pickup (false).
                                    if (kz.Type == "2")
                                    {
                                        RetailGlobal.ServerBll.SavePosJcItemStock(saleflow, true);//客至寄存
                                    }
                                    else
                                    {
                                        RetailGlobal.ServerBll.SavePosJcItemStock(saleflow, false);//客至取货
                                    }

                                    #endregion
                                    // Reached only after the save has returned, which switches the
                                    // finally block from rollback to confirmation.
                                    isRollback = true;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            isRollback = false;
                            // Rethrown after marking rollback. The finally block runs first and
                            // hands the goods back, then the outer catch reports the failure to
                            // the user.
                            throw ex;
                        }
                        finally
                        {
                            if (!isRollback)
                            {
                                // A deposit rollback sends storage.GoodsList through
                                // ReturnStorageCard. A failed rollback is only shown to the user;
                                // it does not change the result of the method.
                                ConfirmStorageGoodsCardModel retRollback = new ConfirmStorageGoodsCardModel();
                                retRollback.cardList = new List<ConfirmStorageGoods>();
                                if (kz.Type == "2")
                                {
                                    //确认失败回滚
                                    List<ConfirmStorageGoods> list = storage.GoodsList;
                                    retRollback.cardList = list;
                                    StorageCardRet ret2 = kzMemberPayment.ReturnStorageCard(retRollback, "");//商品回滚

                                    WriteLogByResult(retRollback, ret2, "ReturnStorageCard");
                                    if (ret2 == null || ret2.retCode != "0")
                                    {
                                        Msg = "客至回滚寄存失败！" + (ret2 == null ? string.Empty : ret2.msg);
                                        kz.SetNeedSpecial(false);
                                        MessageBox.Show(Msg, RetailGlobal.AppTitle);
                                    }
                                }
                                else
                                {
                                    //确认失败回滚
                                    PickUpGoods retRollback1 = new PickUpGoods();
                                    // A pickup rollback sends storage.PickUpcardList through
                                    // ReturnPickUpGoods instead of GoodsList.
                                    retRollback1.cardList = new List<PickUpGoodsModel>();
                                    List<PickUpGoodsModel> list = storage.PickUpcardList;
                                    retRollback1.cardList = list;
                                    StorageCardRet ret2 = kzMemberPayment.ReturnPickUpGoods(retRollback1, "");//商品回滚
                                    WriteLogByResult(retRollback1, ret2, "ReturnPickUpGoods");
                                    if (ret2 == null || ret2.retCode != "0")
                                    {
                                        Msg = "客至回滚取货失败！" + (ret2 == null ? string.Empty : ret2.msg);
                                        kz.SetNeedSpecial(false);
                                        MessageBox.Show(Msg, RetailGlobal.AppTitle);
                                    }
                                }
                            }
                            else
                            {
                                //记录完成后确认回传数据 寄存2 取货3
                                if (kz.Type == "2")
                                {
                                    // Confirmation repeats StorageGoods with the type and the
                                    // preview result ret1. Its return value is not checked, so a
                                    // failed confirmation still leaves success true.
                                    kzMemberPayment.StorageGoods("2", "", ret1);
                                }
                                else
                                {
                                    kzMemberPayment.StorageGoods("3", "", ret1);
                                }
                            }
                        }


                    }
                }
                else
                {
                    // A null result or a retCode other than "0" ends here with the returned msg
                    // appended. For a Type other than "2" or "3", Msg stays empty.
                    if (kz.Type == "2")
                    {
                        Msg = "客至寄存失败！" + (ret1 == null ? string.Empty : ret1.msg);
                    }
                    else if (kz.Type == "3")
                    {
                        Msg = "客至取货失败！" + (ret1 == null ? string.Empty : ret1.msg);
                    }
                    kz.ShowMessage(Msg);
                    kz.SetNeedSpecial(false);
                    MessageBox.Show(Msg, RetailGlobal.AppTitle);
                    ret.success = false;
                    return ret;
                }
            }
            catch (Exception e)
            {
                // Exceptions land here, including one rethrown from the local save after the
                // rollback has already run, and the method ends with a failed result.
                if (kz.Type == "2")
                {
                    Msg = "客至寄存失败！" + e.Message;
                }
                else if (kz.Type == "3")
                {
                    Msg = "客至取货失败！" + e.Message;
                }
                WriteLog(e, "KZGetStorageGoods");
                kz.ShowMessage(Msg);
                kz.SetNeedSpecial(false);
                MessageBox.Show(Msg, RetailGlobal.AppTitle);
                ret.success = false;
                return ret;
            }
            return ret;
        }

        #endregion

        #region 客至订单自提

        /// <summary>
        /// Self-delivery of an SXKeZhi order. After the shared gate, it makes sure no other member
        /// is attached to the sale, then calls SXKeZhi.DeliveryGoods with DeliveryHandlerGoods as
        /// the callback; that callback writes the local sale and pay flows. The result returned
        /// here is taken from the KResult of DeliveryGoods.
        /// </summary>
        public override KezhiPosSelfDeliveryResultDTO KZPosSelfDelivery(KezhiPosSelfDeliveryDTO kz)
        {
            KezhiPosSelfDeliveryResultDTO ret = new KezhiPosSelfDeliveryResultDTO();
            ret.success = true;
            //先扫一次
            PosSelfDeliveryKz = kz;
            string Msg = string.Empty;
            string cashierNo = RetailGlobal.CashierNo;
            string out_msg = string.Empty;
            if (!Gfunc.PosCheckGrant(ref cashierNo, RetailGlobal.KzUse, ref out_msg))
            {
                kz.SetNeedSpecial(false);
                kz.ShowMessage(out_msg);
                MessageBox.Show(out_msg, RetailGlobal.AppTitle);
                ret.success = false;
                return ret;
            }
            if (!RetailGlobal.IsConnectonServer)
            {
                Msg = "断网状态下不能使用[客至订单自提]功能！";
                MessageBox.Show(Msg, RetailGlobal.AppTitle);
                kz.SetNeedSpecial(false);
                kz.ShowMessage(Msg);
                MessageBox.Show(Msg, RetailGlobal.AppTitle);
                ret.success = false;
                return ret;
            }
            if (!KZValidateCheck())
            {
                Msg = "您的客至未注册用户或申请点数已被占满，系统使用受限，为了不影响系统使用，请尽快联系客至销售人员处理！";
                kz.SetNeedSpecial(false);
                kz.ShowMessage(Msg);
                MessageBox.Show(Msg, RetailGlobal.AppTitle);
                ret.success = false;
                return ret;
            }
            try
            {
                #region 当前模式是否为退货模式

                // A regular member on the sale must be removed first. On Yes, FunKeyVipSale(false,
                // ...) is called and the sale is checked again; if the member is still attached,
                // or the user answers No, self-delivery is abandoned.
                if (kz.IsVipSale())
                {
                    kz.SetNeedSpecial(false);
                    if (MessageBox.Show("已存在当前系统会员，是否继续操作？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        kz.FrmMain.FunKeyVipSale(false, VipInfoHandlerSale);
                        if (kz.IsVipSale())
                        {
                            ret.message = "不取消已有会员，取消自提";
                            ret.success = false;
                            WriteLog(kz.FrmMain.VipInfo, "KZPosSelfDelivery");
                            return ret;
                        }
                    }
                    else
                    {
                        ret.message = "不取消已有会员，取消自提";
                        ret.success = false;
                        WriteLog(kz.FrmMain.VipInfo, "KZPosSelfDelivery");
                        return ret;
                    }
                }
                // An SXKeZhi member on the sale is cleared with ClearMemberKezhi on Yes; No
                // abandons self-delivery.
                if (kz.IsKzVipSale())
                {
                    if (MessageBox.Show("是否取消当前客至会员的交易？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        kz.FrmMain.ClearMemberKezhi();
                    }
                    else
                    {
                        ret.message = "不取消已有客至会员，取消自提";
                        ret.success = false;
                        WriteLog(kz.FrmMain.MemberKeZhi, "KZPosSelfDelivery");
                        return ret;
                    }
                }

                #endregion

                //自提
                KResult mallPayResult = SXKeZhi.DeliveryGoods(new SXKeZhi.DeliveryHandler(DeliveryHandlerGoods));
                WriteLog(mallPayResult, "KZPosSelfDelivery");

                // A null KResult is reported as a plain failure. Otherwise its LogicCode and
                // Message are copied into the result before Success is checked, so the caller sees
                // them on success too.
                if (mallPayResult == null)
                {
                    Msg = "自提失败！";
                    ret.message = Msg;
                    MessageBox.Show(Msg, RetailGlobal.AppTitle);
                    ret.success = false;
                    return ret;
                }

                ret.LogicCode = mallPayResult.LogicCode;
                ret.message = mallPayResult.Message;

                if (mallPayResult.Success == false)
                {
                    Msg = mallPayResult.Message;
                    kz.SetNeedSpecial(false);
                    kz.ShowMessage(Msg);
                    MessageBox.Show(Msg, RetailGlobal.AppTitle);
                    ret.success = false;
                    return ret;
                }
            }
            catch (Exception ex)
            {
                KeZhiErrorDTO errex = new KeZhiErrorDTO();
                errex.ErrorType = KeZhiErrorType.Kezhi;
                errex.Error = ex;
                errex.MethodName = "KZPosSelfDelivery";
                // Exceptions go to KezhiThrowEx tagged as SXKeZhi errors, and the call reports
                // failure.
                KezhiThrowEx(errex);
                ret.success = false;
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// 自提回调
        /// </summary>
        /// <param name="ret"></param>
        /// <returns></returns>
        private bool DeliveryHandlerGoods(KDeliveryResult ret)
        {
            // Called by SXKeZhi with the order to hand over. It builds one local bill from the
            // order and returns true once the bill is saved, unless printing throws. It relies on
            // PosSelfDeliveryKz having been set by the caller, and it takes sell_way from
            // deliverySellWay, so a self-delivery return reuses it with 'B'.
            WriteLogByResult(PosSelfDeliveryKz, ret, "DeliveryHandlerGoods");
            string result = string.Empty;
            try
            {
                string branchNo = ret.BranchNo;
                string kzNo = ret.KzNo;
                List<KItem> itemList = ret.Items;
                List<KPayment> paylist = ret.PayList;
                var mobile = ret.Mobile;
                // Both the item list and the pay list must be non-empty; if either is empty, the
                // callback stops before anything is written.
                if (itemList == null || itemList.Count == 0)
                {
                    result = "客至订单自提失败！返回订单明细为空！";
                    WriteLog(result, "DeliveryHandlerGoods");
                    PosSelfDeliveryKz.SetNeedSpecial(false);
                    MessageBox.Show(result, RetailGlobal.AppTitle);
                    return false;
                }
                if (paylist == null || paylist.Count == 0)
                {
                    result = "客至订单自提失败！返回订单付款信息为空！";
                    WriteLog(result, "DeliveryHandlerGoods");

                    PosSelfDeliveryKz.SetNeedSpecial(false);
                    MessageBox.Show(result, RetailGlobal.AppTitle);
                    return false;
                }
                /***************业务逻辑公共部分 START****************/

                #region 获取会员

                MemberKeZhiDTO vipInfo = null;
                // With a mobile number, the member is resolved through the DTO's
                // DeliveryGoodsAsMember delegate, and vipInfo stays null if no delegate is set.
                // Without a mobile number, the SXKeZhi member already on the sale is used.
                if (!string.IsNullOrWhiteSpace(mobile))
                {
                    DeliveryGoodsAsMember memberMethod = PosSelfDeliveryKz.DeliveryGoodsAsMember;
                    if (memberMethod != null)
                    {
                        vipInfo = memberMethod(PosSelfDeliveryKz, mobile);
                    }
                }
                else
                {
                    vipInfo = PosSelfDeliveryKz.GetMemberKeZhi();
                }

                #endregion

                List<It_rm_saleflow> listsale = new List<It_rm_saleflow>();// 销售单
                List<It_rm_payflow> listpay = new List<It_rm_payflow>();// 付款单

                //生成流水号
                string flowNo = Gfunc.GetFlowNo();
                // The flow and random numbers are taken before the lines are built.
                // Gfunc.SetFlowNo is called only after SavePosBill succeeds.
                string randNo = Gfunc.GetRandNo();
                // One timestamp is shared by all sale and pay lines of the bill.
                DateTime nowTime = DateTime.Now;
                decimal payAmountTmp = 0;
                //用于累计明细,每条明细自增加1
                int flow_id_count = 1;

                #region 营业员获取

                string slaerId = string.Empty;
                // The salesperson comes from the last item's SaleId. e.g. items with SaleId "01"
                // then "" give "", which falls back to RetailGlobal.SaleMan.
                foreach (var item in itemList)
                {
                    slaerId = item.SaleId;
                }
                if (string.IsNullOrWhiteSpace(slaerId))
                {
                    slaerId = RetailGlobal.SaleMan.Trim();
                }
                string slaerName = RetailGlobal.Bll.GetSalerName(slaerId);
                // An id unknown to the local salesperson list is replaced by "9999" after a
                // message. This also applies when the id came from the RetailGlobal.SaleMan
                // fallback.
                if (string.IsNullOrWhiteSpace(slaerName))
                {
                    PosSelfDeliveryKz.SetNeedSpecial(false);
                    result = string.Format("自提信息所选营业员【{0}】在当前档案中不存在，将记录为9999(默认营业员)。", slaerId);
                    WriteLog(result, "DeliveryHandlerGoods");
                    MessageBox.Show(result, RetailGlobal.AppTitle);
                    slaerId = "9999";
                }

                #endregion

                #region 销售明细 It_rm_saleflow

                try
                {
                    foreach (var item in itemList)
                    {
                        It_rm_saleflow saleItem = PosSelfDeliveryKz.CreateSaleFlowHandler();
                        saleItem.item_no = item.ItemNo;//商品条码
                        saleItem.source_price = SIString.TryDec(item.OriPrice);
                        saleItem.sale_price = SIString.TryDec(item.SalePrice);
                        saleItem.sale_qnty = SIString.TryDec(item.Qty);
                        saleItem.sell_way = deliverySellWay;//销售,默认A；销售方式  0 未知  A 正常销售  B 客至退货原单  C 挂零销售  Y 批发

                        #region 数值金额修正
                        // sale_money is price times quantity, rounded further down to two places
                        // away from zero. e.g. 3.335 × 3 = 10.005 becomes 10.01.
                        saleItem.sale_money = saleItem.sale_price * saleItem.sale_qnty;
                        #endregion

                        // flow_id numbers the sale lines from 1; the counter is reset to 1 before
                        // the pay lines are numbered.
                        saleItem.flow_id = flow_id_count;//序号
                        flow_id_count++;
                        saleItem.flow_no = flowNo;//流水号
                        saleItem.branch_no = RetailGlobal.StoreNo;//门店
                        saleItem.oper_date = nowTime;//时间
                        //营业员
                        if (saleItem.sale_man == "")
                        {
                            // Only a sale_man equal to the empty string is replaced by the
                            // resolved salesperson.
                            saleItem.sale_man = slaerId;
                        }
                        decimal saleRate = 0;
                        if (!string.IsNullOrEmpty(slaerId))
                        {
                            saleRate = RetailGlobal.Bll.GetSalerSaleRate(slaerId);
                        }
                        saleItem.sale_rate = saleRate;//营业员提成比例，整单取一个
                        saleItem.oper_id = RetailGlobal.CashierNo;//收银员
                        saleItem.posid = RetailGlobal.PosId;
                        if (saleItem.spec_flag == null)
                        {
                            saleItem.spec_flag = String.Empty;
                        }
                        //会员
                        if (vipInfo == null || string.IsNullOrWhiteSpace(vipInfo.memberId))
                        {
                            // Lines carry the member's mobile and id only when vipInfo has a
                            // non-blank memberId; otherwise both are emptied.
                            saleItem.card_no = string.Empty;
                            saleItem.card_id = string.Empty;
                        }
                        else
                        {
                            saleItem.card_no = vipInfo.mobileNo;
                            saleItem.card_id = vipInfo.memberId;
                        }
                        //四舍五入获取金额
                        saleItem.sale_money = Math.Round(saleItem.sale_money, 2, MidpointRounding.AwayFromZero);
                        saleItem.memo = kzNo;//客至单号
                        saleItem.kz_flag = "0";
                        listsale.Add(saleItem);
                        //统计付款总金额，
                        payAmountTmp += saleItem.sale_money;
                    }

                }
                catch (Exception ex)
                {
                    WriteLog(ex, "DeliveryHandlerGoods.SaleList");
                    // The error text is written into the KDeliveryResult passed in, and false is
                    // returned before anything is saved.
                    ret.Message = ex.Message;
                    PosSelfDeliveryKz.SetNeedSpecial(false);
                    MessageBox.Show("自提订单销售信息错误！", RetailGlobal.AppTitle);
                    return false;
                }

                #endregion

                #region 付款明细 It_rm_payflow

                flow_id_count = 1;
                try
                {
                    foreach (var payitem in paylist)
                    {
                        It_rm_payflow payflow = PosSelfDeliveryKz.CreatePayFlowHandler();
                        payflow.pay_way = payitem.PayTypeCode;
                        payflow.pay_amount = SIString.TryDec(payitem.PayAmt);//付款金额
                        // Every pay line carries the same sale_amount, the sum of the rounded sale
                        // lines. e.g. lines of 10.01 and 5.00 give 15.01 on each pay line.
                        payflow.sale_amount = SIString.TryDec(payAmountTmp);//应收金额 实际应付金额
                        payflow.sell_way = deliverySellWay;//销售营业原 A 退货退货原 B 挂零单 C 兑券  D 批发单 E'
                        payflow.coin_rate = 1;//汇率
                        payflow.coin_no = "RMB";//币种
                        payflow.flow_id = flow_id_count;//序号
                        payflow.flow_no = flowNo;//流水号
                        payflow.rdm_no = randNo;//随机号
                        payflow.branch_no = RetailGlobal.StoreNo;//门店
                        payflow.oper_date = nowTime;//时间
                        payflow.oper_id = RetailGlobal.CashierNo;//收银员
                        payflow.card_id = "";//扣额券卡号
                        payflow.vip_no = "";//会员卡代码需要写入
                        // The memo separates a self-delivery return (deliverySellWay 'B', set by
                        // ReturnDeliveryHandlerGoods) from a normal self-delivery. Both other1 and
                        // kz_no carry the order number.
                        payflow.memo = deliverySellWay == 'B' ? "客至自提退货" : "客至订单自提";//备注
                        payflow.other1 = kzNo;//客至流水号
                        payflow.kz_no = kzNo;//客至单号

                        listpay.Add(payflow);
                        flow_id_count++;
                    }
                }
                catch (Exception ex)
                {
                    WriteLog(ex, "DeliveryHandlerGoods.PayList");
                    ret.Message = ex.Message;
                    PosSelfDeliveryKz.SetNeedSpecial(false);
                    MessageBox.Show("自提订单付款信息错误！", RetailGlobal.AppTitle);
                    return false;
                }

                #endregion

                #region 保存到单据

                try
                {
                    // Sale lines and pay lines are saved together under flowNo with the resolved
                    // salesperson. A failure here returns false, and the flow number is not
                    // advanced.
                    RetailGlobal.Bll.SavePosBill(
                        flowNo.Trim()
                        , RetailGlobal.StoreNo
                        , RetailGlobal.CounterNo.Trim()
                        , slaerId
                        , RetailGlobal.ShiftNumber.Trim()
                        , RetailGlobal.PosId
                        , RetailGlobal.CashierNo
                        , null
                        , listsale
                        , listpay
                        );
                    // The saved flow number is written into the KDeliveryResult before
                    // Gfunc.SetFlowNo runs.
                    ret.FlowNo = flowNo;
                    Gfunc.SetFlowNo();
                }
                catch (Exception ex)
                {
                    WriteLog(ex, "DeliveryHandlerGoods.SaveBill");
                    ret.Message = ex.Message;
                    PosSelfDeliveryKz.SetNeedSpecial(false);
                    MessageBox.Show("自提订单保存订单到本地数据发生错误！", RetailGlobal.AppTitle);
                    return false;
                }

                #endregion

                #region 打印

                // Printing runs only when FrmMain reports the self-delivery print flag. A false
                // result only shows printer.Message, while an exception returns false even though
                // the bill is already saved.
                if (PosSelfDeliveryKz != null && PosSelfDeliveryKz.FrmMain != null)
                {
                    try
                    {
                        if (PosSelfDeliveryKz.FrmMain.IsKezhiPrinter(KezhiPrinterFlag.IsKezhiDelivery))
                        {
                            KezhiPrinterDTO printer = new KezhiPrinterDTO();
                            printer.FlowNo = flowNo;
                            printer.PringFlag = KezhiPrinterFlag.IsKezhiDelivery;
                            WriteLog(printer, "DeliveryHandlerGoods.PrintPayInfo");
                            bool isprinter = PosSelfDeliveryKz.FrmMain.PrintPayInfo(printer);
                            if (!isprinter)
                            {
                                PosSelfDeliveryKz.FrmMain.ShowMessage( string.Format("打印失败，错误信息:{0}",printer.Message));
                            }
                            WriteLogByResult(printer, isprinter, "DeliveryHandlerGoods.PrintPayInfo");
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteLog(ex, "DeliveryHandlerGoods.PrintPayInfo");
                        ret.Message = ex.Message;
                        PosSelfDeliveryKz.SetNeedSpecial(false);
                        MessageBox.Show("自提订单打印时发生错误！", RetailGlobal.AppTitle);
                        return false;
                    }

                }
                #endregion

                /***************业务逻辑公共部分 END****************/
            }
            catch (Exception ex)
            {
                // Any other exception is logged without a message box, and the callback returns
                // false.
                WriteLog(ex, "DeliveryHandlerGoods");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 客至自提退货：退回本机已自提的商城订单，按自提流程记一张退货流水(sell_way B)
        /// </summary>
        public override KezhiPosSelfDeliveryResultDTO KZPosSelfDeliveryReturn(KezhiPosSelfDeliveryDTO kz)
        {
            // This path uses KezhiValidate instead of the explicit grant and connection checks
            // used by KZPosSelfDelivery. It does not look at the member already on the sale before
            // calling SXKeZhi.ReturnDeliveryGoods.
            KezhiPosSelfDeliveryResultDTO ret = KezhiValidate<KezhiPosSelfDeliveryDTO, KezhiPosSelfDeliveryResultDTO>(kz, "客至自提退货");
            if (!ret.success)
            {
                return ret;
            }
            PosSelfDeliveryKz = kz;
            try
            {
                KResult mallReturnResult = SXKeZhi.ReturnDeliveryGoods(new SXKeZhi.DeliveryHandler(ReturnDeliveryHandlerGoods));
                WriteLog(mallReturnResult, "KZPosSelfDeliveryReturn");
                // Success requires a non-null KResult with Success set; a null one gets the fixed
                // "自提退货失败！" message. Messages are shown only on failure.
                ret.success = mallReturnResult != null && mallReturnResult.Success;
                ret.message = mallReturnResult == null ? "自提退货失败！" : mallReturnResult.Message;
                if (!ret.success && !string.IsNullOrEmpty(ret.message))
                {
                    kz.SetNeedSpecial(false);
                    kz.ShowMessage(ret.message);
                    MessageBox.Show(ret.message, RetailGlobal.AppTitle);
                }
            }
            catch (Exception ex)
            {
                KeZhiErrorDTO errex = new KeZhiErrorDTO();
                errex.ErrorType = KeZhiErrorType.Kezhi;
                errex.Error = ex;
                errex.MethodName = "KZPosSelfDeliveryReturn";
                KezhiThrowEx(errex);
                ret.success = false;
            }
            return ret;
        }

        /// <summary>
        /// 自提退货回调：原单须是本机按客至单号记下的自提流水
        /// </summary>
        private bool ReturnDeliveryHandlerGoods(KDeliveryResult ret)
        {
            // The order number is mapped to a local source flow whose pay rows must exist. When no
            // source flow is found, GetReturnPay is not called and the return is refused with a
            // message.
            string srcFlowNo = RetailGlobal.Bll.GetReturnSrcFlowNoByKezhiCode(ret.KzNo);
            string srcFlowNoNew = string.Empty;
            List<It_rm_payflow> srcPay = string.IsNullOrWhiteSpace(srcFlowNo) ? null : RetailGlobal.Bll.GetReturnPay(RetailGlobal.BranchNo, srcFlowNo, ref srcFlowNoNew);
            if (srcPay == null || srcPay.Count == 0)
            {
                string result = string.Format("本机没有客至订单【{0}】的自提流水，不能退货！", ret.KzNo);
                WriteLog(result, "ReturnDeliveryHandlerGoods");
                PosSelfDeliveryKz.SetNeedSpecial(false);
                MessageBox.Show(result, RetailGlobal.AppTitle);
                return false;
            }
            // deliverySellWay is switched to 'B' only while DeliveryHandlerGoods runs. The finally
            // block restores 'A' even if the handler throws, so a later self-delivery is not
            // written as a return.
            deliverySellWay = 'B';
            try
            {
                return DeliveryHandlerGoods(ret);
            }
            finally
            {
                deliverySellWay = 'A';
            }
        }

        #endregion

        #region 客至会员

        /// <summary>
        /// Uses the same gate as the other entry points, except that offline use is allowed when
        /// KezhiVar.KzVipOffline is set. The DTO's FunKeyVipSale(true, ...) then runs the member
        /// login with VipInfoHandlerSale as the lookup.
        /// </summary>
        public override KezhiVipInfoResultDTO KezhiVipInfo(KezhiVipInfoDTO kz)
        {
            KezhiVipInfoResultDTO ret = new KezhiVipInfoResultDTO();
            ret.success = true;
            #region 客至会员
            string Msg = string.Empty;
            string cashierNo = RetailGlobal.CashierNo;
            string out_msg = string.Empty;
            if (!Gfunc.PosCheckGrant(ref cashierNo, RetailGlobal.KzUse, ref out_msg))
            {
                kz.SetNeedSpecial(false);
                kz.ShowMessage(out_msg);
                MessageBox.Show(out_msg, RetailGlobal.AppTitle);
                ret.success = false;
                return ret;
            }
            if (!RetailGlobal.IsConnectonServer && !KezhiVar.KzVipOffline)
            {
                Msg = string.Format("断网状态下不能使用{0}！", "【客至会员】");
                kz.SetNeedSpecial(false);
                kz.ShowMessage(Msg);
                MessageBox.Show(Msg, RetailGlobal.AppTitle);
                ret.success = false;
                return ret;
            }
            if (!KZValidateCheck())
            {
                Msg = "您的客至未注册用户或申请点数已被占满，系统使用受限，为了不影响系统使用，请尽快联系客至销售人员处理！";
                kz.SetNeedSpecial(false);
                kz.ShowMessage(Msg);
                MessageBox.Show(Msg, RetailGlobal.AppTitle);
                ret.success = false;
                return ret;
            }
            #endregion
            try
            {
                kz.FunKeyVipSale(true, VipInfoHandlerSale);
            }
            catch (Exception ex)
            {
                ThrowExError(ex);
                ret.success = false;
                return ret;
            }
            return ret;
        }
        /// <summary>
        /// 客至会员回调
        /// </summary>
        private MemberKeZhiDTO VipInfoHandlerSale(object args)
        {
            MemberKeZhiDTO mem = new MemberKeZhiDTO();
            // The branch passed to SXKeZhi is the store number when KezhiVar.IsStoreNo is set, and
            // the branch number otherwise. GetMemberInfo, LoadTradeInfo and OnTdMemberCallback
            // make the same choice.
            string branchNo =  KezhiVar.IsStoreNo ?RetailGlobal.StoreNo : RetailGlobal.BranchNo;
            KMember km = SXKeZhi.LoginMember(branchNo);
            WriteLog(km, "VipInfoHandlerSale");
            // A null member from LoginMember makes the handler return null instead of an empty
            // member.
            if (km == null)
            {
                return null;
            }
            mem = KezhiKmToMember(km);
            return mem;
        }

        /// <summary>
        /// 客至会员信息转换为会员对象
        /// </summary>
        /// <param name="km"></param>
        /// <returns></returns>
        private MemberKeZhiDTO KezhiKmToMember(KMember km)
        {
            // Copies KMember into MemberKeZhiDTO field by field. PlanNos becomes saleProjectList,
            // which KezhiGetPromotions later uses to add promotion plans, and KzNo becomes
            // CurrKzNo.
            MemberKeZhiDTO mem = new MemberKeZhiDTO();
            mem.birthday = km.Birthday;
            mem.integral = km.Point;
            mem.Balance = km.AccountBalance;
            mem.level = km.Level;
            mem.levelCode = km.TypeId;
            mem.memberId = km.MemberId;
            mem.mobileNo = km.Mobile;
            mem.Mobile2 = km.Mobile2;
            mem.name = km.Name;
            mem.discountflag = km.DiscountFlag;
            mem.saleProjectList = km.PlanNos;
            mem.PrintInfo = km.PrintInfo;
            mem.CurrKzNo = km.KzNo;
            return mem;
        }

        /// <summary>
        /// 客至会员 By 管理平台电话
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public override KezhiGetMemberInfoResultDTO GetMemberInfo(KezhiGetMemberInfoDTO kz)
        {
            KezhiGetMemberInfoResultDTO ret = new KezhiGetMemberInfoResultDTO();
            ret.success = true;
            string Msg = string.Empty;
            try
            {
                MemberKeZhiDTO vipInfo = new MemberKeZhiDTO();
                string branchNo = KezhiVar.IsStoreNo ? RetailGlobal.StoreNo : RetailGlobal.BranchNo;
                // kz.card_id is the lookup key. A null member, or one without MemberId, is
                // reported as a failure with a message rather than as an exception.
                KMember km = SXKeZhi.GetMemberInfo(kz.card_id, branchNo);
                WriteLogByResult(kz, km, "GetMemberInfo");
                if (km == null || string.IsNullOrEmpty(km.MemberId))
                {
                    ret.success = false;
                    ret.message = string.Format("没有查找到会员【{0}】", kz.card_id);
                    kz.ShowMessage(ret.message);
                    return ret;
                }

                vipInfo = KezhiKmToMember(km);
                ret.MemberKezhi = vipInfo;
            }
            catch (Exception ex)
            {
                ThrowExError(ex);
                ret.success = false;
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// 清空客至会员
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public override bool ClearMemberInfo(KezhiClearMemberInfoDTO kz)
        {
            // Clears the SXKeZhi member only when the feature is on, and reports true either way.
            if (KezhiVar.EnableNewPayKeZhi)
            {
                kz.ClearMemberKezhi();
            }
            return true;
        }

        #endregion

        #region 客至付款

        /// <summary>
        /// 是否已开始付款
        /// </summary>
        /// <returns></returns>
        public override bool IsBeginSubmit()
        {
            return isBeginSubmit;
        }

        /// <summary>
        /// 客至付款开始回调
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public override KezhiBeginSubmitResultDTO BeginSubmit(KezhiBeginSubmitDTO kz)
        {
            // Starts SXKeZhi's submit for the finished transaction. An exchange (GetIsCHA) skips
            // SXKeZhi and still reports success. Offline use or a failed KZValidateCheck returns
            // failure before any call is made.
            KezhiBeginSubmitResultDTO ret = new KezhiBeginSubmitResultDTO();
            ret.success = true;
            string Msg = string.Empty;
            try
            {
                if (!RetailGlobal.IsConnectonServer)
                {
                    Msg = "断网状态下不能使用客至功能！";
                    kz.SetNeedSpecial(false);
                    kz.ShowMessage(Msg);
                    ret.message = Msg;
                    ret.success = false;
                    return ret;
                }
                if (!KZValidateCheck())
                {
                    Msg = "您的客至未注册用户或申请点数已被占满，系统使用受限，为了不影响系统使用，请尽快联系客至销售人员处理！";
                    kz.SetNeedSpecial(false);
                    kz.ShowMessage(Msg);
                    ret.message = Msg;
                    ret.success = false;
                    return ret;
                }
                if (!kz.GetIsCHA())
                {
                    //执行开启
                    try
                    {
                        ActionLogByKzCurr(kz, "BeginSubmit");
                        // isBeginSubmit is set only after SXKeZhi.BeginSubmit returns without
                        // throwing.
                        SXKeZhi.BeginSubmit();
                        isBeginSubmit = true;
                        #region 是否从客至传会员
                        if (kz.GetIsSale())
                        {
                            List<It_rm_payflow> paylist = kz.GetPayList();
                            bool havePayKz = false;
                            if (paylist != null)
                            {
                                // The trade member is taken from SXKeZhi only when this sale has
                                // at least one pay line that IsKezhiPay accepts after trimming and
                                // upper-casing pay_way. Otherwise TradeMember is only logged.
                                havePayKz = paylist.Exists(r => IsKezhiPay(SIString.TryStr(r.pay_way).Trim().ToUpper()));
                            }
                            if (SXKeZhi.TradeMember == null || havePayKz == false)
                            {
                                WriteLog(SXKeZhi.TradeMember, "BeginSubmit TradeMember KezhiKmToMember");
                            }
                            else
                            {
                                MemberKeZhiDTO km = KezhiKmToMember(SXKeZhi.TradeMember);
                                WriteLog(km, "BeginSubmit TradeMember KezhiKmToMember");
                                if (km != null && !string.IsNullOrWhiteSpace(km.memberId))
                                {
                                    kz.FrmMain.SetKeZhiMemberSaleState(km);
                                    kz.FrmMain.SetScreenForKeZhiMember();
                                }
                                // The thread blocks for one second here, only on the path where
                                // TradeMember is set and an SXKeZhi pay line exists, whether or
                                // not the member had an id.
                                Thread.Sleep(1000);
                            }
                        }
                        // Clears the refund marker for sales and returns that reach this point, so
                        // IsKezhiReturning reports false afterwards.
                        isKezhiPaying = false;
                        #endregion 是否从客至传会员
                        return ret;

                    }
                    catch (Exception ex)
                    {
                        WriteLog(ex, "BeginSubmit");
                        // Rethrown to the outer catch, which turns it into a failed result
                        // carrying the exception message.
                        throw ex;
                    }

                }
                Msg = "换货时不提交流水到客至";
                ret.message = Msg;
                ret.success = true;
                return ret;
            }
            catch (Exception ex)
            {
                WriteLog(ex, "BeginSubmit");
                ret.message = ex.Message;
                ret.success = false;
                return ret;
            }
        }

        /// <summary>
        /// 客至付款回调
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public override KezhiPayResultDTO KezhiPay(KezhiPayDTO kz)
        {
            // Runs an SXKeZhi payment or refund inside settlement. After a series of guards,
            // LoadTradeInfo uploads the sale, SXKeZhi.StartTrade collects the money,
            // OnTdMemberCallback attaches the member and order number, and each returned pay way
            // is booked through kz.SetPayAmt. Any exception is logged and reported as failure.
            KezhiPayResultDTO ret = new KezhiPayResultDTO();
            ret.success = true;
            ret.PayAmt = kz.PayAmt;
            // StartTrade receives GetTotalPayedAmt, not kz.PayAmt. ret.PayAmt starts as kz.PayAmt
            // and is replaced by the sum actually returned.
            decimal BalancePayAmt = kz.GetTotalPayedAmt();
            try
            {
                string Msg = string.Empty;
                string cashierNo = RetailGlobal.CashierNo;
                string out_msg = string.Empty;
                if (!Gfunc.PosCheckGrant(ref cashierNo, RetailGlobal.KzUse, ref out_msg))
                {
                    kz.SetNeedSpecial(false);
                    kz.ShowMessage(out_msg);
                    MessageBox.Show(out_msg, RetailGlobal.AppTitle);
                    ret.success = false;
                    return ret;
                }

                #region 基础验证

                if (!RetailGlobal.IsConnectonServer)
                {
                    Msg = "断网状态下，不能使用客至支付!";
                    kz.ShowMessage(Msg);
                    ret.message = Msg;
                    ret.success = false;
                    return ret;
                }
                if (!KZValidateCheck())
                {
                    Msg = "您的客至未注册，系统使用受限，为了不影响系统使用，请尽快联系客至销售人员处理！";
                    kz.SetNeedSpecial(false);
                    kz.ShowMessage(Msg);
                    ret.message = Msg;
                    ret.success = false;
                    return ret;
                }
                // Without an SXKeZhi member, the cashier may still continue after a Yes/No prompt;
                // only the decision is logged.
                if (kz.FrmMain.MemberKeZhi == null || string.IsNullOrWhiteSpace(kz.FrmMain.MemberKeZhi.memberId))
                {
                    Msg = "当前客至信息为空，享受前台会员优惠必须在付款前登陆客至会员，否则不能享受会员优惠！";
                    kz.SetNeedSpecial(false);
                    kz.ShowMessage(Msg);
                    string msgFormat = string.Format("{0}\n\r是否继续进行客至付款？", Msg);
                    DialogResult dr = MessageBox.Show(msgFormat, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (dr != DialogResult.Yes)
                    {
                        ret.message = Msg;
                        ret.success = false;
                        return ret;
                    }
                    else
                    {
                        WriteLog(Msg, "Question MemberKeZhi");
                    }
                }
                // A return may use SXKeZhi only when it is a return by sheet.
                if (kz.GetIsReturn() && !kz.GetIsReturnBySheet())
                {
                    Msg = "非按单退货，不能退客至！";
                    kz.ShowMessage(Msg);
                    ret.message = Msg;
                    ret.success = false;
                    return ret;
                }
                List<It_rm_payflow> plist = kz.GetPayList();
                // Two pay-list rules apply. Any SXKeZhi pay line blocks a second use, and on a
                // return any other pay line blocks an SXKeZhi refund. So a return needs an empty
                // pay list; e.g. one cash line on a return fails the second rule.
                foreach (It_rm_payflow pflow in plist)
                {
                    if (IsKezhiPay(pflow.pay_way))
                    {
                        Msg = "该笔交易中已经使用过客至,不能继续使用.请选择其它支付方式!";
                        kz.ShowMessage(Msg);
                        ret.message = Msg;
                        ret.success = false;
                        return ret;
                    }
                    if (kz.GetIsReturn() && !IsKezhiPay(pflow.pay_way))
                    {
                        Msg = "该笔交易中已经使用了其它支付方式，不能再使用客至退款!";
                        kz.ShowMessage(Msg);
                        ret.message = Msg;
                        ret.success = false;
                        return ret;
                    }
                }

                // A refund already started in this transaction (isKezhiPaying) cannot be started
                // again.
                if (kz.GetIsReturn() && IsKezhiReturning())
                {
                    Msg = "当前交易已使用客至退款!";
                    kz.ShowMessage(Msg);
                    ret.message = Msg;
                    ret.success = false;
                    return ret;
                }
                if (kz.GetIsCHA())
                {
                    Msg = "换货模式下不能使用客至支付！";
                    kz.ShowMessage(Msg);
                    ret.message = Msg;
                    ret.success = false;
                    return ret;
                }
                #endregion

                #region 开始付款
                KezhiLoadTradeDTO loadDTO = new KezhiLoadTradeDTO(Gfunc, RetailGlobal);
                loadDTO.GetFrm(kz);
                // LoadTradeInfo uploads the sale lines first. Only a non-null result with
                // success=false stops the payment.
                KezhiLoadTradeResultDTO loadret = LoadTradeInfo(loadDTO);
                WriteLogByResult(loadDTO, loadret, "KezhiPay.LoadTradeInfo");
                if (loadret != null && loadret.success == false)
                {
                    ret.success = false;
                    return ret;
                }
                KResult StartTrade = null;
                // The sale and return branches call StartTrade with the same BalancePayAmt; only
                // the log tag differs.
                if (kz.GetIsSale())
                {
                    StartTrade = SXKeZhi.StartTrade(BalancePayAmt);
                    WriteLogByResult(BalancePayAmt, StartTrade, "StartTrade.Sale");
                }
                else
                {
                    //传入返回金额
                    StartTrade = SXKeZhi.StartTrade(BalancePayAmt);
                    WriteLogByResult(BalancePayAmt, StartTrade, "StartTrade.Return");
                }

                // A null result and Cancel both count as the user cancelling and set IsCancel. A
                // failure that was not cancelled only returns the message.
                if (StartTrade == null)
                {
                    ret.success = false;
                    ret.IsCancel = true;
                    kz.ShowMessage(string.Format("已取消【{0}】流程", kz.GetIsReturn() ? "退款" : "付款"));
                    return ret;
                }
                if (StartTrade.Cancel)
                {
                    ret.success = false;
                    ret.IsCancel = true;
                    ret.message = StartTrade.Message;
                    kz.ShowMessage(string.Format("已取消【{0}】流程", kz.GetIsReturn() ? "退款" : "付款"));
                    return ret;
                }
                if (StartTrade.Success == false)
                {
                    ret.message = StartTrade.Message;
                    kz.ShowMessage(StartTrade.Message);
                    ret.success = false;
                    return ret;
                }
                // On a return, isKezhiPaying is set as soon as StartTrade succeeds, before the pay
                // lines are booked. A mall order only adds an information box.
                if (kz.GetIsReturn())
                {
                    isKezhiPaying = true;
                    #region 退客至时如果原单为商城订单则按商城订单依样退货
                    if (StartTrade.IsMallOrder)
                    {
                        MessageBox.Show("原单为商城自提单，程序将按商城自提退货处理。", RetailGlobal.AppTitle);
                    }
                    #endregion
                }
                #endregion

                #region 支付方式
                if (StartTrade.PayList != null && StartTrade.PayList.Count > 0)
                {
                    // Member and order-number bookkeeping run only when StartTrade returned pay
                    // ways, and before those pay ways are booked.
                    OnTdMemberCallback(kz, StartTrade);
                    // One payment-info object is reused for every returned pay way; its fields are
                    // overwritten before each SetPayAmt call.
                    It_bd_payment_info payModeInfo = kz.CreatePaymentHandler();
                    decimal payAmt = 0;
                    foreach (KPayment pay in StartTrade.PayList)
                    {
                        payModeInfo.pay_way = pay.PayTypeCode;
                        payModeInfo.pay_name = pay.PayName;

                        payModeInfo.PayMemo = pay.PayNo;
                        decimal amt = pay.PayAmt;
                        // payAmt sums the returned amounts even if SetPayAmt rejects one, since
                        // isOK is only logged. e.g. 30.00 and 20.50 give 50.50 in ret.PayAmt.
                        payAmt += amt;
                        bool isOK = false;
                        WriteLogByResult(payModeInfo, amt, "KezhiPay.kz.SetPayAmt");
                        isOK = kz.SetPayAmt(payModeInfo, amt);
                        WriteLogByResult(payModeInfo, isOK, "KezhiPay.kz.SetPayAmt");
                    }
                    ret.PayAmt = payAmt;
                    ret.success = true;
                }
                else
                {
                    // An empty pay list after a successful StartTrade counts as failure.
                    ret.message = "返回的付款方式为空，请检查网络连接！";
                    kz.ShowMessage(ret.message);
                    ret.success = false;
                    return ret;
                }
                #endregion

            }
            catch (Exception ex)
            {
                WriteLog(ex, "KezhiPay");
                ret.success = false;
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// 初始化客至付款 结算时调用
        /// </summary>
        /// <returns></returns>
        public override bool InitKezhiPaying()
        {
            // Called when settlement starts. It clears the upload flag, the uploaded trade and the
            // submit flag, so the next LoadTradeInfo uploads again. isKezhiPaying is left for
            // BeginSubmit to clear.
            this.isLoadKzInfo = false;
            trade = null;
            isBeginSubmit = false;
            return true;
        }

        /// <summary>
        /// 是否客至退款
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public override bool IsKezhiReturn(KezhiPayDTO kz)
        {
            // True only for a return by sheet; a sale, or a return without a sheet, gives false.
            bool isreturn = false;
            if (kz.GetIsReturn() && kz.GetIsReturnBySheet())
            {
                isreturn = true;
            }
            return isreturn;
        }

        /// <summary>
        /// 是否客至退款中
        /// </summary>
        /// <returns></returns>
        public override bool IsKezhiReturning()
        {
            return this.isKezhiPaying;
        }

        /// <summary>
        /// 取消结算客至回调
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public override KezhiCancelResultDTO KezhiCancel(KezhiCancelDTO kz)
        {
            // Cancelling succeeds without calling SXKeZhi when it is disabled. On a return that
            // already has an SXKeZhi pay line the cancel is refused. Otherwise SXKeZhi.CancelTrade
            // runs; only a non-null failed result blocks the cancel, and a null result counts as
            // success. Exceptions from CancelTrade are logged and rethrown.
            KezhiCancelResultDTO ret = new KezhiCancelResultDTO();
            ret.success = true;
            #region 基础验证
            if (!SXKeZhi.Enable)
            {
                return ret;
            }
            List<It_rm_payflow> plist = kz.GetPayList();
            foreach (It_rm_payflow pflow in plist)
            {
                if (kz.GetIsReturn() && IsKezhiPay(pflow.pay_way))
                {
                    kz.ShowMessage("当前交易已使用客至退货无法取消，请完成结算！");
                    ret.success = false;
                    return ret;
                }
            }
            #endregion
            try
            {
                KResult retcancel = SXKeZhi.CancelTrade();
                WriteLog(retcancel, "CancelTrade");
                if (retcancel != null && retcancel.Success == false)
                {
                    MessageBox.Show(string.Format("客至结算取消失败。\n错误信息：{0}", retcancel.Message), RetailGlobal.AppTitle);

                    kz.ShowMessage(retcancel.Message);
                    ret.success = false;
                    return ret;
                }
            }
            catch (Exception ex)
            {
                WriteLog(ex, "KezhiCancel");
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// 退货客至回调
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public override KezhiReturnResultDTO KezhiReturn(KezhiReturnDTO kz)
        {
            // Refunds a return by sheet through SXKeZhi.ReturnTrade. The result starts as failure,
            // so the early exits for a non-return, a return without a sheet or a refund already
            // running report success false without any message.
            KezhiReturnResultDTO ret = new KezhiReturnResultDTO();
            ret.success = false;
            #region 基础验证
            if (!SXKeZhi.Enable)
            {
                ret.success = false;
                ret.message = "客至接口未启用";
                return ret;
            }
            if (!RetailGlobal.IsConnectonServer)
            {
                kz.ShowMessage("断网状态下，不能使用客至支付!");
                ret.success = false;
                return ret;
            }
            if (!KZValidateCheck())
            {
                kz.SetNeedSpecial(false);
                kz.ShowMessage("您的客至未注册，系统使用受限，为了不影响系统使用，请尽快联系客至销售人员处理！");
                ret.success = false;
                return ret;
            }
            if (!kz.GetIsReturn())
            {
                return ret;
            }
            if (!kz.GetIsReturnBySheet())
            {
                return ret;
            }
            #endregion
            It_rm_ret_info retInfo = kz.GetRetInfo();
            if (IsKezhiReturning())
            {
                return ret;
            }
            List<It_rm_payflow> paylist = kz.GetPayList();
            try
            {
                decimal amt = kz.GetTotalPayedAmt();
                // The refund amount is the DTO's GetTotalPayedAmt.
                KResult retInfos = SXKeZhi.ReturnTrade(amt);
                WriteLog(retInfos, "ReturnTrade");
                // A null ReturnTrade result is accepted as success and still marks the refund as
                // running. As the message says, this covers an original sale that was not paid
                // through SXKeZhi.
                if (retInfos == null)
                {
                    isKezhiPaying = true;
                    ret.success = true;
                    string msg = "当前返回信息为null，因为原单非客至付款不即时传输到客至服务器";
                    ret.message = msg;
                    return ret;
                }
                #region 获取结算结果
                if (retInfos.Cancel)
                {
                    ret.message = "已取消【退款】流程";
                    ret.success = false;
                    ret.IsCancel = true;
                    kz.ShowMessage(ret.message);
                    return ret;
                }
                // A LogicCode other than empty or "0" is a rejection reported as a cancel. e.g.
                // LogicCode "5" gives the message "[5]:" followed by the returned text.
                ret.LogicCode = SIString.TryStr(retInfos.LogicCode).Trim();
                if (!string.IsNullOrEmpty(ret.LogicCode) && ret.LogicCode != "0")
                {
                    ret.message = string.Format("[{0}]:{1}", ret.LogicCode, retInfos.Message);
                    ret.success = false;
                    ret.IsCancel = true;
                    kz.ShowMessage(string.Format("客至返回信息{0},撤销【退款】流程",ret.message));
                    return ret;
                }
                if (retInfos.Success == false)
                {
                    ret.message = retInfos.Message;
                    kz.ShowMessage(retInfos.Message);
                    ret.success = false;
                    return ret;
                }
                if (kz.GetIsReturn())
                {
                    isKezhiPaying = true;
                    #region 退客至时如果原单为商城订单则按商城订单依样退货
                    if (retInfos.IsMallOrder)
                    {
                        MessageBox.Show("原单为商城自提单，程序将按商城自提退货处理。", RetailGlobal.AppTitle);
                    }
                    #endregion
                }
                #endregion
                #region 支付方式
                List<KPayment> listkpay = retInfos.PayList;
                // As in KezhiPay, returned pay ways are booked one by one and summed into
                // ret.PayAmt. Unlike KezhiPay, an empty list still counts as success.
                if (listkpay != null && listkpay.Count > 0)
                {
                    OnTdMemberCallback(kz, retInfos);
                    It_bd_payment_info payModeInfo = kz.CreatePaymentHandler();
                    decimal payAmt = 0;
                    foreach (KPayment pay in retInfos.PayList)
                    {
                        payModeInfo.pay_way = pay.PayTypeCode;
                        payModeInfo.pay_name = pay.PayName;
                        payModeInfo.PayMemo = pay.PayNo;
                        decimal panAmt = pay.PayAmt;
                        payAmt += panAmt;
                        bool isOK = false;

                        isOK = kz.SetPayAmt(payModeInfo, panAmt);
                        WriteLogByResult(payModeInfo, isOK, "KezhiReturn.kz.SetPayAmt");
                    }
                    ret.PayAmt = payAmt;
                    ret.success = true;
                }
                else
                {
                    ret.success = true;
                    string msg = "当前返回付款方式为null，因为非客至付款不即时传输到客至服务器";
                    ret.message = msg;
                    return ret;
                }
                #endregion

            }
            catch (Exception ex)
            {
                // Exceptions end as failure with the exception text; isKezhiPaying keeps whatever
                // value it had reached.
                WriteLog(ex, "KezhiReturn");
                ret.success = false;
                ret.message = ex.Message;
            }
            return ret;
        }

        /// <summary>
        /// 结算时加载信息回调
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public override KezhiLoadTradeResultDTO LoadTradeInfo(KezhiLoadTradeDTO kz)
        {
            // Uploads the current sale to SXKeZhi through LoadTrade and keeps it in the trade
            // field. Offline use returns failure, and a skipped upload returns success with a
            // diagnostic message. Exceptions from building or uploading the trade are logged and
            // rethrown.
            KezhiLoadTradeResultDTO ret = new KezhiLoadTradeResultDTO();
            ret.success = true;
            ActionLogByKzCurr(kz, "LoadTradeInfo");

            bool portKz = false;
            string Msg = string.Empty;
            if (!RetailGlobal.IsConnectonServer)
            {
                Msg = "断网状态下，不能上传流水到客至!";
                kz.ShowMessage(Msg);
                ret.message = Msg;
                ret.success = false;
                return ret;
            }
            // portKz means "skip the upload". With isLoadKzInfo false it stays false and the
            // upload runs. With it true, a by-sheet return keeps it true, and other cases skip
            // only if the pay list already has an SXKeZhi pay line; e.g. a second call on a sale
            // paid only in cash uploads again.
            portKz = isLoadKzInfo;
            if (isLoadKzInfo)
            {
                if (kz.GetIsReturn() && kz.GetIsReturnBySheet())
                {
                    WriteLog("按单退货不能重复提交", "LoadTradeInfo");
                }
                else
                {
                    //已经上传过，第二次只有在退客至的情况才上传，如果加载客至会员上传
                    List<It_rm_payflow> paylist = kz.GetPayList();
                    bool havePayKz = false;
                    if (paylist != null)
                    {
                        havePayKz = paylist.Exists(r => IsKezhiPay(SIString.TryStr(r.pay_way).Trim().ToUpper()));
                    }
                    portKz = havePayKz;
                }
            }
            // A disabled SXKeZhi also returns success without uploading, and the flag values go
            // into the message.
            if (!SXKeZhi.Enable || portKz || !RetailGlobal.IsConnectonServer)
            {
                string Message = string.Format("SXKeZhi.Enable={0},bLoadKzInfo={1},RetailGlobal.IsConnectonServer={2}", SXKeZhi.Enable, isLoadKzInfo, RetailGlobal.IsConnectonServer);
                ret.message = Message;
                return ret;
            }
            try
            {
                #region 销售信息

                trade = new KTrade();
                trade.FlowNo = kz.GetFlowNo();
                // PayableAmt is the DTO's BalancePayAmt at the time of upload.
                trade.PayableAmt = kz.BalancePayAmt;
                string branchNo = KezhiVar.IsStoreNo ? RetailGlobal.StoreNo : RetailGlobal.BranchNo;
                trade.BranchNo = branchNo;
                List<KItem> kitems = new List<KItem>();
                List<It_rm_saleflow> SaleFlowList = kz.GetListSaleFlow();
                MemberKeZhiDTO km = kz.GetMemberKeZhi();
                It_rm_ret_info retfow = kz.GetRetInfo();
                char saleWay = kz.GetCurSaleWay();
                // Each sale line becomes one KItem with item, name, salesperson, brand, class,
                // quantity and both prices; no line amount is sent.
                foreach (var sale in SaleFlowList)
                {
                    KItem kitem = new KItem();
                    kitem.ItemNo = sale.item_no;
                    kitem.ItemName = sale.item_name;
                    kitem.SaleId = sale.sale_man;
                    kitem.BrandNo = sale.item_brand;
                    kitem.ClsNo = sale.item_clsno;
                    kitem.Qty = sale.sale_qnty;
                    kitem.OriPrice = sale.source_price;
                    kitem.SalePrice = sale.sale_price;
                    kitems.Add(kitem);
                }
                trade.Items = kitems;
                // Sale way 'B' with return info marks trade type 1. Only a by-sheet return adds
                // the original flow number and order number.
                if (saleWay == 'B' && retfow != null)
                {
                    trade.TradeType = 1;
                    if (retfow.IsReturnBySheet)
                    {
                        trade.OriFlowNo = retfow.ReturnSrcFlowNo;
                        trade.KzNo = retfow.KzNo;//【客至订单索引】
                    }
                }

                //如果有会员则上传
                if (km != null)
                {
                    // The member id is sent only when a member DTO is present, and it may still be
                    // blank.
                    trade.MemberId = km.memberId;
                }

                #endregion

                SXKeZhi.LoadTrade(trade);
                // Set after LoadTrade returns, so an upload that throws leaves the flag false and
                // the next call tries again.
                this.isLoadKzInfo = true;
                WriteLogByResult(kz, trade, "LoadTradeInfo.LoadTrade");
            }
            catch (Exception ex)
            {
                WriteLog(ex, "LoadTradeInfo");
                throw ex;
            }
            return ret;
        }

        #region 记录日志

        /// <summary>
        /// Writes one log entry under the given tag holding the transaction state: sale or return
        /// mode, both kinds of member, return info, flow number, amount, sale lines and pay lines.
        /// The SXKeZhi member is logged as an empty DTO when none is on the sale.
        /// </summary>
        protected void ActionLogByKzCurr(IKezhiCurrDTO kz, string tag)
        {
            KzLogDTO log = new KzLogDTO();
            log.IsReturn = kz.GetIsReturn();
            log.IsSale = kz.GetIsSale();
            log.IsKzMember = kz.IsKzVipSale();
            log.MemberKezhi = kz.IsKzVipSale() ? kz.GetMemberKeZhi() : new MemberKeZhiDTO();

            log.IsReturnBySheet = kz.GetIsReturnBySheet();
            log.RetInfo = kz.GetRetInfo();

            log.IsVipSale = kz.IsVipSale();
            log.VipInfo = kz.GetVipInfo();

            log.FlowNo = kz.GetFlowNo();
            log.BalancePayAmt = kz.BalancePayAmt;
            log.SaleItems = kz.GetListSaleFlow();
            log.PayList = kz.GetPayList();
            WriteLog(log, string.Format("ActionLogByKzCurr.{0}", tag));
        }
        #endregion

        #endregion



        #region 相关支撑

        /// <summary>
        /// 设置退货信息客至原单号
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public override bool SetRetInfoAsKzNo(KezhiRetInfoDTO kz)
        {
            // Derives the order number and mobile for a return from the original pay rows. kzNo is
            // the kz_no of the last sell_way 'A' row that has one, and mobileNo is the card_id of
            // the last row of any kind. e.g. rows (A, "K1", "M1") then (A, "", "") give "K1" and
            // "". Both are set even when empty; with no return info nothing is set.
            It_rm_ret_info retInfo = kz.GetRetInfo();
            if (retInfo != null)
            {
                #region KZ
                string kzNo = string.Empty;
                retInfo.PayWayDt.ForEach(r =>
                {
                    if (r.sell_way == 'A' && !string.IsNullOrWhiteSpace(r.kz_no))
                    {
                        kzNo = r.kz_no;
                    }
                });
                kz.SetRetInfoAsKzNo(kzNo);
                #endregion
                #region KZ MOBILE
                string mobileNo = string.Empty;
                retInfo.PayWayDt.ForEach(r =>
                {
                    mobileNo = r.card_id;
                });
                kz.SetRetInfoAsMobileNo(mobileNo);
                #endregion
            }
            return true;
        }

        /// <summary>
        /// 客至促销活动
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public override KezhiPromotionsResultDTO KezhiGetPromotions(KezhiPromotionsDTO kz)
        {
            // Starts from the caller's plan list, or an empty one. For an SXKeZhi member with plan
            // numbers, it appends each matching local plan whose plan_no is not already present. A
            // list given by the caller is modified in place.
            KezhiPromotionsResultDTO ret = new KezhiPromotionsResultDTO();
            List<It_rm_plan_master> saleProjectList = kz.saleProjectList;
            if (saleProjectList == null)
            {
                saleProjectList = new List<It_rm_plan_master>();
            }
            if (KezhiVar.EnableNewPayKeZhi)
            {
                //获取方案
                //会员促销
                if (kz.IsKzVipSale())
                {
                    List<string> list = new List<string>();
                    list = kz.GetMemberKeZhi().saleProjectList;
                    if (list != null)
                    {
                        List<It_rm_plan_master> dtPlanNo = RetailGlobal.Bll.GetPromoteMasterByPlanNo(list);
                        if (dtPlanNo != null && dtPlanNo.Count > 0)
                        {
                            foreach (It_rm_plan_master item in dtPlanNo)
                            {
                                if (!saleProjectList.Exists(v => v.plan_no == item.plan_no))
                                {
                                    saleProjectList.Add(item);
                                }
                            }
                        }
                    }
                }
            }
            ret.saleProjectList = saleProjectList;
            ret.success = true;
            return ret;
        }

        /// <summary>
        /// 客至促销方案
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public override KezhiPromotionsExtendResultDTO KezhiGetPromotionsExtend(KezhiPromotionsExtendDTO kz)
        {
            // Performs the same merge for the extended plan list, matching on PlanModel.plan_no
            // and adding through PromotionHelper.AddMaster.
            KezhiPromotionsExtendResultDTO ret = new KezhiPromotionsExtendResultDTO();

            List<It_rm_plan_master_extend> saleProjectList = kz.saleProjectList;
            if (saleProjectList == null)
            {
                saleProjectList = new List<It_rm_plan_master_extend>();
            }
            if (KezhiVar.EnableNewPayKeZhi)
            {
                //会员促销
                if (kz.IsKzVipSale())
                {
                    List<string> list = new List<string>();
                    list = kz.GetMemberKeZhi().saleProjectList;
                    if (list != null)
                    {
                        List<It_rm_plan_master> dtPlanNo = RetailGlobal.Bll.GetPromoteMasterByPlanNo(list);
                        if (dtPlanNo != null && dtPlanNo.Count > 0)
                        {
                            foreach (It_rm_plan_master item in dtPlanNo)
                            {
                                if (!saleProjectList.Exists(v => v.PlanModel.plan_no == item.plan_no))
                                {
                                    PromotionHelper.AddMaster(saleProjectList, item);
                                }
                            }
                        }
                    }
                }
            }
            ret.saleProjectList = saleProjectList;
            ret.success = true;
            return ret;
        }

        public override void KezhiInitMenu(List<string> listFunc)
        {
            // Menu entries are added in display order; deposit and pickup are left out when
            // KezhiVar.KzStorageHidden is set.
            listFunc.Add("客至功能");
            listFunc.Add("客至会员");
            if (!KezhiVar.KzStorageHidden)
            {
                listFunc.Add("客至寄存");
                listFunc.Add("客至取货");
            }
            listFunc.Add("客至订单自提");
        }

        /// <summary>
        /// 废弃当前单操作前的验证，如果当前单已经付款可以取消当前单
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public override bool KezhiValidateCancelAllCan(KezhiValidateCancelDTO kz)
        {
            // Decides whether the whole bill may be voided. A return with any SXKeZhi pay line is
            // refused. A non-exchange sale with an SXKeZhi pay line is refused when it is
            // practically paid off: a positive sale total and total pay within 1 of it. Every
            // allowed case is logged and returns true.
            if (KezhiVar.EnableNewPayKeZhi)
            {
                #region 退货
                if (kz.GetIsReturn())
                {
                    List<It_rm_payflow> listPay = kz.GetPayList();
                    if (listPay != null && listPay.Count > 0)
                    {
                        if (listPay.Exists(a => IsKezhiPay(a.pay_way)))
                        {
                            kz.SetNeedSpecial(false);
                            MessageBox.Show("本单已存在客至付款，不可以取消！", RetailGlobal.AppTitle);
                            return false;
                        }
                    }
                }
                #endregion
                #region 非支付情况下取消销售单
                else if (kz.GetIsSale() && kz.GetIsCHA() == false)
                {
                    List<It_rm_payflow> listPay = kz.GetPayList();
                    List<It_rm_saleflow> listSale = kz.GetListSaleFlow();
                    decimal SaleAmount = 0;
                    decimal PayAmount = 0;
                    decimal changAm = 0;
                    if (listSale != null && listSale.Count > 0)
                    {
                        listSale.ForEach(r => SaleAmount += r.sale_money);
                    }
                    if (listPay != null && listPay.Count > 0)
                    {
                        if (listPay.Exists(a => IsKezhiPay(a.pay_way)))
                        {
                            listPay.ForEach(r => PayAmount += r.pay_amount);
                            // e.g. sale total 100.00 and paid 99.50 give a difference of 0.50 and
                            // the void is refused; paid 80.00 gives 20.00 and it is allowed.
                            changAm = Math.Abs(PayAmount - SaleAmount);
                            if (SaleAmount > 0 && changAm < 1)
                            {
                                kz.SetNeedSpecial(false);
                                MessageBox.Show("本单已付清，不可以取消。如果需要，可以退货处理！", RetailGlobal.AppTitle);
                                return false;
                            }
                        }
                    }
                }
                #endregion
                WriteLog(kz, "KezhiValidateCancelAllCan");
            }
            return true;
        }

        /// <summary>
        /// 移除支付界面时的验证
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public override bool KezhiValidateCancelPayCan(KezhiValidateCancelDTO kz)
        {
            // Applies the same rules as KezhiValidateCancelAllCan, except that the return rule
            // applies only while the POS is in the PAY state. A return outside PAY goes on to the
            // sale check instead.
            if (KezhiVar.EnableNewPayKeZhi)
            {
                #region 退货
                if (kz.GetIsReturn() && kz.GetPosState() == PosOpState.PAY)
                {
                    List<It_rm_payflow> listPay = kz.GetPayList();
                    if (listPay != null && listPay.Count > 0)
                    {
                        if (listPay.Exists(a => IsKezhiPay(a.pay_way)))
                        {
                            kz.SetNeedSpecial(false);
                            MessageBox.Show("本单已存在客至付款，不可以取消！", RetailGlobal.AppTitle);
                            return false;
                        }
                    }
                }
                #endregion
                #region 非支付情况下取消销售单
                else if (kz.GetIsSale() && kz.GetIsCHA() == false)
                {
                    List<It_rm_payflow> listPay = kz.GetPayList();
                    List<It_rm_saleflow> listSale = kz.GetListSaleFlow();
                    decimal SaleAmount = 0;
                    decimal PayAmount = 0;
                    decimal changAm = 0;
                    if (listSale != null && listSale.Count > 0)
                    {
                        listSale.ForEach(r => SaleAmount += r.sale_money);
                    }
                    if (listPay != null && listPay.Count > 0)
                    {
                        if (listPay.Exists(a => IsKezhiPay(a.pay_way)))
                        {
                            listPay.ForEach(r => PayAmount += r.pay_amount);
                            changAm = Math.Abs(PayAmount - SaleAmount);
                            if (SaleAmount > 0 && changAm < 1)
                            {
                                kz.SetNeedSpecial(false);
                                MessageBox.Show("本单已付清，不可以取消。如果需要，可以退货处理！", RetailGlobal.AppTitle);
                                return false;
                            }
                        }
                    }
                }
                #endregion
                WriteLog(kz, "KezhiValidateCancelPayCan");
            }
            return true;
        }

        /// <summary>
        /// 销售流水补全（不阻塞的情况）
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public override bool KezhiFlowComplement(KezhiFlowComplementDTO kz)
        {
            // Passes InvokeComplement as the callback for the non-blocking flow completion, and
            // returns the DTO's result.
            return kz.InvokeComplement(InvokeComplement);
        }

        /// <summary>
        /// 销售流水补全（阻塞的情况）
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public override bool KezhiFlowComplementByBefore(KezhiFlowComplementByBeforeDTO kz)
        {
            // Passes InvokeComplementByBefore as the callback for the blocking flow completion,
            // and returns the DTO's result.
            return kz.InvokeComplement(InvokeComplementByBefore);
        }

        /// <summary>
        /// 获取当前操作的会员
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public override KezhiGetTradeMemberInfoResultDTO KezhiGetTradeMemberInfo(KezhiGetTradeMemberInfoDTO kz)
        {
            // Returns the member to use for the transaction. SXKeZhi.TradeMember is converted when
            // it is set and an SXKeZhi pay line exists; otherwise the member already on the sale
            // is returned. A disabled SXKeZhi returns success with no member, and offline use
            // without KzVipOffline fails.
            KezhiGetTradeMemberInfoResultDTO ret = new KezhiGetTradeMemberInfoResultDTO();
            ret.success = true;
            if (!SXKeZhi.Enable)
            {
                return ret;
            }
            string Msg = string.Empty;
            if (!RetailGlobal.IsConnectonServer && !KezhiVar.KzVipOffline)
            {
                Msg = string.Format("断网状态下不能使用{0}！", "【客至会员】");
                kz.SetNeedSpecial(false);
                kz.ShowMessage(Msg);
                ret.success = false;
                return ret;
            }
            try
            {
                ret.success = false;
                List<It_rm_payflow> paylist = kz.GetPayList();
                bool havePayKz = false;
                if (paylist != null)
                {
                    havePayKz = paylist.Exists(r => IsKezhiPay(SIString.TryStr(r.pay_way).Trim().ToUpper()));
                }
                if (SXKeZhi.TradeMember == null || havePayKz == false)
                {
                    WriteLogByResult(kz, SXKeZhi.TradeMember, "SXKeZhi.TradeMember");
                    ret.TradeMember = kz.GetMemberKeZhi();
                    ret.success = true;
                    return ret;
                }
                else
                {
                    WriteLogByResult(kz, SXKeZhi.TradeMember, "SXKeZhi.TradeMember");
                    ret.TradeMember = KezhiKmToMember(SXKeZhi.TradeMember);
                    ret.success = true;
                }
            }
            catch (Exception e)
            {
                WriteLog(e, "KezhiGetTradeMemberInfo");
                ret.success = false;
                ret.message = e.Message;
            }
            return ret;
        }

        /// <summary>
        /// 补单
        /// </summary>
        private bool InvokeComplement(IFrmMain _main)
        {
            // Completes the flows after the sale. It copies the SXKeZhi member onto every sale
            // line and, for a by-sheet return, stamps the original order number onto every pay
            // line. flowNo is the flow_no of the last pay row and serves here only as a presence
            // check.
            MemberKeZhiDTO memkz = _main.MemberKeZhi;
            List<It_rm_saleflow> listsale = _main.ListSaleFlow;
            List<It_rm_payflow> listPayflow = _main.ListPayFlow;
            #region 选择会员后补充销售信息
            string flowNo = string.Empty;
            if (listPayflow != null)
            {
                listPayflow.ForEach(r => {
                    flowNo = r.flow_no;
                });
            }
            if (memkz != null)
            {
                foreach (var item in listsale)
                {
                    item.card_no = memkz.mobileNo;
                    item.card_id = memkz.memberId;
                }
            }
            #endregion
            if (_main.GetCurSaleWay() == PosSaleWay.Return && _main.IsReturnBySheet)
            {
                //如果是客至退货则要交易流水保留到原单的交易流水
                
                string kzNo = _main.RetInfo.KzNo;
                // Both the original order number and a pay-row flow number must be non-blank, so a
                // return without pay rows gets no kz_no.
                if (!string.IsNullOrWhiteSpace(kzNo) && !string.IsNullOrWhiteSpace(flowNo))
                {
                    KzMemberFactory.WriteLog<string>(string.Format("{0},{1} 客至原单已补全 ", flowNo, kzNo), "InvokeComplement");
                    foreach (It_rm_payflow pay in listPayflow)
                    {
                        pay.kz_no = kzNo;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 补单
        /// </summary>
        private bool InvokeComplementByBefore(IFrmMain _main)
        {
            // Applies the kz_no and kz_flag recorded for this flow number in
            // KezhiVar.UpdateKzFlagList to all pay and sale lines, then removes the entry so it is
            // used once. The flow number comes from the last pay row, or from Gfunc.GetFlowNo when
            // there is none. Errors are only logged, and the method returns true in every case.
            try
            {
                #region 有支付方式情况获取
                MemberKeZhiDTO memkz = _main.MemberKeZhi;
                List<It_rm_payflow> listPayflow = _main.ListPayFlow;
                List<It_rm_saleflow> listsale = _main.ListSaleFlow;
                string flowNo = string.Empty;
                string kzNo = string.Empty;
                // "1" is only a starting value: flags are applied only when an entry exists, and
                // the recorded flag then replaces it.
                string kzFlag = "1";
                if (listPayflow != null)
                {
                    KzMemberFactory.WriteLog<List<It_rm_payflow>>(listPayflow, "InvokeComplementByBefore");
                    listPayflow.ForEach(r =>
                    {
                        flowNo = r.flow_no;
                    });
                }
                if (string.IsNullOrWhiteSpace(flowNo))
                {
                    flowNo = Gfunc.GetFlowNo();
                }
                KzMemberFactory.WriteLog<string>(string.Format("当前单据【{0}】", flowNo), "InvokeComplementByBefore");
                if (KezhiVar.UpdateKzFlagList != null && KezhiVar.UpdateKzFlagList.ContainsKey(flowNo))
                {
                    UpdateKzFlagDTO item = KezhiVar.UpdateKzFlagList[flowNo];
                    KzMemberFactory.WriteLog<UpdateKzFlagDTO>(item, "InvokeComplementByBefore");
                    if (item != null)
                    {
                        kzNo = item.kz_no;
                        kzFlag = item.kz_flag;
                    }
                    // A blank recorded kz_no leaves the pay lines unchanged, and a blank flag
                    // leaves the sale lines unchanged.
                    if (!string.IsNullOrWhiteSpace(kzNo))
                    {
                        foreach (It_rm_payflow pay in listPayflow)
                        {
                            pay.kz_no = kzNo;
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(kzFlag))
                    {
                        foreach (It_rm_saleflow sale in listsale)
                        {
                            sale.kz_flag = kzFlag;
                        }
                    }
                    KzMemberFactory.WriteLog<string>(string.Format("{0},{1},{2} 已补全 ", flowNo, kzNo, kzFlag), "InvokeComplementByBefore");
                    // Removing the entry after applying it means a second completion for the same
                    // flow number finds nothing and changes nothing.
                    if (KezhiVar.UpdateKzFlagList.ContainsKey(flowNo))
                    {
                        //重新赋值当前流水号
                        KezhiVar.UpdateKzFlagList.Remove(flowNo);
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                KzMemberFactory.WriteLog<Exception>(ex, "InvokeComplementByBefore");
            }
            return true;
        }

        /// <summary>
        /// Handles SXKeZhi's SubmitCompleted event. A successful result with a flow number is
        /// recorded in KzMemberFactory.UpdateKzFlag with kz_flag "0" and written to the database
        /// through UpdateKzFlag. A null or unsuccessful result, or a blank FlowNo, changes nothing,
        /// and errors are only logged.
        /// </summary>
        public void SXKeZhi_SubmitCompleted(KResult ret)
        {
            WriteLog(ret, "SXKeZhi_SubmitCompleted");
            if (ret != null && ret.Success == true)
            {
                try
                {
                    string flow_no = ret.FlowNo;
                    string kz_no = ret.KzNo;
                    if (string.IsNullOrWhiteSpace(flow_no))
                    {
                        WriteLog("返回FlowNo为空！", "SXKeZhi_SubmitCompleted");
                        return;
                    }
                    // When SXKeZhi returns no order number, a by-sheet return on the main form
                    // supplies the original order's KzNo. In any other case kz_no stays blank and
                    // is still recorded.
                    if (string.IsNullOrWhiteSpace(kz_no))
                    {
                        WriteLog("返回KzNo为空！", "SXKeZhi_SubmitCompleted");
                        #region 取【退货原流水号】补KzNo
                        try
                        {
                            #region
                            GetFrmMain(frm =>
                            {
                                string ret_flow = frm.ReturnSrcFlowNo;//退货原单流水
                                if (frm.GetCurSaleWay() == PosSaleWay.Return && frm.IsReturnBySheet)
                                {
                                    string retkzNo = frm.RetInfo.KzNo;
                                    if (!string.IsNullOrWhiteSpace(retkzNo))
                                    {
                                        WriteLog(string.Format("按单退货取原单，客至原单为【{0}】", retkzNo), "SXKeZhi_SubmitCompleted.GetFrmMain");
                                        kz_no = retkzNo;
                                    }
                                    else
                                    {
                                        WriteLog(string.Format("按单退货原单【{0}】没有获取到客至单号", ret_flow), "SXKeZhi_SubmitCompleted.GetFrmMain");
                                    }
                                }
                            });
                            #endregion

                        }
                        catch (Exception ex)
                        {
                            WriteLog(ex, "SXKeZhi_SubmitCompleted.GetFrmMain");
                        }
                        #endregion
                    }
                    #region  写入客至单变量
                    // An existing entry for the flow is overwritten with the new order number and
                    // flag "0"; otherwise a new one is added under ret.FlowNo, which equals
                    // flow_no here.
                    if (!KzMemberFactory.UpdateKzFlag.ContainsKey(flow_no))
                    {
                        KzMemberFactory.UpdateKzFlag.Add(ret.FlowNo, new UpdateKzFlagDTO() { flow_no = flow_no, kz_no = kz_no, kz_flag = "0" });
                        KzMemberFactory.WriteLog<string>(string.Format("BeginSubmit回调返回参数，优先记录到变量 {0},{1},{2} 已记录到变量", flow_no, kz_no, "0"), "SXKeZhi_SubmitCompleted");
                    }
                    else
                    {
                        string kzNo = KzMemberFactory.UpdateKzFlag[flow_no].kz_no;
                        string kzFlag = KzMemberFactory.UpdateKzFlag[flow_no].kz_flag;
                        KzMemberFactory.WriteLog<string>(string.Format("变量中已存在 FlowNo:{0}， KzNo:{1}, KzFlag:{2} ", flow_no, kzNo, kzFlag), "SXKeZhi_SubmitCompleted");
                        KzMemberFactory.UpdateKzFlag[flow_no].kz_no = kz_no;
                        KzMemberFactory.UpdateKzFlag[flow_no].kz_flag = "0";
                        KzMemberFactory.WriteLog<string>(string.Format("变量中已更新 FlowNo:{0}， KzNo:{1}, KzFlag:{2} ", flow_no, kz_no, "0"), "SXKeZhi_SubmitCompleted");
                    }
                    #endregion
                    // The database update runs after the in-memory entry in both branches.
                    RetailGlobal.Bll.UpdateKzFlag(flow_no, kz_no, "0");
                }
                catch (Exception ex)
                {
                    WriteLog(ex, "SXKeZhi_SubmitCompleted");
                }
            }
        }
        /// <summary>
        /// Called with the StartTrade or ReturnTrade result. If the sale has no SXKeZhi member but
        /// the result names one, that member is looked up and set on the main form with the
        /// result's order number. A non-blank KzNo is then stamped on every pay line and recorded
        /// for the flow number. Errors are only logged.
        /// </summary>
        private void OnTdMemberCallback(ITdMemberDTO kz, KResult kresult)
        {
            try
            {
                if (kz == null)
                {
                    WriteLog("kz is KeyNotFoundException ", "OnTdMemberCallback");
                    return;
                }
                if (kresult == null)
                {
                    WriteLog("kresult is KeyNotFoundException ", "OnTdMemberCallback");
                    return;
                }
                WriteLog(kresult, "OnTdMemberCallback");
                //当非客至会员情况下解析会员  【KzMemberId】--如果与会员一致就转客至会员
                if (!kz.IsKzVipSale())
                {
                    // A member id that SXKeZhi cannot resolve is only logged, and the sale keeps
                    // running without a member.
                    if (!string.IsNullOrWhiteSpace(kresult.MemberId))
                    {
                        MemberKeZhiDTO km = null;
                        string branchNo = KezhiVar.IsStoreNo ? RetailGlobal.StoreNo : RetailGlobal.BranchNo;
                        KMember kd = SXKeZhi.GetMemberInfo(kresult.MemberId, branchNo);
                        WriteLogByResult(kresult, kd, "GetMemberInfo");
                        if (kd == null || string.IsNullOrEmpty(kd.MemberId))
                        {
                            string nFormat = string.Format("没有查找到会员【{0}】", kresult.MemberId);
                            WriteLog(nFormat, "OnTdMemberCallback");
                        }
                        else
                        {
                            km = KezhiKmToMember(kd);
                            km.CurrKzNo = kresult.KzNo;
                            WriteLog(km, "OnTdMemberCallback");
                            kz.FrmMain.SetKeZhiMemberSaleState(km);
                            kz.FrmMain.SetScreenForKeZhiMember();
                        }
                    }
                }
                else
                {
                    WriteLog(kz.GetMemberKeZhi(), "OnTdMemberCallback is kezhi member ");
                }
                //支付方式金额
                //返回客至订单标识
                if (!string.IsNullOrWhiteSpace(kresult.KzNo))
                {
                    string kz_no = kresult.KzNo;
                    List<It_rm_payflow> paylist = kz.GetPayList();
                    if (!string.IsNullOrWhiteSpace(kz_no))
                    {
                        {
                            string flowNo = string.Empty;
                            //填充客至订单索引
                            if (paylist != null)
                            {
                                // flowNo ends as the flow_no of the last pay row; when there are
                                // no rows, Gfunc.GetFlowNo is used instead.
                                paylist.ForEach(r =>
                                {
                                    flowNo = r.flow_no;
                                    r.kz_no = kz_no;
                                });
                            }
                            if (paylist != null)
                            {
                                KzMemberFactory.WriteLog<List<It_rm_payflow>>(paylist, "OnTdMemberCallback");
                            }
                            if (string.IsNullOrWhiteSpace(flowNo))
                            {
                                flowNo = Gfunc.GetFlowNo();
                            }
                            // The flag is "1" for a sale and "0" otherwise. The presence check
                            // reads KezhiVar.UpdateKzFlagList, while the entry is added to
                            // KzMemberFactory.UpdateKzFlag.
                            if (!KezhiVar.UpdateKzFlagList.ContainsKey(flowNo))
                            {
                                string kzFlag = "0";
                                if (kz.GetIsSale())
                                {
                                    kzFlag = "1";
                                }
                                KzMemberFactory.UpdateKzFlag.Add(flowNo, new UpdateKzFlagDTO() { flow_no = flowNo, kz_no = kz_no, kz_flag = kzFlag });
                                KzMemberFactory.WriteLog<string>(string.Format("{0},{1},{2} 已记录到变量", flowNo, kz_no, kzFlag), "OnTdMemberCallback");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog(ex, "OnTdMemberCallback");
            }
        }

        #endregion

        /// <summary>
        /// 客至测试
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public override KezhiTestResultDTO KzTest(KezhiTestDTO kz)
        {
            KezhiTestResultDTO ret = new KezhiTestResultDTO();
            ret.success = true;
            try
            {
                // Opens FormMain modally with the main form and this instance. Errors are returned
                // as message plus source and are also passed to ThrowExError.
                new FormMain() { FrmMain = kz.FrmMain, Instace = this }.ShowDialog();
            }
            catch (Exception ex)
            {
                ret.message = string.Format("{0};{1}", ex.Message, ex.Source);
                ret.success = false;
                ThrowExError(ex);
            }
            return ret;
        }


        /// <summary>
        /// Runs SXKeZhi.UpdateApp(true) between a start and an end log entry. An exception is
        /// logged and not rethrown, so the caller sees no failure.
        /// </summary>
        public override void KezhiUpgrade()
        {
            try
            {
                this.WriteLog("开始升级流程", "SXKeZhi.UpdateApp");
                SXKeZhi.UpdateApp(true);
            }
            catch (Exception ex)
            {
                this.WriteLog(ex, "SXKeZhi.UpdateApp");
            }
            finally
            {
                this.WriteLog("升级流程结束", "SXKeZhi.UpdateApp");
            }
        }
    }
}

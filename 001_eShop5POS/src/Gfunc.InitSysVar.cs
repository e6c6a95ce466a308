/*
 * Loads the point-of-sale configuration into the static RetailGlobal settings and sets up the
 * scale, receipt printer, cash drawer, customer display, card reader and face-payment helpers from
 * it. InitSysVar runs in one of three modes: ServerParam reads the branch or system parameter
 * dictionary kept in RetailGlobal.SaleParm, LocalParam reads mostly the ini files named by
 * RetailGlobal.InitFile and RetailGlobal.BaSetting, and AllParam runs the server block first and
 * then the local block. Nearly every boolean setting follows the same rule: it is true only when
 * the stored text is exactly "1", so "true", "yes" or " 1" all count as false. The local block
 * also reads SaleParm and MHM12Rewrite, so it depends on a server load having already filled them.
 * The method returns 1, or -3 when the shift-time block throws; any other exception reaches the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using System.Text;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using eShop5POS.MODEL;
using eShop5POS.Commen;
using eShop5POS.Device;


namespace eShop5POS
{
    public static partial class Gfunc
    {
        //系统参数
        public static Int64 InitSysVar(InitParamType paramType, bool isInit=true)
        {
            // Several of these locals are reused as scratch buffers for unrelated settings, most
            // of all allzhzzbm, drawer_type, skey and com. Their names therefore say nothing about
            // what they hold at a given moment, so read each use against the GetLocalSysParam or
            // GetDicValue call just before it.
            string allzhzzbm, skey, vSum1, localflag, ParamName, drawer_type, drawer_ord, com, m_sIctypebd, custDispName, custDispPort, m_strVipType, vipcom, vipbaud, m_strIcCardType, m_strAgentid, pricesoure, PluFreshAmt, PluFreshQty;
            string h_ip, post_web_service, proxy, bg, colordiy, colorSys;
            string pos_wgt_xsw;
            int nValue;

            // Server block: everything here reads the parameter dictionary fetched just below or
            // asks the data layer (RetailGlobal.Bll) directly. It runs for ServerParam and
            // AllParam. In AllParam it always runs before the local block, and that order matters
            // because the local block overrides some values set here.
            if (paramType == InitParamType.ServerParam || paramType == InitParamType.AllParam)
            {
                // Branch-specific sale parameters are tried first. Every GetDicValue call in the
                // rest of this method reads this dictionary, so it must be assigned before any of
                // them run.
                RetailGlobal.SaleParm = RetailGlobal.Bll.GetSaleParameters(RetailGlobal.BranchNo);
                // If the branch has no parameters of its own, the system-wide parameter set is
                // used instead. There is no merge: a branch with even one stored parameter gets no
                // system-level values, and every key it lacks falls to the default written at each
                // GetDicValue call.
                if (RetailGlobal.SaleParm.Count == 0)
                {
                    RetailGlobal.SaleParm = RetailGlobal.Bll.GetSysParameters();
                }

                RetailGlobal.BranchName = RetailGlobal.Bll.GetBranchName(RetailGlobal.BranchNo);
                // The store number is looked up only when isInit is true, which is the default. A
                // reload called with isInit false keeps the StoreNo already held in RetailGlobal.
                if (isInit)
                {
                    RetailGlobal.StoreNo = RetailGlobal.Bll.GetPosStore(RetailGlobal.PosId);
                    // If the first lookup gives a blank store number, the same GetPosStore call is
                    // made once more and its result is kept, blank or not. No further retry or
                    // error follows.
                    if (SIString.TryStr(RetailGlobal.StoreNo).Trim() == "")
                    {
                        RetailGlobal.StoreNo = RetailGlobal.Bll.GetPosStore(RetailGlobal.PosId);
                    }
                }
                //POS参数
                string icvipInput = RetailGlobal.Bll.GetSysParm("pos_icvip_input");
                // GetSysParm is read straight from the data layer rather than from SaleParm. An
                // empty result is turned into "" so that the Trim on the next line cannot meet a
                // null.
                if (string.IsNullOrEmpty(icvipInput)) { icvipInput = ""; }
                // BICInput is true only for "1" after trimming. This is one of the few flags in
                // the method that allows surrounding spaces; the GetDicValue flags below compare
                // the raw string.
                RetailGlobal.BICInput = icvipInput.Trim() == "1";
                // HasVipPlusPrice is asked of the data layer directly and does not depend on
                // SaleParm.
                RetailGlobal.HasVipPlusPrice = RetailGlobal.Bll.HasPlusPrice();
                //不展现Logo，则显示文字“  ”
                RetailGlobal.IsHiddenEvmetorLogo = RetailGlobal.Bll.GetSysParm("is_hidden_sisslogo") == "1";
                // When the hide flag is "1", the application title becomes two spaces instead of
                // empty text. RetailGlobal.AppTitle is later used as the caption of the MessageBox
                // calls in the local block, so those dialogs then show a blank-looking title.
                if (RetailGlobal.IsHiddenEvmetorLogo)
                {
                    RetailGlobal.AppTitle = "  ";
                }

                //最大销售数量
                allzhzzbm = GetDicValue(RetailGlobal.SaleParm, "pos_max_sale_qty", "1000");
                // The maximum sale quantity falls back to 1000 both when the key is missing (the
                // default string) and when TypeToInt is given unparsable text (its second
                // argument).
                RetailGlobal.MaxSaleQty = TypeToInt(allzhzzbm, 1000);
                //最大现金找零额
                allzhzzbm = GetDicValue(RetailGlobal.SaleParm, "pos_max_givchg", "100");
                // The largest cash change amount is parsed as a decimal, with 100 as the fallback
                // for missing or unparsable text.
                RetailGlobal.GivChgMaxAmt = TypeToDecimal(allzhzzbm, 100.0M);
                //全单整除折扣
                allzhzzbm = GetDicValue(RetailGlobal.SaleParm, "pos_dct_max", "0");
                // Whole-bill rounding is limited to a fixed list compared as strings: "0", "1.0",
                // "0.1", "0.5", "0.05" and "0.9". Anything else sets PosDctMax to 0. For example
                // "1" or "0.50" are not in the list, so they give 0 even though they are
                // numerically close to allowed values.
                if (allzhzzbm == "0" || allzhzzbm == "1.0" || allzhzzbm == "0.1" || allzhzzbm == "0.5" || allzhzzbm == "0.05" || allzhzzbm == "0.9")
                {
                    RetailGlobal.PosDctMax = SIString.TryDec(allzhzzbm);
                }
                else
                {
                    RetailGlobal.PosDctMax = 0;
                }
                // 当前门店设置为独立整除折扣门店
                if (GetDicValue(RetailGlobal.SaleParm, "local_moling", "0") == "1")
                {
                    // When the server marks this store with local_moling "1", the rounding step
                    // comes from the local ini instead and replaces the server value. The same
                    // string list applies, so an ini value outside it also resets PosDctMax to 0
                    // rather than keeping the server value.
                    allzhzzbm = GetLocalSysParam("pos", "local_pos_dct_max", "0", RetailGlobal.InitFile);
                    if (allzhzzbm == "0" || allzhzzbm == "1.0" || allzhzzbm == "0.1" || allzhzzbm == "0.5" || allzhzzbm == "0.05" || allzhzzbm == "0.9")
                    {
                        RetailGlobal.PosDctMax = SIString.TryDec(allzhzzbm);
                    }
                    else
                    {
                        RetailGlobal.PosDctMax = 0;
                    }
                }
                //库存数量提示
                RetailGlobal.IsNonStockAlert = GetDicValue(RetailGlobal.SaleParm, "pos_non_stock_alert", "0") == "1";
                //库存为负销售
                RetailGlobal.IsNonStockSale = GetDicValue(RetailGlobal.SaleParm, "pos_non_stock_sale", "1") == "1";
                //允许零售价为0或负价销售
                RetailGlobal.IsSaleZeroPrice = GetDicValue(RetailGlobal.SaleParm, "pos_prc_zero_sale", "0") == "1";
                //负价格强制警告
                RetailGlobal.IsNegPrcAlert = GetDicValue(RetailGlobal.SaleParm, "pos_neg_prc_alert", "0") == "1";
                //销售员控制
                RetailGlobal.SalesCtrlDB = GetDicValue(RetailGlobal.SaleParm, "pos_saleman_input", "0") == "1";
                //开启食品销售
                RetailGlobal.OpenFoodSale = GetLocalSysParam("pos", "is_open_foodsale", "0", RetailGlobal.InitFile) == "1";
                // These food-sale and label flags are read from the local ini even though they sit
                // in the server block, so they are refreshed only by ServerParam or AllParam runs,
                // not by a LocalParam-only reload.
                RetailGlobal.PrintFoodCardNo = GetLocalSysParam("pos", "pos_prn_foodcardno", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrintLabelCardNo = (GetLocalSysParam("pos", "lbl_prt_cardno", "0", RetailGlobal.InitFile) == "1");

                RetailGlobal.Foodsalestyle = GetLocalSysParam("pos", "foodsalestyle", "0", RetailGlobal.InitFile) == "1";
                //销售业绩关联于零售员
                RetailGlobal.PSaleManInput = GetDicValue(RetailGlobal.SaleParm, "pos_p_saleman_input", "0") == "1";
                //超长销售员输入
                RetailGlobal.SaleManMore = GetDicValue(RetailGlobal.SaleParm, "pos_saleman_more", "0") == "1";
                //容许负数销售
                RetailGlobal.EnableNegativeNumber = GetDicValue(RetailGlobal.SaleParm, "negative_number", "0") == "1";
                //储值支付全额收银
                RetailGlobal.EnableSavFullMoney = GetDicValue(RetailGlobal.SaleParm, "set_sav_all", "0") == "1";
                //开启会员折扣扣率金额显示
                RetailGlobal.EnableVipShowRetAmt = GetDicValue(RetailGlobal.SaleParm, "set_vip_retAmt", "0") == "1";
                // From here on, most settings repeat one pattern: GetDicValue reads a key from
                // SaleParm with the given default, and the result is compared to "1". The "? true
                // : false" forms used on some lines give the same result as the plain comparison.
                RetailGlobal.IgnoreSaleManMore = GetDicValue(RetailGlobal.SaleParm, "pos_saleman_ignore", "0") == "1";
                RetailGlobal.StartWeiXin = GetDicValue(RetailGlobal.SaleParm, "pos_startweixin", "0") == "1";
                RetailGlobal.IsReturnPay = GetDicValue(RetailGlobal.SaleParm, "pos_rtn_pay", "0") == "1";
                RetailGlobal.IsRiOpenWindow = GetDicValue(RetailGlobal.SaleParm, "pos_ri_open_select", "1") == "1";
                RetailGlobal.IsReturnMore = GetDicValue(RetailGlobal.SaleParm, "pos_ret_more", "0") == "1";
                RetailGlobal.RetInSales = GetDicValue(RetailGlobal.SaleParm, "pos_ret_only", "1") == "1";
                RetailGlobal.IsReturnWash = GetDicValue(RetailGlobal.SaleParm, "pos_rtn_wash", "1") == "1";
                RetailGlobal.IsRecordPosAccount = GetDicValue(RetailGlobal.SaleParm, "pos_rec_acctime", "0") == "1";
                RetailGlobal.IsModifyAccTime = GetDicValue(RetailGlobal.SaleParm, "is_modify_acc_time", "0") == "1";
                RetailGlobal.IsUnifySetAdvertise = GetDicValue(RetailGlobal.SaleParm, "UnifySetAdvertise", "0") == "1";
                // Recording the POS account time and allowing the account time to be modified
                // exclude each other. When pos_rec_acctime is "1", IsModifyAccTime is forced to
                // false whatever is_modify_acc_time says.
                if (RetailGlobal.IsRecordPosAccount == true)
                {
                    RetailGlobal.IsModifyAccTime = false;
                }
                RetailGlobal.IsPayAll = GetDicValue(RetailGlobal.SaleParm, "pos_pay_all", "0") == "1";
                RetailGlobal.IsTotRollBack = GetDicValue(RetailGlobal.SaleParm, "pos_tot_rollback", "0") == "1";
                //会员必须先刷卡
                RetailGlobal.VipMustUse = (GetDicValue(RetailGlobal.SaleParm, "pos_vipno_input", "0") == "1") ? true : false;
                //促销会员必须先刷卡
                RetailGlobal.VipSaleMustUse = (GetDicValue(RetailGlobal.SaleParm, "pos_salevipno_input", "0") == "1") ? true : false;
                //找零金额储值
                RetailGlobal.IsRecordGivChg = (GetDicValue(RetailGlobal.SaleParm, "pos_chg_sav", "0") == "1") ? true : false;
                //是否启用助记码销售
                RetailGlobal.IsSaleByZjm = GetDicValue(RetailGlobal.SaleParm, "pos_zjm_input", "0") == "1";
                RetailGlobal.IsShpPayChg = GetDicValue(RetailGlobal.SaleParm, "pos_getnum_gwj", "0") == "1";
                RetailGlobal.IsCertUse = GetDicValue(RetailGlobal.SaleParm, "pos_check_shp", "0") == "1";
                RetailGlobal.IsShpPayInput = GetDicValue(RetailGlobal.SaleParm, "pos_shp_input", "0") == "1";
                RetailGlobal.ReturnGift = GetDicValue(RetailGlobal.SaleParm, "pos_return_gift", "1") == "1";

                RetailGlobal.BcDownParm = GetDicValue(RetailGlobal.SaleParm, "pos_bc_download", "0") == "1";
                RetailGlobal.IsOnlyReturnBySheet = GetDicValue(RetailGlobal.SaleParm, "pos_return_bysheet", "0") == "1";
                RetailGlobal.IsScalQtyModify = GetDicValue(RetailGlobal.SaleParm, "pos_scalqty_modify", "0") == "1";
                RetailGlobal.IsVipPosDefaultSaleMan = GetDicValue(RetailGlobal.SaleParm, "pos_vip_saleman", "0") == "1";
                // PVipCardSaleMan is not read separately; it always takes the same value as
                // IsVipPosDefaultSaleMan.
                RetailGlobal.PVipCardSaleMan = RetailGlobal.IsVipPosDefaultSaleMan;                 //KeZhi会员同样带出会员的营业员
                RetailGlobal.IsYHHYQK = GetDicValue(RetailGlobal.SaleParm, "pos_tx_yhhyqk", "0") == "1";
                RetailGlobal.IsBBSRQK = GetDicValue(RetailGlobal.SaleParm, "pos_tx_bbsrqk", "0") == "1";
                RetailGlobal.OpenDefDateTime = GetDicValue(RetailGlobal.SaleParm, "pos_open_defdatetime", "0") == "1" ? true : false;
                // The default date and time comes from the server clock only when the setting is
                // on and a server connection is marked as present. It is taken from the "SysTime"
                // entry of the dictionary returned by GetDicSerTime. In every other case the local
                // clock at load time is used.
                if (RetailGlobal.OpenDefDateTime == true && RetailGlobal.IsConnectonServer == true)
                {
                    Dictionary<string, DateTime> dic = RetailGlobal.ServerBll.GetDicSerTime();
                    RetailGlobal.DefDateTime = dic["SysTime"];
                }
                else
                {
                    RetailGlobal.DefDateTime = DateTime.Now;
                }
                RetailGlobal.IsGoodsale_manage = GetDicValue(RetailGlobal.SaleParm, "goodsale_manage", "0") == "1";
                RetailGlobal.IsQHPwd = (GetDicValue(RetailGlobal.SaleParm, "pos_QHPwd", "0") == "1") ? true : false;
                RetailGlobal.IsVipJCPwd = (GetDicValue(RetailGlobal.SaleParm, "pos_vip_jici_pwd", "0") == "1") ? true : false;
                RetailGlobal.IsVipJZFirst = (GetDicValue(RetailGlobal.SaleParm, "pos_vip_jzfirst", "1") == "1") ? true : false;
                RetailGlobal.SavPaySavReturn = (GetDicValue(RetailGlobal.SaleParm, "pos_savpay_savRet", "0") == "1") ? true : false;
                RetailGlobal.ScorePayReturn = (GetDicValue(RetailGlobal.SaleParm, "pos_scorepay_Ret", "0") == "1") ? true : false;
                RetailGlobal.DetainGoods = (GetDicValue(RetailGlobal.SaleParm, "pos_detain_goods", "0") == "1") ? true : false;
                RetailGlobal.CustOrderSavRet = (GetDicValue(RetailGlobal.SaleParm, "pos_custorder_savret", "0") == "1") ? true : false;
                RetailGlobal.VipLog = (GetDicValue(RetailGlobal.SaleParm, "write_vip_log", "0") == "1") ? true : false;
                RetailGlobal.LimitUseCertNum = (GetDicValue(RetailGlobal.SaleParm, "limit_use_cert_num", "1") == "1") ? true : false;
                RetailGlobal.IsPosGrantByCard = GetDicValue(RetailGlobal.SaleParm, "pos_tx_cksq", "0") == "1";         
                // PosChgAmt is kept as the raw string, default "1", not turned into a boolean, so
                // callers see whatever text is stored.
                RetailGlobal.PosChgAmt = GetDicValue(RetailGlobal.SaleParm, "pos_chg_amt", "1");
                RetailGlobal.IsPosVipScanCode = (GetDicValue(RetailGlobal.SaleParm, "pos_vip_scan_code", "0") == "1") ? true : false;
                RetailGlobal.Isdzprint = GetDicValue(RetailGlobal.SaleParm, "pos_dzprint", "0") == "1";
                RetailGlobal.OpenBrandOneLevel6bit = GetDicValue(RetailGlobal.SaleParm, "brand_one_level_6bit", "0") == "1";
                RetailGlobal.OnlyShowAreaBranch = (GetDicValue(RetailGlobal.SaleParm, "only_show_areabranch", "0") == "1") ? true : false;
                RetailGlobal.OnlyMembersDebts = (GetDicValue(RetailGlobal.SaleParm, "only_members_debts", "0") == "1") ? true : false;
                RetailGlobal.NoJCEnter = (GetDicValue(RetailGlobal.SaleParm, "no_jc_enter", "0") == "1") ? true : false;
                RetailGlobal.AutoVipSaleJC = (GetDicValue(RetailGlobal.SaleParm, "auto_vip_sale_jc", "0") == "1") ? true : false;
                RetailGlobal.GWQSelect = (GetDicValue(RetailGlobal.SaleParm, "gwq_select", "0") == "1") ? true : false;
                RetailGlobal.VipNoGWQSelect = (GetDicValue(RetailGlobal.SaleParm, "gwq_vip_count", "0") == "1") ? true : false;
                RetailGlobal.DefaultAmount = (GetDicValue(RetailGlobal.SaleParm, "default_amount", "0") == "1") ? true : false;
                RetailGlobal.BankRequireCardNo = (GetDicValue(RetailGlobal.SaleParm, "Bank_Require_CardNo", "0") == "1") ? true : false;
                RetailGlobal.NoBatchEnter = (GetDicValue(RetailGlobal.SaleParm, "no_batch_enter", "0") == "1") ? true : false;
                RetailGlobal.JcConsume = (GetDicValue(RetailGlobal.SaleParm, "jc_consume", "0") == "1") ? true : false;
                RetailGlobal.TendPass = (GetDicValue(RetailGlobal.SaleParm, "pos_p_tend_pass", "0") == "1") ? true : false;
                RetailGlobal.IsMustItemSn = (GetDicValue(RetailGlobal.SaleParm, "is_must_item_sn", "0") == "1") ? true : false;
                RetailGlobal.IsRetAmtTips = (GetDicValue(RetailGlobal.SaleParm, "ret_amt_tips", "1") == "1") ? true : false;
                RetailGlobal.PosNoDownNovalid = (GetDicValue(RetailGlobal.SaleParm, "pos_no_down_novalid", "1") == "1") ? true : false;
                RetailGlobal.PosPromotionGoods = (GetDicValue(RetailGlobal.SaleParm, "pos_promotion_goods", "0") == "1") ? true : false;
                RetailGlobal.PosVipsavePlan = (GetDicValue(RetailGlobal.SaleParm, "pos_vipsave_plan", "1") == "1") ? true : false;
                RetailGlobal.PosVipsaveUp = (GetDicValue(RetailGlobal.SaleParm, "pos_vipsave_up", "1") == "1") ? true : false;
                RetailGlobal.PrintSurplus = (GetDicValue(RetailGlobal.SaleParm, "print_surplus", "0") == "1") ? true : false;
                RetailGlobal.GZNoPay = (GetDicValue(RetailGlobal.SaleParm, "gz_not_pay", "0") == "1") ? true : false;
                RetailGlobal.IsBuyfullGoods = (GetDicValue(RetailGlobal.SaleParm, "pos_buyfull_goods", "0") == "1") ? true : false;
                RetailGlobal.SavecdPmpInsuffbal = (GetDicValue(RetailGlobal.SaleParm, "savecd_pmp_insuffbal", "0") == "1") ? true : false;
                RetailGlobal.RecordNotice = (GetDicValue(RetailGlobal.SaleParm, "pos_record_notice", "0") == "1") ? true : false;
                RetailGlobal.OpenDrawerByPayWay = (GetDicValue(RetailGlobal.SaleParm, "open_drawer_bypayway", "0") == "1") ? true : false;
                RetailGlobal.RefundByPayWay = (GetDicValue(RetailGlobal.SaleParm, "pos_refundbypayway", "0") == "1") ? true : false;
                RetailGlobal.DiscountByCuxiao = (GetDicValue(RetailGlobal.SaleParm, "discount_by_cuxiao", "0") == "1") ? true : false;
                RetailGlobal.GdNotGetGsg = (GetDicValue(RetailGlobal.SaleParm, "pos_gd_not_getmsg", "0") == "1") ? true : false;
                RetailGlobal.ReturnSaleMoney = GetDicValue(RetailGlobal.SaleParm, "return_sale_money", "1") == "1";
                RetailGlobal.LoginMember18 = GetDicValue(RetailGlobal.SaleParm, "login_member_18", "0") == "1";
                RetailGlobal.IsDctSpecPrc = GetDicValue(RetailGlobal.SaleParm, "pos_speprice_single", "0") == "1";                //单笔折扣转特价
                RetailGlobal.IsDctZbPrc = GetDicValue(RetailGlobal.SaleParm, "pos_speprice_all", "0") == "1";                    //整单折扣转特价
                RetailGlobal.IsNegotiatePrcBill = GetDicValue(RetailGlobal.SaleParm, "pos_price_new_all", "0") == "1";            //协议（特价交易）
                RetailGlobal.DctItemBill = GetDicValue(RetailGlobal.SaleParm, "pos_dis_new_all", "0") == "1";                    //整单折扣（折扣交易）
                RetailGlobal.VipDctItem = GetDicValue(RetailGlobal.SaleParm, "pos_vip_dct_item", "0") == "1";                    //商品折扣单会员 
                RetailGlobal.IsLessDctAmt = GetDicValue(RetailGlobal.SaleParm, "pos_single_amt_rec", "0") == "1";                //单品折扣金额 
                RetailGlobal.IsSheetDctAmt = GetDicValue(RetailGlobal.SaleParm, "pos_all_amt_rec", "0") == "1";                //整单折扣金额 
                RetailGlobal.IsManualDctPrc = GetDicValue(RetailGlobal.SaleParm, "pos_dis_on_source", "0") == "1";                //手工操作折计入原价
                RetailGlobal.IsPromotionBySource = GetDicValue(RetailGlobal.SaleParm, "pos_amt_on_source", "0") == "1";                //促销折让计入原价 
                RetailGlobal.IsSpePriceJoinFull = GetDicValue(RetailGlobal.SaleParm, "pos_amt_join_full", "1") == "1";                //特价整单是否参与整单优惠
                RetailGlobal.GetLastVipprice = GetDicValue(RetailGlobal.SaleParm, "get_last_vipprice", "0") == "1";
                RetailGlobal.IsWritePQLog = GetDicValue(RetailGlobal.SaleParm, "write_pq_log", "0") == "1";                        //写下载商品日志
                RetailGlobal.QueryItem = GetDicValue(RetailGlobal.SaleParm, "pos_query_item", "0") == "1";                        //查询商品不包含打折的
                RetailGlobal.QueryItemName = GetDicValue(RetailGlobal.SaleParm, "pos_queryitemname", "0") == "1";                //匹配名称查找                                    
                              
                RetailGlobal.InputWcsCardNo = GetDicValue(RetailGlobal.SaleParm, "input_wcscardno","0")=="1";                   //用于输入卡号
                RetailGlobal.PromptSave = GetDicValue(RetailGlobal.SaleParm, "prompt_save", "0");                               //超市版储值提醒
                RetailGlobal.IsVipManageByArea = GetDicValue(RetailGlobal.SaleParm, "vip_manage_by_area", "0") == "1";
                RetailGlobal.IsCustSend = GetDicValue(RetailGlobal.SaleParm, "cust_send", "0") == "1";
                RetailGlobal.IsCustSendPrint = false;
                RetailGlobal.IsAcsTcs200 = GetDicValue(RetailGlobal.SaleParm, "pos_acs_tcs200", "0") == "1";                 //是否使用ACS-Aa5A电子秤
                //会员卡标识
                RetailGlobal.IsVipKeyInput = GetDicValue(RetailGlobal.SaleParm, "pos_key_input", "1") == "1";   //支持键盘输入会员号
                RetailGlobal.IsVipKeyInputAcc = GetDicValue(RetailGlobal.SaleParm, "pos_key_inputVip", "0") == "1"; //自动销账
                // VipEmptyTime stays a string, default "2000", and is not parsed here. Any
                // conversion to a number happens wherever it is used.
                RetailGlobal.VipEmptyTime = GetDicValue(RetailGlobal.SaleParm, "sys_hid_VipEmptyTime", "2000");    //自动清除输入的会员号时间
                //储值卡
                RetailGlobal.IsVipKeyInputSave = GetDicValue(RetailGlobal.SaleParm, "pos_key_input_sav", "0") == "1"; //支持键盘输入储值卡号
                // SavCardMinLen is parsed with SIString.TryInt and a default text of "0".
                RetailGlobal.SavCardMinLen = SIString.TryInt(GetDicValue(RetailGlobal.SaleParm, "pos_input_sav_len", "0")); //储值卡号最少位数
                //模糊查询
                RetailGlobal.IsVipLike = GetDicValue(RetailGlobal.SaleParm, "pos_vip_IsLike", "1") == "0";    //模糊查询标识
                // IsVipLike, set on the line above, is true when pos_vip_IsLike is "0", the
                // reverse of the usual rule, so its default of "1" leaves it false. VipLikeRange
                // is kept as the raw pipe-separated string, and its default holds seven fields.
                RetailGlobal.VipLikeRange = GetDicValue(RetailGlobal.SaleParm, "pos_viplike_range", "0|0|1|0|0|0|0"); //模糊查询范围 

                RetailGlobal.VipCardType = GetDicValue(RetailGlobal.SaleParm, "pos_save_card_type", "NONE"); //会员卡号类型
                RetailGlobal.VipNoPrefix = GetDicValue(RetailGlobal.SaleParm, "pos_vipcard_header", ""); //卡号前缀
                RetailGlobal.VipNoPostfix = GetDicValue(RetailGlobal.SaleParm, "pos_vipcard_footer", "");   //卡号后缀
                // The IC card type is fixed to "M1" here and not read from any parameter.
                RetailGlobal.VipIcCardType = "M1";
                //是否多卡类型
                RetailGlobal.IsVipMultiType = GetDicValue(RetailGlobal.SaleParm, "mulit_vip", "0") == "1";
                //是否显示会员号
                RetailGlobal.IsVipNoInvisible = GetDicValue(RetailGlobal.SaleParm, "pos_vipno_visible", "0") == "1";

                RetailGlobal.PosVipMustSaleMan = GetDicValue(RetailGlobal.SaleParm, "vip_must_saleman", "0") == "1";
                RetailGlobal.IsRetSavAmt = GetDicValue(RetailGlobal.SaleParm, "pos_ret_sav_amt", "0") == "1";
                RetailGlobal.IsVipSavPosNeedPwd = (GetDicValue(RetailGlobal.SaleParm, "pos_vip_pay_password", "1")).Equals("1");
                // IsVipNeedPwd is also inverted: it is true when pos_vip_password is "0", so the
                // default "0" turns it on. The line above, by contrast, compares with Equals("1")
                // and defaults to "1".
                RetailGlobal.IsVipNeedPwd = GetDicValue(RetailGlobal.SaleParm, "pos_vip_password", "0") == "0";
                RetailGlobal.IsScorePwd = GetDicValue(RetailGlobal.SaleParm, "IsScorePwd", "0") == "1";
                RetailGlobal.IsScore_DhPwd = GetDicValue(RetailGlobal.SaleParm, "score_dh_pwd", "0") == "1";
                RetailGlobal.IsNoticeGiftInfo = GetDicValue(RetailGlobal.SaleParm, "vip_notice_gift", "1") == "1";

                // The stored-value card level is a constant "2", and the stored-value card number
                // type copies VipCardType read a few lines earlier, so that assignment must stay
                // below the one for VipCardType.
                RetailGlobal.VipSavAmtType = "2";//"储值卡会员级别
                RetailGlobal.VipSavCardType = RetailGlobal.VipCardType;//"储值卡会员卡号类型
                RetailGlobal.VipdctType = GetDicValue(RetailGlobal.SaleParm, "pos_vip_dcttype", "0");
                RetailGlobal.VipPriceType = GetDicValue(RetailGlobal.SaleParm, "vip_price_type", "0");
                RetailGlobal.VipJfZero = (GetDicValue(RetailGlobal.SaleParm, "jf_change_zero", "0") == "1") ? true : false;

                RetailGlobal.IsSavePlus = (GetDicValue(RetailGlobal.SaleParm, "pos_sav_plus", "0") == "1") ? true : false;
                RetailGlobal.IsVipSavAmtEqual = (GetDicValue(RetailGlobal.SaleParm, "vip_sav_amt_equal", "0") == "1") ? true : false;
                // The number of stored-value receipts to print falls back to 1 both through the
                // default string and through the TryInt fallback argument.
                RetailGlobal.VipSavPrintNum = SIString.TryInt(GetDicValue(RetailGlobal.SaleParm, "pos_sav_print_num", "1"), 1);

                //起储金额
                string sShopAndPay1 = GetDicValue(RetailGlobal.SaleParm, "pos_sav_min", "0");
                // SaveMinAmt, the minimum top-up amount, is parsed as a decimal with 0 as the
                // fallback.
                RetailGlobal.SaveMinAmt = SIString.TryDec(sShopAndPay1, 0);
                RetailGlobal.IsChangeSalePrice = GetDicValue(RetailGlobal.SaleParm, "ChangeSalePrice", "0") == "1";
                RetailGlobal.IsTakeGoods = GetDicValue(RetailGlobal.SaleParm, "TakeGoods", "0") == "1";
                RetailGlobal.IsHeadquartersQty = GetDicValue(RetailGlobal.SaleParm, "pos_headquarters_qty", "0") == "1";
                RetailGlobal.IsPosItemSelectOld = GetDicValue(RetailGlobal.SaleParm, "pos_item_select_old", "0").Equals("1");
                RetailGlobal.IsVipMobileProtect = GetDicValue(RetailGlobal.SaleParm, "pos_tel_protect", "1").Equals("1");

                //小票打印+加价购
                RetailGlobal.PrintPlusPrice = GetDicValue(RetailGlobal.SaleParm, "pos_print_plusprice", "0").Equals("1");

                //小票上屏幕加上二维码自助应用服务接口
                RetailGlobal.PrintPlusQRCode = GetDicValue(RetailGlobal.SaleParm, "pos_print_plusqrcode", "0").Equals("1");

                //生日特价类型 1.错月，2.全月  为空表示不需要 
                RetailGlobal.VipBirthdayType = GetDicValue(RetailGlobal.SaleParm, "vip_birthday_price", "");

                RetailGlobal.VipPayAcc = SIString.TryInt(GetDicValue(RetailGlobal.SaleParm, "vip_pay_acc", "0"));
                RetailGlobal.VipPayRMB = SIString.TryInt(GetDicValue(RetailGlobal.SaleParm, "vip_pay_rmb", "0"));
                RetailGlobal.OpenGWQAmt = GetDicValue(RetailGlobal.SaleParm, "open_gwqamt", "0") == "1";
                RetailGlobal.VipPayTip = (GetDicValue(RetailGlobal.SaleParm, "vip_accpay_tip", "0") == "1") ? true : false;
                RetailGlobal.VipIdeqTel = (GetDicValue(RetailGlobal.SaleParm, "vip_IdeqTel", "0") == "1") ? true : false;
                RetailGlobal.PrtVipNo = (GetDicValue(RetailGlobal.SaleParm, "pos_vipno_print", "1") == "1");
                // Each "hide" flag for receipt member fields can only be true when the matching
                // print flag is true. For example, with pos_vipno_print "0", PrtVipNoHid stays
                // false even if pos_vipno_print_hid is "1". The same pairing holds for the name
                // and ID flags below.
                RetailGlobal.PrtVipNoHid = RetailGlobal.PrtVipNo &&
                    (GetDicValue(RetailGlobal.SaleParm, "pos_vipno_print_hid", "0") == "1");
                RetailGlobal.PrtVipName = (GetDicValue(RetailGlobal.SaleParm, "pos_vipname_print", "1") == "1");
                RetailGlobal.PrtVipNameHid = RetailGlobal.PrtVipName &&
                    (GetDicValue(RetailGlobal.SaleParm, "pos_vpname_print_hid", "0") == "1");
                RetailGlobal.PrtVipId = (GetDicValue(RetailGlobal.SaleParm, "pos_vipid_print", "1") == "1");
                RetailGlobal.PrtVipIdHid = RetailGlobal.PrtVipId &&
                    (GetDicValue(RetailGlobal.SaleParm, "pos_vipid_print_hid", "0") == "1");
                RetailGlobal.PrtVipCurPoints = (GetDicValue(RetailGlobal.SaleParm, "pos_print_jf_bc", "1") == "1");
                RetailGlobal.PrtVipConsumePoints = (GetDicValue(RetailGlobal.SaleParm, "pos_vip_consume", "1") == "1");
                RetailGlobal.PrtVipReprint = (GetDicValue(RetailGlobal.SaleParm, "pos_vip_reprint", "1") == "1");
                RetailGlobal.PrtVipUseNum = (GetDicValue(RetailGlobal.SaleParm, "pos_vip_usenum", "0") == "1");
                RetailGlobal.PrtVipValiadDate = (GetDicValue(RetailGlobal.SaleParm, "pos_vip_validdate", "0") == "1");
                RetailGlobal.PrtVipAddress = (GetDicValue(RetailGlobal.SaleParm, "pos_vip_address", "0") == "1");
                RetailGlobal.PrtVipDetailAdd = (GetDicValue(RetailGlobal.SaleParm, "pos_vip_detail_addr", "0") == "1");
                RetailGlobal.PrtVipTel = (GetDicValue(RetailGlobal.SaleParm, "pos_vip_tel", "0") == "1");
                RetailGlobal.PrtVipSavBranch = (GetDicValue(RetailGlobal.SaleParm, "pos_vipsav_branch", "0") == "1");
                RetailGlobal.PrtVipSavNo = (GetDicValue(RetailGlobal.SaleParm, "pos_sav_prnflow", "0") == "1");
                RetailGlobal.PrtVipSavName = (GetDicValue(RetailGlobal.SaleParm, "pos_sav_prnname", "0") == "1");
                RetailGlobal.PrtVipSavCount = (GetDicValue(RetailGlobal.SaleParm, "pos_sav_prnamt", "0") == "1");
                RetailGlobal.PrtSavConsum = (GetDicValue(RetailGlobal.SaleParm, "pos_sav_prnconsum", "0") == "1");
                RetailGlobal.ChangVipType = GetDicValue(RetailGlobal.SaleParm, "pos_change_type", "0") == "1";
                RetailGlobal.Saving_grant_set = GetDicValue(RetailGlobal.SaleParm, "saving_grant_set", "0");
                RetailGlobal.Saving_grant_type = GetDicValue(RetailGlobal.SaleParm, "saving_grant_type", "0");
                RetailGlobal.Grant_amt_below = GetDicValue(RetailGlobal.SaleParm, "grant_amt_below", "0");
                // A stored but empty grant_amt_below is replaced with "0", so later code never
                // receives an empty threshold string.
                if (RetailGlobal.Grant_amt_below == "")
                {
                    RetailGlobal.Grant_amt_below = "0";
                }
                RetailGlobal.IsSaleSpec = GetDicValue(RetailGlobal.SaleParm, "vip_spe_price", "0") == "1";
                RetailGlobal.IsShiftCtrl = GetDicValue(RetailGlobal.SaleParm, "shift_ctrl", "0") == "1";
                // Only the shift-time parsing sits inside this try. It is also the only place in
                // the method that turns an exception into a return code instead of letting it
                // reach the caller.
                try
                {
                    // Shift times are parsed only when shift control is on. Otherwise the
                    // ShiftStartTime and ShiftEndTime fields keep whatever they held before.
                    if (RetailGlobal.IsShiftCtrl)
                    {
                        // ShiftDate is stored as a raw string with default "0".
                        RetailGlobal.ShiftDate = GetDicValue(RetailGlobal.SaleParm, "shift_date", "0");
                        string s_StartTime, s_EndTime, d_Start, d_End;

                        s_StartTime = GetDicValue(RetailGlobal.SaleParm, "pos_m_starttime", "00:00:00");
                        // A shift time is stored as "HH:mm:ss" with an optional ninth character. A
                        // trailing "2" puts the time on the second day of the 1900-01-01 base
                        // date, so a shift that crosses midnight keeps end after start. For
                        // example "22:00:00" becomes 1900-01-01 22:00:00, while "06:00:002"
                        // becomes 1900-01-02 06:00:00. A value shorter than eight characters makes
                        // Substring throw, which the catch below turns into -3.
                        d_Start = s_StartTime.Substring(8) == "2" ? "1900-01-02 " : "1900-01-01 ";
                        RetailGlobal.ShiftStartTimeM = Convert.ToDateTime(d_Start + s_StartTime.Substring(0, 8));
                        s_EndTime = GetDicValue(RetailGlobal.SaleParm, "pos_m_endtime", "00:00:00");
                        d_End = s_EndTime.Substring(8) == "2" ? "1900-01-02 " : "1900-01-01 ";
                        RetailGlobal.ShiftEndTimeM = Convert.ToDateTime(d_End + s_EndTime.Substring(0, 8));

                        // The same start/end parsing is repeated for the four shift slots (M, A, N
                        // and R), each with its own pair of keys and the same "00:00:00" default.
                        s_StartTime = GetDicValue(RetailGlobal.SaleParm, "pos_a_starttime", "00:00:00");
                        d_Start = s_StartTime.Substring(8) == "2" ? "1900-01-02 " : "1900-01-01 ";
                        RetailGlobal.ShiftStartTimeA = Convert.ToDateTime(d_Start + s_StartTime.Substring(0, 8));
                        s_EndTime = GetDicValue(RetailGlobal.SaleParm, "pos_a_endtime", "00:00:00");
                        d_End = s_EndTime.Substring(8) == "2" ? "1900-01-02 " : "1900-01-01 ";
                        RetailGlobal.ShiftEndTimeA = Convert.ToDateTime(d_End + s_EndTime.Substring(0, 8));

                        s_StartTime = GetDicValue(RetailGlobal.SaleParm, "pos_n_starttime", "00:00:00");
                        d_Start = s_StartTime.Substring(8) == "2" ? "1900-01-02 " : "1900-01-01 ";
                        RetailGlobal.ShiftStartTimeN = Convert.ToDateTime(d_Start + s_StartTime.Substring(0, 8));
                        s_EndTime = GetDicValue(RetailGlobal.SaleParm, "pos_n_endtime", "00:00:00");
                        d_End = s_EndTime.Substring(8) == "2" ? "1900-01-02 " : "1900-01-01 ";
                        RetailGlobal.ShiftEndTimeN = Convert.ToDateTime(d_End + s_EndTime.Substring(0, 8));

                        s_StartTime = GetDicValue(RetailGlobal.SaleParm, "pos_r_starttime", "00:00:00");
                        d_Start = s_StartTime.Substring(8) == "2" ? "1900-01-02 " : "1900-01-01 ";
                        RetailGlobal.ShiftStartTimeR = Convert.ToDateTime(d_Start + s_StartTime.Substring(0, 8));
                        s_EndTime = GetDicValue(RetailGlobal.SaleParm, "pos_r_endtime", "00:00:00");
                        d_End = s_EndTime.Substring(8) == "2" ? "1900-01-02 " : "1900-01-01 ";
                        RetailGlobal.ShiftEndTimeR = Convert.ToDateTime(d_End + s_EndTime.Substring(0, 8));
                    }
                }
                catch (Exception e)
                {
                    // Any failure while reading shift times stores a localized error text plus the
                    // exception message in RetailGlobal.ErrMsg and returns -3 at once. The rest of
                    // the server block and the whole local block are skipped, so everything after
                    // this point keeps its previous values.
                    RetailGlobal.ErrMsg = Language.GetString("#0206") + e.Message;
                    return -3;
                }
                // MaxSaleGoodsQtyInDemo defaults to 5 through the default string passed to
                // GetDicValue.
                RetailGlobal.MaxSaleGoodsQtyInDemo = SIString.TryInt(GetDicValue(RetailGlobal.SaleParm, "goods_qty_indemo", "5"));
                RetailGlobal.IsHX_WXANDZFB = GetDicValue(RetailGlobal.SaleParm, "HX_WXANDZFB", "0") == "1";
                RetailGlobal.IsPosRetPlan = GetDicValue(RetailGlobal.SaleParm, "is_pos_ret_plan", "0") == "1";
                RetailGlobal.IsPosLastSale = GetDicValue(RetailGlobal.SaleParm, "is_pos_last_sale", "0") == "1";
                RetailGlobal.IsLowSalePrice = (GetDicValue(RetailGlobal.SaleParm, "low_sale_price", "0") == "1") ? true : false;
                RetailGlobal.PrintSleep = GetDicValue(RetailGlobal.SaleParm, "pring_Sleep_80", "0") == "1";
                RetailGlobal.IsPromptWhenDiff = (GetDicValue(RetailGlobal.SaleParm, "sale_man_diff", "0") == "1") ? true : false;
                RetailGlobal.nLimitGetLuggege = (GetDicValue(RetailGlobal.SaleParm, "nlimit_get_luggege", "0") == "1") ? true : false;
                RetailGlobal.TotalLuggege = (GetDicValue(RetailGlobal.SaleParm, "total_get_luggege", "0") == "1") ? true : false;
                RetailGlobal.ReadOldCard = (GetDicValue(RetailGlobal.SaleParm, "read_oldcard", "0") == "1") ? true : false;
                RetailGlobal.EnOtherPay = (GetDicValue(RetailGlobal.SaleParm, "pos_payway_other", "1") == "1") ? true : false;
                RetailGlobal.IsUseKLDScanner = (GetDicValue(RetailGlobal.SaleParm, "is_use_kld_scanner", "0") == "1") ? true : false;
                // IsPayfaster is set to true unconditionally; no parameter controls it.
                RetailGlobal.IsPayfaster = true;
                RetailGlobal.IsMemoryCacheOpen = GetDicValue(RetailGlobal.SaleParm, "pos_memory_cache","0") == "1";
                RetailGlobal.IsGaltevo_vip = GetDicValue(RetailGlobal.SaleParm, "galtevo_vip","0") == "1"; 
                RetailGlobal.GARVEDEXVipOpen = GetDicValue(RetailGlobal.SaleParm, "garvedexvipopen", "0") == "1";
                RetailGlobal.GARVEDEXVipBaseUrl = GetDicValue(RetailGlobal.SaleParm, "garvedexvipbaseurl", "");
                RetailGlobal.GARVEDEXVipSecret = GetDicValue(RetailGlobal.SaleParm, "garvedexvipsecret", "");
                RetailGlobal.StorePlayUseFace = GetDicValue(RetailGlobal.SaleParm, "storeplayuseface", "0") == "1";
                RetailGlobal.StorePlayBaseUrl = GetDicValue(RetailGlobal.SaleParm, "storeplaybaseurl", "");
                RetailGlobal.CheckServerTime = GetDicValue(RetailGlobal.SaleParm, "checkservertime", "0") == "1";
                RetailGlobal.CheckServerTimeAllowance = SIString.TryInt(GetDicValue(RetailGlobal.SaleParm, "checkservertimeallowance", "0"));
                RetailGlobal.SavPayUseOtherCard = GetDicValue(RetailGlobal.SaleParm, "savpayuseothercard", "0") == "1";
                RetailGlobal.VipEnableSavePay = GetDicValue(RetailGlobal.SaleParm, "vipenablesavepay", "0") == "1";
                RetailGlobal.IsBranch = GetDicValue(RetailGlobal.SaleParm, "isbranch", "0") == "1";
                RetailGlobal.IsVelrevia_vip = GetDicValue(RetailGlobal.SaleParm, "velrevia_vip", "0") == "1";
                RetailGlobal.Jstaxs_taxticket = GetDicValue(RetailGlobal.SaleParm, "jstaxs_taxticket", "0") == "1";
                RetailGlobal.Vip_Alone_Manage = GetDicValue(RetailGlobal.SaleParm, "vip_alone_manage", "0") == "1";
                RetailGlobal.Recharge_ModifyValideTime = GetDicValue(RetailGlobal.SaleParm, "recharge_validetime", "0") == "1";

                RetailGlobal.Isdiy_color = GetDicValue(RetailGlobal.SaleParm, "diy_color", "0") == "1";

                RetailGlobal.Pos_print_eg = (GetDicValue(RetailGlobal.SaleParm, "pos_print_eg", "0") == "1") ? true : false;
                RetailGlobal.ZjmSearchFirst = (GetDicValue(RetailGlobal.SaleParm, "zjm_search_first", "0") == "1") ? true : false; //zjm_search_first=前模糊设置为1就首先去匹配前置助记码，没有就前模糊匹配商品名称
                RetailGlobal.ZbmSearchFirst = (GetDicValue(RetailGlobal.SaleParm, "zbm_search_first", "0") == "1") ? true : false;
                RetailGlobal.CodeSearchLike = (GetDicValue(RetailGlobal.SaleParm, "code_search_like", "0") == "1") ? true : false;
                // 生鲜版支付方式用“sy，syz，syy”作为简拼码       
                RetailGlobal.syz_yzf = GetDicValue(RetailGlobal.SaleParm, "syz_yzf", "0") == "1";
                // 存货盘点
                RetailGlobal.PrintStock = GetDicValue(RetailGlobal.SaleParm, "print_stock", "0") == "1";
                // 先零售再称重的称重价格为客户价格
                RetailGlobal.PriceCustomer = GetDicValue(RetailGlobal.SaleParm, "price_customer", "0") == "1";
                RetailGlobal.OrderDiyPayment = GetDicValue(RetailGlobal.SaleParm, "order_diy_payment", "0") == "1";
                RetailGlobal.SavNoMonyDel = GetDicValue(RetailGlobal.SaleParm, "sav_nomony_del", "0") == "1";//处理存储卡号查询问题
                RetailGlobal.AutoGetBill = GetDicValue(RetailGlobal.SaleParm, "automatic_getbill", "0") == "1";
                RetailGlobal.PrintCombinaDetail = GetDicValue(RetailGlobal.SaleParm, "print_combina_detail", "0")=="1";
                RetailGlobal.JcAllItem = GetDicValue(RetailGlobal.SaleParm, "jc_all_item", "0") == "1";                        //积存退货商品全选标识
                RetailGlobal.RecoverVipPrice = GetDicValue(RetailGlobal.SaleParm, "recover_vip_price", "0") == "1";//会员改价清除会员价
                RetailGlobal.RecoverItemPrice = GetDicValue(RetailGlobal.SaleParm, "recover_item_price", "0") == "1";//会员取消商品改价恢复原商品单价
                RetailGlobal.PlusVipNoQuery = GetDicValue(RetailGlobal.SaleParm, "plus_vip_no_query", "0") == "1";                        //加价购回退时判断会员号标识
                RetailGlobal.SavEnjoyVipPrice = GetDicValue(RetailGlobal.SaleParm, "sav_enjoy_vipprice", "0") == "1";                        //储值价格统一按照会员价格销售标识
                RetailGlobal.VipQuerySimple = GetDicValue(RetailGlobal.SaleParm, "vip_query_simple", "0") == "1";                        //会员查询简单对话框标识
                RetailGlobal.PosSavePrint = GetDicValue(RetailGlobal.SaleParm, "pos_save_print", "0") == "1";                                    //购物凭证及时打印
                RetailGlobal.SPayStopReturn = GetDicValue(RetailGlobal.SaleParm, "spay_stop_return", "0") == "1";                             //是否暂禁止退款
                RetailGlobal.FreshItemPrint3 = GetDicValue(RetailGlobal.SaleParm, "freshitem_print_3", "0") == "1";                           //称重商品条码只打印3位或4位                                                                                                                                  
                string mh_m12_rewrite;
                // Unlike most flags here, mh_m12_rewrite is read through Bll.GetSysParm rather
                // than SaleParm, is null-guarded, and is trimmed before the comparison. The flag
                // it sets is later checked when the card reader is chosen in the local block.
                mh_m12_rewrite = RetailGlobal.Bll.GetSysParm("mh_m12_rewrite");
                if (string.IsNullOrEmpty(mh_m12_rewrite)) { mh_m12_rewrite = ""; }
                if (mh_m12_rewrite.Trim() == "1")
                {
                    RetailGlobal.MHM12Rewrite = true;
                }
                else
                {
                    RetailGlobal.MHM12Rewrite = false;
                }
                RetailGlobal.SavPayBefore = GetDicValue(RetailGlobal.SaleParm, "sav_pay_before","1") == "1";
                RetailGlobal.OrderPayMore = GetDicValue(RetailGlobal.SaleParm, "order_pay_more","0") == "1";
                RetailGlobal.IsScanShopingNotTest = GetDicValue(RetailGlobal.SaleParm, "is_scanshoping_test", "1") == "1";
                // TimelyWXLottery is forced off on every load.
                RetailGlobal.TimelyWXLottery = false;//强制设置为不及时
                RetailGlobal.JcqhOldSaleman = GetDicValue(RetailGlobal.SaleParm, "pos_jcqh_oldsaleman", "0").Equals("1"); 
                RetailGlobal.PosDisplayCardAmt = GetDicValue(RetailGlobal.SaleParm, "pos_display_cardamt", "0").Equals("1");
                RetailGlobal.ItemSearchPrice = GetDicValue(RetailGlobal.SaleParm, "item_search_price", "0") == "1";                         //模糊查询显示进行查询价所在门店和零售价
                RetailGlobal.NoPageZJM = GetDicValue(RetailGlobal.SaleParm, "no_page_zjm", "0") == "1";                                            //最先想查商品是否分页查询
                RetailGlobal.PlanOneNotFg = GetDicValue(RetailGlobal.SaleParm, "pos_plan_one_notfg", "0") == "1";                                   //一笔套装方案不允许表分开
                RetailGlobal.UpPriceNotSourcePrice = GetDicValue(RetailGlobal.SaleParm, "uprice_not_sourcepc", "0") == "1";                               //改总价原价不变
                RetailGlobal.IsEsCalQtyByOriPrice =(GetDicValue(RetailGlobal.SaleParm, "ES_CalQtyByOriPrice", "0") == "1");//生鲜会员日数量按照原价计算
                RetailGlobal.IsPosGrantIgnorePwd = (GetDicValue(RetailGlobal.SaleParm, "posgrant_ignorepwd", "0") == "1");//收银授权是否忽略授权
                RetailGlobal.IsGetMsgByThread = (GetDicValue(RetailGlobal.SaleParm, "getmsg_by_thread", "0") == "1");//是否多线程获取Pos消息
                RetailGlobal.RefundFoodPrint = (GetDicValue(RetailGlobal.SaleParm, "refund_food_print", "0") == "1");//是否退货打印条码标签
                RetailGlobal.IsRecordSheetCheck = (GetDicValue(RetailGlobal.SaleParm, "record_sheet_check", "0") == "1");//是否记录流水审核信息
                RetailGlobal.CheckGoods = (GetDicValue(RetailGlobal.SaleParm, "check_flow_goods", "0") == "1");

                #region //微信 支付宝服务器IP地址
                // The payment gateway host for the two wallet services comes from the local ini
                // when the server value is empty. Otherwise the server value is decrypted.
                if (GetDicValue(RetailGlobal.SaleParm, "zfb_serverip", "") == "")
                {
                    RetailGlobal.WCFIP = GetLocalSysParam("pos", "zfb_server_host", "pos-gateway.example", RetailGlobal.InitFile);
                }
                else
                {
                    int ipMaxLength = 200;
                    StringBuilder serverIP = new StringBuilder(ipMaxLength);
                    // The stored server address is decrypted into a 200-character buffer. If
                    // desDeStr returns false, WCFIP is not touched and keeps the value from an
                    // earlier load, if any.
                    if (LockFunc.desDeStr(GetDicValue(RetailGlobal.SaleParm, "zfb_serverip", ""), serverIP, ipMaxLength) == true)
                    {
                        RetailGlobal.WCFIP = serverIP.ToString();
                    }
                }
                #endregion
                // The partner ID and signing key are copied as stored, with empty text as the
                // fallback.
                RetailGlobal.UserPID = GetDicValue(RetailGlobal.SaleParm, "zfb_partner", "");           //支付宝合作者身份ID
                RetailGlobal.MD5Key = GetDicValue(RetailGlobal.SaleParm, "zfb_md5key", "");             //MD5验签key

                //微信支付参数
                RetailGlobal.WAppID = GetDicValue(RetailGlobal.SaleParm, "wzf_appid", "YOUR_WX_APPID");
                RetailGlobal.WMchID = GetDicValue(RetailGlobal.SaleParm, "wzf_mch_id", "YOUR_WX_MCH_ID");
                RetailGlobal.WSubMchID = GetDicValue(RetailGlobal.SaleParm, "wzf_sub_mch_id", "");
                RetailGlobal.WAPIKey = GetDicValue(RetailGlobal.SaleParm, "wzf_paternerkey", "YOUR_WX_API_KEY");
                RetailGlobal.WServerIP = GetDicValue(RetailGlobal.SaleParm, "wzf_wxpay_serverip", "pos-gateway.example");
                RetailGlobal.WSubAppID = GetDicValue(RetailGlobal.SaleParm, "wzf_sub_appid", "");
                RetailGlobal.JalviNoPayFacespayFirst = GetDicValue(RetailGlobal.SaleParm, "sisspay_facefirst", "0") == "1";//统一支付面部识别优先使用支付宝通道

                //支付宝参数 生鲜优惠金额    
                RetailGlobal.Alipay_version = GetDicValue(RetailGlobal.SaleParm, "alipay_version", "1.0");
                RetailGlobal.Alipay_appid = GetDicValue(RetailGlobal.SaleParm, "alipay_appid", string.Empty);
                RetailGlobal.Alipay_private_key = GetDicValue(RetailGlobal.SaleParm, "alipay_key", string.Empty);
                RetailGlobal.Alipay_public_key = GetDicValue(RetailGlobal.SaleParm, "alipay_public_key", string.Empty);
                RetailGlobal.Alipay_discount_mode = GetDicValue(RetailGlobal.SaleParm, "alipay_dis_mode", "3");
                // The branch code sent to the payment service falls back to the POS branch number
                // when the data layer returns null or empty.
                string bran = RetailGlobal.Bll.GetBranchZno(RetailGlobal.BranchNo);
                if (string.IsNullOrEmpty(bran))
                {
                    bran = RetailGlobal.BranchNo;
                }
                RetailGlobal.Alipay_branch_zno = bran;

                //生鲜诚意支付
                RetailGlobal.Syz_ip = GetDicValue(RetailGlobal.SaleParm, "syz_address", "203.0.113.28:8084");
                // These app credentials default to string.Empty when the keys are missing.
                RetailGlobal.Syz_appid = GetDicValue(RetailGlobal.SaleParm, "syz_appid", string.Empty);
                RetailGlobal.Syz_appsecret = GetDicValue(RetailGlobal.SaleParm, "syz_appsecret", string.Empty);
                RetailGlobal.Syz_openid = GetDicValue(RetailGlobal.SaleParm, "syz_openid", string.Empty);

                //微信预下单分配的门店识别码
                RetailGlobal.WxShopId = GetDicValue(RetailGlobal.SaleParm, "wx_shopid", "");

                RetailGlobal.WeiXinStoreUrl = GetDicValue(RetailGlobal.SaleParm, "wsd_url", string.Empty);

                // KeySerial is decrypted with DecryptOld only when a value is stored. With an
                // empty or missing key, KeySerial keeps its earlier value instead of being
                // cleared.
                string w_key = GetDicValue(RetailGlobal.SaleParm, "Key_Serial", "");
                if (w_key.Length > 0)
                {
                    RetailGlobal.KeySerial = DecryptOld(w_key);
                }
                RetailGlobal.vafunc = GetDicValue(RetailGlobal.SaleParm, "vafunc_23", "");
                RetailGlobal.jykey = GetDicValue(RetailGlobal.SaleParm, "yzf_key", "");
                RetailGlobal.yzfpay_appid = GetDicValue(RetailGlobal.SaleParm, "yzf_mch_id", string.Empty);
                RetailGlobal.yzfpay_key = GetDicValue(RetailGlobal.SaleParm, "yzf_md5key", string.Empty);
                RetailGlobal.yzfpay_cs = GetDicValue(RetailGlobal.SaleParm, "yzfpay_cs", "0");
                RetailGlobal.IsYZFPrt = GetDicValue(RetailGlobal.SaleParm, "yzf_is_print", "0") == "1";
                // YZFPrtTime is parsed from yzf_print_num. It is set to 0 only when GetDicValue
                // itself yields null or empty.
                string yzf_prt_did = GetDicValue(RetailGlobal.SaleParm, "yzf_print_num", "0");
                if (!string.IsNullOrEmpty(yzf_prt_did))
                {
                    RetailGlobal.YZFPrtTime = SIString.TryInt(yzf_prt_did);
                }
                else
                {
                    RetailGlobal.YZFPrtTime = 0;
                }

                //会员日相关参数
                RetailGlobal.Vipday_discount = GetDicValue(RetailGlobal.SaleParm, "pos_vipday_dis", "0");
                RetailGlobal.Vipday_cardtype = GetDicValue(RetailGlobal.SaleParm, "pos_vipday_cardtype", "");
                RetailGlobal.VipdayItemDiscount = GetDicValue(RetailGlobal.SaleParm, "vipday_item_discount","0")=="1";
                RetailGlobal.PosVipdayItem = GetDicValue(RetailGlobal.SaleParm, "pos_vipday_item", "0") == "1";
                // The default member-day discount text is "1" and is parsed with SIString.TryDec.
                RetailGlobal.DefalutVipdayDis = SIString.TryDec(GetDicValue(RetailGlobal.SaleParm, "defalut_vipday_dis", "1"));
                RetailGlobal.PosVipdayBranch = GetDicValue(RetailGlobal.SaleParm, "pos_vipday_branch", "");//设置只有会员日促销的门店不允许做出库送货单
                RetailGlobal.Annualcard_flag = GetDicValue(RetailGlobal.SaleParm, "annualcard_flag", "0");   //年卡会员共享标志，如果是1的话，年卡会员的点数通共享
                RetailGlobal.OrNotBranchDeliveryHeaderSBuying = GetDicValue(RetailGlobal.SaleParm, "nallow_stopbuying", "0") == "1"; //设置门店不能做出库送货单 

                RetailGlobal.DefaultVipType = GetDicValue(RetailGlobal.SaleParm, "default_viptype", "0");
                RetailGlobal.OneHighestScore = GetDicValue(RetailGlobal.SaleParm, "one_highest_score", "0");   //会员点数升级为最高的值是否跨级升级
                RetailGlobal.EvendisSourcePrice = GetDicValue(RetailGlobal.SaleParm, "evendis_source_price", "0") == "1";
                RetailGlobal.SpecialPlanNoVipPrice = GetDicValue(RetailGlobal.SaleParm, "pos_te_not_vprice", "0") == "1";
                RetailGlobal.ItemQueryStockQty = GetDicValue(RetailGlobal.SaleParm, "pos_item_stock_qty", "0") == "1";
                RetailGlobal.IsSizeColorOpen = GetDicValue(RetailGlobal.SaleParm, "openSizeClor", "0") == "1";

                #region
                //统一支付
                RetailGlobal.SPay_shopno = GetDicValue(RetailGlobal.SaleParm, "sisspay_shopno", "");
                RetailGlobal.SPay_sisspayapi = GetDicValue(RetailGlobal.SaleParm, "sisspay_sisspayapi", "pos-service.example");
                // If the unified payment API host is stored as an empty string, the built-in
                // default host is used, so SPay_sisspayapi is never left empty.
                if (string.IsNullOrEmpty(RetailGlobal.SPay_sisspayapi))
                {
                    RetailGlobal.SPay_sisspayapi = "pos-service.example";//默认支付服务器
                }

                // The key looked up here is built by putting the branch number in front of
                // "vafunc_24". Any non-empty value for this branch turns IsFaceRegister on; the
                // content itself is not checked.
                RetailGlobal.IsFaceRegister = GetDicValue(RetailGlobal.SaleParm, (RetailGlobal.BranchNo + "vafunc_24"), "") != "";       //是否是面部识别注册时间门店
                RetailGlobal.PosBackitemCrossBranch = GetDicValue(RetailGlobal.SaleParm, "pos_backitem_cross", "") == "1";         //跨门店退货
                RetailGlobal.MakeVipByFace = GetDicValue(RetailGlobal.SaleParm, "makecard_byface", "0") == "1";
                // Extra business menu entries are added only when the system variable asks for
                // them. The entries are added to the existing lists rather than assigned, and the
                // code here does not clear those lists first.
                if (RetailGlobal.Bll.GetSystemVarValue("open_travel_func") == "1")            //开通接待功能
                {
                    RetailGlobal.Bussiness_List.Add("接待");
                    RetailGlobal.Bussiness_List.Add("接待记录");
                }

                RetailGlobal.LostcardPrice = GetDicValue(RetailGlobal.SaleParm, "lostcard_price", "0");//挂失卡免费换卡的金额
                // The stock-count sheet entry is added to Sheet_List on the same condition
                // pattern, read through GetSystemVarValue rather than SaleParm.
                if (RetailGlobal.Bll.GetSystemVarValue("open_pos_pd") == "1")
                {
                    RetailGlobal.Sheet_List.Add("存货盘点单");
                }
                // cust_send is read a second time to decide the delivery menu entry; it is the
                // same key that set IsCustSend earlier.
                if (GetDicValue(RetailGlobal.SaleParm, "cust_send", "0") == "1")
                {
                    RetailGlobal.Bussiness_List.Add("外送");
                }
                RetailGlobal.Vafunc18 = GetDicValue(RetailGlobal.SaleParm, "vafunc_18", "");


                // Vafunc25 is on when any non-empty value is stored for vafunc_25, while Vafunc18
                // above keeps the raw string.
                RetailGlobal.Vafunc25 = GetDicValue(RetailGlobal.SaleParm, "vafunc_25", "") != "";       //是否启用手动会员升级功能

                RetailGlobal.Http_wgc_proxy = GetDicValue(RetailGlobal.SaleParm, "http_wgc_proxy", "");             //IIS代理
                RetailGlobal.VipLowerAmtLimit = SIString.TryDec(GetDicValue(RetailGlobal.SaleParm, "vip_lower_amtlimit", "0"));
                RetailGlobal.VipRatioAmtTopLimit = SIString.TryDec(GetDicValue(RetailGlobal.SaleParm, "vip_ratamt_toplimit", "0"));
                #endregion
                //HBPAY Request URL
                h_ip = GetLocalSysParam("pos", "hb_pay_req_url", "", RetailGlobal.InitFile).Trim();
                // For each of the hb_pay settings, a non-empty value in the local ini (after Trim)
                // takes precedence. The server parameter is used only when the ini entry is
                // missing or blank.
                if (!string.IsNullOrEmpty(h_ip))
                {
                    RetailGlobal.HbPayReq_url = h_ip;
                }
                else
                {
                    RetailGlobal.HbPayReq_url = GetDicValue(RetailGlobal.SaleParm, "hb_pay_req_url", "").Trim();
                }
                //HBPAY Private Key
                post_web_service = GetLocalSysParam("pos", "hb_pay_private_key", "", RetailGlobal.InitFile).Trim();
                if (!string.IsNullOrEmpty(post_web_service))
                {
                    RetailGlobal.HbPayPrivateKey = post_web_service;
                }
                else
                {
                    RetailGlobal.HbPayPrivateKey = GetDicValue(RetailGlobal.SaleParm, "hb_pay_private_key", "").Trim();
                }

                //HBPAY Merchant Id
                proxy = GetLocalSysParam("pos", "hb_pay_merchant_id", "", RetailGlobal.InitFile).Trim();
                if (!string.IsNullOrEmpty(proxy))
                {
                    RetailGlobal.HbPayMerchantId = proxy;
                }
                else
                {
                    RetailGlobal.HbPayMerchantId = GetDicValue(RetailGlobal.SaleParm, "hb_pay_merchant_id", "").Trim();
                }

                //是否测试
                bg = GetLocalSysParam("pos", "hb_pay_is_test", "", RetailGlobal.InitFile).Trim();
                // For the test-environment flag, any non-empty ini value decides. So "0" in the
                // ini turns it off even when the server parameter says "1".
                if (!string.IsNullOrEmpty(bg))
                {
                    RetailGlobal.HbPayIsTestEnv = bg == "1";
                }
                else
                {
                    RetailGlobal.HbPayIsTestEnv = GetDicValue(RetailGlobal.SaleParm, "hb_pay_is_test", "0") == "1";
                }

            }

            // Local block: settings for keys, scale, printers, drawer, display, card reader and
            // screen, read mainly from the ini at RetailGlobal.InitFile. It runs for LocalParam
            // and AllParam, and in AllParam it always runs after the server block.
            if (paramType == InitParamType.LocalParam || paramType == InitParamType.AllParam)
            {

                // These three data-layer calls run before the key tables are read on the following
                // lines.
                RetailGlobal.Bll.AddMostPosFuncKey();
                RetailGlobal.Bll.AddMostPosPrinter();
                RetailGlobal.Bll.AddMostPosDisplayer();

                // FunKeys and PayFunKeys come from two separate calls with the same argument, so
                // they are filled independently by each call.
                RetailGlobal.FunKeys = RetailGlobal.Bll.GetFuncKeys(false);
                RetailGlobal.PluKeys = RetailGlobal.Bll.GetPluKey();
                RetailGlobal.PayFunKeys = RetailGlobal.Bll.GetFuncKeys(false);

                // FunKeysPay is recreated empty on every run, so only keys that pass the filter
                // below survive a reload.
                RetailGlobal.FunKeysPay = new Dictionary<string, t_rm_function>();
                //添加支付功能按键
                foreach (KeyValuePair<string, t_rm_function> kv in RetailGlobal.FunKeys)
                {
                    t_rm_function funkeypay = kv.Value;
                    // A function key goes into the payment key table only if its id is not one of
                    // four excluded ids and its key binding is exactly one character after
                    // trimming. An empty or two-character binding leaves the key out.
                    if (!funkeypay.func_id.Equals("cha") && !funkeypay.func_id.Equals("wsh") &&
                        !funkeypay.func_id.Equals("cut") && !funkeypay.func_id.Equals("nti") &&
                        !string.IsNullOrEmpty(funkeypay.pos_key.Trim()) && funkeypay.pos_key.Trim().Length <= 1)
                    {
                        // Among those keys, only payment-style ids from this fixed list, or any id
                        // starting with "#", are added. For example a key with func_id "#01" bound
                        // to "A" is included, while "cha" bound to "A" is rejected by the earlier
                        // check.
                        if (funkeypay.func_id.Equals("cdt") || funkeypay.func_id.Equals("csc") ||
                            funkeypay.func_id.Equals("rmb") || funkeypay.func_id.Equals("dct") ||
                            funkeypay.func_id.Equals("fkf") || funkeypay.func_id.Equals("gwq") || funkeypay.func_id.Equals("hkd") ||
                            funkeypay.func_id.Equals("opd") || funkeypay.func_id.Equals("usd") || funkeypay.func_id.Equals("sco") ||
                            funkeypay.func_id.Equals("prc") || funkeypay.func_id.Equals("lgq") ||
                            funkeypay.func_id.Equals("vel") ||
                            funkeypay.func_id.Equals("gua") ||
                            funkeypay.func_id.Equals("yzf") ||
                            funkeypay.func_id.Equals("spay") ||
                            funkeypay.func_id.Equals("zfb") ||
                            funkeypay.func_id.Equals("wxf") ||
                            funkeypay.func_id.Equals("srv") ||
                            funkeypay.func_id.Substring(0, 1) == "#"
                            )
                         
                        {
                            RetailGlobal.FunKeysPay.Add(kv.Key, kv.Value);
                        }
                    }
                }
                // PriceDiscount is kept as the raw ini string, default empty.
                RetailGlobal.PriceDiscount = GetLocalSysParam("pos", "PriceDiscount", "", RetailGlobal.InitFile);
                RetailGlobal.PaySavCard = (GetLocalSysParam("pos", "pos_savcard_pay", "0", RetailGlobal.InitFile) == "1");
                RetailGlobal.EnRandomNum = GetLocalSysParam("pos", "random_num", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.RetMsg_NoRMB = GetLocalSysParam("pos", "RetMsg_NoRMB", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.AllPayWAY = GetLocalSysParam("pos", "AllPayWAY", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.TipVoiceFile = GetLocalSysParam("pos", "TipVoiceFile", "", RetailGlobal.InitFile);
                RetailGlobal.AutoConSoundMsg = GetLocalSysParam("pos", "AutoConSoundMsg", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.IsJalviNoPaySuccessTip = GetLocalSysParam("pos", "isJalviNoPaySuccessTip", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.JalviNoPayVoiceFile = GetLocalSysParam("pos", "JalviNoPayVoiceFile", "", RetailGlobal.InitFile);
                RetailGlobal.IsBarcodePrice = (GetLocalSysParam("pos", "cbBarcodePrice", "0", RetailGlobal.InitFile) == "1");
                // NumBarcode stays a string, default "10", and is not parsed here.
                RetailGlobal.NumBarcode = GetLocalSysParam("pos", "numBarcode", "10", RetailGlobal.InitFile);
                RetailGlobal.UseTTS = GetLocalSysParam("pos", "TTS", "0", RetailGlobal.InitFile) == "1";
                // The TTS speed is read through the drawer_type scratch variable and parsed with 0
                // as the fallback.
                drawer_type = GetLocalSysParam("pos", "TTSSpeed", "0", RetailGlobal.InitFile);
                RetailGlobal.TTSSpeed = TypeToInt(drawer_type, 0);
                RetailGlobal.IsDelItemType = (GetLocalSysParam("pos", "pos_del_item_type", "0", RetailGlobal.InitFile) == "1");
                RetailGlobal.IsSelectKeyboard = (GetLocalSysParam("Display", "keyboard_display", "0", RetailGlobal.InitFile) == "1");
                RetailGlobal.IsItemNotExistTip = GetLocalSysParam("pos", "item_nofound_prompt", "1", RetailGlobal.InitFile).Equals("1");
                RetailGlobal.ChkStockQty = GetLocalSysParam("pos", "pos_chk_stock_qty", "0", RetailGlobal.InitFile) == "1";
                // With the local stock check off, the stock alert is turned off and selling
                // without stock is turned on, overriding the values the server block just read. In
                // a LocalParam-only run this overrides the values left by an earlier server load.
                if (!RetailGlobal.ChkStockQty)
                {
                    RetailGlobal.IsNonStockAlert = false;
                    RetailGlobal.IsNonStockSale = true;
                }
                // PricingScaleGetWeight and BalanceFatory.IsOpen both come from the same
                // "getweight" key, so they always agree.
                RetailGlobal.PricingScaleGetWeight = GetLocalSysParam("PricingScale", "getweight", "0", RetailGlobal.InitFile) == "1";  
                RetailGlobal.IsShowWeight = (GetLocalSysParam("PricingScale", "pos_is_showwgt", "0", RetailGlobal.InitFile) == "1");
                // The fixed-cycle reading mode follows the show-weight setting whatever scale type
                // is chosen.
                BalanceFatory.IsFixedCycle = RetailGlobal.IsShowWeight;//不考虑称的类型
                BalanceFatory.IsOpen = GetLocalSysParam("PricingScale", "getweight", "0", RetailGlobal.InitFile) == "1";

                // The scale type name from the ini is turned into a BalanceType by
                // BalanceFatory.GetEnums. Further down, the local block uses this value to decide
                // whether to start two specific scale and printer combos.
                BalanceFatory.Balance = BalanceFatory.GetEnums(GetLocalSysParam("PricingScale", "com_machine", "NONE", RetailGlobal.InitFile));
                BalanceFatory.IsDisplayWgt = GetLocalSysParam("PricingScale", "pos_auto_get_weight", "0", RetailGlobal.InitFile).Equals("1");
                RetailGlobal.IsContinue = GetLocalSysParam("PricingScale", "pos_continuity_get_weight", "0", RetailGlobal.InitFile).Equals("1"); //继续称量

                // The scale's serial port name defaults to "COM1" and goes through
                // SIString.TryStr.
                BalanceFatory.PrinterPort = SIString.TryStr(GetLocalSysParam("PricingScale", "com_port", "COM1", RetailGlobal.InitFile));

                //是否启用称量转换
                BalanceFatory.IsVIVA8217 = GetLocalSysParam("PricingScale", "pos_is_viva8217", "0", RetailGlobal.InitFile) == "1";
                BalanceFatory.IsACSAa5a = GetLocalSysParam("PricingScale", "pos_is_AcsAa5a", "0", RetailGlobal.InitFile) == "1";
                BalanceFatory.IsTCS200 = GetLocalSysParam("PricingScale", "pos_is_Tcs200", "0", RetailGlobal.InitFile) == "1";
                BalanceFatory.IsTCSDigit = GetLocalSysParam("PricingScale", "pos_is_TcsDigit", "0", RetailGlobal.InitFile) == "1";
                // Serial settings are assigned one after another inside a try whose catch does
                // nothing. If one conversion fails, the fields set before it keep their new
                // values, and the rest keep whatever they held before. For example a non-numeric
                // com_databit leaves ByteSize and every later field unchanged.
                try
                {  
                    BalanceFatory.ByteSize = Convert.ToByte(GetLocalSysParam("PricingScale", "com_databit", "8", RetailGlobal.InitFile));
                    BalanceFatory.BaudRate = SIString.TryInt(GetLocalSysParam("PricingScale", "comb_baudrate", "9600", RetailGlobal.InitFile));
                    BalanceFatory.StopBits = Convert.ToByte(GetLocalSysParam("PricingScale", "comb_stopbit", "1", RetailGlobal.InitFile));
                    // Parity is stored as the first character of the text, so the default "EVEN"
                    // becomes 'E'. An empty value makes Substring throw, which skips the timing
                    // fields below.
                    BalanceFatory.Cparity = Convert.ToChar(GetLocalSysParam("PricingScale", "comb_check", "EVEN", RetailGlobal.InitFile).Substring(0, 1));
                    BalanceFatory.Fresh_Time = SIString.TryInt(GetLocalSysParam("PricingScale", "pos_getweight_rate", "150", RetailGlobal.InitFile));
                    BalanceFatory.Sleep_Time = SIString.TryInt(GetLocalSysParam("PricingScale", "pos_getweight_sleep", "20", RetailGlobal.InitFile));//增加大华的延时
                    if (BalanceFatory.Fresh_Time <= 100)
                    {
                        BalanceFatory.Sleep_Time = 100;
                    }
                    // Sleep_Time is never left below 20: a stored value of 5 becomes 20.
                    if (BalanceFatory.Sleep_Time <= 20)
                    {
                        BalanceFatory.Sleep_Time = 20;
                    }
                }
                catch (Exception) { }

                RetailGlobal.PluFreshEan13Chk = GetLocalSysParam("pos", "check_ean13", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.IsSaleNumFloat = GetLocalSysParam("pos", "int_quantity", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.IsSumItem = GetLocalSysParam("pos", "sum_item", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.IsStudyFlag = GetLocalSysParam("pos", "studyDisplay", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.SaleAfterPay = GetLocalSysParam("pos", "pos_sale_after_pay", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.PosPriceType = GetLocalSysParam("pos", "pos_pricetype", "0", RetailGlobal.InitFile);
                RetailGlobal.PosTotalPriceType = GetLocalSysParam("pos", "pos_total_pricetype", "0", RetailGlobal.InitFile);
                // The hold-bill maximum is parsed with TypeToInt, with 0 as the fallback.
                drawer_type = GetLocalSysParam("pos", "gd_maxnumber", "0", RetailGlobal.InitFile);
                RetailGlobal.HungBillMaxNo = TypeToInt(drawer_type, 0);
                RetailGlobal.IsExitHangBill = GetLocalSysParam("pos", "pos_gd_exit", "0", RetailGlobal.InitFile).Equals("1");
                RetailGlobal.IsDisplayMinPrice = GetLocalSysParam("pos", "pos_display_minprice", "0", RetailGlobal.InitFile).Equals("1");
                RetailGlobal.IsNoAddWeight = GetLocalSysParam("pos", "pos_no_add_weight", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.IsAutoShowNum = GetLocalSysParam("pos", "pos_show_num_notweight", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.MoneyDispWay = "1";
                if (RetailGlobal.MoneyDispWay != "0" && RetailGlobal.MoneyDispWay != "1")
                {
                    RetailGlobal.MoneyDispWay = "1";
                }
                // Opening the drawer after payment is on by default ("1") and goes off only when
                // the ini says otherwise.
                RetailGlobal.IsOpenDrawerAfterPay = GetLocalSysParam("pos", "open_drawer", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.IsQtyMultiply = GetLocalSysParam("pos", "pos_qty_to_kg", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.IsNoInputDec = (GetLocalSysParam("pos", "pos_no_input_dec", "0", RetailGlobal.InitFile) == "1") ? true : false;
                RetailGlobal.NotShowItemNo = (GetLocalSysParam("pos", "pos_not_show_itemno", "0", RetailGlobal.InitFile) == "1");
                RetailGlobal.IsVipMustFirst = (GetLocalSysParam("pos", "pos_vip_must_fisrt", "0", RetailGlobal.InitFile) == "1");
                RetailGlobal.IsKeyboardInput = GetLocalSysParam("pos", "pos_keyboard_input", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.IsDisplayCXItem = GetLocalSysParam("pos", "display_cx_item", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.IsDisplayZHItem = GetLocalSysParam("pos", "display_zh_item", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.IsPayPic = GetLocalSysParam("pos", "display_pay_pic", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrintScanVip = GetLocalSysParam("pos", "print_scanshop_vip", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.IsNoShowItemNo = (GetLocalSysParam("pos", "pos_no_itemno", "1", RetailGlobal.InitFile) == "1");
                RetailGlobal.PosColorChoose = GetLocalSysParam("pos", "pos_color_choose", "0", RetailGlobal.InitFile);
                // The colour choice mixes sources: PosColorChoose and PosColorDiy come from the
                // local ini, while SysColorChoose is read from SaleParm, which therefore has to be
                // filled already.
                colorSys = GetDicValue(RetailGlobal.SaleParm, "isSysColor", "0");
                RetailGlobal.SysColorChoose = colorSys;
                colordiy = GetLocalSysParam("pos", "pos_color_diy", "", RetailGlobal.InitFile);
                RetailGlobal.PosColorDiy = colordiy;

                // These two receipt-related flags are read from SaleParm inside the local block,
                // so a LocalParam-only run uses the dictionary left by the last server load.
                RetailGlobal.Cashierbill = (GetDicValue(RetailGlobal.SaleParm, "pos_cashierbill", "1") == "1") ? true : false;
                RetailGlobal.OnlyHideRmb = (GetDicValue(RetailGlobal.SaleParm, "only_hide_rmb", "0") == "1") ? true : false;
                RetailGlobal.IsSyncCXSP = (GetLocalSysParam("pos", "pos_sync_cxsp", "1", RetailGlobal.InitFile) == "1");
                RetailGlobal.IsShowItemSub = (GetLocalSysParam("pos", "pos_show_itemsub", "1", RetailGlobal.InitFile) == "1");
                RetailGlobal.IsSaleitemMsg = (GetLocalSysParam("pos", "saleitem_msg", "0", RetailGlobal.InitFile) == "1");
                RetailGlobal.IsGifitemNum = (GetLocalSysParam("pos", "gifitem_num", "0", RetailGlobal.InitFile) == "1");
                RetailGlobal.DisplaySaleprice = (GetLocalSysParam("pos", "display_saleprice", "1", RetailGlobal.InitFile) == "1");
                RetailGlobal.DisplayStockqty = (GetLocalSysParam("pos", "display_stockqty", "0", RetailGlobal.InitFile) == "1");
                RetailGlobal.ItemBarCodeSelect = (GetLocalSysParam("pos", "itembarcode_select", "0", RetailGlobal.InitFile) == "1");
                RetailGlobal.EnableCustScanPay = GetLocalSysParam("pos", "customer_scanPay", "0", RetailGlobal.InitFile) == "1";//扫码付功能
                RetailGlobal.IsPayAmtCloseToT = (GetLocalSysParam("pos", "pos_payamt_closeToT", "0", RetailGlobal.InitFile) == "1");
                RetailGlobal.IsPayAmtSavePay = (GetLocalSysParam("pos", "pos_payamt_savepay", "0", RetailGlobal.InitFile) == "1");
                // The close-to-total delay, message poll time and net check time all follow the
                // same pattern: ini text parsed by TypeToInt, with the same number as both default
                // string and fallback.
                allzhzzbm = GetLocalSysParam("pos", "pos_payamt_closeToTtiem", "5", RetailGlobal.InitFile);
                RetailGlobal.IsPayAmtCloseToTtime = TypeToInt(allzhzzbm, 5);
                allzhzzbm = GetLocalSysParam("pos", "pos_sale_getMsgTime", "10", RetailGlobal.InitFile);
                RetailGlobal.SaleGetMsgTime = TypeToInt(allzhzzbm, 10);
                allzhzzbm = GetLocalSysParam("pos", "pos_wdd_autodeal", "0", RetailGlobal.InitFile);
                RetailGlobal.WddAutoDeal = allzhzzbm == "1";
                allzhzzbm = GetLocalSysParam("pos", "pos_item_getTime", "30", RetailGlobal.InitFile);
                RetailGlobal.ItemPriceGetTime = TypeToInt(allzhzzbm, 30);
                // A refresh time from 1 to 14 seconds is raised to 15, while 0 or negative values
                // pass through unchanged. For example 5 becomes 15, 30 stays 30, and 0 stays 0.
                if (RetailGlobal.ItemPriceGetTime < 15 && RetailGlobal.ItemPriceGetTime > 0)
                {
                    RetailGlobal.ItemPriceGetTime = 15;     //小于15秒获取全部数据，设置不准确
                }
                allzhzzbm = GetLocalSysParam("pos", "IsAutoDownPic", "0", RetailGlobal.InitFile);
                // IsAutoDownPic keeps the raw ini string, not a boolean.
                RetailGlobal.IsAutoDownPic = allzhzzbm;

                allzhzzbm = GetLocalSysParam("pos", "pos_sale_checkNetTime", "10", RetailGlobal.InitFile);
                RetailGlobal.CheckNetTime = TypeToInt(allzhzzbm, 10);
                RetailGlobal.RightOtherPay = GetLocalSysParam("pos", "rightotherpay", "0", RetailGlobal.InitFile) == "1";

                RetailGlobal.Wykey = GetLocalSysParam("pos", "wy_key", "", RetailGlobal.InitFile);
                RetailGlobal.Wymid = GetLocalSysParam("pos", "wy_mid", "", RetailGlobal.InitFile);
                skey = "8";
                if (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height <= 600)
                {
                    skey = "9";
                }
                else if (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height <= 768)
                {
                    skey = "10";
                }
                else
                {
                    skey = "12";
                }
                skey = "12";
                // ItemFontSize and the item grid sizes use Convert without a try, so a non-numeric
                // ini value here throws out of InitSysVar and leaves the rest of the local block
                // unrun.
                RetailGlobal.ItemFontSize = (float)Convert.ToDouble(GetLocalSysParam("pos", "pos_item_fontsize", skey, RetailGlobal.InitFile));
                RetailGlobal.ItemRow = Convert.ToInt32(GetLocalSysParam("pos", "pos_item_row", "3", RetailGlobal.InitFile));
                RetailGlobal.ItemCol = Convert.ToInt32(GetLocalSysParam("pos", "pos_item_col", "6", RetailGlobal.InitFile));
                RetailGlobal.ItemDefault = GetLocalSysParam("pos", "pos_item_default", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.LSaleFontSize = SIString.TryInt(GetLocalSysParam("pos", "pos_ls_fontsize", skey, RetailGlobal.InitFile));
                RetailGlobal.OpenOldFrmMain = GetLocalSysParam("pos", "pos_start_oldfrommain", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.ClsShowType = GetLocalSysParam("pos", "pos_cls_showtype", "0", RetailGlobal.InitFile);
                RetailGlobal.ItemOrderType = GetLocalSysParam("pos", "pos_item_ordershowtype", "0", RetailGlobal.InitFile);

                // Each item colour is read as "R,G,B". A value with fewer than three
                // comma-separated parts, a part that is not an integer, or a component that
                // Color.FromArgb rejects (outside 0 to 255) falls back to the default colour. For
                // example "10,20" or "300,0,0" both give the default, while "10,20,30,40" uses the
                // first three parts.
                Color dc = GDefaultParam._DefaultItemColor;
                skey = GetLocalSysParam("pos", "pos_form_itemcolor", "", RetailGlobal.InitFile);
                try
                {
                    string[] acolor = skey.Split(new char[] { ',' });
                    if (acolor.Length >= 3)
                    {
                        RetailGlobal.ItemColor = Color.FromArgb(int.Parse(acolor[0]), int.Parse(acolor[1]), int.Parse(acolor[2]));
                    }
                    else
                    {
                        RetailGlobal.ItemColor = dc;
                    }
                }
                catch
                {
                    RetailGlobal.ItemColor = dc;
                }

                // The item class colour is parsed the same way, with its own default colour.
                dc = GDefaultParam._DefaultClsColor;
                skey = GetLocalSysParam("pos", "pos_form_itemclscolor", "", RetailGlobal.InitFile);
                try
                {
                    string[] acolor = skey.Split(new char[] { ',' });
                    if (acolor.Length >= 3)
                    {
                        RetailGlobal.ItemClsColor = Color.FromArgb(int.Parse(acolor[0]), int.Parse(acolor[1]), int.Parse(acolor[2]));
                    }
                    else
                    {
                        RetailGlobal.ItemClsColor = dc;
                    }
                }
                catch
                {
                    RetailGlobal.ItemClsColor = dc;
                }

                int delayDay = 0;
                // The delay days come straight from the data layer, and int.TryParse leaves 0 when
                // the value is missing or not a number.
                int.TryParse(RetailGlobal.Bll.GetSysParm("pos_save_delay_day"), out delayDay);//租用暂缓天数
                RetailGlobal.DelayDay = delayDay;
                RetailGlobal.NoItemtoOK = (GetLocalSysParam("pos", "cbNoItemtoOK", "0", RetailGlobal.InitFile) == "1");
                // AutoKbSale and IsAutoCombSale are both read from the same pos_auto_kb_sale key,
                // so they always carry the same value.
                RetailGlobal.AutoKbSale = (GetLocalSysParam("pos", "pos_auto_kb_sale", "0", RetailGlobal.InitFile) == "1");
                RetailGlobal.IsAutoCombSale = (GetLocalSysParam("pos", "pos_auto_kb_sale", "0", RetailGlobal.InitFile) == "1");
                RetailGlobal.DelItemCleanVip = (GetLocalSysParam("pos", "pos_delitem_cleanvip", "1", RetailGlobal.InitFile) == "1");
                RetailGlobal.SavNeedHX = (GetLocalSysParam("security", "sav_need_hx", "0", RetailGlobal.InitFile) == "1");
                RetailGlobal.ShutdownWindows = (GetLocalSysParam("pos", "shutdown_windows", "0", RetailGlobal.InitFile) == "1");
                RetailGlobal.IsDayLog = (GetLocalSysParam("pos", "syslog", "", RetailGlobal.InitFile) == "1");
                RetailGlobal.IsLockNo = (GetLocalSysParam("pos", "lockno", "", RetailGlobal.InitFile) == "1");
                RetailGlobal.IsBillPrintLog = (GetLocalSysParam("pos", "billprintlog", "1", RetailGlobal.InitFile) == "1");
                RetailGlobal.IsBillflowLog = (GetLocalSysParam("pos", "billflowlog", "1", RetailGlobal.InitFile) == "1");
                drawer_type = GetLocalSysParam("pos", "systemrest", "", RetailGlobal.InitFile);
                // The system rest and screen-saver times are stored in minutes and kept in
                // seconds. With the TypeToInt fallbacks, an empty entry gives 2 * 60 = 120 and 10
                // * 60 = 600, and a stored 3 gives 180.
                RetailGlobal.SystemRest = TypeToInt(drawer_type, 2) * 60;
                drawer_type = GetLocalSysParam("pos", "screensave", "", RetailGlobal.InitFile);
                RetailGlobal.ScreenTime = TypeToInt(drawer_type, 10) * 60;
                RetailGlobal.IsKeepTaskbar = (GetLocalSysParam("pos", "IsKeepTaskbar", "0", RetailGlobal.InitFile) == "1");
                RetailGlobal.IsMemoryCacheItemsOpen = (GetLocalSysParam("security", "memory_cache", "0", RetailGlobal.InitFile) == "1");
                RetailGlobal.IsSwitchDataAuto = false;
                RetailGlobal.IsGiftNumModify = (GetLocalSysParam("pos", "gi_giv_num", "0", RetailGlobal.InitFile) == "1");
                RetailGlobal.XPOneKeyLogin = (GetLocalSysParam("security", "xp_onekeylogin", "0", RetailGlobal.InitFile) == "1");
                RetailGlobal.ExplorerAddrCk = (GetLocalSysParam("security", "explorer_addr_ck", "0", RetailGlobal.InitFile) == "1");
                RetailGlobal.ExplorerAddrText = GetLocalSysParam("security", "explorer_addr_text", "0", RetailGlobal.InitFile);
                // The fresh-item barcode prefix comes from the BaSetting ini, not InitFile, and
                // replaces PluFreshNo only when the read value is non-empty.
                skey = GetLocalSysParam("app_env", "pos_plu_freshno", "22", RetailGlobal.BaSetting);
                if (skey.Length > 0)
                {
                    RetailGlobal.PluFreshNo = skey;
                }
                RetailGlobal.IsPluBarWght = false;
                // The weight-barcode format is "flag/length". Only a flag of "1" with a second
                // part turns IsPluBarWght on and sets WeightLen. For example "1/5" gives true and
                // 5, while "0/5" or plain "1" leave it false, since it is reset just above.
                skey = GetLocalSysParam("app_env", "pos_plu_id_format", "", RetailGlobal.BaSetting);
                if (skey.Length > 0)
                {
                    //必须标志着是带条形码重量的
                    string[] s_plu = skey.Split(new char[] { '/' });
                    if (s_plu.Length > 1)
                    {
                        if (s_plu[0] == "1")
                        {
                            RetailGlobal.IsPluBarWght = true;
                            RetailGlobal.WeightLen = TypeToInt(s_plu[1], 0);
                        }
                    }
                }
                // The amount digit setting picks a power of ten: "0" gives 1, "1" gives 10, "2"
                // gives 100, "3" gives 1000, and any other text gives 100.
                PluFreshAmt = GetLocalSysParam("app_env", "pos_plu_freshamt", "2", RetailGlobal.BaSetting);
                switch (PluFreshAmt)
                {
                    case "2": RetailGlobal.PluFreshAmt = 100; break;
                    case "0": RetailGlobal.PluFreshAmt = 1; break;
                    case "1": RetailGlobal.PluFreshAmt = 10; break;
                    case "3": RetailGlobal.PluFreshAmt = 1000; break;
                    default: RetailGlobal.PluFreshAmt = 100; break;
                }
                RetailGlobal.WeightDec = 2;
                // The weight decimal count accepts "0", "1", "3" and "4" directly. "2" and any
                // unknown value fall to the default of 2.
                PluFreshQty = GetLocalSysParam("app_env", "pos_plu_freshqty", "2", RetailGlobal.BaSetting);
                switch (PluFreshQty)
                {
                    case "0": RetailGlobal.WeightDec = 0; break;
                    case "1": RetailGlobal.WeightDec = 1; break;
                    case "3": RetailGlobal.WeightDec = 3; break;
                    case "4": RetailGlobal.WeightDec = 4; break;
                    default: RetailGlobal.WeightDec = 2; break;
                }
                // 生鲜计数小数点位数
                RetailGlobal.WeightDec_Js = 2;
                // The counted-item decimal count uses its own key with the same mapping as the
                // weight decimals.
                PluFreshQty = GetLocalSysParam("app_env", "pos_plu_freshqty_js", "2", RetailGlobal.BaSetting);
                switch (PluFreshQty)
                {
                    case "0": RetailGlobal.WeightDec_Js = 0; break;
                    case "1": RetailGlobal.WeightDec_Js = 1; break;
                    case "3": RetailGlobal.WeightDec_Js = 3; break;
                    case "4": RetailGlobal.WeightDec_Js = 4; break;
                    default: RetailGlobal.WeightDec_Js = 2; break;
                }

                //称重转散物  生鲜版称重小数较大时转换为散物，如果可称重小数大于自定义的数据则转换为散物
                RetailGlobal.IsWeightXSW = false;
                RetailGlobal.WeightXSW = 2;
                // The weight-to-loose-item switch uses the same "flag/number" format as the
                // weight-barcode setting: "1/3" turns it on with threshold 3, and anything else
                // keeps the reset values of false and 2.
                pos_wgt_xsw = GetLocalSysParam("app_env", "pos_wgtxsw_format", "", RetailGlobal.BaSetting);
                if (pos_wgt_xsw.Length > 0)
                {
                    //必须标志着是带条形码重量的
                    string[] wgt_xsw = pos_wgt_xsw.Split(new char[] { '/' });
                    if (wgt_xsw.Length > 1)
                    {
                        if (wgt_xsw[0] == "1")
                        {
                            RetailGlobal.IsWeightXSW = true;
                            RetailGlobal.WeightXSW = TypeToInt(wgt_xsw[1], 0);
                        }
                    }
                }

                #region //小票打印参数=================
                // Receipt column widths come from the ini. For each optional column, turning its
                // print flag off stores a width of 0 instead of reading the width key.
                allzhzzbm = GetLocalSysParam("pos", "xp_prt_len", "40", RetailGlobal.InitFile);
                RetailGlobal.PrtLen = TypeToInt(allzhzzbm, 40);
                allzhzzbm = GetLocalSysParam("pos", "xp_item_len", "18", RetailGlobal.InitFile);
                RetailGlobal.ItemLen = TypeToInt(allzhzzbm, 18);
                if (GetLocalSysParam("pos", "xp_qty_print", "1", RetailGlobal.InitFile) == "1")
                {
                    allzhzzbm = GetLocalSysParam("pos", "xp_qty_len", "6", RetailGlobal.InitFile);
                    RetailGlobal.QtyLen = TypeToInt(allzhzzbm, 6);
                }
                else
                {
                    RetailGlobal.QtyLen = 0;
                }
                // The printed quantity decimal count must be 0 to 4. Anything outside that range
                // falls back to 2, and the result later becomes the "N" format string for sale
                // quantities.
                allzhzzbm = GetLocalSysParam("pos", "print_qty_dec_digit", "2", RetailGlobal.InitFile);
                nValue = TypeToInt(allzhzzbm, 2);
                if (nValue < 0 || nValue > 4)
                {
                    RetailGlobal.QytDecDigts = 2;
                }
                else
                {
                    RetailGlobal.QytDecDigts = nValue;
                }
                // The price and amount decimal counts go through SIString.TryInt only, with no
                // range check like the quantity digits above.
                RetailGlobal.PriceDecDigts = SIString.TryInt(GetLocalSysParam("pos", "print_price_dec_digit", "2", RetailGlobal.InitFile));
                RetailGlobal.AmtDecDigts = SIString.TryInt(GetLocalSysParam("pos", "print_amt_dec_digit", "2", RetailGlobal.InitFile));
                RetailGlobal.SumAmtDecDigts = SIString.TryInt(GetLocalSysParam("pos", "print_sum_amt_dec_digit", "2", RetailGlobal.InitFile));
                if (GetLocalSysParam("pos", "xp_prc_print", "1", RetailGlobal.InitFile) == "1")
                {
                    allzhzzbm = GetLocalSysParam("pos", "xp_prc_len", "8", RetailGlobal.InitFile);
                    RetailGlobal.PrcLen = TypeToInt(allzhzzbm, 8);
                }
                else
                {
                    RetailGlobal.PrcLen = 0;
                }
                if (GetLocalSysParam("pos", "xp_cnt_print", "1", RetailGlobal.InitFile) == "1")
                {
                    allzhzzbm = GetLocalSysParam("pos", "xp_cnt_len", "8", RetailGlobal.InitFile);
                    RetailGlobal.CntLen = TypeToInt(allzhzzbm, 8);
                }
                else
                {
                    RetailGlobal.CntLen = 0;
                }
                allzhzzbm = GetLocalSysParam("pos", "xp_info_len", "8", RetailGlobal.InitFile);
                RetailGlobal.InfoLen = TypeToInt(allzhzzbm, 8);
                if (GetLocalSysParam("pos", "xp_payway_print", "1", RetailGlobal.InitFile) == "1")
                {
                    allzhzzbm = GetLocalSysParam("pos", "xp_payway_len", "22", RetailGlobal.InitFile);
                    RetailGlobal.PayWayLen = TypeToInt(allzhzzbm, 22);
                }
                else
                {
                    RetailGlobal.PayWayLen = 0;
                }
                if (GetLocalSysParam("pos", "xp_pay_print", "1", RetailGlobal.InitFile) == "1")
                {
                    allzhzzbm = GetLocalSysParam("pos", "xp_pay_len", "10", RetailGlobal.InitFile);
                    RetailGlobal.PayLen = TypeToInt(allzhzzbm, 12);
                }
                else
                {
                    RetailGlobal.PayLen = 0;
                }
                RetailGlobal.IsPrintAtOnce = GetLocalSysParam("pos", "pos_prn_atonce", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.IsPrtHangBill = GetLocalSysParam("pos", "pos_prn_gd", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.IsPrtPiece = GetLocalSysParam("pos", "pos_prn_piece", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.IsPrtAfterPay = GetLocalSysParam("pos", "pos_prn_after_pay", "1", RetailGlobal.InitFile) == "1";
                //打印份数
                allzhzzbm = GetLocalSysParam("pos", "pos_prn_num", "1", RetailGlobal.InitFile);
                // Copy counts below 1 are raised to 1. The receipt count is then stored as count
                // minus one: "2" gives BillPrtNum 1, while "0" or "-3" give 0. The other copy
                // counts below are stored as-is.
                nValue = TypeToInt(allzhzzbm, 1);
                if (nValue <= 0)
                {
                    nValue = 1;
                }
                RetailGlobal.BillPrtNum = nValue - 1;
                allzhzzbm = GetLocalSysParam("pos", "pos_fjypay_num", "1", RetailGlobal.InitFile);
                nValue = TypeToInt(allzhzzbm, 1);
                if (nValue <= 0)
                {
                    nValue = 1;
                }
                RetailGlobal.FjyPrtNum = nValue;
                allzhzzbm = GetLocalSysParam("pos", "pos_save_num", "1", RetailGlobal.InitFile);
                nValue = TypeToInt(allzhzzbm, 1);
                if (nValue <= 0)
                {
                    nValue = 1;
                }
                RetailGlobal.SavePrtNum = nValue;
                allzhzzbm = GetLocalSysParam("pos", "pos_wxf_zfb_num", "2", RetailGlobal.InitFile);
                nValue = TypeToInt(allzhzzbm, 1);
                if (nValue <= 0)
                {
                    nValue = 1;
                }
                RetailGlobal.WxfZfbPrtNum = nValue;
                allzhzzbm = GetLocalSysParam("pos", "pos_sisspay_num", "1", RetailGlobal.InitFile);
                nValue = TypeToInt(allzhzzbm, 1);
                if (nValue <= 0)
                {
                    nValue = 1;
                }
                RetailGlobal.SISSPAYPrtNum = nValue;
                allzhzzbm = GetLocalSysParam("pos", "pos_jc_num", "1", RetailGlobal.InitFile);
                nValue = TypeToInt(allzhzzbm, 1);
                if (nValue <= 0)
                {
                    nValue = 1;
                }
                RetailGlobal.JcPrtNum = nValue;
                allzhzzbm = GetLocalSysParam("pos", "pos_print_buffer", "0", RetailGlobal.InitFile);
                RetailGlobal.BufferPrtNum = TypeToInt(allzhzzbm, 0);
                // The header line count uses int.Parse without a try, so a non-numeric headerline
                // value throws out of the method.
                RetailGlobal.NumHeaderNL = int.Parse(GetLocalSysParam("pos", "headerline", "0", RetailGlobal.InitFile));
                //小票抬头
                RetailGlobal.Title = GetLocalSysParam("pos", "pos_prn_title", "", RetailGlobal.InitFile);
                RetailGlobal.PrtBigFont = GetLocalSysParam("pos", "pos_prn_title_big", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.TitleAlpha1 = GetLocalSysParam("pos", "pos_prn_title1", "", RetailGlobal.InitFile);
                RetailGlobal.TitleAlpha2 = GetLocalSysParam("pos", "pos_prn_title2", "", RetailGlobal.InitFile);
                RetailGlobal.TitleAlpha3 = GetLocalSysParam("pos", "pos_prn_title3", "", RetailGlobal.InitFile);
                RetailGlobal.TitleAlpha4 = GetLocalSysParam("pos", "pos_prn_title4", "", RetailGlobal.InitFile);
                RetailGlobal.PrintBranchNo = GetLocalSysParam("pos", "pos_prn_branchno", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrintBranchName = GetLocalSysParam("pos", "pos_prn_branchname", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrintStoreNo = GetLocalSysParam("pos", "pos_prn_storeno", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrintStoreName = GetLocalSysParam("pos", "pos_prn_storename", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrintSaleManNo = GetLocalSysParam("pos", "pos_prn_salemanno", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrintSaleManName = GetLocalSysParam("pos", "pos_prn_salemanname", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrintOperNo = GetLocalSysParam("pos", "pos_prn_operno", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrintOperName = GetLocalSysParam("pos", "pos_prn_opername", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrintSheetNo = GetLocalSysParam("pos", "pos_prn_sheetno", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrintLastSheetNo = GetLocalSysParam("pos", "pos_prn_lastsheetno", "0", RetailGlobal.InitFile) == "1";
                // The sheet-number code style is parsed with Convert.ToInt32, which also throws on
                // non-numeric text.
                RetailGlobal.PrintSheetNoCode = Convert.ToInt32(GetLocalSysParam("pos", "pos_prn_sheetno_code", "0", RetailGlobal.InitFile));
                RetailGlobal.PrintRdmNo = GetLocalSysParam("pos", "pos_prn_rdmno", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrintTime = GetLocalSysParam("pos", "pos_prn_time", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrintTimeSecond = GetLocalSysParam("pos", "pos_prn_timesecond", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrtCnLineFlag = GetLocalSysParam("pos", "pos_prn_cnline", "0", RetailGlobal.InitFile) == "1";
                //商品明细
                RetailGlobal.PrtItemName = GetLocalSysParam("pos", "pos_prn_itemname", "1", RetailGlobal.InitFile);
                RetailGlobal.PrtItemNoZBM = GetLocalSysParam("pos", "pos_prn_zbm", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrtSource = GetLocalSysParam("pos", "pos_prn_source", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrtRowDicount = GetLocalSysParam("pos", "pos_prn_discount", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrtPromoteFlag = GetLocalSysParam("pos", "pos_prn_promotionflag", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.NotPrintPrice = GetLocalSysParam("pos", "pos_prn_notprintprice", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrtGifItemFlag = GetLocalSysParam("pos", "pos_prn_gifeflag", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrtBaseSnFlag = GetLocalSysParam("pos", "pos_prn_basesnflag", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.IsPrtComplexItem = false;
                RetailGlobal.IsPrintMemo = GetLocalSysParam("pos", "pos_prn_memo", "0", RetailGlobal.InitFile) == "1";
                //小票页脚
                RetailGlobal.Footer = GetLocalSysParam("pos", "pos_prn_footer1", "", RetailGlobal.InitFile);
                RetailGlobal.Footer2 = GetLocalSysParam("pos", "pos_prn_footer2", "", RetailGlobal.InitFile);
                RetailGlobal.Footer3 = GetLocalSysParam("pos", "pos_prn_footer3", "", RetailGlobal.InitFile);
                RetailGlobal.Footer4 = GetLocalSysParam("pos", "pos_prn_footer4", "", RetailGlobal.InitFile);
                RetailGlobal.Footer5 = GetLocalSysParam("pos", "pos_prn_footer5", "", RetailGlobal.InitFile);
                RetailGlobal.Footer6 = GetLocalSysParam("pos", "pos_prn_footer6", "", RetailGlobal.InitFile);
                RetailGlobal.PrintRecept = GetLocalSysParam("pos", "pos_prn_recept", "", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrintGuide = GetLocalSysParam("pos", "pos_prn_guide", "", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrintReceptChange = GetLocalSysParam("pos", "pos_prn_recept_change", "", RetailGlobal.InitFile);
                RetailGlobal.PrintGuideChange = GetLocalSysParam("pos", "pos_prn_guide_change", "", RetailGlobal.InitFile);
                //合计
                RetailGlobal.PrtNoSpec = GetLocalSysParam("pos", "pos_prn_sum_source", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrtAllAmt = GetLocalSysParam("pos", "pos_prn_sum_amt", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.IsPrtDis = GetLocalSysParam("pos", "pos_prn_dis_amt", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.IsPrtRealAmt = GetLocalSysParam("pos", "pos_prn_real_amt", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.PosPrtChange = GetLocalSysParam("pos", "pos_prn_change", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.PosPrtChg = GetLocalSysParam("pos", "pos_prn_chg", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.PosPrnSendAmt = GetLocalSysParam("pos", "pos_prn_sendamt", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.OtherPayZh = GetLocalSysParam("pos", "pos_prn_other_zl", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.NumPrinterNL = SIString.TryInt(GetLocalSysParam("pos", "emptyline", "6", RetailGlobal.InitFile), 6);
                RetailGlobal.PrtEVMETOR = GetLocalSysParam("pos", "pos_prn_evmetor", "1", RetailGlobal.InitFile) == "1";
                //购物券
                RetailGlobal.PrtGiftCert = GetLocalSysParam("pos", "pos_prn_giftcert", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrtCertBags = GetLocalSysParam("pos", "pos_prn_certbags", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrtGiftCertType = GetLocalSysParam("pos", "pos_prn_giftcert_type", "0", RetailGlobal.InitFile);
                RetailGlobal.PrtGiftVaildDate = GetLocalSysParam("pos", "pos_prn_giftvailddate", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrtGiftWeek = GetLocalSysParam("pos", "pos_prn_giftweek", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrtGiftUseAmt = GetLocalSysParam("pos", "pos_prn_giftuseamt", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.ChkPrtGiftmemo = GetLocalSysParam("pos", "pos_prn_giftmemochk", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.TxtPrtGiftmemo = GetLocalSysParam("pos", "pos_prn_giftmemotxt", "", RetailGlobal.InitFile);
                //客户信息
                RetailGlobal.ChkPrtcustinfo = GetLocalSysParam("pos", "pos_prn_custinfo", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.ChkPrtcustadd = GetLocalSysParam("pos", "pos_prn_custadd", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.ChkPrtcustmemo = GetLocalSysParam("pos", "pos_prn_custmemo", "1", RetailGlobal.InitFile) == "1";
                RetailGlobal.PrtSec = false;
                allzhzzbm = GetLocalSysParam("pos", "pos_sec_limit", "0", RetailGlobal.InitFile);
                RetailGlobal.SecLimit = TypeToDecimal(allzhzzbm, 0M);
                RetailGlobal.IsAdvancePrintTitle = false;

                RetailGlobal.XPPrintLogo = GetLocalSysParam("pos", "xp_logo_print", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.XPPrintBottom = GetLocalSysParam("pos", "xp_bimage_print", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.XPPrintLogoAddr = GetLocalSysParam("pos", "xp_logo_addr", "", RetailGlobal.InitFile);
                RetailGlobal.XPPrintBottomAddr = GetLocalSysParam("pos", "xp_bimage_addr", "", RetailGlobal.InitFile);

                // Tax printing is on only when setup_tax is "1".
                localflag = GetLocalSysParam("pos", "setup_tax", "0", RetailGlobal.InitFile);
                if (localflag == "1")
                    RetailGlobal.gb_print_tax = true;
                else
                    RetailGlobal.gb_print_tax = false;
                localflag = GetLocalSysParam("pos", "tax_number", "0", RetailGlobal.InitFile);
                // The tax number count is converted with Convert.ToInt32 and throws if the ini
                // holds non-numeric text.
                RetailGlobal.gi_tax_number = Convert.ToInt32(localflag);

                // The tax machine settings come from their own "tax_machine" ini section and are
                // kept as raw strings.
                RetailGlobal.gs_tax_machine_use = GetLocalSysParam("tax_machine", "machine_use", "0", RetailGlobal.InitFile);
                RetailGlobal.gs_tax_machine_type = GetLocalSysParam("tax_machine", "machine_type", "", RetailGlobal.InitFile);
                RetailGlobal.gs_tax_machine_com = GetLocalSysParam("tax_machine", "machine_com", "", RetailGlobal.InitFile);

                //切配单打印
                RetailGlobal.Open_PrintKitchen = RetailGlobal.Bll.GetSysParm("disfood_print") == "1";
                RetailGlobal.PrcAmt_PrintKitchen = RetailGlobal.Bll.GetSysParm("disfood_print_prcamt") == "1";
                // The kitchen printer table is rebuilt on every run with four fixed slots, each
                // with a printer name (default "NONE") and a paper style (default "58mm"), keyed
                // by the ini key names.
                RetailGlobal.KitchenPrint = new Dictionary<string, string>()
                {
                    {"kitchen_print1",GetLocalSysParam("pos", "kitchen_print1", "NONE", RetailGlobal.InitFile)},
                    {"kitchen_print1_style",GetLocalSysParam("pos", "kitchen_print1_style", "58mm", RetailGlobal.InitFile)},
                    {"kitchen_print2",GetLocalSysParam("pos", "kitchen_print2", "NONE", RetailGlobal.InitFile)},
                    {"kitchen_print2_style",GetLocalSysParam("pos", "kitchen_print2_style", "58mm", RetailGlobal.InitFile)},
                    {"kitchen_print3",GetLocalSysParam("pos", "kitchen_print3", "NONE", RetailGlobal.InitFile)},
                    {"kitchen_print3_style",GetLocalSysParam("pos", "kitchen_print3_style", "58mm", RetailGlobal.InitFile)},
                    {"kitchen_print4",GetLocalSysParam("pos", "kitchen_print4", "NONE", RetailGlobal.InitFile)},
                    {"kitchen_print4_style",GetLocalSysParam("pos", "kitchen_print4_style", "58mm", RetailGlobal.InitFile)},                       
                };

                //标签打印配置
                RetailGlobal.Open_PrintLabel = RetailGlobal.Bll.GetSysParm("disfood_print") == "1";
                // Label and kitchen printing share the disfood_print system parameter, so
                // Open_PrintLabel always equals Open_PrintKitchen.
                LabelPrinterSetting.SheetNoVisible = (GetLocalSysParam("pos", "lbl_prt_shtno", "1", RetailGlobal.InitFile) == "1");
                LabelPrinterSetting.ItemNameVisible = (GetLocalSysParam("pos", "lbl_prt_iname", "1", RetailGlobal.InitFile) == "1");
                LabelPrinterSetting.SheetNoBig = GetLocalSysParam("pos", "lbl_prt_shtnobig", "0", RetailGlobal.InitFile) == "1";
                LabelPrinterSetting.PriceVisible = (GetLocalSysParam("pos", "lbl_prt_price", "1", RetailGlobal.InitFile) == "1");
                LabelPrinterSetting.QtyVisible = (GetLocalSysParam("pos", "lbl_prt_qty", "1", RetailGlobal.InitFile) == "1");
                LabelPrinterSetting.MethodVisible = (GetLocalSysParam("pos", "lbl_prt_method", "1", RetailGlobal.InitFile) == "1");
                LabelPrinterSetting.DateVisible = (GetLocalSysParam("pos", "lbl_prt_date", "1", RetailGlobal.InitFile) == "1");
                LabelPrinterSetting.BranchVisible = (GetLocalSysParam("pos", "lbl_prt_branch", "1", RetailGlobal.InitFile) == "1");
                LabelPrinterSetting.BranchHeadTitle = GetLocalSysParam("pos", "lbl_head_branch", "门店:", RetailGlobal.InitFile);
                LabelPrinterSetting.BranchTelVisible = (GetLocalSysParam("pos", "lbl_prt_tel", "1", RetailGlobal.InitFile) == "1");
                RetailGlobal.Kitchen_FlowNo = (GetLocalSysParam("pos", "Kitchen_FlowNo", "1", RetailGlobal.InitFile) == "1");
                RetailGlobal.Kitchen_ItemName = (GetLocalSysParam("pos", "Kitchen_ItemName", "1", RetailGlobal.InitFile) == "1");
                RetailGlobal.Kitchen_Qty = (GetLocalSysParam("pos", "Kitchen_Qty", "1", RetailGlobal.InitFile) == "1");
                RetailGlobal.Kitchen_Memo = (GetLocalSysParam("pos", "Kitchen_Memo", "1", RetailGlobal.InitFile) == "1");
                RetailGlobal.Kitchen_Time = (GetLocalSysParam("pos", "Kitchen_Time", "1", RetailGlobal.InitFile) == "1");
                RetailGlobal.Kitchen_BranchNo = (GetLocalSysParam("pos", "Kitchen_BranchNo", "1", RetailGlobal.InitFile) == "1");
                RetailGlobal.Kitchen_BranchName = (GetLocalSysParam("pos", "Kitchen_BranchName", "1", RetailGlobal.InitFile) == "1");
                RetailGlobal.Kitchen_SaleMan = (GetLocalSysParam("pos", "Kitchen_SaleMan", "1", RetailGlobal.InitFile) == "1");

                // 加载小票打印机配置 打印机
                ParamName = GetLocalSysParam("pos", "PrinterName", "NONE", RetailGlobal.InitFile);
                // The receipt printer name and port default to "NONE". When select_win_print is
                // "1", the name is replaced by the Windows printer name, while the port still
                // comes from PrinterPort.
                vSum1 = GetLocalSysParam("pos", "PrinterPort", "NONE", RetailGlobal.InitFile);
                pricesoure = GetLocalSysParam("pos", "select_win_print", "0", RetailGlobal.InitFile);
                //如果windows打印机，需判断配置信息
                if (pricesoure.Equals("1") == true)
                {
                    ParamName = GetLocalSysParam("pos", "win_printer", "", RetailGlobal.InitFile);

                }

                RetailGlobal.IsWinPrtCashBox = (GetLocalSysParam("pos", "win_print_cashbox", "0", RetailGlobal.InitFile) == "1");
                // Font size, page count and kitchen font size use Convert.ToInt32 without a try,
                // so non-numeric ini values throw here.
                RetailGlobal.FontSize = Convert.ToInt32(GetLocalSysParam("pos", "print_fontsize", "10", RetailGlobal.InitFile));
                RetailGlobal.FontName = GetLocalSysParam("pos", "print_fontname", "宋体", RetailGlobal.InitFile);
                RetailGlobal.PrintPageCount = Convert.ToInt32(GetLocalSysParam("pos", "print_pagecount", "150", RetailGlobal.InitFile));
                RetailGlobal.PrinterName = ParamName;
                RetailGlobal.PrinterPort = vSum1;
                RetailGlobal.PrintMorePage = (GetLocalSysParam("pos", "print_more_page", "0", RetailGlobal.InitFile) == "1");
                RetailGlobal.PrintCustomPage = (GetLocalSysParam("pos", "print_custom_page", "1", RetailGlobal.InitFile) == "1");
                RetailGlobal.IsBlackPrint = (GetLocalSysParam("pos", "is_black_print", "0", RetailGlobal.InitFile) == "1");
                RetailGlobal.BlackPrintBottom = SIString.TryInt(GetLocalSysParam("pos", "black_print_bottom", "0", RetailGlobal.InitFile));
                RetailGlobal.BlackPrintTop = SIString.TryInt(GetLocalSysParam("pos", "black_print_top", "0", RetailGlobal.InitFile));
                RetailGlobal.KitchenFontSize = Convert.ToInt32(GetLocalSysParam("pos", "kitchen_print_fontsize", "10", RetailGlobal.InitFile));
                RetailGlobal.KitchenFontName = GetLocalSysParam("pos", "kitchen_print_fontname", "宋体", RetailGlobal.InitFile);
                #endregion

                // Any open printer is closed first, then reopened with the new settings and sent a
                // single line break as a test, then closed again. A failure shows a localized
                // message and does not stop the load.
                try
                {
                    RetailGlobal.PosPrinter.ClosePrinter();
                    RetailGlobal.PosPrinter.IsWindowPrinter = pricesoure.Equals("1");

                    // The test print is skipped for ports whose names start with "LPT" unless the
                    // Windows printer mode is selected, which always takes the test path.
                    if (vSum1.StartsWith("LPT") == false || RetailGlobal.PosPrinter.IsWindowPrinter == true)
                    {
                        RetailGlobal.PosPrinter.OpenPrinter(ParamName, vSum1);
                        RetailGlobal.PosPrinter.PrintOut("\r\n");
                        RetailGlobal.PosPrinter.ClosePrinter();
                    }
                }
                catch (Exception ePrint)
                {
                    MessageBox.Show(ePrint.Message + Language.GetString("#0350"), RetailGlobal.AppTitle);
                }

              

                // 打印模式
                RetailGlobal.IsPrtMode = GetLocalSysParam("pos", "printmode", "", RetailGlobal.InitFile) == "1";

                // 加载小票打印机钱箱配置
                drawer_type = GetLocalSysParam("pos", "drawer_type", "NONE", RetailGlobal.InitFile);
                // The drawer command and port are read next. The port is also stored in
                // CashBoxPort whatever branch follows.
                drawer_ord = GetLocalSysParam("pos", "drawer_ord", "", RetailGlobal.InitFile);
                com = GetLocalSysParam("pos", "drawer", "NONE", RetailGlobal.InitFile);
                RetailGlobal.CashBoxPort = com;
                // If the drawer uses the same port as a non-Windows receipt printer (compared
                // after trimming), the drawer is opened through the printer object. Otherwise,
                // unless the port holds the special driver-file label, the drawer is opened on its
                // own port with no printer.
                if (SIString.TryStr(RetailGlobal.PrinterPort).Trim() == SIString.TryStr(com).Trim() &&
                    RetailGlobal.PosPrinter.IsWindowPrinter == false)
                {
                    //钱箱与打印机，同一个COM口

                    RetailGlobal.PosCashBox.Open(drawer_ord, com, RetailGlobal.PosPrinter);

                }
                else if (com != "钱箱驱动文件")
                {
                    //钱箱，单独一个COM口
                    RetailGlobal.PosCashBox.Open(drawer_ord, com, null);

                }

                // The drawer command file path is stored whatever drawer branch was taken.
                com = GetLocalSysParam("pos", "drawer_ord_file", "", RetailGlobal.InitFile);
                RetailGlobal.CashOpenFile = com;
                // The printer is closed once more after drawer setup.
                RetailGlobal.PosPrinter.ClosePrinter();

                //加载客显配置
                RetailGlobal.PosDisplay.Close();
                // The customer display is closed before being reopened, so a reload switches it to
                // the new name and port. Both default to "NONE".
                custDispName = GetLocalSysParam("pos", "custdisp_name", "NONE", RetailGlobal.InitFile);
                custDispPort = GetLocalSysParam("pos", "custdisp_port", "NONE", RetailGlobal.InitFile);
                RetailGlobal.PosDisplay.Open(custDispName, custDispPort);
                // 加载VIP设置
                m_strVipType = GetLocalSysParam("vip", "vip_viptype", "NONE", RetailGlobal.InitFile);
                // The reader port and IC card type are upper-cased before the comparisons below,
                // so "com3" and "COM3" behave the same.
                vipcom = GetLocalSysParam("vip", "vip_com", "NONE", RetailGlobal.InitFile).ToUpper();
                vipcom = vipcom.ToUpper();
                vipbaud = GetLocalSysParam("vip", "vip_baud", "9600", RetailGlobal.InitFile);
                m_strIcCardType = GetLocalSysParam("vip", "vip_ictype", "NONE", RetailGlobal.InitFile);
                m_strIcCardType = m_strIcCardType.ToUpper();

                // The card reader is cleared before selection. In the COM and USB branches below,
                // a combination that matches none of the listed cases leaves it null. Only the
                // final else assigns the Null reader.
                RetailGlobal.CardReadWirter = null;
                // The first reader model is tried whatever the port prefix is. It is also the only
                // branch whose failure is caught: it falls back to the Null reader and shows the
                // error.
                if (m_strVipType.Equals("龙飞RF-01"))
                {
                    try
                    {
                        com = GetDicValue(RetailGlobal.SaleParm, "M1", "");
                        RetailGlobal.CardReadWirter = new RW_X86_LF_M1();
                        RetailGlobal.CardReadWirter.Init(vipcom, Convert.ToInt32(vipbaud), com);
                    }
                    catch (Exception ee)
                    {
                        RetailGlobal.CardReadWirter = new Null();
                        MessageBox.Show(ee.Message, RetailGlobal.AppTitle);
                    }
                }
                else if (vipcom.StartsWith("COM"))
                {
                    // For COM ports, the reader class is chosen by model and card type. The third
                    // Init argument is the stored "M1" parameter for most readers and "agentid"
                    // for the SLE memory-card readers.
                    if (m_strVipType.Equals("明华RF-35LT") && m_strIcCardType.Equals("M1"))
                    {
                        com = GetDicValue(RetailGlobal.SaleParm, "M1", "");
                        RetailGlobal.CardReadWirter = new RW_X86_MW_RF35LT_M1();
                        RetailGlobal.CardReadWirter.Init(vipcom, Convert.ToInt32(vipbaud), com);
                    }

                    // This check starts a new if chain rather than continuing the one above, and
                    // it needs MHM12Rewrite from the server block. A M1 match above keeps its
                    // reader, because none of the later conditions can also match.
                    if (m_strVipType.Equals("明华RF-35LT") && m_strIcCardType.Equals("M12") && RetailGlobal.MHM12Rewrite == true)
                    {
                        com = GetDicValue(RetailGlobal.SaleParm, "M1", "");
                        RetailGlobal.CardReadWirter = new RW_X86_MW_RF35LT_M12();
                        RetailGlobal.CardReadWirter.Init(vipcom, Convert.ToInt32(vipbaud), com);
                    }
                    else if (m_strVipType.Equals("明华澳汉") && m_strIcCardType.Equals("SLE4442"))
                    {
                        m_strAgentid = GetDicValue(RetailGlobal.SaleParm, "agentid", "");
                        RetailGlobal.CardReadWirter = new RW_SLE4442();
                        RetailGlobal.CardReadWirter.Init(vipcom, Convert.ToInt32(vipbaud), m_strAgentid);
                    }
                    else if (m_strVipType.Equals("明华澳汉") && m_strIcCardType.Equals("SLE4428"))
                    {
                        m_strAgentid = GetDicValue(RetailGlobal.SaleParm, "agentid", "");
                        RetailGlobal.CardReadWirter = new RW_SLE4428();
                        RetailGlobal.CardReadWirter.Init(vipcom, Convert.ToInt32(vipbaud), m_strAgentid);
                    }
                    else if (m_strVipType == "德卡D3")
                    {
                        m_sIctypebd = GetDicValue(RetailGlobal.SaleParm, "M1", "");
                        RetailGlobal.CardReadWirter = new D3_M1();
                        RetailGlobal.CardReadWirter.Init(vipcom, Convert.ToInt32(vipbaud), m_sIctypebd);
                    }
                }
                else if (vipcom.StartsWith("USB"))
                {
                    // For USB readers, the port given to Init is replaced with fixed values,
                    // "COM1" for one model and "100" for another. The second also passes an empty
                    // card parameter.
                    if (m_strVipType.Equals("天宝TBOX") && m_strIcCardType.Equals("M1"))
                    {
                        vipcom = "COM1";
                        m_sIctypebd = GetDicValue(RetailGlobal.SaleParm, "M1", "");
                        RetailGlobal.CardReadWirter = new TBox();
                        RetailGlobal.CardReadWirter.Init(vipcom, Convert.ToInt32(vipbaud), m_sIctypebd);
                    }
                    else if (m_strVipType == "德卡D6")
                    {
                        vipcom = "100";
                        m_sIctypebd = "";
                        RetailGlobal.CardReadWirter = new D6_SLE4442();
                        RetailGlobal.CardReadWirter.Init(vipcom, Convert.ToInt32(vipbaud), m_sIctypebd);
                    }
                    else if (m_strVipType == "德卡D3")
                    {
                        m_sIctypebd = GetDicValue(RetailGlobal.SaleParm, "M1", "");
                        RetailGlobal.CardReadWirter = new D3_M1();
                        RetailGlobal.CardReadWirter.Init(vipcom, Convert.ToInt32(vipbaud), m_sIctypebd);
                    }
                }

                else
                {
                    // Any port that starts with neither "COM" nor "USB" gets the Null reader,
                    // unless the first model branch already matched.
                    RetailGlobal.CardReadWirter = new Null();
                }


                // The scale DLL API is initialized only when its ini flag is "1".
                RetailGlobal.IsUseScaleAPI = GetLocalSysParam("pos", "is_use_PCScaleAPI", "0", RetailGlobal.InitFile) == "1";       //是否采用C++动态库的方式获取电子称的重量
                if (RetailGlobal.IsUseScaleAPI == true)
                {
                    RetailGlobal.EvmetorBalanceFactory.Init();
                }
                // These two scale types start their scale and printer only when they are not
                // already started, so reloads do not start them twice. SetTicketMode runs only
                // right after a printer start.
                if (BalanceFatory.Balance == BalanceType.BizerXC100)
                {
                    if (!BizerXC100Scale.IsInit)
                    {
                        BizerXC100Scale.Init();
                    }
                    if (!BizerXC100Printer.IsInit)
                    {
                        BizerXC100Printer.Init();
                        BizerXC100Printer.SetTicketMode();
                    }
                }
                if (BalanceFatory.Balance == BalanceType.BizerKH800)
                {
                    if (!BizerKH800Scale.IsInit)
                    {
                        BizerKH800Scale.Init();
                    }
                    if (!BizerKH800Printer.IsInit)
                    {
                        BizerKH800Printer.Init();
                        BizerKH800Printer.SetTicketMode();
                    }
                }

                //是否启用双屏幕显示
                RetailGlobal.IsDoubleModule = true;
                // UsePicBox and the media list strings are read from the ini without further
                // checks.
                RetailGlobal.UsePicBox = (GetLocalSysParam("pos", "use_picbox", "0", RetailGlobal.InitFile) == "1") ? true : false;
                RetailGlobal.PlayFile = GetLocalSysParam("pos", "player_list", "", RetailGlobal.InitFile);
                RetailGlobal.Adp_list = GetLocalSysParam("pos", "adp_list", "", RetailGlobal.InitFile);
                drawer_type = GetLocalSysParam("pos", "color_red", "199", RetailGlobal.InitFile);
                // The second-screen colour parts are parsed as shorts with their own fallbacks of
                // 199, 219 and 242. drawer_type is reassigned inside the calls only as scratch.
                RetailGlobal.DoubleColorRed = SIString.TryShort(drawer_type, 199);
                RetailGlobal.DoubleColorGreen = SIString.TryShort(
                    drawer_type = GetLocalSysParam("pos", "color_green", "219", RetailGlobal.InitFile), 219);
                RetailGlobal.DoubleColorBlue = SIString.TryShort(
                    drawer_type = GetLocalSysParam("pos", "color_blue", "242", RetailGlobal.InitFile), 242);

                // The second-screen size defaults to 800 x 600 and is used only when double_set_wh
                // is "1" elsewhere.
                RetailGlobal.IsDoubleSetwh = GetLocalSysParam("pos", "double_set_wh", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.DoubleSetwidth = SIString.TryInt(GetLocalSysParam("pos", "double_set_width", "800", RetailGlobal.InitFile));
                RetailGlobal.DoubleSetheight = SIString.TryInt(GetLocalSysParam("pos", "double_set_height", "600", RetailGlobal.InitFile));
                // These runtime flags and the counter number are reset to fixed values on every
                // local load.
                RetailGlobal.IsNoOtherLogin = false;
                RetailGlobal.PosRetVip = "0"; //是否默认退到零售会员
                RetailGlobal.IsPosDrawOpen = false;   //是否禁用“设置全局变量”
                RetailGlobal.IsVipSmallPay = false;
                RetailGlobal.IsBeeping = GetLocalSysParam("pos", "beep_ring", "0", RetailGlobal.InitFile) == "1";
                RetailGlobal.CounterNo = "9999";
                // The quantity and price format strings are built from the decimal counts read
                // above. For example QytDecDigts 3 gives "N3".
                RetailGlobal.PosSaleNumPoint = string.Format("N{0}", RetailGlobal.QytDecDigts);
                RetailGlobal.PosSalePrcPoint = string.Format("N{0}", RetailGlobal.PriceDecDigts);
                // These two flags were already set from SaleParm in the server block. Here they
                // are read again from GetSysParm, so after an AllParam run this source decides.
                RetailGlobal.IsChangeSalePrice = RetailGlobal.Bll.GetSysParm("ChangeSalePrice") == "1";
                RetailGlobal.IsTakeGoods = RetailGlobal.Bll.GetSysParm("TakeGoods") == "1";
                
                RetailGlobal.IsUseFace = GetLocalSysParam("pos", "is_UseFace", "", RetailGlobal.InitFile) == "1";

                //面部识别loadHandler
                FaceRecognition.FaceManagerBase.LoadSettingHandler = JalviNoJSFHelper.LoadHandler;
                // The face-recognition setting and data handlers are set on every local load,
                // before the manager is requested and initialized below.
                FaceRecognition.FaceManagerBase.SaveSettingHandler = JalviNoJSFHelper.SaveHandler;
                FaceRecognition.FaceManagerBase.LoadInitDataHandler = JalviNoJSFHelper.InitHandler;

                //是否开启移动快捷支付
                RetailGlobal.IsOpenJsf = GetLocalSysParam("pos", "pos_open_jsf", "", RetailGlobal.InitFile) == "1";
                // The face-payment manager is created and initialized only when pos_open_jsf is
                // "1". When that flag is off, IsJSFInitSuccess is not touched and keeps its
                // previous value.
                if (RetailGlobal.IsOpenJsf)
                {
                    // When no manager is returned, initialization counts as failed.
                    RetailGlobal.father = FaceRecognition.FaceManagerFactory.GetFaceManager(false);
                    if (RetailGlobal.father != null)
                    {
                        bool isSuccess = true;
                        string message = string.Empty;
                        FaceRecognition.Model.WXFrog.MainRefMsg<FaceRecognition.Model.WXFrog.ServerRefModel> resModel = null;

                        try
                        {
                            // An exception from Init, including a null result whose status is
                            // read, is treated the same as a false status, with the exception text
                            // kept as the message.
                            resModel = RetailGlobal.father.Init();
                            isSuccess = resModel.status;
                            message = resModel.Msg;
                        }
                        catch (Exception ex)
                        {
                            isSuccess = false;
                            message = ex.Message;
                        }

                        // On success the manager's data is cleared before the success flag is set.
                        // On failure only the flag is set, and the message gathered above is not
                        // used afterwards.
                        if (isSuccess == false)
                        {
                            RetailGlobal.IsJSFInitSuccess = false;
                        }
                        else
                        {
                            RetailGlobal.father.ClearData();
                            RetailGlobal.IsJSFInitSuccess = true;
                        }
                    }
                    else
                    {
                        RetailGlobal.IsJSFInitSuccess = false;
                    }

                }
            }

            // This runs for every mode, including ServerParam, with the argument true only when
            // the mode is LocalParam.
            eShop5POS.Kezhi.KzMemberConvertFactory.InitGlobal(paramType == InitParamType.LocalParam);
            // A setup form is created on every call only to reset the other-key settings to their
            // defaults. It is not shown.
            FrmSetupEx frmsetupex = new FrmSetupEx(0);
            frmsetupex.SetOtherKeySettingsDefault();

            // 1 is returned after any completed run. The only other code this method returns is -3
            // from the shift-time catch.
            return 1;
        }
    }
}

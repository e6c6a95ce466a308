/*
 * Recomputes the price and amount of every line in the sale list, judged against promotions,
 * member prices and scale barcodes. When _recoverGoodsSalePrice is false it first resets eligible
 * lines to their source price, then runs each line's promotion masters and the member price steps
 * for the regular member and the second member source. It then runs the odd-count check and the
 * plus-member step. Every call then recalculates fresh-item barcode lines and handles the
 * gift-certificate prompt on an emptied list. It ends with guide commission, DoneGiftCert, a state
 * reset when empty and JSFItemCommit on _listSaleFlow, whose order matters because each step reads
 * prices the previous one wrote.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.MODEL;
using eShop5POS;
using ZXing;
using System.Web.Script.Serialization;

using System.Linq;
using PubPromotionFunc;
using EVMETOR.Common;
using EVMETOR.Balance;
using EVMETOR.UnionPay;

using System.Drawing.Imaging;

using System.Net.Sockets;

using EvmetorPayCore;
using Newtonsoft.Json;

using System.Security.Cryptography;
using System.Media;
using System.Data.SqlTypes;
using ViceController;
using FaceRecognition;
using ICSharpCode.SharpZipLib.Zip;
using AutoPosAPI;
using eShop5POS.Kezhi;
using EVMETOR.ESHOP5.Kezhi;
using eShop5POS.Commen;

namespace eShop5POS
{
    /// <summary>
    /// 主界面调用钩子
    /// </summary>
    public partial class FrmMain : Form, IFrmMain
    {
        /// <summary>
        /// 按指定的促销方式处理单品
        /// 由于需要修改销售明细总数量对应数量、金额，所以可能会拆行
        /// </summary> 
        public bool SaleQtyDecInPLU(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow saleflow, decimal decQty)
        {
            // The whole promotion and member recomputation sits inside this branch, so when
            // _recoverGoodsSalePrice is true only the scale-barcode pass and the closing steps
            // after it run.
            if (!_recoverGoodsSalePrice)
            {
                // The first pass puts each eligible line back on its source price and gives it an
                // empty plan. The promotion loop below then starts from the undiscounted state
                // instead of discounting an already discounted price.
                foreach (var tempsall in listSaleFlow)
                {
                    // Zero-price lines, gift lines and lines flagged pd, pc or pv keep their
                    // current price. Because saleflow is tested here too, no line at all is reset
                    // when the passed line is a gift (Gift_type "1").
                    if (tempsall.sale_price == 0 || tempsall.Gift_type == "1" || saleflow.Gift_type == "1" || tempsall.spec_flag == "pd" || tempsall.spec_flag == "pc" || tempsall.spec_flag == "pv")
                    {
                        continue;
                    }
                    // The wholesale exclusion applies only in normal sale mode; in other modes a
                    // line with sell_way 'B' is still reset.
                    if (_curSaleWay == PosSaleWay.Sale)
                    {
                        if (tempsall.sell_way.ToString() == "B")//如果是批发销售商品,那么就不用过零售促销了
                        {
                            continue;
                        }
                    }
                    // A line with a positive maf_add_price or with suit_flag "N" also keeps its
                    // current price and plan.
                    if (tempsall.maf_add_price > 0 || tempsall.suit_flag == "N")
                    {
                        continue;
                    }
                    tempsall.CurPlan = new t_rm_plan_master_extend();
                    // The decimal count is the second character of the price format setting; for a
                    // setting such as F2 this rounds to 2 places. A setting shorter than two
                    // characters, or one without a digit there, makes Substring or Convert throw.
                    tempsall.sale_price = Math.Round(tempsall.source_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                    // The amount is built from the already rounded price, then rounded to the
                    // amount decimals taken the same way from PosSaleAmtPointF.
                    tempsall.sale_money = Math.Round(tempsall.sale_price * tempsall.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                }

                #region 零售销售
                // DM sheet parameters are applied line by line before any promotion lookup, and
                // only in normal sale mode, so later lookups see them.
                if (CurSaleWay == PosSaleWay.Sale)
                {
                    //有些商品需要处理DS的特殊方式
                    for (int i = 0; i < listSaleFlow.Count; i++)
                    {
                        var listitem = listSaleFlow[i];
                        DealDMSheetSpec(listSaleFlow, listitem);   //处理DM表的参数    

                    }
                }
                #endregion

                // gm groups the whole order and gm_plu groups the lines sharing the passed line's
                // item_no. Both are built once and passed by ref to ChcekedExecItem below, which
                // may replace gm.
                GroupModel gm = PubGetModel.GetALLModel(listSaleFlow);//整单
                GroupModel gm_plu = PubGetModel.GetItemModel(listSaleFlow, saleflow.item_no);//单品

                #region 换货 不进行商品促销
                // This branch only shows and speaks the message. Promotions are actually skipped
                // by the IsReturnBySheet test on the next branch.
                if (CurSaleWay == PosSaleWay.Sale && IsReturnBySheet)
                {
                    string msg = "换货时不进行商品促销";
                    if (RetailGlobal.IsSaleitemMsg)
                    {
                        lblcxmgess.Text = lblcxmgess.Tag + msg;
                    }
                    if (RetailGlobal.UseTTS)
                    {
                        PlaySounds(msg, RetailGlobal.TTSSpeed);
                    }
                }
                #endregion

                #region 零售
                // The bound is taken from Count once at entry, so the loop visits only the lines
                // present when it starts, even if promotion steps add lines to the list.
                if (CurSaleWay != PosSaleWay.Return && !IsReturnBySheet)
                {
                    for (int i = listSaleFlow.Count, n = 0; n < i; n++)
                    {
                        //整单计算时根据整单类次品牌进行计算  最大最小销售额，最小销售量
                        List<GroupModel> listClssGm = PubGetModel.GetClsModel(listSaleFlow);
                        List<GroupModel> listBranGm = PubGetModel.GetBrandModel(listSaleFlow);
                        List<string> listNewClss = new List<string>();
                        // old_same_plan_no is cleared on every line before each line's lookup, not
                        // once per call.
                        foreach (var tempflow in listSaleFlow)
                        {
                            tempflow.old_same_plan_no = "";
                        }
                        t_rm_saleflow sale = listSaleFlow[n];
                        //会员调用
                        string levelCode = string.Empty;
                        // The level code comes from the regular member's card type. Only when no
                        // regular member is active, and the second member source exists with
                        // discountflag other than "1", is that source's level used. Otherwise it
                        // stays empty.
                        if (_vipSaleState)
                        {
                            levelCode = VipInfo.card_type;
                        }
                        if (!_vipSaleState && MemberKeZhi != null && MemberKeZhi.discountflag != "1")
                        {
                            levelCode = MemberKeZhi.levelCode;
                        }
                        // The master lookup gets the branch, the level, the current line's class,
                        // brand and item, the class and brand groups converted to strings, and the
                        // fresh listNewClss.
                        var listMaster = PubPromotionMain.GetPromoteMaster(RetailGlobal.BranchNo,
                            levelCode, "0",
                            sale.item_clsno, sale.item_brand, sale.item_no,
                            PromotionHelper.ChangeToString(listClssGm),
                            PromotionHelper.ChangeToString(listBranGm),
                            listNewClss);

                        if (KzMemberFactory.EnableNewPayKeZhi)
                        {
                            KzMemberConvertFactory.KezhiGetPromotions(this, listMaster);
                        }

                        // With the pos_jtjsz setting at "1", every DQ master found for this line
                        // is collected and run in one call before the other masters. The loop
                        // below then skips DQ so none is applied twice.
                        bool isJTDQPromList = false;
                        if (Gfunc.GetDicValue(RetailGlobal.SaleParm, "pos_jtjsz", "0") == "1")
                        {
                            isJTDQPromList = true;
                        }
                        List<t_rm_plan_master> DQMasterList = new List<t_rm_plan_master>();
                        foreach (t_rm_plan_master Ditem in listMaster)
                        {
                            if (isJTDQPromList && Ditem.rule_no == "DQ")
                            {
                                DQMasterList.Add(Ditem);
                            }
                        }
                        if (DQMasterList.Count > 0)
                        {
                            PubPromotionMain.ExecResultOfAddForJTDQ(listSaleFlow, saleflow, DQMasterList, _vipInfo, VipTypeClsDiscount);
                        }
                        // The global Double_Rate is set back to 1 before each line's masters are
                        // applied.
                        RetailGlobal.Double_Rate = 1;
                        foreach (t_rm_plan_master PlanMaster in listMaster)
                        {
                            List<t_rm_plan_master> list_Mf_Result_Prom = new List<t_rm_plan_master>();

                            #region 根据下单促销返回的促销对重复已检查项目记录检查项
                            // This runs for every master, including DQ masters skipped just after
                            // it. Because gm and the group lists are passed by ref, a later
                            // JudgeCondition call uses whatever this call left in them.
                            ChcekedExecItem(PlanMaster, ref gm, ref listClssGm, ref listBranGm, ref listNewClss, listSaleFlow);
                            #endregion


                            if (isJTDQPromList && PlanMaster.rule_no == "DQ")
                            {
                                continue;
                            }

                            // MQ and DM masters are not applied in place. For an eligible line, a
                            // one-entry list holding the master goes to SaleQtyAddInPLU with
                            // quantity 0 on _listSaleFlow.
                            if (PlanMaster.rule_no == "MQ" || PlanMaster.rule_no == "DM")
                            {
                                if (!(sale.sale_price == 0 || sale.Gift_type == "1" || sale.spec_flag == "pd" || sale.spec_flag == "pc" || sale.spec_flag == "pv"))
                                {
                                    //MF-------------------------POS:动作为MF的临时插入行，要求在执行完所有促销据再进行插入MF促销
                                    list_Mf_Result_Prom.Add(PlanMaster);
                                    SaleQtyAddInPLU(_listSaleFlow, sale, 0, list_Mf_Result_Prom);
                                    //POS不需要在这里先进行排序，最后商品插入后统一进行重排
                                }
                            }
                            else if (PlanMaster.rule_no == "PV" && _vipSaleState)
                            {
                                //会员价销售
                                PubPromotionMain.ExecResultOfAddForPV(listSaleFlow, saleflow, PlanMaster, _vipInfo);
                            }
                            else if (PlanMaster.rule_no == "PE" && PlanMaster.range_flag != "I")
                            {
                                //第一行插入 满x送GWP--67模型一卡化 消费累计满X元打折 计算折扣为空导致金额为0
                                List<t_rm_plan_master> listResult67 = new List<t_rm_plan_master>();
                                listResult67.Add(PlanMaster);
                                SaleQtyAddInPLU(_listSaleFlow, sale, 0, listResult67);
                            }
                            else if (PlanMaster.rule_no == "PQ")
                            {
                                //满减减免
                                PubPromotionMain.ExecResultOfReduce(listSaleFlow, sale, PlanMaster, _vipInfo, VipTypeClsDiscount);
                            }
                            else
                            {
                                // Any other rule is applied only when its rule_condition holds.
                                // The test uses the group of the passed line's item and the passed
                                // saleflow, while the result goes to the current line.
                                if (PubConditionJudge.JudgeCondition(
                                      listSaleFlow, gm
                                    , listClssGm, listBranGm, gm_plu, saleflow
                                    , PlanMaster.rule_condition
                                    , DicParmShare: PlanMaster.DicParm))
                                {
                                    PubPromotionMain.ExecResultOfReduce(listSaleFlow, sale, PlanMaster, _vipInfo, VipTypeClsDiscount);
                                }
                            }

                        }
                    }
                }
                #endregion

                #region 会员生日优惠
                // The birthday discount runs whenever a member card id is present. The list goes
                // by ref, so the service can change or replace it.
                if (_vipInfo!=null && !string.IsNullOrEmpty(_vipInfo.card_id))
                {
                    var vipBirth = new PromotionsService.VipBirthday();
                    vipBirth.GetPriceAfterDiscount(_vipInfo,ref listSaleFlow);
                }
                #endregion

                #region 会员促销
                // This second lookup uses only the passed line's class, brand and item, without
                // group totals. Its level comes only from the regular member, never from the
                // second member source.
                List<t_rm_plan_master> listM = new List<t_rm_plan_master>();

                string levelCode2 = string.Empty;
                if (_vipSaleState)
                {
                    levelCode2 = VipInfo.card_type;
                }
                listM = PubPromotionMain.GetPromoteMaster(RetailGlobal.BranchNo,
                    levelCode2, "0",
                    saleflow.item_clsno, saleflow.item_brand, saleflow.item_no);
                if (KzMemberFactory.EnableNewPayKeZhi)
                {
                    KzMemberConvertFactory.KezhiGetPromotions(this, listM);
                }

                // Both settings read "1" as on and anything else, including a missing key, as off
                // through the "0" default.
                bool isOddcheck = Gfunc.GetDicValue(RetailGlobal.SaleParm, "pos_promotion_odd", "0") == "1" ? true : false;
                bool jsNotOthersPeprice = Gfunc.GetDicValue(RetailGlobal.SaleParm, "js_not_otherspeprice", "0") == "1" ? true : false; //退京东不参与其他特价
                bool exeState = false;  //整笔订单是否满x元特价
                var masterPE = new t_rm_plan_master();
                // exeState turns on only when pos_promotion_odd is on and the first PE master in
                // the list has exactly the rule_result ITEM1[AMT] = R1. Later PE masters are not
                // examined.
                if (isOddcheck && listM != null && listM.Count >= 1)
                {
                    masterPE = listM.Find(t => t.rule_no == "PE");
                    if (masterPE != null && masterPE.rule_no == "PE" && masterPE.rule_result == "ITEM1[AMT] = R1")
                    {
                        exeState = true;
                    }
                }
                bool isExistsPromList = false;

                #region 会员计价
                // The member pricing pass runs over every line, not only the one whose quantity
                // changed.
                for (int i = 0; i < listSaleFlow.Count; i++)
                {
                    isExistsPromList = false;
                    var sale = listSaleFlow[i];
                    var list = listSaleFlow.FindAll(t => t.item_no == sale.item_no);
                    // isExistsPromList is true when the line is the only line for its item and has
                    // quantity 1. Such a line is kept out of the reset to source price further
                    // down.
                    if (listSaleFlow[i].sale_qnty == 1 && list.Count == 1)
                    {
                        isExistsPromList = true;
                    }
                    // Unlike the first pass, pv lines are not skipped here, so a line already on
                    // member price is priced again.
                    if (sale.sale_price == 0 || sale.Gift_type == "1" || sale.spec_flag == "pd" || sale.spec_flag == "pc") continue;
                    // Lines flagged Item_Get_Last_Price are left entirely alone, including their
                    // amount recalculation.
                    if (sale.Item_Get_Last_Price)
                    {
                        continue;
                    }

                    #region 会员插入
                    if (_vipSaleState && VipInfo != null)
                    {
                        decimal decVip = 0;
                        decimal decSourse = 0;
                        bool getNewVip = false;
                        // sale_way "1" uses the member price tier named by price_type. Codes "0",
                        // "1" and any unknown code use vip_price. A tier of zero or less falls
                        // back to vip_price, or to the current sale price when the line has no
                        // member price.
                        if (_vipInfo.sale_way == "1")
                        {
                            // Member pricing for a line requires allowDiscount "1" or the global
                            // VipDctItem switch; otherwise getNewVip stays false and the line gets
                            // no member price.
                            if (sale.allowDiscount == "1" || RetailGlobal.VipDctItem)
                            {
                                switch (VipInfo.price_type)
                                {
                                    case "0":
                                    case "1":
                                        decSourse = sale.vip_price;
                                        break;
                                    case "2":
                                        decSourse = sale.vip_price2;
                                        break;
                                    case "3":
                                        decSourse = sale.vip_price3;
                                        break;
                                    case "4":
                                        decSourse = sale.vip_price4;
                                        break;
                                    case "5":
                                        decSourse = sale.vip_price5;
                                        break;
                                    default:
                                        decSourse = sale.vip_price;
                                        break;
                                }
                                if (decSourse <= 0)
                                {
                                    if (sale.vip_price <= 0)
                                    {
                                        decSourse = sale.sale_price;
                                    }
                                    else
                                    {
                                        decSourse = sale.vip_price;
                                    }
                                }
                                decVip = decSourse;
                                getNewVip = true;
                            }

                        }
                        else if (_vipInfo.sale_way == "2")
                        {
                            if (sale.allowDiscount == "1" || RetailGlobal.VipDctItem)
                            {
                                switch (VipInfo.price_type)
                                {
                                    case "0":
                                    case "1":
                                        decSourse = sale.vip_price;
                                        break;
                                    case "2":
                                        decSourse = sale.vip_price2;
                                        break;
                                    case "3":
                                        decSourse = sale.vip_price3;
                                        break;
                                    case "4":
                                        decSourse = sale.vip_price4;
                                        break;
                                    case "5":
                                        decSourse = sale.vip_price5;
                                        break;
                                    default:
                                        decSourse = sale.vip_price;
                                        break;
                                }
                                if (decSourse <= 0)
                                {
                                    if (sale.vip_price <= 0)
                                    {
                                        decSourse = sale.sale_price;
                                    }
                                    else
                                    {
                                        decSourse = sale.vip_price;
                                    }
                                }
                                decimal decClsDis = GetClsDiscount(_vipInfo.discount, sale.item_clsno);
                                decVip = decSourse * decClsDis;
                                getNewVip = true;
                            }

                        }
                        else
                        {
                            // Any other sale_way ignores the price tiers and multiplies the source
                            // price by the class discount.
                            if (sale.allowDiscount == "1" || RetailGlobal.VipDctItem)
                            {
                                decimal decClsDis = GetClsDiscount(_vipInfo.discount, sale.item_clsno);
                                decVip = sale.source_price * decClsDis;
                                getNewVip = true;
                            }
                        }

                        //商品生日折
                        bool exeVipdayItemDiscount = false;
                        if (sale.allowDiscount == "1" || RetailGlobal.VipDctItem)
                        {
                            // The setting is read as three slash-separated parts. The first part
                            // "1" turns it on. The second picks weekday mode ("1") or day-of-month
                            // mode ("2"). Any other shape, such as two parts, leaves the
                            // member-day step off.
                            string[] vipdays = RetailGlobal.Vipday_discount.Split('/');
                            if (vipdays.Length > 0 && vipdays[0].ToString() == "1" && vipdays.Length == 3)
                            {
                                //每周几
                                if (vipdays[1] == "1")
                                {
                                    if (vipdays[2] == SIString.ConvertDayOfWeek(DateTime.Now.DayOfWeek))
                                    {
                                        // The card type list is matched by appending "|" to both
                                        // sides. With the setting A|B, card type B matches because
                                        // A|B| contains B|. The value ALL matches every card.
                                        if (RetailGlobal.Vipday_cardtype == "ALL" || (RetailGlobal.Vipday_cardtype + "|").Contains(_vipInfo.card_type + "|"))
                                        {
                                            // A result of -1 means no member-day rate. With
                                            // VipdayItemDiscount on, the item rate replaces the
                                            // class rate only in branches listed in
                                            // PosVipdayBranch; every other branch gets -1 and no
                                            // member-day discount.
                                            decimal vipClsDisNew = GetVipClsDiscount(-1, sale.item_clsno);
                                            if (RetailGlobal.VipdayItemDiscount)
                                            {
                                                string[] PosVipdayBranch = RetailGlobal.PosVipdayBranch.Split('|');
                                                if (PosVipdayBranch.Contains(RetailGlobal.BranchNo))
                                                {
                                                    vipClsDisNew = GetVipItemDiscount(-1, sale.item_no);
                                                }
                                                else
                                                {
                                                    vipClsDisNew = -1;
                                                }
                                            }
                                            // The member-day price wins only when it is lower than
                                            // the member price and above zero. With source 20 and
                                            // rate 0.8 it gives 16, which replaces an 18 but not a
                                            // 15. If no member price was computed, decVip is 0 and
                                            // this never applies.
                                            if (vipClsDisNew != -1 && decVip > sale.source_price * vipClsDisNew && (sale.source_price * vipClsDisNew) > 0)
                                            {
                                                decVip = sale.source_price * vipClsDisNew;
                                                getNewVip = true;
                                                exeVipdayItemDiscount = true;
                                            }
                                        }
                                    }
                                }
                                else if (vipdays[1] == "2")
                                {
                                    // In day-of-month mode the third part lists two-digit days
                                    // separated by "|". With 05|15, on the 15th the string 05|15|
                                    // contains 15| and the discount applies.
                                    string vipday = vipdays[2] + "|";
                                    if (vipday.Contains(DateTime.Now.Day.ToString().PadLeft(2, '0') + "|"))
                                    {
                                        if (RetailGlobal.Vipday_cardtype == "ALL" || (RetailGlobal.Vipday_cardtype + "|").Contains(_vipInfo.card_type + "|"))
                                        {
                                            decimal vipClsDisNew = GetVipClsDiscount(-1, sale.item_clsno);
                                            if (RetailGlobal.VipdayItemDiscount)
                                            {
                                                string[] PosVipdayBranch = RetailGlobal.PosVipdayBranch.Split('|');
                                                if (PosVipdayBranch.Contains(RetailGlobal.BranchNo))
                                                {
                                                    vipClsDisNew = GetVipItemDiscount(-1, sale.item_no);
                                                }
                                                else
                                                {
                                                    vipClsDisNew = -1;
                                                }
                                            }
                                            if (vipClsDisNew != -1 && decVip > sale.source_price * vipClsDisNew && (sale.source_price * vipClsDisNew) > 0)
                                            {
                                                decVip = sale.source_price * vipClsDisNew;
                                                getNewVip = true;
                                                exeVipdayItemDiscount = true;
                                            }
                                        }
                                    }
                                }
                            }

                        }

                        // An odd-number line under EvendisSourcePrice goes straight back to its
                        // source price, and none of the member prices computed above are used.
                        if (RetailGlobal.EvendisSourcePrice && sale.isOddNumber)
                        {
                            sale.sale_price = sale.source_price;
                        }
                        else
                        {
                            //会员价前插入会员促销
                            bool unObtainedMemPromInVip = false;
                            // Because && binds tighter than ||, this reads as (exeState and no
                            // flag) or flag "ope". An "ope" line qualifies even when exeState is
                            // false.
                            if (exeState && string.IsNullOrEmpty(sale.spec_flag) || sale.spec_flag == "ope")  //反映由数量触发的列表其他促销，代表系统计算没有促销，对待这种商品不进行会员计价
                            {
                                if (!isExistsPromList)
                                {
                                    // The line goes back to its source price when it has no plan
                                    // or no rule. With js_not_otherspeprice on, it also goes back
                                    // when it holds any rule other than PE.
                                    if (sale.CurPlan == null || string.IsNullOrEmpty(sale.CurPlan.PlanModel.rule_no)
                                        || (jsNotOthersPeprice && sale.CurPlan.PlanModel.rule_no != "PE" && !string.IsNullOrEmpty(sale.CurPlan.PlanModel.rule_no))) //存在其他单品促销时，则不进行列表内其他特价会员价
                                    {
                                        unObtainedMemPromInVip = true;
                                    }
                                }
                            }
                            if (unObtainedMemPromInVip)
                            {
                                sale.sale_price = sale.source_price;
                            }
                            else if (getNewVip && decVip < sale.sale_price)
                            {
                                sale.spec_flag = "pv";//会员价
                                if (exeVipdayItemDiscount)
                                {
                                    sale.spec_flag = "vd";//会员日单品折扣
                                }
                                if (!RetailGlobal.SavEnjoyVipPrice)
                                {
                                    sale.sale_price = decVip;
                                }
                                sale.vip_price_bak = decVip;//会员价放到保存起来，后面作为取消会员价的判断
                                // vip_sale_bak records the price as it stands after the optional
                                // update, so it differs from vip_price_bak when SavEnjoyVipPrice
                                // kept the old price.
                                sale.vip_sale_bak = sale.sale_price;
                                sale.IsVipSale = true;
                                // A fresh empty plan detaches the line from any promotion it held,
                                // so the member price is the line's only adjustment.
                                sale.CurPlan = new t_rm_plan_master_extend();
                            }
                        }
                    }
                    else
                    {
                        bool unObtainedMemProminVip = false;
                        // For a non-member the reset needs exeState, no flag and no single-line
                        // protection; the "ope" case does not apply here.
                        if (exeState && string.IsNullOrEmpty(sale.spec_flag) && !isExistsPromList)
                        {
                            if (sale.CurPlan == null || string.IsNullOrEmpty(sale.CurPlan.PlanModel.rule_no)
                                || (jsNotOthersPeprice && sale.CurPlan.PlanModel.rule_no != "PE" && !string.IsNullOrEmpty(sale.CurPlan.PlanModel.rule_no)))
                            {
                                unObtainedMemProminVip = true;
                            }
                        }
                        if (unObtainedMemProminVip)
                        {
                            sale.sale_price = sale.source_price;   //非会员不参与等特价
                            // before_spec_price is written on the passed saleflow, not on the line
                            // being reset.
                            saleflow.before_spec_price = sale.sale_price;
                        }
                    }
                    #endregion
                    // The second member source is priced only when no regular member is active.
                    // Its price tier and discount come from the card itself.
                    if (!_vipSaleState && MemberKeZhi != null)
                    {
                        decimal decVip = 0;
                        decimal decSourse = 0;
                        bool getNewVip = false;
                        // The second member source's price_type goes through TryStr before the
                        // switch, while its discount comes from PriceDiscount.
                        string priceType = SIString.TryStr(MemberKeZhi.price_type);
                        if (MemberKeZhi.sale_way == "1")
                        {
                            if (sale.allowDiscount == "1" || RetailGlobal.VipDctItem)
                            {
                                switch (priceType)
                                {
                                    case "0":
                                    case "1":
                                        decSourse = sale.vip_price;
                                        break;
                                    case "2":
                                        decSourse = sale.vip_price2;
                                        break;
                                    case "3":
                                        decSourse = sale.vip_price3;
                                        break;
                                    case "4":
                                        decSourse = sale.vip_price4;
                                        break;
                                    case "5":
                                        decSourse = sale.vip_price5;
                                        break;
                                    default:
                                        decSourse = sale.vip_price;
                                        break;
                                }
                                if (decSourse <= 0)
                                {
                                    if (sale.vip_price <= 0)
                                    {
                                        decSourse = sale.sale_price;
                                    }
                                    else
                                    {
                                        decSourse = sale.vip_price;
                                    }
                                }
                                decVip = decSourse;
                                getNewVip = true;
                            }
                        }
                        else if (MemberKeZhi.sale_way == "2")
                        {
                            if (sale.allowDiscount == "1" || RetailGlobal.VipDctItem)
                            {
                                switch (priceType)
                                {
                                    case "0":
                                    case "1":
                                        decSourse = sale.vip_price;
                                        break;
                                    case "2":
                                        decSourse = sale.vip_price2;
                                        break;
                                    case "3":
                                        decSourse = sale.vip_price3;
                                        break;
                                    case "4":
                                        decSourse = sale.vip_price4;
                                        break;
                                    case "5":
                                        decSourse = sale.vip_price5;
                                        break;
                                    default:
                                        decSourse = sale.vip_price;
                                        break;
                                }
                                if (decSourse <= 0)
                                {
                                    if (sale.vip_price <= 0)
                                    {
                                        decSourse = sale.sale_price;
                                    }
                                    else
                                    {
                                        decSourse = sale.vip_price;
                                    }
                                }
                                decimal decClsDis = GetClsDiscount(MemberKeZhi.PriceDiscount, sale.item_clsno);
                                decVip = decSourse * decClsDis;
                                getNewVip = true;
                            }
                        }
                        else
                        {
                            if (sale.allowDiscount == "1" || RetailGlobal.VipDctItem)
                            {
                                decimal decClsDis = GetClsDiscount(MemberKeZhi.PriceDiscount, sale.item_clsno);
                                decVip = sale.source_price * decClsDis;
                                getNewVip = true;
                            }
                        }

                        //会员价前插入会员促销
                        bool unObtainedMemPromInKeZhi = false;
                        // For the second member source the reset test needs only exeState, no flag
                        // and no rule. It skips the single-line protection and the
                        // js_not_otherspeprice rule used for regular members.
                        if (exeState && string.IsNullOrEmpty(sale.spec_flag))
                        {
                            if (sale.CurPlan == null || string.IsNullOrEmpty(sale.CurPlan.PlanModel.rule_no))
                            {
                                unObtainedMemPromInKeZhi = true;
                            }
                        }

                        if (unObtainedMemPromInKeZhi)
                        {
                            sale.sale_price = sale.source_price;
                        }
                        else if (getNewVip && decVip < sale.sale_price)
                        {
                            sale.spec_flag = "pv";//会员价
                            sale.sale_price = decVip;
                            sale.IsVipSale = true;
                            sale.CurPlan = new t_rm_plan_master_extend();
                        }
                    }
                    //实时重新计算一下金额
                    sale.sale_money = Math.Round(sale.sale_qnty * sale.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    sale.source_money = Math.Round(sale.sale_qnty * sale.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                    // speBll, when set, gets the last word on each line's price after member
                    // pricing.
                    if (speBll != null)
                    {
                        speBll.handleSalePrice(listSaleFlow, sale);
                    }
                }
                #endregion

                #region 跨境ou数D1结束折扣问题处理
                // The odd-count check counts quantity-1 lines marked isOuShuDisJiShu plus the
                // quantity of lines on a DE or DF plan. muitemno keeps the item number of the last
                // marked line.
                if (isOddcheck)
                {
                    decimal totalQty = 0;
                    string muitemno = "";
                    for (int i = 0; i < listSaleFlow.Count; i++)
                    {
                        var item = listSaleFlow[i];
                        if (item.isOuShuDisJiShu && listSaleFlow[i].sale_qnty == 1)
                        {
                            totalQty += listSaleFlow[i].sale_qnty;
                            muitemno = listSaleFlow[i].item_no;
                        }
                        if (item.CurPlan != null && item.CurPlan.PlanModel != null)
                        {
                            if (item.CurPlan.PlanModel.rule_no == "DE" || item.CurPlan.PlanModel.rule_no == "DF")
                            {
                                totalQty += listSaleFlow[i].sale_qnty;
                            }

                        }

                    }
                    // A marked line keeps its discount only when the count is exactly 1 and it is
                    // that item. One marked line alone is kept; two marked lines give a count of 2
                    // and both return to source price with flag "ode".
                    for (int i = 0; i < listSaleFlow.Count; i++)
                    {
                        t_rm_saleflow saleflowTmp = listSaleFlow[i];
                        if (saleflowTmp.isOuShuDisJiShu)
                        {
                            if (totalQty != 1 || saleflowTmp.item_no != muitemno)
                            {
                                saleflowTmp.spec_flag = "ode";
                                saleflowTmp.sale_price = saleflowTmp.source_price;
                                saleflowTmp.sale_money = Math.Round(saleflowTmp.sale_qnty * saleflowTmp.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            }
                        }
                    }
                    
                }
                #endregion
                #endregion

                #region 会员优惠 计算优惠金额
                // The plus-member step runs last among member steps, when PlusVipNoQuery is off
                // and a card id exists. The list goes by ref and any message is discarded.
                if(!RetailGlobal.PlusVipNoQuery && _vipInfo != null && !string.IsNullOrEmpty(_vipInfo.card_id))
                {
                    var msg = string.Empty;
                    var vipPlus = new PromotionsService.VipPlus();
                    vipPlus.ApplyVipPlusPromotion(_vipInfo, saleflow, ref listSaleFlow, ref msg);
                }
                #endregion
            }
            #region 条码称
            //条码称   脱离促销，在收银完后重新计算tbsalflow里面的sale_qnty，sale_price，sale_money字段
            //注：如果开启了会员价销售功能，则有可能打了会员卡后赋于生鲜条码称中的级别字段不同，那么生鲜条码称的商品就获取不到会员价，这时不要去重新重置售价，级别和促销就失去了作用！！！
            //条码称最后再进行计算，因为条码枪第一件商品里面包含总价，后面的都是0，那么这样计算会员折扣和换赠的时候会有问题
            for (int i = 0; i < listSaleFlow.Count; i++)
            {
                var listitem = listSaleFlow[i];

                #region 会员价销售的记录条码称金额和会员价计算金额的差额，在后面的那一件会员促销的分摊列表中分摊金额计算正确的优惠金额
                // This runs only when prices are being recovered and RecoverVipPrice is on with a
                // card present. Every line that is not an amount barcode goes back to its
                // vip_price, rounded as in the first pass.
                if (_recoverGoodsSalePrice && RetailGlobal.RecoverVipPrice && VipInfo.card_id != string.Empty && listitem.BarcodeType != EnumBarcodeType.SaleMoney)
                //如果开启会员价销售那么有可能赠的时候会优惠金额不正确，那么这里就要重新重置每件商品的会员价金额就好了！！！
                {
                    listitem.sale_price = Math.Round(listitem.vip_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                    listitem.sale_money = Math.Round(listitem.vip_price * listitem.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                }
                #endregion
                // Barcode recalculation touches only fresh items with no flag, sell_way other than
                // 'C', a plan whose rule is not DE, and no odd-count marking. A line with a null
                // CurPlan is skipped by the null test.
                if (listitem.IsFreshItem && string.IsNullOrEmpty(listitem.spec_flag) && listitem.sell_way != 'C' && listitem.CurPlan != null && listitem.CurPlan.PlanModel.rule_no != "DE" && !listitem.isOuShuDisJiShu)
                {
                    switch (listitem.BarcodeType)
                    {
                        // An amount barcode fixes both amount and quantity, and the price is
                        // derived unrounded. An amount of 12.60 for 0.42 gives a price of 30. A
                        // zero barcode quantity throws on decimal division.
                        case EnumBarcodeType.SaleMoney:  //金额
                            #region 商品条码称
                            listitem.sale_money = listitem.BarcodeAmt;
                            listitem.sale_qnty = listitem.BarcodeQty;
                            listitem.sale_price = listitem.sale_money / listitem.sale_qnty;
                            listitem.source_money = Math.Round(listitem.sale_qnty * listitem.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            #endregion
                            break;

                        // A weight barcode fixes the quantity, and the amount is quantity times
                        // the current price, left unrounded here while source_money is rounded.
                        case EnumBarcodeType.SaleQty:  //数量

                            #region 重量秤
                            listitem.sale_qnty = listitem.BarcodeQty;
                            listitem.sale_money = listitem.sale_qnty * listitem.sale_price;
                            listitem.source_money = Math.Round(listitem.sale_qnty * listitem.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            #endregion
                            break;

                        default:  //手工录入
                            // With IsEsCalQtyByOriPrice on, the quantity is derived from the
                            // source price and the amount is then re-priced at the sale price. An
                            // amount of 10 at source 5 and sale 4 gives quantity 2 and amount 8.
                            if (RetailGlobal.IsEsCalQtyByOriPrice)
                            {
                                listitem.sale_money = listitem.BarcodeAmt;
                                listitem.sale_qnty = listitem.sale_money / listitem.source_price;
                                listitem.source_money = Math.Round(listitem.sale_qnty * listitem.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                listitem.sale_money = Math.Round(listitem.sale_qnty * listitem.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            }
                            else{ 
                                // Otherwise the quantity is the barcode amount divided by the
                                // current sale price, and the amount stays exactly the barcode
                                // amount.
                                listitem.sale_money = listitem.BarcodeAmt;
                                listitem.sale_qnty = listitem.sale_money / listitem.sale_price;
                                listitem.source_money = Math.Round(listitem.sale_qnty * listitem.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                }
                            break;
                    }
                }
            }
            #endregion

            // When the list is empty while certificate numbers remain, _needSpecial is cleared and
            // the cashier is asked. Only a Yes answer clears the numbers and their data set.
            if (RetailGlobal.GiftCertNos != "" && _listSaleFlow.Count == 0)
            {
                _needSpecial = false;
                if (MessageBox.Show("当前单据存在折扣券的使用，是否一同取消？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    RetailGlobal.GiftCertNos = "";
                    RetailGlobal.GiftDS = null;
                }
            }

            //销售计算完，判断如果是导购记销售则调用添加导购提成接口
            if (!string.IsNullOrEmpty(RetailGlobal.Record_Sheet_No))
            {
                // Guide commission is recorded only when a guide sheet number is set. The list
                // goes by ref, so the call can change it.
                RecordGuideDiscount(ref listSaleFlow);
            }

            // DoneGiftCert runs on every call, after pricing and any certificate clearing.
            DoneGiftCert(null);

            if (_listSaleFlow.Count == 0)
            {
                // For an emptied sale the recovery flag is turned off, and _isDelAllItem is true
                // only for the duration of ResetSaleState so that it sees the delete-all case.
                _recoverGoodsSalePrice = false;
                //开小票时，如果明细被全部删除，那么应该重置状态
                _isDelAllItem = true;
                ResetSaleState();
                _isDelAllItem = false;

                if (RetailGlobal.IsSaleitemMsg)
                {
                    lblcxmgess.Text = "";
                }
            }
            
            #region 计价
            // The final commit runs on _listSaleFlow on every path, after all price changes above.
            JalviNoJSFHelper.JSFItemCommit(_listSaleFlow, 0, 0,false,false);
            #endregion


            #region 计算结束
            // The method returns true on every path that reaches its end.
            return true;
            #endregion
        }
    }
  }

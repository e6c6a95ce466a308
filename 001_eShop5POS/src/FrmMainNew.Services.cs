/*
 * Reprices the whole cart after a line is added or changed. It fetches or accepts the promotion
 * plans that match the triggering line's class, brand and item and the member's level, and runs
 * them over the cart in a fixed order. It then lays member, member-day and birthday prices over
 * the promoted prices line by line, and recomputes each line's money. The pass edits the list it
 * is given, while the promotion library also receives the form's _listSaleFlow and the final item
 * commit reads only that field. Item_Get_Last_Price skips all repricing and _recoverGoodsSalePrice
 * skips promotions and member pricing, but all three paths end with guide discounts, gift
 * certificates and the JalviNoJSFHelper commits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using eShop5POS.Commen;
using PubPromotionFunc;
using EVMETOR.Common;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using Timer = System.Timers.Timer;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        #region 销售规则执行

        /// <summary>
        /// 销售商品数量计算
        /// </summary>
        /// <param name="saleflow">销售流水表model</param>
        /// <param name="addQty">增加数量</param>
        /// <returns></returns>
        public bool SaleQtyAddInPLU(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow saleflow, decimal addQty, List<t_rm_plan_master> ltMaster = null)
        {
            // saleLast is the line being finished in the closing per-line loop, which runs on both
            // the recover path and the normal path.
            t_rm_saleflow saleLast = null;
            // When the triggering line carries Item_Get_Last_Price, nothing below reprices the
            // cart; control goes straight to the guide-discount, gift-certificate and commit steps
            // at the end.
            if (!saleflow.Item_Get_Last_Price)
            {
                // _recoverGoodsSalePrice skips promotions, member prices, the odd-quantity pass
                // and VIP add-on purchase. The per-line loop after this block still runs, so VIP
                // prices can be restored and fresh items rebuilt from their barcodes.
                if (!this._recoverGoodsSalePrice)
                {
                    if (this.CurSaleWay == PosSaleWay.Sale)
                    {
                        // DealDMSheetSpec runs only in plain sale mode and before the group models
                        // are built, so its changes to the cart are already visible to every
                        // promotion condition judged below.
                        this.DealDMSheetSpec(listSaleFlow, saleflow);
                    }
                    // The four group models summarise the whole cart, each class, each brand and
                    // the triggering item. They are built once here, and the same snapshots go to
                    // every condition check and executor below, even after earlier plans have
                    // changed prices.
                    GroupModel allModel = PubGetModel.GetALLModel(listSaleFlow, true, true, null);
                    List<GroupModel> clsModel = PubGetModel.GetClsModel(listSaleFlow, true, true, null);
                    List<GroupModel> brandModel = PubGetModel.GetBrandModel(listSaleFlow, true, true, null);
                    GroupModel itemModel = PubGetModel.GetItemModel(listSaleFlow, saleflow.item_no, true, true, null);
                    // equalGroupModel stays empty here; its string form is still passed as the
                    // last argument of the plan query.
                    List<GroupModel> equalGroupModel = new List<GroupModel>();
                    string item_flow = string.Empty;
                    // item_flow picks the member level that the plan query filters on. In a VIP
                    // sale it is the VIP card type. Otherwise it is the KeZhi member's level code,
                    // when that member exists and its discountflag is not "1". In every other case
                    // it stays empty. The VIP card type wins when both members exist, because the
                    // second test requires a non-VIP sale.
                    if (this._vipSaleState)
                    {
                        item_flow = this.VipInfo.card_type;
                    }
                    if (!this._vipSaleState && this.MemberKeZhi != null && this.MemberKeZhi.discountflag != "1")
                    {
                        item_flow = MemberKeZhi.levelCode;
                    }

                    List<t_rm_plan_master> promoteMaster;
                    // A caller that already holds the plan list can pass it as ltMaster, which
                    // skips the query. Otherwise plans are fetched for this branch, the member
                    // level, and the triggering line's class, brand and item, together with the
                    // class and brand groups present in the cart.
                    if (ltMaster != null)
                    {
                        promoteMaster = ltMaster;
                    }
                    else
                    {
                        promoteMaster = PubPromotionFunc.PubPromotionMain.GetPromoteMaster(RetailGlobal.BranchNo, item_flow,
                            "0",
                            saleflow.item_clsno, saleflow.item_brand, saleflow.item_no,
                            PromotionHelper.ChangeToString(clsModel),
                            PromotionHelper.ChangeToString(brandModel),
                            PromotionHelper.ChangeToString(equalGroupModel));
                    }

                    if (this.speBll != null)
                    {
                        // speBll, when set, adjusts sale prices on the cart before any promotion
                        // plan runs, so the plans see its prices.
                        this.speBll.handleSalePrice(listSaleFlow, saleflow);
                    }
                    // In sale mode with IsReturnBySheet set, no promotion plan is executed. The
                    // message tells the cashier that promotions are not applied during an
                    // exchange. It is shown after the label's Tag and is optionally spoken.
                    // Pricing then continues with the member and birthday steps below.
                    if (this.CurSaleWay == PosSaleWay.Sale && this.IsReturnBySheet)
                    {
                        string msg = "换货时不进行商品促销";
                        if (RetailGlobal.IsSaleitemMsg)
                        {
                            this.lblcxmgess.Text = this.lblcxmgess.Tag + msg;
                        }
                        if (RetailGlobal.UseTTS)
                        {
                            PlaySounds(msg, RetailGlobal.TTSSpeed);
                        }

                    }
                    else
                    {
                        // promoteList collects the plans that the first walk neither runs nor
                        // holds back as DQ, for the second loop.
                        List<t_rm_plan_master> promoteList = new List<t_rm_plan_master>();
                        //积堂积计算

                        List<t_rm_plan_master> listJTJ = new List<t_rm_plan_master>();
                        bool isjt = false;
                        // Only the value "1" for pos_jtjsz holds DQ plans back. Any other value,
                        // including a missing key that defaults to "0", lets DQ plans be judged
                        // like other rules in the second loop.
                        if (Gfunc.GetDicValue(RetailGlobal.SaleParm, "pos_jtjsz", "0") == "1")
                        {
                            isjt = true;
                        }

                        foreach (var one in listSaleFlow)
                        {
                            // old_same_plan_no is cleared on every line before any plan executes,
                            // so no value left from an earlier pass reaches the plans run below.
                            one.old_same_plan_no = "";
                        }

                        foreach (var promote in promoteMaster)
                        {
                            // One walk splits the plans by rule number. PE, PS and DF plans
                            // execute at once, in list order, when their condition holds. DQ plans
                            // are held back when isjt is set. Everything else is queued. As a
                            // result, PE, PS and DF results are already on the cart when the DQ
                            // plans and the remaining rules are judged.
                            if (promote.rule_no == PromotionHelper.EnumRuleNO.PE.ToString() || promote.rule_no == PromotionHelper.EnumRuleNO.PS.ToString() || promote.rule_no == PromotionHelper.EnumRuleNO.DF.ToString())
                            {
                                if (PubPromotionFunc.PubConditionJudge.JudgeCondition(listSaleFlow, allModel, clsModel, brandModel, itemModel, saleflow, promote.rule_condition, promote.DicParm))
                                {
                                    // ExecResultOfAdd receives both the list being repriced and
                                    // the form's _listSaleFlow, together with the VIP info and its
                                    // class discounts.
                                    PubPromotionFunc.PubPromotionMain.ExecResultOfAdd(listSaleFlow, allModel, clsModel, brandModel, itemModel, saleflow, promote, this._listSaleFlow, this._vipInfo, this.VipTypeClsDiscount);
                                }
                            }
                            else if (isjt && promote.rule_no == PromotionHelper.EnumRuleNO.DQ.ToString())
                            {
                                // Held DQ plans are not judged one by one; all of them go to a
                                // single call after the walk.
                                listJTJ.Add(promote);
                            }
                            else
                            {
                                promoteList.Add(promote);
                            }
                        }

                        //积堂积计算
                        RetailGlobal.Double_Rate = 1;
                        if (listJTJ.Count > 0)
                        {
                            // Double_Rate has just been reset to 1 on every pass. The held DQ
                            // plans then run together through ExecResultOfAddForJTDQ, which gets
                            // the cart, the triggering line and the VIP data but not the group
                            // models.
                            PubPromotionFunc.PubPromotionMain.ExecResultOfAddForJTDQ(listSaleFlow, saleflow, listJTJ, this._vipInfo, this.VipTypeClsDiscount);
                        }

                        foreach (t_rm_plan_master master in promoteList)
                        {
                            // Queued plans run in their list order. DM plans are judged by
                            // JudgeConditionOthers, which also receives the rule number. PV plans
                            // take their own path only in a VIP sale. A PV plan outside a VIP sale
                            // falls through to the general condition check like any other rule.
                            if (master.rule_no == PromotionHelper.EnumRuleNO.DM.ToString())
                            {
                                if (PubPromotionFunc.PubConditionJudge.JudgeConditionOthers(listSaleFlow, allModel, clsModel, brandModel, itemModel, saleflow, master.rule_condition, master.DicParm, master.rule_no))
                                {
                                    // With IsWritePQLog set, each executed plan writes a start
                                    // marker and its plan number to the trace log before it runs.
                                    if (RetailGlobal.IsWritePQLog)
                                    {
                                        RetailGlobal.Bll.WritePQLog(RetailGlobal.DataPQLogFile, "开始跟踪促销");
                                        RetailGlobal.Bll.WritePQLog(RetailGlobal.DataPQLogFile, "促销方案编号：" + master.plan_no);
                                    }
                                    PubPromotionFunc.PubPromotionMain.ExecResultOfAdd(listSaleFlow, allModel, clsModel, brandModel, itemModel, saleflow, master, this._listSaleFlow, this._vipInfo, this.VipTypeClsDiscount);
                                }
                            }
                            else if (master.rule_no == PromotionHelper.EnumRuleNO.PV.ToString() && this._vipSaleState)
                            {
                                if (PubPromotionFunc.PubConditionJudge.JudgeCondition(listSaleFlow, allModel, clsModel, brandModel, itemModel, saleflow, master.rule_condition, master.DicParm))
                                {
                                    if (RetailGlobal.IsWritePQLog)
                                    {
                                        RetailGlobal.Bll.WritePQLog(RetailGlobal.DataPQLogFile, "开始跟踪促销");
                                        RetailGlobal.Bll.WritePQLog(RetailGlobal.DataPQLogFile, "促销方案编号：" + master.plan_no);
                                    }
                                    // ExecResultOfAddForPV receives only the cart, the triggering
                                    // line, the plan and the VIP info, not the group models the
                                    // other executors use.
                                    PubPromotionFunc.PubPromotionMain.ExecResultOfAddForPV(listSaleFlow, saleflow, master, this._vipInfo);
                                }
                            }
                            else if (PubPromotionFunc.PubConditionJudge.JudgeCondition(listSaleFlow, allModel, clsModel, brandModel, itemModel, saleflow, master.rule_condition, master.DicParm))
                            {
                                if (RetailGlobal.IsWritePQLog)
                                {
                                    RetailGlobal.Bll.WritePQLog(RetailGlobal.DataPQLogFile, "开始跟踪促销");
                                    RetailGlobal.Bll.WritePQLog(RetailGlobal.DataPQLogFile, "促销方案编号：" + master.plan_no);
                                }
                                PubPromotionFunc.PubPromotionMain.ExecResultOfAdd(listSaleFlow, allModel, clsModel, brandModel, itemModel, saleflow, master, this._listSaleFlow, this._vipInfo, this.VipTypeClsDiscount);
                            }
                        }
                    }


                    #region 会员价格处理
                    //会员价化处理      
                    if (this._vipInfo != null && !string.IsNullOrEmpty(this._vipInfo.card_id))
                    {
                        // When a VIP with a card id is present, VipBirthday may reprice the cart.
                        // The list goes by ref, so a new list assigned there is used for the rest
                        // of this method. The caller's own reference does not change, because the
                        // parameter itself is not passed by ref.
                        eShop5POS.PromotionsService.VipBirthday v = new eShop5POS.PromotionsService.VipBirthday();
                        v.GetPriceAfterDiscount(this._vipInfo, ref listSaleFlow);
                    }
                    #endregion


                    #region 会员生日
                    //会员生日折扣

                    string Vipday_discount_str = "";
                    // VipBirthdayType is read as up to three '/'-separated fields. The first picks
                    // the match rule: "1" means same day and month, "2" means same month. The
                    // second is the price level for the birthday price and must be non-empty and
                    // not "0". The optional third is a percentage. For example, "1/2/95" on a
                    // member's birthday gives level "2" and a factor of 0.95. Without a third
                    // field, decBirthDiscount stays 1.0.
                    decimal decBirthDiscount = 1.0m;
                    if (RetailGlobal.VipBirthdayType != "" && RetailGlobal.VipBirthdayType.Contains("/"))
                    {
                        string[] Vipbirda = RetailGlobal.VipBirthdayType.Split('/');
                        if (Vipbirda.Length > 1)
                        {
                            // Any exception inside this block is swallowed by the empty catch.
                            // Vipday_discount_str and decBirthDiscount keep whatever they held
                            // when it was thrown.
                            try
                            {
                                if (Vipbirda[1].ToString() != "" && Vipbirda[1].ToString() != "0")
                                {
                                    if (Vipbirda.Length >= 3)
                                    {
                                        // The percentage is divided by 100, so 95 gives 0.95. It
                                        // is parsed before any date check, so a non-numeric value
                                        // throws into the catch while Vipday_discount_str is still
                                        // empty, and no birthday price applies.
                                        decBirthDiscount = Convert.ToDecimal(Vipbirda[2].ToString()) / 100;
                                    }
                                    // A VIP birthday of DateTime.MinValue counts as unset. The VIP
                                    // checks are skipped, but the KeZhi check after DiscExit still
                                    // runs.
                                    if (VipInfo.birthday != DateTime.MinValue)
                                    {
                                        // With bth_flag other than "1", the stored birthday is
                                        // compared with today's Gregorian date. With "1", it is
                                        // compared with today's lunar day and month taken from
                                        // ChineseCalendar.
                                        if (VipInfo.bth_flag != "1")
                                        {
                                            #region 公历生日
                                            // Rule "1" needs both day and month to match. On a
                                            // match, the month-only test is skipped by the jump to
                                            // DiscExit.
                                            if (Vipbirda[0].ToString() == "1")//公历生日
                                            {
                                                if (VipInfo.birthday.Day == DateTime.Now.Day)
                                                {
                                                    if (VipInfo.birthday.Month == DateTime.Now.Month)
                                                    {
                                                        Vipday_discount_str = Vipbirda[1].ToString();
                                                        goto DiscExit;
                                                    }
                                                }
                                            }

                                            // Rule "2" matches on any day of the birthday month;
                                            // the day is ignored.
                                            if (Vipbirda[0].ToString() == "2")//公历生日月
                                            {
                                                if (VipInfo.birthday.Month == DateTime.Now.Month)
                                                {
                                                    Vipday_discount_str = Vipbirda[1].ToString();
                                                }
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            ChineseCalendar cc = new ChineseCalendar(DateTime.Now);

                                            #region 农历生日
                                            if (Vipbirda[0].ToString() == "1")//农历生日
                                            {
                                                if (VipInfo.birthday.Day == cc.ChineseDay)
                                                {
                                                    if (VipInfo.birthday.Month == cc.ChineseMonth)
                                                    {
                                                        Vipday_discount_str = Vipbirda[1].ToString();
                                                        goto DiscExit;
                                                    }
                                                }
                                            }

                                            if (Vipbirda[0].ToString() == "2")//农历生日月
                                            {
                                                if (VipInfo.birthday.Month == cc.ChineseMonth)
                                                {
                                                    Vipday_discount_str = Vipbirda[1].ToString();
                                                }
                                            }
                                            #endregion
                                        }

                                    }
                                // DiscExit is reached whether or not a VIP birthday matched. The
                                // KeZhi member's birthday string is then checked against Gregorian
                                // dates only, whatever bth_flag says. A match assigns the same
                                // second field, so the VIP and KeZhi checks can only ever choose
                                // the same level.
                                DiscExit:
                                    if (this.MemberKeZhi != null && !string.IsNullOrEmpty(this.MemberKeZhi.birthday))
                                    {
                                        DateTime _vipbirth = SIString.TryDateTime(this.MemberKeZhi.birthday).Value;

                                        if (Vipbirda[0].ToString() == "1")//公历生日
                                        {
                                            if (_vipbirth.Day == DateTime.Now.Day)
                                            {
                                                if (_vipbirth.Month == DateTime.Now.Month)
                                                {
                                                    Vipday_discount_str = Vipbirda[1].ToString();
                                                    goto VipBirdayDiscExit;
                                                }
                                            }
                                        }

                                        if (Vipbirda[0].ToString() == "2")//公历生日月
                                        {
                                            if (_vipbirth.Month == DateTime.Now.Month)
                                            {
                                                Vipday_discount_str = Vipbirda[1].ToString();
                                            }
                                        }
                                    }
                                }
                            VipBirdayDiscExit: ;
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }

                    // pos_promotion_odd turns on the PE source-price reset and the odd-quantity
                    // pass below. js_not_otherspeprice also lets lines priced by a rule other than
                    // PE be reset to their source price.
                    bool isPromotionOdd = Gfunc.GetDicValue(RetailGlobal.SaleParm, "pos_promotion_odd", "0") == "1";
                    bool isNotOtherSpePrice = Gfunc.GetDicValue(RetailGlobal.SaleParm, "js_not_otherspeprice", "0") == "1";
                    bool isYhqzs = false;
                    t_rm_plan_master fixPlan = new t_rm_plan_master();
                    if (isPromotionOdd && promoteMaster != null && promoteMaster.Count >= 1)
                    {
                        // fixPlan becomes the first PE plan in promoteMaster, or null when there
                        // is none, which replaces the placeholder instance made just above.
                        fixPlan = promoteMaster.Find(delegate(t_rm_plan_master t)
                        {
                            return t.rule_no == PromotionHelper.EnumRuleNO.PE.ToString();
                        });
                        // isYhqzs is set only when that first PE plan's rule_result is exactly
                        // "ITEM1[AMT] = R1". A later PE plan with the same result is not
                        // considered.
                        if (fixPlan != null && fixPlan.rule_no == "PE" && fixPlan.rule_result == "ITEM1[AMT] = R1")
                        {
                            isYhqzs = true;
                        }
                    }

                    bool fbang = false;
                    for (int m = 0; m < listSaleFlow.Count; m++)
                    {
                        fbang = false;
                        #region 分帮计算
                        t_rm_saleflow sale = listSaleFlow[m];
                        // fbang marks a line with a quantity of exactly 1 whose item number
                        // appears on no other line. Such a line is exempt from the source-price
                        // resets below. For example, two lines of the same item, each with
                        // quantity 1, both leave fbang false.
                        if (listSaleFlow[m].sale_qnty == 1)
                        {
                            List<t_rm_saleflow> listNew = new List<t_rm_saleflow>();
                            listNew = listSaleFlow.FindAll(delegate(t_rm_saleflow t)
                            {
                                return t.item_no == sale.item_no;
                            });

                            if (listNew.Count == 1)
                            {
                                fbang = true;
                            }
                        }
                        #endregion
                        // A line is repriced only when it has a non-zero price, is not flagged pd
                        // or pc, and does not carry Item_Get_Last_Price. The gift test reads the
                        // triggering line's Gift_type, so a gift trigger skips repricing for every
                        // line. Lines that fail keep their sale_money and source_money, since the
                        // totals are recomputed inside this test.
                        if (sale.sale_price != 0 && sale.spec_flag != "pd" && sale.spec_flag != "pc" && saleflow.Gift_type != "1" && !sale.Item_Get_Last_Price)
                        {
                            if (_vipSaleState && this.VipInfo != null)
                            {
                                // The VIP path needs the VIP sale flag and VipInfo. Weighed items
                                // join only when LoginMember18 is set. A weighed item without it
                                // falls through to the flgyhqzs2 check as if no VIP were present.
                                if ((sale.BarcodeType == EnumBarcodeType.Weight && RetailGlobal.LoginMember18) || sale.BarcodeType != EnumBarcodeType.Weight)
                                {
                                    decimal curVipPrice = 0m;
                                    decimal discountVal = 0m;
                                    bool isChangeVipPrice = false;
                                    // sale_way "1" uses the member price level on its own. A
                                    // price_type of "0", "1" or an unknown value picks vip_price;
                                    // "2" to "5" pick vip_price2 to vip_price5.
                                    if (this._vipInfo.sale_way == "1")
                                    {
                                        // Each of the three pricing modes runs only for items with
                                        // allowDiscount "1" or when VipDctItem is on. When neither
                                        // holds, isChangeVipPrice stays false and the line skips
                                        // the VIP, birthday and reset steps.
                                        if (sale.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                        {
                                            switch (VipInfo.price_type)
                                            {
                                                case "0":
                                                    discountVal = sale.vip_price;
                                                    break;
                                                case "1":
                                                    discountVal = sale.vip_price;
                                                    break;
                                                case "2":
                                                    discountVal = sale.vip_price2;
                                                    break;
                                                case "3":
                                                    discountVal = sale.vip_price3;
                                                    break;
                                                case "4":
                                                    discountVal = sale.vip_price4;
                                                    break;
                                                case "5":
                                                    discountVal = sale.vip_price5;
                                                    break;
                                                default:
                                                    discountVal = sale.vip_price;
                                                    break;
                                            }




                                            // A level price of zero or less falls back to
                                            // vip_price. If that is not positive either, it falls
                                            // back to the current sale_price, and curVipPrice then
                                            // equals the existing price, so no change follows.
                                            if (discountVal <= 0)
                                            {
                                                if (sale.vip_price <= 0)
                                                {
                                                    discountVal = sale.sale_price;
                                                }
                                                else
                                                {
                                                    discountVal = sale.vip_price;
                                                }
                                            }
                                            curVipPrice = discountVal;

                                            isChangeVipPrice = true;
                                        }
                                    }
                                    else if (this._vipInfo.sale_way == "2")
                                    {
                                        if (sale.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                        {
                                            // sale_way "2" multiplies the chosen level price by
                                            // the class discount from GetClsDiscount. For example,
                                            // a vip_price2 of 10.00 and a class discount of 0.9
                                            // give 9.00.
                                            decimal dDis = GetClsDiscount(this._vipInfo.discount, sale.item_clsno);

                                            switch (VipInfo.price_type)
                                            {
                                                case "0":
                                                    discountVal = sale.vip_price;
                                                    break;
                                                case "1":
                                                    discountVal = sale.vip_price;
                                                    break;
                                                case "2":
                                                    discountVal = sale.vip_price2;
                                                    break;
                                                case "3":
                                                    discountVal = sale.vip_price3;
                                                    break;
                                                case "4":
                                                    discountVal = sale.vip_price4;
                                                    break;
                                                case "5":
                                                    discountVal = sale.vip_price5;
                                                    break;
                                                default:
                                                    discountVal = sale.vip_price;
                                                    break;
                                            }

                                            if (discountVal <= 0)
                                            {
                                                if (sale.vip_price <= 0)
                                                {
                                                    discountVal = sale.sale_price;
                                                }
                                                else
                                                {
                                                    discountVal = sale.vip_price;
                                                }
                                            }

                                            curVipPrice = discountVal * dDis;
                                            isChangeVipPrice = true;
                                        }
                                    }
                                    else
                                    {
                                        if (sale.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                        {
                                            // Any other sale_way applies the class discount to the
                                            // original source_price and ignores the level prices.
                                            decimal price = GetClsDiscount(this._vipInfo.discount, sale.item_clsno);
                                            curVipPrice = sale.source_price * price;

                                            isChangeVipPrice = true;
                                        }
                                    }

                                    bool IsDay = false;
                                    //今天活动促销除了品类折扣
                                    if (sale.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                    {
                                        // Vipday_discount is read as three '/'-separated fields.
                                        // The first is "1" to enable the member day. The second is
                                        // "1" for a weekday or "2" for days of the month. The
                                        // third is a weekday code or a '|' list of two-digit days.
                                        // The card type must appear in the '|' list
                                        // Vipday_cardtype, or that setting must be "ALL".
                                        string[] strvip_day = RetailGlobal.Vipday_discount.Split('/');
                                        if (strvip_day.Length > 0 && strvip_day[0].ToString() == "1")
                                        {
                                            if (strvip_day.Length == 3)
                                            {
                                                if (strvip_day[1] == "1")
                                                {
                                                    // The weekday code is compared with
                                                    // SIString.ConvertDayOfWeek applied to today's
                                                    // DayOfWeek.
                                                    if (strvip_day[2] == SIString.ConvertDayOfWeek(DateTime.Now.DayOfWeek))
                                                    {
                                                        if ((RetailGlobal.Vipday_cardtype == "ALL") || (RetailGlobal.Vipday_cardtype + "|").Contains(this._vipInfo.card_type + "|"))
                                                        {
                                                            // The member-day factor comes from the class
                                                            // discount table. With VipdayItemDiscount on, it is
                                                            // replaced by the item's own discount in branches
                                                            // listed in PosVipdayBranch, and by -1 in every
                                                            // other branch. -1 means no member-day price for
                                                            // this line.
                                                            decimal discountTodayItem = GetVipClsDiscount(-1, sale.item_clsno);

                                                            if (RetailGlobal.VipdayItemDiscount)
                                                            {
                                                                string[] arrVipdaayBranch = RetailGlobal.PosVipdayBranch.Split('|');
                                                                if (arrVipdaayBranch.Contains(RetailGlobal.BranchNo))
                                                                {
                                                                    discountTodayItem = GetVipItemDiscount(-1, sale.item_no);
                                                                }
                                                                else
                                                                {
                                                                    discountTodayItem = -1;
                                                                }
                                                            }


                                                            if (discountTodayItem != -1)
                                                            {
                                                                // source_price times the factor replaces the current
                                                                // VIP price only when it is positive and strictly
                                                                // lower. IsDay then records that the member day won,
                                                                // and the line is later flagged vd instead of pv.
                                                                // For example, a source of 20.00 with a factor of
                                                                // 0.8 gives 16.00, which beats a VIP price of 18.00.
                                                                if (curVipPrice > sale.source_price * discountTodayItem && sale.source_price * discountTodayItem > 0)
                                                                {
                                                                    curVipPrice = sale.source_price * discountTodayItem;
                                                                    isChangeVipPrice = true;

                                                                    //今天活动促销除了品类折扣
                                                                    IsDay = true;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (strvip_day[1] == "2")
                                                {
                                                    String str_arry = strvip_day[2] + "|";

                                                    // Today's day of the month is padded to two digits
                                                    // and matched with a trailing '|'. For example, on
                                                    // the 5th, "05|" is found in "05|15|", which is
                                                    // built from the list "05|15".
                                                    if (str_arry.Contains(DateTime.Now.Day.ToString().PadLeft(2, '0') + "|"))
                                                    {
                                                        if ((RetailGlobal.Vipday_cardtype == "ALL") || (RetailGlobal.Vipday_cardtype + "|").Contains(this._vipInfo.card_type + "|"))
                                                        {
                                                            decimal discountTodayItem = GetVipClsDiscount(-1, sale.item_clsno);

                                                            if (RetailGlobal.VipdayItemDiscount)
                                                            {
                                                                string[] arrVipdaayBranch = RetailGlobal.PosVipdayBranch.Split('|');
                                                                if (arrVipdaayBranch.Contains(RetailGlobal.BranchNo))
                                                                {
                                                                    discountTodayItem = GetVipItemDiscount(-1, sale.item_no);
                                                                }
                                                                else
                                                                {
                                                                    discountTodayItem = -1;
                                                                }
                                                            }

                                                            if (discountTodayItem != -1)
                                                            {
                                                                if (curVipPrice > sale.source_price * discountTodayItem && sale.source_price * discountTodayItem > 0)
                                                                {
                                                                    curVipPrice = sale.source_price * discountTodayItem;
                                                                    isChangeVipPrice = true;

                                                                    //今天活动促销除了品类折扣
                                                                    IsDay = true;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }



                                    // With no member-price change, the VIP branch ends here. The
                                    // KeZhi pass and the money totals still run at KezhiMemberPrice.
                                    if (!isChangeVipPrice)    //如果vip没有价格变动就跳出
                                    {
                                        goto KezhiMemberPrice;
                                    }

                                    decimal _VipPriceBirDay = 0m;
                                    // A birthday match sets the level in Vipday_discount_str. "1"
                                    // reads tablevip_price1, "2" to "5" read the matching
                                    // vip_price field, "6" reads the source price and anything
                                    // else reads vip_price, each times decBirthDiscount. The
                                    // result replaces curVipPrice only when it is positive and
                                    // lower. With "1/2/95" and a vip_price2 of 8.00, the birthday
                                    // price is 7.60.
                                    if (Vipday_discount_str != "" && Vipday_discount_str != "0")
                                    {
                                        #region 生日价格显示
                                        switch (Vipday_discount_str)
                                        {
                                            case "1":
                                                _VipPriceBirDay = sale.tablevip_price1 * decBirthDiscount;
                                                break;
                                            case "2":
                                                _VipPriceBirDay = sale.vip_price2 * decBirthDiscount;
                                                break;
                                            case "3":
                                                _VipPriceBirDay = sale.vip_price3 * decBirthDiscount;
                                                break;
                                            case "4":
                                                _VipPriceBirDay = sale.vip_price4 * decBirthDiscount;
                                                break;
                                            case "5":
                                                _VipPriceBirDay = sale.vip_price5 * decBirthDiscount;
                                                break;
                                            case "6":
                                                _VipPriceBirDay = sale.source_price * decBirthDiscount;
                                                break;
                                            default:
                                                _VipPriceBirDay = sale.vip_price * decBirthDiscount;
                                                break;
                                        }

                                        if (curVipPrice > _VipPriceBirDay && _VipPriceBirDay > 0)
                                        {
                                            curVipPrice = _VipPriceBirDay;
                                        }
                                        #endregion 生日价格显示
                                    }

                                    // With EvendisSourcePrice on, a line marked isOddNumber is put
                                    // back to its source price. It leaves the VIP step without a
                                    // member price and without touching before_spec_price.
                                    if (RetailGlobal.EvendisSourcePrice && sale.isOddNumber)     //非牛奶处理方式
                                    {
                                        sale.sale_price = sale.source_price;
                                        goto KezhiMemberPrice;
                                    }
                                    else
                                    {
                                        bool flgyhqzs = false;
                                        // flgyhqzs resets a line to its source price instead of
                                        // giving it a member price. It applies when the
                                        // promotion-odd PE plan was found and the line has no
                                        // special flag, or when the line is flagged ope. In both
                                        // cases the line must not be fbang. It must also have no
                                        // plan rule, or, with js_not_otherspeprice on, a rule
                                        // other than PE.
                                        if (isYhqzs && string.IsNullOrEmpty(sale.spec_flag))
                                        {
                                            if (!fbang)
                                            {
                                                if (sale.CurPlan == null || string.IsNullOrEmpty(sale.CurPlan.PlanModel.rule_no) || (isNotOtherSpePrice && sale.CurPlan.PlanModel.rule_no != "PE" && !string.IsNullOrEmpty(sale.CurPlan.PlanModel.rule_no)))
                                                {
                                                    flgyhqzs = true;
                                                }
                                            }
                                        }
                                        else if (sale.spec_flag == "ope") //特价商品而且适用会员折扣
                                        {
                                            if (!fbang)
                                            {
                                                if (sale.CurPlan == null || string.IsNullOrEmpty(sale.CurPlan.PlanModel.rule_no) || (isNotOtherSpePrice && sale.CurPlan.PlanModel.rule_no != "PE" && !string.IsNullOrEmpty(sale.CurPlan.PlanModel.rule_no)))
                                                {
                                                    flgyhqzs = true;
                                                }
                                            }
                                        }

                                        if (flgyhqzs)
                                        {
                                            sale.sale_price = sale.source_price;
                                            // before_spec_price is written on the triggering line,
                                            // not on the line being looped over. After the loop it
                                            // holds the value from the last line that reached one
                                            // of these assignments.
                                            saleflow.before_spec_price = sale.sale_price;
                                            goto KezhiMemberPrice;
                                        }



                                        // Only a strictly lower member price is applied. It is
                                        // rounded to the digit count given by the second character
                                        // of PosSalePrcPoint. A setting whose second character is
                                        // 2 rounds 7.605 to 7.60 under the default banker's
                                        // rounding.
                                        if (curVipPrice < sale.sale_price)
                                        {
                                            curVipPrice = Math.Round(curVipPrice, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                                            sale.spec_flag = "pv";

                                            if (IsDay)
                                            {
                                                sale.spec_flag = "vd";
                                            }

                                            // With SavEnjoyVipPrice set, the line is still flagged
                                            // and its VIP price backed up, but sale_price keeps
                                            // its current value. Otherwise the member price plus
                                            // maf_add_price becomes the sale price.
                                            if (!RetailGlobal.SavEnjoyVipPrice)
                                            {
                                                sale.sale_price = curVipPrice + sale.maf_add_price;
                                            }



                                            // vip_price_bak and vip_sale_bak keep the member price
                                            // and the sale price that resulted. CurPlan is
                                            // replaced with a new empty plan object, dropping any
                                            // promotion plan the line referenced.
                                            sale.vip_price_bak = curVipPrice;
                                            sale.vip_sale_bak = sale.sale_price;
                                            sale.IsVipSale = true;
                                            sale.CurPlan = new t_rm_plan_master_extend();
                                        }
                                        // before_spec_price receives the computed member price
                                        // even when it was not lower than the sale price.
                                        saleflow.before_spec_price = curVipPrice;
                                        goto KezhiMemberPrice;
                                    }
                                }
                            }

                            bool flgyhqzs2 = false;
                            // Outside the VIP path, only the isYhqzs case resets a line to its
                            // source price; lines flagged ope are not reset here.
                            if (isYhqzs && string.IsNullOrEmpty(sale.spec_flag) && !fbang)
                            {
                                if (sale.CurPlan == null || string.IsNullOrEmpty(sale.CurPlan.PlanModel.rule_no) || (isNotOtherSpePrice && sale.CurPlan.PlanModel.rule_no != "PE" && !string.IsNullOrEmpty(sale.CurPlan.PlanModel.rule_no)))
                                {
                                    flgyhqzs2 = true;
                                }
                            }
                            if (flgyhqzs2)
                            {
                                sale.sale_price = sale.source_price;
                                saleflow.before_spec_price = sale.sale_price;
                            }
                        // KezhiMemberPrice is where every route through the loop body lands. The
                        // KeZhi block below needs a non-VIP sale, so lines arriving from the VIP
                        // path go straight on to the money totals.
                        KezhiMemberPrice:
                            #region  会员非多倍积分计算
                            if (!this._vipSaleState && this.MemberKeZhi != null)
                            {
                                decimal vipdiscountPrice = 0.0m;
                                decimal discountVal = 0.0m;
                                bool flg = false;

                                // price_type is read through SIString.TryStr before the switch,
                                // and the case labels are the same as those of the VIP switch.
                                string flagKZ = SIString.TryStr(this.MemberKeZhi.price_type);

                                // The KeZhi member is priced with the same three modes as a VIP,
                                // using its own price_type and PriceDiscount. There is no
                                // member-day or birthday adjustment, no rounding and no
                                // maf_add_price, and discountflag is not consulted here.
                                if (MemberKeZhi.sale_way == "1")
                                {
                                    if (sale.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                    {
                                        switch (flagKZ)
                                        {
                                            case "0":
                                                discountVal = sale.vip_price;
                                                break;
                                            case "1":
                                                discountVal = sale.vip_price;
                                                break;
                                            case "2":
                                                discountVal = sale.vip_price2;
                                                break;
                                            case "3":
                                                discountVal = sale.vip_price3;
                                                break;
                                            case "4":
                                                discountVal = sale.vip_price4;
                                                break;
                                            case "5":
                                                discountVal = sale.vip_price5;
                                                break;
                                            default:
                                                discountVal = sale.vip_price;
                                                break;
                                        }

                                        // The same fallback applies as for a VIP: vip_price first,
                                        // then the current sale_price when vip_price is not
                                        // positive.
                                        if (discountVal <= 0)
                                        {
                                            if (sale.vip_price <= 0)
                                            {
                                                discountVal = sale.sale_price;
                                            }
                                            else
                                            {
                                                discountVal = sale.vip_price;
                                            }
                                        }

                                        vipdiscountPrice = discountVal;
                                        flg = true;
                                    }
                                }
                                else if (MemberKeZhi.sale_way == "2")
                                {
                                    if (sale.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                    {
                                        decimal dDisc = GetClsDiscount(this.MemberKeZhi.PriceDiscount, sale.item_clsno);

                                        switch (flagKZ)
                                        {
                                            case "0":
                                                discountVal = sale.vip_price;
                                                break;
                                            case "1":
                                                discountVal = sale.vip_price;
                                                break;
                                            case "2":
                                                discountVal = sale.vip_price2;
                                                break;
                                            case "3":
                                                discountVal = sale.vip_price3;
                                                break;
                                            case "4":
                                                discountVal = sale.vip_price4;
                                                break;
                                            case "5":
                                                discountVal = sale.vip_price5;
                                                break;
                                            default:
                                                discountVal = sale.vip_price;
                                                break;
                                        }

                                        if (discountVal <= 0)
                                        {
                                            if (sale.vip_price <= 0)
                                            {
                                                discountVal = sale.sale_price;
                                            }
                                            else
                                            {
                                                discountVal = sale.vip_price;
                                            }
                                        }
                                        vipdiscountPrice = discountVal * dDisc;
                                        flg = true;
                                    }
                                }
                                else
                                {
                                    if (sale.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                    {
                                        decimal dDisc = GetClsDiscount(this.MemberKeZhi.PriceDiscount, sale.item_clsno);
                                        vipdiscountPrice = sale.source_price * dDisc;
                                        flg = true;
                                    }
                                }


                                if (flg)
                                {
                                    // A lower KeZhi price replaces sale_price, flags the line pv
                                    // and replaces its plan, just as a VIP price does.
                                    // before_spec_price is set from it either way.
                                    if (vipdiscountPrice < sale.sale_price)
                                    {
                                        sale.spec_flag = "pv";
                                        sale.sale_price = vipdiscountPrice;
                                        sale.IsVipSale = true;
                                        sale.CurPlan = new t_rm_plan_master_extend();
                                    }
                                    saleflow.before_spec_price = vipdiscountPrice;
                                }
                                #endregion 克重会员非多倍积分计算
                            }

                            // Money is recomputed for every repriced line. The digit count comes
                            // from the second character of PosSaleAmtPointF, with default banker's
                            // rounding, so 0.5 × 2.25 = 1.125 becomes 1.12 at two digits.
                            // source_money is rounded the same way from source_price.
                            sale.sale_money = Math.Round(sale.sale_qnty * sale.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            sale.source_money = Math.Round(sale.sale_qnty * sale.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));


                        }
                    }

                    //数量为1的还原成牛奶促销关系前,如果是散称不是整数 存在有的是按规则 有的按商品执行单品买赠需要把数量为1的转成一样的购物车，要怎么选择在按规则是不是固定 固定按规则的金额128元/公斤 反之按商品
                    if (isPromotionOdd)
                    {
                        // The odd-quantity pass adds up the quantity-1 lines marked
                        // isOuShuDisJiShu plus the quantity of every line on a DE or DF plan; a
                        // line meeting both tests adds its quantity twice. addschkNO keeps the
                        // item number of the last marked quantity-1 line.
                        decimal total_saleQty = 0;
                        string addschkNO = "";
                        for (int m = 0; m < listSaleFlow.Count; m++)
                        {
                            t_rm_saleflow sale = listSaleFlow[m];
                            if (sale.isOuShuDisJiShu)
                            {
                                if (listSaleFlow[m].sale_qnty == 1)
                                {
                                    total_saleQty += listSaleFlow[m].sale_qnty;
                                    addschkNO = listSaleFlow[m].item_no;
                                }
                            }
                            if (sale.CurPlan != null && sale.CurPlan.PlanModel != null)
                            {
                                if (sale.CurPlan.PlanModel.rule_no == "DE" || sale.CurPlan.PlanModel.rule_no == "DF")
                                {
                                    total_saleQty += listSaleFlow[m].sale_qnty;
                                }
                            }
                        }

                        for (int m = 0; m < listSaleFlow.Count; m++)
                        {
                            t_rm_saleflow sale = listSaleFlow[m];
                            if (sale.isOuShuDisJiShu)
                            {
                                // Every marked line is reset to its source price and flagged ode,
                                // unless the total is exactly 1 and the line carries the recorded
                                // item number. For example, a single marked quantity-1 line with
                                // no DE or DF lines keeps its price, while two such lines give a
                                // total of 2 and both are reset.
                                if (!(total_saleQty == 1 && sale.item_no == addschkNO))
                                {
                                    sale.spec_flag = "ode";
                                    sale.sale_price = sale.source_price;
                                    sale.sale_money = Math.Round(sale.sale_qnty * sale.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                }
                            }
                        }
                    }
                    #endregion

                    #region 会员加购
                    // VIP add-on purchase runs for a VIP with a card id unless PlusVipNoQuery is
                    // set, and it may add or adjust lines through the ref list.
                    if (!RetailGlobal.PlusVipNoQuery && this._vipInfo != null && !string.IsNullOrEmpty(this._vipInfo.card_id))
                    {
                        // 调用会员加购促销
                        // 会员加购需要在已有的销售商品上添加一个新数量（或者金额）的商品
                        // 已有的销售商品也需要调整
                        string promotionInformation = string.Empty;

                        eShop5POS.PromotionsService.VipPlus VipPlusPromotionsService = new eShop5POS.PromotionsService.VipPlus();
                        VipPlusPromotionsService.ApplyVipPlusPromotion(this._vipInfo, saleflow, ref listSaleFlow, ref promotionInformation);
                        // The add-on message is shown only while isMsgShow is still false, and the
                        // flag is set before the modal box opens, which holds this pass until the
                        // box is closed.
                        if (!string.IsNullOrEmpty(promotionInformation) && !this.isMsgShow)
                        {
                            this.isMsgShow = true;
                            MessageBox.Show(promotionInformation, RetailGlobal.AppTitle);
                        }
                    }
                    #endregion
                }

                // This loop runs on the recover path and after normal repricing.
                for (int ik = 0; ik < listSaleFlow.Count; ik++)
                {
                    saleLast = listSaleFlow[ik];
                    // On the recover path, with RecoverVipPrice on and VipInfo.card_id not the
                    // empty string, non-weighed lines take vip_price rounded to the
                    // PosSalePrcPointF digits. Their money is the unrounded vip_price times the
                    // quantity, rounded to the amount digits.
                    if (this._recoverGoodsSalePrice && RetailGlobal.RecoverVipPrice && VipInfo.card_id != string.Empty && saleLast.BarcodeType != EnumBarcodeType.Weight)
                    {
                        saleLast.sale_price = Math.Round(saleLast.vip_price, Convert.ToInt32((RetailGlobal.PosSalePrcPointF.Substring(1, 1)).ToString()));
                        saleLast.sale_money = Math.Round(saleLast.vip_price * saleLast.sale_qnty, Convert.ToInt32((RetailGlobal.PosSaleAmtPointF.Substring(1, 1)).ToString()));
                    }

                    // Fresh items with no special flag and a sell_way other than 'C' are rebuilt
                    // from their barcode, unless they sit on a DE plan or are marked
                    // isOuShuDisJiShu. Lines that received a member price already carry a flag, so
                    // they are left alone.
                    if (saleLast.IsFreshItem && string.IsNullOrEmpty(saleLast.spec_flag) && saleLast.sell_way != 'C')
                    {
                        if (saleLast.CurPlan == null || (saleLast.CurPlan != null && (saleLast.CurPlan.PlanModel.rule_no != "DE" && !saleLast.isOuShuDisJiShu)))
                        {
                            switch (saleLast.BarcodeType)
                            {
                                case EnumBarcodeType.Weight:
                                    // For weighed lines the barcode supplies both money and
                                    // quantity, and both overwrite the values the promotions
                                    // produced.
                                    saleLast.sale_money = saleLast.BarcodeAmt;
                                    saleLast.sale_qnty = saleLast.BarcodeQty;
                                    // The unit price is derived from the barcode, for example an
                                    // amount of 12.60 for 0.6 kg gives 21.00 a kg. A zero barcode
                                    // quantity (a zero-price item) keeps its price.
                                    if (saleLast.sale_qnty != 0)
                                    {
                                        saleLast.sale_price = saleLast.sale_money / saleLast.sale_qnty;
                                    }
                                    saleLast.source_money = Math.Round(saleLast.sale_qnty * saleLast.source_price, Convert.ToInt32((RetailGlobal.PosSaleAmtPointF.Substring(1, 1)).ToString()));
                                    break;
                                case EnumBarcodeType.IdentifyCode:
                                    // IdentifyCode lines take the barcode quantity and keep their
                                    // sale price, so money is price times quantity before any
                                    // rounding below.
                                    saleLast.sale_qnty = saleLast.BarcodeQty;
                                    saleLast.sale_money = saleLast.sale_qnty * saleLast.sale_price;
                                    saleLast.source_money = Math.Round(saleLast.sale_qnty * saleLast.source_price, Convert.ToInt32((RetailGlobal.PosSaleAmtPointF.Substring(1, 1)).ToString()));
                                    break;

                                default:
                                    // Other barcodes take their money from the barcode and derive
                                    // the quantity. With IsEsCalQtyByOriPrice on, quantity is
                                    // money over source_price, and money is then recomputed at
                                    // sale_price: a 10.00 barcode with a source of 4.00 and a sale
                                    // price of 3.60 gives 2.5 units and 9.00. Otherwise quantity
                                    // is money over sale_price and the barcode money stands.
                                    if (RetailGlobal.IsEsCalQtyByOriPrice)
                                    {
                                        saleLast.sale_money = saleLast.BarcodeAmt;
                                        saleLast.sale_qnty = saleLast.sale_money / saleLast.source_price;
                                        saleLast.source_money = Math.Round(saleLast.sale_qnty * saleLast.source_price, Convert.ToInt32((RetailGlobal.PosSaleAmtPointF.Substring(1, 1)).ToString()));
                                        saleLast.sale_money = Math.Round(saleLast.sale_qnty * saleLast.sale_price, Convert.ToInt32((RetailGlobal.PosSaleAmtPointF.Substring(1, 1)).ToString()));
                                    }
                                    else
                                    {
                                        saleLast.sale_money = saleLast.BarcodeAmt;
                                        saleLast.sale_qnty = saleLast.sale_money / saleLast.sale_price;
                                        saleLast.source_money = Math.Round(saleLast.sale_qnty * saleLast.source_price, Convert.ToInt32((RetailGlobal.PosSaleAmtPointF.Substring(1, 1)).ToString()));
                                    }
                                    break;
                            }
                            //称金额小数点
                            if (RetailGlobal.IsWeightXSW)
                            {
                                // IsWeightXSW rounds sale money to WeightXSW digits away from
                                // zero, so 12.65 at one digit becomes 12.7. IdentifyCode lines are
                                // first recomputed from price times quantity.
                                decimal dValue = Math.Round(saleLast.sale_money, RetailGlobal.WeightXSW, MidpointRounding.AwayFromZero);
                                if (saleLast.BarcodeType == EnumBarcodeType.IdentifyCode)
                                {
                                    dValue = Math.Round(saleLast.sale_price * saleLast.sale_qnty, RetailGlobal.WeightXSW, MidpointRounding.AwayFromZero);
                                }
                                saleLast.sale_money = dValue;

                                // Source money is then rounded to the same digit count.
                                // IdentifyCode lines are again recomputed from source_price times
                                // quantity.
                                dValue = Math.Round(saleLast.source_money, RetailGlobal.WeightXSW);
                                if (saleLast.BarcodeType == EnumBarcodeType.IdentifyCode)
                                {
                                    dValue = Math.Round(saleLast.source_price * saleLast.sale_qnty, RetailGlobal.WeightXSW, MidpointRounding.AwayFromZero);
                                }
                                saleLast.source_money = dValue;
                            }

                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(RetailGlobal.Record_Sheet_No))
            {
                // A non-empty Record_Sheet_No applies the guide discount to the cart. As with the
                // other ref calls, a replaced list is used here but is not seen by the caller.
                this.RecordGuideDiscount(ref listSaleFlow);
            }
            // DoneGiftCert runs on all three paths, after every price change in this method.
            this.DoneGiftCert(null);


            // Member data is pushed through JalviNoJSFHelper when a VIP with a card id is present
            // and cleared otherwise. The item commit that follows sends the form's _listSaleFlow,
            // not the parameter list.
            if (this._vipInfo != null && !String.IsNullOrEmpty(this._vipInfo.card_id))
            {
                JalviNoJSFHelper.JSFVipCommit(this._vipInfo);
            }
            else
            {
                JalviNoJSFHelper.JSFClearVipData();
            }
            JalviNoJSFHelper.JSFItemCommit(this._listSaleFlow, 0, 0);

            // Every path that reaches this point returns true, so the result does not tell the
            // caller whether any price changed.
            return true;
        }

        #endregion
    }
}

/*
 * Recalculates the price and amount of every line in the sale after an item is added or its
 * quantity changes, then passes member and line data to JalviNoJSFHelper. Control runs in a fixed
 * order: DM sheet handling, group models built from the lines, a promotion plan list either
 * queried or supplied, three ordered plan passes, birthday, member-day and member prices, the
 * odd-number pass and VipPlus. A restore pass and a fresh-barcode pass follow, then the
 * guide-discount record and the display commits. It mutates the list's lines in place and reads
 * form state (_vipSaleState, VipInfo, MemberKeZhi, _recoverGoodsSalePrice, CurSaleWay) and many
 * RetailGlobal settings. The added line saleflow gates the pricing and receives before_spec_price.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Common;
using EVMETOR.MODEL;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Linq;
using System.Windows.Forms.VisualStyles;
using PubPromotionFunc;
using eShop5POS.Kezhi;
using EVMETOR.ESHOP5.Kezhi;
using eShop5POS.PromotionsService;

namespace eShop5POS
{
    public partial class FrmMain :System.Windows.Forms.Form, EVMETOR.ESHOP5.Kezhi.IFrmMain
    {
        /// <summary>
        /// 根据获取的促销信息综合计算商品数量和金额并反顾客显
        /// </summary>
        /// <param name="listSaleFlow">数据集</param>
        /// <returns></returns>
        public bool SaleQtyAddInPLU(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow saleflow, decimal addQty, List<t_rm_plan_master> ltMaster = null)
        {
            // Every pricing step depends on the added line's Item_Get_Last_Price flag. When it is
            // set, no line is repriced and the method goes straight to the guide-discount record
            // and the display commits at the end, which run either way.
            if (!saleflow.Item_Get_Last_Price)
            {
                // With _recoverGoodsSalePrice set, plans, birthday and member prices, the
                // odd-number pass and VipPlus are all skipped. Only the restore loop and the
                // fresh-item pass below run before the closing steps.
                if (_recoverGoodsSalePrice == false)
                {
                    if (CurSaleWay == PosSaleWay.Sale)
                    {
                        // DealDMSheetSpec runs only in the Sale way and before the group models
                        // are built, so whatever it changes in the lines is already in the totals
                        // the plan conditions test.
                        DealDMSheetSpec(listSaleFlow, saleflow);
                    }
                    //判断条件中规则影响的相关参数
                    GroupModel allModel = PubGetModel.GetALLModel(listSaleFlow, true, true, null);
                    List<GroupModel> clsModel = PubGetModel.GetClsModel(listSaleFlow, true, true);
                    List<GroupModel> brandModel = PubGetModel.GetBrandModel(listSaleFlow, true, true);
                    GroupModel itemModel = PubGetModel.GetItemModel(listSaleFlow, saleflow.item_no, true, true);

                    // attributeModel is left empty here and is only serialized into the plan
                    // query.
                    List<GroupModel> attributeModel = new List<GroupModel>();

                    // cardtype selects which member-type plans the query returns. It is the VIP
                    // card type during a VIP sale, otherwise the Kezhi member's levelCode when its
                    // discountflag is not "1". With neither, it stays empty.
                    string cardtype = string.Empty;
                    if (_vipSaleState)
                    {
                        cardtype = VipInfo.card_type;
                    }
                    if ((!_vipSaleState) && MemberKeZhi != null && MemberKeZhi.discountflag != "1")
                    {
                        cardtype = MemberKeZhi.levelCode;
                    }
                    //根据商品规格、数量查询所有适合该规格、数量的方案信息
                    List<t_rm_plan_master> listMaster = null;
                    // A caller-supplied plan list is used as it is and skips both the query and
                    // the Kezhi promotion step. Only a freshly queried list goes through
                    // KezhiGetPromotions.
                    if (ltMaster != null)
                    {
                        listMaster = ltMaster;
                    }
                    else
                    {
                        // The query is keyed by branch, cardtype and the added line's class, brand
                        // and item, plus the serialized class, brand and attribute groups of the
                        // whole basket. The plans returned therefore depend on every line, not
                        // just the new one.
                        listMaster = PubPromotionFunc.PubPromotionMain.GetPromoteMaster(RetailGlobal.BranchNo, cardtype, "0", saleflow.item_clsno, saleflow.item_brand, saleflow.item_no, PromotionHelper.ChangeToString(clsModel), PromotionHelper.ChangeToString(brandModel), PromotionHelper.ChangeToString(attributeModel));
                        if (KzMemberFactory.EnableNewPayKeZhi)
                        {
                            KzMemberConvertFactory.KezhiGetPromotions(this, listMaster);//处理科脂会员卡促销
                        }
                    }

                    //本店特供的销售价格处理
                    if (this.speBll != null)
                    {
                        // handleSalePrice runs before any plan is applied, so the plan results
                        // below start from the prices it leaves on the lines.
                        speBll.handleSalePrice(listSaleFlow, saleflow);
                    }

                    // An exchange (the Sale way while IsReturnBySheet is set) applies no plans at
                    // all. The notice is appended to the label's Tag text and optionally spoken,
                    // and the birthday, member-price and later steps still run.
                    if (CurSaleWay == PosSaleWay.Sale && IsReturnBySheet)
                    {
                        string exchangeMsg = "换货时不进行商品促销";
                        if (RetailGlobal.IsSaleitemMsg)
                        {
                            lblcxmgess.Text = string.Concat(lblcxmgess.Tag, exchangeMsg);
                        }
                        if (RetailGlobal.UseTTS)
                        {
                            PlaySounds(exchangeMsg, RetailGlobal.TTSSpeed);
                        }
                    }
                    else
                    {
                        //将满足条件的促销方案单独放置到新的集合中
                        List<t_rm_plan_master> plm = new List<t_rm_plan_master>();
                        // Plans are split into buckets so that they execute by rule code rather
                        // than in query order. plm takes the plans for the second pass, and
                        // listJTJSZ takes the DQ plans held for one batch call.
                        List<t_rm_plan_master> listJTJSZ = new List<t_rm_plan_master>();
                        bool pos_jtjsz = false;
                        // pos_jtjsz is read from SaleParm with a default of "0". Only the exact
                        // value "1" makes DQ plans go to the batch instead of the general pass.
                        if (Gfunc.GetDicValue(RetailGlobal.SaleParm, "pos_jtjsz", "0") == "1")
                        {
                            pos_jtjsz = true;
                        }

                        // old_same_plan_no is cleared on every line before any plan executes, so
                        // no value from an earlier call leaks into this one.
                        foreach (t_rm_saleflow row in listSaleFlow)
                        {
                            row.old_same_plan_no = "";
                        }
                        // The first pass walks listMaster in order. PE, PS and DF plans are judged
                        // and applied immediately. DQ plans are held back when pos_jtjsz is on,
                        // and every other plan, including DQ when the flag is off, goes to plm.
                        // The result is PE/PS/DF first, then the DQ batch, then the rest, whatever
                        // order the query returned.
                        foreach (t_rm_plan_master row in listMaster)
                        {
                            if (row.rule_no == "PE" || row.rule_no == "PS" || row.rule_no == "DF")
                            {
                                if (PubPromotionFunc.PubConditionJudge.JudgeCondition(listSaleFlow, allModel, clsModel, brandModel, itemModel, saleflow, row.rule_condition, row.DicParm))
                                {
                                    PubPromotionMain.ExecResultOfAdd(listSaleFlow, allModel, clsModel, brandModel, itemModel, saleflow, row, _listSaleFlow, _vipInfo, VipTypeClsDiscount);

                                }
                            }
                            else if (pos_jtjsz && row.rule_no == "DQ")
                            {
                                listJTJSZ.Add(row);
                            }
                            else
                            {
                                plm.Add(row);
                            }
                        }
                        // Double_Rate is reset to 1 after the PE/PS/DF pass and before the DQ
                        // batch and the remaining plans run.
                        RetailGlobal.Double_Rate = 1M;

                        if (listJTJSZ.Count > 0)
                        {
                            // The held DQ plans are handed to ExecResultOfAddForJTDQ together,
                            // with no individual JudgeCondition call here.
                            PubPromotionMain.ExecResultOfAddForJTDQ(listSaleFlow, saleflow, listJTJSZ, _vipInfo, VipTypeClsDiscount);
                        }



                        foreach (t_rm_plan_master row in plm)
                        {
                            // The second pass has three routes. DM plans are judged by
                            // JudgeConditionOthers, which also receives the rule code. PV plans go
                            // to ExecResultOfAddForPV only during a VIP sale. Everything else,
                            // including a PV plan when no VIP sale is active, is judged by
                            // JudgeCondition and applied with the generic ExecResultOfAdd.
                            if (row.rule_no == "DM")
                            {
                                if (PubPromotionFunc.PubConditionJudge.JudgeConditionOthers(listSaleFlow, allModel, clsModel, brandModel, itemModel, saleflow, row.rule_condition, row.DicParm, row.rule_no))
                                {
                                    // The plan number is written to the promotion trace log only
                                    // when IsWritePQLog is on, and only for plans whose condition
                                    // passed.
                                    if (RetailGlobal.IsWritePQLog)
                                    {
                                        RetailGlobal.Bll.WritePQLog(RetailGlobal.DataPQLogFile, "开始跟踪促销");
                                        RetailGlobal.Bll.WritePQLog(RetailGlobal.DataPQLogFile, "促销方案编号：" + row.plan_no);
                                    }
                                    PubPromotionFunc.PubPromotionMain.ExecResultOfAdd(listSaleFlow, allModel, clsModel, brandModel, itemModel, saleflow, row, _listSaleFlow, _vipInfo, VipTypeClsDiscount);
                                }
                            }
                            else if (row.rule_no == "PV" && _vipSaleState)
                            {
                                if (PubPromotionFunc.PubConditionJudge.JudgeCondition(listSaleFlow, allModel, clsModel, brandModel, itemModel, saleflow, row.rule_condition, row.DicParm))
                                {
                                    if (RetailGlobal.IsWritePQLog)
                                    {
                                        RetailGlobal.Bll.WritePQLog(RetailGlobal.DataPQLogFile, "开始跟踪促销");
                                        RetailGlobal.Bll.WritePQLog(RetailGlobal.DataPQLogFile, "促销方案编号：" + row.plan_no);
                                    }
                                    PubPromotionFunc.PubPromotionMain.ExecResultOfAddForPV(listSaleFlow, saleflow, row, _vipInfo);
                                }
                            }
                            else
                            {
                                if (PubPromotionFunc.PubConditionJudge.JudgeCondition(listSaleFlow, allModel, clsModel, brandModel, itemModel, saleflow, row.rule_condition, row.DicParm))
                                {
                                    if (RetailGlobal.IsWritePQLog)
                                    {
                                        RetailGlobal.Bll.WritePQLog(RetailGlobal.DataPQLogFile, "开始跟踪促销");
                                        RetailGlobal.Bll.WritePQLog(RetailGlobal.DataPQLogFile, "促销方案编号：" + row.plan_no);
                                    }
                                    PubPromotionFunc.PubPromotionMain.ExecResultOfAdd(listSaleFlow, allModel, clsModel, brandModel, itemModel, saleflow, row, _listSaleFlow, _vipInfo, VipTypeClsDiscount);
                                }
                            }
                        }
                    }

                    //【生日促销】
                    if (this._vipInfo != null && !String.IsNullOrEmpty(this._vipInfo.card_id))
                    {
                        // The VipBirthday service adjusts the list by ref whenever a VIP card id
                        // is present. The birthday price parsed below is a separate mechanism and
                        // runs regardless of what this service did.
                        VipBirthday birthday = new eShop5POS.PromotionsService.VipBirthday();
                        birthday.GetPriceAfterDiscount(this._vipInfo, ref listSaleFlow);
                    }

                    // The defaults of an empty discType and a discount of 1 mean no birthday
                    // price. They change only when VipBirthdayType is well formed and a birthday
                    // matches today.
                    string discType = "";
                    decimal d_vipBirthdayDiscount = 1M;
                    // VipBirthdayType holds mode/price column/percent. Example: "1/3/90" needs the
                    // birthday's day and month to match today, then uses the vip_price3 column at
                    // 0.90. Mode "2" needs only the month to match.
                    if (RetailGlobal.VipBirthdayType != "" && RetailGlobal.VipBirthdayType.Contains("/"))
                    {
                        string[] sdiscType = RetailGlobal.VipBirthdayType.Split('/');
                        if (sdiscType.Length > 1)
                        {
                            // Any exception inside this block, such as a non-numeric percent, is
                            // caught and ignored. discType and the discount keep whatever values
                            // they had reached at that point.
                            try
                            {
                                // A price column that is empty or "0" turns the birthday price
                                // off. The percent field is read only when a third field exists;
                                // otherwise the discount stays 1.
                                if (sdiscType[1].ToString() != "" && sdiscType[1].ToString() != "0")
                                {
                                    if (sdiscType.Length >= 3)
                                    {
                                        // The percent is turned into a multiplier, so "90" gives
                                        // 0.90 and "85" gives 0.85.
                                        d_vipBirthdayDiscount = Convert.ToDecimal(sdiscType[2].ToString()) / 100;
                                    }
                                    //阳历的
                                    if (this.VipInfo.birthday != DateTime.MinValue)
                                    {
                                        // A bth_flag of "1" compares the stored birthday against
                                        // today's lunar date. Any other value compares it against
                                        // today's solar date.
                                        if (this.VipInfo.bth_flag != "1")
                                        {
                                            if (sdiscType[0].ToString() == "1")
                                            {
                                                if (this.VipInfo.birthday.Day == DateTime.Now.Day)
                                                {
                                                    if (this.VipInfo.birthday.Month == DateTime.Now.Month)
                                                    {
                                                        discType = sdiscType[1].ToString();
                                                    }
                                                }
                                            }
                                            if (sdiscType[0].ToString() == "2")
                                            {
                                                if (this.VipInfo.birthday.Month == DateTime.Now.Month)
                                                {
                                                    discType = sdiscType[1].ToString();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            //阴历的
                                            ChineseCalendar chinese = new ChineseCalendar(DateTime.Now);

                                            if (sdiscType[0].ToString() == "1")
                                            {
                                                if (this.VipInfo.birthday.Day == chinese.ChineseDay)
                                                {
                                                    if (this.VipInfo.birthday.Month == chinese.ChineseMonth)
                                                    {
                                                        discType = sdiscType[1].ToString();
                                                    }
                                                }
                                            }
                                            if (sdiscType[0].ToString() == "2")
                                            {
                                                if (this.VipInfo.birthday.Month == chinese.ChineseMonth)
                                                {
                                                    discType = sdiscType[1].ToString();
                                                }
                                            }

                                        }

                                    }
                                    // The Kezhi birthday is checked after the VIP one and uses
                                    // solar dates only. When it matches, it writes the same column
                                    // into discType.
                                    if (this.MemberKeZhi != null && !String.IsNullOrEmpty(this.MemberKeZhi.birthday))
                                    {
                                        //科脂库中的生日日期
                                        DateTime birthday = SIString.TryDateTime(MemberKeZhi.birthday).Value;
                                        if (sdiscType[0].ToString() == "1")
                                        {
                                            if (birthday.Day == DateTime.Now.Day)
                                            {
                                                if (birthday.Month == DateTime.Now.Month)
                                                {
                                                    discType = sdiscType[1].ToString();
                                                }
                                            }
                                        }
                                        if (sdiscType[0].ToString() == "2")
                                        {
                                            if (birthday.Month == DateTime.Now.Month)
                                            {
                                                discType = sdiscType[1].ToString();
                                            }
                                        }

                                    }
                                }
                            }
                            catch (Exception)
                            {

                            }
                        }
                    }
                    // is_odd comes from pos_promotion_odd and pos_jsnotspe from
                    // js_not_otherspeprice. Both count as on only when set to "1".
                    bool is_odd = Gfunc.GetDicValue(RetailGlobal.SaleParm, "pos_promotion_odd", "0") == "1";//尾数促销
                    bool pos_jsnotspe = Gfunc.GetDicValue(RetailGlobal.SaleParm, "js_not_otherspeprice", "0") == "1";
                    bool isJSPromotion = false;
                    t_rm_plan_master jsPlanModel = new t_rm_plan_master();
                    // isJSPromotion becomes true only when is_odd is on and the first PE plan in
                    // listMaster, as returned by Find, has exactly the rule_result string tested
                    // below. A list with no PE plan leaves it false.
                    if (is_odd && listMaster != null && listMaster.Count >= 1)
                    {
                        jsPlanModel = listMaster.Find(delegate(t_rm_plan_master t)
                        {
                            return t.rule_no == "PE";
                        });
                        if (jsPlanModel != null && jsPlanModel.rule_no == "PE" && jsPlanModel.rule_result == "ITEM1[AMT] = R1")
                        {
                            isJSPromotion = true;
                        }
                    }

                    bool jspromotion = false;

                    // The main loop reprices every line, not only the added one, because the
                    // member prices and reverts depend on each line's own flags.
                    for (int row = 0; row < listSaleFlow.Count; row++)
                    {
                        //判断是否是只录入一次的商品
                        jspromotion = false;
                        {
                            t_rm_saleflow sale = listSaleFlow[row];
                            //取已存在的相同商品
                            if (listSaleFlow[row].sale_qnty == 1)
                            {
                                List<t_rm_saleflow> listExistSaleFlow = new List<t_rm_saleflow>();
                                listExistSaleFlow = listSaleFlow.FindAll(delegate(t_rm_saleflow t) { return t.item_no == sale.item_no; });
                                if (listExistSaleFlow.Count == 1)
                                {
                                    jspromotion = true;
                                }
                            }
                            // A line is repriced only if its price is non-zero, its spec_flag is
                            // neither "pd" nor "pc", and it is not Item_Get_Last_Price. The gift
                            // test reads the added line saleflow, so a Gift_type of "1" there
                            // skips every line.
                            if (sale.sale_price != 0 && sale.spec_flag != "pd" && sale.spec_flag != "pc" && saleflow.Gift_type != "1"
                                && sale.Item_Get_Last_Price == false)
                            {
                                bool vipPriceHandled = false;
                                // vipPriceHandled records whether the VIP branch ran. When it did
                                // not, the revert below for non-member lines applies instead.
                                if (_vipSaleState && VipInfo != null)
                                {
                                    //区分A、B卡是否享受会员价
                                    //如果是B卡，则不享受会员价格
                                    if ((sale.BarcodeType == EnumBarcodeType.ByAmtByPriceVipCode && RetailGlobal.LoginMember18) || sale.BarcodeType != EnumBarcodeType.ByAmtByPriceVipCode)
                                    {
                                        vipPriceHandled = true;
                                        decimal vipPrice = 0;
                                        decimal vipPrice1 = 0; //默认会员价
                                        bool isVipPV = false;
                                        // The card's sale_way picks the formula. "1" uses the
                                        // chosen member price column. "2" multiplies that column
                                        // by the class rate from GetClsDiscount. Any other value
                                        // multiplies source_price by the class rate. Each formula
                                        // applies only when the line allows discount or VipDctItem
                                        // is on.
                                        if (_vipInfo.sale_way == "1")
                                        {
                                            //折扣优先
                                            if (sale.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                            {
                                                //取会员价,根据配置文件选择使用哪个会员价
                                                switch (VipInfo.price_type)
                                                {
                                                    case "0":
                                                    case "1":
                                                        vipPrice1 = sale.vip_price;
                                                        break;
                                                    case "2":
                                                        vipPrice1 = sale.vip_price2;
                                                        break;
                                                    case "3":
                                                        vipPrice1 = sale.vip_price3;
                                                        break;
                                                    case "4":
                                                        vipPrice1 = sale.vip_price4;
                                                        break;
                                                    case "5":
                                                        vipPrice1 = sale.vip_price5;
                                                        break;
                                                    default:
                                                        vipPrice1 = sale.vip_price;
                                                        break;
                                                }
                                                // An empty or non-positive column falls back to
                                                // vip_price, then to sale_price. Example: with
                                                // price_type "3", vip_price3 at 0 and vip_price at
                                                // 8.00, the member price is 8.00. With vip_price
                                                // also at 0, it is the current sale_price.
                                                if (vipPrice1 <= 0)
                                                {
                                                    if (sale.vip_price <= 0)
                                                    {
                                                        vipPrice1 = sale.sale_price;
                                                    }
                                                    else
                                                    {
                                                        vipPrice1 = sale.vip_price;
                                                    }
                                                }
                                                vipPrice = vipPrice1;
                                                isVipPV = true;
                                            }
                                        }
                                        else if (_vipInfo.sale_way == "2")
                                        {
                                            //折扣优先
                                            if (sale.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                            {
                                                //取得该商品类别的折扣信息
                                                decimal rateDiscount = GetClsDiscount(_vipInfo.discount, sale.item_clsno);
                                                //取会员价,根据配置文件选择使用哪个会员价
                                                switch (VipInfo.price_type)
                                                {
                                                    case "0":
                                                    case "1":
                                                        vipPrice1 = sale.vip_price;
                                                        break;
                                                    case "2":
                                                        vipPrice1 = sale.vip_price2;
                                                        break;
                                                    case "3":
                                                        vipPrice1 = sale.vip_price3;
                                                        break;
                                                    case "4":
                                                        vipPrice1 = sale.vip_price4;
                                                        break;
                                                    case "5":
                                                        vipPrice1 = sale.vip_price5;
                                                        break;
                                                    default:
                                                        vipPrice1 = sale.vip_price;
                                                        break;
                                                }
                                                if (vipPrice1 <= 0)
                                                {
                                                    if (sale.vip_price <= 0)
                                                    {
                                                        vipPrice1 = sale.sale_price;
                                                    }
                                                    else
                                                    {
                                                        vipPrice1 = sale.vip_price;
                                                    }
                                                }
                                                // The member column is discounted by the class rate.
                                                // Example: a vip_price2 of 12.00 at a rate of 0.9
                                                // gives 10.80.
                                                vipPrice = vipPrice1 * rateDiscount;
                                                isVipPV = true;
                                            }
                                        }
                                        else
                                        {
                                            //折扣优先
                                            if (sale.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                            {
                                                //取得该商品的折扣信息
                                                decimal rate = GetClsDiscount(_vipInfo.discount, sale.item_clsno);
                                                // Here the member price ignores the member columns
                                                // and starts from source_price. Example: a source
                                                // price of 20.00 at a rate of 0.85 gives 17.00.
                                                vipPrice = sale.source_price * rate;
                                                isVipPV = true;
                                            }
                                        }

                                        // pos_vipdaydctvipprice records whether the member-day
                                        // discount produced the final member price. It later turns
                                        // the spec flag from "pv" into "vd".
                                        bool pos_vipdaydctvipprice = false;
                                        //优享折扣
                                        if (sale.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                        {
                                            // Vipday_discount must have exactly three
                                            // '/'-separated fields with the first equal to "1".
                                            // The second field picks a weekday rule ("1") or a
                                            // day-of-month list ("2").
                                            string[] arr = RetailGlobal.Vipday_discount.Split('/');
                                            if (arr.Length > 0 && arr[0].ToString() == "1" && arr.Length == 3)
                                            {
                                                if (arr[1] == "1")
                                                {
                                                    // The weekday comes from ConvertDayOfWeek. The card
                                                    // type test is a substring search for card_type
                                                    // followed by "|" in Vipday_cardtype with "|"
                                                    // appended, and "ALL" matches any card. Example:
                                                    // "A1|B2" becomes "A1|B2|", and card "B2" finds
                                                    // "B2|".
                                                    if (arr[2] == SIString.ConvertDayOfWeek(DateTime.Now.DayOfWeek) && (RetailGlobal.Vipday_cardtype == "ALL" || (RetailGlobal.Vipday_cardtype + "|").Contains(_vipInfo.card_type + "|")))
                                                    {
                                                        // A discount of -1 means none. When
                                                        // VipdayItemDiscount is on, the item discount
                                                        // replaces the class one, but only for branches
                                                        // listed in PosVipdayBranch; other branches get -1.
                                                        decimal disPrice = GetVipClsDiscount(-1, sale.item_clsno);
                                                        if (RetailGlobal.VipdayItemDiscount)
                                                        {
                                                            string[] arrs = RetailGlobal.PosVipdayBranch.Split('|');
                                                            if (arrs.Contains(RetailGlobal.BranchNo))
                                                            {
                                                                disPrice = GetVipItemDiscount(-1, sale.item_no);
                                                            }
                                                            else
                                                            {
                                                                disPrice = -1;
                                                            }
                                                        }
                                                        if (disPrice != -1)
                                                        {
                                                            // The member-day price is used only when it is
                                                            // positive and below the current member price.
                                                            // Example: a source of 20.00 at 0.8 gives 16.00,
                                                            // which replaces 18.00. When no member price was
                                                            // computed, vipPrice is 0 and this test cannot pass.
                                                            if (vipPrice > sale.source_price * disPrice && sale.source_price * disPrice > 0)
                                                            {
                                                                vipPrice = (sale.source_price * disPrice);
                                                                isVipPV = true;
                                                                pos_vipdaydctvipprice = true;
                                                            }
                                                        }

                                                    }
                                                }
                                                else if (arr[1] == "2")
                                                {
                                                    // The day list gets a trailing "|" and is searched
                                                    // for today's two-digit day followed by "|".
                                                    // Example: "05|15" becomes "05|15|". The 5th finds
                                                    // "05|", and the 1st does not find "01|".
                                                    string strarr = arr[2] + "|";
                                                    if (strarr.Contains(DateTime.Now.Day.ToString().PadLeft(2, '0') + "|"))
                                                    {
                                                        if (RetailGlobal.Vipday_cardtype == "ALL" || (RetailGlobal.Vipday_cardtype + "|").Contains(_vipInfo.card_type + "|"))
                                                        {
                                                            decimal disPrice = GetVipClsDiscount(-1, sale.item_clsno);
                                                            if (RetailGlobal.VipdayItemDiscount)
                                                            {
                                                                string[] arrs = RetailGlobal.PosVipdayBranch.Split('|');
                                                                if (arrs.Contains(RetailGlobal.BranchNo))
                                                                {
                                                                    disPrice = GetVipItemDiscount(-1, sale.item_no);
                                                                }
                                                                else
                                                                {
                                                                    disPrice = -1;
                                                                }
                                                            }
                                                            if (disPrice != -1)
                                                            {
                                                                if (vipPrice > sale.source_price * disPrice && sale.source_price * disPrice > 0)
                                                                {
                                                                    vipPrice = (sale.source_price * disPrice);
                                                                    isVipPV = true;
                                                                    pos_vipdaydctvipprice = true;
                                                                }
                                                            }

                                                        }
                                                    }
                                                }

                                            }
                                        }
                                        // Without a computed member price, the line's price is
                                        // left alone and before_spec_price is not written for it.
                                        if (isVipPV)
                                        {
                                            decimal vipbirthdaydick = 0;
                                            // discType chooses the column the birthday discount is
                                            // applied to: "1" tablevip_price1, "2" to "5"
                                            // vip_price2 to vip_price5, "6" source_price, and
                                            // anything else vip_price.
                                            if (discType != "" && discType != "0")
                                            {
                                                switch (discType)
                                                {
                                                    case "1":
                                                        vipbirthdaydick = sale.tablevip_price1 * d_vipBirthdayDiscount;
                                                        break;
                                                    case "2":
                                                        vipbirthdaydick = sale.vip_price2 * d_vipBirthdayDiscount;
                                                        break;
                                                    case "3":
                                                        vipbirthdaydick = sale.vip_price3 * d_vipBirthdayDiscount;
                                                        break;
                                                    case "4":
                                                        vipbirthdaydick = sale.vip_price4 * d_vipBirthdayDiscount;
                                                        break;
                                                    case "5":
                                                        vipbirthdaydick = sale.vip_price5 * d_vipBirthdayDiscount;
                                                        break;
                                                    case "6":
                                                        vipbirthdaydick = sale.source_price * d_vipBirthdayDiscount;
                                                        break;
                                                    default:
                                                        vipbirthdaydick = sale.vip_price * d_vipBirthdayDiscount;
                                                        break;
                                                }
                                                // The birthday price wins only if it is positive and
                                                // lower. Example: a member price of 9.00 with
                                                // discType "6", a source of 10.00 and 0.85 gives
                                                // 8.50, which replaces 9.00.
                                                if (vipPrice > vipbirthdaydick && vipbirthdaydick > 0)
                                                {
                                                    vipPrice = vipbirthdaydick;
                                                }
                                            }

                                            // With EvendisSourcePrice on, a line marked
                                            // isOddNumber is reset to its source price. The member
                                            // price is then not applied and before_spec_price is
                                            // not written.
                                            if (RetailGlobal.EvendisSourcePrice && sale.isOddNumber == true)//高档皮具减随单
                                            {
                                                sale.sale_price = sale.source_price;
                                            }
                                            else
                                            {
                                                bool blNotSetSpecPrice = false;//不设置特价
                                                // The && binds tighter than ||, so the test means:
                                                // an unflagged line under the PE plan found above,
                                                // or any line flagged "ope", whatever isJSPromotion
                                                // is. Lines entered only once are never reverted
                                                // here.
                                                if (isJSPromotion && string.IsNullOrEmpty(sale.spec_flag) || sale.spec_flag == "ope")
                                                {
                                                    if (jspromotion == false)
                                                    {
                                                        // Such a line goes back to its source price when it
                                                        // has no plan, when its plan has no rule code, or,
                                                        // with pos_jsnotspe on, when its plan's rule is not
                                                        // PE.
                                                        if (sale.CurPlan == null || String.IsNullOrEmpty(sale.CurPlan.PlanModel.rule_no) || (pos_jsnotspe && sale.CurPlan.PlanModel.rule_no != "PE" && !String.IsNullOrEmpty(sale.CurPlan.PlanModel.rule_no)))
                                                        {
                                                            blNotSetSpecPrice = true;
                                                        }
                                                    }
                                                }
                                                if (blNotSetSpecPrice)
                                                {
                                                    // The reverted price is also written to the added
                                                    // line's before_spec_price.
                                                    sale.sale_price = sale.source_price;
                                                    saleflow.before_spec_price = sale.sale_price;
                                                }
                                                else
                                                {
                                                    //与当前加入的商品的价格对比，会员价和原价对比，取较低的价格
                                                    if (vipPrice < sale.sale_price)
                                                    {
                                                        // The second character of PosSalePrcPoint gives the
                                                        // number of decimal places. Math.Round on decimals
                                                        // rounds halves to even, so at 2 places 8.125
                                                        // becomes 8.12.
                                                        vipPrice = Math.Round(vipPrice, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                                                        //会员价格替换成交价格
                                                        sale.spec_flag = "pv";
                                                        if (pos_vipdaydctvipprice)
                                                        {
                                                            sale.spec_flag = "vd";
                                                        }
                                                        // With SavEnjoyVipPrice on, sale_price is not
                                                        // changed, but the line still records the member
                                                        // price backups and IsVipSale. Otherwise,
                                                        // maf_add_price is added on top of the member price.
                                                        if (!RetailGlobal.SavEnjoyVipPrice)
                                                        {
                                                            sale.sale_price = vipPrice + sale.maf_add_price;
                                                        }
                                                        // vip_price_bak keeps the rounded member price and
                                                        // vip_sale_bak keeps the resulting sale price, which
                                                        // are the same value only when maf_add_price is 0
                                                        // and SavEnjoyVipPrice is off.
                                                        sale.vip_price_bak = vipPrice;
                                                        sale.vip_sale_bak = sale.sale_price;
                                                        sale.IsVipSale = true;

                                                        //促销未知，但是显示会员价，方便核对
                                                        sale.CurPlan = new t_rm_plan_master_extend();
                                                    }
                                                    //反算出会员单价
                                                    saleflow.before_spec_price = vipPrice;
                                                }
                                            }
                                        }
                                    }
                                }
                                // This revert for non-member lines is narrower than the one at the
                                // top of the VIP branch: it needs isJSPromotion, an empty
                                // spec_flag and a line entered more than once, and has no "ope"
                                // case.
                                if (!vipPriceHandled)
                                {
                                    bool blNotSetSpecPriceWithVipNoSale = false;//不设置特价
                                    if (isJSPromotion && string.IsNullOrEmpty(sale.spec_flag) && jspromotion == false)
                                    {
                                        if (sale.CurPlan == null || String.IsNullOrEmpty(sale.CurPlan.PlanModel.rule_no) || (pos_jsnotspe && sale.CurPlan.PlanModel.rule_no != "PE" && !String.IsNullOrEmpty(sale.CurPlan.PlanModel.rule_no)))
                                        {
                                            blNotSetSpecPriceWithVipNoSale = true;
                                        }
                                    }
                                    if (blNotSetSpecPriceWithVipNoSale)
                                    {
                                        sale.sale_price = sale.source_price;
                                        saleflow.before_spec_price = sale.sale_price;
                                    }
                                }
                                // A Kezhi member outside a VIP sale gets the same three formulas
                                // using its own price_type and PriceDiscount. Unlike the VIP
                                // branch, there is no member-day or birthday adjustment, no
                                // rounding, no maf_add_price and no backup fields.
                                if (!_vipSaleState && MemberKeZhi != null)
                                {
                                    decimal vipPrice = 0;
                                    decimal vipPrice1 = 0; //默认会员价
                                    bool isVipPV = false;
                                    // TryStr turns price_type into the string used by the switch.
                                    // An unmatched value falls to the default vip_price column.
                                    string drtPrice = SIString.TryStr(MemberKeZhi.price_type);
                                    if (MemberKeZhi.sale_way == "1")
                                    {
                                        //折扣优先
                                        if (sale.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                        {
                                            //取会员价,根据配置文件选择使用哪个会员价
                                            switch (drtPrice)
                                            {
                                                case "0":
                                                case "1":
                                                    vipPrice1 = sale.vip_price;
                                                    break;
                                                case "2":
                                                    vipPrice1 = sale.vip_price2;
                                                    break;
                                                case "3":
                                                    vipPrice1 = sale.vip_price3;
                                                    break;
                                                case "4":
                                                    vipPrice1 = sale.vip_price4;
                                                    break;
                                                case "5":
                                                    vipPrice1 = sale.vip_price5;
                                                    break;
                                                default:
                                                    vipPrice1 = sale.vip_price;
                                                    break;
                                            }
                                            if (vipPrice1 <= 0)
                                            {
                                                // This fallback test reads the current line's
                                                // vip_price.
                                                if (sale.vip_price <= 0)
                                                {
                                                    vipPrice1 = sale.sale_price;
                                                }
                                                else
                                                {
                                                    vipPrice1 = sale.vip_price;
                                                }
                                            }
                                            vipPrice = vipPrice1;
                                            isVipPV = true;
                                        }
                                    }
                                    else if (MemberKeZhi.sale_way == "2")
                                    {
                                        //折扣优先
                                        if (sale.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                        {
                                            //取得该商品类别的折扣信息
                                            decimal rateDiscount = GetClsDiscount(MemberKeZhi.PriceDiscount, sale.item_clsno);
                                            //取会员价,根据配置文件选择使用哪个会员价
                                            switch (drtPrice)
                                            {
                                                case "0":
                                                case "1":
                                                    vipPrice1 = sale.vip_price;
                                                    break;
                                                case "2":
                                                    vipPrice1 = sale.vip_price2;
                                                    break;
                                                case "3":
                                                    vipPrice1 = sale.vip_price3;
                                                    break;
                                                case "4":
                                                    vipPrice1 = sale.vip_price4;
                                                    break;
                                                case "5":
                                                    vipPrice1 = sale.vip_price5;
                                                    break;
                                                default:
                                                    vipPrice1 = sale.vip_price;
                                                    break;
                                            }
                                            if (vipPrice1 <= 0)
                                            {
                                                if (sale.vip_price <= 0)
                                                {
                                                    vipPrice1 = sale.sale_price;
                                                }
                                                else
                                                {
                                                    vipPrice1 = sale.vip_price;
                                                }
                                            }
                                            vipPrice = vipPrice1 * rateDiscount;
                                            isVipPV = true;
                                        }
                                    }
                                    else
                                    {
                                        //折扣优先
                                        if (sale.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                        {
                                            //取得该商品的折扣信息
                                            decimal rate = GetClsDiscount(MemberKeZhi.PriceDiscount, sale.item_clsno);
                                            vipPrice = sale.source_price * rate;
                                            isVipPV = true;
                                        }
                                    }
                                    if (isVipPV)
                                    {
                                        //与当前加入的商品的价格对比，会员价和原价对比，取较低的价格
                                        if (vipPrice < sale.sale_price)
                                        {
                                            //会员价格替换成交价格
                                            sale.spec_flag = "pv";
                                            sale.sale_price = vipPrice;
                                            sale.IsVipSale = true;

                                            //促销未知，但是显示会员价，方便核对
                                            sale.CurPlan = new t_rm_plan_master_extend();
                                        }
                                        //反算出会员单价
                                        saleflow.before_spec_price = vipPrice;
                                    }
                                }

                                // Both amounts are recomputed for every repriced line, changed or
                                // not, using the second character of PosSaleAmtPointF as decimal
                                // places. Rounding is half to even: 3 × 2.335 = 7.005 becomes
                                // 7.00.
                                sale.sale_money = Math.Round(sale.sale_qnty * sale.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                sale.source_money = Math.Round(sale.sale_qnty * sale.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            }
                        }
                    }
                    // The odd-number pass decides whether lines flagged isOuShuDisJiShu keep their
                    // price. It runs after all member pricing.
                    if (is_odd)
                    {
                        decimal qty = 0;
                        string itemno = "";
                        for (int row = 0; row < listSaleFlow.Count; row++)
                        {
                            t_rm_saleflow sale = listSaleFlow[row];
                            // qty adds the quantity of flagged single-quantity lines and of any
                            // line whose plan rule is DE or DF. itemno ends up as the item of the
                            // last flagged single-quantity line.
                            if (sale.isOuShuDisJiShu && listSaleFlow[row].sale_qnty == 1)
                            {
                                qty = qty + listSaleFlow[row].sale_qnty;
                                itemno = listSaleFlow[row].item_no;
                            }
                            if (sale.CurPlan != null && sale.CurPlan.PlanModel != null)
                            {
                                if (sale.CurPlan.PlanModel.rule_no == "DE" || sale.CurPlan.PlanModel.rule_no == "DF")
                                {
                                    qty = qty + listSaleFlow[row].sale_qnty;
                                }
                            }
                        }
                        for (int row = 0; row < listSaleFlow.Count; row++)
                        {
                            t_rm_saleflow sale = listSaleFlow[row];
                            if (sale.isOuShuDisJiShu)
                            {
                                // A flagged line keeps its price only when the total is exactly 1
                                // and it is that item. Example: one flagged line X at quantity 1
                                // alone keeps its price. A second flagged line Y makes the total
                                // 2, and both go back to source price with "ode". A DE line at
                                // quantity 3 also makes X revert.
                                if (!(qty == 1 && sale.item_no == itemno))
                                {
                                    sale.spec_flag = "ode";
                                    sale.sale_price = sale.source_price;
                                    sale.sale_money = Math.Round(sale.sale_qnty * sale.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                }
                            }
                        }
                    }
                    // VipPlus runs only with a card id and PlusVipNoQuery off. Its message is
                    // shown once, guarded by isMsgShow, which nothing in this method sets back to
                    // false.
                    if (!RetailGlobal.PlusVipNoQuery && _vipInfo != null && !String.IsNullOrEmpty(_vipInfo.card_id))
                    {
                        string result = string.Empty;
                        eShop5POS.PromotionsService.VipPlus vipPlus = new eShop5POS.PromotionsService.VipPlus();
                        vipPlus.ApplyVipPlusPromotion(_vipInfo, saleflow, ref listSaleFlow, ref result);
                        if (!string.IsNullOrEmpty(result))
                        {
                            if (!isMsgShow)
                            {
                                isMsgShow = true;
                                System.Windows.Forms.MessageBox.Show(result, RetailGlobal.AppTitle);
                            }

                        }
                    }

                }

                // This restore pass runs whether or not the pricing block ran, but it changes
                // lines only with _recoverGoodsSalePrice on. RecoverVipPrice must be on, the card
                // id non-empty and the barcode type not ByAmtByPriceVipCode.
                for (int row = 0; row < listSaleFlow.Count; row++)
                {
                    t_rm_saleflow sale = listSaleFlow[row];
                    //恢复特价
                    if (_recoverGoodsSalePrice)
                    {
                        if (_recoverGoodsSalePrice && RetailGlobal.RecoverVipPrice && VipInfo.card_id != String.Empty && sale.BarcodeType != EnumBarcodeType.ByAmtByPriceVipCode)
                        {
                            // The price is rounded with PosSalePrcPointF, while the amount is
                            // rounded from the unrounded vip_price. Example: vip 3.333 at quantity
                            // 3 gives a price of 3.33 but an amount of 10.00, not 9.99.
                            sale.sale_price = Math.Round(sale.vip_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            sale.sale_money = Math.Round(sale.vip_price * sale.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        }
                    }
                }

                // The fresh pass runs after all pricing and only on fresh items with no spec_flag
                // and a sell_way other than 'C'. It rebuilds quantity and amount from the weighed
                // barcode.
                for (int row = 0; row < listSaleFlow.Count; row++)
                {
                    t_rm_saleflow sale = listSaleFlow[row];
                    if (sale.IsFreshItem && String.IsNullOrEmpty(sale.spec_flag) && sale.sell_way != 'C')
                    {

                        //如果生鲜促销是配置单号重量，则重量金额计算使用条码称量重量 ,非促销商品、生鲜不做判断
                        if (sale.CurPlan == null || (sale.CurPlan != null && sale.CurPlan.PlanModel.rule_no != "DE" && !sale.isOuShuDisJiShu))
                        {
                            switch (sale.BarcodeType)
                            {
                                case EnumBarcodeType.ByAmtByPriceVipCode:
                                    sale.sale_money = sale.BarcodeAmt;
                                    sale.sale_qnty = sale.BarcodeQty;
                                    // The price is found by division, and a zero barcode quantity
                                    // (a zero-price item) keeps its price. Example: an amount of
                                    // 12.60 for a quantity of 1.5 gives a price of 8.40.
                                    if (sale.sale_qnty != 0)
                                    {
                                        sale.sale_price = sale.sale_money / sale.sale_qnty;
                                    }
                                    sale.source_money = Math.Round(sale.sale_qnty * sale.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                    break;
                                case EnumBarcodeType.ByWgQtyByAmt://称重数量，价格不变，金额为数量*现价
                                    sale.sale_qnty = sale.BarcodeQty;
                                    // The amount is quantity times the current price, left
                                    // unrounded here. It is rounded only when IsWeightXSW is on.
                                    sale.sale_money = sale.sale_qnty * sale.sale_price;
                                    sale.source_money = Math.Round(sale.sale_qnty * sale.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                    break;
                                default:
                                    // Here the barcode amount is treated as priced at
                                    // source_price. Example: an amount of 10.00, a source price of
                                    // 4.00 and a sale price of 3.50 give a quantity of 2.5, a
                                    // source amount of 10.00 and an amount of 8.75.
                                    if (RetailGlobal.IsEsCalQtyByOriPrice)
                                    {
                                        sale.sale_money = sale.BarcodeAmt;
                                        sale.sale_qnty = sale.sale_money / sale.source_price;
                                        sale.source_money = Math.Round(sale.sale_qnty * sale.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                        sale.sale_money = Math.Round(sale.sale_qnty * sale.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                    }
                                    else
                                    {
                                        // Otherwise the quantity comes from the current sale
                                        // price, and the amount stays the barcode amount
                                        // unrounded. Example: 10.00 at 4.00 gives 2.5.
                                        sale.sale_money = sale.BarcodeAmt;
                                        sale.sale_qnty = sale.sale_money / sale.sale_price;
                                        sale.source_money = Math.Round(sale.sale_qnty * sale.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                    }
                                    break;

                            }

                            if (RetailGlobal.IsWeightXSW)
                            {
                                // The amount is rounded to WeightXSW places with halves away from
                                // zero, so 7.005 becomes 7.01. The ByWgQtyByAmt type is recomputed
                                // from price times quantity first.
                                decimal result = Math.Round(sale.sale_money, RetailGlobal.WeightXSW, MidpointRounding.AwayFromZero);
                                if (sale.BarcodeType == EnumBarcodeType.ByWgQtyByAmt)
                                {
                                    result = Math.Round(sale.sale_price * sale.sale_qnty, RetailGlobal.WeightXSW, MidpointRounding.AwayFromZero);
                                }

                                sale.sale_money = result;
                                // The source amount uses default half-to-even rounding, which
                                // gives 7.00 for 7.005, except for ByWgQtyByAmt, which is
                                // recomputed with halves away from zero.
                                result = Math.Round(sale.source_money, RetailGlobal.WeightXSW);
                                if (sale.BarcodeType == EnumBarcodeType.ByWgQtyByAmt)
                                {
                                    result = Math.Round(sale.source_price * sale.sale_qnty, RetailGlobal.WeightXSW, MidpointRounding.AwayFromZero);
                                }
                                sale.source_money = result;
                            }

                        }

                    }

                }
            }

            // RecordGuideDiscount runs only when Record_Sheet_No is non-empty, whether or not any
            // repricing happened.
            if (!String.IsNullOrEmpty(RetailGlobal.Record_Sheet_No))
            {
                //标志位 记录当次的促销分摊
                RecordGuideDiscount(ref listSaleFlow);
            }

            // DoneGiftCert(null) runs on every call that reaches this point.
            DoneGiftCert(null);

            // The member data is committed when a card id is present and cleared otherwise, so the
            // helper's member state follows each call.
            if (_vipInfo != null && !String.IsNullOrEmpty(_vipInfo.card_id))
            {
                eShop5POS.Commen.JalviNoJSFHelper.JSFVipCommit(_vipInfo);          //会员信息
            }
            else
            {
                eShop5POS.Commen.JalviNoJSFHelper.JSFClearVipData();            //会员信息
            }
            // The item commit reads the _listSaleFlow field, not the listSaleFlow parameter. This
            // return is the method's only one and returns true.
            eShop5POS.Commen.JalviNoJSFHelper.JSFItemCommit(_listSaleFlow, 0, 0, false, false);
            return true;
        }
    }
}

/*
 * Runs the checkout key of the sales screen and the steps that ready a sale for payment. FunKeyTOT
 * checks the clock, the self-service state, and the member and memo rules. It rebuilds
 * self-service lines, may call AutoComb to fold sold component items into bundle lines, and may
 * finish a member stored-value return on its own. It then checks exchange lines and by-sheet
 * return quantities before passing to the two-argument FunKeyTOT overload. AutoComb and
 * CheckReturnNumber change quantities and lines of the open sale in place through the shared
 * _listSaleFlow and bindingSaleFlow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using eShop5POS.MODEL;
using System.Data.Common;
using System.Data.SqlClient;
using EVMETOR.Common;



namespace eShop5POS
{
    /// <summary>
    /// 销售主界面(实现销售交易功能)
    /// Kernel本版包含了eShop5.0 POS.net 所有最低需求代码。
    /// 由于设计时考虑到功能包括销售、退货、收银、挂单、取单、还原等不同
    /// 的功能，因此其设计灵活，具有极强的可扩展性。
    /// </summary>
    public partial class FrmMain : IFrmMain
    {

        #region << 滚动功能键 >> 

        /// <summary>
        /// 自动销售/退货/换货组合处理--windows版POS使用
        /// </summary>
        private void AutoComb()
        {
            // Holds the bundle's original price, read from the data layer, for the bundle line
            // being marked.
            decimal dSourcePrice = 0;
            #region 已经是组合商品的特殊集合商品打标
            // Lines already sold as bundles (combine_sta "1") get their discount filled in once.
            // spec_flag "cs" then marks them, so a second checkout press does not compute the
            // discount again.
            foreach (EVMETOR.MODEL.t_rm_saleflow item in _listSaleFlow)
            {
                if (item.combine_sta.Equals("1") && !item.spec_flag.Equals("cs"))
                {
                    dSourcePrice = RetailGlobal.Bll.GetCombItemSourcePrice(item.item_no);
                    item.source_price = dSourcePrice;//组合销售优惠金额=(组合原价-打包价)*数量
                    // The discount is quantity times (original bundle price minus bundle price).
                    // The decimals come from the second character of the amount format setting.
                    // With "F2", 2 bundles at an original 30 and a price of 25 give 10.00.
                    item.pref_amt = Math.Round(item.sale_qnty * (dSourcePrice - item.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    item.spec_flag = "cs";
                }
            }
            #endregion
            // The marking above always runs. Folding loose items into bundles below runs only when
            // this setting is on.
            if (!RetailGlobal.IsAutoCombSale)
                return;
            #region 非组合商品自动组合处理
            List<MODEL.t_bd_item_combsplit> lstCombSplit;
            List<MODEL.t_rm_group_prom_test> lstSaleProm = new List<MODEL.t_rm_group_prom_test>();//临时集合
            MODEL.t_rm_group_prom_test tempProm;
            EVMETOR.MODEL.t_rm_saleflow saleFlowItem;
            // The loop header never moves i. Skipped lines, finished bundles and the no-bundle
            // case each advance it in the body, and removing a line sets it back to zero so the
            // list is scanned again.
            for (int i = 0; i < _listSaleFlow.Count; )//不需要加，我就占用这个位置不动,考察下个商品是否符合单品折扣
            {
                EVMETOR.MODEL.t_rm_saleflow item = _listSaleFlow[i] as EVMETOR.MODEL.t_rm_saleflow;
                // A zero-price line, such as a promotion gift, is never used as a bundle
                // component.
                if (item.sale_price == 0)
                {
                    i++;
                    continue;
                }
                // Only plain lines (combine_sta "0") are folded. Bundle lines and any other status
                // are passed over.
                if (!item.combine_sta.Equals("0"))
                {
                    i++;  //该商品单品价格为零(促销指定商品生成)或已是组合商品
                    continue;
                }
                // Returns the bundles that contain this item. An empty result means the item is
                // never folded.
                lstCombSplit = RetailGlobal.Bll.GetListCombMaster(item.item_no);//判断_listSaleFlow[i].item_no在该日期是否为组合商品
                if (lstCombSplit.Count == 0)
                {
                    i++;  //不为组合品则不参加自动组合，考察下个商品
                    continue;
                }
                // Components collected for a previous line must not leak into this one.
                lstSaleProm.Clear();//每次查询前清空一次lstSaleProm
                bool combDone = false;
                // The foreach keeps enumerating the bundle list it started with, even though
                // lstCombSplit is reassigned to each bundle's component list inside the loop.
                foreach (MODEL.t_bd_item_combsplit entity in lstCombSplit)//查询每个可组合商品PLU
                {
                    //查询组合PLU的组合关系内容
                    lstCombSplit = RetailGlobal.Bll.GetListCombsplit(entity.comb_item_no);
                    if (lstCombSplit.Count == 0)
                        continue;  //更新失败或没有组合内容则处理下一个组合商品
                    foreach (MODEL.t_bd_item_combsplit combSplit in lstCombSplit)//循环每个商品有无销售
                    {
                        // A working record per component: beginQty is the quantity one bundle
                        // needs, and rate will be how many bundles the sale can cover for it.
                        tempProm = new MODEL.t_rm_group_prom_test();
                        tempProm.item_no = combSplit.item_no;
                        tempProm.beginQty = combSplit.item_qty;
                        tempProm.rate = 0;
                        foreach (EVMETOR.MODEL.t_rm_saleflow flowItem in _listSaleFlow)//循环当前销售单需组合商品
                        {
                            // A component matches the first priced line of the same item that
                            // holds at least one bundle's worth of quantity.
                            if (flowItem.item_no == tempProm.item_no
                                && flowItem.sale_qnty >= tempProm.beginQty
                                && flowItem.sale_price > 0)
                            {
                                // rate is the whole number of bundles this line covers. For
                                // example, 5 sold of a component that needs 2 gives 2.
                                tempProm.rate = (int)(flowItem.sale_qnty / tempProm.beginQty);
                                tempProm.sale_qty = flowItem.sale_qnty;
                                tempProm.item_name = flowItem.item_name;
                                tempProm.source_price = Math.Round(flowItem.sale_price,//商品原价
                                        Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                                break;
                            }
                        }
                        // If any component is missing or short, the collected list is emptied and
                        // this bundle is dropped.
                        if (tempProm.rate <= 0)
                        {
                            lstSaleProm.Clear();
                            break; //若查询到一个组合内容不符合条件则下一组合商品
                        }
                        lstSaleProm.Add(tempProm);//加载组合内容
                    }
                    // Empties the component list just processed, not the bundle list being
                    // enumerated.
                    lstCombSplit.Clear();
                    if (lstSaleProm.Count == 0)
                    {
                        continue;
                    }
                    #region 符合折扣后的处理
                    // promNum becomes the smallest rate, which is the number of bundles every
                    // component can supply. With rates 2 and 3 it is 2.
                    int promNum = 0;//可使用折扣数
                    foreach (MODEL.t_rm_group_prom_test itemProm in lstSaleProm)   //查询组件内容最少数量
                    {
                        if (promNum == 0 || promNum > itemProm.rate)
                        {
                            promNum = itemProm.rate;
                        }
                    }

                    // Fetches the bundle item at the branch's prices with quantity promNum. A null
                    // result means the bundle can't be sold here, so the next bundle is tried.
                    saleFlowItem = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, entity.comb_item_no, promNum,
                        RetailGlobal.PrtItemName.Equals("4"), RetailGlobal.VipPriceType);

                    if (saleFlowItem == null) //若无新加商品则处理下一组合商品
                    {
                        continue;
                    }

                    saleFlowItem.sale_money = Math.Round(saleFlowItem.sale_qnty * saleFlowItem.sale_price,
                                          Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));//商品折扣后金额

                    // The discount is measured against the bundle's original price. It is floored
                    // at zero when the bundle price is higher.
                    saleFlowItem.pref_amt = Math.Round(saleFlowItem.sale_qnty * (saleFlowItem.source_price - saleFlowItem.sale_price),
                    Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));//商品优惠金额

                    if (saleFlowItem.pref_amt < 0)
                    {
                        saleFlowItem.pref_amt = 0;
                    }

                    //特殊标识符为cs的组合折扣商品                           
                    saleFlowItem.spec_flag = "cs";
                    //方式销售方式
                    saleFlowItem.sell_way = Convert.ToChar(CurSaleWay);

                    saleFlowItem.sale_man = RetailGlobal.SaleMan;
                    saleFlowItem.counter_no = RetailGlobal.CounterNo;
                    saleFlowItem.oper_id = RetailGlobal.CashierNo;
                    saleFlowItem.posid = RetailGlobal.PosId;
                    // The new line takes the next flow id and is added at the bottom of the grid
                    // with the cursor moved to it.
                    saleFlowItem.flow_id = bindingSaleFlow.Count + 1;

                    bindingSaleFlow.Add(saleFlowItem);
                    bindingSaleFlow.Position = bindingSaleFlow.Count - 1;//插入到所有商品的底部

                    //从当前订单中扣掉折扣组合所打包的商品
                    bool isRefresh = false;
                    // Takes promNum times each component's required quantity out of the sale. A
                    // larger line is reduced: 5 minus 2×2 leaves 1. A line that holds exactly the
                    // need is removed, and the inner loop breaks right away, so the removed list
                    // is not enumerated further.
                    foreach (MODEL.t_rm_group_prom_test item1 in lstSaleProm)
                    {
                        foreach (EVMETOR.MODEL.t_rm_saleflow item2 in _listSaleFlow)//循环原订单
                        {
                            #region
                            if (item2.item_no == item1.item_no && item2.sale_qnty >= (promNum * item1.beginQty) &&//数量不够则不能扣,用来判断不足扣商品时的情况
                              item2.sale_price > 0)//若原商品销售价为0表示赠品则不用扣
                            {
                                if (item2.sale_qnty > promNum * item1.beginQty)
                                {
                                    item2.sale_qnty = item2.sale_qnty - promNum * item1.beginQty;
                                    break;
                                }
                                else
                                {
                                    bindingSaleFlow.Remove(item2);
                                    // Removing a line shifts every index after it, so the scan
                                    // restarts near the front and flow ids are renumbered below.
                                    i = 0;
                                    isRefresh = true;
                                    break;
                                }
                            }
                            #endregion
                        }
                    }

                    if (isRefresh)
                    {
                        ResetSaleFlowId();
                    }

                    // Moves past the current position and marks the line as handled. Remaining
                    // candidate bundles for the same line are still tried in this foreach.
                    ++i;
                    combDone = true;
                    // Called with the new bundle line and a quantity of 1, after that line has
                    // been added to the binding.
                    SaleQtyAddInPLU(_listSaleFlow, saleFlowItem, 1, null);
                    #endregion
                }
                if (!combDone)
                    i++;
            }
            lstSaleProm.Clear();
            // The grid refresh and total recalculation happen once, after all folding is finished.
            bindingSaleFlow.ResetBindings(false);
            SetTotalAmt();
            #endregion
        }

        /// <summary>
        /// 结账
        /// </summary>
        /// <param name="payWay"></param>
        public void FunKeyTOT(string payWay = "")
        {
            // Checkout is blocked when the local clock differs from the server's time, asked here,
            // by more than the allowed number of minutes. Offline no check is made.
            if (RetailGlobal.CheckServerTime)
                RetailGlobal.ServerTime = RetailGlobal.IsConnectonServer ? RetailGlobal.ServerBll.GetServerTime() : null;
            if (RetailGlobal.CheckServerTime &&
                    RetailGlobal.ServerTime != null &&
                    Math.Abs((DateTime.Now - (DateTime)RetailGlobal.ServerTime).TotalMinutes) > RetailGlobal.CheckServerTimeAllowance)
            {
                ShowMessage("本地时间变动异常,请将本地时间调整为正常时间");
                return;
            }
            // While a self-service checkout is running, the checkout key is refused.
            if (_autoPosChecking)
            {
                ShowMessage("自助结算中,暂不能操作结算");
                return;
            }
            // 自助POS支付要对插入的数据进行处理
            if (_autoPos && _posState == PosOpState.CHG)
            {
                // Copies the lines, clears the grid, and enters each line again. Fresh items
                // become plain sale lines whose original price equals the sale price. Other items
                // go back through FunKeyPLU, using the item number and quantity as input, so their
                // prices are worked out anew.
                AutoPOS.AutoPOSManager.HideAutoPos();
                List<EVMETOR.MODEL.t_rm_saleflow> autoFlows = new List<EVMETOR.MODEL.t_rm_saleflow>();
                autoFlows.AddRange(bindingSaleFlow.DataSource as List<EVMETOR.MODEL.t_rm_saleflow>);

                bindingSaleFlow.Clear();

                foreach (EVMETOR.MODEL.t_rm_saleflow item in autoFlows)
                {
                    if (item.IsFreshItem)
                    {
                        EVMETOR.MODEL.t_rm_saleflow newItem = new EVMETOR.MODEL.t_rm_saleflow();
                        newItem.item_no = item.item_no;
                        newItem.sell_way = 'A';
                        newItem.item_name = item.item_name;
                        newItem.sale_price = item.sale_price;
                        newItem.sale_qnty = item.sale_qnty;
                        newItem.sale_money = newItem.sale_price * newItem.sale_qnty;
                        newItem.source_price = newItem.sale_price;
                        newItem.source_money = newItem.sale_money;
                        bindingSaleFlow.Add(newItem);
                    }
                    else
                    {
                        _inputText = item.item_no;
                        _defaultItemQnty = item.sale_qnty;

                        FunKeyPLU(false);
                    }
                }
            }

            #region 自动组合销售
            // Automatic bundling applies to normal sales only, never to returns.
            if (RetailGlobal.AutoKbSale && CurSaleWay == PosSaleWay.Sale)
            {
                AutoComb();
            }
            #endregion

            #region 录入会员姓名(备忘录)
            // With memo recording on and no record sheet yet, Record is opened and checkout stops.
            // The cashier has to press the key again afterwards.
            if (RetailGlobal.RecordNotice && string.IsNullOrEmpty(RetailGlobal.Record_Sheet_No))
            {
                this.Record();
                return;
            }
            #endregion

            #region 会员控制
            // 会员制控制
            if (!_vipSaleState && RetailGlobal.VipMustUse)
            {
                ShowMessage("请输入会员！");
                ClearInput();
                return;
            }

            // 会员产品会员优先
            if (!_vipSaleState && RetailGlobal.VipSaleMustUse)
            {
                ShowMessage("请输入会员！");
                FunKeyVipSale(false);
                ClearInput();
            }
            #endregion

            #region 结帐前备注
            // 开启结帐备注
            if (RetailGlobal.Bll.GetSysParm("pos_open_ipmemo") == "1" && _posState == PosOpState.CHG)
            {
                FrmMemo frm = new FrmMemo("请输入销售单的备注");
                _needSpecial = false;
                frm.ShowDialog();

                if (!frm.IsCancel)
                {
                    RetailGlobal.showPayMemo = frm.MemoValue.Trim();
                }
            }
            #endregion


            // 需求客户附加流程，进入打印预定单的界面，需要收到订金
            if (CurSaleWay == PosSaleWay.Sale && IsOpenCusOrderFlow)
            {
                FunKeyORD();
                return;
            }

            #region 会员储值退货
            // Member stored-value return: saves the returned lines, a single payment line and a
            // server request without using the payment screen.
            if (CurSaleWay == PosSaleWay.Return && IsTendReturnState)
            {
                #region << 保存数据>>
                //会员消费数据和支付数据
                List<EVMETOR.MODEL.t_rm_saleflow> lstSaleFlow = new List<EVMETOR.MODEL.t_rm_saleflow>();
                List<MODEL.t_rm_payflow> lstPayFlow = new List<MODEL.t_rm_payflow>();
                EVMETOR.MODEL.t_rm_vip_info vipInfo = null;
                DataTable dt = new DataTable();
                dt.TableName = "t_rm_vip_info";
                dt.Columns.Add("item_no");
                dt.Columns.Add("real_qty");
                dt.Columns.Add("sale_price");
                dt.Columns.Add("remain_qty");
                dt.Columns.Add("remain_amt");
                dt.Columns.Add("memo");

                EVMETOR.MODEL.t_rm_saleflow saleflow;
                decimal totalamt = 0;
                int flowid = 1;
                // Lines with negative quantity are skipped. saleflow is the same object as item,
                // so the rounding, return sell_way and flow ids are written onto the open sale's
                // own lines.
                foreach (EVMETOR.MODEL.t_rm_saleflow item in _listSaleFlow)
                {
                    if (item.sale_qnty < 0)
                        continue;
                    saleflow = item;
                    if (saleflow != null)
                    {
                        if (vipInfo == null)
                            vipInfo = VipInfo;

                        saleflow.source_price = Math.Round(item.source_price,
                            Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));//商品原价
                        saleflow.sale_price = Math.Round(item.sale_price,
                            Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));//商品售价
                        saleflow.sale_money = Math.Round(saleflow.sale_qnty * saleflow.sale_price,
                            Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        saleflow.spec_flag = item.spec_flag;
                        saleflow.pref_amt = Math.Round(saleflow.sale_qnty * (saleflow.source_price - saleflow.sale_price),
                            Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));//商品优惠金额
                        saleflow.counter_no = item.counter_no;
                        saleflow.sale_man = item.sale_man;
                        saleflow.sell_way = Convert.ToChar(PosSaleWay.Return); //退货
                        saleflow.card_id = item.card_id;
                        saleflow.card_no = item.card_no;
                        saleflow.spec_sheet_no = item.spec_sheet_no;
                        // RetailGlobal.SaleMan takes each line's salesman in turn, so the bill is
                        // saved under the salesman of the last line.
                        RetailGlobal.SaleMan = item.sale_man;
                        saleflow.flow_id = flowid;
                        totalamt += saleflow.sale_money;
                        lstSaleFlow.Add(saleflow);

                        // Each row sends item, quantity, price and memo to the server. The
                        // remain_qty and remain_amt columns stay empty.
                        DataRow row = dt.NewRow();
                        row["item_no"] = item.item_no;
                        row["real_qty"] = item.sale_qnty;
                        row["sale_price"] = saleflow.sale_price;
                        row["memo"] = item.memo;
                        dt.Rows.Add(row);

                        flowid += 1;
                    }
                }
                // With nothing to return, the return state is left and the POS goes back to change
                // state without saving.
                if (dt.Rows.Count <= 0)
                {
                    IsTendReturnState = false;
                    SetPosState(PosOpState.CHG);
                    _isCHG = true;
                    return;
                }
                // One payment line covers the whole total: pay way "CFP", coin "RMB", rate 1. It
                // is tied to the member card, and voucher_no points at the source sale's flow
                // number.
                MODEL.t_rm_payflow payflow = new MODEL.t_rm_payflow();
                payflow.flow_id = 1;
                payflow.pay_way = "CFP";
                payflow.coin_no = "RMB";
                payflow.coin_rate = 1;
                payflow.sale_amount = totalamt;
                payflow.pay_amount = totalamt;
                payflow.pay_card = vipInfo.card_id;
                payflow.convert_amt = totalamt * 1;
                payflow.sell_way = Convert.ToChar(PosSaleWay.Return); //退货
                payflow.vip_no = vipInfo.card_flowno;
                payflow.card_id = vipInfo.card_id;
                payflow.card_no = vipInfo.card_flowno;
                payflow.oper_id = RetailGlobal.CashierNo;
                payflow.oper_date = RetailGlobal.DefDateTime;
                payflow.memo = "项目储值退货";
                payflow.voucher_no = this.ReturnSrcFlowNo;//原消费流水
                lstPayFlow.Add(payflow);

                string Flowno = Gfunc.GetFlowNo();
                // Study mode skips the local save and the server call. The flow number step, logs,
                // message and receipt below still run.
                if (!RetailGlobal.IsStudyFlag)
                {
                    //保存封存的单到本地
                    RetailGlobal.Bll.SavePosBill(Flowno.Trim(), RetailGlobal.StoreNo, RetailGlobal.CounterNo.Trim(),
                    RetailGlobal.SaleMan.Trim(), RetailGlobal.ShiftNumber.Trim(), RetailGlobal.PosId, RetailGlobal.CashierNo,
                    vipInfo, lstSaleFlow, lstPayFlow);
                    RetailGlobal.ServerBll.ReturnTend(RetailGlobal.BranchNo, Flowno.Trim(), RetailGlobal.CashierNo, RetailGlobal.SaleMan,
                                                      vipInfo.card_id, vipInfo.card_flowno, dt);
                }

                Gfunc.SetFlowNo();
                IsTendReturnState = false;
                SetPosState(PosOpState.CHG);
                _isCHG = true;
                Gfunc.WriteSaleFlowLog(lstSaleFlow);
                Gfunc.WritePayFlowLog(lstPayFlow);
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "数据保存成功!", "付款数据保存成功,交易完毕。", 2);
                ShowMessage("已完成储值退货！");
                TendPrint(Flowno, vipInfo.card_flowno, vipInfo.vip_name, lstSaleFlow, "B");//补功能、换退标识符

                // The method does not return after this reset. It goes on to the exchange and
                // return checks below and to the final FunKeyTOT call.
                ResetSaleState();

                #endregion
            }
            #endregion
            //正常销售时存在退货商品或正常退货和换货时做约束(不允许兑礼卷与收款混合)
            if (_curSaleWay == PosSaleWay.Sale && _listSaleFlow.Count > 0)
            {
                // Exchange rule: a sale holding only return lines ('B') and no sale lines ('A' or
                // 'C') is stopped until goods to exchange are added.
                bool existSale = false;
                bool existReturn = false;
                foreach (var item in _listSaleFlow)
                {
                    if (item.sell_way == 'A' || item.sell_way == 'C')
                        existSale = true;
                    else if (item.sell_way == 'B')
                        existReturn = true;
                }
                if (existReturn && !existSale)
                {
                    ShowMessage("当前为换货操作，请选择需要换货的商品！");
                    return;
                }
            }
            // A return made against an original sheet must not exceed what that sheet still
            // allows.
            if (_curSaleWay == PosSaleWay.Return && _IsReturnBySheet)
            {
                if (!CheckReturnNumber())
                    return;
            }
            // 在进入结算前先执行该方法完成检查功能
            FunKeyTOT(false, payWay);
        }

        /// <summary>
        /// Returns false with a message when no original-sheet lines are loaded, or when any
        /// entered line exceeds the quantity still returnable. Otherwise it returns true.
        /// </summary>
        private bool CheckReturnNumber()
        {
            // Message #0149 is formatted with the source flow number.
            if (_lstReturnFlow == null || _lstReturnFlow.Count == 0)
            {
                ShowMessage(string.Format(Language.GetString("#0149"), ReturnSrcFlowNo));
                return false;
            }
            //取该销售单允许被退数量
            List<EVMETOR.MODEL.t_rm_saleflow> lstTmp = RetailGlobal.Bll.GetSaleReturnList(RetailGlobal.StoreNo, ReturnSrcFlowNo);
            //取商品预约界面是否有对应记录，减去已预约数量
            List<EVMETOR.MODEL.t_rm_saleflow> lstSaleFlow = new List<EVMETOR.MODEL.t_rm_saleflow>();
            // Online, the quantities listed by the server for this sheet are subtracted from each
            // line. Offline, or with no server rows, the local returnable list is used as is. The
            // lines in lstTmp are changed in place.
            if (RetailGlobal.IsConnectonServer)
            {
                DataTable dt = RetailGlobal.ServerBll.GetYJCGoods(ReturnSrcFlowNo);
                if (dt != null && dt.Rows.Count > 0)
                {
                    int index = 1;
                    foreach (var item in lstTmp)
                    {
                        // Matches on item number and price, plus barcode when the line has one.
                        // Single quotes are doubled so the values stay literals in the DataView
                        // filter.
                        string strFilter = "item_no='" + item.item_no.Trim().Replace("'", "''") + "' and sale_price='" + item.sale_price + "'";
                        if (!string.IsNullOrEmpty(item.item_barcode))
                            strFilter += " and item_barcode='" + item.item_barcode.Trim().Replace("'", "''") + "'";
                        DataTable tmpDt = new DataView(dt.Copy(), strFilter, "", System.Data.DataViewRowState.CurrentRows).ToTable();
                        if (tmpDt.Rows.Count > 0)
                        {
                            // Only the first matching row is used. Example: 5 sold, limit_qty 3,
                            // real_qty 1 gives 2 held back and 3 returnable.
                            decimal limitQty = Convert.ToDecimal(tmpDt.Rows[0]["limit_qty"].ToString()) - Convert.ToDecimal(tmpDt.Rows[0]["real_qty"].ToString());
                            decimal qty = item.sale_qnty - limitQty;
                            // Lines whose whole quantity is reserved stay with a quantity of zero,
                            // so no return is allowed for them.
                            if (qty > 0)
                            {
                                item.flow_id = index;
                                item.sale_qnty = qty;
                                item.sale_money = item.sale_price * qty;
                                lstSaleFlow.Add(item);
                                index++;
                            }
                            else
                            {
                                // A fully held-back line stays in the list at quantity 0. Its
                                // flow_id is not renumbered and index does not advance.
                                item.sale_qnty = 0;
                                lstSaleFlow.Add(item);
                            }
                        }
                        else
                        {
                            // A line with no server record keeps its sold quantity. index
                            // advances, but this line's flow_id is not set.
                            lstSaleFlow.Add(item);
                            index++;
                        }
                    }
                }
                else
                    lstSaleFlow = lstTmp;
            }
            else
                lstSaleFlow = lstTmp;
            // Every entered line is compared with every allowed line. Any single match with a
            // smaller allowed quantity fails the check.
            foreach (var item in _listSaleFlow)
            {
                foreach (var item1 in lstSaleFlow)
                {
                    bool flag = false;
                    // With promotion-menu returns on, tempStr replaces price in the match key.
                    // With several salesmen per sale, the salesman must match as well.
                    if (RetailGlobal.PosPromotionGoods)//启用促销链接菜单，从促销商品也可以退货
                    {
                        if (RetailGlobal.SaleManMore)
                            flag = (item.item_no == item1.item_no && item.tempStr == item1.tempStr && item.item_barcode == item1.item_barcode && item.sale_man == item1.sale_man);
                        else
                            flag = (item.item_no == item1.item_no && item.tempStr == item1.tempStr && item.item_barcode == item1.item_barcode);
                    }
                    else
                    {
                        if (RetailGlobal.SaleManMore)
                            flag = (item.item_no == item1.item_no && item.sale_price == item1.sale_price && item.item_barcode == item1.item_barcode && item.sale_man == item1.sale_man);
                        else
                            flag = (item.item_no == item1.item_no && item.sale_price == item1.sale_price && item.item_barcode == item1.item_barcode);
                    }
                    if (flag)
                    {
                        // Example: 4 entered against 3 allowed shows the message and blocks
                        // checkout.
                        if (item.sale_qnty > item1.sale_qnty)
                        {
                            ShowMessage(string.Format("退货数量不能大于原单已销售且未被寄存的数量!"));
                            return false;
                        }
                    }
                }
            }

            return true;
        }
        #endregion
    }
}

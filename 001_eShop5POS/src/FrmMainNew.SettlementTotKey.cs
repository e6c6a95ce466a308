/*
 * Runs the POS total (checkout) key and the checks and helpers around it. A return by receipt is
 * checked against the returnable quantities of the original sale. Entering checkout backs up the
 * sale lines into _backupSalesBeforeTOT, applies promotions and recalculates amounts, then sets
 * the PAY state and opens the pay dialog. Pressing the key again in PAY with no payments can
 * restore that backup. GetResultField reads reflected environment fields into the _showWarn*
 * fields before SpecialInfoShow uses them. Other helpers sum discounts, show the last sheet, post
 * VIP gift lines to the web service, split small-change payments and work out the server host from
 * a connection string.
 */
using AutoPOS;
using eShop5POS.Commen;
using eShop5POS.WebServicePosInfo;
using Newtonsoft.Json;
using Evmetor.Payments;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.Common;
using EVMETOR.MODEL;
using eShop5POS.MODEL;
using System.Data.SqlClient;
using PubPromotionFunc;
using System.Text.RegularExpressions;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        /// <summary>
        /// Returns false with a message if no source lines are loaded or if any current line asks
        /// for more than the original line still allows. The lines it reads are the original lines
        /// of ReturnSrcFlowNo, with quantities trimmed by the server held-goods table when the
        /// server is reachable.
        /// </summary>
        private bool CheckReturnNumber()
        {
            if (_lstReturnFlow == null || _lstReturnFlow.Count == 0)
            {
                ShowMessage(string.Format(Language.GetString("#0149"), ReturnSrcFlowNo));
                return false;
            }

            // Original sale lines come from the local database for this store. Without a server
            // connection, or when the server returns no rows, they are used unchanged.
            List<t_rm_saleflow> lstFlow = RetailGlobal.Bll.GetSaleReturnList(RetailGlobal.StoreNo, ReturnSrcFlowNo);
            //如果数据库中有原流水可退货的数量，则使用数据库中的原销售流水
            List<t_rm_saleflow> listFlow = new List<t_rm_saleflow>();
            if (RetailGlobal.IsConnectonServer)
            {
                DataTable dt1 = RetailGlobal.ServerBll.GetYJCGoods(ReturnSrcFlowNo);
                if (dt1 != null && dt1.Rows.Count > 0)
                {
                    // i renumbers flow_id only for lines that keep a positive remainder or have no
                    // server match. A fully held line keeps its old flow_id and does not advance
                    // i.
                    int i = 1;
                    foreach (t_rm_saleflow model in lstFlow)
                    {
                        // Builds a DataView row filter on item_no and sale_price, adding
                        // item_barcode when the line has one. Single quotes are doubled so a quote
                        // in an item code stays inside the filter literal. Only the first matching
                        // row is used.
                        string sql = "item_no='" + model.item_no.Trim().Replace("'", "''") + "' and sale_price='" + model.sale_price + "'";
                        if (!string.IsNullOrEmpty(model.item_barcode))
                            sql += " and item_barcode='" + model.item_barcode.Trim().Replace("'", "''") + "'";

                        // The DataView is built over a fresh copy of dt1 on each pass, so dt1
                        // itself is never filtered.
                        DataTable dtTemp = new DataView(dt1.Copy(), sql, "", DataViewRowState.CurrentRows).ToTable();
                        if (dtTemp.Rows.Count > 0)
                        {
                            // last_qty is limit_qty minus real_qty from the server row; for
                            // example limit 5 and real 2 give 3.
                            decimal last_qty = Convert.ToDecimal(dtTemp.Rows[0]["limit_qty"].ToString()) - Convert.ToDecimal(dtTemp.Rows[0]["real_qty"].ToString());
                            // Returnable quantity is the sold quantity less what is still held;
                            // e.g. sold 4, held 3 gives 1. A line that is fully held stays in
                            // listFlow with a returnable quantity of zero.
                            decimal hasSale = model.sale_qnty - last_qty;
                            if (hasSale > 0)
                            {
                                model.flow_id = i;
                                model.sale_qnty = hasSale;
                                // sale_money is recomputed as price times the reduced quantity, so
                                // 2.50 × 1 gives 2.50 whatever the original line total was.
                                model.sale_money = model.sale_price * hasSale;
                                listFlow.Add(model);
                                i++;
                            }
                            else
                            {
                                model.sale_qnty = 0;
                                listFlow.Add(model);
                            }
                        }
                        else
                        {
                            // A line with no server row is kept with its full original quantity
                            // and amount.
                            listFlow.Add(model);
                            i++;
                        }
                    }
                }
                else
                {
                    listFlow = lstFlow;
                }
            }
            else
            {
                listFlow = lstFlow;
            }



            // Every current line is compared with every original line. Each current line is
            // checked on its own, so two current lines of the same goods are not added together. A
            // current line with no matching original line passes.
            foreach (t_rm_saleflow salelist0 in _listSaleFlow)
            {
                foreach (t_rm_saleflow salelist1 in listFlow)
                {

                    bool isSameGoods = false;
                    // With PosPromotionGoods the match key uses tempStr in place of sale_price.
                    // SaleManMore adds sale_man to the key in either case.
                    if (RetailGlobal.PosPromotionGoods)
                    {
                        if (RetailGlobal.SaleManMore)
                        {
                            isSameGoods = (salelist0.item_no == salelist1.item_no) &&
                                          (salelist0.tempStr == salelist1.tempStr) &&
                                          (salelist0.item_barcode == salelist1.item_barcode) &&
                                          (salelist0.sale_man == salelist1.sale_man);
                        }
                        else
                        {
                            isSameGoods = (salelist0.item_no == salelist1.item_no) &&
                                          (salelist0.tempStr == salelist1.tempStr) &&
                                          (salelist0.item_barcode == salelist1.item_barcode);
                        }
                    }
                    else
                    {
                        if (RetailGlobal.SaleManMore)
                        {
                            isSameGoods = (salelist0.item_no == salelist1.item_no) &&
                                        (salelist0.sale_price == salelist1.sale_price) &&
                                        (salelist0.item_barcode == salelist1.item_barcode) &&
                                        (salelist0.sale_man == salelist1.sale_man);
                        }
                        else
                        {
                            isSameGoods = (salelist0.item_no == salelist1.item_no) &&
                                          (salelist0.sale_price == salelist1.sale_price) &&
                                          (salelist0.item_barcode == salelist1.item_barcode);
                        }
                    }
                    if (isSameGoods)
                    {
                        // An equal quantity is accepted; only a strictly larger one stops the
                        // check.
                        if (salelist0.sale_qnty > salelist1.sale_qnty)
                        {
                            ShowMessage(string.Format("退货数量不能大于原单已销售且未被寄存的数量!"));
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// With bOnLoading true, all checks, backup and recalculation are skipped, and control goes
        /// straight to the gift-certificate prompt, drawer, PAY state and pay dialog. payWay is
        /// passed on to FrmPayEx.
        /// </summary>
        private void FunKeyTOT(bool bOnLoading, string payWay = "")
        {
            // IsTotStatus is set before the grant check and stays set even when the check fails.
            IsTotStatus = true;
            string operId = RetailGlobal.CashierNo;
            // The grant check may replace operId by reference and puts its failure text in
            // _msgString.
            if (!Gfunc.PosCheckGrant(ref operId, PosGrant.BillTOT, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return;
            }
            // Already in PAY: the reflected CheckResult is run, and any exception it throws is
            // swallowed so the key still works.
            if (_posState == PosOpState.PAY)
            {
                try
                {
                    CheckResult();
                }
                catch { }
            }


            if (!bOnLoading)
            {

                // An empty return, or an empty sale done by receipt, resets the sale state. A
                // plain empty sale only shows a message further down.
                if (bindingSaleFlow.Count == 0 && _curSaleWay == PosSaleWay.Return)
                {
                    ShowMessage(string.Format(Language.GetString("#0015")));
                    ResetSaleState();
                    return;
                }
                if (bindingSaleFlow.Count == 0 && _curSaleWay == PosSaleWay.Sale && IsReturnBySheet)
                {
                    ShowMessage(string.Format(Language.GetString("#0015")));
                    ResetSaleState();
                    return;
                }
                // SaleTotalAmt can be zero with lines present, for example a sale of 5 and a B
                // line of 5. The paper still feeds and cuts, and checkout goes on below. The
                // printer is opened and closed around the feed, and when the title is printed
                // ahead, _bIsPrintTitle records it.
                if (SaleTotalAmt == 0 && RetailGlobal.IsPrintAtOnce && _bIsPrintHeader)
                {
                    // 无销售记录，直接切纸
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    RetailGlobal.PosPrinter.FooterEmptyLine();
                    if (RetailGlobal.IsAdvancePrintTitle)
                    {
                        RetailGlobal.PosPrinter.HeaderEmptyLine();
                        PrintTitle(true);
                        _bIsPrintTitle = true;
                    }

                    RetailGlobal.PosPrinter.PrintCut();
                    RetailGlobal.PosPrinter.ClosePrinter();
                }
                if (bindingSaleFlow.Count == 0)
                {
                    ShowMessage(string.Format("当时未选择商品，不能结帐!"));
                    return;
                }



                // A second total key press while in PAY leaves checkout. It rolls back only if no
                // payment has been made and IsTotRollBack is set; otherwise message #0067 is shown
                // and the state stays PAY.
                if (_posState == PosOpState.PAY)
                {
                    //如果抵押券（或第三方）等支付不跳转到支付界面就退出
                    if (IsWRD || IsCHRD)
                    {
                        // For IsWRD or IsCHRD the backup, payments and lines are all cleared. With
                        // no payments left, the rollback branch below then finds an empty backup
                        // and restores nothing.
                        _backupSalesBeforeTOT.Clear();
                        bindingPayFlow.Clear();
                        bindingSaleFlow.Clear();
                        ResetSaleState();
                    }
                    if (bindingPayFlow.Count == 0 && RetailGlobal.IsTotRollBack)
                    {
                        // 恢复TOT前备份的销售商品数组
                        if (_backupSalesBeforeTOT != null && _backupSalesBeforeTOT.Count > 0)
                        {
                            _listSaleFlow.Clear();
                            foreach (t_rm_saleflow flow in _backupSalesBeforeTOT)
                            {
                                // The list is refilled with Clone() results of the backup entries,
                                // not with the backup entries themselves.
                                _listSaleFlow.Add(flow.Clone() as t_rm_saleflow);
                            }

                            // ResetBindings(true) is used because the whole list content was
                            // replaced. The grid and totals are then redrawn from the restored
                            // lines.
                            bindingSaleFlow.ResetBindings(true);
                            bindingSaleFlow.MoveLast();
                            GvSaleFlow.Refresh();
                            SetTotalAmt(true, true);
                        }
                        // Immediate printing is turned back on when neither it nor print-after-pay
                        // is set.
                        if (!RetailGlobal.IsPrintAtOnce && !RetailGlobal.IsPrtAfterPay)
                            RetailGlobal.IsPrintAtOnce = true;

                        // flow_no is read only to tag the log entries below.
                        string flow_no = Gfunc.GetFlowNo(false);
                        // 删除赠送礼券
                        if (RetailGlobal.GiftTempStr != "")
                        {
                            string s = "";
                            foreach (string arr0 in RetailGlobal.GiftTempStr.Split(','))
                            {
                                // Quotes each number and joins them, so "A1,B2" becomes 'A1','B2'
                                // for DeleteGiftCertNo. GiftTempStr is then cleared so the same
                                // certificates are not deleted again.
                                s += (s != "" ? "," : "") + "'" + arr0 + "'";
                            }
                            RetailGlobal.ServerBll.DeleteGiftCertNo(s);
                            RetailGlobal.GiftTempStr = "";
                            RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel()
                            {
                                sheetNo = flow_no,
                                operType = "TOT",
                                money = 0,
                                strMemo = "删除赠送礼券：" + s,
                                operId = RetailGlobal.CashierNo,
                                itemNo = "",
                                salePrice = 0,
                                isGenFlowNo = false
                            });
                        }
                        // Back to PLU (item entry), so the restored lines can be edited before the
                        // next total.
                        SetPosState(PosOpState.PLU);
                        ShowMessage(Language.GetString("#0344"));
                        RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel()
                        {
                            sheetNo = flow_no,
                            operType = "TOT",
                            money = 0,
                            strMemo = "退出结算",
                            operId = RetailGlobal.CashierNo,
                            itemNo = "",
                            salePrice = 0,
                            isGenFlowNo = false
                        });
                        return;
                    }
                    ShowMessage(Language.GetString("#0067"));
                    return;
                }

                // 销售金额
                decimal tmpDecAmt = 0;
                // The backup and the check sum are built only for the Sale and Return ways. B
                // lines count negative in a sale, and the signs flip in a return; for example
                // lines of 10 and B 3 give 7 in a sale and -7 in a return.
                if (_curSaleWay == PosSaleWay.Sale ||
                    _curSaleWay == PosSaleWay.Return)
                {
                    // TOT前备份销售商品数组
                    _backupSalesBeforeTOT = new List<t_rm_saleflow>();
                    foreach (t_rm_saleflow flow in _listSaleFlow)
                    {

                        if (CurSaleWay != PosSaleWay.Return)
                        {
                            if (flow.sell_way.ToString().Equals("B"))
                            {
                                tmpDecAmt -= flow.sale_money;
                            }
                            else
                            {
                                tmpDecAmt += flow.sale_money;
                            }
                        }
                        else
                        {
                            if (flow.sell_way.ToString().Equals("B"))
                            {
                                tmpDecAmt = tmpDecAmt += flow.sale_money;
                            }
                            else
                            {
                                tmpDecAmt = tmpDecAmt -= flow.sale_money;
                            }
                        }

                        // Each backup entry is a Clone() of the live line. A rollback restores
                        // from these entries, taken before promotions change the live lines.
                        t_rm_saleflow fromFlow = flow.Clone() as t_rm_saleflow;
                        _backupSalesBeforeTOT.Add(fromFlow);
                    }
                }

                // A gap above 10 in either direction only warns, and checkout continues. For sale
                // ways other than Sale and Return tmpDecAmt stays 0, so any total above 10 in size
                // warns.
                if (Math.Abs(_saleTotalAmt - tmpDecAmt) > 10)
                {
                    MessageBox.Show("本笔交易总计金额:" + _saleTotalAmt + "与销售流水汇总金额:" + tmpDecAmt + "相差较大,如有异常请尝试取消该笔交易，重新登录再销售！否则可能引起数据异常");
                }

                // Promotions apply only to a plain sale, not one by receipt. PG and MS promotions
                // are skipped when _recoverGoodsSalePrice is set, when IsWRD and _isWNew are both
                // set, or when IsCHRD is set. FullAmtBeforeTOT is skipped only in the last two
                // cases. An exception aborts before PAY is entered, with the backup already taken.
                if (_curSaleWay == PosSaleWay.Sale)
                {
                    if (!IsReturnBySheet)
                    {
                        try
                        {
                            if (!_recoverGoodsSalePrice)
                            {
                                if (!(IsWRD && _isWNew))
                                {
                                    if (!IsCHRD)
                                    {
                                        // vipGrade is the card type of the VIP in use, else the
                                        // Kezhi member level when the member exists and
                                        // discountflag is not "1", else empty.
                                        string vipGrade = "";
                                        if (_vipSaleState)
                                        {
                                            vipGrade = VipInfo.card_type;
                                        }
                                        //如果不使用会员卡优惠 采用会员科州折扣，则使用科洲会员等级
                                        if (!_vipSaleState)
                                        {
                                            if (MemberKeZhi != null && MemberKeZhi.discountflag != "1")
                                            {
                                                vipGrade = MemberKeZhi.levelCode;
                                            }
                                        }
                                        PubPromotionMain.PGAmtBeforeTOT(_listSaleFlow, vipGrade);
                                        MSAmtBeforeTOT(_listSaleFlow);
                                    }
                                }

                            }
                            if (!(IsWRD && _isWNew))
                            {
                                if (!IsCHRD)
                                {
                                    FullAmtBeforeTOT(_listSaleFlow);
                                }
                            }
                        }
                        catch (Exception ee)
                        {

                            System.Windows.Forms.MessageBox.Show(ee.Message, RetailGlobal.AppTitle);
                            Gfunc.WriteErrorLog(ee.ToString());
                            return;
                        }
                    }
                }

                // 防止出现价格为负数的情况
                if (RetailGlobal.ReturnSaleMoney)
                {
                    // With ReturnSaleMoney set, ResetSaleFlowData rebuilds line amounts and the
                    // loop below is not run.
                    ResetSaleFlowData();
                }
                else
                {
                    // Lines are renumbered 1..n in list order.
                    int flow_id = 1;
                    if (_listSaleFlow == null) return;
                    foreach (t_rm_saleflow saleFlow in _listSaleFlow)
                    {
                        //修改流水中序号不连续的问题
                        saleFlow.flow_id = flow_id;
                        // The decimal places are the second character of PosSaleAmtPointF, so "F2"
                        // gives 2. A source price of 3.333 and quantity 3 give 9.999, rounded to
                        // 10.00.
                        saleFlow.source_money
                            = Math.Round((saleFlow.source_price * saleFlow.sale_qnty),
                                         Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        if ((CurSaleWay == PosSaleWay.Return && IsReturnBySheet) || !RetailGlobal.ReturnSaleMoney)
                        {
                            //如果sale_money为零则利用原来的数值再次计算
                            //如果sale_money有值则以sale_money为准
                            if (saleFlow.sale_money != 0)
                            {
                                saleFlow.sale_money = saleFlow.sale_money;
                            }
                            else
                            {
                                saleFlow.sale_money
                                    = Math.Round((saleFlow.sale_price * saleFlow.sale_qnty),
                                                 Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            }
                        }
                        else
                        {
                            saleFlow.sale_money
                                = Math.Round((saleFlow.sale_price * saleFlow.sale_qnty),
                                             Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        }

                        // pref_amt is the line discount, for example 10.00 − 8.50 = 1.50. It is
                        // taken before the weighed-goods rounding below.
                        saleFlow.pref_amt = Math.Round((saleFlow.source_money - saleFlow.sale_money),
                                                         Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        flow_id++;
                        //新的需求，商品销售时，称重条码，商品价与税费均按斤进行核算
                        if (saleFlow.IsFreshItem && string.IsNullOrEmpty(saleFlow.spec_flag) && saleFlow.sell_way != 'C' && RetailGlobal.IsWeightXSW)
                        {
                            decimal act_ = System.Math.Round(saleFlow.sale_money, RetailGlobal.WeightXSW, System.MidpointRounding.AwayFromZero);
                            if (saleFlow.BarcodeType == EVMETOR.MODEL.EnumBarcodeType.WeightGoods)
                                act_ = System.Math.Round(saleFlow.sale_price * saleFlow.sale_qnty, RetailGlobal.WeightXSW, System.MidpointRounding.AwayFromZero);

                            saleFlow.sale_money = act_;

                            // Outside WeightGoods this Math.Round uses its default to-even mode,
                            // so 12.345 becomes 12.34 at two places.
                            act_ = System.Math.Round(saleFlow.source_money, RetailGlobal.WeightXSW);
                            if (saleFlow.BarcodeType == EVMETOR.MODEL.EnumBarcodeType.WeightGoods)
                                act_ = Math.Round(saleFlow.source_price * saleFlow.sale_qnty, RetailGlobal.WeightXSW, MidpointRounding.AwayFromZero);

                            saleFlow.source_money = act_;

                        }
                    }
                }

                // Values changed in place, so ResetBindings(false) is enough. The cursor moves to
                // the last line, and SetTotalAmt recomputes totals from the adjusted amounts.
                bindingSaleFlow.ResetBindings(false);
                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;

                GvSaleFlow.Refresh();

                SetTotalAmt();

                {
                    string flow_no = Gfunc.GetFlowNo(false);
                    RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel()
                    {
                        sheetNo = flow_no,
                        operType = "TOT",
                        money = 0,
                        strMemo = "进入结算",
                        operId = RetailGlobal.CashierNo,
                        itemNo = "",
                        salePrice = 0,
                        isGenFlowNo = false
                    });
                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "", Language.GetString("#02026"), LogErrorLevel.Debug);
                }
            }
            // Runs on loading too. For a return by receipt with a server connection, certificates
            // of the original sale in the usable status can be stopped. GiftCertNos_Ter is set
            // only when the selection dialog returns OK. A Cancel on the question clears it, and
            // closing the selection dialog without OK leaves it as it was.
            if (RetailGlobal.IsConnectonServer
                && _curSaleWay == PosSaleWay.Return &&
                _IsReturnBySheet && !string.IsNullOrEmpty(_returnSrcFlowNo))
            {
                DataTable giftDt = RetailGlobal.ServerBll.GetGiftCertInfoBySaleFlowNo(_returnSrcFlowNo);
                DataRow[] giftRows = giftDt.Select("giftcert_status='可用'");
                if (giftRows.Length > 0)
                {
                    DialogResult dr = MessageBox.Show("原单小票有赠送礼券，退货时是否终止礼券使用？", RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (dr == DialogResult.OK)
                    {
                        FrmGiftCertShow frm = new FrmGiftCertShow(giftDt);
                        _needSpecial = false;
                        frm.ShowDialog();
                        if (frm.DialogResult == DialogResult.OK)
                        {
                            RetailGlobal.GiftCertNos_Ter = frm._strLYQ;
                        }
                    }
                    else
                    {
                        RetailGlobal.GiftCertNos_Ter = "";
                    }
                }

            }
            // The drawer opens before payment unless IsOpenDrawerAfterPay is set. PAY must be set
            // before CalcBalancePayAmt works out the balance.
            if (!RetailGlobal.IsOpenDrawerAfterPay) OpenCashbox(true);
            SetPosState(PosOpState.PAY);


            CalcBalancePayAmt();


            //当销售流水上传延时较大时，提示用户考虑重启上传程序
            //避免出现销售流水传输中断的情况出现
            try
            {
                // Checks whether payment flows are waiting to upload while the transfer process is
                // not running. The whole check sits in a try with an empty catch, so any failure
                // is silent.
                if (RetailGlobal.IsConnectonServer)
                {
                    //检测销售流水是否正常传输
                    DateTime earlyPayTime = RetailGlobal.Bll.GetEarliestUnUploadPayflowTime();
                    Process[] procList = Process.GetProcessesByName("EVMETOR.bakbsTransfer");
                    if (procList == null || procList.Length == 0)
                    {
                        if (earlyPayTime != System.DateTime.MaxValue)
                        {
                            // transfer_time comes from the local init file with a fallback of 1,
                            // making the threshold more than 2 minutes; ts.Minutes is the minutes
                            // component of the span.
                            int uploadTimeSep = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "transfer_time", "1", RetailGlobal.InitFile), 1);
                            TimeSpan ts = RetailGlobal.DefDateTime - earlyPayTime;
                            if (ts.Minutes > uploadTimeSep * 2)
                            {
                                TimeSpan tempDatetime = System.DateTime.Now - RetailGlobal.CheckDefDateTime;
                                // Prompts at most once per 30 minutes; CheckDefDateTime at
                                // MaxValue means no check has run yet. It is reset after each
                                // attempt, whatever the outcome.
                                if (tempDatetime.Minutes >= 30 || RetailGlobal.CheckDefDateTime == System.DateTime.MaxValue)
                                {
                                    _needSpecial = false;
                                    bool IsUpload = false;
                                    if (RetailGlobal.IsConnectonServer)
                                    {
                                        // An upload is tried silently first. The user is asked
                                        // only if it returns false, and a Yes tries once more.
                                        IsUpload = Gfunc.UploadData();
                                    }
                                    if (IsUpload == false)
                                    {
                                        if (MessageBox.Show("数据传输程序已停止工作。\r\n为确保数据能成功同步至服务器，是否尝试重新启动数据传输程序！",
                                                    RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                                        {
                                            if (RetailGlobal.IsConnectonServer)
                                            {
                                                Gfunc.UploadData();
                                            }
                                        }
                                    }
                                    RetailGlobal.CheckDefDateTime = DateTime.Now;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            // GetResultField must run first because SpecialInfoShow reads the _showWarn* fields it
            // sets.
            GetResultField();
            if (_showWarnForm) SpecialInfoShow();

            // The pay dialog is modal. After it closes, ScanText longer than two characters after
            // trimming is sent to FunKeyPLU as new input. The dialog is disposed in finally even
            // if this fails.
            FrmPayEx frmpay = new FrmPayEx(this, bOnLoading, payWay);
            {
                try
                {
                    _needSpecial = false;
                    frmpay.ShowDialog();
                    if (_autoPos)
                    {
                        AutoPOSManager.ShowAutoPos();
                    }
                    string tempStr = frmpay.ScanText;
                    if (!string.IsNullOrEmpty(tempStr) && tempStr.Trim().Length > 2)
                    {
                        InputText = tempStr;
                        FunKeyPLU(true);
                    }
                }
                finally
                {
                    if (frmpay != null)
                        frmpay.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the stored last-sheet object itself.
        /// </summary>
        public t_rm_last_sheet LastSheetInfo
        {
            get { return _lastSheetInfo; }
        }

        /// <summary>
        /// Adds (source_price − sale_price) × quantity over all lines, negated for B lines, then
        /// rounds to two places through a "0.00" string. Source 10, sale 8, quantity 2 gives 4, and
        /// the same B line gives -4.
        /// </summary>
        public decimal GetDisAmt()
        {
            decimal discount = 0m;
            foreach (t_rm_saleflow flow in _listSaleFlow)
            {
                var total = 1;
                if (flow.sell_way == 'B') total = -1;

                if (flow.sale_price != flow.source_price)
                {
                    discount += ((flow.source_price - flow.sale_price) * flow.sale_qnty) * total;
                }
            }
            discount = SIString.TryDec(discount.ToString("0.00"));
            return discount;
        }

        /// <summary>
        /// An empty sheet_no shows placeholder text; amounts use the PosSaleAmtPoint format.
        /// </summary>
        public void SetScreenForLastSheet()
        {
            lbLastSheetText.Text = string.IsNullOrEmpty(_lastSheetInfo.sheet_no) ? "暂无数据" : _lastSheetInfo.sheet_no;
            lbLastAmtText.Text = _lastSheetInfo.amt.ToString(RetailGlobal.PosSaleAmtPoint);
            lbLastChgText.Text = _lastSheetInfo.chgAmt.ToString(RetailGlobal.PosSaleAmtPoint);
        }

        /// <summary>
        /// Runs only for a non-return sale with a VIP and a reachable server. The id after "vipzs|"
        /// in spec_flag is collected, so lines "vipzs|12" and "vipzs|15" give '12','15'. The web
        /// service is called only if an id was found.
        /// </summary>
        public void UpdateVipGiftGoodsStatus()
        {
            if (CurSaleWay == PosSaleWay.Return)
            {
                return;
            }
            if (_vipInfo == null)
            {
                return;
            }
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                return;
            }
            string gift_flowids = "";
            foreach (t_rm_saleflow saleFlow in this._listSaleFlow)
            {
                if (saleFlow.spec_flag.ToString().Trim() != "")
                {
                    if (saleFlow.spec_flag.ToString().Trim().Split(new char[]
                    {
						'|'
                    })[0] == "vipzs")
                    {
                        string prevFlowIds = gift_flowids;
                        gift_flowids = prevFlowIds + ((gift_flowids != "") ? "," : "") + "'" + saleFlow.spec_flag.ToString().Trim().Split(new char[]
                        {
							'|'
                        })[1] + "'";
                    }
                }
            }
            if (gift_flowids != "")
            {
                // The service URL comes from ServerBll for WebPosServicePath and is set on the
                // proxy before the call.
                string webUrl = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebPosServicePath);
                PosService posService = new PosService();
                posService.Url = webUrl;
                posService.UpdateVipGiftGoodsStatus(gift_flowids, RetailGlobal.CashierNo, RetailGlobal.BranchNo);
            }
        }

        /// <summary>
        /// Same guards as UpdateVipGiftGoodsStatus, for "vipljzs" lines. Each entry is
        /// card_id|id|item_no|quantity joined with &amp;, so card 88, spec "vipljzs|7", item 1001
        /// and quantity 2 give 88|7|1001|2. SaleMan is sent too.
        /// </summary>
        public void SaveVipCumalativeFullGiftGoods()
        {
            if (CurSaleWay == PosSaleWay.Return)
            {
                return;
            }
            if (_vipInfo == null)
            {
                return;
            }
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                return;
            }
            string strFlowIds = "";
            foreach (t_rm_saleflow saleFlow in _listSaleFlow)
            {
                if (saleFlow.spec_flag.ToString().Trim() != "")
                {
                    if (saleFlow.spec_flag.ToString().Trim().Split(new char[]
                    {
						'|'
                    })[0] == "vipljzs")
                    {
                        string flowid = saleFlow.spec_flag.ToString().Trim().Split(new char[]
                        {
							'|'
                        })[1];
                        string prevFlowIds = strFlowIds;
                        strFlowIds = prevFlowIds + ((strFlowIds == "") ? "" : "&") + _vipInfo.card_id.ToString() + "|" + flowid + "|" + saleFlow.item_no + "|" + saleFlow.sale_qnty.ToString();
                    }
                }
            }
            if (strFlowIds != "")
            {
                string webUrl = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebPosServicePath);
                PosService posService = new PosService();
                posService.Url = webUrl;
                posService.SaveVipCumalativeFullGiftGoods(strFlowIds, RetailGlobal.CashierNo, RetailGlobal.BranchNo, RetailGlobal.SaleMan);
            }
        }

        /// <summary>
        /// Fails unless the LEP payment account flag is set, with c_name used in the message.
        /// set_smallpay_norm picks which part of the amount's text is kept in payAmt. Case 0 keeps
        /// the digits after the first decimal, so 12.35 gives 0.05, which must lie in (0, 0.1).
        /// Case 1 keeps the fraction, so 12.35 gives 0.35 in (0, 1). Case 2 keeps the units digit
        /// onward, so 12.35 gives 2.35 and 20 gives 0, which must lie in (0, 10). The default works
        /// like case 1 but leaves msg unset.
        /// </summary>
        private bool CheckSmallPay(decimal payAmount, string payWay, ref decimal payAmt, ref string msg)
        {
            string c_name = "";
            if (!RetailGlobal.Bll.IsPaymentAccFlag("LEP", ref c_name))
            {
                ShowMessage(string.Format(Language.GetString("#00701"), c_name));
                return false;
            }
            string normType = RetailGlobal.Bll.GetSysParm("set_smallpay_norm");

            string tempAmt = payAmount.ToString();
            payAmt = payAmount;
            switch (normType)
            {
                case "0":
                    if (tempAmt.IndexOf('.') > 0)//是小数的时候对数据手动处理
                    {
                        // The text keeps the decimal's scale, so 12.30 becomes 0.00 and is
                        // rejected. An amount without a point is checked whole, so 5 fails.
                        payAmt = SIString.TryDec("0.0" + tempAmt.Substring(tempAmt.IndexOf('.') + 2));
                    }
                    if (payAmt > 0 && payAmt < 0.1m)
                    { }
                    else
                    {
                        msg = "不符合角以下的零钱标准！";
                        return false;
                    }
                    break;
                case "1":
                    if (tempAmt.IndexOf('.') > 0)//是小数的时候对数据手动处理
                    {
                        payAmt = SIString.TryDec("0." + tempAmt.Substring(tempAmt.IndexOf('.') + 1));
                    }
                    if (payAmt > 0 && payAmt < 1)
                    { }
                    else
                    {
                        msg = "不符合元以下的零钱标准！";
                        return false;
                    }
                    break;
                case "2":
                    if (tempAmt.IndexOf('.') > 0)//是小数的时候取个位数及小数部分
                    {
                        payAmt = SIString.TryDec(tempAmt.Substring(tempAmt.IndexOf('.') - 1));
                    }
                    else
                    {
                        payAmt = SIString.TryDec(tempAmt.Substring(tempAmt.Length - 1));
                    }
                    if (payAmt > 0 && payAmt < 10)
                    { }
                    else
                    {
                        msg = "不符合十元以下的零钱标准！";
                        return false;
                    }
                    break;
                default:
                    if (tempAmt.IndexOf('.') > 0)//是小数的时候对数据手动处理
                    {
                        payAmt = SIString.TryDec("0." + tempAmt.Substring(tempAmt.IndexOf('.') + 1));
                    }
                    if (payAmt <= 0 || payAmt >= 1)
                    {
                        return false;
                    }
                    else
                        break;
            }
            return true;
        }

        /// <summary>
        /// Works only in PAY. The trimmed input must parse as a decimal, and an empty or bad entry
        /// shows a message and clears input. A good amount goes to PosPayAmt with the given
        /// pay_way.
        /// </summary>
        private void FunKeyCUST(string pay_way)
        {
            if (_posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            decimal sl = 0m;
            _inputText = _inputText.Trim();
            if (_inputText.Length == 0)
            {
                ShowMessage(Language.GetString("#0068"));
                ClearInput();
                return;
            }
            if (!decimal.TryParse(_inputText, out sl))
            {
                ShowMessage(Language.GetString("#0069"));
                ClearInput();
                return;
            }
            PosPayAmt(pay_way, sl, "");
        }

        private void FunKeyRMB()
        {
        }

        /// <summary>
        /// Reads non-public instance fields of SIEnvironment.Instance by reflection. Among
        /// JsonIgnore-marked fields, Int32 sets the display time, String the message and Boolean
        /// the plugin-offline flag. An EvnInfoHelper-marked Boolean sets whether to show the panel.
        /// When several fields share a type, the last one read wins.
        /// </summary>
        private void GetResultField()
        {
            int time = 200;
            bool warnform = true;
            bool isPluginOffline = false;
            string WarnMsg = "系统异常!";
            try
            {
                FieldInfo[] Fields = SIEnvironment.Instance.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
                // IsAssignableFrom on the attribute's declaring type also counts attributes
                // derived from JsonIgnoreAttribute.
                var listfields = Fields.Where(t => t.GetCustomAttributesData().Any(a => typeof(JsonIgnoreAttribute).IsAssignableFrom(a.Constructor.DeclaringType)));
                var showWarnInfofields = Fields.Where(t => t.GetCustomAttributesData().Any(a => typeof(EvnInfoHelperAttribute).IsAssignableFrom(a.Constructor.DeclaringType)));

                foreach (var i in listfields)
                {
                    if (i.FieldType.Name.Equals("Int32"))
                    {
                        time = (int)i.GetValue(SIEnvironment.Instance);
                    }
                    if (i.FieldType.Name.Equals("String"))
                    {
                        WarnMsg = (string)i.GetValue(SIEnvironment.Instance);
                    }
                    if (i.FieldType.Name.Equals("Boolean"))
                    {
                        isPluginOffline = (bool)i.GetValue(SIEnvironment.Instance);
                    }
                }

                foreach (var i in showWarnInfofields)
                {
                    if (i.FieldType.Name.Equals("Boolean"))
                    {
                        warnform = (bool)i.GetValue(SIEnvironment.Instance);
                    }
                }
            }
            catch { }

            // The defaults (200, shown, the fixed message, not offline) remain when no field
            // matches or reflection throws, and the results are always copied into the form
            // fields.
            _showWarnTime = time;
            _showWarnForm = warnform;
            _showWarnMsg = WarnMsg;
            _isPluginOffline = isPluginOffline;
        }

        /// <summary>
        /// Invokes the first non-public void instance method of SIEnvironment.Instance marked with
        /// EvnInfoHelper, with no arguments. Exceptions reach the caller, and FunKeyTOT catches
        /// them.
        /// </summary>
        private void CheckResult()
        {
            MethodInfo[] mi = SIEnvironment.Instance.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance);
            var t1 = mi.Where(t => t.GetCustomAttributesData().Any(a => typeof(EvnInfoHelperAttribute).IsAssignableFrom(a.Constructor.DeclaringType)));
            MethodInfo m2 = t1.Where(t => t.ReturnType.Name.Equals("Void")).FirstOrDefault();
            m2.Invoke(SIEnvironment.Instance, null);
        }


        private void SetCurrentHost(string connectionString)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
            int p = builder.DataSource.IndexOf("\\", System.StringComparison.Ordinal);
            RetailGlobal.ServerDbServer = p != -1 ? builder.DataSource.Substring(0, p) : builder.DataSource;
            string svr = RetailGlobal.ServerDbServer;
            p = svr.IndexOf(",", System.StringComparison.Ordinal);
            if (p != -1) RetailGlobal.ServerDbServer = svr.Substring(0, p);
            XmlDocument doc = new XmlDocument();
            // With XmlResolver null, the document loads without resolving external resources.
            doc.XmlResolver = null;
            doc.Load(Application.StartupPath + @"\Application.xml");
            var root = doc.DocumentElement;
            var serverUrlNodes = root.GetElementsByTagName("ServerUrl");
            if (serverUrlNodes.Count == 1)
            {
                string url = serverUrlNodes[0].InnerText;
                string pattern = "http://(?<name>.*?):";
                var regex = new Regex(pattern);
                var match = regex.Match(url);
                if (match.Success)
                {
                    RetailGlobal.ServerDbServer = match.Groups["name"].Value;
                }
            }

            p = svr.IndexOf(",", System.StringComparison.Ordinal);
            RetailGlobal.ServerDbPort = p != -1 ? svr.Substring(p + 1, svr.Length - 1 - p) : "1433";
            // A host of "." or the same as the WorkstationID (compared case-insensitively) is
            // replaced with the loopback address.
            if (RetailGlobal.ServerDbServer == "." || RetailGlobal.ServerDbServer.ToUpper() == builder.WorkstationID.ToUpper())
            {
                RetailGlobal.ServerDbServer = "127.0.0.1";
            }
            RetailGlobal.ServerDbPass = builder.Password;
            RetailGlobal.ServerDbUser = builder.UserID;
            RetailGlobal.ServerDbName = builder.InitialCatalog;
        }

        /// <summary>
        /// 特殊结果详情（如传输结果 ）console显示的方式
        /// </summary>
        private void SpecialInfoShow()
        {
            // Centres the panel on screen as a 300 × 120 box, then counts down once per second on
            // the UI thread with DoEvents. The form is blocked for _showWarnTime seconds, 200 when
            // reflection found nothing.
            int showtime = _showWarnTime;
            plinfo_lbmes.Text = _showWarnMsg;
            plinfo.Location = new System.Drawing.Point((Screen.PrimaryScreen.Bounds.Width - 300) / 2, (Screen.PrimaryScreen.Bounds.Height - 120) / 2);
            plinfo.Visible = true;
            plinfo.BringToFront();
            plinfo_lbdown.Text = showtime.ToString() + "秒后提示自动关闭";
            for (int s = showtime; s > 0; s--)
            {
                plinfo_lbdown.Text = s.ToString() + "秒后提示自动关闭";
                Application.DoEvents();
                Thread.Sleep(1000);
            }
            plinfo.Visible = false;
        }

        /// <summary>
        /// Reads the payments of the first return-source line's flow_no. It returns true if any
        /// pay_way, trimmed and upper-cased, equals SAV, and false when there are no source lines
        /// or no payment rows.
        /// </summary>
        public bool isContainSAVPayment()
        {
            bool containSAV = false;

            if (this._lstReturnFlow == null || this._lstReturnFlow.Count == 0)
            {
                return containSAV;
            }

            string flow_no = this._lstReturnFlow[0].flow_no;

            DataTable dtPayFlows = RetailGlobal.Bll.GetSaleFlow(flow_no);

            if (dtPayFlows == null || dtPayFlows.Rows.Count <= 0)
            {
                return containSAV;
            }

            foreach (DataRow dr in dtPayFlows.Rows)
            {
                string v = SIString.TryStr(dr["pay_way"]);
                if (!string.IsNullOrEmpty(v) && v.Trim().ToUpper() == "SAV")
                {
                    containSAV = true;
                    break;
                }
            }

            return containSAV;
        }
    }
}

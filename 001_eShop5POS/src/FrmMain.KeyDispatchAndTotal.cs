using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using eShop5POS.BLL;
using eShop5POS.Commen;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using eShop5POS.MODEL;
using PubPromotionFunc;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        #region 按键功能
        private static readonly string[] SaleOnlyKeys = { "num", "prc", "dct", "can", "gdj", "ret", "cha", "giv", "tot", "rmb", "hkd", "usd", "cek", "cdt", "spay", "zfb", "yzf",
            "gwq", "lgq", "fkf", "chz", "jc", "qh", "splq", "pcxg", "zplq", "wrd", "smg", "caa", "gsh", "zkq", "hfspsj", "lyq", "dzc", "opu", "cfp", "dy", "jk" };
        /// <summary>
        /// 其他付款键进入结算时为 true：付款窗体打开后即选付款方式
        /// </summary>
        private bool _payOtherOnTOT = false;

        /// <summary>
        /// 按键功能：按 func_id 分派到各功能键
        /// </summary>
        public void CallKeyFunc(t_rm_function keyfunc)
        {
            if (keyfunc == null)
                return;
            string funcId = keyfunc.func_id.ToLower();
            if (_autoPosChecking)
            {
                ShowMessage("自助结算中,此功能不能使用");
                return;
            }
            if (_autoPos && funcId != "tot" && funcId != "vip" && funcId != "zzsy" && funcId != "zzst" && funcId != "plu" && funcId != "can")
            {
                ShowMessage("自助收银模式,此功能不能使用");
                return;
            }
            if (_lastKeyFunId != "num" || (keyfunc.func_id != "plu" && keyfunc.func_id != "zbm" && keyfunc.func_id != "bul" && keyfunc.func_id != "can"))
                _defaultItemQnty = 1;
            // 部类键：商品编号在 func_name
            if (keyfunc.func_id.StartsWith("IT") && keyfunc.type == '3')
            {
                funcId = "plu";
                _inputText = keyfunc.func_name;
                SetCursorText();
                ShowMessage("部类商品:" + _inputText);
            }
            // 盘点状态下不能用的销售键
            if (_posStatus != PosStatus.SALE && Array.IndexOf(SaleOnlyKeys, funcId) >= 0)
            {
                if (_posStatus == PosStatus.PD)
                    ShowMessage(Language.GetString("#0022"));
                return;
            }
            switch (funcId)
            {
                case "plu":
                    if (RetailGlobal.IsDemo && bindingSaleFlow.Count >= RetailGlobal.MaxSaleGoodsQtyInDemo)
                    {
                        MessageBox.Show(string.Format(Language.GetString("#02039"), _inputText), RetailGlobal.AppTitle);
                        ClearInput();
                        return;
                    }
                    if (_posStatus == PosStatus.PD)
                    {
                        if (bindingSaleFlow.Count > 800)
                        {
                            MessageBox.Show("最大可允许盘点商品不能超过800个", RetailGlobal.AppTitle);
                            ClearInput();
                            return;
                        }
                    }
                    int oldFlowCount = bindingSaleFlow.Count;
                    if (RetailGlobal.ZbmSearchFirst)
                    {
                        if (FunKeyZBM() == -2)
                            FunKeyPLU(false);
                    }
                    else if (FunKeyPLU(false) == -2)
                    {
                        FunKeyZBM();
                    }
                    // 录入商品后自动弹出数量
                    if (bindingSaleFlow.Count > oldFlowCount && RetailGlobal.IsAutoShowNum && !RetailGlobal.IsPrintAtOnce && !RetailGlobal.IsSumItem)
                    {
                        t_rm_saleflow curFlow = bindingSaleFlow.Current as t_rm_saleflow;
                        if (string.IsNullOrEmpty((curFlow.measure_type ?? "").Trim()))
                            curFlow.measure_type = "0";
                        if (curFlow.measure_type == "0")
                        {
                            IsInputNum = true;
                            FunKeyNum(curFlow);
                            IsInputNum = false;
                        }
                    }
                    break;
                case "zbm": FunKeyZBM(); break;
                case "num":
                    IsInputNum = true;
                    FunKeyNum(null);
                    IsInputNum = false;
                    break;
                case "wgt": FunKeyWGT(); break;
                case "dct": FunKeyDCT(); break;
                case "yhq": FunKeyYHQ(); break;
                case "gdj": FunKeyGDJ(); break;
                case "csed": FunKeyCSD(); break;
                case "reco":
                    if (RetailGlobal.Bll.GetSysParm("cashier_rec_data").Trim() == "1")
                        RecoverySaleData();
                    break;
                case "logq": LogDataQuery(); break;
                case "ret": FunKeyRET(); break;
                case "cha": FunKeyCHA(); break;
                case "tot": FunKeyTOT(""); break;
                case "rmb": FunKeyRMB(); break;
                case "hkd": FunKeyTOT("HKD"); break;
                case "usd": FunKeyTOT("USD"); break;
                case "cek": FunKeyTOT("CHQ"); break;
                case "cdt": FunKeyCRD(); break;
                case "spay": FunKeySPY(); break;
                case "zfb": FunKeyZFB(); break;
                case "yzf": FunKeyTOT("YZF"); break;
                case "wxf":
                    if (CurSaleWay == PosSaleWay.Sale && RetailGlobal.EnableCustScanPay)
                    {
                        FrmWXFSelect form = new FrmWXFSelect();
                        _needSpecial = false;
                        DialogResult dr = form.ShowDialog();
                        if (dr == DialogResult.Cancel || dr == DialogResult.None)
                            break;
                        _isWxfBarCode = dr == DialogResult.OK;
                    }
                    FunKeyWXF();
                    break;
                case "gua": break;      // 挂账要授权并选客户：在付款界面(PayWayForGua)，同 FrmMainNew
                case "csc":
                case "sco":
                    if (!RetailGlobal.ServerBll.TestConnection())
                    {
                        _needSpecial = false;
                        MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                        break;
                    }
                    if (funcId == "csc" && IsStudyPay("储值卡"))
                        break;
                    FunKeyTOT(funcId == "csc" ? "SAV" : "VIP");
                    break;
                case "gwq": FunKeyTOT("SHP"); break;
                case "lgq": FunKeyLGQ(); break;
                case "fkf":
                    // 其他付款：进入付款窗体后先选付款方式，再输入金额(付款窗体的 PayWayForOther)
                    _payOtherOnTOT = true;
                    FunKeyTOT("");
                    _payOtherOnTOT = false;
                    break;
                case "chz": SaveCardAdd(); break;
                case "faka":
                case "bal":
                case "ccd":
                    if (RetailGlobal.Bll.GetSysParm("TradeVersions").Trim() != "M")
                        break;
                    if (funcId == "faka") SaveCardMake();
                    else if (funcId == "bal") BalanceQuery();
                    else ChangeCard();
                    break;
                case "tchc": FunKeySuitChange(); break;
                case "opd": FunKeyOPD(); break;
                case "kzs":
                case "kzv":
                case "kzzt":
                    if (KzMemberFactory.EnableNewPayKeZhi)
                        KzMemberFactory.KezhiFunc(this, funcId == "kzs" ? "客至功能" : funcId == "kzv" ? "客至会员" : "客至订单自提");
                    break;
                case "vip": FunKeyVipSale(false, null); break;
                case "ord": ChangeCusOrderStatus(); break;
                case "opu": CusPickUp(); break;
                case "dwn": FunKeyDWN(); break;
                case "vsq": VipBillQuery(); break;
                case "vel": FunKeyVEL(); break;
                case "cfp": ValueTend(); break;
                case "jccz": JiCiRecharge(); break;
                case "jcxf": JiCiConsume(); break;
                case "dy": FunKeyDm(); break;
                case "jk": FunKeyJK(); break;
                case "jc":
                case "qh":
                    if (funcId == "jc") FunKeyJCModeSelect(); else FunKeyJTH();
                    if (RetailGlobal.SalesCtrlDB)
                    {
                        RetailGlobal.SaleMan = "9999";
                        SetSaleMan();
                    }
                    break;
                case "splq": GiftVipGoods(false); break;
                case "pcxg": ItemBarCodeModify(CurSaleWay); break;
                case "zplq": GiftVipCumalativeFullGiftGoods(false); break;
                case "wrd": FunKeyWRD(); break;
                case "smg": FunKeySMG(); break;
                case "stq": StockQuery(false); break;
                case "vipq": VipQuery(); break;
                case "caa": CashAccount(); break;
                case "gsh": FunKeyGsh(); break;
                case "chs": ChangeStock(); break;
                case "slq": FunKeyContiueWGT(); break;
                case "itq": ItemQuery(); break;
                case "chp": ChangePwd(); break;
                case "zkq": FunKeyZKQ(); break;
                case "hfspsj": RecoverGoodsSalePrice(); break;
                case "lyq": LeadingCertifiCate(); break;
                case "dzc": FunKeyDZC(); break;
                case "zzst":
                    if (_autoPos)
                        AutoPOS.AutoPOSManager.OpenSetting();
                    else
                        ShowMessage("自助模式下,才能进入自助收银设置");
                    break;
                case "chd": FunKeyCH(); break;
                case "ysd":
                case "ado": FunKeyPdjFlow(); break;
                case "cav": FunKeyCAVFlow(); break;
                case "certbs": CertBagSale(); break;
                case "ppk": PrePackage(); break;
                case "djgl":
                    string cashierNo = RetailGlobal.CashierNo;
                    string retMsg = "";
                    if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.CustAmt, ref retMsg))
                    {
                        MessageBox.Show(retMsg, RetailGlobal.AppTitle);
                        return;
                    }
                    break;
                case "yjdl": FunKeyLogin(); break;
                case "xsjf": OLScoreOrder(); break;
                case "netchg": ChangeNet(); break;
                case "can": FunKeyCAN(); break;
                case "prc": FunKeyPRC(); break;
                case "giv": FunKeyGIV(); break;
                case "mem": FunKeyMEM(); break;
                case "fjy":
                    if (RetailGlobal.ServerBll.TestConnection())
                        FunKeyFJY();
                    else
                    {
                        _needSpecial = false;
                        MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                    }
                    break;
                case "lok": FunKeyLOK(); break;
                case "dou": FunKeySaleMan(); break;
                case "mmo": FunKeyDoMemo(); break;
                case "zjm": ShowZjmPanel(); break;
                case "chk":
                    if (tblNum.Visible) ChangeItemSelect(); else ChangeKeyBoard();
                    break;
                case "rcp": Reception(); break;
                case "rcd": Record(); break;
                default:
                    // #XXX：自定义付款方式
                    if (funcId.Length > 1 && funcId[0] == '#')
                        FunKeyTOT(keyfunc.func_id.Substring(1));
                    break;
            }
            _lastKeyFunId = funcId;
            if (RetailGlobal.IsDoubleModule && ViceController.ViceManager.GetViceManager().IsOn)
            {
                ViceController.ViceManager.GetViceManager().EndPay();
                SendSellDataToViceOrEndSell();
            }
        }
        #endregion

        #region 换货
        /// <summary>
        /// 换货：输入原单号，选择退回的原单商品(退货行)，再录入换出的商品，结算时收付差额
        /// </summary>
        private void FunKeyCHA()
        {
            string cashierNo = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.ChangeItem, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return;
            }
            _returnSrcFlowNo = "";
            if (_posState != PosOpState.PLU && CurSaleWay != PosSaleWay.Sale)
            {
                ShowMessage(Language.GetString("#00126"));
                return;
            }
            // 无网络的销售不能进行换货
            if (!RetailGlobal.IsConnectonServer)
            {
                ShowMessage("联网状态才能换货！");
                return;
            }
            // 买单集里有商品时不能换货
            if (bindingSaleFlow.Count > 0)
            {
                ShowMessage(Language.GetString("#00127"));
                return;
            }
            _isOpenCusOrderFlow = false;
            FrmRetInputFlowNo frmFlowNo = new FrmRetInputFlowNo();
            _needSpecial = false;
            frmFlowNo.ShowDialog();
            if (frmFlowNo.IsCancel == false)
            {
                ShowMessage(Language.GetString("#00141"));
                return;
            }
            _returnSrcFlowNo = frmFlowNo.FlowNo;
            if (ReturnSrcFlowNo == "")
            {
                ShowMessage(Language.GetString("#00141"));
                return;
            }
            if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
            {
                _returnSrcFlowNo = RetailGlobal.Bll.GetFlowNo(_returnSrcFlowNo, true);
            }
            // 单号前4位为机构编号
            if (ReturnSrcFlowNo.Length > 4 && ReturnSrcFlowNo.Substring(0, 4) != RetailGlobal.BranchNo)
            {
                ShowMessage(string.Format("该单[{0}]不是本机构的单，换货不支持跨店！", ReturnSrcFlowNo));
                return;
            }
            string returnBillFlowNo = string.Empty;
            List<t_rm_payflow> payflows = RetailGlobal.Bll.GetReturnPay(RetailGlobal.BranchNo, ReturnSrcFlowNo, ref returnBillFlowNo);
            if (!string.IsNullOrEmpty(returnBillFlowNo))
                _returnSrcFlowNo = returnBillFlowNo;
            if (payflows == null || payflows.Count == 0)
            {
                ShowMessage(string.Format(Language.GetString("#0142"), ReturnSrcFlowNo));
                return;
            }
            RetInfo.PayWayDt = payflows;
            if (payflows.Exists(a => a.memo.Contains("外卖单")))
            {
                ShowMessage(string.Format("该单[{0}]是外卖单，必须要线上进行退单再下单！", ReturnSrcFlowNo));
                return;
            }
            if (payflows.Exists(a => a.flow_no == ReturnSrcFlowNo && a.sell_way == 'A') && payflows.Exists(a => a.memo.Contains("外送退单")))
            {
                ShowMessage(string.Format("该单[{0}]是外送单的退单，禁止换货！", ReturnSrcFlowNo));
                return;
            }
            // 退货单只有已回款、未退单的外送单能换货
            if (payflows.Exists(a => a.flow_no == ReturnSrcFlowNo && a.sell_way == 'B'))
            {
                if (!payflows.Exists(a => a.memo.Contains("外送")))
                {
                    ShowMessage(string.Format("该单[{0}]是退货单，不能换货！", ReturnSrcFlowNo));
                    return;
                }
                int cusSendFlag = RetailGlobal.ServerBll.GetCusSendStauts(RetailGlobal.BranchNo, ReturnSrcFlowNo);
                if (cusSendFlag < 0)
                {
                    ShowMessage(string.Format("该单[{0}]是外送单，必须联网换货！", ReturnSrcFlowNo));
                    return;
                }
                if (cusSendFlag == 0)
                {
                    ShowMessage(string.Format("该单[{0}]是外送单，必须先回款！", ReturnSrcFlowNo));
                    return;
                }
                int cntReturnPay = RetailGlobal.ServerBll.GetReturnPayByCustSend(RetailGlobal.BranchNo, ReturnSrcFlowNo);
                if (cntReturnPay < 0)
                {
                    ShowMessage(string.Format("该单[{0}]是外送单，必须联网换货！", ReturnSrcFlowNo));
                    return;
                }
                if (cntReturnPay == 0)
                {
                    ShowMessage(string.Format("该单[{0}]是外送单且已退单，禁止换货！", ReturnSrcFlowNo));
                    return;
                }
            }
            // 该单已被退货
            if (RetailGlobal.Bll.GetSysParm("pos_ret_more") != "1" && payflows.Exists(a => a.voucher_no == ReturnSrcFlowNo))
            {
                ShowMessage(string.Format(Language.GetString("#0144"), ReturnSrcFlowNo));
                return;
            }
            t_rm_payflow pf = payflows.Find(a => a.flow_no == ReturnSrcFlowNo);
            if (pf != null)
            {
                RetailGlobal.Record_Sheet_No = pf.record_no;
                if (!RetailGlobal.PosBackitemCrossBranch)
                {
                    RetailGlobal.StoreNo = pf.branch_no;
                    SetStoreInfo();
                }
            }
            // 原单有会员卡号时带入会员
            pf = payflows.Find(a => a.flow_no == ReturnSrcFlowNo && !string.IsNullOrEmpty(a.card_id));
            if (pf != null)
            {
                t_rm_vip_info vipinfo = CommonMethod.GetVipInfo(pf.card_id, 0, RetailGlobal.VipdctType);
                if (vipinfo != null)
                {
                    _vipInfo = vipinfo;
                    _vipSaleState = true;
                    SetVip();
                }
            }
            _lstReturnFlow = RetailGlobal.Bll.GetListRetSaleFlow(RetailGlobal.StoreNo, ReturnSrcFlowNo);
            // 寄存商品只换已领取的部分
            DataTable ds = RetailGlobal.ServerBll.GetYJCGoods(ReturnSrcFlowNo);
            if (ds != null && ds.Rows.Count > 0)
            {
                int flowId = 1;
                List<t_rm_saleflow> lstNewFlow = new List<t_rm_saleflow>();
                foreach (t_rm_saleflow item in _lstReturnFlow)
                {
                    string filter = "item_no='" + item.item_no.Trim().Replace("'", "''") + "' and sale_price='" + item.sale_price + "'";
                    if (!string.IsNullOrEmpty(item.item_barcode))
                        filter += " and item_barcode='" + item.item_barcode.Trim().Replace("'", "''") + "'";
                    DataTable dt = new DataView(ds.Copy(), filter, "", DataViewRowState.CurrentRows).ToTable();
                    if (dt.Rows.Count > 0)
                    {
                        decimal saleQty = item.sale_qnty - (Convert.ToDecimal(dt.Rows[0]["limit_qty"].ToString()) - Convert.ToDecimal(dt.Rows[0]["real_qty"].ToString()));
                        if (saleQty <= 0)
                            continue;
                        item.sale_qnty = saleQty;
                        item.sale_money = item.sale_price * saleQty;
                        item.flow_id = flowId;
                    }
                    lstNewFlow.Add(item);
                    flowId++;
                }
                if (lstNewFlow.Count <= 0)
                {
                    ShowMessage("未查找到可退货的未寄存商品！");
                    return;
                }
                _lstReturnFlow = lstNewFlow;
            }
            if (_lstReturnFlow == null || _lstReturnFlow.Count == 0)
            {
                ShowMessage(string.Format(Language.GetString("#0149"), ReturnSrcFlowNo));
                return;
            }
            RetailGlobal.BlSaleInstead = true;
            FrmReturnSelectPLU frmSelect = new FrmReturnSelectPLU(_lstReturnFlow, 0);
            _needSpecial = false;
            if (frmSelect.ShowDialog() != DialogResult.OK)
            {
                ShowMessage("取消退款操作！");
                return;
            }
            int prcPoint = Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1));
            int amtPoint = Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1));
            bool flag = false;
            StringBuilder sb = new StringBuilder();
            bool gTypeFlag = DiffSaleItem(_lstReturnFlow);
            // 退回的原单商品按退货方式录入
            _curSaleWay = PosSaleWay.Return;
            foreach (t_rm_saleflow item in _lstReturnFlow)
            {
                if (item.item_flag.Equals("0") || item.sale_qnty < 0)
                    continue;
                t_rm_saleflow itemInfo = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, item.item_no, item.sale_qnty, RetailGlobal.PrtItemName.Equals("4"), "0");
                if (itemInfo == null)
                    continue;
                // 淘汰的商品不能换货
                if (!RetailGlobal.IsReturnWash && itemInfo.item_saleflag == "2")
                {
                    sb.AppendFormat("{0}，", itemInfo.item_name);
                    flag = true;
                    continue;
                }
                if (ItemSnBLL.SnDialogByCHA(this, itemInfo) == DialogResult.No)
                    continue;
                // 批次商品选择批次
                if (itemInfo.stock_type == "P" && !IsOpenCusOrderFlow)
                {
                    FrmItemBarCodeSelect frmBatch = new FrmItemBarCodeSelect(itemInfo, CurSaleWay, new List<t_rm_saleflow>(), false);
                    bool tmpBatch = item.item_barcode.Trim().ToUpper() == TMPPC;
                    if (!tmpBatch && frmBatch.GetBatchCount() == 1)
                    {
                        itemInfo.item_barcode = frmBatch._itemBarCode;
                        itemInfo.produce_date = frmBatch._produceDate;
                        itemInfo.valid_date = frmBatch._validDate;
                    }
                    else
                    {
                        _needSpecial = false;
                        if (frmBatch.ShowDialog() != DialogResult.OK)
                        {
                            _curSaleWay = PosSaleWay.Sale;
                            RetailGlobal.BlSaleInstead = false;
                            bindingSaleFlow.Clear();
                            return;
                        }
                        if (tmpBatch && frmBatch._itemBarCode.Trim().ToUpper() == TMPPC)
                        {
                            ShowMessage("请输入正式批次号！");
                            return;
                        }
                        itemInfo.item_barcode = frmBatch._itemBarCode;
                        itemInfo.produce_date = frmBatch._produceDate;
                        itemInfo.valid_date = frmBatch._validDate;
                    }
                }
                // 原单传值
                itemInfo.source_price = Math.Round(item.source_price, prcPoint);
                itemInfo.sale_price = Math.Round(item.sale_price, prcPoint);
                itemInfo.sale_money = Math.Round(itemInfo.sale_qnty * itemInfo.sale_price, amtPoint);
                itemInfo.spec_flag = item.spec_flag;
                itemInfo.pref_amt = Math.Round(itemInfo.sale_qnty * (itemInfo.source_price - itemInfo.sale_price), amtPoint);
                itemInfo.counter_no = item.counter_no;
                itemInfo.sale_man = item.sale_man;
                itemInfo.sell_way = Convert.ToChar(PosSaleWay.Return);
                itemInfo.last_item_name = RetailGlobal.Bll.ItemNameFormat(itemInfo.item_no, itemInfo.item_name);
                itemInfo.card_id = item.card_id;
                itemInfo.card_no = item.card_no;
                itemInfo.spec_sheet_no = item.spec_sheet_no;
                // 批次由原销售单提供
                itemInfo.item_barcode = item.item_barcode;
                if (itemInfo.stock_type == "P")
                {
                    itemInfo.produce_date = item.produce_date;
                    itemInfo.valid_date = item.valid_date;
                }
                RetailGlobal.SaleMan = item.sale_man;
                itemInfo.flow_id = bindingSaleFlow.Count + 1;
                bindingSaleFlow.Add(itemInfo);
                if (RetailGlobal.IsPrintAtOnce)
                {
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    PrintAtOnceSaleRow(itemInfo, "", "", true, gTypeFlag);
                    RetailGlobal.PosPrinter.ClosePrinter();
                }
            }
            SetSaleMan();
            if (flag)
            {
                _needSpecial = false;
                MessageBox.Show(string.Format("商品[{0}]为淘汰商品,不能换货！", sb.ToString().TrimEnd('，')), RetailGlobal.AppTitle);
            }
            // 恢复为销售方式，再录入换出的商品
            _curSaleWay = PosSaleWay.Sale;
            if (bindingSaleFlow.Count > 0)
            {
                RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
            }
            SetTotalAmt();
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "换货:" + cashierNo, "换货:" + cashierNo, 1);
        }
        #endregion

        #region 付款键
        // 主界面的付款键进入结算，由付款窗体按该付款方式付清余额

        private void FunKeyRMB()
        {
            FunKeyTOT("RMB");
        }

        private void FunKeyCRD()
        {
            FunKeyTOT("CRD");
        }

        private void FunKeyZFB()
        {
            if (IsStudyPay("支付宝"))
                return;
            FunKeyTOT("ZFB");
        }

        private void FunKeySPY()
        {
            if (IsStudyPay("扫码付"))
                return;
            FunKeyTOT("SPay");
        }

        private void FunKeyWXF()
        {
            if (IsStudyPay("微信付"))
                return;
            FunKeyTOT("WXF");
        }

        /// <summary>
        /// 学习模式不能用第三方支付
        /// </summary>
        private bool IsStudyPay(string payName)
        {
            if (!RetailGlobal.IsStudyFlag)
                return false;
            _needSpecial = false;
            MessageBox.Show(string.Format(Language.GetString("#813"), payName), RetailGlobal.AppTitle);
            return true;
        }

        /// <summary>
        /// 领购券余额查询
        /// </summary>
        public void FunKeyLGQ()
        {
            if (!RetailGlobal.IsConnectonServer)
            {
                MessageBox.Show("断网情况下无法查看领购券信息", RetailGlobal.AppTitle);
                return;
            }
            if (string.IsNullOrEmpty(VipInfo.card_id) || VipInfo.card_id.Trim() == "")
            {
                MessageBox.Show("必须先录入会员才能查看领购券信息", RetailGlobal.AppTitle);
                return;
            }
            new FrmGWQAmtQuery(VipInfo, _listSaleFlow).ShowDialog();
        }
        #endregion

        #region 结算
        /// <summary>
        /// 进入结算：检查本单、执行结算前促销、重算金额，打开付款窗体
        /// </summary>
        private void FunKeyTOT(bool bOnLoading, string payWay = "")
        {
            string operId = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref operId, PosGrant.BillTOT, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return;
            }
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
                if (bindingSaleFlow.Count == 0 && (_curSaleWay == PosSaleWay.Return || IsReturnBySheet))
                {
                    ShowMessage(Language.GetString("#0015"));
                    ResetSaleState();
                    return;
                }
                // 无销售记录，直接切纸
                if (SaleTotalAmt == 0 && RetailGlobal.IsPrintAtOnce && _bIsPrintHeader)
                {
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
                    ShowMessage("当时未选择商品，不能结帐!");
                    return;
                }
                // 结算中再按结算：未付款时退出结算，恢复结算前的商品
                if (_posState == PosOpState.PAY)
                {
                    if (IsWRD || IsCHRD)
                    {
                        _backupSalesBeforeTOT.Clear();
                        bindingPayFlow.Clear();
                        bindingSaleFlow.Clear();
                        ResetSaleState();
                    }
                    if (bindingPayFlow.Count == 0 && RetailGlobal.IsTotRollBack)
                    {
                        ExitTOT();
                        return;
                    }
                    ShowMessage(Language.GetString("#0067"));
                    return;
                }
                decimal tmpDecAmt = 0;
                if (_curSaleWay == PosSaleWay.Sale || _curSaleWay == PosSaleWay.Return)
                {
                    _backupSalesBeforeTOT = new List<t_rm_saleflow>();
                    foreach (t_rm_saleflow flow in _listSaleFlow)
                    {
                        // 销售时退货行为负，退货时反之
                        bool minus = (flow.sell_way == 'B') != (CurSaleWay == PosSaleWay.Return);
                        tmpDecAmt += minus ? -flow.sale_money : flow.sale_money;
                        _backupSalesBeforeTOT.Add(flow.Clone() as t_rm_saleflow);
                    }
                }
                if (Math.Abs(_saleTotalAmt - tmpDecAmt) > 10)
                {
                    MessageBox.Show("本笔交易总计金额:" + _saleTotalAmt + "与销售流水汇总金额:" + tmpDecAmt + "相差较大,如有异常请尝试取消该笔交易，重新登录再销售！否则可能引起数据异常");
                }
                if (_curSaleWay == PosSaleWay.Sale && !IsReturnBySheet && !(IsWRD && _isWNew) && !IsCHRD)
                {
                    try
                    {
                        string vipGrade = _vipSaleState ? VipInfo.card_type : "";
                        if (!_vipSaleState && MemberKeZhi != null && MemberKeZhi.discountflag != "1")
                        {
                            vipGrade = MemberKeZhi.levelCode;
                        }
                        // 恢复售价时不再执行促销，只执行整单满额
                        if (!_recoverGoodsSalePrice)
                        {
                            PubPromotionMain.PGAmtBeforeTOT(_listSaleFlow, vipGrade);
                            SaleFormRules.MSAmtBeforeTOT(_listSaleFlow, vipGrade);
                        }
                        SaleFormRules.FullAmtBeforeTOT(_listSaleFlow, vipGrade, _vipInfo);
                    }
                    catch (Exception ee)
                    {
                        MessageBox.Show(ee.Message, RetailGlobal.AppTitle);
                        Gfunc.WriteErrorLog(ee.ToString());
                        return;
                    }
                }
                // 防止出现价格为负数的情况
                if (RetailGlobal.ReturnSaleMoney)
                {
                    ResetSaleFlowData();
                }
                else
                {
                    RecalcSaleFlowMoney();
                }
                bindingSaleFlow.ResetBindings(false);
                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                GvSaleFlow.Refresh();
                SetTotalAmt();
                WriteTotLog("进入结算");
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "", Language.GetString("#02026"), 2);
            }
            // 按单退货时，可终止原单赠送的礼券
            if (RetailGlobal.IsConnectonServer && _curSaleWay == PosSaleWay.Return && _IsReturnBySheet && !string.IsNullOrEmpty(_returnSrcFlowNo))
            {
                DataTable giftDt = RetailGlobal.ServerBll.GetGiftCertInfoBySaleFlowNo(_returnSrcFlowNo);
                if (giftDt != null && giftDt.Select("giftcert_status='可用'").Length > 0)
                {
                    RetailGlobal.GiftCertNos_Ter = "";
                    if (MessageBox.Show("原单小票有赠送礼券，退货时是否终止礼券使用？", RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        FrmGiftCertShow frm = new FrmGiftCertShow(giftDt);
                        _needSpecial = false;
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            RetailGlobal.GiftCertNos_Ter = frm._strLYQ;
                        }
                    }
                }
            }
            if (!RetailGlobal.IsOpenDrawerAfterPay)
                OpenCashbox(true);
            SetPosState(PosOpState.PAY);
            CalcBalancePayAmt();
            CheckUpload();
            GetResultField();
            if (_showWarnForm)
                SpecialInfoShow();
            using (FrmPay frmpay = new FrmPay(this, bOnLoading, payWay))
            {
                if (_payOtherOnTOT)
                    frmpay.Shown += delegate { frmpay.PayWayForOther(); };
                _needSpecial = false;
                frmpay.ShowDialog();
                if (_autoPos)
                {
                    AutoPOS.AutoPOSManager.ShowAutoPos();
                }
                // 付款窗体中扫到的商品码回到主界面录入
                string tempStr = frmpay.ScanText;
                if (!string.IsNullOrEmpty(tempStr) && tempStr.Trim().Length > 2)
                {
                    InputText = tempStr;
                    FunKeyPLU(true);
                }
            }
        }

        /// <summary>
        /// 退出结算：恢复结算前备份的商品，删除本次赠送的礼券
        /// </summary>
        private void ExitTOT()
        {
            if (_backupSalesBeforeTOT != null && _backupSalesBeforeTOT.Count > 0)
            {
                _listSaleFlow.Clear();
                foreach (t_rm_saleflow flow in _backupSalesBeforeTOT)
                {
                    _listSaleFlow.Add(flow.Clone() as t_rm_saleflow);
                }
                bindingSaleFlow.ResetBindings(true);
                bindingSaleFlow.MoveLast();
                GvSaleFlow.Refresh();
                SetTotalAmt(true, true);
            }
            if (!RetailGlobal.IsPrintAtOnce && !RetailGlobal.IsPrtAfterPay)
                RetailGlobal.IsPrintAtOnce = true;
            if (RetailGlobal.GiftTempStr != "")
            {
                string s = "'" + string.Join("','", RetailGlobal.GiftTempStr.Split(',')) + "'";
                RetailGlobal.ServerBll.DeleteGiftCertNo(s);
                RetailGlobal.GiftTempStr = "";
                WriteTotLog("删除赠送礼券：" + s);
            }
            SetPosState(PosOpState.PLU);
            ShowMessage(Language.GetString("#0344"));
            WriteTotLog("退出结算");
        }

        private void WriteTotLog(string memo)
        {
            RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel()
            {
                sheetNo = Gfunc.GetFlowNo(false),
                operType = "TOT",
                money = 0,
                strMemo = memo,
                operId = RetailGlobal.CashierNo,
                itemNo = "",
                salePrice = 0,
                isGenFlowNo = false
            });
        }

        /// <summary>
        /// 重排行号，按售价×数量重算金额与优惠
        /// </summary>
        private void RecalcSaleFlowMoney()
        {
            int amtPoint = Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1));
            int flowId = 1;
            foreach (t_rm_saleflow saleFlow in _listSaleFlow)
            {
                saleFlow.flow_id = flowId++;
                saleFlow.source_money = Math.Round(saleFlow.source_price * saleFlow.sale_qnty, amtPoint);
                // 按单退货沿用原单金额
                if (!(CurSaleWay == PosSaleWay.Return && IsReturnBySheet) || saleFlow.sale_money == 0)
                {
                    saleFlow.sale_money = Math.Round(saleFlow.sale_price * saleFlow.sale_qnty, amtPoint);
                }
                saleFlow.pref_amt = Math.Round(saleFlow.source_money - saleFlow.sale_money, amtPoint);
                // 称重商品的金额按设定的小数位
                if (saleFlow.IsFreshItem && string.IsNullOrEmpty(saleFlow.spec_flag) && saleFlow.sell_way != 'C' && RetailGlobal.IsWeightXSW)
                {
                    bool weightGoods = saleFlow.BarcodeType == EnumBarcodeType.WeightGoods;
                    saleFlow.sale_money = Math.Round(weightGoods ? saleFlow.sale_price * saleFlow.sale_qnty : saleFlow.sale_money, RetailGlobal.WeightXSW, MidpointRounding.AwayFromZero);
                    saleFlow.source_money = weightGoods
                        ? Math.Round(saleFlow.source_price * saleFlow.sale_qnty, RetailGlobal.WeightXSW, MidpointRounding.AwayFromZero)
                        : Math.Round(saleFlow.source_money, RetailGlobal.WeightXSW);
                }
            }
        }

        /// <summary>
        /// 上传程序未运行且有积压的流水时，提示重启上传程序
        /// </summary>
        private void CheckUpload()
        {
            try
            {
                if (!RetailGlobal.IsConnectonServer)
                    return;
                DateTime earlyPayTime = RetailGlobal.Bll.GetEarliestUnUploadPayflowTime();
                Process[] procList = Process.GetProcessesByName("EVMETOR.bakbsTransfer");
                if ((procList != null && procList.Length > 0) || earlyPayTime == DateTime.MaxValue)
                    return;
                int uploadTimeSep = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "transfer_time", "1", RetailGlobal.InitFile), 1);
                if ((RetailGlobal.DefDateTime - earlyPayTime).Minutes <= uploadTimeSep * 2)
                    return;
                if ((DateTime.Now - RetailGlobal.CheckDefDateTime).Minutes < 30 && RetailGlobal.CheckDefDateTime != DateTime.MaxValue)
                    return;
                _needSpecial = false;
                if (!Gfunc.UploadData() && MessageBox.Show("数据传输程序已停止工作。\r\n为确保数据能成功同步至服务器，是否尝试重新启动数据传输程序！",
                        RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Gfunc.UploadData();
                }
                RetailGlobal.CheckDefDateTime = DateTime.Now;
            }
            catch
            {
            }
        }
        #endregion
    }
}

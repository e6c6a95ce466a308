using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using eShop5POS.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        #region 付款界面用
        /// <summary>
        /// 专卖店用：改变价格只影响结算后及日结，故单开一个属性
        /// </summary>
        public decimal SaleTotalPreAmtForMisara { get; set; }

        public t_rm_last_sheet LastSheetInfo
        {
            get { return _lastSheetInfo; }
        }

        public string CustSendFlowNo
        {
            get { return _custSendFlowNo; }
            set { _custSendFlowNo = value; }
        }

        /// <summary>
        /// 优惠金额：(原价-售价)×数量，退货行为负
        /// </summary>
        public decimal GetDisAmt()
        {
            decimal discount = 0m;
            foreach (t_rm_saleflow flow in _listSaleFlow)
            {
                if (flow.sale_price != flow.source_price)
                {
                    discount += (flow.source_price - flow.sale_price) * flow.sale_qnty * (flow.sell_way == 'B' ? -1 : 1);
                }
            }
            return SIString.TryDec(discount.ToString("0.00"));
        }

        /// <summary>
        /// 按单退货的原单是否用储值卡(SAV)付款
        /// </summary>
        public bool isContainSAVPayment()
        {
            if (_lstReturnFlow == null || _lstReturnFlow.Count == 0)
                return false;
            DataTable dtPayFlows = RetailGlobal.Bll.GetSaleFlow(_lstReturnFlow[0].flow_no);
            if (dtPayFlows == null)
                return false;
            foreach (DataRow dr in dtPayFlows.Rows)
            {
                if (SIString.TryStr(dr["pay_way"]).Trim().ToUpper() == "SAV")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 会员赠品行(spec_flag "vipzs|id")回写服务器为已领
        /// </summary>
        public void UpdateVipGiftGoodsStatus()
        {
            string ids = string.Join(",", GetGiftFlowIds("vipzs", (sale, id) => "'" + id + "'"));
            if (ids != "")
            {
                NewPosService().UpdateVipGiftGoodsStatus(ids, RetailGlobal.CashierNo, RetailGlobal.BranchNo);
            }
        }

        /// <summary>
        /// 会员累计赠品行(spec_flag "vipljzs|id")回写服务器：卡号|id|商品|数量，以 & 分隔
        /// </summary>
        public void SaveVipCumalativeFullGiftGoods()
        {
            string ids = string.Join("&", GetGiftFlowIds("vipljzs", (sale, id) => _vipInfo.card_id + "|" + id + "|" + sale.item_no + "|" + sale.sale_qnty.ToString()));
            if (ids != "")
            {
                NewPosService().SaveVipCumalativeFullGiftGoods(ids, RetailGlobal.CashierNo, RetailGlobal.BranchNo, RetailGlobal.SaleMan);
            }
        }

        /// <summary>
        /// 本单(非退货、有会员、联网时)赠品行的记录
        /// </summary>
        private List<string> GetGiftFlowIds(string kind, System.Func<t_rm_saleflow, string, string> format)
        {
            List<string> ids = new List<string>();
            if (CurSaleWay == PosSaleWay.Return || _vipInfo == null || !RetailGlobal.ServerBll.TestConnection())
                return ids;
            foreach (t_rm_saleflow sale in _listSaleFlow)
            {
                string[] spec = (sale.spec_flag ?? "").Trim().Split('|');
                if (spec.Length > 1 && spec[0] == kind)
                {
                    ids.Add(format(sale, spec[1]));
                }
            }
            return ids;
        }

        private static WebServicePosInfo.PosService NewPosService()
        {
            WebServicePosInfo.PosService posService = new WebServicePosInfo.PosService();
            posService.Url = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebPosServicePath);
            return posService;
        }

        /// <summary>
        /// 打印挂账回款凭证
        /// </summary>
        public bool PrintGZHK()
        {
            List<PrintString> prtList = new List<PrintString>();
            prtList.Add(new PrintString("==========挂账回款凭证======="));
            prtList.Add(new PrintString(string.Format("收银台号：{0}", RetailGlobal.PosId)));
            prtList.Add(new PrintString(string.Format("操作时间：{0}", RetailGlobal.DefDateTime.ToString("yyyy-MM-dd  HH:mm:ss"))));
            for (int i = 0; i < DtGzPay.Rows.Count; i++)
            {
                if (i == 0)
                    prtList.Add(new PrintString("交易编号："));
                prtList.Add(new PrintString(string.Format("{0,2}{1,20}, {2,8}", "", SIString.TryStr(DtGzPay.Rows[i]["flow_no"]).Trim(),
                    SIString.TryDec(DtGzPay.Rows[i]["pay_amt0"]).ToString("###0.00"))));
            }
            PrintOut(prtList);
            PrintPayInfo(_listPayFlow, _listSaleFlow, false, false);
            prtList.Clear();
            prtList.Add(new PrintString(string.Format("收 银 员：{0}({1})", RetailGlobal.CashierNo, RetailGlobal.CashierNo == null ? "" : RetailGlobal.CashierName)));
            prtList.Add(new PrintString(string.Format("门店编码：{0}", RetailGlobal.BranchNo)));
            prtList.Add(new PrintString("签    收："));
            PrintOut(prtList);
            if (RetailGlobal.PosPrinter.IsWindowPrinter || (RetailGlobal.IsUseScaleAPI && RetailGlobal.EvmetorBalanceFactory.IsPCPrinter))
            {
                // 走纸：末行用 "." 代替空行
                for (int n = 0; n < RetailGlobal.NumPrinterNL; n++)
                {
                    _listWinPrtStr.Add(new t_pos_printer_out { BigFont = false, Text = n + 1 == RetailGlobal.NumPrinterNL ? "." : "\r\n" });
                }
                if (RetailGlobal.PosPrinter.IsWindowPrinter)
                {
                    RetailGlobal.PosPrinter.PrintOut(_listWinPrtStr);
                }
                else
                {
                    List<EVMETOR.Balance.EVMETORPrintString> scaleList = new List<EVMETOR.Balance.EVMETORPrintString>();
                    foreach (t_pos_printer_out p in _listWinPrtStr)
                    {
                        scaleList.Add(new EVMETOR.Balance.EVMETORPrintString { IsBigSize = p.BigFont, PrtSrt = p.Text });
                    }
                    RetailGlobal.EvmetorBalanceFactory.Print(scaleList);
                }
                _listWinPrtStr.Clear();
            }
            else
            {
                RetailGlobal.PosPrinter.FooterEmptyLine();
                RetailGlobal.PosPrinter.PrintCut();
            }
            RetailGlobal.PosPrinter.ClosePrinter();
            RetailGlobal.IsTOTConnectonServer = false;
            return true;
        }
        #endregion
    }
}

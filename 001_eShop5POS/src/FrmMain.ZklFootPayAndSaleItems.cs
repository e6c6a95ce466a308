/*
 * Builds the text lines of a point-of-sale receipt and sends them to the printer through PrintOut.
 * PrintFootForZkl prints a header block with the till, sheet number, time, address and phone of
 * the branch. GetPayInfo only returns one string per payment row, and the caller prints them.
 * PrintSaleItemForZkl and PrintSaleItemJCForZkl print one block per sale row and end with a dashed
 * rule. PrintTitleSolidForZkl builds the star-framed title line. Widths all come from RetailGlobal
 * settings (PrtLen, InfoLen, PayWayLen, PayLen, ItemLen), and CurSaleWay chooses between the sale
 * and return wording and signs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using eShop5POS.MODEL;
using eShop5POS;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using PubWShopFunc;
using AutoPosAPI;
using EVMETOR.MODEL;
using ICSharpCode.SharpZipLib.Zip;
using PubWShopForm;
using EVMETOR.ESHOP5.Kezhi;
using t_rm_saleflow = EVMETOR.MODEL.t_rm_saleflow;
using t_rm_payflow = eShop5POS.MODEL.t_rm_payflow;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMain : Form,IFrmMain
    {
        /// <summary>
        /// 打印小票附加信息
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <param name="listPayFlow"></param>
        /// <param name="isRePrint"></param>
        /// <returns></returns>
        public bool PrintFootForZkl(List<t_rm_saleflow> listSaleFlow, List<t_rm_payflow> listPayFlow, bool isRePrint = false)
        {
            string operId = String.Empty;
            string branchNo = String.Empty;
            string storeNo = String.Empty;
            string saleMan = String.Empty;
            string flowNo = String.Empty;
            string randNo = String.Empty;
            string address = String.Empty;
            string tel = String.Empty;
            DateTime defDateTime;
            // Stays true only when both lists are non-null and hold at least one row. Only then
            // are the header values read from the stored flows. Otherwise they come from the live
            // session in RetailGlobal.
            bool fuhelei = true;
            if (listPayFlow == null)
            {
                fuhelei = false;
            }
            else if (listPayFlow.Count < 1)
            {
                fuhelei = false;
            }
            if (listSaleFlow == null)
            {
                fuhelei = false;
            }
            else if (listSaleFlow.Count < 1)
            {
                fuhelei = false;
            }

            if (fuhelei)
            {
                // The header uses the first pay row for branch, salesman, cashier, time and sheet
                // numbers. It uses the first sale row only for the store number.
                t_rm_payflow entity = listPayFlow[0];
                t_rm_saleflow entitySaleFlow = listSaleFlow[0];

                branchNo = entity.branch_no;
                // The branch number is shortened to 4 characters by SubChar before the name and
                // address lookups use it.
                branchNo = SIString.SubChar(branchNo, 4);
                string sBN = RetailGlobal.Bll.GetBranchName(branchNo);
                storeNo = SIString.TryStr(entitySaleFlow.branch_no).Trim();
                string sSN = RetailGlobal.Bll.GetBranchName(storeNo);
                saleMan = SIString.TryStr(entity.sale_man).Trim();
                string sSale = RetailGlobal.Bll.GetSalerName(saleMan);
                operId = entity.oper_id;
                string sOperName = RetailGlobal.Bll.GetCashierName(operId);
                defDateTime = entity.oper_date;
                flowNo = entity.flow_no;
                randNo = entity.rdm_no;
            }
            else
            {
                branchNo = RetailGlobal.BranchNo;
                string sBN = RetailGlobal.Bll.GetBranchName(branchNo);
                storeNo = RetailGlobal.StoreNo;
                string sSN = RetailGlobal.Bll.GetBranchName(storeNo);
                saleMan = RetailGlobal.SaleMan;
                string sSale = RetailGlobal.Bll.GetSalerName(saleMan);
                operId = RetailGlobal.CashierNo;
                string sOperName = RetailGlobal.Bll.GetCashierName(operId);
                // With no stored flows, a sheet number and random number are generated, so a
                // reprint through this path does not carry the original numbers.
                flowNo = Gfunc.GetFlowNo();
                randNo = Gfunc.GetRandNo();
                defDateTime = RetailGlobal.DefDateTime;
            }
            DataTable branchInfoTable = RetailGlobal.Bll.GetBranchInfoByBike(branchNo);
            // An empty lookup table leaves address and tel as empty strings, and the address and
            // phone lines still print with just their labels.
            if (branchInfoTable.Rows.Count > 0)
            {
                // A DBNull cell is not null, so this test passes for it, but DBNull.ToString()
                // gives an empty string. The printed value is blank either way.
                address = branchInfoTable.Rows[0]["address"]!=null? branchInfoTable.Rows[0]["address"].ToString():"";
                tel= branchInfoTable.Rows[0]["branch_tel"] != null ? branchInfoTable.Rows[0]["branch_tel"].ToString():"";
            }
            decimal leftAmount = this.SaleTotalAmt;
            decimal leftPreAmount = this.SaleTotalPreAmt;

            decimal fGoodSaleQty = 0;
            decimal fZPSaleQty = 0;
            // A null sale list is replaced by an empty one, so the totals below stay at zero
            // instead of the loop throwing.
            foreach (t_rm_saleflow saleflow in listSaleFlow ?? new List<t_rm_saleflow>())
            {


                // Rows with sell_way 'B' count against the goods quantity. For example, a sold
                // quantity of 3 and a 'B' row of 1 give a net 2.
                if (saleflow.sell_way == 'B')
                {
                    fGoodSaleQty -= saleflow.sale_qnty;
                }
                else
                {
                    fGoodSaleQty += saleflow.sale_qnty;

                }

                // Only lines sold at their source price are summed here. Each line amount is
                // rounded to the number of decimals given by the second character of
                // PosSaleAmtPointF. For example, if that character is '2', then 3 × 1.335 = 4.005
                // becomes 4.01 under decimal's default banker's rounding (4.005 is not exactly
                // halfway at the second place).
                if (saleflow.sale_price == saleflow.source_price)
                {
                    fZPSaleQty += Math.Round(saleflow.sale_price * saleflow.sale_qnty,
                                           Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                }


            }


            decimal balancePayAmt = 0;
            if (listPayFlow == null || listPayFlow.Count <= 0)
            {
                balancePayAmt = this.BalancePayAmt;
            }
            else
            {
                // The last pay row decides the balance. Contains is a plain substring test on the
                // slash-separated list, so "CRD" matches. With AllPayWAY off, BalancePayAmt is
                // always used.
                string payWay = listPayFlow[listPayFlow.Count - 1].pay_way;
                if ((RetailGlobal.AllPayWAY) && ("/CHQ/CRD/SAV/ZFB/WXF".Contains(payWay)))
                {
                    balancePayAmt = this.BalanceAllPayAmt;
                }
                else
                {
                    balancePayAmt = this.BalancePayAmt;
                }
            }

            // For a return, the amounts are forced negative whatever sign they arrive with.
            // SaleTotalPreAmt is also forced negative in place on the form's own property.
            if (this.CurSaleWay == PosSaleWay.Return)
            {
                leftAmount = -Math.Abs(leftAmount);
                leftPreAmount = -Math.Abs(leftPreAmount);
                SaleTotalPreAmt = -Math.Abs(SaleTotalPreAmt);

            }
            List<PrintString> listContent = new List<PrintString>();

            // With index 1 the title is a full row of stars rather than the worded title. Taking
            // [0] needs that list to be non-empty.
            listContent.Add(this.PrintTitleSolidForZkl(true, 1)[0]);

            string temp = "收款员:";
            temp = temp + operId + " ";
            string tempTitle = "收款机:";
            tempTitle = tempTitle + RetailGlobal.PosId.Trim() + " ";



            // Each PrintHeaderDetail call adds one row with a left text and a right text. Here the
            // left is the cashier id and the right is the till id.
            this.PrintHeaderDetail(listContent, temp, tempTitle);

            string temp1 = "";
            string tempTitle1 = "";
            // The sheet number and the time print only when their RetailGlobal switches are on.
            // Otherwise the row is passed two empty strings.
            if (RetailGlobal.PrintSheetNo)
            {
                temp1 = "NO." + flowNo;
            }
            if (RetailGlobal.PrintTime)
            {
                if (RetailGlobal.PrintTimeSecond)
                {
                    tempTitle1 = defDateTime.ToString("yyyy.MM.dd HH:mm:ss");
                }
                else
                {
                    tempTitle1 = defDateTime.ToString("yyyy.MM.dd HH:mm");
                }
            }

            this.PrintHeaderDetail(listContent, temp1, tempTitle1);

            temp1 = "地址:";
            tempTitle1 = "";
            temp1 = temp1 + address + " ";
            this.PrintHeaderDetail(listContent, temp1, tempTitle1);

            temp1 = "电话:";
            tempTitle1 = "";
            temp1 = temp1 + tel + " ";
            this.PrintHeaderDetail(listContent, temp1, tempTitle1);


            // The header is printed immediately, and the method returns true whenever it reaches
            // this point.
            this.PrintOut(listContent);
            return true;
        }

        /// <summary>
        /// 获取打印支付信息
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <param name="listPayFlow"></param>
        /// <param name="isRePrint"></param>
        /// <returns></returns>
        public List<string> GetPayInfo(List<t_rm_saleflow> listSaleFlow, List<t_rm_payflow> listPayFlow, bool isRePrint = false)
        {
            string operId = String.Empty;

            decimal dPayAmt = 0;

            string strValue = string.Empty;
            string strValueName = string.Empty;
            string strValue2 = string.Empty;
            string pay_way_name = string.Empty;
            int iPayWay = 0;
            int iPayAmt = 0;

            //格式化打印头
            strValueName = Gfunc.PrintStrAlign(strValueName, RetailGlobal.InfoLen, TextAlign.Left);
            // result_value holds the latest formatted payment line. It is reused across loop
            // iterations, so each row overwrites it.
            string result_value = string.Empty; //显示在临时标签上的文字
            decimal lev_pay = 0;//vip小额免密支付
            // When the small VIP payment option is on, the LEV amounts from all rows are added up
            // first. That total is later taken off each refund or change amount. listPayFlow must
            // be non-null here and in the loop below.
            if (RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1") //如果销售中启用vip小额支付,要找出支付方式为vip的总金额
            {
                foreach (t_rm_payflow row in listPayFlow)
                {
                    if (row.pay_way == "LEV")
                    {
                        lev_pay += row.pay_amount;    
                    }
                }
            }
            List<String> listPrintLines = new List<String>();
            //直接打印出付款信息
            foreach (t_rm_payflow payflow in listPayFlow)
            {
                String saleWay = payflow.pay_way.Trim().ToUpper();

                //如果找零打印关闭，则不打印找零信息
                if ((saleWay == "CHG") && (!RetailGlobal.PosPrtChange))
                {
                    continue;
                }
                if (saleWay.ToUpper() == "GIF")
                {
                    continue;
                }
                KzMemberFactory.IsKezhiPay(saleWay);
                // The four scan-pay codes get fixed display names. The name is written onto the
                // pay row object itself, so the caller's list is changed as well.
                if (payflow.pay_way.ToUpper() == "SPY")
                {
                    payflow.pay_name = "扫码付";
                }
                if (payflow.pay_way.ToUpper() == "SWX")
                {
                    payflow.pay_name = "扫码付_微信";
                }
                if (payflow.pay_way.ToUpper() == "SZF")
                {
                    payflow.pay_name = "扫码付_支付宝";
                }
                if (payflow.pay_way.ToUpper() == "SUP")
                {
                    payflow.pay_name = "扫码付_云闪付";
                }
                // A sell_way of "D" marks a refund row. Its line uses column widths that default
                // to 20 and 10, and positive PayWayLen or PayLen settings replace them.
                if (payflow.sell_way.ToString().Trim() == "D")  //退款
                {
                    iPayWay = 20;
                    iPayAmt = 10;
                    if (RetailGlobal.PayWayLen > 0)
                        iPayWay = RetailGlobal.PayWayLen;
                    if (RetailGlobal.PayLen > 0)
                        iPayAmt = RetailGlobal.PayLen;

                    dPayAmt = payflow.pay_amount;

                    strValue = Language.GetString("#0218");

                    if (RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1")
                        dPayAmt -= lev_pay;

                    strValue = Gfunc.PrintStrAlign(strValue, RetailGlobal.InfoLen, TextAlign.Left);
                    // When OtherPayZh is on and the coin is not RMB, the converted amount is
                    // printed under a fixed label instead of the pay name and the raw amount.
                    if (RetailGlobal.OtherPayZh && payflow.coin_no != "RMB")
                    {
                        pay_way_name = Gfunc.PrintStrAlign("折合人民币", iPayWay, TextAlign.Left);
                        decimal dConvertPayAmt = payflow.convert_amt;
                        strValue2 = Gfunc.PrintStrAlign(dConvertPayAmt.ToString("##0.00"), iPayAmt, TextAlign.Right);
                    }
                    else
                    {
                        pay_way_name = Gfunc.PrintStrAlign(SIString.TryStr(payflow.pay_name).Trim(), iPayWay, TextAlign.Left);
                        strValue2 = Gfunc.PrintStrAlign(dPayAmt.ToString("##0.00"), iPayAmt, TextAlign.Right);
                    }
                    strValue = strValue + pay_way_name + strValue2;
                    // If the line fits the paper width, it is padded to PrtLen.
                    // Otherwise it is cut to PrtLen.
                    if (RetailGlobal.PrtLen > RetailGlobal.InfoLen + iPayWay + iPayAmt)
                    {
                        strValue = Gfunc.PrintStrAlign(strValue, RetailGlobal.PrtLen, TextAlign.Left);

                    }
                    else
                    {
                        strValue = SIString.SubChar(strValue, RetailGlobal.PrtLen);

                    }
                    if (!(RetailGlobal.IsCustSend && RetailGlobal.IsCustSendPrint))
                        listPrintLines.Add(strValue);
                }
                else //付款
                {
                    // When a row carries change and PosPrtChg is on, a change line is built with
                    // the same default widths as the refund line. The divide by coin_rate needs a
                    // non-zero rate.
                    if (payflow.chg_amt > 0 && RetailGlobal.PosPrtChg)
                    {
                        iPayWay = 20;
                        iPayAmt = 10;
                        if (RetailGlobal.PayWayLen > 0)
                            iPayWay = RetailGlobal.PayWayLen;
                        if (RetailGlobal.PayLen > 0)
                            iPayAmt = RetailGlobal.PayLen;

                        dPayAmt = payflow.chg_amt;
                        strValue = Language.GetString("#0218");
                        if (RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1")
                            dPayAmt -= lev_pay;
                        strValue = Gfunc.PrintStrAlign(strValue, RetailGlobal.InfoLen, TextAlign.Left);

                        pay_way_name = Gfunc.PrintStrAlign(SIString.TryStr(payflow.pay_name).Trim(), iPayWay, TextAlign.Left);
                        strValue2 = Gfunc.PrintStrAlign(dPayAmt.ToString("##0.00"), iPayAmt, TextAlign.Right);
                        if (RetailGlobal.OtherPayZh)
                        {
                            pay_way_name = Gfunc.PrintStrAlign("人民币现金", iPayWay, TextAlign.Left);
                            strValue = strValue + pay_way_name + strValue2;
                        }
                        else
                        {
                            var convertPayAmt = Math.Round(dPayAmt / payflow.coin_rate, 2);
                            strValue2 = Gfunc.PrintStrAlign(convertPayAmt.ToString("##0.00"), iPayAmt, TextAlign.Right);
                            strValue = strValue + pay_way_name + strValue2;
                        }
                        if (RetailGlobal.PrtLen > RetailGlobal.InfoLen + iPayWay + iPayAmt)
                        {
                            strValue = Gfunc.PrintStrAlign(strValue, iPayWay, TextAlign.Left);

                        }
                        else
                        {
                            strValue = SIString.SubChar(strValue, RetailGlobal.PrtLen);

                        }

                    }

                    // Every paying row ends up here, whether or not a change line was built above.
                    // The pay name is padded to PayWayLen.
                    pay_way_name = SIString.TryStr(payflow.pay_name).Trim();

                    // Two delivery-platform pay names get a suffix noting that the delivery fee is
                    // included.
                    if (pay_way_name == "美团支付" || pay_way_name == "饿了么")
                        pay_way_name += "(含配送费)";
                    pay_way_name = Gfunc.PrintStrAlign(pay_way_name, RetailGlobal.PayWayLen, TextAlign.Left);

                    // The printed amount is the change converted by coin_rate and rounded, plus
                    // pay_amount. For example, change 2, rate 1 and pay_amount 50 give 52.00. When
                    // PosPrtChg is off, only pay_amount is shown.
                    dPayAmt = Math.Round(payflow.chg_amt / payflow.coin_rate, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1))) + payflow.pay_amount;
                    if (RetailGlobal.PosPrtChg)
                        strValue2 = Gfunc.PrintStrAlign(dPayAmt.ToString("#######0.00"), RetailGlobal.PayLen, TextAlign.Right);
                    else
                        strValue2 = Gfunc.PrintStrAlign(payflow.pay_amount.ToString("#######0.00"), RetailGlobal.PayLen, TextAlign.Right);

                    bool multiLine = false;
                    // Widths are measured in bytes of the default encoding, so a character that
                    // encodes to two bytes takes two columns.
                    int byteCount = Encoding.Default.GetByteCount(strValueName + pay_way_name + strValue2);

                    // When the line is short it is padded between name and amount. For example,
                    // PrtLen 32 and a byte count of 26 insert 6 spaces. When it is too long and
                    // the label column is non-blank, the label goes on its own line and the rest
                    // is right-aligned.
                    if (RetailGlobal.PrtLen > byteCount)
                        result_value = strValueName + pay_way_name + "".PadLeft(RetailGlobal.PrtLen - byteCount,' ') + strValue2;
                    else if (RetailGlobal.PrtLen == byteCount)
                        result_value = strValueName + pay_way_name + strValue2;
                    else if (strValueName.Trim() == "")
                        result_value = Gfunc.PrintStrAlign(pay_way_name + strValue2, RetailGlobal.PrtLen, TextAlign.Right);
                    else
                    {
                        multiLine =true;
                        result_value = Gfunc.PrintStrAlign(pay_way_name + strValue2, RetailGlobal.PrtLen, TextAlign.Right);
                    }

                    // When both customer-send flags are on, nothing is added, so the returned list
                    // can be empty.
                    if (!(RetailGlobal.IsCustSend && RetailGlobal.IsCustSendPrint))
                    {
                        if (SIString.TryStr(result_value).Trim() != string.Empty)
                        {
                            if (multiLine) 
                                listPrintLines.Add(strValueName);
                            listPrintLines.Add(result_value);
                        }
                    }
                }
            }

            return listPrintLines;
        }

        public bool PrintSaleItemForZkl(List<t_rm_saleflow> listTotalSaleFlow, List<t_rm_saleflow> listSaleFlow)
        {
            // An empty sale list prints nothing and returns false. A null list throws here.
            if (listSaleFlow.Count <= 0)
            {
                return false;
            }
            List<PrintString> listPrintStrs = new List<PrintString>();
            String preSBK = "";
            String preEmp = "";
            bool differ = false;
            // DiffSaleItem is worked out once over the whole sale and passed to every row. Each
            // row's output comes from PrintAtOnceSaleRow.
            differ = this.DiffSaleItem(listTotalSaleFlow);
            foreach (t_rm_saleflow flow in listSaleFlow)
            {
                List<PrintString> printStrAtOnceSaleRow = this.PrintAtOnceSaleRow(flow, preSBK, preEmp, false, differ);
                foreach (PrintString onestr in printStrAtOnceSaleRow)
                {
                    listPrintStrs.Add(onestr);
                }

                // A row with a gift certificate number is followed by one line per component that
                // GetListCombsplit returns for its item.
                if (!string.IsNullOrEmpty(flow.giftcert_no))
                {
                    var suits = RetailGlobal.Bll.GetListCombsplit(flow.item_no);
                    var strValueFormat = "";
                    // The quantity format depends on QytDecDigts: 1 gives one decimal, 3 and 4
                    // give fixed three and four, and any other value except 0 gives two.
                    if (RetailGlobal.QytDecDigts == 0)
                        strValueFormat = "###0.".PadRight(RetailGlobal.QytDecDigts, '#');
                    else if (RetailGlobal.QytDecDigts == 1)
                        strValueFormat = "###0.0".PadRight(RetailGlobal.QytDecDigts, '#');
                    else if (RetailGlobal.QytDecDigts == 3)
                        strValueFormat = "##0.000";
                    else if (RetailGlobal.QytDecDigts == 4)
                        strValueFormat = "#0.0000";
                    else
                        strValueFormat = "###0.00";
                    
                    foreach (var suitItem in suits)
                    {
                        var strValueName = RetailGlobal.Bll.GetItmeSubName(suitItem.item_no);
                        strValueName = Gfunc.PrintStrAlign(strValueName, RetailGlobal.ItemLen, TextAlign.Left);
                        // When the padded name already takes more bytes than ItemLen, the quantity
                        // is appended after two spaces. Otherwise it is right-aligned across the
                        // price and quantity columns.
                        if (Encoding.Default.GetByteCount(strValueName) > RetailGlobal.ItemLen)
                        {
                            strValueName = strValueName + "  " + (suitItem.item_qty.ToString(strValueFormat));
                        }
                        else
                        {
                            strValueName += Gfunc.PrintStrAlign(suitItem.item_qty.ToString(strValueFormat),
                                           RetailGlobal.PrcLen + RetailGlobal.QtyLen, TextAlign.Right);
                        }
                        PrintString onestr = new PrintString(strValueName);

                        listPrintStrs.Add(onestr);
                        
                    }
                }

                // preEmp carries the previous row's salesman into the next PrintAtOnceSaleRow
                // call. preSBK stays empty throughout.
                preEmp = flow.sale_man;
            }
            // The closing dashed rule is PrtLen long, and a negative PrtLen is treated as zero.
            listPrintStrs.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
            lbMessage.Text = lbMessage.Text + Language.GetString("#0289");
            this.PrintOut(listPrintStrs);
            return true;
        }

        /// <summary>
        /// Prints only the sale rows, one PrintAtOnceSaleRow block each, with differ fixed at false
        /// and no component lines. It returns false on an empty list.
        /// </summary>
        private bool PrintSaleItemJCForZkl(List<t_rm_saleflow> listSaleFlow)
        {
            if (listSaleFlow.Count <= 0)
            {
                return false;
            }
            List<PrintString> listPrintStrs = new List<PrintString>();
            String preSBK = "";
            String preEmp = "";
            bool differ = false;
            foreach (t_rm_saleflow flow in listSaleFlow)
            {
                List<PrintString> printStrAtOnceSaleRow = this.PrintAtOnceSaleRow(flow, preSBK, preEmp, false, differ);
                foreach (PrintString onestr in printStrAtOnceSaleRow)
                {
                    listPrintStrs.Add(onestr);
                }

                preEmp = flow.sale_man;
            }
            listPrintStrs.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
            lbMessage.Text = lbMessage.Text + Language.GetString("#0289");
            this.PrintOut(listPrintStrs);
            return true;
        }

        /// <summary>
        /// Builds the title line as a one-item list. The word in it comes from CurSaleWay, and any
        /// way other than Return gets the sale title.
        /// </summary>
        public List<PrintString> PrintTitleSolidForZkl(bool isPrint, int index = 0)
        {
            string tempTitle = "";
            switch (this.CurSaleWay)
            {
                case PosSaleWay.Return:
                    tempTitle = "退货";
                    break;
                case PosSaleWay.Sale:
                default:
                    tempTitle = "销货";
                    break;
            }

            List<PrintString> listTitle = new List<PrintString>();
            // This fixed-width title is used only when PrtLen is 4 or less. Above that, the star
            // runs are rebuilt from PrtLen.
            string stitle = "*****************" + tempTitle + "******************";
            if (index == 1)
                stitle = "***************************************";
            if (RetailGlobal.PrtLen > 4)
            {
                string strStar;
                // Each side gets (PrtLen − 4) / 2 stars. For example, PrtLen 32 gives 14 on each
                // side of the title. With index 1 the whole line is PrtLen stars.
                strStar = "".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : (RetailGlobal.PrtLen - 4) / 2, '*');

                stitle = strStar + tempTitle + strStar;
                if (index == 1)
                    stitle = "".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '*');
            }
            string stitlePrint = Gfunc.GetRealString(stitle);
            // When GetRealString returns an empty string, the list comes back empty, and callers
            // that index [0] depend on this not happening.
            if (!string.IsNullOrEmpty(stitlePrint))
            {
                listTitle.Add(new PrintString(stitlePrint, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.TitleAlpha4)));
            }

            return listTitle;


        }


    }
}

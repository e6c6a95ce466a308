/*
 * Builds and prints a customer delivery-order receipt in two calls: PrintHeaderCust for the header
 * and PrintSaleItemCust for the item rows. PrintHeaderCust takes branch, staff and order numbers
 * from the first pay and sale records. When either list is null or empty it takes them from
 * RetailGlobal settings instead. It lays out paired customer, order, address and payment lines
 * through PrintHeaderDetail, then a dashed rule and a column heading row, and hands the list to
 * PrintOut. PrintSaleItemCust prints each sale line, adds component lines for entries that carry a
 * giftcert_no, and ends with a closing rule.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;
using EVMETOR.MODEL;
using EVMETOR.ESHOP5.Kezhi;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;
namespace eShop5POS
{
	public partial class FrmMainNew : System.Windows.Forms.Form, EVMETOR.ESHOP5.Kezhi.IFrmMain
	{
        #region 打印表头
		/// <summary>
		/// 打印客户订单表头
		/// </summary>
        public bool PrintHeaderCust(List<t_rm_saleflow> listSaleFlow, List<t_rm_payflow> listPayFlow, bool rdmno, t_rm_cusorder cusOrder, decimal saleTotalAmt)
        {
            #region 传入数据为空
            string sCashNo;
            string sClerkName;
            string sSaleMan;
            string sItemName;
            string sFlowNo = string.Empty;
            string sRdmNo = string.Empty;
            string sBranchNo = string.Empty;
            string sBranchName;
            string sStoreNo;
            string sStoreName;
            // dataRight goes false when either list is null or empty. Both lists must hold at
            // least one element, because element [0] of each is read below.
            bool dataRight = true;

            if (listPayFlow == null) dataRight = false;
            else if (listPayFlow.Count < 1) dataRight = false;

            if (listSaleFlow == null) dataRight = false;
            else if (listSaleFlow.Count < 1) dataRight = false;

            if (dataRight)
            {
                // Only the first records are consulted. Every header value comes from the pay
                // record except the store number, which comes from the sale record's branch_no.
                t_rm_payflow payFlow = listPayFlow[0];
                t_rm_saleflow saleFlow = listSaleFlow[0];
                sBranchNo = SIString.SubChar(payFlow.branch_no, 4);
                sBranchName = RetailGlobal.Bll.GetBranchName(sBranchNo);
                sStoreNo = SIString.TryStr(saleFlow.branch_no).Trim();
                sStoreName = RetailGlobal.Bll.GetBranchName(sStoreNo);
                sSaleMan = SIString.TryStr(payFlow.sale_man).Trim();
                sClerkName = RetailGlobal.Bll.GetSalerName(sSaleMan);
                bool isNodeSaleMan = false;
                if (sSaleMan == "9999") isNodeSaleMan = true;
                sCashNo = payFlow.oper_id;
                sItemName = RetailGlobal.Bll.GetCashierName(sCashNo);
                DateTime oper_date = payFlow.oper_date;
                sFlowNo = payFlow.flow_no;
                sRdmNo = payFlow.rdm_no;
            }
            else
            {
                // Fallback path: values come from RetailGlobal, and Gfunc generates a new flow
                // number and random number, so the printed order number is not taken from any
                // record.
                sBranchNo = RetailGlobal.BranchNo;
                sBranchName = RetailGlobal.Bll.GetBranchName(sBranchNo);
                sStoreNo = RetailGlobal.StoreNo;
                sStoreName = RetailGlobal.Bll.GetBranchName(sStoreNo);
                sSaleMan = RetailGlobal.SaleMan;
                string sExtNo = RetailGlobal.Bll.GetSalerName(sSaleMan);
                bool isNodeSaleMan = false;
                if (sSaleMan == "9999") isNodeSaleMan = true;
                sCashNo = RetailGlobal.CashierNo;
                sItemName = RetailGlobal.Bll.GetCashierName(sCashNo);
                sFlowNo = Gfunc.GetFlowNo();
                sRdmNo = Gfunc.GetRandNo();
                DateTime oper_date = RetailGlobal.DefDateTime;
            }
            #endregion

            #region 初始化 和设置票据头部信息
            List<PrintString> prtStrList = null;
            // When advance title printing and print-at-once are both on, or when _bIsPrintTitle is
            // already set, the list starts empty and only SetTicketLogo runs. Otherwise
            // PrintTitleCust(false) supplies the starting lines.
            if (RetailGlobal.IsAdvancePrintTitle && RetailGlobal.IsPrintAtOnce)
            {
                prtStrList = new List<PrintString>();
                SetTicketLogo();
            }
            else if (!_bIsPrintTitle)
            {
                prtStrList = PrintTitleCust(false);
            }
            else
            {
                prtStrList = new List<PrintString>();
                SetTicketLogo();
            }
            if (RetailGlobal.PrintFoodCardNo && (!string.IsNullOrEmpty(FoodCardNo)))
            {
                prtStrList.Add(new PrintString("牌号:" + FoodCardNo, RetailGlobal.PrtLen, TextAlign.Left, true));
            }

            // Only the last five characters of the flow number are printed. For example,
            // "20240001" gives "单号:40001". Shorter flow numbers skip this line.
            if (RetailGlobal.PrintLastSheetNo && sFlowNo.Length >= 5)
            {
                prtStrList.Add(new PrintString("单号:" + sFlowNo.Substring(sFlowNo.Length - 5), RetailGlobal.PrtLen, TextAlign.Left, true));
            }
            #endregion

            #region
            string prtStr1 = string.Empty;
            string prtStr2 = string.Empty;
            string prtStr3 = string.Empty;
            string prtStr4 = string.Empty;
            string prtStr5 = string.Empty;
            string prtStrA = string.Empty;
            string prtStrB = string.Empty;
            string prtStrC = string.Empty;
            string prtStrE = string.Empty;
            string prtStrD = string.Empty;
            string prtStrF = string.Empty;
            string prtStrG = string.Empty;
            //客户名称  配送清单号
            prtStr1 = "客户名称:";
            prtStr1 = prtStr1 + cusOrder.CusName + " ";

            prtStr1 = Gfunc.PrintStrAlign(prtStr1, 50);

            // prtStr2 stays empty unless PrintSheetNo is on. When rdmno is true, random-number
            // printing is enabled and sRdmNo is non-empty, the random number replaces the flow
            // number, even if PrintSheetNo is off.
            if (RetailGlobal.PrintSheetNo)
            {
                prtStr2 = "配送单号:" + sFlowNo;
            }
            if (rdmno)
            {
                if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
                {
                    if (!string.IsNullOrEmpty(sRdmNo))
                    {
                        prtStr2 = "配送单号:" + sRdmNo;
                    }
                }
            }
            // Each header line is passed as a left/right pair to PrintHeaderDetail together with
            // the output list. The left part was padded to 50 by PrintStrAlign first.
            PrintHeaderDetail(prtStrList, prtStr1, prtStr2);

            //客户电话 配送门店名称
            prtStr3 = "联系电话:";
            // The phone label is printed even when no number is present; only the number itself is
            // conditional.
            if ((!string.IsNullOrEmpty(cusOrder.CusTel)))
            {
                prtStr3 = prtStr3 + cusOrder.CusTel + " ";
            }
            prtStr3 = Gfunc.PrintStrAlign(prtStr3, 50);

            prtStr4 = "配送门店:";
            // The store label stays on the receipt even when PrintBranchName is off; only the name
            // is left out.
            if (RetailGlobal.PrintBranchName)
            {
                prtStr4 += sBranchName;
            }
            PrintHeaderDetail(prtStrList, prtStr3, prtStr4);
            //订单号 配送门店地址
            if (RetailGlobal.PrintSheetNo)
            {
                prtStrA = "订单号:" + sFlowNo;
            }
            if (rdmno)
            {
                if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
                {
                    if ((!string.IsNullOrEmpty(sRdmNo)))
                    {
                        prtStrA = "订单号:" + sRdmNo;
                    }
                }
            }
            prtStr5 = "配送门店地址:";
            //配送门店地址

            System.Data.DataTable dtBranch = RetailGlobal.Bll.GetBranchInfoByBike(sBranchNo);
            // The address comes from the first row returned for sBranchNo, the pay record's
            // branch, not the store number. It is right-aligned in a QtyLen-wide field. With no
            // rows, only the label prints.
            if (dtBranch.Rows.Count > 0)
            {
                string address = dtBranch.Rows[0]["address"].ToString().Trim();
                prtStr5 += Gfunc.PrintStrAlign(address, RetailGlobal.QtyLen, TextAlign.Right);
            }
            PrintHeaderDetail(prtStrList, prtStrA, prtStr5);

            //送货地址
            prtStrB = "送货地址:";
            // GetCEStringList splits the address using PrtLen, but the pieces are joined straight
            // back into one string. When it returns null or an empty list, the raw CusAddr is
            // used.
            List<string> lstCid = SIString.GetCEStringList(cusOrder.CusAddr, RetailGlobal.PrtLen);
            if (lstCid != null && lstCid.Count > 0)
            {
                foreach (string strSub in lstCid)
                {
                    prtStrB += strSub;
                }
            }
            else
            {
                prtStrB += cusOrder.CusAddr;
            }

            // The payment-method line is fixed text with blank boxes, not derived from the pay
            // records.
            prtStrG = "支付方式:（现金□） （微信□） （支付宝□） （刷卡□）";
            PrintHeaderDetail(prtStrList, prtStrB, prtStrG);

            //订单时间  应付金额   已付金额
            prtStrC = "订货时间:" + DateTime.Now.ToString("yyyy-MM-dd");
            prtStrE = "应付金额:" + saleTotalAmt.ToString("0.00") + "             " + "已付金额." + cusOrder.CusOrdAmt.ToString("0.00");
            PrintHeaderDetail(prtStrList, prtStrC, prtStrE);

            //送货要求       未付金额
            prtStrD = "送货要求:" + cusOrder.Memo.Trim();

            //未付金额=应付金额-已付金额
            decimal wfje = saleTotalAmt - cusOrder.CusOrdAmt;
            // The unpaid amount is the sale total minus the amount already paid. For example,
            // 120.00 − 50.00 prints "70.00". An overpayment would print a negative figure.
            prtStrF = "未付金额:" + wfje.ToString("0.00");
            PrintHeaderDetail(prtStrList, prtStrD, prtStrF);
            #endregion

            if (KzMemberFactory.EnableNewPayKeZhi)
            {
                if (KzMemberFactory.KZValidateCheck)
                {
                }
            }

            #region 设置表头列数据

            string pritStr = string.Empty;
            // A dashed rule PrtLen characters wide separates the header from the column headings.
            prtStrList.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen, '-')));

            // PrtItemName picks the item-name heading: "3", "5" and the group "2"/"4"/"6" each use
            // their own language string. "7" uses a literal, and any other value uses the default
            // string.
            switch (RetailGlobal.PrtItemName)
            {
                case "3":
                    pritStr = Language.GetString("#0281");
                    break;
                case "2":
                case "4":
                case "6":
                    pritStr = Language.GetString("#0282");
                    break;
                case "5":
                    pritStr = Language.GetString("#0283");
                    break;
                case "7":

                    pritStr = "英文名称";
                    break;
                default:
                    pritStr = Language.GetString("#0284");
                    break;
            }
            if (RetailGlobal.Pos_print_eg)
            {
                // For English receipts the heading is converted by ChsToEn.GetPrintTag before
                // being padded to ItemLen.
                pritStr = Gfunc.PrintStrAlign(ChsToEn.GetPrintTag(pritStr), RetailGlobal.ItemLen);
            }
            else
            {
                pritStr = Gfunc.PrintStrAlign(pritStr, RetailGlobal.ItemLen);
            }
            // If the four column widths exceed the paper width, the item-name heading prints on
            // its own line and the remaining headings start a fresh line. For example, PrtLen 32
            // against 16+6+8+8 = 38 splits it.
            if (RetailGlobal.PrtLen < (RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen + RetailGlobal.ItemLen))
            {
                prtStrList.Add(new PrintString(pritStr));

                pritStr = string.Empty;
            }

            // The unit and spec headings both take a QtyLen-wide field, right-aligned.
            pritStr += Gfunc.PrintStrAlign("单位", RetailGlobal.QtyLen, TextAlign.Right);
            pritStr += Gfunc.PrintStrAlign("规格", RetailGlobal.QtyLen, TextAlign.Right);
            if (RetailGlobal.Pos_print_eg)
            {
                pritStr += Gfunc.PrintStrAlign(ChsToEn.GetPrintTag(Language.GetString("#0285")), RetailGlobal.PrcLen, TextAlign.Right);
                pritStr += Gfunc.PrintStrAlign(ChsToEn.GetPrintTag(Language.GetString("#0286")), RetailGlobal.QtyLen, TextAlign.Right);
                pritStr += Gfunc.PrintStrAlign(ChsToEn.GetPrintTag(Language.GetString("#0287")), RetailGlobal.CntLen, TextAlign.Right);
            }
            else
            {
                pritStr += Gfunc.PrintStrAlign(Language.GetString("#0285"), RetailGlobal.PrcLen, TextAlign.Right);
                pritStr += Gfunc.PrintStrAlign(Language.GetString("#0286"), RetailGlobal.QtyLen, TextAlign.Right);
                pritStr += Gfunc.PrintStrAlign(Language.GetString("#0287"), RetailGlobal.CntLen, TextAlign.Right);
            }
            prtStrList.Add(new PrintString(pritStr));
            #endregion

            if (RetailGlobal.Pos_print_eg)
            {
                //英文小票,输出ascii码
                for (int i = 0; i < prtStrList.Count; i++)
                {
                    // Every accumulated line, title and header included, is passed through
                    // GetPrintTag here for English receipts.
                    prtStrList[i].PrtSrt = ChsToEn.GetPrintTag(prtStrList[i].PrtSrt);
                }
            }
            //生鲜打印票据，加条形码

            if ((!string.IsNullOrEmpty(RetailGlobal.PrinterName)) && RetailGlobal.PrinterName == "托利多ISMART/FreshWay")
            {
                // Only when the printer name equals this exact string are the top image and the
                // flow-number image added before output.
                PrintTopImageEventHandler(); // 根据设置,打印顶部或底部的图片
                FlowNoImage(prtStrList);
            }
            PrintOut(prtStrList);
            // Once this point is reached the method reports true; the header is printed even when
            // the data lists were empty.
            return true;
        }
        public bool PrintSaleItemCust(List<t_rm_saleflow> listSaleFlow)
        {
            // An empty list prints nothing and returns false.
            if (listSaleFlow.Count <= 0) return false;
            List<PrintString> prtStrList = new List<PrintString>();
            string atId = "";
            string atSaler = "";
            bool bLastRowDiff = false; // 区分生鲜的显示标志
            // DiffSaleItem is evaluated once for the whole list, and the same flag is passed to
            // every row.
            bLastRowDiff = DiffSaleItem(listSaleFlow);
            foreach (t_rm_saleflow rmSale in listSaleFlow)
            {
                // atId is always empty here. atSaler holds the previous row's sale_man, so the
                // first row receives an empty string.
                List<PrintString> prtStrRowList = PrintAtOnceSaleRowCust(rmSale, atId, atSaler, false, bLastRowDiff);
                foreach (PrintString rowStr in prtStrRowList)
                {
                    prtStrList.Add(rowStr);
                }
                if (!String.IsNullOrEmpty(rmSale.giftcert_no))
                {
                    // Rows with a giftcert_no get one extra line per component returned by
                    // GetListCombsplit for that item.
                    List<t_bd_item_combsplit> clist = RetailGlobal.Bll.GetListCombsplit(rmSale.item_no);
                    string sqtyformat = "";
                    // The quantity format follows QytDecDigts: 0 gives "###0.", 1 gives "###0.0",
                    // 3 gives "##0.000", 4 gives "#0.0000", and any other value gives "###0.00".
                    // PadRight never lengthens these because its width is smaller than the string.
                    // For example, 2.5 with 3 digits prints "2.500".
                    if (RetailGlobal.QytDecDigts == 0)
                    {
                        sqtyformat = "###0.".PadRight(RetailGlobal.QytDecDigts, '#');
                    }
                    else if (RetailGlobal.QytDecDigts == 1)
                    {
                        sqtyformat = "###0.0".PadRight(RetailGlobal.QytDecDigts, '#');
                    }
                    else if (RetailGlobal.QytDecDigts == 3)
                    {
                        sqtyformat = "##0.000";
                    }
                    else if (RetailGlobal.QytDecDigts == 4)
                    {
                        sqtyformat = "#0.0000";
                    }
                    else
                    {
                        sqtyformat = "###0.00";
                    }
                    foreach (t_bd_item_combsplit tbic in clist)
                    {
                        string sitem = RetailGlobal.Bll.GetItmeSubName(tbic.item_no);
                        sitem = Gfunc.PrintStrAlign(sitem, RetailGlobal.ItemLen);
                        // The width check counts bytes under Encoding.Default. A name wider than
                        // ItemLen gets the quantity after two spaces. Otherwise the quantity is
                        // right-aligned in a PrcLen+QtyLen field.
                        if (Encoding.Default.GetByteCount(sitem) > RetailGlobal.ItemLen)
                        {
                            sitem = sitem + "  " + tbic.item_qty.ToString(sqtyformat);
                        }
                        else
                        {
                            sitem += Gfunc.PrintStrAlign(tbic.item_qty.ToString(sqtyformat), RetailGlobal.PrcLen + RetailGlobal.QtyLen, TextAlign.Right);
                        }
                        PrintString prtStrWllItem = new PrintString(sitem);
                        prtStrList.Add(prtStrWllItem);
                    }
                }
                // The salesperson is recorded after each row so the next row can compare against
                // it.
                atSaler = rmSale.sale_man;
            }
            //打印结尾
            prtStrList.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
            //end 清单结束
            lbMessage.Text = lbMessage.Text + Language.GetString("#0289");
            // Rows and the closing rule go out in a single PrintOut call, separate from the
            // header's.
            PrintOut(prtStrList);
            return true;
        }
        #endregion
	}
}

/*
 * Builds the lines of a customer sales receipt from a list of sale-flow rows and sends them to the
 * printer in one batch. PrintSaleItemCust walks the rows and asks PrintAtOnceSaleRowCust for each
 * row's lines with printing turned off. It adds component lines for rows that carry a gift
 * certificate number, then appends a dashed rule and calls PrintOut once. Layout comes from
 * RetailGlobal settings: PrtLen is the full line width, and ItemLen, PrcLen, QtyLen and CntLen are
 * column widths, all compared as Encoding.Default byte counts. The PrtItemName mode picks one of
 * three row layouts, and further flags add gift and stock marks, promotion prices, combination
 * details, serial numbers and memo lines.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        /// <summary>
        /// 小票打印
        /// </summary>
        public bool PrintSaleItemCust(List<t_rm_saleflow> listSaleFlow)
        {
            // An empty list returns false and prints nothing; a null list would throw on Count
            // before anything is built.
            if (listSaleFlow.Count <= 0) return false;
            List<PrintString> prtxtList = new List<PrintString>();
            string counter = "";
            string salerman = "";
            bool saleMore = false;
            // DiffSaleItem's result is passed to every row call, where it decides whether
            // salesperson header lines may appear between rows.
            saleMore = DiffSaleItem(listSaleFlow);
            foreach (t_rm_saleflow model in listSaleFlow)
            {
                // The row is rendered with isPrint false, so its lines are only returned and
                // collected here, and the whole receipt is printed once at the end. counter stays
                // empty, while salerman carries the previous row's sale_man into this call.
                List<PrintString> lstPrintString = PrintAtOnceSaleRowCust(model, counter, salerman, false, saleMore);
                foreach (PrintString printStr in lstPrintString)
                {
                    prtxtList.Add(printStr);
                }

                // Rows with a non-empty giftcert_no get one extra line per component that
                // GetListCombsplit lists for the row's item number, showing the component name and
                // its quantity.
                if (!string.IsNullOrEmpty(model.giftcert_no))
                {
                    List<eShop5POS.MODEL.t_bd_item_combsplit> lstComb = RetailGlobal.Bll.GetListCombsplit(model.item_no);
                    string strQytDecDigts = "";
                    // The quantity format follows QytDecDigts: 3 gives "##0.000", 4 gives
                    // "#0.0000", and any value other than 0, 1, 3 or 4 gives "###0.00". For
                    // example, 4 turns a quantity of 2 into "2.0000".
                    if (RetailGlobal.QytDecDigts == 0)
                    {
                        strQytDecDigts = "###0.".PadRight(RetailGlobal.QytDecDigts, '#');
                    }
                    else if (RetailGlobal.QytDecDigts == 1)
                    {
                        strQytDecDigts = "###0.0".PadRight(RetailGlobal.QytDecDigts, '#');
                    }
                    else if (RetailGlobal.QytDecDigts == 3)
                    {
                        strQytDecDigts = "##0.000";
                    }
                    else if (RetailGlobal.QytDecDigts == 4)
                    {
                        strQytDecDigts = "#0.0000";
                    }
                    else
                    {
                        strQytDecDigts = "###0.00";
                    }

                    // An empty component list adds no lines for this row.
                    foreach (eShop5POS.MODEL.t_bd_item_combsplit m in lstComb)
                    {
                        // The component name comes from GetItmeSubName by the component's own item
                        // number, not the sold item's.
                        string itemname = RetailGlobal.Bll.GetItmeSubName(m.item_no);
                        // The name is aligned to ItemLen before the byte check below, so only a
                        // name that still exceeds ItemLen bytes takes the two-space branch.
                        itemname = Gfunc.PrintStrAlign(itemname, RetailGlobal.ItemLen, TextAlign.Left);
                        //如果该商品名称长度大于设定的[货名合计长度]，则用两个空格做分割
                        if (Encoding.Default.GetByteCount(itemname) > RetailGlobal.ItemLen)
                        {
                            itemname += "  " + m.item_qty.ToString(strQytDecDigts);

                        }
                        else//否则不用分割
                        {
                            // A name that fits is followed by the quantity right-aligned across
                            // the combined width of PrcLen and QtyLen.
                            itemname += Gfunc.PrintStrAlign(m.item_qty.ToString(strQytDecDigts), RetailGlobal.PrcLen + RetailGlobal.QtyLen, TextAlign.Right);
                        }
                        PrintString print = new PrintString(itemname);
                        prtxtList.Add(print);
                    }
                }

                // Remembered so that the next row's call can compare its sale_man against this
                // one.
                salerman = model.sale_man;
            }
            
            // The closing rule is PrtLen dashes; a negative PrtLen is clamped to zero because
            // PadLeft throws on a negative width.
            prtxtList.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
            // The localized message is appended to the status label's current text rather than
            // replacing it.
            lbMessage.Text = lbMessage.Text + Language.GetString("#0289");
            // All collected lines go to PrintOut in a single call, after which true is returned.
            PrintOut(prtxtList);
            return true;
        }
        /// <summary>
        /// Builds the receipt lines for one sale row: an optional salesperson header, the item line
        /// or lines in the layout chosen by PrtItemName and PrtCnLineFlag, then optional
        /// combination details, serial number and memo. The lines are printed here only when
        /// isPrint is true; either way they are returned so a caller can batch them.
        /// </summary>
        private List<PrintString> PrintAtOnceSaleRowCust(t_rm_saleflow saleItem, string strCounter, string strSaleMan, bool isPrint, bool saleMore)
        {
            string strText = string.Empty;
            List<PrintString> prtxtList = new List<PrintString>();
            // The salesperson header is considered only when IsPrintAtOnce is false, saleMore is
            // true, and the row's trimmed counter_no or sale_man differs from the values passed
            // in.
            if (!RetailGlobal.IsPrintAtOnce)
            {
                if (saleMore)
                {
                    if (strCounter != SIString.TryStr(saleItem.counter_no).Trim() || strSaleMan != SIString.TryStr(saleItem.sale_man).Trim())
                    {

                        // These assignments change only the local parameters; the caller tracks
                        // the previous salesperson by passing the last sale_man in again.
                        strCounter = SIString.TryStr(saleItem.counter_no).Trim();
                        strSaleMan = SIString.TryStr(saleItem.sale_man).Trim();

                        string strLeft = string.Empty;

                        string strRight = string.Empty;

                        if (RetailGlobal.PrintSaleManNo || RetailGlobal.PrintSaleManName)
                        {
                            strLeft = "营业员:";
                            if (RetailGlobal.PrintSaleManNo)
                            {
                                // A blank salesperson number prints as 9999, so the header never
                                // shows an empty number.
                                if (strSaleMan.Trim() == "")
                                {

                                    strLeft += "9999 ";

                                }
                                else
                                {
                                    strLeft = strLeft + strSaleMan + " ";
                                }
                            }
                            if (RetailGlobal.PrintSaleManName)
                            {
                                string strName = string.Empty;
                                // The name is looked up by the trimmed salesperson number; a null
                                // or empty result prints the default salesperson label instead.
                                strName = RetailGlobal.Bll.GetSalerName(strSaleMan);
                                if (string.IsNullOrEmpty(strName))
                                {
                                    strLeft += "默认营业员 ";
                                }
                                else
                                {
                                    strLeft += strName;
                                }
                            }
                        }
                        // When both left and right text exist and their byte total fits within
                        // PrtLen, they share one line with spaces filling the gap. Otherwise,
                        // whichever part is non-empty goes on its own line, and nothing is added
                        // when both are empty.
                        if (strLeft != string.Empty && strRight != string.Empty)
                        {
                            if (RetailGlobal.PrtLen < Encoding.Default.GetByteCount(strLeft + strRight))
                            {

                                prtxtList.Add(new PrintString(strLeft));

                            }
                            else
                            {
                                // Example: PrtLen 32 with left and right parts totalling 20 bytes
                                // puts 12 spaces between them.
                                strText = strLeft + " ".PadLeft(RetailGlobal.PrtLen - Encoding.Default.GetByteCount(strLeft + strRight), ' ') + strRight;

                                prtxtList.Add(new PrintString(strText));
                            }

                        }
                        else if (strLeft != string.Empty)
                        {
                            prtxtList.Add(new PrintString(strLeft));
                        }
                        else if (strRight != string.Empty)
                        {
                            prtxtList.Add(new PrintString(strRight));
                        }

                    }
                }

            }

            // "######.##" shows at most two decimals and drops trailing zeros, so 1.5 renders as
            // "1.5" and 1.25 as "1.25". This aligned text only steers the format choice below and
            // the width test in mode "3".
            string numFormat = "######.##";

            // Unit and specification each take a right-aligned column QtyLen wide, placed before
            // the price column in every item line.
            string strUnit = Gfunc.PrintStrAlign(saleItem.unit_no.Trim(), RetailGlobal.QtyLen, TextAlign.Right);
            string strSpec = Gfunc.PrintStrAlign(saleItem.item_size.Trim(), RetailGlobal.QtyLen, TextAlign.Right);

            //数量
            strText = Gfunc.PrintStrAlign(saleItem.sale_qnty.ToString(numFormat), RetailGlobal.QtyLen, TextAlign.Right);

            if (strText.Length > 0)
            {
                // A formatted quantity ending in a decimal point switches to the whole-number
                // format "####0". Otherwise QytDecDigts picks the format with the same mapping
                // used for gift-certificate components.
                if (strText.Substring(strText.Length - 1) == ".")
                {
                    numFormat = "####0"; //如果只有一位小数，且该小数为0，就去掉小数点
                }
                else
                {
                    if (RetailGlobal.QytDecDigts == 0)
                    {
                        numFormat = "###0.".PadRight(RetailGlobal.QytDecDigts, '#');
                    }
                    else if (RetailGlobal.QytDecDigts == 1)
                    {
                        numFormat = "###0.0".PadRight(RetailGlobal.QytDecDigts, '#');
                    }
                    else if (RetailGlobal.QytDecDigts == 3)
                    {
                        numFormat = "##0.000";
                    }
                    else if (RetailGlobal.QytDecDigts == 4)
                    {
                        numFormat = "#0.0000";
                    }
                    else
                    {
                        numFormat = "###0.00";
                    }
                }
            }

            string strQty = saleItem.sale_qnty.ToString(numFormat);
            // sell_way 'B' always prints the quantity as negative whatever its stored sign, so
            // both 2 and -2 print as "-2.00" under the default format.
            if (saleItem.sell_way == 'B')
            {
                strQty = (-Math.Abs(saleItem.sale_qnty)).ToString(numFormat);//金额有可能是负的
            }

            // With NotPrintPrice set, rows whose measure_type is "1" show "--" instead of a
            // quantity, and the price further down is replaced the same way.
            if (RetailGlobal.NotPrintPrice && saleItem.measure_type == "1")
            {
                strQty = "--";
            }
            strQty = Gfunc.PrintStrAlign(strQty, RetailGlobal.QtyLen, TextAlign.Right);

            //价格
            numFormat = "#######0.00";
            // Price decimals follow PriceDecDigts with the same mapping as quantities. For
            // example, 3 formats 12.5 as "12.500", and any unlisted value falls back to two
            // decimals.
            int IQty = RetailGlobal.PriceDecDigts;
            switch (IQty)
            {
                case 0:
                    numFormat = "###0.".PadRight(RetailGlobal.PriceDecDigts, '#');
                    break;
                case 1:
                    numFormat = "###0.0".PadRight(RetailGlobal.PriceDecDigts, '#');
                    break;
                case 3:
                    numFormat = "##0.000";
                    break;
                case 4:
                    numFormat = "#0.0000";
                    break;
                default:
                    numFormat = "###0.00";
                    break;
            }

            string strPrice;
            // When PrtPromoteFlag is set and the sale price differs from the source price, the
            // price is prefixed with an asterisk, so 8.5 against 10 prints "*8.50".
            if (saleItem.sale_price != saleItem.source_price && RetailGlobal.PrtPromoteFlag)
            {
                strPrice = "*" + saleItem.sale_price.ToString(numFormat).Trim();
                strPrice = Gfunc.PrintStrAlign(strPrice, RetailGlobal.PrcLen, TextAlign.Right);
            }
            else
            {
                strPrice = Gfunc.PrintStrAlign(saleItem.sale_price.ToString(numFormat), RetailGlobal.PrcLen, TextAlign.Right);
            }

            if (RetailGlobal.NotPrintPrice && saleItem.measure_type == "1")
            {
                strPrice = Gfunc.PrintStrAlign("--", RetailGlobal.PrcLen, TextAlign.Right);
            }

            // temp holds a localized label plus the source price in the price format. The layouts
            // below print it as the pre-discount text when PrtSource is set and the two prices
            // differ.
            string temp = Language.GetString("#0288") + saleItem.source_price.ToString(numFormat);
            
            //成交原价及折率
            if (RetailGlobal.PrtRowDicount && saleItem.sale_price != saleItem.source_price && saleItem.source_price != 0)
            {
                // The discount rate is the sale price as a whole percentage of the source price,
                // so 8 against 10 gives "80%". A zero source price is excluded by the condition,
                // which avoids division by zero.
                temp += " 折率:" + (saleItem.sale_price * 100 / saleItem.source_price).ToString("0") + "%";
            }

            //金额
            numFormat = "#######0.00";
            // Amounts use AmtDecDigts with the same mapping. numFormat keeps this amount format
            // afterwards, so the combination detail lines later format their quantities with it.
            IQty = RetailGlobal.AmtDecDigts;
            switch (IQty)
            {
                case 0:
                    numFormat = "###0.".PadRight(RetailGlobal.AmtDecDigts, '#');
                    break;
                case 1:
                    numFormat = "###0.0".PadRight(RetailGlobal.AmtDecDigts, '#');
                    break;
                case 3:
                    numFormat = "##0.000";
                    break;
                case 4:
                    numFormat = "#0.0000";
                    break;
                default:
                    numFormat = "###0.00";
                    break;
            }
            string strMoney = saleItem.sale_money.ToString(numFormat);
            // As with quantity, sell_way 'B' forces a negative amount, so 15 and -15 both print as
            // "-15.00".
            if (saleItem.sell_way == 'B')
            {
                strMoney = (-Math.Abs(saleItem.sale_money)).ToString(numFormat);//金额有可能是负的
            }

            // The amount sits right-aligned in the CntLen column, the last column of every item
            // line.
            strMoney = Gfunc.PrintStrAlign(strMoney, RetailGlobal.CntLen, TextAlign.Right);
            //编码
            string itemNo;
            // PrtItemNoZBM prints item_subno as stored; otherwise the trimmed item_no is used.
            // Either one is then aligned to ItemLen.
            if (RetailGlobal.PrtItemNoZBM)
            {
                itemNo = saleItem.item_subno;
            }
            else
            {
                itemNo = saleItem.item_no.Trim();
            }

            itemNo = Gfunc.PrintStrAlign(itemNo, RetailGlobal.ItemLen, TextAlign.Left);

            // PrtItemName "1" or "2" prints item_subname, and "7" prints item_englishname when it
            // is not the empty string. Every other value, including "7" with an empty English
            // name, prints item_name.
            string itemName;
            //商品名称
            if (RetailGlobal.PrtItemName == "1" || RetailGlobal.PrtItemName == "2")
            {
                itemName = saleItem.item_subname;
            }
            else if (RetailGlobal.PrtItemName == "7" && saleItem.item_englishname != "")
            {
                itemName = saleItem.item_englishname;
            }
            else
            {
                itemName = saleItem.item_name;
            }
            //超级版，增加是否打印单位
            if (RetailGlobal.PrtItemName == "5")
            {
                // Mode "5" appends a slash and the unit returned by GetItemUnit for the item
                // number, before the name is aligned to ItemLen.
                itemName = itemName + "/" + RetailGlobal.Bll.GetItemUnit(saleItem.item_no);
            }
            itemName = Gfunc.PrintStrAlign(itemName, RetailGlobal.ItemLen, TextAlign.Left);

            // Marks: the gift mark is for a normal-sale ('C') row priced at zero, the stock mark
            // is for a row with IsJC set, and the combined mark is used when both apply.
            string strGift = "[赠]";//用于销售状态是'正常销售'而售价是0，认为是赠品
            string strJC = "[存]";//用于行级存

            string strTest = "[赠|存]";//用于行级存和赠品同时出现时
            // Mode "3" prints the item code with marks added to the code; modes "2", "4" and "5"
            // print both code and name; every other mode prints the name without the code.
            switch (RetailGlobal.PrtItemName)
            {
                case "3":
                    if (RetailGlobal.PrtGifItemFlag)
                    {
                        //赠品行级打印用
                        if (saleItem.sale_price == 0 && saleItem.sell_way == 'C')
                        {

                            if (!saleItem.IsJC)
                            {
                                // SubChar is given the code's byte length minus the mark's byte
                                // length, and the mark is appended to what it returns, so the mark
                                // takes the place of the code's last bytes.
                                itemNo = SIString.SubChar(itemNo, Encoding.Default.GetByteCount(itemNo) - Encoding.Default.GetByteCount(strGift)) + strGift;
                            }
                            else
                            {
                                itemNo = SIString.SubChar(itemNo, Encoding.Default.GetByteCount(itemNo) - Encoding.Default.GetByteCount(strTest)) + strTest;
                            }
                        }
                        else
                        {
                            if (saleItem.IsJC)
                            {
                                itemNo = SIString.SubChar(itemNo, Encoding.Default.GetByteCount(itemNo) - Encoding.Default.GetByteCount(strJC)) + strJC;
                            }
                        }

                        if (Encoding.Default.GetByteCount(strText) > RetailGlobal.ItemLen)
                        {
                            itemNo = Gfunc.PrintStrAlign(itemNo, RetailGlobal.ItemLen, TextAlign.Left);
                        }

                    }
                    else
                    {
                        if (saleItem.IsJC)
                        {
                            itemNo = SIString.SubChar(itemNo, Encoding.Default.GetByteCount(itemNo) - Encoding.Default.GetByteCount(strJC)) + strJC;
                        }
                        if (Encoding.Default.GetByteCount(strText) > RetailGlobal.ItemLen)
                        {
                            itemNo = Gfunc.PrintStrAlign(itemNo, RetailGlobal.ItemLen, TextAlign.Left);
                        }
                    }

                    // The code and all columns share one line when PrtLen is at least
                    // ItemLen+PrcLen+QtyLen+CntLen. Otherwise the column line comes first and the
                    // code follows on its own line. Example: widths 12, 8, 6 and 8 sum to 34, so a
                    // PrtLen of 32 takes the two-line form.
                    if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.PrcLen + RetailGlobal.QtyLen + RetailGlobal.CntLen)
                    {
                        strText = itemNo + strUnit + strSpec + strPrice + strQty + strMoney;
                    }
                    else
                    {
                        strText = strUnit + strSpec + strPrice + strQty + strMoney;
                        prtxtList.Add(new PrintString(strText));
                        strText = itemNo;
                    }

                    prtxtList.Add(new PrintString(strText));

                    //是否打印->折前金额
                    if (saleItem.sale_price != saleItem.source_price && RetailGlobal.PrtSource)
                    {
                        // The source-price text is right-aligned across ItemLen+PrcLen+QtyLen in
                        // the wide form, or across PrcLen+QtyLen in the narrow form.
                        if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.PrcLen + RetailGlobal.QtyLen + RetailGlobal.CntLen)
                        {
                            strText = Gfunc.PrintStrAlign(temp, RetailGlobal.ItemLen + RetailGlobal.PrcLen + RetailGlobal.QtyLen, TextAlign.Right);
                        }
                        else
                        {
                            strText = Gfunc.PrintStrAlign(temp, RetailGlobal.PrcLen + RetailGlobal.QtyLen, TextAlign.Right);
                        }
                        prtxtList.Add(new PrintString(strText));
                    }
                    break;
                case "2":
                case "4":
                case "5":
                    // With PrtCnLineFlag, a "code/name" line is printed first. It is split into a
                    // code line and a name line when wider than PrtLen, and the columns always
                    // follow on a separate line.
                    if (RetailGlobal.PrtCnLineFlag)
                    {
                        //[编码/商品名称] 
                        strText = itemNo.Trim() + "/" + itemName.Trim();
                        strText = Gfunc.PrintStrAlign(strText, RetailGlobal.ItemLen, TextAlign.Left);
                        if (RetailGlobal.PrtLen < Encoding.Default.GetByteCount(strText))
                        {
                            //编码单独打印1行
                            strText = itemNo.Trim(); //科目 70110/ZZ01/标准
                            // The code alone is passed to GetCEString with PrtLen and added as its
                            // own line; strText then holds only the name, ready for any mark.
                            strText = SIString.GetCEString(strText, RetailGlobal.PrtLen);
                            prtxtList.Add(new PrintString(strText));

                            strText = itemName.Trim();
                        }
                        //是否打印赠品标志
                        if (RetailGlobal.PrtGifItemFlag)
                        {
                            //如果是赠品，打印标识[赠]
                            if (saleItem.sale_price == 0 && saleItem.sell_way == 'C')
                            {

                                if (!saleItem.IsJC)
                                {
                                    //长度超过可打印长度
                                    if (Encoding.Default.GetByteCount(strText + strGift) > RetailGlobal.PrtLen)
                                    {

                                        //打印类别
                                        bool bPrint = true;
                                        // Before the code is printed alone, the lines already
                                        // built are scanned for one equal to the trimmed code, so
                                        // the code is not added twice when the split above already
                                        // printed it.
                                        foreach (PrintString print in prtxtList)
                                        {
                                            if (print.PrtSrt == itemNo.Trim())
                                            {
                                                bPrint = false;
                                            }
                                        }
                                        if (bPrint)
                                        {
                                            //编码单独打印1行
                                            strText = itemNo.Trim(); //科目 70110/ZZ01/标准
                                            prtxtList.Add(new PrintString(strText));
                                        }
                                        strText = itemName.Trim() + strGift;
                                    }
                                    else
                                    {
                                        strText += strGift;
                                    }
                                }
                                else
                                {
                                    // With both marks, the code line is added without that
                                    // duplicate check, and the name then carries the combined
                                    // mark.
                                    if (Encoding.Default.GetByteCount(strText + strTest) > RetailGlobal.PrtLen)
                                    {
                                        //编码单独打印1行
                                        strText = itemNo.Trim(); //科目 70110/ZZ01/标准
                                        prtxtList.Add(new PrintString(strText));


                                        strText = itemName.Trim() + strTest;
                                    }
                                    else
                                    {
                                        strText += strTest;
                                    }
                                }

                            }
                            else
                            {
                                if (saleItem.IsJC)
                                {
                                    if (Encoding.Default.GetByteCount(strText + strJC) > RetailGlobal.PrtLen)
                                    {
                                        //编码单独打印1行
                                        strText = itemNo.Trim(); //科目 70110/ZZ01/标准
                                        prtxtList.Add(new PrintString(strText));
                                        strText = itemName.Trim() + strJC;
                                    }
                                    else
                                    {
                                        strText += strJC;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (saleItem.IsJC)
                            {
                                if (Encoding.Default.GetByteCount(strText + strJC) > RetailGlobal.PrtLen)
                                {
                                    //编码单独打印1行
                                    strText = itemNo.Trim(); //科目 70110/ZZ01/标准
                                    prtxtList.Add(new PrintString(strText));
                                    strText = itemName.Trim() + strJC;
                                }
                                else
                                {
                                    strText += strJC;
                                }
                            }
                        }
                        // The finished name line is passed to GetCEString with PrtLen before it is
                        // added.
                        strText = SIString.GetCEString(strText, RetailGlobal.PrtLen);
                        prtxtList.Add(new PrintString(strText));
                        //[单位、数量、单价、金额]
                        if (saleItem.source_price != saleItem.sale_price && RetailGlobal.PrtSource)
                        {
                            // temp goes in front of the columns when its character count is at
                            // most ItemLen. Otherwise it gets its own line, and the columns are
                            // indented by ItemLen spaces.
                            if (temp.Length <= RetailGlobal.ItemLen)
                            {
                                strText = Gfunc.PrintStrAlign(temp, RetailGlobal.ItemLen, TextAlign.Left);
                                strText += strUnit + strSpec + strPrice + strQty + strMoney;
                            }
                            else
                            {
                                prtxtList.Add(new PrintString(temp));
                                strText = "".PadLeft(RetailGlobal.ItemLen, ' ') + strUnit + strSpec + strPrice + strQty + strMoney;
                            }
                        }
                        else
                        {
                            strText = "".PadLeft(RetailGlobal.ItemLen, ' ') + strUnit + strSpec + strPrice + strQty + strMoney;
                        }
                        prtxtList.Add(new PrintString(strText));
                    }
                    else
                    {
                        // Without PrtCnLineFlag, the code line uses the same one-or-two-line rule
                        // as mode "3", and the name follows on its own line.
                        if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen)
                        {
                            strText = itemNo + strUnit + strSpec + strPrice + strQty + strMoney;
                        }
                        else
                        {
                            strText = strUnit + strSpec + strPrice + strQty + strMoney;
                            prtxtList.Add(new PrintString(strText));

                            strText = itemNo;
                        }
                        prtxtList.Add(new PrintString(strText));

                        //如果商品名称长度大于每行可打印长度
                        if (Encoding.Default.GetByteCount(itemName) > RetailGlobal.PrtLen)
                        {
                            // A name wider than PrtLen bytes is first passed to GetCEString with
                            // PrtLen.
                            itemName = SIString.GetCEString(itemName, RetailGlobal.PrtLen);
                        }

                        //是否打印赠品标志
                        if (RetailGlobal.PrtGifItemFlag)
                        {
                            //如果是赠品，打印标识[赠]
                            if (saleItem.sale_price == 0 && saleItem.sell_way == 'C')
                            {
                                if (!saleItem.IsJC)
                                {
                                    if (Encoding.Default.GetByteCount(itemName + strGift) > RetailGlobal.PrtLen)
                                    {
                                        // When name plus mark exceed PrtLen, SubChar is given
                                        // PrtLen minus the mark's byte count, and the mark is
                                        // appended to its result.
                                        itemName = SIString.SubChar(itemName, RetailGlobal.PrtLen - Encoding.Default.GetByteCount(strGift)) + strGift;
                                    }
                                    else
                                    {
                                        itemName += strGift;
                                    }
                                }
                                else
                                {
                                    if (Encoding.Default.GetByteCount(itemName + strTest) > RetailGlobal.PrtLen)
                                    {
                                        itemName = SIString.SubChar(itemName, RetailGlobal.PrtLen - Encoding.Default.GetByteCount(strTest)) + strTest;
                                    }
                                    else
                                    {
                                        itemName += strTest;
                                    }
                                }
                            }
                            else
                            {
                                if (saleItem.IsJC)
                                {
                                    if (Encoding.Default.GetByteCount(itemName + strJC) > RetailGlobal.PrtLen)
                                    {
                                        itemName = SIString.SubChar(itemName, RetailGlobal.PrtLen - Encoding.Default.GetByteCount(strJC)) + strJC;
                                    }
                                    else
                                    {
                                        itemName += strJC;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (saleItem.IsJC)
                            {
                                if (Encoding.Default.GetByteCount(itemName + strJC) > RetailGlobal.PrtLen)
                                {
                                    itemName = SIString.SubChar(itemName, RetailGlobal.PrtLen - Encoding.Default.GetByteCount(strJC)) + strJC;
                                }
                                else
                                {
                                    itemName += strJC;
                                }
                            }
                        }

                        //如果是促销商品
                        if (saleItem.source_price != saleItem.sale_price && RetailGlobal.PrtSource)
                        {
                            //打印金额+折前金额需要的空间>每行可打印的空间，折前金额需要换行
                            if (Encoding.Default.GetByteCount(itemName + temp) > RetailGlobal.PrtLen)
                            {
                                // If the name plus the source-price text exceed PrtLen bytes, the
                                // name goes on its own line and the source-price text starts the
                                // next. Otherwise they share one line, separated by a single
                                // space.
                                prtxtList.Add(new PrintString(itemName));
                                strText = temp;
                            }
                            else
                            {
                                strText = itemName + " " + temp;
                            }
                        }
                        else
                        {
                            strText = itemName;
                        }
                        strText = SIString.GetCEString(strText, RetailGlobal.PrtLen);

                        prtxtList.Add(new PrintString(strText));
                    }
                    break;
                default:
                    // In the remaining modes with PrtCnLineFlag, the name is printed alone, fitted
                    // to PrtLen when longer, with marks put in by ReplaceEndChar. The columns line
                    // then follows as in the mode "2" branch.
                    if (RetailGlobal.PrtCnLineFlag)
                    {
                        //[编码/商品名称] 
                        strText = itemName.Trim();
                        if (RetailGlobal.PrtLen < Encoding.Default.GetByteCount(strText))
                        {
                            strText = SIString.GetCEString(strText, RetailGlobal.PrtLen);
                        }
                        //是否打印赠品标志
                        if (RetailGlobal.PrtGifItemFlag)
                        {
                            //如果是赠品，打印标识[赠]
                            if (saleItem.sale_price == 0 && saleItem.sell_way == 'C')
                            {
                                if (!saleItem.IsJC)
                                {
                                    strText = SIString.ReplaceEndChar(strText, strGift);
                                }
                                else
                                {
                                    strText = SIString.ReplaceEndChar(strText, strTest);
                                }
                            }
                            else
                            {
                                if (saleItem.IsJC)
                                {
                                    strText = SIString.ReplaceEndChar(strText, strJC);
                                }
                            }
                        }
                        else
                        {
                            if (saleItem.IsJC)
                            {
                                strText = SIString.ReplaceEndChar(strText, strJC);
                            }
                        }
                        prtxtList.Add(new PrintString(strText));


                        //[单位、数量、单价、金额]
                        if (saleItem.source_price != saleItem.sale_price && RetailGlobal.PrtSource)
                        {
                            if (temp.Length <= RetailGlobal.ItemLen)
                            {
                                strText = Gfunc.PrintStrAlign(temp, RetailGlobal.ItemLen, TextAlign.Left);
                                strText += strUnit + strSpec + strPrice + strQty + strMoney;
                            }
                            else
                            {
                                prtxtList.Add(new PrintString(temp));
                                strText = "".PadLeft(RetailGlobal.ItemLen, ' ') + strUnit + strSpec + strPrice + strQty + strMoney;
                            }
                        }
                        else
                        {
                            strText = "".PadLeft(RetailGlobal.ItemLen, ' ') + strUnit + strSpec + strPrice + strQty + strMoney;
                        }
                        prtxtList.Add(new PrintString(strText));
                    }
                    else
                    {

                        // Without PrtCnLineFlag, the name is fitted to ItemLen and marked with
                        // ReplaceEndChar. It is placed before the columns when the full width
                        // fits, or printed after the columns line when it does not.
                        itemName = SIString.GetCEString(itemName, RetailGlobal.ItemLen);

                        //是否打印赠品标志
                        if (RetailGlobal.PrtGifItemFlag)
                        {
                            //如果是赠品，打印标识[赠]
                            if (saleItem.sale_price == 0 && saleItem.sell_way == 'C')
                            {
                                if (!saleItem.IsJC)
                                {
                                    itemName = SIString.ReplaceEndChar(itemName, strGift);
                                }
                                else
                                {
                                    itemName = SIString.ReplaceEndChar(itemName, strTest);
                                }
                            }
                            else
                            {
                                if (saleItem.IsJC)
                                {
                                    itemName = SIString.ReplaceEndChar(itemName, strJC);
                                }
                            }
                        }
                        else
                        {
                            if (saleItem.IsJC)
                            {
                                itemName = SIString.ReplaceEndChar(itemName, strJC);
                            }
                        }

                        if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen)
                        {
                            itemName = Gfunc.PrintStrAlign(itemName, RetailGlobal.ItemLen, TextAlign.Left);
                            strText = itemName + strUnit + strSpec + strPrice + strQty + strMoney;
                        }
                        else
                        {
                            strText = strUnit + strSpec + strPrice + strQty + strMoney;
                            prtxtList.Add(new PrintString(strText));
                            strText = itemName;
                        }
                        prtxtList.Add(new PrintString(strText));

                        //如果是促销商品
                        if (saleItem.source_price != saleItem.sale_price && RetailGlobal.PrtSource)
                        {
                            if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen)
                            {
                                // The source-price text uses the same right alignment widths as in
                                // mode "3".
                                strText = Gfunc.PrintStrAlign(temp, RetailGlobal.ItemLen + RetailGlobal.QtyLen + RetailGlobal.PrcLen, TextAlign.Right);
                            }
                            else
                            {
                                strText = Gfunc.PrintStrAlign(temp, RetailGlobal.QtyLen + RetailGlobal.PrcLen, TextAlign.Right);
                            }
                            prtxtList.Add(new PrintString(strText));
                        }
                    }
                    break;
            }
            //2012-05-22，增加组合商品明细显示
            if (RetailGlobal.PrintCombinaDetail == true && saleItem.combine_sta == "1")
            {
                // When PrintCombinaDetail is set and combine_sta is "1", the components from
                // GetCombsplit are listed between start and end marker lines. A null or empty
                // table adds no lines.
                DataTable dt = RetailGlobal.Bll.GetCombsplit(saleItem.item_no);
                strText = ";";
                if (dt != null && dt.Rows.Count > 0)
                {
                    strText = "**明细开始**";
                    prtxtList.Add(new PrintString(strText));
                    int ix = 1;
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Each component is numbered from 1 and fills ItemLen+2 bytes, while the
                        // blank price cell is two narrower. The name takes two bytes from the
                        // price column, and the cells after it start where the item line's price
                        // and later cells do.
                        string sSubName = SIString.GetCEString(ix + "." + dr["item_subname"].ToString(), RetailGlobal.ItemLen + 2);
                        sSubName = Gfunc.PrintStrAlign(sSubName, RetailGlobal.ItemLen + 2, TextAlign.Left);
                        string sPrice = Gfunc.PrintStrAlign("", RetailGlobal.PrcLen - 2, TextAlign.Right);
                        // The component quantity is the per-set quantity times the sold quantity,
                        // so 2 per set with 3 sets sold gives 6. It uses the amount format, which
                        // prints "6.00" by default.
                        decimal numbers = SIString.TryDec(dr["item_qty"].ToString()) * saleItem.sale_qnty;
                        string sQty = numbers.ToString(numFormat);
                        sQty = Gfunc.PrintStrAlign(sQty, RetailGlobal.QtyLen, TextAlign.Right);
                        // The component's unit takes the CntLen column, where item lines show the
                        // amount.
                        string sUni_No = Gfunc.PrintStrAlign(dr["unit_no"].ToString(), RetailGlobal.CntLen, TextAlign.Right);
                        strText = sSubName + sPrice + sQty + sUni_No;
                        prtxtList.Add(new PrintString(strText));
                        ix++;
                    }
                    strText = "**明细结束**";
                    prtxtList.Add(new PrintString(strText));
                }
            }
            //增加串号打印
            if (RetailGlobal.PrtBaseSnFlag && saleItem.Item_Sn_No != "" && saleItem.Item_Sn_No != null)
            {
                // The serial-number line is added only when PrtBaseSnFlag is set and Item_Sn_No is
                // neither null nor empty.
                strText = Language.GetString("#02952") + saleItem.Item_Sn_No;
                prtxtList.Add(new PrintString(strText));
            }

            //打印备注
            if (RetailGlobal.IsPrintMemo == true)
            {
                if (!string.IsNullOrEmpty(saleItem.memo))
                {
                    // The memo is wrapped into chunks of at most PrtLen bytes. The split is done
                    // on its Encoding.Default byte array, so long text breaks by printed width
                    // rather than by character count.
                    strText = string.Format("备注:{0}", saleItem.memo);

                    List<string> liz = new List<string>();

                    int shili = Encoding.Default.GetByteCount(strText);

                    byte[] bytes = Encoding.Default.GetBytes(strText);

                    int ls_prt_len = RetailGlobal.PrtLen;

                    int startIndex = 0;

                    string result = "";

                    // The loop runs while more than PrtLen bytes remain. startIndex moves forward
                    // by each chunk's length, and the width resets to PrtLen for the next chunk.
                    while (shili > ls_prt_len)
                    {

                        result = Encoding.Default.GetString(bytes, startIndex, ls_prt_len);
                        // A chunk that decodes ending in "?" is shortened one byte at a time. If
                        // it shrinks to zero bytes, the full PrtLen chunk is used as it is.
                        while (result.EndsWith("?"))
                        {
                            ls_prt_len -= 1;
                            result = Encoding.Default.GetString(bytes, startIndex, ls_prt_len);
                        }
                        if (ls_prt_len == 0)
                        {
                            ls_prt_len = RetailGlobal.PrtLen;
                            result = Encoding.Default.GetString(bytes, startIndex, ls_prt_len);
                        }
                        // Example: a 70-byte memo with PrtLen 32 and no shortening gives chunks of
                        // 32 and 32 bytes in the loop and a final chunk of 6.
                        shili = shili - ls_prt_len;

                        startIndex = startIndex + ls_prt_len;

                        ls_prt_len = RetailGlobal.PrtLen;

                        new PrintString(result, RetailGlobal.PrtLen, TextAlign.Left);
                        liz.Add(result);
                    }

                    // The bytes left after the loop, never more than PrtLen, become the last line,
                    // so a memo that fits within PrtLen is a single line.
                    result = Encoding.Default.GetString(bytes, startIndex, shili);
                    new PrintString(result, RetailGlobal.PrtLen, TextAlign.Left);
                    liz.Add(result);

                    foreach (string s in liz)
                    {

                        prtxtList.Add(new PrintString(s));
                    }
                }
            }

            // This row's lines are printed here only when isPrint is true; PrintSaleItemCust
            // passes false and prints all rows together.
            if (isPrint)
            {
                PrintOut(prtxtList);
            }
            return prtxtList;

        }

        /// <summary>
        /// Forwards to PrintHeader with two null arguments and false, and returns its result.
        /// </summary>
        public bool PrintHeaderO()
        {
           return  PrintHeader(null,null, false);
        }



    }
}

/*
 * Builds kitchen tickets for the current sale and sends them to printers, and also holds helpers
 * for the member sale state and the connection label. KitchenPrint() collects the distinct item
 * numbers in _listSaleFlow and loads the per-item kitchen printer settings. For each of the four
 * printer slots that at least one item uses and that has a configured printer, it calls one of two
 * layout methods. KitchenPrintOther prints a food-order ticket and is chosen when food sale is on
 * and FoodCardNo is not blank; the KitchenPrint overload prints the general ticket. Both layouts
 * read _listSaleFlow and CurSaleWay, size lines from a measured character width, and switch
 * RetailGlobal.PosPrinter to Windows printing for each job. ResetSaleDataByKeZhiVip rebuilds
 * _listSaleFlow from bindingSaleFlow, so later printing sees the prices and member fields it sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;

using EVMETOR.MODEL;
using eShop5POS.MODEL;
using EVMETOR.ESHOP5.Kezhi;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        /// <summary>
        /// 重置销售明细
        /// </summary>
        /// <param name="isVip"></param>
        private void ResetSaleDataByKeZhiVip(Boolean isVip)
        {
            // Works on the objects returned by Clone and collects them here. _listSaleFlow is
            // cleared and refilled only at the end, so it stays untouched when the sale way is
            // neither Sale nor Return.
            List<EVMETOR.MODEL.t_rm_saleflow> listSaleFlow = new List<EVMETOR.MODEL.t_rm_saleflow>();

            if (CurSaleWay == PosSaleWay.Sale ||
                CurSaleWay == PosSaleWay.Return)
            {
                EVMETOR.MODEL.t_rm_saleflow temp;

                foreach (EVMETOR.MODEL.t_rm_saleflow model in bindingSaleFlow)
                {
                    temp = model.Clone() as EVMETOR.MODEL.t_rm_saleflow;

                    // Without member status the card fields are blanked and a "pv" special flag is
                    // dropped. A priced line that had "pv" therefore goes through the price reset
                    // below, because its flag is no longer "pd" or "pc".
                    if (!isVip)
                    {
                        temp.card_id = "";
                        temp.card_no = "";

                        if (temp.spec_flag == "pv") temp.spec_flag = "";
                    }
                    // Lines with a zero sale price keep their price. They skip the price reset,
                    // the salesperson assignment and the SaleQtyAddInPLU call.
                    if (temp.sale_price == 0)
                    {
                        //对赠品/换购品
                        listSaleFlow.Add(temp);
                    }
                    else
                    {
                        // Unless the line is flagged "pd" or "pc" (case-insensitive), the price
                        // returns to source_price. The number of decimals is the second character
                        // of each format string. If the price format were "F2", Substring(1, 1)
                        // would give "2", so 12.346 becomes 12.35; with quantity 2 and an amount
                        // format "F2", sale_money is 24.70.
                        if (temp.spec_flag.ToLower() != "pd" && temp.spec_flag.ToLower() != "pc")
                        {
                            temp.sale_price = Math.Round(temp.source_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            temp.sale_money = Math.Round(temp.sale_price * temp.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        }
                        // When member salesperson is enabled and the member record carries a
                        // salesperson id, that id becomes the global salesperson and SetSaleMan is
                        // called. The line then takes RetailGlobal.SaleMan as it stands after that
                        // call.
                        if (RetailGlobal.PVipCardSaleMan && !string.IsNullOrEmpty(_vipInfo.saleman_id.Trim()))
                        {
                            RetailGlobal.SaleMan = _vipInfo.saleman_id.Trim();
                            SetSaleMan();
                            temp.sale_man = RetailGlobal.SaleMan;
                        }

                        // The line is added to the list before SaleQtyAddInPLU receives the list,
                        // the same line and its quantity.
                        listSaleFlow.Add(temp);
                        SaleQtyAddInPLU(listSaleFlow, temp, temp.sale_qnty, null);
                    }
                }

                // Clearing and re-adding keeps the same _listSaleFlow instance, so code holding
                // that reference sees the new lines.
                _listSaleFlow.Clear();
                foreach (EVMETOR.MODEL.t_rm_saleflow model in listSaleFlow)
                {
                    _listSaleFlow.Add(model);
                }
            }
        }

        /// <summary>
        /// 设置状态 --连接服务器
        /// </summary>
        public void SetScreenForPosId()
        {
            // Both status labels always show the same text and colour: green "联网" when
            // RetailGlobal.IsConnectonServer is true, red "断网" otherwise.
            if (RetailGlobal.IsConnectonServer)
            {
                lblStatus.Text = "联网";
                lblStatus.ForeColor = System.Drawing.Color.Green;
                lblStatusNt.Text = "联网";
                lblStatusNt.ForeColor = System.Drawing.Color.Green;

            }
            else
            {
                lblStatus.Text = "断网";
                lblStatus.ForeColor = System.Drawing.Color.Red;
                lblStatusNt.Text = "断网";
                lblStatusNt.ForeColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// 设置会员
        /// </summary>
        /// <param name="vipInfo"></param>
        public void SetKeZhiMemberSaleState(MemberKeZhiDTO vipInfo = null)
        {
            // Setting a member also clears _vipSaleState. Calling with no argument sets
            // MemberKeZhi to null.
            _vipSaleState = false;

            MemberKeZhi = vipInfo;
        }

        #region 厨房单

        public void KitchenPrint()
        {
            // Distinct item numbers of the current sale lines, in first-seen order. They are the
            // lookup key for the per-item printer settings.
            List<string> listItemNo = new List<string>();
            foreach (EVMETOR.MODEL.t_rm_saleflow saleFlow in _listSaleFlow)
            {
                if (!listItemNo.Contains(saleFlow.item_no))
                {
                    listItemNo.Add(saleFlow.item_no);
                }
            }
            
            // Each row holds an item_no and the columns Kitchen_print1 to Kitchen_print4. An empty
            // result ends the call before any font change or print job.
            DataTable dbitemsPrintSetup = RetailGlobal.Bll.GetItemPrintSetupInfoByItemNoLst(listItemNo);
            if (dbitemsPrintSetup.Rows.Count == 0)
            {
                return;
            }
            // Slot n (1 to 4) is marked by storing n at index n-1 when any item has "1" in its
            // Kitchen_printn column. For example, items using printers 2 and 4 give {0, 2, 0, 4};
            // unmarked entries stay 0.
            int[] flag = new int[4];
            foreach (DataRow dr in dbitemsPrintSetup.Rows)
            {
                if (dr["Kitchen_print1"].ToString().Trim() == "1")
                {
                    flag[0] = 1;
                }
                if (dr["Kitchen_print2"].ToString().Trim() == "1")
                {
                    flag[1] = 2;
                }
                if (dr["Kitchen_print3"].ToString().Trim() == "1")
                {
                    flag[2] = 3;
                }
                if (dr["Kitchen_print4"].ToString().Trim() == "1")
                {
                    flag[3] = 4;
                }
            }

            // The layout methods measure and print with the shared RetailGlobal.FontSize and
            // FontName. The kitchen font is placed in those globals for each job, and these saved
            // values are written back after each printed slot.
            int fontSizeBack = RetailGlobal.FontSize;
            string fontNameBack = RetailGlobal.FontName;

            for (int i = 1; i <= 4; i++)
            {
                // Only slots marked above pass. In the {0, 2, 0, 4} example, slots 1 and 3 are
                // skipped.
                if (flag[i - 1] != 0 && flag[i - 1] == i)
                {
                    string printerName = "";
                    string printerKey = "";
                    string styleValue = "";
                    string styleKey = "";
                    // Scans every configured entry for the current slot. The value under
                    // "kitchen_printN" is the printer name, and the value under
                    // "kitchen_printN_style" is the paper style passed to the layout.
                    foreach (KeyValuePair<string, string> item in RetailGlobal.KitchenPrint)
                    {
                        if (item.Key.Equals("kitchen_print" + i.ToString()))
                        {
                            printerName = item.Value;
                            printerKey = item.Key;
                        }
                        if (item.Key.Equals("kitchen_print" + i.ToString() + "_style"))
                        {
                            styleValue = item.Value;
                            styleKey = item.Key;
                        }
                    }
                    // A slot with no printer name, or with the name "NONE", prints nothing even
                    // when items are marked for it.
                    if (!string.IsNullOrEmpty(printerName) && printerName != "NONE")
                    {
                        RetailGlobal.FontSize = RetailGlobal.KitchenFontSize;
                        RetailGlobal.FontName = RetailGlobal.KitchenFontName;

                        // The food-order layout is used only when food sale is on and a card
                        // number has been entered; otherwise the general layout prints.
                        if (RetailGlobal.OpenFoodSale && FoodCardNo.Trim() != "")
                        {
                            KitchenPrintOther(printerName, styleValue, printerKey, styleKey, dbitemsPrintSetup);
                        }
                        else
                        {
                            KitchenPrint(printerName, styleValue, printerKey, styleKey, dbitemsPrintSetup);
                        }

                        RetailGlobal.FontSize = fontSizeBack;
                        RetailGlobal.FontName = fontNameBack;

                        // Blocks the calling thread for one second after each printed slot, before
                        // the next slot is handled.
                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }
        }

        /// <summary>
        /// Prints the general kitchen ticket for one slot. printerKey names the setup column, for
        /// example "kitchen_print2", that picks the items for this printer. styleValue gives the
        /// paper width, such as "58mm", and printerName is the target passed to OpenPrinter. The
        /// header is built once, then sale lines print on one combined ticket or on one ticket per
        /// selected setup row.
        /// </summary>
        public void KitchenPrint(string printerName, string styleValue, string printerKey, string styleKey, DataTable dbitemsPrintSetup)
        {
            // Measures the width of "a" in millimetres with the current kitchen font and divides
            // the paper width by it to get characters per line. At 1.8 mm per character, 58 mm
            // gives (int)32.2 = 32 and 80 mm gives (int)44.4 = 44.
            float charWidth = 0f;
            string temp = "a";
            System.Drawing.Font _lableFont = new System.Drawing.Font(RetailGlobal.FontName, RetailGlobal.FontSize, System.Drawing.FontStyle.Regular);
            System.Drawing.Graphics g = this.CreateGraphics();
            g.PageUnit = System.Drawing.GraphicsUnit.Millimeter;
            System.Drawing.SizeF sizef1 = g.MeasureString(temp, _lableFont, 1000, System.Drawing.StringFormat.GenericTypographic);
            charWidth = sizef1.Width;//单字符刻度
            g.Dispose();

            // The per-size defaults apply when the measured width is zero. A style other than 58,
            // 76 or 80 (after removing "mm") keeps 32 whatever the measurement.
            int length = 32;
            switch (styleValue.Replace("mm", ""))
            {
                case "58":
                    length = 32;
                    if (charWidth != 0)
                    {
                        length = (int)(58 / charWidth);
                    }
                    break;
                case "76":
                    length = 40;
                    if (charWidth != 0)
                    {
                        length = (int)(76 / charWidth);
                    }
                    break;
                case "80":
                    length = 42;
                    if (charWidth != 0)
                    {
                        length = (int)(80 / charWidth);
                    }
                    break;
            }
            #region 打印
            decimal sumTotal = 0;
            //信息头
            List<string> vTicket = new List<string>();
            // On a return, the title line carries the extra "[退单]" tag.
            if (CurSaleWay == PosSaleWay.Return)
            {
                vTicket = MergeLst(vTicket, CombineStringAndSplitWithMaxByteCount("[厨房打印][退单]", string.Empty, length, true));
            }
            else
            {
                vTicket = MergeLst(vTicket, CombineStringAndSplitWithMaxByteCount("[厨房打印]", string.Empty, length, true));
            }

            // Each header line here is added only when its RetailGlobal.Kitchen_* switch is on.
            if (RetailGlobal.Kitchen_BranchName)
            {
                vTicket = MergeLst(vTicket, CombineStringAndSplitWithMaxByteCount("门店名称: ", RetailGlobal.BranchName, length, true));
            }

            string flowno = Gfunc.GetFlowNo();
            // With food_printlast set to "1", only the last food_printlast_num characters of the
            // flow number are printed (default "5"). A 12-character number keeps its final 5. A
            // number no longer than the count is printed whole.
            if (Gfunc.GetLocalSysParam("pos", "food_printlast", "0", RetailGlobal.InitFile) == "1")
            {
                int flowoutLen = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "food_printlast_num", "5", RetailGlobal.InitFile));
                if (flowno.Length - flowoutLen > 0)
                {
                    flowno = flowno.Substring(flowno.Length - flowoutLen);
                }

            }

            if (RetailGlobal.Kitchen_FlowNo)
            {
                vTicket = MergeLst(vTicket, CombineStringAndSplitWithMaxByteCount("单号:", flowno, length, true));
            }
            if (RetailGlobal.Kitchen_BranchNo)
            {
                vTicket = MergeLst(vTicket, CombineStringAndSplitWithMaxByteCount("门店号:", RetailGlobal.BranchNo, length, true));
            }
            if (RetailGlobal.Kitchen_Time)
            {
                vTicket = MergeLst(vTicket, CombineStringAndSplitWithMaxByteCount("打印时间: ", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), length, true));
            }
            if (RetailGlobal.Kitchen_SaleMan)
            {
                vTicket = MergeLst(vTicket, CombineStringAndSplitWithMaxByteCount("营业员:", RetailGlobal.Bll.GetSalerName(RetailGlobal.SaleMan), length, true));
            }
            // A dashed rule exactly one line wide separates the header from the items.
            vTicket = MergeLst(vTicket, "".PadLeft(length, '-'));

            string stitle;

            // With prices on the ticket, the name column gets the width left after
            // RetailGlobal.QtyLen and PrcLen. A 32-character line with QtyLen 8 and PrcLen 8
            // leaves 16 for the name. Otherwise the title is only name and quantity.
            if (RetailGlobal.PrcAmt_PrintKitchen)
            {
                stitle = Gfunc.PrintStrAlign("商品名", length - RetailGlobal.QtyLen - RetailGlobal.PrcLen, TextAlign.Left)
                        + Gfunc.PrintStrAlign("数量", RetailGlobal.QtyLen, TextAlign.Right)
                        + Gfunc.PrintStrAlign("单价", RetailGlobal.PrcLen, TextAlign.Right);

                vTicket = MergeLst(vTicket, stitle);
            }
            else
            {
                //输出打印内容
                vTicket = MergeLst(vTicket, CombineStringAndSplitWithMaxByteCount("商品名", "数量", length, true));
            }

            string qty = string.Empty;
            string prc = string.Empty;
            string amt = string.Empty;
            string itemName = string.Empty;
            string line = string.Empty;

            // Flow ids already printed. Several selected setup rows can match the same item
            // number, and this list stops a sale line from being printed twice.
            IList<decimal> iFlowid = new List<decimal>();

            // kitchen_single_print "0" (the default) prints one combined ticket per printer. Any
            // other value prints a separate ticket for each selected setup row.
            string sPrintSplite = Gfunc.GetLocalSysParam("pos", "kitchen_single_print", "0", RetailGlobal.InitFile);
            // Selects setup rows whose column for this slot holds '1', as in the filter
            // "kitchen_print2='1'". Only sale lines whose item_no equals the trimmed item_no of
            // one of these rows are printed here.
            DataRow[] drPrintItem = dbitemsPrintSetup.Select(printerKey + "='1'");

            if (sPrintSplite.Equals("0"))
            {
                foreach (DataRow dr in drPrintItem)
                {
                    string item_no = dr["item_no"].ToString();
                    foreach (EVMETOR.MODEL.t_rm_saleflow saleFlow in _listSaleFlow)
                    {
                        if (!iFlowid.Contains(saleFlow.flow_id) && saleFlow.item_no.Equals(item_no.Trim()))
                        {
                            iFlowid.Add(saleFlow.flow_id);

                            // On a return the quantity and amount are shown negated, so a line
                            // with sale_qnty 2 prints "-2.00".
                            if (CurSaleWay == PosSaleWay.Return)
                            {
                                qty = (((decimal)0.00 - saleFlow.sale_qnty)).ToString("0.00");
                            }
                            else
                            {
                                qty = saleFlow.sale_qnty.ToString("0.00");
                            }

                            prc = saleFlow.sale_price.ToString("0.00");
                            if (CurSaleWay == PosSaleWay.Return)
                            {
                                amt = ((0.00M - saleFlow.sale_money)).ToString("0.00");
                            }
                            else
                            {
                                amt = saleFlow.sale_money.ToString("0.00");
                            }

                            if (RetailGlobal.PrcAmt_PrintKitchen)
                            {
                                stitle = Gfunc.PrintStrAlign(saleFlow.item_subname, length - RetailGlobal.QtyLen - RetailGlobal.PrcLen, TextAlign.Left)
                                       + Gfunc.PrintStrAlign(qty, RetailGlobal.QtyLen, TextAlign.Right)
                                       + Gfunc.PrintStrAlign(prc, RetailGlobal.PrcLen, TextAlign.Right);
                                vTicket = MergeLst(vTicket, stitle);
                            }
                            else
                            {
                                // If name plus quantity is not shorter than the line width,
                                // counted in Encoding.Default bytes, the name is cut to (length -
                                // qty.Length) / 2 characters. With length 32 and qty "2.00" that
                                // is 14 characters.
                                itemName = length > Encoding.Default.GetByteCount(saleFlow.item_subname + qty) ? saleFlow.item_subname : saleFlow.item_subname.Substring(0, (length - qty.Length) / 2);
                                vTicket = MergeLst(vTicket, CombineStringAndSplitWithMaxByteCount(itemName, qty, length, true));
                            }

                            // The total adds sale_money as stored, without the negation used for
                            // the printed figures on returns.
                            sumTotal += saleFlow.sale_money;
                            if (!string.IsNullOrEmpty(saleFlow.memo) && RetailGlobal.Kitchen_Memo)
                            {
                                vTicket = MergeLst(vTicket, CombineStringAndSplitWithMaxByteCount("备注: ", saleFlow.memo.Trim(), length, true));
                            }
                        }
                    }
                }
                // The total uses decimal's default formatting, so it keeps the scale of the summed
                // amounts rather than a fixed "0.00".
                if (RetailGlobal.PrcAmt_PrintKitchen)
                {
                    vTicket.Add("总金额:" + sumTotal.ToString());
                }

                // Each text line is wrapped in a PrintString, whose IsBigSize and PrtSrt fill the
                // printer output records.
                IList<PrintString> pString = new List<PrintString>();
                foreach (string sMsg in vTicket)
                {
                    pString.Add(new PrintString(sMsg));
                }
                //输出
                var kitchenOuts = new List<t_pos_printer_out>();
                foreach (var sMsg in pString)
                {
                    // Records on the combined ticket also carry RetailGlobal.FontSize, which at
                    // this point holds the kitchen font size.
                    kitchenOuts.Add(new t_pos_printer_out { BigFont = sMsg.IsBigSize, Text = sMsg.PrtSrt, FontSize = RetailGlobal.FontSize });
                }
                // The job forces Windows printing, then opens the named printer, prints and closes
                // it. IsWindowPrinter is then set again from the select_win_print setting, so the
                // printer mode outside kitchen printing comes from configuration.
                RetailGlobal.PosPrinter.IsWindowPrinter = true;
                RetailGlobal.PosPrinter.OpenPrinter(printerName, "");
                RetailGlobal.PosPrinter.PrintOut(kitchenOuts);
                RetailGlobal.PosPrinter.ClosePrinter();
                RetailGlobal.PosPrinter.IsWindowPrinter = Gfunc.GetLocalSysParam("pos", "select_win_print", "0", RetailGlobal.InitFile).Equals("1");
            }
            else
            {
                // Each selected setup row gets its own ticket, built on a copy of the shared
                // header, with sumTotal reset per ticket. iFlowid is shared across these tickets,
                // so a sale line printed on one ticket is not repeated on a later one.
                foreach (DataRow dr in drPrintItem)
                {
                    List<string> vTicketSplit = new List<string>();
                    vTicketSplit.AddRange(vTicket);
                    sumTotal = 0;

                    string item_no = dr["item_no"].ToString();
                    foreach (EVMETOR.MODEL.t_rm_saleflow saleFlow in _listSaleFlow)
                    {
                        if (!iFlowid.Contains(saleFlow.flow_id) && saleFlow.item_no.Equals(item_no.Trim()))
                        {
                            iFlowid.Add(saleFlow.flow_id);

                            if (CurSaleWay == PosSaleWay.Return)
                            {
                                qty = (((decimal)0.00 - saleFlow.sale_qnty)).ToString("0.00");
                            }
                            else
                            {
                                qty = saleFlow.sale_qnty.ToString("0.00");
                            }

                            prc = saleFlow.sale_price.ToString("0.00");
                            if (CurSaleWay == PosSaleWay.Return)
                            {
                                amt = ((0.00M - saleFlow.sale_money)).ToString("0.00");
                            }
                            else
                            {
                                amt = saleFlow.sale_money.ToString("0.00");
                            }

                            if (RetailGlobal.PrcAmt_PrintKitchen)
                            {
                                stitle = Gfunc.PrintStrAlign(saleFlow.item_subname, length - RetailGlobal.QtyLen - RetailGlobal.PrcLen, TextAlign.Left)
                                       + Gfunc.PrintStrAlign(qty, RetailGlobal.QtyLen, TextAlign.Right)
                                       + Gfunc.PrintStrAlign(prc, RetailGlobal.PrcLen, TextAlign.Right);
                                vTicketSplit = MergeLst(vTicketSplit, stitle);
                            }
                            else
                            {
                                itemName = length > Encoding.Default.GetByteCount(saleFlow.item_subname + qty) ? saleFlow.item_subname : saleFlow.item_subname.Substring(0, (length - qty.Length) / 2);
                                vTicketSplit = MergeLst(vTicketSplit, CombineStringAndSplitWithMaxByteCount(itemName, qty, length, true));
                            }

                            sumTotal += saleFlow.sale_money;

                            if (!String.IsNullOrEmpty(saleFlow.memo))
                            {
                                vTicketSplit = MergeLst(vTicketSplit, CombineStringAndSplitWithMaxByteCount("备注: ", saleFlow.memo.Trim(), length, true));
                            }
                        }
                    }
                    if (RetailGlobal.PrcAmt_PrintKitchen)
                    {
                        vTicketSplit.Add("总金额:" + sumTotal.ToString());
                    }

                    IList<PrintString> pString = new List<PrintString>();
                    foreach (string sMsg in vTicketSplit)
                    {
                        pString.Add(new PrintString(sMsg));
                    }
                    //输出
                    var kitchenOuts = new List<t_pos_printer_out>();
                    foreach (var sMsg in pString)
                    {
                        kitchenOuts.Add(new t_pos_printer_out { BigFont = sMsg.IsBigSize, Text = sMsg.PrtSrt });
                    }
                    RetailGlobal.PosPrinter.IsWindowPrinter = true;
                    RetailGlobal.PosPrinter.OpenPrinter(printerName, "");
                    RetailGlobal.PosPrinter.PrintOut(kitchenOuts);
                    RetailGlobal.PosPrinter.ClosePrinter();
                    RetailGlobal.PosPrinter.IsWindowPrinter = Gfunc.GetLocalSysParam("pos", "select_win_print", "0", RetailGlobal.InitFile).Equals("1");
                }
            }
            #endregion

        }

        /// <summary>
        /// Prints the food-order kitchen ticket for one slot. The header holds FoodCardNo,
        /// FoodStyle, and the cashier with the time; item, quantity and unit columns follow, then a
        /// quantity total. The paper width comes from the measured character width as in the
        /// general layout. kitchen_single_print chooses one ticket per printer or one per selected
        /// setup row, and a non-empty FoodMark prints after the items.
        /// </summary>
        public void KitchenPrintOther(string printerName, string styleValue, string printerKey, string styleKey, DataTable dbitemsPrintSetup)
        {
            float charWidth = 0f;
            string temp = "a";
            System.Drawing.Font _lableFont = new System.Drawing.Font(RetailGlobal.FontName, RetailGlobal.FontSize, System.Drawing.FontStyle.Regular);
            System.Drawing.Graphics g = this.CreateGraphics();
            g.PageUnit = System.Drawing.GraphicsUnit.Millimeter;
            System.Drawing.SizeF sizef1 = g.MeasureString(temp, _lableFont, 1000, System.Drawing.StringFormat.GenericTypographic);
            charWidth = sizef1.Width;//单字符刻度
            g.Dispose();

            int length = 32;
            // nameLen and qtyLen start from fixed widths for each paper size's default line length
            // and are scaled to the measured length with integer division. At 58 mm and 2.0 mm per
            // character, length is 29, nameLen is 29 * 14 / 32 = 12 and qtyLen is 29 * 9 / 32 = 8.
            // For 58 mm, qtyLen starts from its initial 9.
            int nameLen = 14;
            int qtyLen = 9;
            switch (styleValue.Replace("mm", ""))
            {
                case "58":
                    length = 32;
                    nameLen = 14;
                    if (charWidth != 0)
                    {
                        length = (int)(58 / charWidth);
                        nameLen = length * nameLen / 32;
                        qtyLen = length * qtyLen / 32;
                    }
                    break;
                case "76":
                    length = 40;
                    nameLen = 18;
                    qtyLen = 11;
                    if (charWidth != 0)
                    {
                        length = (int)(76 / charWidth);
                        nameLen = length * nameLen / 40;
                        qtyLen = length * qtyLen / 40;
                    }
                    break;
                case "80":
                    length = 42;
                    nameLen = 20;
                    qtyLen = 11;
                    if (charWidth != 0)
                    {
                        length = (int)(80 / charWidth);
                        nameLen = length * nameLen / 42;
                        qtyLen = length * qtyLen / 42;
                    }
                    break;
            }
            #region 打印
            string sPrintSplite = Gfunc.GetLocalSysParam("pos", "kitchen_single_print", "0", RetailGlobal.InitFile);
            if (sPrintSplite.Equals("0"))
            {
                List<string> vTicket = new List<string>();
                vTicket.Add("牌号:" + FoodCardNo);
                vTicket.Add("就餐方式:" + FoodStyle);
                string m = "点单人:" + RetailGlobal.CashierName + "  " + DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                // If the order taker and time together exceed the line width in Encoding.Default
                // bytes, they print on two lines instead of one.
                if (Encoding.Default.GetByteCount(m) > length)
                {
                    vTicket.Add("点单人:" + RetailGlobal.CashierName);
                    vTicket.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                }
                else
                {
                    vTicket.Add("点单人:" + RetailGlobal.CashierName + "  " + DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                }
                vTicket = MergeLst(vTicket, "".PadLeft(length, '-'));

                string title = string.Empty;

                // With prices, the columns use the global ItemLen, QtyLen, CntLen and PrcLen
                // widths. Without prices, the name uses the scaled nameLen, and quantity and unit
                // both use qtyLen.
                if (RetailGlobal.PrcAmt_PrintKitchen)
                {
                    title = Gfunc.PrintStrAlign("品名", RetailGlobal.ItemLen, TextAlign.Left)
                            + Gfunc.PrintStrAlign("数量", RetailGlobal.QtyLen, TextAlign.Right)
                            + Gfunc.PrintStrAlign("单位", RetailGlobal.CntLen, TextAlign.Left)
                            + Gfunc.PrintStrAlign("单价", RetailGlobal.PrcLen, TextAlign.Right);
                    vTicket.Add(title);
                }
                else
                {
                    title = Gfunc.PrintStrAlign("品名", nameLen, TextAlign.Left);

                    title = title
                            + Gfunc.PrintStrAlign("数量", qtyLen, TextAlign.Right)
                            + Gfunc.PrintStrAlign("单位", qtyLen, TextAlign.Right);
                    vTicket.Add(title);
                }

                vTicket = MergeLst(vTicket, "".PadLeft(length, '-'));
                string qty = string.Empty;
                string prc = string.Empty;
                string amt = string.Empty;
                string itemName = string.Empty;

                IList<decimal> iFlowid = new List<decimal>();

                DataRow[] drPrintItem = dbitemsPrintSetup.Select(printerKey + "='1'");
                decimal totalQty = 0;
                decimal totalAmt = 0;
                foreach (DataRow dr in drPrintItem)
                {
                    string item_no = dr["item_no"].ToString();
                    foreach (EVMETOR.MODEL.t_rm_saleflow saleFlow in _listSaleFlow)
                    {
                        if (!iFlowid.Contains(saleFlow.flow_id) && saleFlow.item_no.Equals(item_no.Trim()))
                        {
                            // The name is aligned to nameLen first; in the priced layout it is
                            // aligned again to ItemLen.
                            itemName = Gfunc.PrintStrAlign(saleFlow.item_subname, nameLen, TextAlign.Left);
                            prc = saleFlow.sale_price.ToString("0.00");

                            // Quantities print as stored in both sale ways; only the amount string
                            // is negated on returns.
                            if (CurSaleWay == PosSaleWay.Return)
                            {
                                amt = ((0 - saleFlow.sale_money)).ToString("0.00");
                            }
                            else
                            {
                                amt = (saleFlow.sale_money).ToString("0.00");
                            }
                            if (RetailGlobal.PrcAmt_PrintKitchen)
                            {
                                title = Gfunc.PrintStrAlign(itemName, RetailGlobal.ItemLen, TextAlign.Left)
                                        + Gfunc.PrintStrAlign(saleFlow.sale_qnty.ToString("0.00"), RetailGlobal.QtyLen, TextAlign.Right)
                                        + Gfunc.PrintStrAlign(saleFlow.unit_no, RetailGlobal.CntLen, TextAlign.Left)
                                        + Gfunc.PrintStrAlign(saleFlow.sale_price.ToString("0.00"), RetailGlobal.PrcLen, TextAlign.Right);
                                vTicket.Add(title);
                            }
                            else
                            {
                                vTicket.Add(Gfunc.PrintStrAlign(itemName, nameLen, TextAlign.Left)
                                        + Gfunc.PrintStrAlign(saleFlow.sale_qnty.ToString("0.00"), qtyLen, TextAlign.Right)
                                        + Gfunc.PrintStrAlign(saleFlow.unit_no, qtyLen, TextAlign.Right));
                            }

                            // Totals add quantities and amounts as stored. They print with
                            // decimal's default formatting, so quantities 3.00 and 1.50 total
                            // 4.50.
                            totalQty += saleFlow.sale_qnty;
                            totalAmt += saleFlow.sale_money;
                            // A non-blank memo prints untrimmed, on its own line after its item.
                            if (saleFlow.memo.Trim() != "")
                            {
                                vTicket.Add(saleFlow.memo);
                            }
                        }
                    }
                }
                // FoodMark prints once per ticket, after all items and before the closing rule.
                if (FoodMark != "")
                {
                    vTicket.Add(FoodMark ?? "");
                }
                // A closing rule separates the items from the totals.
                vTicket = MergeLst(vTicket, "".PadLeft(length, '-'));
                vTicket.Add("总  数:" + totalQty);
                if (RetailGlobal.PrcAmt_PrintKitchen)
                {
                    vTicket.Add("总金额:" + totalAmt);
                }

                IList<PrintString> pString = new List<PrintString>();
                foreach (string sMsg in vTicket)
                {
                    pString.Add(new PrintString(sMsg));
                }
                //输出
                var kitchenOuts = new List<t_pos_printer_out>();
                foreach (var sMsg in pString)
                {
                    // Any line containing "牌号" or "就餐方式" is forced to a big font of size 14. That
                    // includes the two header lines and any item name or memo with either text.
                    // Other lines keep their PrintString size flag.
                    if (sMsg.PrtSrt.Contains("牌号") || sMsg.PrtSrt.Contains("就餐方式"))
                    {
                        kitchenOuts.Add(new t_pos_printer_out { BigFont = true, Text = sMsg.PrtSrt, FontSize = 14 });
                    }
                    else
                    {
                        kitchenOuts.Add(new t_pos_printer_out { BigFont = sMsg.IsBigSize, Text = sMsg.PrtSrt });
                    }

                }
                RetailGlobal.PosPrinter.IsWindowPrinter = true;
                RetailGlobal.PosPrinter.OpenPrinter(printerName, "");
                RetailGlobal.PosPrinter.PrintOut(kitchenOuts);
                RetailGlobal.PosPrinter.ClosePrinter();
                RetailGlobal.PosPrinter.IsWindowPrinter = Gfunc.GetLocalSysParam("pos", "select_win_print", "0", RetailGlobal.InitFile).Equals("1");
            }
            else
            {
                // Every selected setup row gets a full ticket with its own header, totals,
                // FoodMark line and print job.
                DataRow[] drPrintItem = dbitemsPrintSetup.Select(printerKey + "='1'");
                foreach (DataRow dr in drPrintItem)
                {
                    List<string> vTicket = new List<string>();
                    vTicket.Add("牌号:" + FoodCardNo);
                    vTicket.Add("就餐方式:" + FoodStyle);
                    string m = "点单人:" + RetailGlobal.CashierName + "  " + DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                    if (Encoding.Default.GetByteCount(m) > length)
                    {
                        vTicket.Add("点单人:" + RetailGlobal.CashierName);
                        vTicket.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                    }
                    else
                    {
                        vTicket.Add("点单人:" + RetailGlobal.CashierName + "  " + DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                    }
                    vTicket = MergeLst(vTicket, "".PadLeft(length, '-'));

                    string title = string.Empty;

                    if (RetailGlobal.PrcAmt_PrintKitchen)
                    {
                        title = Gfunc.PrintStrAlign("品名", RetailGlobal.ItemLen, TextAlign.Left)
                                + Gfunc.PrintStrAlign("数量", RetailGlobal.QtyLen, TextAlign.Right)
                                + Gfunc.PrintStrAlign("单位", RetailGlobal.CntLen, TextAlign.Left)
                                + Gfunc.PrintStrAlign("单价", RetailGlobal.PrcLen, TextAlign.Right);
                        vTicket.Add(title);
                    }
                    else
                    {
                        title = Gfunc.PrintStrAlign("品名", nameLen, TextAlign.Left);

                        title = title
                                + Gfunc.PrintStrAlign("数量", qtyLen, TextAlign.Right)
                                + Gfunc.PrintStrAlign("单位", qtyLen, TextAlign.Right);
                        vTicket.Add(title);
                    }

                    vTicket = MergeLst(vTicket, "".PadLeft(length, '-'));
                    string qty = string.Empty;
                    string prc = string.Empty;
                    string amt = string.Empty;
                    string itemName = string.Empty;

                    IList<decimal> iFlowid = new List<decimal>();

                    decimal totalQty = 0;
                    decimal totalAmt = 0;
                    string item_no = dr["item_no"].ToString();
                    foreach (EVMETOR.MODEL.t_rm_saleflow saleFlow in _listSaleFlow)
                    {
                        if (!iFlowid.Contains(saleFlow.flow_id) && saleFlow.item_no.Equals(item_no.Trim()))
                        {
                            itemName = Gfunc.PrintStrAlign(saleFlow.item_subname, nameLen, TextAlign.Left);
                            prc = saleFlow.sale_price.ToString("0.00");

                            if (CurSaleWay == PosSaleWay.Return)
                            {
                                amt = ((0 - saleFlow.sale_money)).ToString("0.00");
                            }
                            else
                            {
                                amt = (saleFlow.sale_money).ToString("0.00");
                            }
                            if (RetailGlobal.PrcAmt_PrintKitchen)
                            {
                                title = Gfunc.PrintStrAlign(itemName, RetailGlobal.ItemLen, TextAlign.Left)
                                        + Gfunc.PrintStrAlign(saleFlow.sale_qnty.ToString("0.00"), RetailGlobal.QtyLen, TextAlign.Right)
                                        + Gfunc.PrintStrAlign(saleFlow.unit_no, RetailGlobal.CntLen, TextAlign.Left)
                                        + Gfunc.PrintStrAlign(saleFlow.sale_price.ToString("0.00"), RetailGlobal.PrcLen, TextAlign.Right);
                                vTicket.Add(title);
                            }
                            else
                            {
                                vTicket.Add(Gfunc.PrintStrAlign(itemName, nameLen, TextAlign.Left)
                                        + Gfunc.PrintStrAlign(saleFlow.sale_qnty.ToString("0.00"), qtyLen, TextAlign.Right)
                                        + Gfunc.PrintStrAlign(saleFlow.unit_no, qtyLen, TextAlign.Right));
                            }

                            totalQty += saleFlow.sale_qnty;
                            totalAmt += saleFlow.sale_money;
                            if (saleFlow.memo.Trim() != "")
                            {
                                vTicket.Add(saleFlow.memo);
                            }
                        }
                    }
                    if (FoodMark != "")
                    {
                        vTicket.Add(FoodMark ?? "");
                    }
                    vTicket = MergeLst(vTicket, "".PadLeft(length, '-'));
                    vTicket.Add("总  数:" + totalQty);
                    if (RetailGlobal.PrcAmt_PrintKitchen)
                    {
                        vTicket.Add("总金额:" + totalAmt);
                    }

                    IList<PrintString> pString = new List<PrintString>();
                    foreach (string sMsg in vTicket)
                    {
                        pString.Add(new PrintString(sMsg));
                    }
                    //输出
                    var kitchenOuts = new List<t_pos_printer_out>();
                    foreach (var sMsg in pString)
                    {
                        if (sMsg.PrtSrt.Contains("牌号") || sMsg.PrtSrt.Contains("就餐方式"))
                        {
                            kitchenOuts.Add(new t_pos_printer_out { BigFont = true, Text = sMsg.PrtSrt, FontSize = 14 });
                        }
                        else
                        {
                            kitchenOuts.Add(new t_pos_printer_out { BigFont = sMsg.IsBigSize, Text = sMsg.PrtSrt });
                        }
                    }

                    // Same printer sequence as the combined ticket, run once for each setup row.
                    RetailGlobal.PosPrinter.IsWindowPrinter = true;
                    RetailGlobal.PosPrinter.OpenPrinter(printerName, "");
                    RetailGlobal.PosPrinter.PrintOut(kitchenOuts);
                    RetailGlobal.PosPrinter.ClosePrinter();
                    RetailGlobal.PosPrinter.IsWindowPrinter = Gfunc.GetLocalSysParam("pos", "select_win_print", "0", RetailGlobal.InitFile).Equals("1");
                }
            }
            #endregion

        }
        #endregion
    }
}

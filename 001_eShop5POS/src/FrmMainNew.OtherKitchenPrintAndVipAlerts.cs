/*
 * Builds and prints kitchen tickets for a chosen printer and item labels for the current sale,
 * splits text by byte width for receipt lines, and handles member (VIP) state: clearing it,
 * birthday and credit alerts, and gift processing when a member is entered. Both print paths read
 * the shared sale lines in _listSaleFlow and the order fields FoodCardNo, FoodStyle and FoodMark,
 * which ClearFoodSaleInfo resets. Kitchen printing switches the shared RetailGlobal.PosPrinter
 * into window-printer mode for the job and then sets the mode back from the local setting. The
 * member routines share _vipInfo, _vipSaleState and _needSpecial with the rest of the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using eShop5POS.Commen;
using EVMETOR.MODEL;
using System.Linq;
using EvmetorWxpayCore;
using ViceController;
using EVMETOR.ESHOP5.Kezhi;
using eShop5POS.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        /// <summary>
        /// The birthday and credit alerts in this file set this to false just before they show
        /// their message box.
        /// </summary>
        public bool NeedSpecial
        {
            get
            {
                return _needSpecial;
            }
            set
            {
                _needSpecial = value;
            }
        }
        /// <summary>
        /// Read-only view of the member-sale flag; CancelVipInfo sets it back to false.
        /// </summary>
        public bool VipSaleState
        {
            get { return _vipSaleState; }
        }

        public bool BIsPrintAgaint
        {
            get { return _bIsPrintAgaint; }
        }

        /// <summary>
        /// Routes sale lines to one kitchen printer: only rows of dbitemsPrintSetup whose
        /// printerKey column is '1' are printed. Column widths come from the paper size in
        /// styleValue and the measured width of one character. The kitchen_single_print setting
        /// picks the layout: "0" gives one ticket with every routed item, anything else gives one
        /// ticket per routed item row. Each ticket has an order header, a column header, item lines
        /// with memos, the order mark, and totals.
        /// </summary>
        public void KitchenPrintOther(string printerName, string styleValue, string printerKey, string styleKey, DataTable dbitemsPrintSetup)
        {
            // Measures one lowercase letter in millimetres with the receipt font on a screen
            // Graphics, so a paper width in millimetres can be turned into a count of characters
            // per line. If the measured width is 0, the fixed defaults below stay in use.
            float wordWidth = 0;
            string words = "a";
            Font wtfont = new Font(RetailGlobal.FontName, RetailGlobal.FontSize, FontStyle.Regular);
            Graphics wgraphics = this.CreateGraphics();
            wgraphics.PageUnit = GraphicsUnit.Millimeter;
            SizeF wsize = wgraphics.MeasureString(words, wtfont, 1000, StringFormat.GenericTypographic);
            wordWidth = wsize.Width;
            wgraphics.Dispose();

            // Defaults for 58 mm paper. A styleValue that matches none of the cases keeps them,
            // and unitLen stays 9 for the 58 case as well.
            int widthint = 32;
            int nameLen = 14;
            int unitLen = 9;
            // Removing "mm" lets both "58mm" and "58" select the same case.
            switch (styleValue.Replace("mm", ""))
            {
                case "58":
                    widthint = 32;
                    nameLen = 14;
                    if (wordWidth != 0)
                    {
                        // Scales the name and unit columns in proportion to the default line
                        // width. For example, a measured width of 1.5 mm gives 58/1.5 = 38
                        // characters, nameLen = 38*14/32 = 16 and unitLen = 38*9/32 = 10, with
                        // integer division truncating each result.
                        widthint = (int)(58f / wordWidth);
                        nameLen = (widthint * nameLen) / 32;
                        unitLen = (widthint * unitLen) / 32;
                    }
                    break;
                case "76":
                    widthint = 40;
                    nameLen = 18;
                    unitLen = 11;
                    if (wordWidth != 0)
                    {
                        widthint = (int)(76f / wordWidth);
                        nameLen = (widthint * nameLen) / 40;
                        unitLen = (widthint * unitLen) / 40;
                    }
                    break;
                case "80":
                    widthint = 42;
                    nameLen = 20;
                    unitLen = 11;
                    if (wordWidth != 0)
                    {
                        widthint = (int)(80f / wordWidth);
                        nameLen = (widthint * nameLen) / 42;
                        unitLen = (widthint * unitLen) / 42;
                    }
                    break;
            }

            // Unless the local setting kitchen_single_print is "0", the else branch prints a
            // separate ticket for each routed item.
            string kitchen_single_print = Gfunc.GetLocalSysParam("pos", "kitchen_single_print", "0", RetailGlobal.InitFile);
            if (kitchen_single_print.Equals("0"))
            {
                List<string> KitchenStr = new List<string>();
                KitchenStr.Add("牌号:" + FoodCardNo);
                KitchenStr.Add("就餐方式:" + FoodStyle);
                string printStr = "点单人:" + RetailGlobal.CashierName + "  " + DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                // Byte count is measured under Encoding.Default, so in a double-byte code page a
                // Chinese character counts as two bytes. If cashier plus time won't fit on one
                // line, they go on two lines.
                if (Encoding.Default.GetByteCount(printStr) > widthint)
                {
                    KitchenStr.Add("点单人:" + RetailGlobal.CashierName);
                    KitchenStr.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                }
                else
                {
                    KitchenStr.Add("点单人:" + RetailGlobal.CashierName + "  " + DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                }
                // MergeLst appends to KitchenStr itself and returns it, so each reassignment keeps
                // the same list. The dash line is widthint characters long.
                KitchenStr = MergeLst(KitchenStr, new string[] { "".PadLeft(widthint, '-') });
                string _enterStr = string.Empty;
                // With prices on kitchen tickets, the column widths come from the global receipt
                // widths and a price column is added. Without them, the widths scaled above are
                // used and the unit column is right-aligned.
                if (RetailGlobal.PrcAmt_PrintKitchen)
                {
                    _enterStr = Gfunc.PrintStrAlign("品名", RetailGlobal.ItemLen, TextAlign.Left)
                                + Gfunc.PrintStrAlign("数量", RetailGlobal.QtyLen, TextAlign.Right)
                                + Gfunc.PrintStrAlign("单位", RetailGlobal.CntLen, TextAlign.Left)
                                + Gfunc.PrintStrAlign("单价", RetailGlobal.PrcLen, TextAlign.Right);
                    KitchenStr.Add(_enterStr);
                }
                else
                {
                    _enterStr = Gfunc.PrintStrAlign("品名", nameLen, TextAlign.Left);
                    _enterStr += Gfunc.PrintStrAlign("数量", unitLen, TextAlign.Right) + Gfunc.PrintStrAlign("单位", unitLen, TextAlign.Right);
                    KitchenStr.Add(_enterStr);
                }
                KitchenStr = MergeLst(KitchenStr, new string[] { "".PadLeft(widthint, '-') });
                string _itemName = string.Empty;
                string _itemNo = string.Empty;
                string _itemPrice = string.Empty;
                string _unitName = string.Empty;
                string _itemQnty = string.Empty;
                List<decimal> _kitchenNo = new List<decimal>();
                // printerKey names a column of the print-setup table; a row is routed to this
                // printer when that column holds '1'.
                DataRow[] rows = dbitemsPrintSetup.Select(printerKey + "='1'");
                decimal totalQnty = 0;
                decimal totalMoney = 0;
                foreach (DataRow printRow in rows)
                {
                    string _commNo1 = printRow["item_no"].ToString();

                    // Every sale line whose item_no equals the trimmed item_no of the setup row is
                    // printed. If a setup table lists an item twice, its lines are printed twice.
                    foreach (t_rm_saleflow objSaleFlow in _listSaleFlow)
                    {
                        if (!_kitchenNo.Contains(objSaleFlow.flow_id) && objSaleFlow.item_no.Equals(_commNo1.Trim()))
                        {
                            _itemName = Gfunc.PrintStrAlign(objSaleFlow.item_subname, nameLen, TextAlign.Left);
                            decimal _itemPriceDec = objSaleFlow.sale_price;
                            _itemPrice = _itemPriceDec.ToString("0.00"); //单价会拆成多行，去掉了
                            if (CurSaleWay == PosSaleWay.Return)
                            {
                                decimal _itemMoneyDec = 0 - objSaleFlow.sale_money;
                                _itemPrice = _itemMoneyDec.ToString("0.00");
                            }
                            else
                            {
                                decimal _itemMoneyDec = objSaleFlow.sale_money;
                                _itemPrice = _itemMoneyDec.ToString("0.00");
                            }

                            // In this layout the last column is the unit sale_price, even though
                            // the surrounding code works out a line amount.
                            if (RetailGlobal.PrcAmt_PrintKitchen)
                            {
                                _itemName = Gfunc.PrintStrAlign(_itemName, RetailGlobal.ItemLen, TextAlign.Left)
                                            + Gfunc.PrintStrAlign(objSaleFlow.sale_qnty.ToString("0.00"), RetailGlobal.QtyLen, TextAlign.Right)
                                            + Gfunc.PrintStrAlign(objSaleFlow.unit_no, RetailGlobal.CntLen, TextAlign.Left)
                                            + Gfunc.PrintStrAlign(objSaleFlow.sale_price.ToString("0.00"), RetailGlobal.PrcLen, TextAlign.Right);
                                KitchenStr.Add(_itemName);
                            }
                            else
                            {
                                KitchenStr.Add(Gfunc.PrintStrAlign(_itemName, nameLen, TextAlign.Left)
                                    + Gfunc.PrintStrAlign(objSaleFlow.sale_qnty.ToString("0.00"), unitLen, TextAlign.Right)
                                    + Gfunc.PrintStrAlign(objSaleFlow.unit_no, unitLen, TextAlign.Right));
                            }
                            // Totals add the raw sale_qnty and sale_money of each printed line, so
                            // they cover only items routed to this printer.
                            totalQnty += objSaleFlow.sale_qnty;
                            totalMoney += objSaleFlow.sale_money;

                            // A line's memo is printed as its own line under the item.
                            if (objSaleFlow.memo.Trim() != "")
                            {
                                KitchenStr.Add(objSaleFlow.memo);
                            }
                        }
                    }
                }
                // The order mark is printed once, after all items.
                if (FoodMark != "")
                {
                    KitchenStr.Add(FoodMark ?? "");
                }
                KitchenStr = MergeLst(KitchenStr, new string[] { "".PadLeft(widthint, '-') });
                // The quantity total is always printed; the money total only when prices are
                // enabled for kitchen tickets.
                KitchenStr.Add("总  数:" + totalQnty);
                if (RetailGlobal.PrcAmt_PrintKitchen)
                {
                    KitchenStr.Add("总金额:" + totalMoney);
                }

                List<PrintString> listPrtStr = new List<PrintString>();
                foreach (string wInt in KitchenStr)
                {
                    listPrtStr.Add(new PrintString(wInt));
                }
                List<t_pos_printer_out> prtPrinterOut = new List<t_pos_printer_out>();
                // Each string is wrapped in a PrintString to get its big-size flag. Lines
                // containing either header label are forced to big font size 14. Matching is by
                // substring, so any item or memo line that contains that text is enlarged too.
                foreach (PrintString prtStr in listPrtStr)
                {
                    if (prtStr.PrtSrt.Contains("牌号") || prtStr.PrtSrt.Contains("就餐方式"))
                    {
                        prtPrinterOut.Add(new t_pos_printer_out
                        {
                            BigFont = true,
                            Text = prtStr.PrtSrt,
                            FontSize = 14
                        });

                    }
                    else
                    {
                        prtPrinterOut.Add(new t_pos_printer_out
                        {
                            BigFont = prtStr.IsBigSize,
                            Text = prtStr.PrtSrt
                        });
                    }
                }
                // Window-printer mode is forced for this job. Afterwards the mode is set from the
                // select_win_print setting, not from the value it had before the call.
                RetailGlobal.PosPrinter.IsWindowPrinter = true;
                RetailGlobal.PosPrinter.OpenPrinter(printerName, "");
                RetailGlobal.PosPrinter.PrintOut(prtPrinterOut);
                RetailGlobal.PosPrinter.ClosePrinter();
                // The shared printer object goes back to the configured mode so later receipt
                // printing is unaffected.
                RetailGlobal.PosPrinter.IsWindowPrinter = (Gfunc.GetLocalSysParam("pos", "select_win_print", "0", RetailGlobal.InitFile).Equals("1"));
            }
            else
            {
                #region

                string _itemName = string.Empty;
                string _itemNo = string.Empty;
                string _itemPrice = string.Empty;
                string _unitName = string.Empty;
                string _itemQnty = string.Empty;
                // Single-item mode: the full header, item lines and totals are rebuilt and sent as
                // a separate print job for each routed setup row.
                DataRow[] rows = dbitemsPrintSetup.Select(printerKey + "='1'");
                foreach (DataRow printRow in rows)
                {
                    //单项打印
                    List<string> KitchenStr = new List<string>();
                    KitchenStr.Add("牌号:" + FoodCardNo);
                    KitchenStr.Add("就餐方式:" + FoodStyle);
                    string printStr = "点单人:" + RetailGlobal.CashierName + "  " + DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                    if (Encoding.Default.GetByteCount(printStr) > widthint)
                    {
                        KitchenStr.Add("点单人:" + RetailGlobal.CashierName);
                        KitchenStr.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                    }
                    else
                    {
                        KitchenStr.Add("点单人:" + RetailGlobal.CashierName + "  " + DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                    }
                    KitchenStr = MergeLst(KitchenStr, new string[] { "".PadLeft(widthint, '-') });
                    string _enterStr = string.Empty;
                    if (RetailGlobal.PrcAmt_PrintKitchen)
                    {
                        _enterStr = Gfunc.PrintStrAlign("品名", RetailGlobal.ItemLen, TextAlign.Left)
                                    + Gfunc.PrintStrAlign("数量", RetailGlobal.QtyLen, TextAlign.Right)
                                    + Gfunc.PrintStrAlign("单位", RetailGlobal.CntLen, TextAlign.Left)
                                    + Gfunc.PrintStrAlign("单价", RetailGlobal.PrcLen, TextAlign.Right);
                        KitchenStr.Add(_enterStr);
                    }
                    else
                    {
                        _enterStr = Gfunc.PrintStrAlign("品名", nameLen, TextAlign.Left);
                        _enterStr += Gfunc.PrintStrAlign("数量", unitLen, TextAlign.Right) + Gfunc.PrintStrAlign("单位", unitLen, TextAlign.Right);
                        KitchenStr.Add(_enterStr);
                    }
                    KitchenStr = MergeLst(KitchenStr, new string[] { "".PadLeft(widthint, '-') });
                    _itemName = string.Empty;
                    _itemNo = string.Empty;
                    _itemPrice = string.Empty;
                    _unitName = string.Empty;
                    _itemQnty = string.Empty;
                    // Totals start at zero for each ticket, so they cover only the one item
                    // printed on it.
                    List<decimal> _kitchenNo = new List<decimal>();
                    decimal totalQnty = 0;
                    decimal totalMoney = 0;
                    string _commNo1 = printRow["item_no"].ToString();
                    foreach (t_rm_saleflow objSaleFlow in _listSaleFlow)
                    {
                        if (!_kitchenNo.Contains(objSaleFlow.flow_id) && objSaleFlow.item_no.Equals(_commNo1.Trim()))
                        {
                            _itemName = Gfunc.PrintStrAlign(objSaleFlow.item_subname, nameLen, TextAlign.Left);
                            decimal _itemPriceDec = objSaleFlow.sale_price;
                            _itemPrice = _itemPriceDec.ToString("0.00"); //单价会拆成多行，去掉了
                            if (CurSaleWay == PosSaleWay.Return)
                            {
                                decimal _itemMoneyDec = 0 - objSaleFlow.sale_money;
                                _itemPrice = _itemMoneyDec.ToString("0.00");
                            }
                            else
                            {
                                decimal _itemMoneyDec = objSaleFlow.sale_money;
                                _itemPrice = _itemMoneyDec.ToString("0.00");
                            }

                            if (RetailGlobal.PrcAmt_PrintKitchen)
                            {
                                _itemName = Gfunc.PrintStrAlign(_itemName, RetailGlobal.ItemLen, TextAlign.Left)
                                            + Gfunc.PrintStrAlign(objSaleFlow.sale_qnty.ToString("0.00"), RetailGlobal.QtyLen, TextAlign.Right)
                                            + Gfunc.PrintStrAlign(objSaleFlow.unit_no, RetailGlobal.CntLen, TextAlign.Left)
                                            + Gfunc.PrintStrAlign(objSaleFlow.sale_price.ToString("0.00"), RetailGlobal.PrcLen, TextAlign.Right);
                                KitchenStr.Add(_itemName);
                            }
                            else
                            {
                                KitchenStr.Add(Gfunc.PrintStrAlign(_itemName, nameLen, TextAlign.Left)
                                    + Gfunc.PrintStrAlign(objSaleFlow.sale_qnty.ToString("0.00"), unitLen, TextAlign.Right)
                                    + Gfunc.PrintStrAlign(objSaleFlow.unit_no, unitLen, TextAlign.Right));
                            }
                            totalQnty += objSaleFlow.sale_qnty;
                            totalMoney += objSaleFlow.sale_money;

                            if (objSaleFlow.memo.Trim() != "")
                            {
                                KitchenStr.Add(objSaleFlow.memo);
                            }

                        }
                    }
                    if (FoodMark != "")
                    {
                        KitchenStr.Add(FoodMark ?? "");
                    }
                    KitchenStr = MergeLst(KitchenStr, new string[] { "".PadLeft(widthint, '-') });
                    KitchenStr.Add("总  数:" + totalQnty);
                    if (RetailGlobal.PrcAmt_PrintKitchen)
                    {
                        KitchenStr.Add("总金额:" + totalMoney);
                    }

                    List<PrintString> listPrtStr = new List<PrintString>();
                    foreach (string wInt in KitchenStr)
                    {
                        listPrtStr.Add(new PrintString(wInt));
                    }
                    List<t_pos_printer_out> prtPrinterOut = new List<t_pos_printer_out>();
                    foreach (PrintString prtStr in listPrtStr)
                    {
                        if (prtStr.PrtSrt.Contains("牌号") || prtStr.PrtSrt.Contains("就餐方式"))
                        {
                            prtPrinterOut.Add(new t_pos_printer_out
                            {
                                BigFont = true,
                                Text = prtStr.PrtSrt,
                                FontSize = 14
                            });

                        }
                        else
                        {
                            prtPrinterOut.Add(new t_pos_printer_out
                            {
                                BigFont = prtStr.IsBigSize,
                                Text = prtStr.PrtSrt
                            });
                        }
                    }
                    RetailGlobal.PosPrinter.IsWindowPrinter = true;
                    RetailGlobal.PosPrinter.OpenPrinter(printerName, "");
                    RetailGlobal.PosPrinter.PrintOut(prtPrinterOut);
                    RetailGlobal.PosPrinter.ClosePrinter();
                    // Each job restores the configured printer mode before the next ticket.
                    RetailGlobal.PosPrinter.IsWindowPrinter = (Gfunc.GetLocalSysParam("pos", "select_win_print", "0", RetailGlobal.InitFile).Equals("1"));
                }
                #endregion

            }
        }

        /// <summary>
        /// Joins two parts into lines of at most maxByteCount bytes, counted under
        /// Encoding.Default. Null or empty input gives an empty list. An exact fit gives one line.
        /// A shorter result is padded between the parts when padWhiteSpace is set, so partSecond
        /// ends at the right margin: for example, "ab" and "cd" with a limit of 8 give "ab    cd".
        /// A longer result is cut into consecutive lines.
        /// </summary>
        private IList<string> CombineStringAndSplitWithMaxByteCount(string partFirst, string partSecond, Int32 maxByteCount, bool padWhiteSpace = true)
        {
            List<string> strs = new List<string>();
            string word = partFirst + partSecond;
            if (string.IsNullOrEmpty(word))
            {
                return strs;
            }
            int byteCount = Encoding.Default.GetByteCount(word);
            string whiteSpace = string.Empty;
            if (byteCount == maxByteCount)
            {
                strs.Add(word);
                return strs;
            }
            else if (byteCount < maxByteCount)
            {
                if (padWhiteSpace)
                {
                    whiteSpace = new string(' ', maxByteCount - byteCount);
                    word = partFirst + whiteSpace + partSecond;
                }
                strs.Add(word);
                return strs;
            }
            //拼接后的字符串字节数超出最大，进行分割
            int cycle = byteCount % maxByteCount > 0 ? byteCount / maxByteCount + 1 : byteCount / maxByteCount;
            for (int i = 0; i < cycle; i++)
            {
                if (string.IsNullOrEmpty(word))
                {
                    break;
                }
                // Starts each line with half the limit in characters. Even if every character
                // takes two bytes, that start can't exceed the limit.
                int steplength = maxByteCount / 2 < word.Length ? maxByteCount / 2 : word.Length;
                string wordLine = word.Substring(0, steplength);
                word = word.Substring(steplength);
                int wordLineByteCount = Encoding.Default.GetByteCount(wordLine);
                if (word.Length < 1)
                {
                    strs.Add(wordLine);
                    break;
                }
                int nextWordByteCount = Encoding.Default.GetByteCount(word.Substring(0, 1));
                // Adds characters one at a time while the next one still fits. For ten single-byte
                // characters with a limit of 4, the start of 2 grows to 4, giving lines of 4, 4
                // and 2 characters.
                while (wordLineByteCount <= maxByteCount - nextWordByteCount)
                {
                    if (word.Length < 1)
                    {
                        break;
                    }
                    wordLine += word.Substring(0, 1);
                    word = word.Substring(1, word.Length - 1);
                    wordLineByteCount = Encoding.Default.GetByteCount(wordLine);
                    if (word.Length < 1)
                    {
                        break;
                    }
                    nextWordByteCount = Encoding.Default.GetByteCount(word.Substring(0, 1));
                }
                strs.Add(wordLine);
            }
            // Whatever the cycle count leaves unconsumed is added as a final line, which can
            // exceed the limit.
            if (!string.IsNullOrEmpty(word))
            {
                strs.Add(word);
            }
            return strs;
        }

        /// <summary>
        /// Appends coverlst into rtnlst in place and returns rtnlst itself, not a copy.
        /// </summary>
        private List<string> MergeLst(List<string> rtnlst, IList<string> coverlst)
        {
            foreach (string st in coverlst)
            {
                rtnlst.Add(st);
            }
            return rtnlst;
        }

        /// <summary>
        /// Prints one label per unit sold, using the label printer set in the local ini file. It
        /// returns at once when no model is set, or when no port is set and the model is not the
        /// single model allowed to work without one. Each label carries its sequence number out of
        /// the total label count.
        /// </summary>
        public void CheckLabelPrinter()
        {
            ///从系统配置获取打印机型号
            string labelModel = Gfunc.GetLocalSysParam("pos", "label_printer_model", "NONE", RetailGlobal.InitFile);
            string labelPrinterName = Gfunc.GetLocalSysParam("pos", "label_printer_name", "", RetailGlobal.InitFile);
            string labelCommunicationPort = Gfunc.GetLocalSysParam("pos", "label_printer_port", "NONE", RetailGlobal.InitFile);
            // With no printer name set, the model string is used as the name.
            if (string.IsNullOrEmpty(labelPrinterName))
            {
                labelPrinterName = labelModel;
            }

            if (labelModel.Equals("NONE") || (labelCommunicationPort.Equals("NONE") && labelModel != "中科英泰ACS-S500"))
            {
                return;
            }

            // A configured "0" falls back to the default (33 height, 60 width, 20 row height); any
            // other value is re-read through SIIniFile and parsed, so non-numeric text makes
            // Convert.ToInt32 throw.
            int labelHeight = Convert.ToInt32(Gfunc.GetLocalSysParam("pos", "label_print_height", "33", RetailGlobal.InitFile) == "0" ? "33" : SIIniFile.GetLocalSysParam("pos", "label_print_height", "33", RetailGlobal.InitFile));
            int labelWidth = Convert.ToInt32(Gfunc.GetLocalSysParam("pos", "label_print_width", "60", RetailGlobal.InitFile) == "0" ? "60" : SIIniFile.GetLocalSysParam("pos", "label_print_width", "60", RetailGlobal.InitFile));
            int labelRowHeight = Convert.ToInt32(Gfunc.GetLocalSysParam("pos", "label_print_rowheight", "20", RetailGlobal.InitFile) == "0" ? "20" : SIIniFile.GetLocalSysParam("pos", "label_print_rowheight", "20", RetailGlobal.InitFile));

            // Builds a type name from the model: getpy converts the model text in a 40-character
            // buffer, then the result is upper-cased, gets an underscore at index 2 and has dashes
            // turned into underscores, and "Printer" is appended with the LabelPrinter namespace.
            // The name is used only in the substring test below.
            StringBuilder _namRetailGlobals = new StringBuilder(40);
            _namRetailGlobals.Append(labelModel);
            SIPinYinHelper.getpy(_namRetailGlobals, 3);
            string LabelPrinterType = _namRetailGlobals.ToString().ToUpper();
            LabelPrinterType = LabelPrinterType.Insert(2, "_");
            string labelPrinterType = typeof(eShop5POS.Device.LabelPrinter).Namespace + "." + LabelPrinterType.Replace("-", "_") + "Printer";


            eShop5POS.Device.LabelPrinterSetting labelPrinterSetting = new eShop5POS.Device.LabelPrinterSetting()
            {
                PrinterName = labelPrinterName,
                CommunicationPort = labelCommunicationPort,
                LabelHeight = labelHeight,
                LabelWidth = labelWidth,
                Model = labelModel,
                RowHeight = labelRowHeight,
                CodeHeight = 0
            };

            // JB_GP_3120TLPrinter is the default. The derived name switches to the other printer
            // class only when it contains that class's name.
            eShop5POS.Device.LabelPrinter LablePrinter = new eShop5POS.Device.JB_GP_3120TLPrinter(labelPrinterSetting);
            if (labelPrinterType.Contains("ZK_YTACS_S500Printer"))
            {
                LablePrinter = new eShop5POS.Device.ZK_YTACS_S500Printer(labelPrinterSetting);
            }
            if (LablePrinter == null)
            {
                throw new NotSupportedException("不支持的标签打印机型号:" + labelModel);
            }

            // The total is counted before printing so each label can show its position. For
            // example, two lines with quantities 2 and 1 give labels numbered 1, 2 and 3 of 3.
            int totalPC = 0;//需要打印总数
            int pCNoCount = 0;//已打印数
            foreach (t_rm_saleflow t_rm_saleflow in _listSaleFlow)
            {
                // Items for which CheckItemLabelPrint returns true get no labels and are left out
                // of the total.
                if (RetailGlobal.Bll.CheckItemLabelPrint(t_rm_saleflow.item_no)) continue;
                totalPC += (int)t_rm_saleflow.sale_qnty;
            }
            foreach (t_rm_saleflow saleFlow in _listSaleFlow)
            {
                if (RetailGlobal.Bll.CheckItemLabelPrint(saleFlow.item_no)) continue;
                if (saleFlow.sale_qnty <= 0) continue;
                // One label per unit. Amount is -1 on a return, and the return detail text
                // replaces the memo.
                for (int j = 0; j < saleFlow.sale_qnty; j++)
                {
                    pCNoCount++;
                    // PayNo comes from a fresh Gfunc.GetFlowNo() call for each label.
                    eShop5POS.Device.LabelData labelData = new eShop5POS.Device.LabelData()
                    {
                        PayNo = Gfunc.GetFlowNo(),
                        ItemName = saleFlow.item_name,
                        ItemNo = saleFlow.item_no,
                        Price = saleFlow.sale_price,
                        Amount = CurSaleWay == PosSaleWay.Return ? -1 : 1,
                        TotalPC = totalPC,
                        PCNo = pCNoCount,
                        CompanyName = RetailGlobal.BranchName,
                        BillDate = DateTime.Now,
                        ZFDetail = CurSaleWay == PosSaleWay.Return ? "退单" : saleFlow.memo,
                        SuitFlag = (saleFlow.suit_flag ?? ""),
                        BranchTel = RetailGlobal.BranchTel,
                        LabelCardNo = FoodCardNo
                    };
                    LablePrinter.PrintLabel(labelData);
                    // When the printer reports IsBreak, both loops stop and any remaining labels
                    // are skipped.
                    if (LablePrinter.IsBreak) break;
                }
                if (LablePrinter.IsBreak) break;
            }
        }

        /// <summary>
        /// Clears the order card number, dining style and mark that kitchen tickets and labels
        /// print, ready for the next order.
        /// </summary>
        public void ClearFoodSaleInfo()
        {
            FoodCardNo = string.Empty;
            FoodStyle = string.Empty;
            FoodMark = string.Empty;
        }

        /// <summary>
        /// Adds memo to listPrtStr in chunks of at most RetailGlobal.PrtLen bytes under
        /// Encoding.Default. A chunk shrinks one byte at a time so no double-byte character is
        /// split across lines. For example, a 70-byte memo with PrtLen 32 and no split characters
        /// becomes chunks of 32, 32 and 6 bytes.
        /// </summary>
        private void printWStoreMemo(List<PrintString> listPrtStr, string memo)
        {
            int mmoLen = Encoding.Default.GetByteCount(memo);
            byte[] mmostr = Encoding.Default.GetBytes(memo);

            int len = RetailGlobal.PrtLen;
            int st = 0;
            string mmostr2 = string.Empty;
            while (mmoLen > len)
            {
                mmostr2 = Encoding.Default.GetString(mmostr, st, len);
                // A decoded chunk ending in '?' when its last byte is not '?' shows a character
                // cut in half. The chunk is shortened until it ends cleanly, and the cut bytes
                // start the next chunk.
                while (mmostr2.EndsWith("?") && mmostr[st + len - 1] != (byte)'?')
                {
                    len--;
                    mmostr2 = Encoding.Default.GetString(mmostr, st, len);
                }
                mmoLen = mmoLen - len;
                st = st + len;
                len = RetailGlobal.PrtLen;

                listPrtStr.Add(new PrintString(mmostr2, RetailGlobal.PrtLen, TextAlign.Left));
            }
            // The remaining bytes, at most PrtLen, become the last line; an empty memo adds one
            // empty line.
            mmostr2 = Encoding.Default.GetString(mmostr, st, mmoLen);
            listPrtStr.Add(new PrintString(mmostr2, RetailGlobal.PrtLen, TextAlign.Left));
        }

        #region 会员机制调整
        /// <summary>
        /// 取消会员信息
        /// </summary>
        private void CancelVipInfo()
        {
            // Sends a fresh VipData through the ViceManager; when a member is active, its id, name
            // and account are set to empty strings before sending.
            ViceManager _viceControl = ViceManager.GetViceManager();
            VipData posVipInfo = new VipData();
            if (_vipSaleState && _vipInfo != null)
            {
                posVipInfo.VipId = "";
                posVipInfo.VipName = "";
                posVipInfo.VipAcc = "";
            }
            _viceControl.SendVipData(posVipInfo);

            this._vipSaleState = false;
            // The salesman goes back to "9999" only if the member had supplied one and the sale
            // has no lines yet, so a salesman already used on sale lines is kept.
            if (_vipHaveSaleMan && this.bindingSaleFlow.Count <= 0)
            {
                RetailGlobal.SaleMan = "9999";
                SetSaleMan();
            }
            _vipHaveSaleMan = false;
            // _vipInfo is reset field by field rather than replaced, so this line needs it to be
            // non-null.
            this._vipInfo.card_id = string.Empty;
            this._vipInfo.card_flowno = string.Empty;
            this._vipInfo.sale_way = "0";
            this._vipInfo.discount = 0;
            this._vipInfo.price_type = "0";
            this._vipInfo.card_type = string.Empty;
            // Clears both member discount lists so no member discount applies to later lines.
            this._lstVipTypeClsDis.Clear();
            this._lstVipDayClsDis.Clear();
            // The label's Tag holds its caption prefix; only the member-specific part is cleared.
            this.lbLastPayDate.Text = string.Format("{0}{1}", this.lbLastPayDate.Tag.ToString(), string.Empty);
            this.lbVipNameNo.Text = "未输入会员";
            DisplayMsg("VIP", true);
        }
        /// <summary>
        /// 会员输入记录日志
        /// </summary>
        /// <param name="content"></param>
        public void LogVipInput(string content)
        {
            // Writes content to the member trace log through RetailGlobal.Bll; FunKeyVipSalePart
            // brackets each gift step with these entries.
            RetailGlobal.Bll.WriteVIPTraceLog(content);
        }
        /// <summary>
        /// 会员生日提醒
        /// </summary>
        /// <param name="vip"></param>
        private void FunKeyVipSaleVipBabyBirthdayAlert(t_rm_vip_info vip)
        {
        }
        /// <summary>
        /// 会员生日提醒
        /// </summary>
        /// <param name="vip"></param>
        private void FunKeyVipSaleVipBirthdayAlert(t_rm_vip_info vip)
        {
            // An empty, null or "0" flag means a solar-calendar birthday; any other value means
            // lunar.
            string bthFlag = vip.bth_flag;
            if (bthFlag == string.Empty || bthFlag == null)
            {
                bthFlag = "公历";
            }
            else if (bthFlag == "0")
            {
                bthFlag = "公历";
            }
            else
            {
                bthFlag = "农历";
            }
            // Today's lunar month and day, compared as trimmed text with the birthday's MMdd.
            string lunDay = CommonMethod.GetLaunDayMD();
            string msg;
            // A solar birthday matches on today's MMdd and a lunar one on the lunar MMdd; the year
            // is ignored.
            if ((vip.birthday.ToString("MMdd") == DateTime.Today.ToString("MMdd") && bthFlag == "公历") || (vip.birthday.ToString("MMdd") == lunDay.Trim() && bthFlag == "农历"))
            {
                // Birthdays on or before the 1900-01-01 cutoff never raise the alert, even when
                // month and day match.
                if (vip.birthday > Convert.ToDateTime("1900-01-01"))
                {
                    msg = string.Format(Language.GetString("#0351"), vip.vip_name);
                    // _needSpecial is cleared before the message box, as in the credit alert
                    // below.
                    this._needSpecial = false;
                    MessageBox.Show(msg, RetailGlobal.AppTitle);
                }
            }
        }

        /// <summary>
        /// Shows the outstanding credit amount, to two decimals, only when unpaid-credit notice
        /// (GZNoPay) is on and the amount is positive; zero or negative shows nothing.
        /// </summary>
        private void FunKeyVipSaleVipCreditAmtAlert(decimal vipCreditAmt)
        {
            if (RetailGlobal.GZNoPay && vipCreditAmt > 0)
            {
                this._needSpecial = false;
                MessageBox.Show("温馨提示：当前会员存在【" + vipCreditAmt.ToString("0.00") + "元】挂账未回款金额！", RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// Runs the member gift steps after a member is entered: gift goods, cumulative
        /// spend-threshold gift goods, gift certificate notice and the credit alert. The four
        /// result tables are reused from VipSumDs in simple-query mode when all are present, and
        /// otherwise fetched from the server.
        /// </summary>
        private void FunKeyVipSalePart(t_rm_vip_info vip)
        {
            decimal vipCreditAmt = vip.vip_creditamt;
            // With credit notice off, the amount becomes 0, so the credit step at the end is
            // skipped.
            if (RetailGlobal.GZNoPay == false)
            {
                vipCreditAmt = 0;
            }

            DataSet dsVipGift = new DataSet();


            // Cached tables are used only if all four exist; if any one is missing, nothing is
            // copied and the server is asked for the whole set.
            if (RetailGlobal.VipQuerySimple)
            {
                bool haveGetVipGiftGoodsInfo = VipSumDs.Tables.Contains("GetVipGiftGoodsInfo");
                bool haveGetVipCumalativeFullGiftGoodsDic = VipSumDs.Tables.Contains("GetVipCumalativeFullGiftGoodsDic");
                bool haveGetVipGiftCertInfo = VipSumDs.Tables.Contains("GetVipGiftCertInfo");
                bool haveGetGZVipAllAmt = VipSumDs.Tables.Contains("GetGZVipAllAmt");

                if (haveGetVipGiftGoodsInfo)
                {
                    if (haveGetVipCumalativeFullGiftGoodsDic)
                    {
                        if (haveGetVipGiftCertInfo)
                        {
                            if (haveGetGZVipAllAmt)
                            {
                                // Copy is needed because a DataTable can belong to only one
                                // DataSet; adding the cached tables directly would throw while
                                // they still belong to VipSumDs.
                                DataTable dt1 = VipSumDs.Tables["GetVipGiftGoodsInfo"].Copy();
                                DataTable dt2 = VipSumDs.Tables["GetVipCumalativeFullGiftGoodsDic"].Copy();
                                DataTable dt3 = VipSumDs.Tables["GetVipGiftCertInfo"].Copy();
                                DataTable dt4 = VipSumDs.Tables["GetGZVipAllAmt"].Copy();
                                dsVipGift.Tables.Add(dt1);
                                dsVipGift.Tables.Add(dt2);
                                dsVipGift.Tables.Add(dt3);
                                dsVipGift.Tables.Add(dt4);
                            }
                        }
                    }
                }
            }

            // Fewer than four tables means the cache was skipped or incomplete, so the server call
            // replaces dsVipGift.
            if (dsVipGift.Tables.Count != 4)
            {
                dsVipGift = RetailGlobal.ServerBll.GetVipGiftInfo(vip.card_id, vip.card_type, vip.vip_creditamt, RetailGlobal.IsNoticeGiftInfo);
            }


            // A null result or one with no tables ends processing before any gift step runs.
            if (dsVipGift == null || dsVipGift.Tables.Count == 0)
            {
                return;
            }

            this.LogVipInput("开始会员赠送商品处理");
            if (dsVipGift.Tables.Contains("GetVipGiftGoodsInfo"))
            {
                this.GiftVipGoods(true, dsVipGift.Tables["GetVipGiftGoodsInfo"]);
            }
            this.LogVipInput("结束会员赠送商品处理");

            this.LogVipInput("开始会员累积买满赠送商品处理");
            if (dsVipGift.Tables.Contains("GetVipCumalativeFullGiftGoodsDic"))
            {
                // The cumulative gift data is the first cell of the table's first row, read as a
                // string with an empty default; an empty table makes Rows[0] throw.
                string digJson = SIString.TryStr(dsVipGift.Tables["GetVipCumalativeFullGiftGoodsDic"].Rows[0][0], "");
                this.GiftVipCumalativeFullGiftGoods(true, digJson);
            }
            this.LogVipInput("结束会员累积买满赠送商品处理");

            // Gift certificates are checked only when gift notice is enabled.
            if (RetailGlobal.IsNoticeGiftInfo)
            {
                this.LogVipInput("开始获取会员礼券信息");
                if (dsVipGift.Tables.Contains("GetVipGiftCertInfo"))
                {
                    this.GetVipGiftCertInfo(dsVipGift.Tables["GetVipGiftCertInfo"]);
                }
                this.LogVipInput("结束获取会员礼券信息");
            }


            // vip_creditamt only decides whether to alert. The amount shown comes from the
            // GetGZVipAllAmt table, and a missing table gives 0, which shows no message.
            if (RetailGlobal.GZNoPay && vipCreditAmt > 0)
            {
                this.LogVipInput("开始获取会员挂账金额");
                decimal GZVipAllAmt = 0;
                if (dsVipGift.Tables.Contains("GetGZVipAllAmt"))
                {
                    GZVipAllAmt = SIString.TryDec(dsVipGift.Tables["GetGZVipAllAmt"].Rows[0][0], 0);
                }
                this.FunKeyVipSaleVipCreditAmtAlert(GZVipAllAmt);
                this.LogVipInput("结束获取会员挂账金额");
            }
        }
        #endregion
    }
}

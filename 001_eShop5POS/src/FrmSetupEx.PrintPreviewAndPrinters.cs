/*
 * Builds a preview receipt from hard-coded item, staff and payment values combined with the form's
 * current layout options. It also loads and saves the printer, cash-drawer and customer-display
 * settings in the local ini file through Gfunc.GetLocalSysParam and Gfunc.SetLocalSysParam.
 * PrintHeader, PrintPayInfo (which calls PrintDetails) and PrintFooter each return a list of
 * PrintString lines sized by the shared _printLen and column-width fields. PrintHeaderDetail puts
 * two fields on one line when they fit. GetPosPrinterSettings must fill the device lists before it
 * matches stored names against them. The button handlers test devices or rebuild a list after a
 * device dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using eShop5POS.Commen;
using System.IO;
using System.Diagnostics;
using eShop5POS.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmSetupEx : FrmBase
    {
        #region 小票头

        /// <summary>
        /// 获取小票头信息
        /// </summary>
        /// <returns></returns>
        public List<PrintString> PrintHeader()
        {
            // Lines are appended in print order: main title, up to four extra titles, three paired
            // info lines, a dash rule, then the column header.
            List<PrintString> retList = new List<PrintString>();
            if (!string.IsNullOrEmpty(txtTitle.Text))
            {
                // Both branches centre the title over _printLen; the fourth PrintString argument
                // carries the big-font choice. The title is not trimmed, so a title made only of
                // spaces is still printed.
                if (cbxTitleBigFont.Checked)
                {
                    retList.Add(new PrintString(txtTitle.Text, _printLen, TextAlign.Center, true));
                }
                else
                {
                    retList.Add(new PrintString(txtTitle.Text, _printLen, TextAlign.Center, false));
                }
            }

            // Extra titles are trimmed first, so a whitespace-only entry adds no line.
            string moreTitle1 = txtMoreTitle1.Text.Trim();
            if (!string.IsNullOrEmpty(moreTitle1))
            {
                // The alignment key is built from the combo's text, a slash and the one-based
                // index. For example, selected index 0 with text "X" yields "X/1" for
                // Gfunc.GetTextAlign.
                retList.Add(new PrintString(moreTitle1, _printLen, Gfunc.GetTextAlign(cbbTitleAlign1.Text + "/" + (cbbTitleAlign1.SelectedIndex + 1))));
            }

            string moreTitle2 = txtMoreTitle2.Text.Trim();
            if (!string.IsNullOrEmpty(moreTitle2))
            {
                retList.Add(new PrintString(moreTitle2, _printLen, Gfunc.GetTextAlign(cbbTitleAlign2.Text + "/" + (cbbTitleAlign2.SelectedIndex + 1))));
            }

            string moreTitle3 = txtMoreTitle3.Text.Trim();
            if (!string.IsNullOrEmpty(moreTitle3))
            {
                retList.Add(new PrintString(moreTitle3, _printLen, Gfunc.GetTextAlign(cbbTitleAlign3.Text + "/" + (cbbTitleAlign3.SelectedIndex + 1))));
            }

            string moreTitle4 = txtMoreTitle4.Text.Trim();
            if (!string.IsNullOrEmpty(moreTitle4))
            {
                retList.Add(new PrintString(moreTitle4, _printLen, Gfunc.GetTextAlign(cbbTitleAlign4.Text + "/" + (cbbTitleAlign4.SelectedIndex + 1))));
            }

            // Each info field starts empty. PrintHeaderDetail skips empty fields, so unchecked
            // options produce no line.
            string posBranch = string.Empty;
            string posStore = string.Empty;
            string posSaleMan = string.Empty;
            string posOper = string.Empty;
            string posSheetNO = string.Empty;
            string posTime = string.Empty;

            // The label is added only when the number box, the name box or both are checked. The
            // number carries a trailing space so it stays separated from the name.
            if (chkPosBranchNo.Checked || chkPosBranchName.Checked)
            {
                posBranch = "分店:";
                if (chkPosBranchNo.Checked) posBranch += "0001 ";
                if (chkPosBranchName.Checked) posBranch += "第一分店";
            }

            if (chkPosStoreNo.Checked || chkPosStoreName.Checked)
            {
                posStore = "仓库:";
                if (chkPosStoreNo.Checked) posStore += "000101";
                if (chkPosStoreName.Checked) posStore += " 第一分店仓库";
            }
            // Branch and store share one line when their combined width fits; otherwise they go on
            // separate lines.
            PrintHeaderDetail(retList, posBranch, posStore);

            if (chkPosSaleManNo.Checked || chkPosSaleManName.Checked)
            {
                posSaleMan = "营业员:";
                if (chkPosSaleManNo.Checked) posSaleMan += "9999 ";
                if (chkPosSaleManName.Checked) posSaleMan += "默认营业员";
            }

            if (chkPosOperNo.Checked || chkPosOperName.Checked)
            {
                posOper = "收银员:";
                if (chkPosOperNo.Checked) posOper += "2001 ";
                if (chkPosOperName.Checked) posOper += "默认收银员";
            }
            PrintHeaderDetail(retList, posSaleMan, posOper);

            if (chkPosSheetNo.Checked)
            {
                posSheetNO = "NO.00012001120200001";
            }

            // chkPosTimeSecond decides whether seconds are shown. Both branches format the same
            // RetailGlobal.DefDateTime value.
            if (chkPosTime.Checked)
            {
                if (chkPosTimeSecond.Checked)
                {
                    DateTime dt = RetailGlobal.DefDateTime;
                    posTime = dt.ToString("yyyy.MM.dd HH:mm:ss");
                }
                else
                {
                    posTime = RetailGlobal.DefDateTime.ToString("yyyy.MM.dd HH:mm");
                }
            }
            // Sheet number goes left and time goes right. If only one is enabled, it gets a line
            // of its own.
            PrintHeaderDetail(retList, posSheetNO, posTime);

            // This default column title is kept when none of the radio buttons below is checked.
            // If several were checked, the last matching assignment wins.
            string itemTitle = Language.GetString("#0281");
            // The dash rule is exactly _printLen characters wide.
            retList.Add(new PrintString("".PadLeft(_printLen, '-')));

            if (rbNo.Checked)               itemTitle = Language.GetString("#0281");
            if (rbSubName.Checked)          itemTitle = Language.GetString("#0281");
            if (rbSubNO.Checked)            itemTitle = Language.GetString("#0282");
            if (rbFullNo.Checked)           itemTitle = Language.GetString("#0282");
            if (rbEnglishName.Checked)      itemTitle = "英文名称";
            // The item-name header is padded to the item column width so the numeric headers start
            // at a fixed column.
            itemTitle = Gfunc.PrintStrAlign(itemTitle, _printItemLen, TextAlign.Left);
            // When the four column widths add up to more than the line width, the name header is
            // emitted alone and the numeric headers start on a fresh line. For example, _printLen
            // 32 with widths 16+6+8+8=38 splits the header onto two lines.
            if (_printLen < (_printItemLen + _printNumLen + _printPrcLen + _printAmtLen))
            {
                retList.Add(new PrintString(itemTitle));
                itemTitle = "";
            }
            // Header order is price, quantity, amount. This matches the price + qty + amt
            // concatenation in PrintDetails, and each header uses the same width as its column.
            itemTitle += Gfunc.PrintStrAlign(Language.GetString("#0285"), _printPrcLen, TextAlign.Right);
            itemTitle += Gfunc.PrintStrAlign(Language.GetString("#0286"), _printNumLen, TextAlign.Right);
            itemTitle += Gfunc.PrintStrAlign(Language.GetString("#0287"), _printAmtLen, TextAlign.Right);
            retList.Add(new PrintString(itemTitle));

            return retList;
        }

        /// <summary>
        /// 打印小票头详细
        /// </summary>
        /// <param name="listPrtStr"></param>
        /// <param name="leftStr"></param>
        /// <param name="rightStr"></param>
        /// <returns></returns>
        public bool PrintHeaderDetail(List<PrintString> listPrtStr, string leftStr, string rightStr)
        {
            // Both fields are trimmed, so a whitespace-only field is treated as empty and skipped.
            leftStr = SIString.TryStr(leftStr).Trim();
            rightStr = SIString.TryStr(rightStr).Trim();
            if (leftStr != string.Empty && rightStr != string.Empty)
            {
                // Width is measured in bytes of Encoding.Default, so on a double-byte code page
                // each Chinese character counts as two columns. The comparison is strict, so a
                // pair that exactly fills the line is split onto two lines.
                if (_printLen > Encoding.Default.GetByteCount(leftStr + rightStr))
                {
                    // The gap is filled with spaces so the right field ends at the line edge. For
                    // example, _printLen 32 and 20 combined bytes give " ".PadLeft(12), which is
                    // 12 spaces, for 32 columns in total.
                    listPrtStr.Add(new PrintString(leftStr + " ".PadLeft(_printLen - Encoding.Default.GetByteCount(leftStr + rightStr)) + rightStr));
                }
                else
                {
                    // When the pair is too wide, each field gets its own unpadded line.
                    listPrtStr.Add(new PrintString(leftStr));
                    listPrtStr.Add(new PrintString(rightStr));
                }
            }
            else if (leftStr != string.Empty)
            {
                listPrtStr.Add(new PrintString(leftStr));
            }
            else if (rightStr != string.Empty)
            {
                listPrtStr.Add(new PrintString(rightStr));
            }
            // Returns true on every path, and the callers in this file ignore the result.
            return true;
        }
        #endregion

        #region 小票 支付 及合计信息

        /// <summary>
        /// 打印支付信息
        /// </summary>
        /// <returns></returns>
        public List<PrintString> PrintPayInfo()
        {
            // The pay block is built from two fixed item lines, a dash rule, then the
            // quantity/total, discount and payment lines.
            List<PrintString> listPrtStr = new List<PrintString>();

            // Each PrintDetails call may return one or two lines, depending on cbPrtCnLine.
            List<PrintString> list = PrintDetails("H79234", "山东好零食", 1, 10.5m, 10.5m);
            List<PrintString> list1 = PrintDetails("H79223", "蜜制话梅50g", 1, 1.2m, 1.2m);
            foreach (PrintString str in list)
            {
                listPrtStr.Add(str);
            }
            foreach (PrintString str in list1)
            {
                listPrtStr.Add(str);
            }
            listPrtStr.Add(new PrintString("".PadLeft(_printLen, '-')));

            // The fixed total equals the two item amounts above: 10.5 + 1.2 = 11.70.
            decimal totalAmt = 11.70m;
            // The decimal-place count for totals comes from numSumAmt and falls back to 2 through
            // SIString.TryInt.
            int iSumAmt = SIString.TryInt(numSumAmt.Value, 2);
            string strSumAmt = "#######0.00";
            // Decimal places 0 to 4 select a format pattern; any other value uses two places.
            // PadRight with width 0 or 1 is shorter than the string, so cases 0 and 1 keep "###0."
            // and "###0.0" unchanged. For example, 3 places formats 11.70 as "11.700".
            switch (iSumAmt)
            {
                case 0: strSumAmt = "###0.".PadRight(iSumAmt, '#'); break;
                case 1: strSumAmt = "###0.0".PadRight(iSumAmt, '#'); break;
                case 2: strSumAmt = "###0.00"; break;
                case 3: strSumAmt = "##0.000"; break;
                case 4: strSumAmt = "#0.0000"; break;
                default: strSumAmt = "###0.00"; break;
            }

            string strTotalAmt = totalAmt.ToString(strSumAmt);

            // Quantity and total share a line when they fit, using the same byte-width rule as the
            // header lines.
            PrintHeaderDetail(listPrtStr, "数量: 2.00", "合计金额:" + strTotalAmt);

            // The discount line is always printed, left aligned, using the same decimal pattern as
            // the total.
            listPrtStr.Add(new PrintString("折让金额: " + 0.00m.ToString(strSumAmt), _printLen, TextAlign.Left, false));
            PrintHeaderDetail(listPrtStr, "付款: 人民币现金", "100.00");
            return listPrtStr;
        }

        /// <summary>
        /// 打印商品明细信息
        /// </summary>
        /// <param name="itemNO"></param>
        /// <param name="itemName"></param>
        /// <param name="itemNum"></param>
        /// <param name="itemPrice"></param>
        /// <param name="itemAmt"></param>
        /// <returns></returns>
        public List<PrintString> PrintDetails(string itemNO, string itemName, decimal itemNum, decimal itemPrice, decimal itemAmt)
        {
            // Formats one item as a name column followed by price, quantity and amount columns,
            // each padded to its shared width field.
            List<PrintString> listPrintStr = new List<PrintString>();
            string strQty = string.Empty;

            string qtyType = "######.##";
            string qty, price, amt;
            string itemNOName = itemNO;
            string itemNameStr = itemName;
            // Each of the three numeric controls gives the decimal places for one column
            // (quantity, price, amount), defaulting to 2.
            int iQty = SIString.TryInt(numDropDown.Value, 2);
            int iPrice = SIString.TryInt(numPrice.Value, 2);
            int iAmt = SIString.TryInt(numAmt.Value, 2);

            // With rbNo or rbSubName, the name column shows only the item code. With any other
            // choice, the code is followed directly by the item name.
            if (rbNo.Checked || rbSubName.Checked)
            {
                itemNameStr = Gfunc.PrintStrAlign(itemNOName, _printItemLen, TextAlign.Left);
            }
            else
            {
                itemNameStr = Gfunc.PrintStrAlign(itemNOName + itemNameStr, _printItemLen, TextAlign.Left);
            }
            // Padding does not shorten text, so a name wider than _printItemLen bytes is cut to
            // that width by SIString.GetCEString.
            if (_printItemLen < System.Text.Encoding.Default.GetByteCount(itemNameStr))
            {
                itemNameStr = SIString.GetCEString(itemNameStr, _printItemLen);
            }

            // The quantity is first formatted with "######.##" and right-aligned. If that text
            // ends in ".", the integer pattern "####0" is used; otherwise the configured decimal
            // places apply.
            strQty = Gfunc.PrintStrAlign(itemNum.ToString(qtyType), RetailGlobal.QtyLen, TextAlign.Right);
            if (strQty.Length > 0)
            {
                if (strQty.Substring(strQty.Length - 1) == ".")
                {
                    qtyType = "####0";
                }
                else
                {
                    switch (iQty)
                    {
                        case 0: qtyType = "###0.".PadRight(iQty, '#'); break;
                        case 1: qtyType = "###0.0".PadRight(iQty, '#'); break;
                        case 2: qtyType = "###0.00"; break;
                        case 3: qtyType = "##0.000"; break;
                        case 4: qtyType = "#0.0000"; break;
                        default: qtyType = "###0.00"; break;
                    }
                }
            }

            // The quantity is re-formatted with the chosen pattern and right-aligned to
            // _printNumLen.
            qty = itemNum.ToString(qtyType);
            qty = Gfunc.PrintStrAlign(qty, _printNumLen, TextAlign.Right);

            // Price uses the same 0 to 4 decimal mapping as the totals, driven by numPrice, then
            // is right-aligned to _printPrcLen.
            qtyType = "#######0.00";
            switch (iPrice)
            {
                case 0: qtyType = "###0.".PadRight(iPrice, '#'); break;
                case 1: qtyType = "###0.0".PadRight(iPrice, '#'); break;
                case 2: qtyType = "###0.00"; break;
                case 3: qtyType = "##0.000"; break;
                case 4: qtyType = "#0.0000"; break;
                default: qtyType = "###0.00"; break;
            }
            price = itemPrice.ToString(qtyType);
            price = Gfunc.PrintStrAlign(price, _printPrcLen, TextAlign.Right);

            qtyType = "#######0.00";
            // Amount uses the same mapping, driven by numAmt, and is right-aligned to
            // _printAmtLen.
            switch (iAmt)
            {
                case 0: qtyType = "###0.".PadRight(iAmt, '#'); break;
                case 1: qtyType = "###0.0".PadRight(iAmt, '#'); break;
                case 2: qtyType = "###0.00"; break;
                case 3: qtyType = "##0.000"; break;
                case 4: qtyType = "#0.0000"; break;
                default: qtyType = "###0.00"; break;
            }
            amt = itemAmt.ToString(qtyType);
            amt = Gfunc.PrintStrAlign(amt, _printAmtLen, TextAlign.Right);


            // With cbPrtCnLine checked, the name takes one line and the numbers are right-aligned
            // on the next. Otherwise everything is joined on one left-aligned line, which can
            // exceed _printLen when the column widths add up to more.
            if (cbPrtCnLine.Checked)
            {
                listPrintStr.Add(new PrintString(itemNameStr, _printLen, TextAlign.Left));
                listPrintStr.Add(new PrintString(price + qty + amt, _printLen, TextAlign.Right));
            }
            else
            {
                listPrintStr.Add(new PrintString(itemNameStr + price + qty + amt, _printLen, TextAlign.Left));
            }

            return listPrintStr;
        }

        /// <summary>
        /// 打印小票尾
        /// </summary>
        public List<PrintString> PrintFooter()
        {
            // Both of these locals are declared but never assigned or read.
            string payMent = string.Empty;
            string changeMent = string.Empty;
            List<PrintString> listPrtStr = new List<PrintString>();
            #region 小票尾
            // The footer always starts with a blank line of the full print width.
            listPrtStr.Add(new PrintString("", _printLen, TextAlign.Left));
            // Each footer text passes through Gfunc.GetRealString, and an empty result adds
            // nothing.
            string footer = Gfunc.GetRealString(txtMoreFoot1.Text);
            if (!string.IsNullOrEmpty(footer))
            {
                // Footer alignment is read from the global RetailGlobal.Footer settings, not from
                // a control on this form. CommonMethod.PrintIn appends the text to the list within
                // _printLen.
                CommonMethod.PrintIn(listPrtStr, _printLen, footer, Gfunc.GetTextAlign(RetailGlobal.Footer));
            }
            string footer2 = Gfunc.GetRealString(txtMoreFoot2.Text);
            if (!string.IsNullOrEmpty(footer2))
            {
                CommonMethod.PrintIn(listPrtStr, _printLen, footer2, Gfunc.GetTextAlign(RetailGlobal.Footer2));
            }
            string footer3 = Gfunc.GetRealString(txtMoreFoot3.Text);
            if (!string.IsNullOrEmpty(footer3))
            {
                CommonMethod.PrintIn(listPrtStr, _printLen, footer3, Gfunc.GetTextAlign(RetailGlobal.Footer3));
            }
            string footer4 = Gfunc.GetRealString(txtMoreFoot4.Text);
            if (!string.IsNullOrEmpty(footer4))
            {
                CommonMethod.PrintIn(listPrtStr, _printLen, footer4, Gfunc.GetTextAlign(RetailGlobal.Footer4));
            }
            string footer5 = Gfunc.GetRealString(txtMoreFoot5.Text);
            if (!string.IsNullOrEmpty(footer5))
            {
                CommonMethod.PrintIn(listPrtStr, _printLen, footer5, Gfunc.GetTextAlign(RetailGlobal.Footer5));
            }
            string footer6 = Gfunc.GetRealString(txtMoreFoot6.Text);
            if (!string.IsNullOrEmpty(footer6))
            {
                CommonMethod.PrintIn(listPrtStr, _printLen, footer6, Gfunc.GetTextAlign(RetailGlobal.Footer6));
            }
            // When cbbPrtEVMETOR is checked, one fixed centred line closes the footer.
            if (cbbPrtEVMETOR.Checked)
            {
                listPrtStr.Add(new PrintString("蓝海科技", _printLen, TextAlign.Center));
            }
            #endregion 小票尾
            return listPrtStr;
        }

        #endregion
        #region 硬件设置
        /// <summary>
        /// 获取POS打印及钱箱设置
        /// </summary>
        private bool GetPosPrinterSettings()
        {
            // The Windows printer combo is rebuilt from the printers installed on this machine.
            combWinPriner.Items.Clear();
            foreach (string fPrinterName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                combWinPriner.Items.Add(fPrinterName);
            }

            // The device lists must be filled before the stored values are looked up in their
            // Items. Index 0 is the "NONE" entry that GetListPrinter and GetListDisplay always add
            // first.
            GetListPrinter();
            combPrintName.SelectedIndex = 0;
            GetListDisplay();
            combDisplayer.SelectedIndex = 0;
            string stPosValue = string.Empty;

            #region POS打印机设置   

            // Any stored printer name that contains this model text is mapped to the combined list
            // entry before the lookup.
            stPosValue = Gfunc.GetLocalSysParam("pos", "PrinterName", "NONE", RetailGlobal.InitFile);
            if (stPosValue.Contains("托利多ISMART"))
            {
                stPosValue = "托利多ISMART/FreshWay";
            }
            // A stored name missing from the list falls back to index 0, which is "NONE".
            if (combPrintName.Items.Contains(stPosValue))
                combPrintName.Text = stPosValue;
            else
                combPrintName.SelectedIndex = 0;
            stPosValue = Gfunc.GetLocalSysParam("pos", "PrinterPort", "NONE", RetailGlobal.InitFile);
            if (combPrintPort.Items.Contains(stPosValue))
                combPrintPort.Text = stPosValue;
            else
                combPrintPort.SelectedIndex = 0;

            stPosValue = Gfunc.GetLocalSysParam("pos", "emptyline", "6", RetailGlobal.InitFile);//切纸前走纸行数
            // Convert.ToDecimal throws on non-numeric text. Setting NumericUpDown.Value outside
            // the control's Minimum or Maximum also throws, so an edited ini value can stop
            // loading here.
            numEmptyline.Value = Convert.ToDecimal(stPosValue);
            //wincashbox

            chkWinPrinerCashBox.Checked = Gfunc.GetLocalSysParam("pos", "win_print_cashbox", "0", RetailGlobal.InitFile) == "1";

            //winPrint
            chkWinPriner.Checked =
                Gfunc.GetLocalSysParam("pos", "select_win_print", "0", RetailGlobal.InitFile).Equals("1");
            // Flags are stored as "1" or "0", and only "1" counts as checked.
            chkPrintMorePage.Checked =
                Gfunc.GetLocalSysParam("pos", "print_more_page", "0", RetailGlobal.InitFile).Equals("1");
            // The enable state is set directly here because the CheckedChanged handler runs only
            // when Checked actually changes value.
            if (chkWinPriner.Checked)
            {
                numFontSize.Enabled = true;
                cbxFontName.Enabled = true;
                combWinPriner.Enabled = true;
                chkWinPrinerCashBox.Enabled = true;
            }
            else
            {
                numFontSize.Enabled = false;
                cbxFontName.Enabled = false;
                combWinPriner.Enabled = false;
                chkWinPrinerCashBox.Enabled = false;
            }
            stPosValue = Gfunc.GetLocalSysParam("pos", "print_fontsize", "10", RetailGlobal.InitFile);//Win打印机字体
            numFontSize.Value = Convert.ToDecimal(stPosValue);
            stPosValue = Gfunc.GetLocalSysParam("pos", "print_pagecount", "150", RetailGlobal.InitFile);
            numPrintPageCount.Value = Convert.ToDecimal(stPosValue);
            stPosValue = Gfunc.GetLocalSysParam("pos", "print_fontname", "宋体", RetailGlobal.InitFile);
            // A stored font not in the list leaves the current selection untouched.
            if (cbxFontName.Items.Contains(stPosValue))
                cbxFontName.Text = stPosValue;
            stPosValue = Gfunc.GetLocalSysParam("pos", "win_printer", "", RetailGlobal.InitFile);
            if (combWinPriner.Items.Contains(stPosValue))
                combWinPriner.Text = stPosValue;



            stPosValue = Gfunc.GetLocalSysParam("pos", "kitchen_print_fontsize", "10", RetailGlobal.InitFile);//厨打字体大小
            numKichenFontSize.Value = Convert.ToDecimal(stPosValue);

            stPosValue = Gfunc.GetLocalSysParam("pos", "kitchen_print_fontname", "宋体", RetailGlobal.InitFile);
            if (cbxKichenFontType.Items.Contains(stPosValue))
                cbxKichenFontType.Text = stPosValue;
            //黑标打印是否启用
            cbxBlackPrint.Checked =
               Gfunc.GetLocalSysParam("pos", "is_black_print", "0", RetailGlobal.InitFile).Equals("1");
            // The black-mark margins are stored and shown as raw text, without numeric conversion.
            txtBlackBottom.Text = Gfunc.GetLocalSysParam("pos", "black_print_bottom", "0", RetailGlobal.InitFile);
            txtBlackTop.Text = Gfunc.GetLocalSysParam("pos", "black_print_top", "0", RetailGlobal.InitFile);
            #endregion
            #region 钱箱设置
            //钱箱
            stPosValue = Gfunc.GetLocalSysParam("pos", "drawer", "NONE", RetailGlobal.InitFile);
            if (combDrawerPort.Items.Contains(stPosValue))
                combDrawerPort.Text = stPosValue;
            // An empty stored drawer command is replaced with the default by calling the button
            // handler directly.
            stPosValue = Gfunc.GetLocalSysParam("pos", "drawer_ord", "", RetailGlobal.InitFile);
            txtDrawerCommand.Text = stPosValue;
            if (txtDrawerCommand.Text == string.Empty)
                btnDefautCMD_Click(null, null);
            stPosValue = Gfunc.GetLocalSysParam("pos", "drawer_ord_file", "", RetailGlobal.InitFile);
            txtDrawerFile.Text = stPosValue;
            #endregion

            // The customer display port and model are restored only when they appear in their
            // lists.
            stPosValue = Gfunc.GetLocalSysParam("pos", "custdisp_port", "NONE", RetailGlobal.InitFile);
            if (combCustPort.Items.Contains(stPosValue))
                combCustPort.Text = stPosValue;
            stPosValue = Gfunc.GetLocalSysParam("pos", "custdisp_name", "NONE", RetailGlobal.InitFile);
            if (combDisplayer.Items.Contains(stPosValue))
                combDisplayer.Text = stPosValue;


            // Returns true on every path.
            return true;
        }

        /// <summary>
        /// 保存POS打印机及钱箱设置
        /// </summary>
        /// <returns></returns>
        private bool SetPosPrinterSettings()
        {
            #region 钱箱设置
            // Drawer and customer-display values are written exactly as they appear in the
            // controls.
            Gfunc.SetLocalSysParam("pos", "drawer", combDrawerPort.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "drawer_ord", txtDrawerCommand.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "drawer_ord_file", txtDrawerFile.Text, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "custdisp_port", combCustPort.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "custdisp_name", combDisplayer.Text, RetailGlobal.InitFile);
            #endregion
            #region POS打印机设置
            // An empty printer name is replaced with the first list entry before saving, so the
            // stored key never holds an empty string.
            if (combPrintName.Text == "")
                combPrintName.SelectedIndex = 0;
            Gfunc.SetLocalSysParam("pos", "PrinterName", combPrintName.Text, RetailGlobal.InitFile);
            // The printer-port and card-reader-port texts are trimmed and compared
            // case-insensitively. A matching COM port only triggers a warning; saving still
            // continues.
            if (combPrintPort.Text.Trim().ToUpper().StartsWith("COM") && combRWPort.Text.Trim().ToUpper().StartsWith("COM")
                && combPrintPort.Text.Trim().ToUpper() == combRWPort.Text.Trim().ToUpper())
            {
                MessageBox.Show("友情提示：本次设置的打印机端口[" + combPrintPort.Text.Trim().ToUpper()
                    + "]和读卡器端口[" + combPrintPort.Text.Trim().ToUpper() + "]一致，可能导致打印机和读卡器使用错误！", RetailGlobal.AppTitle);
            }

            if (combPrintPort.Text == "")
                combPrintPort.SelectedIndex = 0;
            Gfunc.SetLocalSysParam("pos", "PrinterPort", combPrintPort.Text, RetailGlobal.InitFile);
            // Numeric values are saved with decimal.ToString and read back later with
            // Convert.ToDecimal.
            Gfunc.SetLocalSysParam("pos", "emptyline", numEmptyline.Value.ToString(), RetailGlobal.InitFile);
            // 允许系统打印
            if (chkWinPriner.Checked)
                Gfunc.SetLocalSysParam("pos", "select_win_print", "1", RetailGlobal.InitFile);
            else
                Gfunc.SetLocalSysParam("pos", "select_win_print", "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "print_fontsize", numFontSize.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "print_pagecount", numPrintPageCount.Value.ToString(), RetailGlobal.InitFile);
            // An empty font name falls back to the first font in the list before saving.
            if (cbxFontName.Text == "")
                cbxFontName.SelectedIndex = 0;
            Gfunc.SetLocalSysParam("pos", "print_fontname", cbxFontName.Text, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "win_printer", combWinPriner.Text, RetailGlobal.InitFile);

            // Checkboxes are saved as "1" or "0", which is the format GetPosPrinterSettings
            // expects when it compares with "1".
            Gfunc.SetLocalSysParam("pos", "win_print_cashbox", chkWinPrinerCashBox.Checked ? "1" : "0", RetailGlobal.InitFile);
            if (chkPrintMorePage.Checked)
                Gfunc.SetLocalSysParam("pos", "print_more_page", "1", RetailGlobal.InitFile);
            else
                Gfunc.SetLocalSysParam("pos", "print_more_page", "0", RetailGlobal.InitFile);

            if (cbxBlackPrint.Checked)
                Gfunc.SetLocalSysParam("pos", "is_black_print", "1", RetailGlobal.InitFile);
            else
                Gfunc.SetLocalSysParam("pos", "is_black_print", "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "black_print_bottom", txtBlackBottom.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "black_print_top", txtBlackTop.Text, RetailGlobal.InitFile);

            Gfunc.SetLocalSysParam("pos", "kitchen_print_fontsize", numKichenFontSize.Value.ToString(), RetailGlobal.InitFile);
            // An empty kitchen font name falls back to the first list entry.
            if (cbxKichenFontType.Text == "")
                cbxKichenFontType.SelectedIndex = 0;
            Gfunc.SetLocalSysParam("pos", "kitchen_print_fontname", cbxKichenFontType.Text, RetailGlobal.InitFile);


            #endregion
            return true;

        }

        /// <summary>
        /// 添加打印机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrinterAdd_Click(object sender, EventArgs e)
        {
            // An empty device name opens the dialog for a new printer.
            FrmDevicePrinter frmDevPrint = new FrmDevicePrinter("");
            frmDevPrint.ShowDialog(this);
            // The current name is captured before GetListPrinter clears the Items, so the
            // selection can be restored. It falls back to "NONE" if the name no longer exists.
            string printName = combPrintName.Text;
            GetListPrinter();
            if (combPrintName.Items.Contains(printName))
                combPrintName.Text = printName;
            else
                combPrintName.SelectedIndex = 0;
        }

        /// <summary>
        /// 编辑打印机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrinterEdit_Click(object sender, EventArgs e)
        {
            // Editing needs a real selection; an empty name or "NONE" shows a message and stops.
            if ((combPrintName.Text == "") || (combPrintName.Text == "NONE"))
            {
                MessageBox.Show(Language.GetString("#0232"), RetailGlobal.AppTitle);
                return;
            }
            FrmDevicePrinter frmDevPrint = new FrmDevicePrinter(combPrintName.Text.Trim());
            frmDevPrint.ShowDialog(this);
            string printName = combPrintName.Text;
            GetListPrinter();
            if (combPrintName.Items.Contains(printName))
                combPrintName.Text = printName;
            else
                combPrintName.SelectedIndex = 0;
        }

        /// <summary>
        /// 测试打印机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrintTest_Click(object sender, EventArgs e)
        {
            // If the balance factory returns a device flagged as a PC balance, its own printer
            // interface prints the test text and the port settings below are not used.
            BalanceBase getBll = BalanceFatory.GetBll(BalanceFatory.Balance);
            if (getBll != null && getBll._isPCBalance)
            {
                // The cast goes through object to reach the printer/drawer interface. It throws if
                // the device does not implement that interface.
                IPCPrinterCashDrawerBase iPCPrinterCashDrawer = (IPCPrinterCashDrawerBase)(object)getBll;
                iPCPrinterCashDrawer.OpenPrinter();
                iPCPrinterCashDrawer.CharacterPrintForBalance("打印测试:\n");
                iPCPrinterCashDrawer.CharacterPrintForBalance("ABCDEFG1234567890\n");
                iPCPrinterCashDrawer.CharacterPrintForBalance("*===================*\n");
                iPCPrinterCashDrawer.StartPrintAndClose();
            }
            else
            {
                // The serial-printer path needs both a model and a port; each missing value has
                // its own message.
                if ((combPrintName.Text.Trim() == "") || (combPrintName.Text == "NONE"))
                {
                    MessageBox.Show(Language.GetString("#0246"), RetailGlobal.AppTitle);
                    return;
                }
                if ((combPrintPort.Text.Trim() == "") || (combPrintPort.Text == "NONE"))
                {
                    MessageBox.Show(Language.GetString("#0247"), RetailGlobal.AppTitle);
                    return;
                }

                // The printer is closed first so it can be reopened with the model and port
                // currently in the combos, not the saved ones. It is closed again after the cut.
                RetailGlobal.PosPrinter.ClosePrinter();
                RetailGlobal.PosPrinter.OpenPrinter(combPrintName.Text, combPrintPort.Text);
                RetailGlobal.PosPrinter.PrintOut("打印测试:\r\n");
                RetailGlobal.PosPrinter.PrintOut("ABCDEFG1234567890\r\n");
                RetailGlobal.PosPrinter.PrintOut("*===================*\r\n");
                RetailGlobal.PosPrinter.PrintCut();
                RetailGlobal.PosPrinter.ClosePrinter();
            }
        }

        /// <summary>
        /// 获取POS打印机列表
        /// </summary>
        private void GetListPrinter()
        {
            // "NONE" is always inserted at index 0 ahead of the database entries. Callers rely on
            // this when they fall back with SelectedIndex = 0.
            List<t_sys_pos_printer> listResult = RetailGlobal.Bll.GetListPosPrinter();
            combPrintName.Items.Clear();
            combPrintName.Items.Add("NONE");
            foreach (var i in listResult)
            {
                combPrintName.Items.Add(i.dev_name);
            }
            // The returned list is cleared once its names have been copied into the combo.
            listResult.Clear();
        }

        /// <summary>
        /// 获取客显列表
        /// </summary>
        private void GetListDisplay()
        {
            List<t_sys_pos_display> listResult = RetailGlobal.Bll.GetListPosDisplay();
            combDisplayer.Items.Clear();
            combDisplayer.Items.Add("NONE");
            foreach (var i in listResult)
            {
                combDisplayer.Items.Add(i.dev_name);
            }
            listResult.Clear();
        }

        /// <summary>
        /// 选中系统小票打印机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkWinPriner_CheckedChanged(object sender, EventArgs e)
        {
            // The Windows-printer options are usable only while chkWinPriner is checked.
            combWinPriner.Enabled = chkWinPriner.Checked;
            cbxFontName.Enabled = chkWinPriner.Checked;
            numFontSize.Enabled = chkWinPriner.Checked;
            chkWinPrinerCashBox.Enabled = chkWinPriner.Checked;
        }

        /// <summary>
        /// 测试钱箱
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTest_Click(object sender, EventArgs e)
        {
            // When a row in lstPCSet is selected and its type_id is not 99, 11 or 12, the test
            // goes to TestPcSet with "CashBoxTest" and none of the drawer settings below are used.
            var selectedItem = lstPCSet.SelectedItem as DataRowView;
            if (selectedItem != null)
            {
                if (selectedItem.Row["type_id"].ToString().Trim() != "99" &&
                    selectedItem.Row["type_id"].ToString().Trim() != "11" &&
                    selectedItem.Row["type_id"].ToString().Trim() != "12")
                {
                    TestPcSet(selectedItem.Row["type_id"].ToString().Trim(), "CashBoxTest");
                    return;
                }
            }
            var getBll = BalanceFatory.GetBll(BalanceFatory.Balance);
            // In driver-file mode, the chosen file is started as a process. If the path does not
            // exist, nothing runs, but the log entry below is still written.
            if (combDrawerPort.Text == "钱箱驱动文件")
            {
                if (string.IsNullOrEmpty(txtDrawerFile.Text))
                {
                    MessageBox.Show("请选择钱箱驱动文件！", RetailGlobal.AppTitle);
                    return;
                }
                var txtDrawerFilePath = txtDrawerFile.Text;
                if (File.Exists(txtDrawerFilePath))
                {
                    var filename = new ProcessStartInfo {FileName = txtDrawerFilePath};
                    var proc = Process.Start(filename);
                    // WaitForExit blocks the form until the started process ends.
                    proc.WaitForExit();
                }
            }
            else if (getBll != null && getBll._isPCBalance)
            {
                ((IPCPrinterCashDrawerBase)(object)getBll).OpenCashDrawerAccordingBalanceType();
            }
            else
            {
                // The command path needs a drawer port; an empty port or "NONE" shows a message
                // and returns before logging.
                if ((combDrawerPort.Text == "") || (combDrawerPort.Text == "NONE"))
                {
                    MessageBox.Show(Language.GetString("#0248"), RetailGlobal.AppTitle);
                    return;
                }

                // The drawer is opened with the trimmed command text and port, and the drawer
                // command is sent only if Open returns true.
                if (RetailGlobal.PosCashBox.Open(txtDrawerCommand.Text.Trim(), combDrawerPort.Text.Trim(), null))
                {
                    RetailGlobal.PosCashBox.OpenCashBox();
                }
            }

            // Every path that reaches this line is logged, whether or not the drawer actually
            // opened.
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "测试开钱箱", "测试开钱箱", 1);
            return;
        }

        /// <summary>
        /// 初始化开钱箱命令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefautCMD_Click(object sender, EventArgs e)
        {
            // The default drawer command is stored as comma-separated numbers and saved under
            // drawer_ord.
            txtDrawerCommand.Text = "27,112,0,128,128";
        }

        /// <summary>
        /// 添加客显
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDisplayerAdd_Click(object sender, EventArgs e)
        {
            // An empty name opens the dialog for a new customer display.
            FrmDeviceDisplayer frmDispEdit = new FrmDeviceDisplayer("");
            frmDispEdit.ShowDialog(this);
            // The selection is captured before GetListDisplay clears the Items, and it falls back
            // to "NONE" if the name is gone.
            string dispName = combDisplayer.Text;
            GetListDisplay();
            if (combDisplayer.Items.Contains(dispName))
                combDisplayer.Text = dispName;
            else
                combDisplayer.SelectedIndex = 0;
        }

        /// <summary>
        /// 修改客显
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDisplayerEdit_Click(object sender, EventArgs e)
        {
            // Editing needs a real display; an empty name or "NONE" shows a message and stops.
            if ((combDisplayer.Text == "") || (combDisplayer.Text == "NONE"))
            {
                MessageBox.Show(Language.GetString("#0239"), RetailGlobal.AppTitle);
                return;
            }
            FrmDeviceDisplayer frmDispEdit = new FrmDeviceDisplayer(combDisplayer.Text.Trim());
            frmDispEdit.ShowDialog(this);
            string dispName = combDisplayer.Text;
            GetListDisplay();
            if (combDisplayer.Items.Contains(dispName))
                combDisplayer.Text = dispName;
            else
                combDisplayer.SelectedIndex = 0;
        }

        /// <summary>
        /// 测试客显
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDispTest_Click(object sender, EventArgs e)
        {
            // The same type_id routing as the drawer test applies here: other device types are
            // tested through TestPcSet with "DispTest".
            var selectedItem = lstPCSet.SelectedItem as DataRowView;
            if (selectedItem != null)
            {
                if (selectedItem.Row["type_id"].ToString().Trim() != "99" &&
                    selectedItem.Row["type_id"].ToString().Trim() != "11" &&
                    selectedItem.Row["type_id"].ToString().Trim() != "12")
                {
                    TestPcSet(selectedItem.Row["type_id"].ToString().Trim(), "DispTest");
                    return;
                }
            }
            if ((combDisplayer.Text == "") || (combDisplayer.Text == "NONE"))
            {
                MessageBox.Show(Language.GetString("#0249"), RetailGlobal.AppTitle);
                return;
            }
            if ((combCustPort.Text == "") || (combCustPort.Text == "NONE"))
            {
                MessageBox.Show(Language.GetString("#0250"), RetailGlobal.AppTitle);
                return;
            }
            // The display is closed before opening so the current model and port combo values are
            // used. It is closed again after showing one fixed line of item, price, quantity and
            // amount text.
            RetailGlobal.PosDisplay.Close();
            RetailGlobal.PosDisplay.Open(combDisplayer.Text.Trim(), combCustPort.Text.Trim());
            RetailGlobal.PosDisplay.Display(PosOpState.PLU, "商品名称", "10.00", "168.00", "1680.00");
            RetailGlobal.PosDisplay.Close();
        }
        #endregion
    }
}

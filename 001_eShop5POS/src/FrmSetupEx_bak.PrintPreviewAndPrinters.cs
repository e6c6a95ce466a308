/*
 * Builds a preview receipt from the settings on this form, and loads, saves and tests the POS
 * printer, cash drawer and customer display settings. PrintHeader, PrintPayInfo and PrintFooter
 * each return a list of PrintString lines. PrintPayInfo calls PrintDetails once per item. All of
 * these lines are sized by _printLen and the column widths _printItemLen, _printPrcLen,
 * _printNumLen and _printAmtLen, and PrintHeaderDetail is shared to set two texts on one line.
 * Apart from the title and footer texts typed on the form, the receipt content is fixed text; the
 * checkboxes, radio buttons and numeric boxes only choose which parts show, how items are named
 * and how many decimals appear. GetPosPrinterSettings fills the device lists and then copies
 * values from the "pos" section of RetailGlobal.InitFile into the controls, and
 * SetPosPrinterSettings writes them back under the same keys.
 */
using eShop5POS.Commen;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    /// <summary>
    /// 参数设置的部分代码
    /// </summary>
    public partial class FrmSetupEx_bak : FrmBase
    {

        #region 打印格式设置


        /// <summary>
        /// 获取小票的头部信息
        /// </summary>
        /// <returns>头部信息列表</returns>
        public List<PrintString> PrintHeader()
        {
            // Lines are added in print order: title, up to four extra titles, the branch/store,
            // clerk/cashier and receipt-number/time pairs, a dashed rule, then the column title
            // row.
            List<PrintString> listPrtStr = new List<PrintString>();

            #region 前几行

            //打印头
            if (!string.IsNullOrEmpty(txtTitle.Text))
            {
                // The big-font flag is the only difference between the two title lines; both are
                // centered over _printLen.
                if (cbxTitleBigFont.Checked)
                {
                    listPrtStr.Add(new PrintString(txtTitle.Text, _printLen, TextAlign.Center, true));
                }
                else
                {
                    listPrtStr.Add(new PrintString(txtTitle.Text, _printLen, TextAlign.Center, false));
                }
            }

            //更多标题行:
            string strMoreTitle1 = txtMoreTitle1.Text.Trim();
            // Each extra title is trimmed and skipped when empty, so a blank box leaves no blank
            // line. The alignment text passed to Gfunc.GetTextAlign joins the combo text, a slash
            // and the one-based selected index; for example, index 0 gives "<text>/1".
            if (!string.IsNullOrEmpty(strMoreTitle1)) { listPrtStr.Add(new PrintString(strMoreTitle1, _printLen, Gfunc.GetTextAlign(this.cbbTitleAlign1.Text + "/" + (this.cbbTitleAlign1.SelectedIndex + 1)))); }
            string strMoreTitle2 = txtMoreTitle2.Text.Trim();
            if (!string.IsNullOrEmpty(strMoreTitle2)) { listPrtStr.Add(new PrintString(strMoreTitle2, _printLen, Gfunc.GetTextAlign(this.cbbTitleAlign2.Text + "/" + (this.cbbTitleAlign2.SelectedIndex + 1)))); }
            string strMoreTitle3 = txtMoreTitle3.Text.Trim();
            if (!string.IsNullOrEmpty(strMoreTitle3)) { listPrtStr.Add(new PrintString(strMoreTitle3, _printLen, Gfunc.GetTextAlign(this.cbbTitleAlign3.Text + "/" + (this.cbbTitleAlign3.SelectedIndex + 1)))); }
            string strMoreTitle4 = txtMoreTitle4.Text.Trim();
            if (!string.IsNullOrEmpty(strMoreTitle4)) { listPrtStr.Add(new PrintString(strMoreTitle4, _printLen, Gfunc.GetTextAlign(this.cbbTitleAlign4.Text + "/" + (this.cbbTitleAlign4.SelectedIndex + 1)))); }

            #endregion

            //打印信息
            string strPrtTitle1 = string.Empty;
            // The six texts start empty so that PrintHeaderDetail, which skips empty sides, drops
            // any pair whose checkboxes are all cleared.
            string strPrtTitle2 = string.Empty;
            string strPrtTitle3 = string.Empty;
            string strPrtTitle4 = string.Empty;
            string strPrtTitle5 = string.Empty;
            string strPrtTitle6 = string.Empty;

            #region 分店&仓库

            // The label is added when either the code box or the name box is checked. The code
            // ends with a space so it stays apart from a following name. With only the name
            // checked, the line reads label plus name.
            if (this.chkPosBranchNo.Checked || this.chkPosBranchName.Checked)
            {
                strPrtTitle1 = "分店:";
                if (this.chkPosBranchNo.Checked) { strPrtTitle1 += "0001 "; }
                if (this.chkPosBranchName.Checked) { strPrtTitle1 += "第一分店"; }
            }
            // Unlike the branch line, the space here sits before the store name. With only the
            // name checked, the line keeps a space after the colon. A trailing space after a code
            // shown alone is removed by the Trim in PrintHeaderDetail.
            if (this.chkPosStoreNo.Checked || this.chkPosStoreName.Checked)
            {
                strPrtTitle2 = "仓库:";
                if (this.chkPosStoreNo.Checked) { strPrtTitle2 += "000101"; }

                if (this.chkPosStoreName.Checked)
                {
                    strPrtTitle2 += " 第一分店仓库";
                }
            }
            //将活的的信息加入头部列表
            this.PrintHeaderDetail(listPrtStr, strPrtTitle1, strPrtTitle2);

            #endregion

            #region 营业员&收银员


            // Same pattern for the sales clerk and the cashier; the two texts go to
            // PrintHeaderDetail together after this block, so they share one line when they fit.
            if (this.chkPosSaleManNo.Checked || this.chkPosSaleManName.Checked)
            {
                strPrtTitle3 = "营业员:";
                if (this.chkPosSaleManNo.Checked) { strPrtTitle3 += "9999 "; }
                if (this.chkPosSaleManName.Checked) { strPrtTitle3 += "默认营业员"; }
            }
            if (this.chkPosOperNo.Checked || this.chkPosOperName.Checked)
            {
                strPrtTitle4 = "收银员:";
                if (this.chkPosOperNo.Checked) { strPrtTitle4 += "2001 "; }
                if (this.chkPosOperName.Checked)
                {
                    strPrtTitle4 += "默认收银员";
                }
            }

            #endregion

            //将信息加入头部列表
            this.PrintHeaderDetail(listPrtStr, strPrtTitle3, strPrtTitle4);

            #region
            //小票号
            if (this.chkPosSheetNo.Checked) { strPrtTitle5 = "NO.00012001120200001"; }
            // The time comes from RetailGlobal.DefDateTime and includes seconds only when the
            // seconds box is also checked. With the time box cleared, the text stays empty and the
            // receipt number prints alone.
            if (this.chkPosTime.Checked)
            {
                if (this.chkPosTimeSecond.Checked)
                {
                    strPrtTitle6 = RetailGlobal.DefDateTime.ToString("yyyy.MM.dd HH:mm:ss");
                }
                else
                {
                    strPrtTitle6 = RetailGlobal.DefDateTime.ToString("yyyy.MM.dd HH:mm");
                }
            }

            //将信息加入头部列表
            this.PrintHeaderDetail(listPrtStr, strPrtTitle5, strPrtTitle6);

            #endregion


            #region 统一找个地方来修改抬头，maybe这里不太好看，暂时根据grid布局显示，0004347

            // Starts as the #0281 label, and the radio-button checks below may override it. The
            // English-name option uses fixed text instead of a language string.
            string strProdItemN = Language.GetString("#0281");

            // A dashed rule the full receipt width; for example, _printLen 32 gives 32 dashes.
            listPrtStr.Add(new PrintString("".PadLeft(_printLen, '-')));

            if (this.rbNo.Checked)
            {
                strProdItemN = Language.GetString("#0281");
            }
            if (this.rbSubName.Checked)
            {
                strProdItemN = Language.GetString("#0281");
            }
            if (this.rbSubNO.Checked)
            {
                strProdItemN = Language.GetString("#0282");
            }
            if (this.rbFullNo.Checked)
            {
                strProdItemN = Language.GetString("#0282");
            }
            if (this.rbEnglishName.Checked)
            {
                strProdItemN = "英文名称";
            }

            // The item title is aligned into the item column width before the other column titles
            // are appended to it.
            strProdItemN = Gfunc.PrintStrAlign(strProdItemN, _printItemLen, TextAlign.Left);

            // When the four column widths add up to more than the paper width, the item title gets
            // its own line and the price, quantity and amount titles start a new line. For
            // example, _printLen 32 with widths 16+8+8+8=40 splits the row into two lines.
            if (this._printLen < _printItemLen + _printNumLen + _printPrcLen + _printAmtLen)
            {
                listPrtStr.Add(new PrintString(strProdItemN));
                strProdItemN = "";
            }


            // Titles are appended in the order price, quantity, amount, the same order in which
            // PrintDetails joins its column texts, so each title sits over its values.
            strProdItemN += Gfunc.PrintStrAlign(Language.GetString("#0285"), this._printPrcLen, TextAlign.Right);
            strProdItemN += Gfunc.PrintStrAlign(Language.GetString("#0286"), this._printNumLen, TextAlign.Right);
            strProdItemN += Gfunc.PrintStrAlign(Language.GetString("#0287"), this._printAmtLen, TextAlign.Right);

            listPrtStr.Add(new PrintString(strProdItemN));
            #endregion

            // The caller receives the lines in print order; nothing is sent to a printer here.
            return listPrtStr;
        }
        /// <summary>
        /// 将头部的两个字符串添加到头部列表中
        /// </summary>
        public bool PrintHeaderDetail(List<PrintString> listPrtStr, string leftStr, string rightStr)
        {
            // Both sides are trimmed first, so a side holding only spaces counts as empty.
            leftStr = SIString.TryStr(leftStr).Trim();
            rightStr = SIString.TryStr(rightStr).Trim();
            // With both sides present, the width test uses byte counts in Encoding.Default, so on
            // a double-byte code page each Chinese character counts as two columns.
            if (leftStr != string.Empty && rightStr != string.Empty)
            {

                //0006698：【2.0兼容性】宽度计算有问题，导致小票格式问题
                if (_printLen > System.Text.Encoding.Default.GetByteCount(leftStr + rightStr))
                {
                    // The gap is _printLen minus the byte count of both texts, so the right text
                    // ends at the last column. With _printLen 10, "AB" and "CD" give 4 bytes and 6
                    // spaces. The test is strictly greater than, so texts that exactly fill the
                    // width, leaving no gap, take the else branch and print on two lines.
                    listPrtStr.Add(new PrintString(leftStr + " ".PadLeft(_printLen - System.Text.Encoding.Default.GetByteCount(leftStr + rightStr)) + rightStr));
                }
                else
                {
                    // Too wide for one line: each side goes on its own line, left side first.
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

            // The result is true on every path, so the callers here ignore it.
            return true;
        }

        /// <summary>
        /// 打印中间的内容： 商品、支付、合计
        /// </summary>
        public List<PrintString> PrintPayInfo()
        {
            // The middle section holds two item blocks from PrintDetails, a dashed rule, then the
            // quantity and total line, the discount line and the payment line.
            List<PrintString> listPrtStr = new List<PrintString>();

            // Each call returns one or two lines, depending on the two-line setting, and these are
            // copied in order into the result.
            List<PrintString> listPrtStr1 = PrintDetails("H79234", "山东好零食", 1, 10.5m, 10.5m);
            List<PrintString> listPrtStr2 = PrintDetails("H79223", "蜜制话梅50g", 1, 1.2m, 1.2m);
            foreach (PrintString p in listPrtStr1)
            {
                listPrtStr.Add(p);
            }

            foreach (PrintString p in listPrtStr2)
            {
                listPrtStr.Add(p);
            }

            listPrtStr.Add(new PrintString("".PadLeft(_printLen, '-')));

            // The total 11.70 equals the sum of the two item amounts above, 10.5 and 1.2.
            decimal amt = 11.70m;

            // numSumAmt gives the number of decimals for both the total and the discount.
            int numsum = SIString.TryInt(numSumAmt.Value, 2);

            #region

            string value = "#######0.00";

            // Every case assigns value, so the starting pattern above never reaches ToString.
            // Worked numbers for 11.70: 3 gives "##0.000" and "11.700"; 4 gives "11.7000"; 2 or
            // any unlisted count, such as 5, gives "11.70".
            switch (numsum)
            {
                case 0:
                    // PadRight only adds characters past the current length, so with a width of 0
                    // the pattern stays "###0." as written.
                    value = "###0.".PadRight(numsum, '#');
                    break;
                case 1:
                    // Likewise "###0.0" is used as written, giving one decimal: 11.70 prints as
                    // "11.7".
                    value = "###0.0".PadRight(numsum, '#');
                    break;
                case 3:
                    value = "##0.000";
                    break;
                case 4:
                    value = "#0.0000";
                    break;
                default:
                    value = "###0.00";
                    break;

            }

            #endregion

            string strSumAmt = amt.ToString(value);

 
            // Quantity and total share a line through PrintHeaderDetail, falling back to two lines
            // on narrow paper.
            this.PrintHeaderDetail(listPrtStr, "数量: 2.00", "合计金额:" + strSumAmt);

             // The discount is zero formatted with the total's pattern, so it shows "0.00" under
             // the default two-decimal format and "0.000" under three.
             listPrtStr.Add(new PrintString("折让金额: " + 0.00m.ToString(value), _printLen, TextAlign.Left, false));


             // The payment label and its amount sit at opposite ends of one line when they fit.
             PrintHeaderDetail(listPrtStr, "付款: 人民币现金", "100.00");

            return listPrtStr;
        }

        /// <summary>
        /// 打印商品
        /// </summary>
        public List<PrintString> PrintDetails(string itemNO, string itemName, decimal itemNum, decimal itemPrice, decimal itemAmt)
        {
            // Builds one item's lines. The item text is limited to _printItemLen. Quantity, price
            // and amount are each formatted by their own decimal setting and right-aligned in
            // their own column.
            List<PrintString> listPrtStr = new List<PrintString>();

            //商品编码
            string strPrtItemN = string.Empty;
            string sNum = string.Empty;
            // This first pattern is only used to test the quantity; for example, itemNum 1 formats
            // as "1", with no decimal part.
            string format = "######.##";

            //查看格式字符串
            string strFormat = "";

            //商品编码
            string strITEMNO = itemNO;

            //商品名称
            string strITEMNAME = itemName;

            // Each decimal count for quantity, price and amount is read from its numeric box
            // through SIString.TryInt, with 2 passed as the second argument.
            int numdropdown = SIString.TryInt(numDropDown.Value, 2);
            int numprice = SIString.TryInt(numPrice.Value, 2);
            int numamt = SIString.TryInt(numAmt.Value, 2);

            //打印商品信息时，包含编码的就绪的项目还需要打印名称
            if (this.rbNo.Checked || this.rbSubName.Checked)
            {
                // With the code-only or code-and-subname option, only the code goes in the item
                // column. Every other option joins code and name with no separator between them.
                strPrtItemN = Gfunc.PrintStrAlign(strITEMNO, this._printItemLen, TextAlign.Left);
            }
            else
            {
                strPrtItemN = Gfunc.PrintStrAlign(strITEMNO + strITEMNAME, this._printItemLen, TextAlign.Left);
            }

            //商品名称太长，截取
            if (_printItemLen < System.Text.Encoding.Default.GetByteCount(strPrtItemN))
            {
                // Width is measured in Encoding.Default bytes, as in PrintHeaderDetail. The text
                // is shortened to _printItemLen by SIString.GetCEString only when it is wider than
                // that.
                strPrtItemN = SIString.GetCEString(strPrtItemN, _printItemLen);
            }

            // sNum is built only so that its last character can be checked; it is not printed.
            sNum = Gfunc.PrintStrAlign(itemNum.ToString(format), RetailGlobal.QtyLen, TextAlign.Right);

            if (sNum.Length > 0)
            {
                // If the aligned quantity ends with a decimal point, the whole-number pattern
                // "####0" is used. Otherwise numDropDown picks the decimals; for example, 3 gives
                // "##0.000", and itemNum 1 prints as "1.000".
                if (sNum.Substring(sNum.Length - 1) == ".")
                {
                    format = "####0";
                }
                else
                {
                    if (numdropdown == 0)
                    {
                        // As in PrintPayInfo, PadRight with width 0 adds nothing, so the pattern
                        // stays as written.
                        format = "###0.".PadRight(numdropdown, '#');
                    }
                    else if (numdropdown == 1)
                    {
                        format = "###0.0".PadRight(numdropdown, '#');
                    }
                    else if (numdropdown == 3)
                    {
                        format = "##0.000";
                    }
                    else if (numdropdown == 4)
                    {
                        format = "#0.0000";
                    }
                    else
                    {
                        format = "###0.00";
                    }
                }
            }

            // The formatted quantity is then right-aligned in _printNumLen, the same width used
            // for the quantity column title.
            strFormat = itemNum.ToString(format);

            //商品数量
            strFormat = Gfunc.PrintStrAlign(strFormat, this._printNumLen, TextAlign.Right);
            // Price decimals follow numPrice with the same mapping as the total: 0 and 1 keep
            // their written patterns, 3 and 4 give three and four decimals, and anything else
            // gives two. For example, 10.5 prints as "10.50" under the default.
            format = "#######0.00";
            switch (numprice)
            {
                case 0:
                    format = "###0.".PadRight(numprice, '#');
                    break;
                case 1:
                    format = "###0.0".PadRight(numprice, '#');
                    break;
                case 3:
                    format = "##0.000";
                    break;
                case 4:
                    format = "#0.0000";
                    break;
                default:
                    format = "###0.00";
                    break;
            }
            //商品价格
            string sPrice = Gfunc.PrintStrAlign(itemPrice.ToString(format), this._printPrcLen, TextAlign.Right);

            // Amount decimals follow numAmt with the same mapping; with 1, the pattern "###0.0"
            // turns 1.2 into "1.2".
            format = "#######0.00";
            switch (numamt)
            {
                case 0:
                    format = "###0.".PadRight(numamt, '#');
                    break;
                case 1:
                    format = "###0.0".PadRight(numamt, '#');
                    break;
                case 3:
                    format = "##0.000";
                    break;
                case 4:
                    format = "#0.0000";
                    break;
                default:
                    format = "###0.00";
                    break;
            }
            string sAmt = itemAmt.ToString(format);
            sAmt = Gfunc.PrintStrAlign(sAmt, this._printAmtLen, TextAlign.Right);

            // Two-line layout: the item on the first line, then price, quantity and amount
            // right-aligned on the next line.
            if (this.cbPrtCnLine.Checked)
            {
                listPrtStr.Add(new PrintString(strPrtItemN, _printLen, TextAlign.Left));
                // The three value columns are joined in the same order as the column title row and
                // passed as one line with TextAlign.Right over _printLen.
                listPrtStr.Add(new PrintString(sPrice + strFormat + sAmt, _printLen, TextAlign.Right));
            }

            else
            {
                // The single-line layout joins item, price, quantity and amount in that order,
                // matching the column title row built in PrintHeader.
                listPrtStr.Add(new PrintString(strPrtItemN + sPrice + strFormat + sAmt, _printLen, TextAlign.Left));
            }


            return listPrtStr;
        }

        /// <summary>
        /// 获取小票的尾部信息
        /// </summary>
        /// <returns>尾部信息列表</returns>
        public List<PrintString> PrintFooter()
        {
            string strMoreFoot1 = string.Empty;
            string strMoreFoot2 = string.Empty;
            // The footer opens with an empty line, then up to six texts. Each text is run through
            // Gfunc.GetRealString and skipped when the result is empty.
            List<PrintString> listPrtStr = new List<PrintString>();

            listPrtStr.Add(new PrintString("", _printLen, TextAlign.Left));
            string strMore1 = Gfunc.GetRealString(this.txtMoreFoot1.Text);
            if (!string.IsNullOrEmpty(strMore1))
            {
                // The footer text goes through CommonMethod.PrintIn with the list and _printLen.
                // Its alignment comes from the global RetailGlobal.Footer setting, not from a
                // control on this form, and each later footer uses its own numbered global.
                CommonMethod.PrintIn(listPrtStr, _printLen, strMore1, Gfunc.GetTextAlign(RetailGlobal.Footer));
            }
            string strMore2 = Gfunc.GetRealString(this.txtMoreFoot2.Text);
            if (!string.IsNullOrEmpty(strMore2))
            {
                CommonMethod.PrintIn(listPrtStr, _printLen, strMore2, Gfunc.GetTextAlign(RetailGlobal.Footer2));
            }
            string strMore3 = Gfunc.GetRealString(this.txtMoreFoot3.Text);
            if (!string.IsNullOrEmpty(strMore3))
            {
                CommonMethod.PrintIn(listPrtStr, _printLen, strMore3, Gfunc.GetTextAlign(RetailGlobal.Footer3));
            }
            string strMore4 = Gfunc.GetRealString(this.txtMoreFoot4.Text);
            if (!string.IsNullOrEmpty(strMore4))
            {
                CommonMethod.PrintIn(listPrtStr, _printLen, strMore4, Gfunc.GetTextAlign(RetailGlobal.Footer4));
            }
            string strMore5 = Gfunc.GetRealString(this.txtMoreFoot5.Text);
            if (!string.IsNullOrEmpty(strMore5))
            {
                CommonMethod.PrintIn(listPrtStr, _printLen, strMore5, Gfunc.GetTextAlign(RetailGlobal.Footer5));
            }
            string strMore6 = Gfunc.GetRealString(this.txtMoreFoot6.Text);
            if (!string.IsNullOrEmpty(strMore6))
            {
                CommonMethod.PrintIn(listPrtStr, _printLen, strMore6, Gfunc.GetTextAlign(RetailGlobal.Footer6));
            }

            //加上打印软件名称的处理

            if (cbbPrtEVMETOR.Checked)
            {
                // A centered fixed line is added last, only when the cbbPrtEVMETOR box is checked.
                listPrtStr.Add(new PrintString("演示系统", _printLen, TextAlign.Center));

            }
            return listPrtStr;
        }

        #endregion

        #region POS 打印机参数
        private bool GetPosPrinterSettings()
        {
            //读取打印机

            this.combWinPriner.Items.Clear();

            // Loads the hardware settings into the controls. The Windows printer list is filled
            // from the installed printers first, then the POS printer and display lists, because
            // the later steps only select a saved value that is already in a list.
            foreach (string s in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                this.combWinPriner.Items.Add(s);
            }


            this.GetListPrinter();
            // Index 0 is the NONE entry that GetListPrinter adds first, so a defined selection
            // exists even when nothing was saved; the display list is handled the same way just
            // below.
            this.combPrintName.SelectedIndex = 0;
            this.GetListDisplay();
            this.combDisplayer.SelectedIndex = 0;
            string prtName = string.Empty;
            prtName = Gfunc.GetLocalSysParam("pos", "PrinterName", "NONE", RetailGlobal.InitFile);
            // Any saved name containing the Toledo iSmart text is mapped to the single combined
            // list entry, so it can match an item.
            if (prtName.Contains("托利多ISMART"))
            {
                prtName = "托利多ISMART/FreshWay";
            }
            // A saved name that is not in the list falls back to NONE at index 0, so no unknown
            // device is shown.
            if (this.combPrintName.Items.Contains(prtName))
            {
                this.combPrintName.Text = prtName;
            }
            else
            {
                this.combPrintName.SelectedIndex = 0;
            }
            prtName = Gfunc.GetLocalSysParam("pos", "PrinterPort", "NONE", RetailGlobal.InitFile);
            if (this.combPrintPort.Items.Contains(prtName))
            {
                this.combPrintPort.Text = prtName;
            }
            else
            {
                this.combPrintPort.SelectedIndex = 0;
            }
            prtName = Gfunc.GetLocalSysParam("pos", "emptyline", "6", RetailGlobal.InitFile);
            // Convert.ToDecimal throws on a non-numeric value in the file, and NumericUpDown.Value
            // throws when the number is outside the box's minimum and maximum. The same holds for
            // the font size, page count and kitchen font size below.
            this.numEmptyline.Value = Convert.ToDecimal(prtName);
            // Flags are stored as text, and only "1" counts as checked. Any other value, including
            // a missing key with its "0" default, clears the box.
            this.chkWinPrinerCashBox.Checked = Gfunc.GetLocalSysParam("pos", "win_print_cashbox", "0", RetailGlobal.InitFile) == "1";
            this.chkWinPriner.Checked = Gfunc.GetLocalSysParam("pos", "select_win_print", "0", RetailGlobal.InitFile) == "1";
            this.chkPrintMorePage.Checked = Gfunc.GetLocalSysParam("pos", "print_more_page", "0", RetailGlobal.InitFile) == "1";
            // The font, font size, Windows printer and its cash-box option are enabled only with
            // the Windows printer option, the same rule chkWinPriner_CheckedChanged applies when
            // the user toggles it.
            if (this.chkWinPriner.Checked)
            {
                this.numFontSize.Enabled = true;
                this.cbxFontName.Enabled = true;
                this.combWinPriner.Enabled = true;
                this.chkWinPrinerCashBox.Enabled = true;

            }
            else
            {
                this.numFontSize.Enabled = false;
                this.cbxFontName.Enabled = false;
                this.combWinPriner.Enabled = false;
                this.chkWinPrinerCashBox.Enabled = false;
            }
            prtName = Gfunc.GetLocalSysParam("pos", "print_fontsize", "10", RetailGlobal.InitFile);
            this.numFontSize.Value = Convert.ToDecimal(prtName);

            prtName = Gfunc.GetLocalSysParam("pos", "print_pagecount", "150", RetailGlobal.InitFile);
            this.numPrintPageCount.Value = Convert.ToDecimal(prtName);

            prtName = Gfunc.GetLocalSysParam("pos", "print_fontname", "宋体", RetailGlobal.InitFile);
            // Font and Windows printer names are applied only when they are listed; otherwise the
            // control keeps whatever it already shows.
            if (this.cbxFontName.Items.Contains(prtName))
            {
                this.cbxFontName.Text = prtName;
            }
            prtName = Gfunc.GetLocalSysParam("pos", "win_printer", "", RetailGlobal.InitFile);
            if (this.combWinPriner.Items.Contains(prtName))
            {
                this.combWinPriner.Text = prtName;
            }
            prtName = Gfunc.GetLocalSysParam("pos", "kitchen_print_fontsize", "10", RetailGlobal.InitFile);
            this.numKichenFontSize.Value = Convert.ToDecimal(prtName);

            prtName = Gfunc.GetLocalSysParam("pos", "kitchen_print_fontname", "宋体", RetailGlobal.InitFile);
            if (this.cbxKichenFontType.Items.Contains(prtName))
            {
                this.cbxKichenFontType.Text = prtName;
            }
            this.cbxBlackPrint.Checked = Gfunc.GetLocalSysParam("pos", "is_black_print", "0", RetailGlobal.InitFile).Equals("1");
            this.txtBlackBottom.Text = Gfunc.GetLocalSysParam("pos", "black_print_bottom", "0", RetailGlobal.InitFile);
            this.txtBlackTop.Text = Gfunc.GetLocalSysParam("pos", "black_print_top", "0", RetailGlobal.InitFile);
            // 读取钱箱
            prtName = Gfunc.GetLocalSysParam("pos", "drawer", "NONE", RetailGlobal.InitFile);
            if (this.combDrawerPort.Items.Contains(prtName))
            {
                this.combDrawerPort.Text = prtName;
            }
            prtName = Gfunc.GetLocalSysParam("pos", "drawer_ord", "", RetailGlobal.InitFile);
            this.txtDrawerCommand.Text = prtName;
            // An empty saved drawer command is replaced by the default from btnDefautCMD_Click, so
            // the box is not left blank after loading.
            if (this.txtDrawerCommand.Text == string.Empty)
            {
                this.btnDefautCMD_Click(null, null);
            }

            prtName = Gfunc.GetLocalSysParam("pos", "drawer_ord_file", "", RetailGlobal.InitFile);
            this.txtDrawerFile.Text = prtName;

            //读取客显
            prtName = Gfunc.GetLocalSysParam("pos", "custdisp_port", "NONE", RetailGlobal.InitFile);
            if (this.combCustPort.Items.Contains(prtName))
            {
                this.combCustPort.Text = prtName;
            }
            prtName = Gfunc.GetLocalSysParam("pos", "custdisp_name", "NONE", RetailGlobal.InitFile);
            if (this.combDisplayer.Items.Contains(prtName))
            {
                this.combDisplayer.Text = prtName;
            }

            return true;
        }


        private bool SetPosPrinterSettings()
        {
            //小票打印机

            //保存钱箱配置
            Gfunc.SetLocalSysParam("pos", "drawer", this.combDrawerPort.Text, RetailGlobal.InitFile);
            // Each control is written back to the "pos" section under the key
            // GetPosPrinterSettings reads. Both methods must therefore use the same keys and value
            // forms, such as "1"/"0" for flags.
            Gfunc.SetLocalSysParam("pos", "drawer_ord", this.txtDrawerCommand.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "drawer_ord_file", this.txtDrawerFile.Text, RetailGlobal.InitFile);

            //客显保存
            Gfunc.SetLocalSysParam("pos", "custdisp_port", this.combCustPort.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "custdisp_name", this.combDisplayer.Text, RetailGlobal.InitFile);

            //保存打印机

            if (this.combPrintName.Text == "") { this.combPrintName.SelectedIndex = 0; }
            // An empty printer name is first replaced by the item at index 0, NONE after
            // GetListPrinter, so an empty string is not saved as the printer name.
            Gfunc.SetLocalSysParam("pos", "PrinterName", this.combPrintName.Text, RetailGlobal.InitFile);

            // The printer and card-reader ports are compared trimmed and upper-cased. When both
            // are the same COM port, the user is warned, but saving continues.
            if (this.combPrintPort.Text.Trim().ToUpper().StartsWith("COM")
                        && this.combRWPort.Text.Trim().ToUpper().StartsWith("COM")
                        && this.combPrintPort.Text.Trim().ToUpper() == this.combRWPort.Text.Trim().ToUpper())
            {
                MessageBox.Show("友情提示：本次设置的打印机端口[" + this.combPrintPort.Text.Trim().ToUpper() + "]和读卡器端口[" +
                this.combPrintPort.Text.Trim().ToUpper() + "]一致，可能导致打印机和读卡器使用错误！", RetailGlobal.AppTitle);
            }
            // The same empty-to-index-0 rule applies to the port here and, further down, to the
            // receipt font and the kitchen font.
            if (this.combPrintPort.Text == "") { this.combPrintPort.SelectedIndex = 0; }
            Gfunc.SetLocalSysParam("pos", "PrinterPort", this.combPrintPort.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "emptyline", this.numEmptyline.Value.ToString(), RetailGlobal.InitFile);
            // The Windows printer choice is saved as "1" or "0", matching the read side.
            if (this.chkWinPriner.Checked)
            {
                Gfunc.SetLocalSysParam("pos", "select_win_print", "1", RetailGlobal.InitFile);
            }
            else
            {
                Gfunc.SetLocalSysParam("pos", "select_win_print", "0", RetailGlobal.InitFile);
            }
            Gfunc.SetLocalSysParam("pos", "print_fontsize", this.numFontSize.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "print_pagecount", this.numPrintPageCount.Value.ToString(), RetailGlobal.InitFile);
            if (this.cbxFontName.Text == "") { this.cbxFontName.SelectedIndex = 0; }
            Gfunc.SetLocalSysParam("pos", "print_fontname", this.cbxFontName.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "win_printer", this.combWinPriner.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "win_print_cashbox", this.chkWinPrinerCashBox.Checked ? "1" : "0", RetailGlobal.InitFile);
            if (this.chkPrintMorePage.Checked)
            {
                Gfunc.SetLocalSysParam("pos", "print_more_page", "1", RetailGlobal.InitFile);
            }
            else
            {
                Gfunc.SetLocalSysParam("pos", "print_more_page", "0", RetailGlobal.InitFile);
            }
            Gfunc.SetLocalSysParam("pos", "is_black_print", this.cbxBlackPrint.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "black_print_bottom", this.txtBlackBottom.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "black_print_top", this.txtBlackTop.Text, RetailGlobal.InitFile);
            //  厨打打印字体打印
            Gfunc.SetLocalSysParam("pos", "kitchen_print_fontsize", this.numKichenFontSize.Value.ToString(), RetailGlobal.InitFile);
            if (this.cbxKichenFontType.Text == "") { this.cbxKichenFontType.SelectedIndex = 0; }
            Gfunc.SetLocalSysParam("pos", "kitchen_print_fontname", this.cbxKichenFontType.Text, RetailGlobal.InitFile);
            return true;
        }

        /// <summary>
        /// 打印机 增加
        /// </summary>
        private void btnPrinterAdd_Click(object sender, EventArgs e)
        {
            // The dialog is modal, so the list is reloaded only after it closes. The current name
            // is kept and reselected if it still exists; otherwise NONE at index 0 is selected.
            FrmDevicePrinter frm = new FrmDevicePrinter("");
            frm.ShowDialog(this);
            string strprinter = this.combPrintName.Text;
            this.GetListPrinter();
            if (this.combPrintName.Items.Contains(strprinter))
            {
                this.combPrintName.Text = strprinter;
            }
            else
            {
                combPrintName.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 打印机 修改
        /// </summary>
        private void btnPrinterEdit_Click(object sender, EventArgs e)
        {
            // Editing needs a real device; an empty or NONE selection shows a message and stops.
            if (this.combPrintName.Text == "" || combPrintName.Text == "NONE")
            {
                MessageBox.Show(Language.GetString("#0232"), RetailGlobal.AppTitle);
                return;
            }
            // The trimmed name is passed to the dialog to pick the record to edit, and the list is
            // then reloaded the same way as after adding.
            FrmDevicePrinter frm = new FrmDevicePrinter(this.combPrintName.Text.Trim());
            frm.ShowDialog(this);
            string strprinter = this.combPrintName.Text;
            this.GetListPrinter();
            if (this.combPrintName.Items.Contains(strprinter))
            {
                this.combPrintName.Text = strprinter;
            }
            else
            {
                combPrintName.SelectedIndex = 0;
            }

        }
        /// <summary>
        /// 打印 测试
        /// </summary>
        private void btnPrintTest_Click(object sender, EventArgs e)
        {
            // When the balance factory yields a PC-based balance, the test goes through that
            // balance's own printer, and no name or port is checked. The explicit cast throws if
            // the object does not implement IPCPrinterCashDrawerBase.
            BalanceBase base2 = BalanceFatory.GetBll(BalanceFatory.Balance);
            if ((base2 != null) && base2._isPCBalance)
            {
                IPCPrinterCashDrawerBase base3 = (IPCPrinterCashDrawerBase)base2;
                base3.OpenPrinter();
                base3.CharacterPrintForBalance("打印测试:\n");
                base3.CharacterPrintForBalance("ABCDEFG1234567890\n");
                base3.CharacterPrintForBalance("*===================*\n");
                base3.StartPrintAndClose();
            }
            else
            {
                // Otherwise both a printer name and a port are required, and NONE counts as
                // missing.
                if (this.combPrintName.Text.Trim() == "" || combPrintName.Text == "NONE")
                {
                    MessageBox.Show(Language.GetString("#0246"), RetailGlobal.AppTitle);
                    return;
                }
                if (this.combPrintPort.Text.Trim() == "" || combPrintPort.Text == "NONE")
                {
                    MessageBox.Show(Language.GetString("#0247"), RetailGlobal.AppTitle);
                    return;
                }

                //正常送打模式
                //先关闭上次的连接，再重新连接打印机
                RetailGlobal.PosPrinter.ClosePrinter();
                // The previous connection is closed just above, so this open uses the name and
                // port now on screen. Three test lines follow, then a cut and a close.
                RetailGlobal.PosPrinter.OpenPrinter(combPrintName.Text, combPrintPort.Text); //连接打印机

                RetailGlobal.PosPrinter.PrintOut("打印测试:\r\n");
                RetailGlobal.PosPrinter.PrintOut("ABCDEFG1234567890\r\n");
                RetailGlobal.PosPrinter.PrintOut("*===================*\r\n");
                RetailGlobal.PosPrinter.PrintCut();
                RetailGlobal.PosPrinter.ClosePrinter();
            }
        }
        /// <summary>
        /// 获取打印机设备列表
        /// </summary>
        private void GetListPrinter()
        {
            // NONE is added first, so index 0 means no device in every caller here. The device
            // names follow in the order the Bll returns them.
            List<MODEL.t_sys_pos_printer> list = RetailGlobal.Bll.GetListPosPrinter();
            this.combPrintName.Items.Clear();
            this.combPrintName.Items.Add("NONE");
            foreach (MODEL.t_sys_pos_printer model in list)
            {
                this.combPrintName.Items.Add(model.dev_name);
            }
            list.Clear();
        }
        /// <summary>
        /// 获取客显设备列表
        /// </summary>
        private void GetListDisplay()
        {
            // Same layout as the printer list: NONE at index 0, then each display's dev_name.
            List<MODEL.t_sys_pos_display> list = RetailGlobal.Bll.GetListPosDisplay();
            this.combDisplayer.Items.Clear();
            this.combDisplayer.Items.Add("NONE");
            foreach (MODEL.t_sys_pos_display model in list)
            {
                this.combDisplayer.Items.Add(model.dev_name);
            }
            list.Clear();
        }
        /// <summary>
        /// 使用window打印机
        /// </summary>
        private void chkWinPriner_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the enabled state in step with the checkbox, for the same four controls that
            // GetPosPrinterSettings sets on load.
            this.combWinPriner.Enabled = chkWinPriner.Checked;
            this.cbxFontName.Enabled = chkWinPriner.Checked;
            this.numFontSize.Enabled = chkWinPriner.Checked;
            this.chkWinPrinerCashBox.Enabled = chkWinPriner.Checked;
        }
        /// <summary>
        /// 钱箱 测试
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            // If a PC set other than type 99, 11 or 12 is selected in lstPCSet, the test goes to
            // TestPcSet with "CashBoxTest", and the settings below are not used. With nothing
            // selected, the normal path runs.
            DataRowView rowsel = this.lstPCSet.SelectedItem as DataRowView;
            if (rowsel != null && rowsel.Row["type_id"].ToString().Trim() != "99" &&
                rowsel.Row["type_id"].ToString().Trim() != "11" && rowsel.Row["type_id"].ToString().Trim() != "12")
            {
                TestPcSet(rowsel.Row["type_id"].ToString().Trim(), "CashBoxTest");
                return;
            }

            //支持秤硬件厂商改变模式 0006579: 【2.0新功能】支持秤更改钱箱驱动后台配置
            BalanceBase bllTemp = BalanceFatory.GetBll(BalanceFatory.Balance);

            // The driver-file mode is checked before the balance mode, so a chosen file takes
            // priority over a PC balance.
            if (this.combDrawerPort.Text == "钱箱驱动文件")
            {
                if (string.IsNullOrEmpty(this.txtDrawerFile.Text))
                {
                    MessageBox.Show("请选择钱箱驱动文件！", RetailGlobal.AppTitle);
                    return;
                }
                // A missing file does nothing and shows no message. An existing file is started
                // and waited for, which holds this handler until that process exits.
                if (File.Exists(this.txtDrawerFile.Text))
                {
                    ProcessStartInfo si = new ProcessStartInfo();
                    si.FileName = this.txtDrawerFile.Text;
                    Process p = Process.Start(si);
                    p.WaitForExit();
                }
            }
            else if ((bllTemp != null) && bllTemp._isPCBalance)
            {
                // The balance opens the drawer according to its own type, without the port or
                // command below.
                IPCPrinterCashDrawerBase b = (IPCPrinterCashDrawerBase)bllTemp;
                b.OpenCashDrawerAccordingBalanceType();
            }
            else
            {

                // This path needs a port other than empty or NONE.
                if (this.combDrawerPort.Text == "" || combDrawerPort.Text == "NONE")
                {
                    MessageBox.Show(Language.GetString("#0248"), RetailGlobal.AppTitle);
                    return;
                }
                // The drawer opens only when Open succeeds with the trimmed command text and port.
                // Every path that gets past the checks, including the file and balance paths, then
                // writes the test to the system log.
                if (RetailGlobal.PosCashBox.Open(this.txtDrawerCommand.Text.Trim(), this.combDrawerPort.Text.Trim(), null))
                {
                    RetailGlobal.PosCashBox.OpenCashBox();
                }
            }
            //记日志
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "测试开钱箱", "测试开钱箱", 1);

        }

        /// <summary>
        /// 钱箱 默认参数
        /// </summary>
        private void btnDefautCMD_Click(object sender, EventArgs e)
        {
            //由于钱箱厂商的特殊需要修改成27,112,0,128,128
            txtDrawerCommand.Text = "27,112,0,128,128";
        }
        /// <summary>
        /// 客显 增加
        /// </summary>
        private void btnDisplayerAdd_Click(object sender, EventArgs e)
        {
            // Same flow as adding a printer: a modal dialog, then the display list is reloaded,
            // keeping the earlier choice if it is still listed or falling back to NONE.
            FrmDeviceDisplayer frm = new FrmDeviceDisplayer("");
            frm.ShowDialog(this);
            string strdispaly = this.combDisplayer.Text;
            this.GetListDisplay();
            if (this.combDisplayer.Items.Contains(strdispaly))
            {
                this.combDisplayer.Text = strdispaly;
            }
            else
            {
                combDisplayer.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 客显 修改
        /// </summary>
        private void btnDisplayerEdit_Click(object sender, EventArgs e)
        {
            // Editing needs a chosen display; empty or NONE shows a message and stops.
            if (this.combDisplayer.Text == "" || combDisplayer.Text == "NONE")
            {
                MessageBox.Show(Language.GetString("#0239"), RetailGlobal.AppTitle);
                return;
            }
            FrmDeviceDisplayer frm = new FrmDeviceDisplayer(this.combDisplayer.Text.Trim());
            frm.ShowDialog(this);
            string strdispaly = this.combDisplayer.Text;
            this.GetListDisplay();
            if (this.combDisplayer.Items.Contains(strdispaly))
            {
                this.combDisplayer.Text = strdispaly;
            }
            else
            {
                combDisplayer.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 客显 测试
        /// </summary>
        private void btnDispTest_Click(object sender, EventArgs e)
        {
            // PC sets other than type 99, 11 or 12 are tested by TestPcSet with "DispTest" instead
            // of by the display settings below.
            DataRowView rowsel = this.lstPCSet.SelectedItem as DataRowView;
            if (rowsel != null && rowsel.Row["type_id"].ToString().Trim() != "99" &&
                rowsel.Row["type_id"].ToString().Trim() != "11" && rowsel.Row["type_id"].ToString().Trim() != "12")
            {
                TestPcSet(rowsel.Row["type_id"].ToString().Trim(), "DispTest");
                return;
            }

            // Both the display model and its port must be chosen, with NONE counting as missing.
            if (this.combDisplayer.Text == "" || combDisplayer.Text == "NONE")
            {
                MessageBox.Show(Language.GetString("#0249"), RetailGlobal.AppTitle);
                return;
            }
            if (this.combCustPort.Text == "" || combCustPort.Text == "NONE")
            {
                MessageBox.Show(Language.GetString("#0250"), RetailGlobal.AppTitle);
                return;
            }
            // Closing first drops any earlier connection, so the open uses the values on screen. A
            // sample product line is shown, and the display is closed again.
            RetailGlobal.PosDisplay.Close();
            RetailGlobal.PosDisplay.Open(this.combDisplayer.Text.Trim(), this.combCustPort.Text.Trim());
            RetailGlobal.PosDisplay.Display(PosOpState.PLU, "商品名称", "10.00", "168.00", "1680.00");
            RetailGlobal.PosDisplay.Close();
        }

        #endregion
    }
}

/*
 * Queries stored-value card transaction records and reprints a slip for one of them. The query
 * button, or Enter, checks that the date range is at most 31 days, widens it to whole days, sends
 * the dates, card id, flow number and current branch to `ServerBll`, and binds the returned table
 * to the grid. Printing reads the selected row and passes it to `Print`. `Print` looks up the card
 * holder, builds a list of text lines, adds gift-certificate lines when configured, and then sends
 * the list through one of three printer routes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using EVMETOR.Balance;


namespace eShop5POS
{
    /// <summary>
    /// 储值查询
    /// </summary>   
    public partial class FrmSavFlowQuery : FrmBase
    {
        public FrmSavFlowQuery()
        {
            InitializeComponent();
        }


        /// <summary>
        /// The designer sets `KeyPreview`, so Esc and Enter reach this handler even while a text
        /// box or date picker has focus. Enter calls the query handler directly with null
        /// arguments, and that handler does not read them.
        /// </summary>
        private void FrmSavFlowQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                this.buttonEx1_Click(null, null);
            }
        }

        private void buttonEx1_Click(object sender, EventArgs e)
        {
            // `Days` counts only whole days of the difference, including the time of day. For
            // example, a start of 1st 10:00 and an end of 1st of the next month 09:00 (31-day
            // month) is 30 days 23 hours, so it passes. If the end is before the start, `Days` is
            // negative and the check also passes.
            if ((endTimePicker.Value - startTimePicker.Value).Days > 31)
            {
                MessageBox.Show("查询时间范围不能超过1个月",RetailGlobal.AppTitle);
                // The query is skipped, so the grid keeps whatever it showed before.
                return;
            }
            // The start drops to 00:00:00 and the end moves to 23:59:59 of its date, so records
            // from the whole end day are included.
            DateTime startTime = startTimePicker.Value.Date;
            DateTime endTime = endTimePicker.Value.Date.AddHours(23).AddMinutes(59).AddSeconds(59);
            string strCardID = txtcard_id.Text.Trim();
            string strFlowNo = txtflow_no.Text.Trim();
            // Blank card id or flow number boxes are sent as empty strings. Any filtering on them
            // happens inside `GetSavFlowQuery`.
            DataTable dt = RetailGlobal.ServerBll.GetSavFlowQuery(startTime, endTime, strCardID, strFlowNo, RetailGlobal.BranchNo);
            // Grid columns bind through their `DataPropertyName`. The returned table therefore
            // needs columns named `flow_no`, `card_id`, `card_no`, `vip_name`, `ope_date`,
            // `consum_amt`, `oper_des` and `oper_id` to fill them.
            dgvFlowMaster.DataSource = dt;
        }


        private void buttonEx2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmSavFlowQuery_Load(object sender, EventArgs e)
        {
            // The start keeps the current time of day, but the query later resets it to midnight.
            // The end is today at midnight. The default range spans 2 whole days plus some hours,
            // well inside the 31-day limit.
            startTimePicker.Value = DateTime.Now.AddDays(-3);
            endTimePicker.Value = DateTime.Now.Date;
        }

        private void FrmSavFlowQuery_Shown(object sender, EventArgs e)
        {
            // Focus is set in `Shown`, not `Load`, because the control can only take focus once
            // the form is visible.
            txtcard_id.Focus();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            //获取充值流水
            if (dgvFlowMaster.SelectedRows.Count <= 0)
            {
                // With `MultiSelect` off and full-row selection, `SelectedRows` holds at most one
                // row. The grid is read-only, so rows come only from a query.
                MessageBox.Show("请先选择需要打印的明细!",RetailGlobal.AppTitle);
                return;
            }

            // Cells are looked up by the column `Name` set in the designer. `consum_amt` is read
            // back from the cell value's string form and converted to a decimal.
            string cardid = this.dgvFlowMaster.SelectedRows[0].Cells["card_id"].Value.ToString();
            string cardno = this.dgvFlowMaster.SelectedRows[0].Cells["card_no"].Value.ToString();
            decimal accamt = Convert.ToDecimal(this.dgvFlowMaster.SelectedRows[0].Cells["consum_amt"].Value.ToString());
            // A grid row carries no balance or special-storage data, so these arguments are zero,
            // empty or false. With both special flags false, `Print` skips the special-storage
            // sections.
            decimal avlAmt = 0;
            decimal sendamt = 0;
            string flowno = this.dgvFlowMaster.SelectedRows[0].Cells["flow_no"].Value.ToString();

            decimal addacc = 0;
            decimal payamt = 0;
            bool isSpecSav = false;
            decimal specAccNo = 0;
            string specCheckFlag = "";
            string specCheckItems = "";
            bool isSpecSavSend = false;
            decimal specAccNoSend = 0;
            string specCheckFlagSend = "";
            string specCheckItemsSend = "";

            //获取充值日期
            DateTime ope_date = Convert.ToDateTime(this.dgvFlowMaster.SelectedRows[0].Cells["ope_date"].Value.ToString());
            // The operation date was parsed from the cell's text. `Print` writes it out again
            // using `DateTime`'s default string form.
            Print(ope_date, RetailGlobal.BranchNo, cardid, cardno, accamt, sendamt, avlAmt, flowno, addacc, payamt,
                isSpecSav, specAccNo, specCheckFlag, specCheckItems, isSpecSavSend, specAccNoSend,
                specCheckFlagSend, specCheckItemsSend);
        }

        #region 打印

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="isSpecSav">是否专项储值标识</param>
        /// <param name="specAccNum">专项储值余额</param>
        /// <param name="specCheckFlag">专项储值核算范围</param>
        /// <param name="specCheckItems">专项储值核算条目</param>
        /// <param name="isSpecSavSend">是否专项储值赠送</param>
        /// <param name="specAccNumSend">专项储值赠送余额</param>
        /// <param name="specCheckFlagSend">专项储值赠送核算范围</param>
        /// <param name="specCheckItemsSend">专项储值赠送核算条目</param>
        private void Print(DateTime ope_date, string branchNo, string cardId, string cardNo, decimal accAmt, decimal sendAmt,
           decimal remAmt, string flowNo, decimal addAcc, decimal payAmt,
           bool isSpecSav, decimal specAccNum, string specCheckFlag, string specCheckItems,
           bool isSpecSavSend, decimal specAccNumSend, string specCheckFlagSend, string specCheckItemsSend)
        {
            // Collects the slip's text lines in print order. Every printer route below consumes
            // this single list.
            List<String> ListStr = new List<string>();

            // If the card lookup returns no rows, no header, member or amount lines are added.
            // Coupon lines and the printing step still run, so the slip may hold only coupons or
            // nothing.
            DataTable dtCustomer = RetailGlobal.ServerBll.GetListVipCard(cardId.ToString(), 2, "", false, false);
            if (dtCustomer != null && dtCustomer.Rows.Count > 0)
            {
                ListStr.Add("储值卡流水");
                string prtHead = "充值单号:  " + flowNo;
                string prtLine4 = "分    店:   " + branchNo;
                // The branch name is appended after the branch number only when the
                // `PrtVipSavBranch` setting is on.
                if (RetailGlobal.PrtVipSavBranch)
                {
                    string brname = RetailGlobal.BranchName;
                    prtLine4 += string.Format("  {0} ", brname);
                }
                string prtLine5 = "会员卡号:   " + cardNo.ToString();
                string prtLine6 = "会员姓名：  " + dtCustomer.Rows[0]["vip_name"].ToString();
                string prtLine8 = "会员电话：  " + dtCustomer.Rows[0]["mobile"].ToString();
                // Masks the middle four characters of numbers of 11 or more characters. The kept
                // prefix length is (length − 4) / 2; for 11 characters that is 3.
                // `Substring(prtLine8p.Length)` then starts after prefix plus stars (3 + 4 = 7),
                // so "abcdefghijk" becomes "abc****hijk".
                if (RetailGlobal.IsVipMobileProtect && dtCustomer.Rows[0]["mobile"].ToString().Length >= 11)
                {
                    string prtLine8p = dtCustomer.Rows[0]["mobile"].ToString();
                    prtLine8p = dtCustomer.Rows[0]["mobile"].ToString().Substring(0,
                        (dtCustomer.Rows[0]["mobile"].ToString().Length - 4) / 2);
                    prtLine8p += "****";
                    prtLine8p += dtCustomer.Rows[0]["mobile"].ToString().Substring(prtLine8p.Length);
                    prtLine8 = "会员电话：  " + prtLine8p;
                }
                // The amount is formatted with the POS sale amount format string from
                // `RetailGlobal.PosSaleAmtPoint`.
                var prtLine9 = "单据金额:   " + accAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                string prtLine10 = "充值时间:   " + ope_date;


                // When `PrtLen` is over 4, the footer is framed by dashes, (PrtLen − 10) / 2 on
                // each side. For example, `PrtLen` 32 gives 11 dashes on each side.
                string prtFooter = Language.GetString("#02901");
                if (RetailGlobal.PrtLen > 4)
                {
                    string s = "";
                    string pre = s.PadLeft(RetailGlobal.PrtLen < 0 ? 0 : Convert.ToInt32((RetailGlobal.PrtLen - 10) / 2), '-');
                    prtFooter = pre + prtFooter + pre;
                }

                // The card number is printed after the name and phone. The footer is added here,
                // so any special-storage and coupon lines appended later appear below it.
                ListStr.Add(prtHead);      //heade
                ListStr.Add(prtLine4);
                ListStr.Add(prtLine6);
                ListStr.Add(prtLine8);
                ListStr.Add(prtLine5);
                ListStr.Add(prtLine9);
                ListStr.Add(prtLine10);
                ListStr.Add(prtFooter);

                // 18 bytes of printer width are held back for the "充值专项" prefix and the flag
                // description. Widths are counted in `Encoding.Default` bytes, so on a double-byte
                // code page each Chinese character uses 2 of them. The first chunk fills the
                // reduced width, and the rest is cut into full `PrtLen` chunks until the remainder
                // fits.
                if (isSpecSav)
                {
                    int prtLen = RetailGlobal.PrtLen - 18;
                    string specCheckItemsName = GetSpecCheckItemsName(specCheckFlag, specCheckItems);
                    int nameLen = Encoding.Default.GetBytes(specCheckItemsName).Length;
                    if (nameLen <= prtLen)
                    {
                        ListStr.Add(string.Format("充值专项:   {0}-{1}", GetCheckFlagDes(specCheckFlag), specCheckItemsName));
                    }
                    else
                    {
                        int tempLen = 0;
                        ListStr.Add(string.Format("充值专项:   {0}-{1}", GetCheckFlagDes(specCheckFlag), SubStringByByteLength(specCheckItemsName, prtLen, ref tempLen)));
                        string otherText = specCheckItemsName.Substring(tempLen);
                        prtLen = RetailGlobal.PrtLen;
                        while (true)
                        {
                            nameLen = Encoding.Default.GetBytes(otherText).Length;
                            if (nameLen <= prtLen)
                            {
                                ListStr.Add(otherText);
                                break;
                            }
                            else
                            {
                                ListStr.Add(SubStringByByteLength(otherText, prtLen, ref tempLen));
                                otherText = otherText.Substring(tempLen);
                            }
                        }
                    }
                    // The special balance uses the same amount format as the slip amount.
                    ListStr.Add("专项余额:   " + specAccNum.ToString(RetailGlobal.PosSaleAmtPoint));
                }
                if (isSpecSavSend)
                {
                    // Same wrapping as the top-up block above, but with 22 bytes held back because
                    // the "充值赠送专项" prefix is longer.
                    int prtLen = RetailGlobal.PrtLen - 22;
                    string specCheckItemsName = GetSpecCheckItemsName(specCheckFlagSend, specCheckItemsSend);
                    int nameLen = Encoding.Default.GetBytes(specCheckItemsName).Length;
                    if (nameLen <= prtLen)
                    {
                        ListStr.Add(string.Format("充值赠送专项:   {0}-{1}", GetCheckFlagDes(specCheckFlagSend), specCheckItemsName));
                    }
                    else
                    {
                        int tempLen = 0;
                        ListStr.Add(string.Format("充值赠送专项:   {0}-{1}", GetCheckFlagDes(specCheckFlagSend), SubStringByByteLength(specCheckItemsName, prtLen, ref tempLen)));
                        string otherText = specCheckItemsName.Substring(tempLen);
                        prtLen = RetailGlobal.PrtLen;
                        while (true)
                        {
                            nameLen = Encoding.Default.GetBytes(otherText).Length;
                            if (nameLen <= prtLen)
                            {
                                ListStr.Add(otherText);
                                break;
                            }
                            else
                            {
                                ListStr.Add(SubStringByByteLength(otherText, prtLen, ref tempLen));
                                otherText = otherText.Substring(tempLen);
                            }
                        }
                    }
                    ListStr.Add("专项赠送余额:   " + specAccNumSend.ToString(RetailGlobal.PosSaleAmtPoint));
                }
            }

            // 是否打印赠券,并且是小票打印机
            if (RetailGlobal.PrtGiftCert)
            {
                // Coupons are fetched by flow number and card id. A text printer gets them as slip
                // lines, while a Windows printer receives the whole table through
                // `PosPrinter.Coupon`.
                DataTable dtGift = RetailGlobal.ServerBll.GetGiftCertInfoList(flowNo, cardId);
                if (!RetailGlobal.PosPrinter.IsWindowPrinter)
                {
                    if (dtGift != null && dtGift.Rows.Count > 0)
                    {
                        ListStr.Add(" ");
                        ListStr.Add("购物券");
                        ListStr.Add("您本次充值获得以下购物券：");
                        foreach (DataRow row in dtGift.Rows)
                        {
                            string memo = row["memo"].ToString().Trim();//说明
                            string gift_money = row["gift_money"].ToString().Trim();//面值
                            string giftcert_no = row["giftcert_no"].ToString().Trim();//卷编号
                            // A `cert_type` of "2" marks a discount coupon (折); any other value
                            // prints as a money amount (元).
                            string cert_type = row["cert_type"].ToString().Trim() == "2" ? "折" : "元";

                            ListStr.Add("券号【" + giftcert_no + "】");
                            ListStr.Add("说明【" + memo + "】");
                            ListStr.Add("面额【" + gift_money + cert_type + "】");

                            if (RetailGlobal.PrtGiftVaildDate)
                            {
                                string giftcert_day = row["giftcert_day"].ToString().Trim();//有效期
                                ListStr.Add("有效期【" + giftcert_day + "】");
                            }
                            if (RetailGlobal.PrtGiftWeek)
                            {
                                string week = row["week"].ToString().Trim();//使用日
                                // The code expects a comma-terminated list such as "1,3,5,", drops
                                // the last character, and prints "星期1,3,5". A single value without
                                // a comma, or a value starting with a comma, prints "无效".
                                if (!string.IsNullOrEmpty(week) && week.IndexOf(",") > 0)
                                {
                                    week = "星期" + week.Substring(0, week.Length - 1);
                                }
                                else
                                {
                                    week = "无效";
                                }
                                ListStr.Add("使用日【" + week + "】");
                            }
                            if (RetailGlobal.PrtGiftUseAmt)
                            {
                                string consume_amt = row["consume_amt"].ToString().Trim();//最低使用消费额
                                // A blank or zero minimum spend prints "不限制". Otherwise the value
                                // is parsed as a decimal, rounded to 2 places, and printed with
                                // "元".
                                if (string.IsNullOrEmpty(consume_amt))
                                {
                                    consume_amt = "不限制";
                                }
                                else if (decimal.Parse(consume_amt) == 0)
                                {
                                    consume_amt = "不限制";
                                }
                                else
                                {
                                    consume_amt = Math.Round(decimal.Parse(consume_amt), 2).ToString() + "元";
                                }
                                ListStr.Add("最低使用消费额【" + consume_amt + "】");
                            }

                            ListStr.Add(" ");
                        }
                    }
                }
                else
                {
                    RetailGlobal.PosPrinter.Coupon = dtGift;
                }
            }


            // 判断是否启用电子秤打印,如启用需强制为电子秤打印机
            //如果是电子天平、切不是win打印机则进行电子秤打印
            BalanceBase bll = BalanceFatory.GetBll(BalanceFatory.Balance);
            // Route 1: when the scale API is in use and its factory reports a PC printer, lines go
            // to `EvmetorBalanceFactory.Print`. Otherwise, a PC-type balance with a printer name
            // set uses its own `VipPrint`; failing that, the slip goes to the POS printer.
            if (RetailGlobal.IsUseScaleAPI && RetailGlobal.EvmetorBalanceFactory.IsPCPrinter)
            {
                var li = new List<t_pos_printer_out>();
                foreach (var item in ListStr)
                {
                    li.Add(new t_pos_printer_out { FontName = RetailGlobal.FontName, FontSize = RetailGlobal.FontSize, BigFont = false, Text = item });
                }

                // Adds `NumPrinterNL` feed lines, the last of which is "." instead of a newline.
                // For example, 3 gives "\r\n", "\r\n", ".".
                for (int i = 0; i < RetailGlobal.NumPrinterNL; i++)
                {
                    if (RetailGlobal.NumPrinterNL == i + 1)
                    {
                        li.Add(new t_pos_printer_out() { BigFont = false, Text = "." });
                    }
                    else
                    {
                        li.Add(new t_pos_printer_out() { BigFont = false, Text = "\r\n" });
                    }
                }

                List<EVMETORPrintString> listPPOut = null;
                listPPOut = new List<EVMETORPrintString>();
                // Only the `BigFont` flag and the text carry over into `EVMETORPrintString`. The
                // font name and size set above do not reach the printer.
                foreach (var item in li)
                {
                    EVMETORPrintString printLine = new EVMETORPrintString();
                    printLine.IsBigSize = item.BigFont;
                    printLine.PrtSrt = item.Text;
                    listPPOut.Add(printLine);
                }

                RetailGlobal.EvmetorBalanceFactory.Print(listPPOut);
                listPPOut.Clear();
                li.Clear();
            }
            else
            {
                // Route 2: `bll` is cast to `IPCPrinterCashDrawerBase`, which prints the raw line
                // list itself. The early `return` ends `Print` there.
                if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && (bll != null && bll._isPCBalance))
                {
                    var pcbal = (IPCPrinterCashDrawerBase)bll;
                    pcbal.VipPrint(ListStr);
                    return;
                }
                else
                {
                    // Route 3: the POS printer is opened and `Gfunc`'s print buffer is cleared
                    // before the header and body are added. After `SendToPrint` the printer is
                    // closed.
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    Gfunc.ListWinPrtStrClear();

                    Gfunc.PrintHeader(string.Empty, false);

                    Gfunc.PrintAtOnce(ListStr);

                    Gfunc.SendToPrint(true);
                    RetailGlobal.PosPrinter.ClosePrinter();
                }
            }
        }
        // 打印所需代码

        private string SubStringByByteLength(string source, int lenByte, ref int lenTarget)
        {
            // Returns the longest prefix of `source` whose `Encoding.Default` byte count fits in
            // `lenByte`, and sets `lenTarget` to its length in characters. On the early return,
            // `lenTarget` keeps the caller's value. Example on a double-byte code page: "ab中文"
            // with 4 bytes gives "ab中" (1 + 1 + 2), and with 3 bytes gives "ab", because "中" would
            // exceed the budget.
            if (source == null || source.Length == 0 || lenByte <= 0)
            {
                return string.Empty;
            }
            lenTarget = 0;
            foreach (char item in source)
            {
                // The loop stops once the budget reaches zero or goes negative. A character counts
                // only if the budget is still 0 or more after subtracting its bytes.
                lenByte -= Encoding.Default.GetBytes(item.ToString()).Length;
                if (lenByte >= 0)
                {
                    lenTarget += 1;//开始截，每向下截一次就加一
                }
                if (lenByte <= 0)
                {
                    break;
                }
            }
            return source.Substring(0, lenTarget);
        }
        private string GetCheckFlagDes(string checkFlag)
        {
            if (string.IsNullOrWhiteSpace(checkFlag))
            {
                return string.Empty;
            }
            checkFlag = checkFlag.Trim().ToUpper();
            if (checkFlag == "C") { return "类别"; }
            if (checkFlag == "B") { return "品牌"; }
            if (checkFlag == "I") { return "商品"; }
            if (checkFlag == "J") { return "计次"; }
            return string.Empty;
        }

        /// <summary>
        /// The same flags pick which `Bll` lookup turns the item list into display names. Only J,
        /// the count-based case, also passes the current branch number. An unknown or blank flag
        /// returns an empty string without any lookup.
        /// </summary>
        private string GetSpecCheckItemsName(string checkFlag, string specCheckItems)
        {
            if (string.IsNullOrWhiteSpace(checkFlag)) { return string.Empty; }
            checkFlag = checkFlag.Trim().ToUpper();
            if (checkFlag == "C")
            {
                return RetailGlobal.Bll.GetItemClassNames(specCheckItems);
            }
            if (checkFlag == "B")
            {
                return RetailGlobal.Bll.GetItemBrandNames(specCheckItems);
            }
            if (checkFlag == "I")
            {
                return RetailGlobal.Bll.GetItemNames(specCheckItems);
            }
            if (checkFlag == "J")
            {
                return RetailGlobal.Bll.GetStoredNames(specCheckItems, RetailGlobal.BranchNo);
            }
            return string.Empty;
        }

        #endregion

    }
}

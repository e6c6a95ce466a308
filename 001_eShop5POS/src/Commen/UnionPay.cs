/*
 * Drives a bank card terminal through the Bank and BankParm types for card sales, returns, order
 * payments and service functions, and prints the receipt files the terminal leaves behind. Every
 * terminal call follows the same order: create a Bank and call Init, fill a BankParm request, turn
 * it into text with ParseOutput, send it with Request, and read the reply back with ParseInput. A
 * reply Response of 0 is a failure, 1 is a warning that also prints the receipt when the local
 * IsUnionPayPrint setting is "1", and any other value counts as success. Fields and methods that
 * BankParm and Bank may or may not expose are read, written or called through reflection helpers
 * that log and swallow errors. CheckUnionPayByLogin separately decides whether card payment is
 * available and records the result in RetailGlobal.UnionPayCheckState and the local settings file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Balance;
using EVMETOR.UnionPay;

using eShop5POS.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 银联操作
    /// </summary>
    public class UnionPay
    {
        /// <summary>
        /// 银联支付接口
        /// </summary>
        /// <param name="unionPay"></param>
        /// <param name="payCode">银联支付方式 UPSIND(授权)、UPCASH(现金)</param>
        /// <returns></returns>
        public UnionPayOutputDTO Pay(UnionPayInputDTO unionPay, string payCode, decimal maxPayAmt)
        {
            // Single result object for both branches; success is set only explicitly, to false on
            // a failed reply and to true at the end.
            UnionPayOutputDTO backAmount = new UnionPayOutputDTO();

            // The input carries either Main or MainNew. Both branches run the same steps, this one
            // against Main and the else branch against MainNew, so a change to one usually needs
            // the same change in the other.
            if (unionPay.Main != null)
            {
                Bank bank = new Bank();
                bank.Init();
                BankParm bankIn;
                BankParm bankOut;
                bankIn = new BankParm();
                bankOut = new BankParm();
                decimal amt = 0.00M;
                // The amount still owed: with AllPayWAY it is the whole balance; otherwise
                // CalcBalancePayAmt recomputes BalancePayAmt before it is read.
                if (RetailGlobal.AllPayWAY)
                {
                    amt = unionPay.Main.BalanceAllPayAmt;
                }
                else
                {
                    unionPay.Main.CalcBalancePayAmt();
                    amt = unionPay.Main.BalancePayAmt;
                }
                // The request amount is the balance minus what earlier payments already covered.
                // For example, a balance of 100.00 with 30.00 already paid asks the terminal for
                // 70.00. A return overwrites this value further down.
                bankIn.Amount = (amt - unionPay.TotalPayedAmt);
                bankIn.FlowNo = unionPay.CurFlowNo;
                bankIn.OperID = RetailGlobal.CashierNo;
                bankIn.OperName = RetailGlobal.CashierName;
                bankIn.PosID = RetailGlobal.PosId;

                bankIn.jalvinoPay = unionPay.JalvinoPay;
                bankIn.PayType = unionPay.PayType;

                bankIn.PayCode = payCode;
                // Sales send IntegY. Returns send either a cashier-picked type or IntegT. Any
                // other sale way leaves TransType at its BankParm default.
                if (unionPay.Main.CurSaleWay == PosSaleWay.Sale)
                {
                    bankIn.TransType = TransType.IntegY;
                }
                else if (unionPay.Main.CurSaleWay == PosSaleWay.Return)
                {
                    // NeedCancel is read from the Bank instance through reflection. When it is
                    // true, the modal FrmDR dialog blocks until closed and its Result becomes the
                    // transaction type sent to the terminal.
                    bool NeedCancel = SIString.TryBool(GetPropertyValue(bank, "NeedCancel"), false);
                    if (NeedCancel)
                    {
                        FrmDR dr = new FrmDR("");
                        unionPay.Main._needSpecial = false; //order售货这里其他接口改成自动退款处理
                        dr.ShowDialog();
                        bankIn.TransType = dr.Result;
                    }
                    else
                    {
                        bankIn.TransType = TransType.IntegT;
                    }


                    // Returns always use the full balance, BalanceAllPayAmt, less what is already
                    // paid, whatever AllPayWAY says, so this request amount can differ from amt.
                    bankIn.Amount = unionPay.Main.BalanceAllPayAmt - unionPay.TotalPayedAmt;

                    // When returning against an original sheet whose payments are known,
                    // needReturnAmount is the total of that sheet's CRD payment rows, capped at
                    // maxPayAmt. For example, CRD rows of 50.00 and 20.00 give 70.00, and a
                    // maxPayAmt of 60.00 lowers it to 60.00. With no CRD rows the total is 0.
                    if (unionPay.Main._IsReturnBySheet && unionPay.Main.RetInfo != null && unionPay.Main.RetInfo.PayWayDt != null)
                    {
                        List<t_rm_payflow> payList = unionPay.Main.RetInfo.PayWayDt.FindAll(t => t.pay_way == "CRD");

                        decimal sum = 0;
                        if (payList != null) payList.ForEach(t => { sum += t.pay_amount; });

                        bankIn.needReturnAmount = sum;
                        if (maxPayAmt < sum)
                        {
                            bankIn.needReturnAmount = maxPayAmt;
                        }
                    }

                    // The original sale's memo and operation date are looked up by
                    // ReturnSrcFlowNo, and the query runs again for each value read. When no row
                    // is found, Memo and OperDate keep their BankParm defaults.
                    if (RetailGlobal.Bll.GetSaleFlow(unionPay.Main.ReturnSrcFlowNo).Rows.Count > 0)
                    {
                        bankIn.Memo = RetailGlobal.Bll.GetSaleFlow(unionPay.Main.ReturnSrcFlowNo).Rows[0]["memo"].ToString();
                        bankIn.OperDate = Convert.ToDateTime(RetailGlobal.Bll.GetSaleFlow(unionPay.Main.ReturnSrcFlowNo).Rows[0]["oper_date"].ToString());
                    }
                    // String.Split always yields at least one element. ReferenceNo is therefore
                    // the memo text before the first '/', or the whole memo when there is none; a
                    // memo of "123456/789" gives "123456".
                    if (bankIn.Memo.Split('/').Length > 0)
                    {
                        bankIn.ReferenceNo = bankIn.Memo.Split('/')[0];
                    }
                    // For a return by sheet, the source flow number is written into a VoucherNo
                    // field through reflection. If BankParm has no public field of that name, the
                    // request goes out without it.
                    if(unionPay.Main.IsReturnBySheet)
                    {
                        SetPropertyValue(bankIn, out bankIn, "VoucherNo",unionPay.Main.ReturnSrcFlowNo); //流水单退银联卡
                    }
                }
                bankIn.jalvinoPay = unionPay.JalvinoPay;
                bankIn.PayType = unionPay.PayType;

                // The current payment list, and for returns the original sheet's payments, are
                // handed to the Bank as lists of dictionaries through SetPays and SetRetPays.
                // SetMethod calls them only when the Bank exposes a public method of that name
                // taking such a list.
                List<Dictionary<string, object>> dicList = MapUtils.ToDictionaryList<t_rm_payflow>(unionPay.Main.ListPayFlow);
                SetMethod(bank, "SetPays", dicList);
                if (unionPay.Main.RetInfo.PayWayDt != null)
                {
                    List<Dictionary<string, object>> retPayDicList = MapUtils.ToDictionaryList<t_rm_payflow>(unionPay.Main.RetInfo.PayWayDt);
                    SetMethod(bank, "SetRetPays", retPayDicList);
                }
                // The request is logged to UnionPosLog twice over: as the serialized request text
                // and as the BankParm in JSON.
                string strReqPayBank = bank.ParseOutput(bankIn);
                RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("银联||支付进入,传入：{0}, | {1}", strReqPayBank, Newtonsoft.Json.JsonConvert.SerializeObject(bankIn)), "UnionPosLog");
                // Request returns the terminal's raw reply text. It is logged before ParseInput,
                // so it is recorded even if parsing throws.
                string retPayBank = bank.Request(strReqPayBank);
                RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("银联||支付进入,返回：{0} ", retPayBank), "UnionPosLog");
                bankOut = bank.ParseInput(retPayBank);
                RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("银联||支付进入,返回：{0}", Newtonsoft.Json.JsonConvert.SerializeObject(bankOut)), "UnionPosLog");

                // Only a warning reply (Response 1) prints the terminal's receipt file, and only
                // when IsUnionPayPrint is "1". Printing comes before the failure check below, and
                // UnionFilePrint catches its own exceptions, so a print problem does not change
                // the payment result.
                if (bankOut.Response == 1)
                {
                    if (Gfunc.GetLocalSysParam("pos", "IsUnionPayPrint", "0", RetailGlobal.InitFile) == "1")
                    {
                        string _printfile = bankOut.PrintFile;

                        //打印
                        UnionFilePrint(_printfile);
                    }
                }

                // Response 0 ends here with success false and the terminal's message. A warning
                // keeps its message in Mess and then carries on exactly like a success.
                if (bankOut.Response == 0)
                {
                    backAmount.Mess = bankOut.MessageText;
                    backAmount.success = false;
                    return backAmount;
                }
                else if (bankOut.Response == 1)//警告
                {
                    backAmount.Mess = bankOut.MessageText;
                }

                backAmount.PayCardNo = bankOut.CardNo;
                backAmount.PayMemo = bankOut.Memo;
                // PayAmt and ConvertAmt start as the amount the terminal actually charged.
                backAmount.PayAmt = backAmount.ConvertAmt = bankOut.Amount;
                // GivchgAmt is how far all payments exceed what was owed. With 30.00 already paid,
                // 100.00 owed and the terminal charging 80.00, it is 30 + 80 - 100 = 10.00; a
                // charge of exactly 70.00 gives 0. It uses the terminal Amount, before the
                // discount override below.
                backAmount.GivchgAmt = unionPay.TotalPayedAmt + backAmount.ConvertAmt - amt;
                backAmount.PayAmtMessage = bankOut.MessageText;

                //使用了立减优惠的折扣金额，要将此金额赋给PayAmt和ConvertAmt，但返回没有实收金额和折扣金额，用反射获取
                decimal dcRealAmount = SIString.TryDec(GetPropertyValue(bankOut, "RealAmount"), 0.00M);
                backAmount.RealAmount = dcRealAmount;
                decimal dcDiscountAmount = SIString.TryDec(GetPropertyValue(bankOut, "DiscountAmount"), 0.00M);
                backAmount.DiscountAmount = dcDiscountAmount;
                // A non-zero DiscountAmount replaces PayAmt and ConvertAmt with RealAmount. For
                // example, a charged Amount of 100.00 with DiscountAmount 5.00 and RealAmount
                // 95.00 records 95.00, while GivchgAmt stays based on 100.00.
                if (dcDiscountAmount != 0.00M)
                {
                    backAmount.ConvertAmt = backAmount.PayAmt = dcRealAmount;
                }

                //银联返回支付卡的类型，判断卡是信用卡还是储蓄卡
                string  payway = SIString.TryStr(GetPropertyValue(bankOut, "payway"), "");
                string bankPayWay = payway;
                // Any payway text other than exactly "0", even an empty one, is logged and copied
                // into Payway. A value of "0" leaves Payway at its default.
                var isPay = bankPayWay.Equals("0");
                if (!isPay)
                {
                    RetailGlobal.Bll.WriteEvmetorPayLog("银联||支付进入,方式："+payway, "UnionPosLog");
                    backAmount.Payway = bankPayWay;
                }
                RetailGlobal.Bll.WriteEvmetorPayLog("银联||支付方式判断结束", "UnionPosLog");

                // Reached for every reply other than Response 0, warnings included.
                backAmount.success = true;
                return backAmount;
            }
            else
            {
                // Same sequence as the Main branch, reading every sale value from MainNew instead.
                Bank bank = new Bank();
                bank.Init();
                BankParm bankIn;
                BankParm bankOut;
                bankIn = new BankParm();
                bankOut = new BankParm();
                decimal amt = 0.00M;
                if (RetailGlobal.AllPayWAY)
                {
                    amt = unionPay.MainNew.BalanceAllPayAmt;
                }
                else
                {
                    unionPay.MainNew.CalcBalancePayAmt();
                    amt = unionPay.MainNew.BalancePayAmt;
                }
                bankIn.Amount = (amt - unionPay.TotalPayedAmt);
                bankIn.FlowNo = unionPay.CurFlowNo;
                bankIn.OperID = RetailGlobal.CashierNo;
                bankIn.OperName = RetailGlobal.CashierName;
                bankIn.PosID = RetailGlobal.PosId;

                bankIn.jalvinoPay = unionPay.JalvinoPay;
                bankIn.PayType = unionPay.PayType;

                bankIn.PayCode = payCode;
                if (unionPay.MainNew.CurSaleWay == PosSaleWay.Sale)
                {
                    bankIn.TransType = TransType.IntegY;
                }
                else if (unionPay.MainNew.CurSaleWay == PosSaleWay.Return)
                {
                    bool NeedCancel = SIString.TryBool(GetPropertyValue(bank, "NeedCancel"), false);
                    if (NeedCancel)
                    {
                        FrmDR dr = new FrmDR("");
                        unionPay.MainNew._needSpecial = false; //order售货这里其他接口改成自动退款处理
                        dr.ShowDialog();
                        bankIn.TransType = dr.Result;
                    }
                    else
                    {
                        bankIn.TransType = TransType.IntegT;
                    }


                    // As in the Main branch, the return amount is the full balance less what is
                    // already paid, whatever AllPayWAY says.
                    bankIn.Amount = unionPay.MainNew.BalanceAllPayAmt - unionPay.TotalPayedAmt;

                    if (unionPay.MainNew._IsReturnBySheet && unionPay.MainNew.RetInfo != null && unionPay.MainNew.RetInfo.PayWayDt != null)
                    {
                        List<t_rm_payflow> payList = unionPay.MainNew.RetInfo.PayWayDt.FindAll(t => t.pay_way == "CRD");

                        decimal sum = 0;
                        if (payList != null) payList.ForEach(t => { sum += t.pay_amount; });

                        bankIn.needReturnAmount = sum;
                        // needReturnAmount is again the sum of the original sheet's CRD rows,
                        // capped at maxPayAmt.
                        if (maxPayAmt < sum)
                        {
                            bankIn.needReturnAmount = maxPayAmt;
                        }
                    }

                    if (RetailGlobal.Bll.GetSaleFlow(unionPay.MainNew.ReturnSrcFlowNo).Rows.Count > 0)
                    {
                        bankIn.Memo = RetailGlobal.Bll.GetSaleFlow(unionPay.MainNew.ReturnSrcFlowNo).Rows[0]["memo"].ToString();
                        bankIn.OperDate = Convert.ToDateTime(RetailGlobal.Bll.GetSaleFlow(unionPay.MainNew.ReturnSrcFlowNo).Rows[0]["oper_date"].ToString());
                    }
                    if (bankIn.Memo.Split('/').Length > 0)
                    {
                        bankIn.ReferenceNo = bankIn.Memo.Split('/')[0];
                    }
                    if(unionPay.MainNew.IsReturnBySheet)
                    {
                        SetPropertyValue(bankIn, out bankIn, "VoucherNo",unionPay.MainNew.ReturnSrcFlowNo); //流水单退银联卡
                    }
                }
                bankIn.jalvinoPay = unionPay.JalvinoPay;
                bankIn.PayType = unionPay.PayType;

                List<Dictionary<string, object>> dicList = MapUtils.ToDictionaryList<t_rm_payflow>(unionPay.MainNew.ListPayFlow);
                SetMethod(bank, "SetPays", dicList);
                if (unionPay.MainNew.RetInfo.PayWayDt != null)
                {
                    List<Dictionary<string, object>> retPayDicList = MapUtils.ToDictionaryList<t_rm_payflow>(unionPay.MainNew.RetInfo.PayWayDt);
                    SetMethod(bank, "SetRetPays", retPayDicList);
                }
                string strReqPayBank = bank.ParseOutput(bankIn);
                RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("银联||支付进入,传入：{0}, | {1}", strReqPayBank, Newtonsoft.Json.JsonConvert.SerializeObject(bankIn)), "UnionPosLog");
                string retPayBank = bank.Request(strReqPayBank);
                RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("银联||支付进入,返回：{0} ", retPayBank), "UnionPosLog");
                bankOut = bank.ParseInput(retPayBank);
                RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("银联||支付进入,返回：{0}", Newtonsoft.Json.JsonConvert.SerializeObject(bankOut)), "UnionPosLog");

                if (bankOut.Response == 1)
                {
                    if (Gfunc.GetLocalSysParam("pos", "IsUnionPayPrint", "0", RetailGlobal.InitFile) == "1")
                    {
                        string _printfile = bankOut.PrintFile;

                        //打印
                        UnionFilePrint(_printfile);
                    }
                }

                if (bankOut.Response == 0)
                {
                    backAmount.Mess = bankOut.MessageText;
                    backAmount.success = false;
                    return backAmount;
                }
                else if (bankOut.Response == 1)//警告
                {
                    backAmount.Mess = bankOut.MessageText;
                }

                backAmount.PayCardNo = bankOut.CardNo;
                backAmount.PayMemo = bankOut.Memo;
                backAmount.PayAmt = backAmount.ConvertAmt = bankOut.Amount;
                // GivchgAmt is computed the same way as in the Main branch, from the terminal
                // Amount before any discount override.
                backAmount.GivchgAmt = unionPay.TotalPayedAmt + backAmount.ConvertAmt - amt;
                backAmount.PayAmtMessage = bankOut.MessageText;

                //使用了立减优惠的折扣金额，要将此金额赋给PayAmt和ConvertAmt，但返回没有实收金额和折扣金额，用反射获取
                decimal dcRealAmount = SIString.TryDec(GetPropertyValue(bankOut, "RealAmount"), 0.00M);
                backAmount.RealAmount = dcRealAmount;
                decimal dcDiscountAmount = SIString.TryDec(GetPropertyValue(bankOut, "DiscountAmount"), 0.00M);
                backAmount.DiscountAmount = dcDiscountAmount;
                if (dcDiscountAmount != 0.00M)
                {
                    backAmount.ConvertAmt = backAmount.PayAmt = dcRealAmount;
                }

                //银联返回支付卡的类型，判断卡是信用卡还是储蓄卡
                string payway = SIString.TryStr(GetPropertyValue(bankOut, "payway"), "");
                string bankPayWay = payway;
                var isPay = bankPayWay.Equals("0");
                if (!isPay)
                {
                    RetailGlobal.Bll.WriteEvmetorPayLog("银联||支付进入,方式：" + payway, "UnionPosLog");
                    backAmount.Payway = bankPayWay;
                }
                RetailGlobal.Bll.WriteEvmetorPayLog("银联||支付方式判断结束", "UnionPosLog");

                backAmount.success = true;
                return backAmount;
            }
            
        }

        /// <summary>
        /// Prints a receipt file written by the terminal, then deletes it when isClear is true or
        /// renames it to a backup otherwise. A missing or empty path only logs. Any exception is
        /// logged as JSON instead of being thrown, and a closing log line is written in every case.
        /// </summary>
        public void UnionFilePrint(string _printfile, bool isClear = false)
        {
            try
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("银联||支付打印,打印类型：PC秤打印 开始 文件名:{0}", _printfile), "UnionPosLog");

                if (!string.IsNullOrEmpty(_printfile) && File.Exists(_printfile))
                {
                    // The file is read into a fixed 999999-byte buffer with one Read call, so at
                    // most that many bytes are printed, and the unused tail of the buffer stays
                    // zero.
                    byte[] b = new byte[999999];
                    FileStream s = new FileStream(_printfile, FileMode.Open);
                    s.Seek(0, SeekOrigin.Begin);
                    s.Read(b, 0, 999999);
                    // The scale object is fetched once and decides both how the printer is opened
                    // here and how it is closed at the end. The PC-scale route needs a non-empty
                    // PrinterName, a scale object and its _isPCBalance flag.
                    BalanceBase scaleBll = BalanceFatory.GetBll(BalanceFatory.Balance);

                    if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && scaleBll != null && scaleBll._isPCBalance)
                    {
                        RetailGlobal.Bll.WriteEvmetorPayLog("银联||支付打印,打印类型：PC秤打印 开启", "UnionPosLog");
                        (scaleBll as IPCPrinterCashDrawerBase).OpenPrinter();
                    }
                    else
                    {
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    }
                    List<t_pos_printer_out> outList = new List<t_pos_printer_out>();
                    // This leading line break goes through PosPrinter whichever device was opened
                    // above.
                    RetailGlobal.PosPrinter.PrintOut("\r\n");
                    string strPrintLine = System.Text.Encoding.Default.GetString(b);
                    // Zero bytes decode to NUL characters, so removing them trims the unused
                    // buffer tail together with any NULs inside the file.
                    strPrintLine = strPrintLine.Replace("\0", "");

                    List<t_pos_printer_out> printFileList = new List<t_pos_printer_out>();
                    printFileList.Add(new t_pos_printer_out() { Text = strPrintLine });

                    // Lines are split on '\n' only, so a '\r' before each break stays at the end
                    // of its line.
                    string[] sr = strPrintLine.Split('\n');

                    List<PrintString> printStrList = new List<PrintString>();
                    if (sr != null && sr.Length > 0)
                    {
                        foreach (string s1 in sr)
                        {
                            printStrList.Add(new PrintString() { PrtSrt = s1 });
                        }
                    }
                    else
                    {
                        printStrList.Add(new PrintString() { PrtSrt = strPrintLine });
                    }
                    // For a Windows printer or a scale-API PC printer, the lines are only
                    // collected here with the configured font and are sent as one batch further
                    // down. Every other printer prints line by line right away.
                    if (RetailGlobal.PosPrinter.IsWindowPrinter)
                    {
                        foreach (PrintString item in printStrList)
                        {
                            outList.Add(new t_pos_printer_out() { FontName = RetailGlobal.FontName, FontSize = RetailGlobal.FontSize, BigFont = item.IsBigSize, Text = item.PrtSrt });
                        }
                    }
                    else if (RetailGlobal.IsUseScaleAPI && RetailGlobal.EvmetorBalanceFactory.IsPCPrinter)
                    {
                        foreach (PrintString item in printStrList)
                        {
                            outList.Add(new t_pos_printer_out() { FontName = RetailGlobal.FontName, FontSize = RetailGlobal.FontSize, BigFont = item.IsBigSize, Text = item.PrtSrt });
                        }
                    }
                    else
                    {
                        // Line-by-line route: the PC scale prints the whole list itself. Otherwise
                        // each line gets a '\n' and goes to PosPrinter in big or normal size
                        // according to IsBigSize.
                        if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && scaleBll != null && scaleBll._isPCBalance)
                        {
                            (scaleBll as IPCPrinterCashDrawerBase).PrintOutDatail(printStrList);
                        }
                        else
                        {
                            int i = 0;
                            foreach (PrintString item in printStrList)
                            {
                                if (RetailGlobal.PrinterName == "AW TH-58")
                                {
                                    i++;
                                    if (i > 10)
                                    {
                                        System.Threading.Thread.Sleep(500);
                                        i = 0;
                                    }
                                }
                                item.PrtSrt += "\n";
                                if (item.IsBigSize)
                                {
                                    RetailGlobal.PosPrinter.PrintOutBig(item.PrtSrt);
                                }
                                else
                                {
                                    RetailGlobal.PosPrinter.PrintOut(item.PrtSrt);
                                }
                                // A positive BufferPrtNum adds that many milliseconds of pause
                                // after every line.
                                if (RetailGlobal.BufferPrtNum > 0)
                                {
                                    System.Threading.Thread.Sleep(RetailGlobal.BufferPrtNum);
                                }
                            }
                        }
                    }
                    // Trailing lines for the batch printers: NumPrinterNL entries, where all but
                    // the last are "\r\n" and the last is ".". For example, 3 gives two line
                    // breaks and then a dot, and 0 adds nothing.
                    if (RetailGlobal.PosPrinter.IsWindowPrinter)
                    {
                        //填加空行
                        for (int i = 0; i < RetailGlobal.NumPrinterNL; i++)
                        {
                            if (RetailGlobal.NumPrinterNL == i + 1)
                            {
                                outList.Add(new t_pos_printer_out() { BigFont = false, Text = "." });
                            }
                            else
                            {
                                outList.Add(new t_pos_printer_out() { BigFont = false, Text = "\r\n" });
                            }
                        }
                        // The whole collected list, receipt lines plus trailing lines, goes out in
                        // one PrintOut call and is then cleared.
                        RetailGlobal.PosPrinter.PrintOut(outList);
                        outList.Clear();
                    }
                    else if (RetailGlobal.IsUseScaleAPI && RetailGlobal.EvmetorBalanceFactory.IsPCPrinter)
                    {
                        //填加空行
                        for (int i = 0; i < RetailGlobal.NumPrinterNL; i++)
                        {
                            if (RetailGlobal.NumPrinterNL == i + 1)
                            {
                                outList.Add(new t_pos_printer_out() { BigFont = false, Text = "." });
                            }
                            else
                            {
                                outList.Add(new t_pos_printer_out() { BigFont = false, Text = "\r\n" });
                            }
                        }
                        // The scale-API factory takes its own print-string type, so the big-size
                        // flag and text of each collected entry are copied across before printing.
                        List<EVMETORPrintString> printStrList1 = null;
                        printStrList1 = new List<EVMETORPrintString>();
                        foreach (t_pos_printer_out item in outList)
                        {
                            EVMETORPrintString print = new EVMETORPrintString();
                            print.IsBigSize = item.BigFont;
                            print.PrtSrt = item.Text;
                            printStrList1.Add(print);
                        }
                        RetailGlobal.EvmetorBalanceFactory.Print(printStrList1);
                        printStrList1.Clear();

                        outList.Clear();
                    }
                    else
                    {
                        //填加空行
                        RetailGlobal.PosPrinter.FooterEmptyLine();
                        // Printers that were fed line by line get the printer's footer spacing and
                        // a cut.
                        RetailGlobal.PosPrinter.PrintCut();
                    }



                    // Closing mirrors the choice made at opening: the PC scale runs its footer,
                    // and every other case closes PosPrinter.
                    if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && scaleBll != null && scaleBll._isPCBalance)
                    {
                        (scaleBll as IPCPrinterCashDrawerBase).FooterPrint();//补填空行
                    }
                    else
                    {
                        RetailGlobal.PosPrinter.ClosePrinter();
                    }

                    // The stream is closed here, after printing, because the delete or move below
                    // would fail while this handle still holds the file open.
                    s.Close();
                    s.Dispose();

                    if (isClear)
                    {
                        if (File.Exists(_printfile))
                        {
                            File.Delete(_printfile);
                        }
                    }
                    else
                    {
                        // The backup name drops the extension but keeps its dot, then adds
                        // bak.txt, so C:\print.txt becomes C:\print.bak.txt. An existing backup of
                        // that name is deleted first so File.Move can create it.
                        string _printfilebak = string.Empty;
                        _printfilebak = Path.ChangeExtension(_printfile, "");
                        _printfilebak = string.Format("{0}bak.txt", _printfilebak);
                        if (File.Exists(_printfilebak))
                        {
                            File.Delete(_printfilebak);
                        }
                        File.Move(_printfile, _printfilebak);
                    }
                }
                else
                {
                    // A null, empty or missing path skips printing and the file handling and only
                    // writes this log line.
                    RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("银联||支付打印,打印类型：PC秤打印 文件名:{0} 不存在", _printfile), "UnionPosLog");
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("银联||支付打印,打印 错误:{0}", Newtonsoft.Json.JsonConvert.SerializeObject(ex)), "UnionPosLog");
            }
            finally
            {
                RetailGlobal.Bll.WriteEvmetorPayLog("银联||支付打印,打印类型：PC秤打印 结束", "UnionPosLog");
            }
        }

        /// <summary>
        /// Runs the terminal's service-function transaction (SerFunction) with only the operator
        /// and POS fields filled. It returns false with the terminal message in mess only for
        /// Response 0, and leaves mess untouched otherwise.
        /// </summary>
        public bool Other(ref string mess)
        {
            Bank bank = new Bank();
            bank.Init();
            BankParm bankIn;
            BankParm bankOut;
            bankIn = new BankParm();
            bankOut = new BankParm();
            bankIn.OperID = RetailGlobal.CashierNo;
            bankIn.OperName = RetailGlobal.CashierName;
            bankIn.PosID = RetailGlobal.PosId;
            bankIn.TransType = EVMETOR.UnionPay.TransType.SerFunction;
            string strReqPayBank = bank.ParseOutput(bankIn);
            string retPayBank = bank.Request(strReqPayBank);
            bankOut = bank.ParseInput(retPayBank);

            if (bankOut.Response == 1)
            {
                if (Gfunc.GetLocalSysParam("pos", "IsUnionPayPrint", "0", RetailGlobal.InitFile) == "1")
                {
                    if (!string.IsNullOrEmpty(bankOut.PrintFile) && File.Exists(bankOut.PrintFile))
                    {

                        // The receipt path is written to the system log before printing.
                        RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, bankOut.PrintFile, "", 0);
                        //打印
                        byte[] b = new byte[999999];
                        FileStream s = new FileStream(bankOut.PrintFile, FileMode.Open);
                        s.Seek(0, SeekOrigin.Begin);
                        s.Read(b, 0, 999999);
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                        // Unlike UnionFilePrint, the whole receipt goes out as one text here. A
                        // Windows printer gets a single entry; any other printer gets one PrintOut
                        // followed by footer spacing and a cut. The PC-scale route is not used.
                        RetailGlobal.PosPrinter.PrintOut("\r\n");
                        string strPrintLine = System.Text.Encoding.Default.GetString(b);
                        strPrintLine = strPrintLine.Replace("\0", "");
                        List<t_pos_printer_out> outList = new List<t_pos_printer_out>();
                        outList.Add(new t_pos_printer_out() { Text = strPrintLine });
                        if (RetailGlobal.PosPrinter.IsWindowPrinter)
                        {
                            RetailGlobal.PosPrinter.PrintOut(outList);
                        }
                        else
                        {
                            RetailGlobal.PosPrinter.PrintOut(strPrintLine);
                            RetailGlobal.PosPrinter.FooterEmptyLine();
                            RetailGlobal.PosPrinter.PrintCut();
                        }
                        RetailGlobal.PosPrinter.ClosePrinter();
                        s.Close();
                        s.Dispose();
                        // After printing, the receipt file is deleted and no backup is kept.
                        File.Delete(bankOut.PrintFile);
                    }
                }
            }

            if (bankOut.Response == 0)
            {
                mess = bankOut.MessageText;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Charges payAmt as a sale (IntegY) that is independent of any current sale. On any reply
        /// but Response 0, payAmt and orderAmt are both overwritten with the charged amount and the
        /// trade number comes from the reply memo. On Response 0, all three ref values keep what
        /// the caller passed.
        /// </summary>
        public bool OrderPayWay(ref decimal payAmt, ref decimal orderAmt, ref string retTradeNo)
        {
            Bank bank = new Bank();
            bank.Init();
            BankParm bankIn;
            BankParm bankOut;
            bankIn = new BankParm();
            bankOut = new BankParm();
            bankIn.Amount = payAmt;
            // A new flow number is generated for each call instead of being taken from a sale in
            // progress.
            bankIn.FlowNo = Gfunc.GetFlowNo();
            bankIn.OperID = RetailGlobal.CashierNo;
            bankIn.OperName = RetailGlobal.CashierName;
            bankIn.PosID = RetailGlobal.PosId;
            bankIn.TransType = EVMETOR.UnionPay.TransType.IntegY;
            string strReqPayBank = bank.ParseOutput(bankIn);
            string retPayBank = bank.Request(strReqPayBank);
            bankOut = bank.ParseInput(retPayBank);

            if (bankOut.Response == 1)
            {
                if (Gfunc.GetLocalSysParam("pos", "IsUnionPayPrint", "0", RetailGlobal.InitFile) == "1")
                {
                    if (!string.IsNullOrEmpty(bankOut.PrintFile) && File.Exists(bankOut.PrintFile))
                    {
                        //打印
                        byte[] b = new byte[999999];
                        FileStream s = new FileStream(bankOut.PrintFile, FileMode.Open);
                        s.Seek(0, SeekOrigin.Begin);
                        s.Read(b, 0, 999999);
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                        RetailGlobal.PosPrinter.PrintOut("\r\n");
                        string strPrintLine = System.Text.Encoding.Default.GetString(b);
                        strPrintLine = strPrintLine.Replace("\0", "");
                        List<t_pos_printer_out> outList = new List<t_pos_printer_out>();
                        outList.Add(new t_pos_printer_out() { Text = strPrintLine });
                        if (RetailGlobal.PosPrinter.IsWindowPrinter)
                        {
                            RetailGlobal.PosPrinter.PrintOut(outList);
                        }
                        else
                        {
                            RetailGlobal.PosPrinter.PrintOut(strPrintLine);
                            RetailGlobal.PosPrinter.FooterEmptyLine();
                            RetailGlobal.PosPrinter.PrintCut();
                        }
                        RetailGlobal.PosPrinter.ClosePrinter();
                        s.Close();
                        s.Dispose();
                        File.Delete(bankOut.PrintFile);
                    }
                }
            }

            if (bankOut.Response == 0)
            {
                return false;
            }
            // Both ref amounts receive the same charged value; a request for 50.00 that the
            // terminal settles at 48.00 returns 48.00 in each.
            payAmt = orderAmt = bankOut.Amount;
            // The trade number is the first "/" piece of the memo the terminal returned.
            retTradeNo = bankOut.Memo.Split('/')[0];
            return true;
        }

        /// <summary>
        /// Reverses an earlier order payment. The cashier picks the transaction type in the modal
        /// FrmDR dialog before any request is built, and the original sale found by oldFlowNo
        /// supplies the memo, operation date and reference number. On success both ref amounts
        /// receive the amount the terminal processed.
        /// </summary>
        public bool OrderPayWayCancel(ref decimal payAmt, ref decimal orderAmt, string oldFlowNo)
        {
            Bank bank = new Bank();
            bank.Init();
            BankParm bankIn;
            BankParm bankOut;
            bankIn = new BankParm();
            bankOut = new BankParm();
            bankIn.Amount = payAmt;
            bankIn.FlowNo = Gfunc.GetFlowNo();
            bankIn.OperID = RetailGlobal.CashierNo;
            bankIn.OperName = RetailGlobal.CashierName;
            bankIn.PosID = RetailGlobal.PosId;
            FrmDR dr = new FrmDR("");
            dr.ShowDialog();
            bankIn.TransType = dr.Result;
            bankIn.Amount = payAmt;
            // If oldFlowNo has no sale row, Memo and OperDate keep their BankParm defaults.
            DataTable dt = RetailGlobal.Bll.GetSaleFlow(oldFlowNo);
            if (dt.Rows.Count > 0)
            {
                bankIn.Memo = dt.Rows[0]["memo"].ToString();
                bankIn.OperDate = Convert.ToDateTime(dt.Rows[0]["oper_date"].ToString());
            }
            // ReferenceNo is the memo text before the first '/', as in the return path of Pay.
            if (bankIn.Memo.Split('/').Length > 0)
            {
                bankIn.ReferenceNo = bankIn.Memo.Split('/')[0];
            }

            string strReqPayBank = bank.ParseOutput(bankIn);
            string retPayBank = bank.Request(strReqPayBank);
            bankOut = bank.ParseInput(retPayBank);

            if (bankOut.Response == 1)
            {
                if (Gfunc.GetLocalSysParam("pos", "IsUnionPayPrint", "0", RetailGlobal.InitFile) == "1")
                {
                    if (!string.IsNullOrEmpty(bankOut.PrintFile) && File.Exists(bankOut.PrintFile))
                    {
                        //打印
                        byte[] b = new byte[999999];
                        FileStream s = new FileStream(bankOut.PrintFile, FileMode.Open);
                        s.Seek(0, SeekOrigin.Begin);
                        s.Read(b, 0, 999999);
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                        RetailGlobal.PosPrinter.PrintOut("\r\n");
                        string strPrintLine = System.Text.Encoding.Default.GetString(b);
                        strPrintLine = strPrintLine.Replace("\0", "");
                        List<t_pos_printer_out> outList = new List<t_pos_printer_out>();
                        outList.Add(new t_pos_printer_out() { Text = strPrintLine });
                        if (RetailGlobal.PosPrinter.IsWindowPrinter)
                        {
                            RetailGlobal.PosPrinter.PrintOut(outList);
                        }
                        else
                        {
                            RetailGlobal.PosPrinter.PrintOut(strPrintLine);
                            RetailGlobal.PosPrinter.FooterEmptyLine();
                            RetailGlobal.PosPrinter.PrintCut();

                        }
                        RetailGlobal.PosPrinter.ClosePrinter();
                        s.Close();
                        s.Dispose();
                        File.Delete(bankOut.PrintFile);
                    }
                }
            }

            // On Response 0 the ref amounts keep the values the caller passed.
            if (bankOut.Response == 0)
            {
                return false;
            }
            payAmt = orderAmt = bankOut.Amount;
            return true;
        }


        /// <summary>
        /// Follows the same return flow as OrderPayWayCancel, but the amount is passed by value and
        /// the original sale comes from form.OldFlowNo. It reports only success or failure, so the
        /// amount in the reply is not passed back.
        /// </summary>
        public bool JiCiRetOrder(decimal payAmt, FrmCusOrderDetail form)
        {
            Bank bank = new Bank();
            bank.Init();
            BankParm bankIn;
            BankParm bankOut;
            bankIn = new BankParm();
            bankOut = new BankParm();
            bankIn.Amount = payAmt;
            bankIn.FlowNo = Gfunc.GetFlowNo();
            bankIn.OperID = RetailGlobal.CashierNo;
            bankIn.OperName = RetailGlobal.CashierName;
            bankIn.PosID = RetailGlobal.PosId;
            FrmDR dr = new FrmDR("");
            dr.ShowDialog();
            bankIn.TransType = dr.Result;
            bankIn.Amount = payAmt;
            // The original sale row supplies the memo and operation date. When no row exists, both
            // keep their BankParm defaults.
            DataTable dt = RetailGlobal.Bll.GetSaleFlow(form.OldFlowNo);
            if (dt.Rows.Count > 0)
            {
                bankIn.Memo = dt.Rows[0]["memo"].ToString();
                bankIn.OperDate = Convert.ToDateTime(dt.Rows[0]["oper_date"].ToString());
            }
            if (bankIn.Memo.Split('/').Length > 0)
            {
                bankIn.ReferenceNo = bankIn.Memo.Split('/')[0];
            }

            string strReqPayBank = bank.ParseOutput(bankIn);
            string retPayBank = bank.Request(strReqPayBank);
            bankOut = bank.ParseInput(retPayBank);

            if (bankOut.Response == 1)
            {
                if (Gfunc.GetLocalSysParam("pos", "IsUnionPayPrint", "0", RetailGlobal.InitFile) == "1")
                {
                    if (!string.IsNullOrEmpty(bankOut.PrintFile) && File.Exists(bankOut.PrintFile))
                    {
                        //打印
                        byte[] b = new byte[999999];
                        FileStream s = new FileStream(bankOut.PrintFile, FileMode.Open);
                        s.Seek(0, SeekOrigin.Begin);
                        s.Read(b, 0, 999999);
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                        RetailGlobal.PosPrinter.PrintOut("\r\n");
                        string strPrintLine = System.Text.Encoding.Default.GetString(b);
                        strPrintLine = strPrintLine.Replace("\0", "");
                        List<t_pos_printer_out> outList = new List<t_pos_printer_out>();
                        outList.Add(new t_pos_printer_out() { Text = strPrintLine });
                        if (RetailGlobal.PosPrinter.IsWindowPrinter)
                        {
                            RetailGlobal.PosPrinter.PrintOut(outList);
                        }
                        else
                        {
                            RetailGlobal.PosPrinter.PrintOut(strPrintLine);
                            RetailGlobal.PosPrinter.FooterEmptyLine();
                            RetailGlobal.PosPrinter.PrintCut();
                        }
                        RetailGlobal.PosPrinter.ClosePrinter();
                        s.Close();
                        s.Dispose();
                        File.Delete(bankOut.PrintFile);
                    }
                }
            }

            if (bankOut.Response == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Charges payAmt as a sale (IntegY) under a fresh flow number. Printing goes through
        /// UnionFilePrint without isClear, so the receipt file is renamed to its backup rather than
        /// deleted.
        /// </summary>
        public bool SavCardPayWay(decimal payAmt, ref decimal orderAmt, ref string retTradeNo)
        {
            Bank bank = new Bank();
            bank.Init();
            BankParm bankIn;
            BankParm bankOut;
            bankIn = new BankParm();
            bankOut = new BankParm();
            bankIn.Amount = payAmt;
            bankIn.FlowNo = Gfunc.GetFlowNo();
            bankIn.OperID = RetailGlobal.CashierNo;
            bankIn.OperName = RetailGlobal.CashierName;
            bankIn.PosID = RetailGlobal.PosId;
            bankIn.TransType = EVMETOR.UnionPay.TransType.IntegY;
            string strReqPayBank = bank.ParseOutput(bankIn);
            string retPayBank = bank.Request(strReqPayBank);
            bankOut = bank.ParseInput(retPayBank);

            if (bankOut.Response == 1)
            {
                if (Gfunc.GetLocalSysParam("pos", "IsUnionPayPrint", "0", RetailGlobal.InitFile) == "1")
                {
                    string _printfile = bankOut.PrintFile;

                    //打印
                    UnionFilePrint(_printfile);
                }
            }

            if (bankOut.Response == 0)
            {
                return false;
            }
            // payAmt is a value parameter, so only orderAmt and retTradeNo reach the caller.
            // retTradeNo is the whole reply memo, not just its first '/' piece as in OrderPayWay.
            payAmt = orderAmt = bankOut.Amount;
            retTradeNo = bankOut.Memo;
            return true;
        }

        /// <summary>
        /// Reads a public field, not a property, of the given name through reflection. It returns
        /// the field's value when found, a new plain object when there is no such public field, and
        /// null when reflection throws, after logging the error. The callers in this class pass the
        /// result through SIString converters with their own defaults.
        /// </summary>
        private object GetPropertyValue(object obj, string propertyName)
        {
            object val = new object();
            try
            {
                Type t = obj.GetType();
                System.Reflection.FieldInfo fiv = t.GetField(propertyName);
                if (fiv != null)
                {
                    val = fiv.GetValue(obj);
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("银联||获取属性{0},错误：{1}", propertyName, ex.Message), "UnionPosLog");
                val = null;
            }
            return val;

        }

        /// <summary>
        /// Writes a public field of BankParm by name and hands the object back through outObj. The
        /// value is set through an object reference and cast back, so the change reaches outObj
        /// whether BankParm is a class or a struct. A missing field is ignored and still returns
        /// true; only an exception, such as a value of the wrong type, is logged and returns false.
        /// </summary>
        private bool SetPropertyValue(BankParm inobj, out BankParm outObj, string propertyName, object val)
        {
            outObj = inobj;
            try
            {
                Type t = typeof(BankParm);
                System.Reflection.FieldInfo fiv = t.GetField(propertyName);//查找属性名与入参相同   
                if (fiv != null)
                {
                    object objInstance = inobj;
                    fiv.SetValue(objInstance, val);//给相同属性,赋予指定的值   
                    outObj = (BankParm)objInstance;
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("银联||赋值属性{0}={1},错误：{2}", propertyName, val, ex.Message), "UnionPosLog");
                return false;
            }
            return true;

        }

        /// <summary>
        /// Calls a public method named methodName that takes exactly one
        /// List&lt;Dictionary&lt;string, object&gt;&gt; argument, logging the list as JSON first. A
        /// missing method is skipped and still counts as success. Any exception, including one
        /// thrown inside the called method, is logged and returns false.
        /// </summary>
        private bool SetMethod(object obj, string methodName, List<Dictionary<string, object>> val)
        {
            try
            {
                Type t = obj.GetType();
                Type[] Types = new Type[] { typeof(List<Dictionary<string, object>>) };
                object[] parames = new object[] { val };
                System.Reflection.MethodInfo mt = t.GetMethod(methodName, Types);//查找方法名与入参相同   
                if (mt != null)
                {
                    RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("银联||传值方法{0}={1}", methodName, Newtonsoft.Json.JsonConvert.SerializeObject(val)), "UnionPosLog");
                    mt.Invoke(obj, parames);
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("银联||调用方法{0},错误：{1}", methodName, ex.Message), "UnionPosLog");
                return false;
            }
            return true;

        }

        /// <summary>
        /// 银联功能检测
        /// </summary>
        /// <returns></returns>
        public bool CheckUnionPayByLogin()
        {
            // These defaults are stored by SetLogInfo when a check fails. Only a successful online
            // check replaces them with characters parsed from its reply.
            string par_SixunPay = "5";
            string par_PayType = "0";

            string syncResult = string.Empty;

            string msgLog = "";
            string sVersion = Gfunc.GetVersion();
            // val stays true only when card payment is switched off or every check passes. The
            // checks run in a fixed order and stop at the first failure: the local IsUseUnionPay
            // setting with the union_pay system parameter, Vafunc18, the server connection,
            // FunCheck18, and the online CheckBank. UnionPayCheckState starts at ON and is
            // replaced by the state of whichever check ends the run, so a fully successful run
            // leaves it ON. The switched-off case is the only early exit that skips SetLogInfo.
            bool val = true;

            /***开启***/
            RetailGlobal.UnionPayCheckState = UnionPayCheckState.ON;
            /***开启***/

            try
            {
                //检测是否开启银联功能
                if (!(Gfunc.GetLocalSysParam("pos", "IsUseUnionPay", "0", RetailGlobal.InitFile) == "1"
                    && RetailGlobal.Bll.GetSysParm("union_pay") == "1"))
                {
                    /***不开***/
                    RetailGlobal.UnionPayCheckState = UnionPayCheckState.OFF;
                    /***不开***/
                    return val;
                }

                //检测是否插件注册
                if (string.IsNullOrEmpty(RetailGlobal.Vafunc18))
                {
                    // An empty Vafunc18 ends the check with state NoRegister.
                    msgLog = string.Format("版本ID:{0},消息:银联增值功能未注册", sVersion);

                    val = false;

                    SetLogInfo(msgLog, par_SixunPay, par_PayType);

                    /***未注册***/
                    RetailGlobal.UnionPayCheckState = UnionPayCheckState.NoRegister;
                    /***未注册***/

                    return val;
                }

                /*
                 * （1）请求主机
                 * （2）验证系统
                 * （3）返回验证结果
                 */
                //检测是否联网
                bool IsConn = RetailGlobal.ServerBll.TestConnection();

                if (!IsConn)
                {
                    // Without a server connection the server-side checks below are not attempted,
                    // and the state becomes NoNet.
                    msgLog = string.Format("版本ID:{0},消息:检查联网状态,验证结果:{1}", sVersion, IsConn);

                    val = false;

                    SetLogInfo(msgLog, par_SixunPay, par_PayType);

                    /***未联网***/
                    RetailGlobal.UnionPayCheckState = UnionPayCheckState.NoNet;
                    /***未联网***/

                    return val;
                }

                // FunCheck18 fills syncResult, which is added to the logged reason when it is not
                // blank.
                var isRight18 = RetailGlobal.ServerBll.FunCheck18(ref syncResult);

                if (!isRight18)
                {
                    var msg = string.IsNullOrWhiteSpace(syncResult)
                             ? "增值服务验证不通过。"
                             : string.Format("增值服务验证不通过，原因：{0}", syncResult);


                    msgLog = string.Format("版本ID:{0},消息:增值项目18验证,验证结果:{1}", sVersion, msg);

                    val = false;

                    SetLogInfo(msgLog, par_SixunPay, par_PayType);

                    RetailGlobal.UnionPayCheckState = UnionPayCheckState.Check18Error;

                    return val;
                }

                var ischek = new CheckVA.Bank();

                // CheckBank receives the lock number, the branch name and a label built from a
                // fixed prefix plus the program version. Its reply is read as tagged text by
                // searching for tag names.
                var chekRes = ischek.CheckBank(RetailGlobal.LockNo, RetailGlobal.BranchName, "思迅eShop商业5_" + Gfunc.GetVersion(), "");

                // The result code is the single character right after <code>, so "<code>0</code>"
                // gives 0. A non-digit there makes Convert.ToInt32 throw, and the catch block
                // records Error.
                var reschek = Convert.ToInt32(chekRes.Substring(chekRes.IndexOf("<code>") + "<code>".Length, 1));

                if (reschek != 0)//0正确 1错误
                {
                    // The logged reason is everything after <msg>, with the closing </msg></xml>
                    // text removed.
                    msgLog = string.Format("版本ID:{0},消息:线上检测银联接口返回数据 {1},resultUrl:{2},异常:{3}", new object[]{
                        sVersion,
                        chekRes,
                        reschek,
                        "增值服务"+chekRes.Substring(chekRes.IndexOf("<msg>") + "<msg>".Length).Replace("</msg></xml>", "")});

                    val = false;

                    SetLogInfo(msgLog, par_SixunPay, par_PayType);

                    RetailGlobal.UnionPayCheckState = UnionPayCheckState.OnlineError;

                    return val;
                }
                // On success this message is kept and written by the final SetLogInfo call.
                msgLog = string.Format("版本ID:{0},消息:线上检测银联接口返回数据 {1},成功 resultUrl:{2}", sVersion, chekRes, reschek);

                // sixunPay and PayType are each the one character after their opening tag; for
                // example, "<PayType>1</PayType>" gives "1". These replace the defaults stored in
                // the local settings.
                par_SixunPay = chekRes.Substring(chekRes.IndexOf("<sixunPay>") + "<sixunPay>".Length, 1);
                par_PayType = chekRes.Substring(chekRes.IndexOf("<PayType>") + "<PayType>".Length, 1);

            }
            catch (Exception ex)
            {
                // Any exception in the checks, including one from parsing the reply, sets the
                // state to Error and stores whichever par_ values were current at that point.
                msgLog = string.Format("版本ID:{0},消息:检测银联接口,异常:{1}", sVersion, ex.Message);

                val = false;

                SetLogInfo(msgLog, par_SixunPay, par_PayType);

                /***异常***/
                RetailGlobal.UnionPayCheckState = UnionPayCheckState.Error;
                /***异常***/

                return val;
            }

            // Reached only after every check passed, so the success message and the parsed values
            // are written here.
            SetLogInfo(msgLog, par_SixunPay, par_PayType);

            return val;
        }

        /// <summary>
        /// Writes the message to the error log and stores both values in the pos section of the
        /// local settings file. Every ending of CheckUnionPayByLogin except the switched-off case
        /// therefore overwrites sixunPay and PayType.
        /// </summary>
        private void SetLogInfo(string msgLog, string par_SixunPay, string par_PayType)
        {
            Gfunc.WriteErrorLog(msgLog);

            // 增值IC及非IC
            Gfunc.SetLocalSysParam("pos", "sixunPay", par_SixunPay, RetailGlobal.InitFile);
            // 标准版授权类型
            Gfunc.SetLocalSysParam("pos", "PayType", par_PayType, RetailGlobal.InitFile);
        }

    }
}

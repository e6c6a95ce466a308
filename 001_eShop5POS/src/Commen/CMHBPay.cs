/*
 * Runs a 和包 scan payment or refund from the POS checkout and can print the slip file that comes
 * back. Pay takes the sale object (Main, or MainNew when Main is null) and works out how much is
 * still owed. It hands a BankParm to Request, which may ask the cashier to confirm the amount.
 * RequestByHBP then maps the transaction type to a code for CallMeth, which calls HbyPayHelper.
 * Request encodes the result as an XML string through ParseOutput, and Pay reads it back with
 * ParseInput, so those two must agree on tag names and value formats. On success Pay may print the
 * slip through UnionFilePrint and fills a UnionPayOutputDTO, including the change due, while
 * logging goes to RetailGlobal.Bll and GLog.
 */
using System;
using System.Collections.Generic;
using System.Text;
using EVMETOR.UnionPay;
using EVMETOR.Common;
using System.Windows.Forms;
using System.Reflection;
using System.Xml;
using System.Threading;
using System.Drawing.Printing;
using System.IO;
using System.Web;
using System.Security.Cryptography;
using PrintString = eShop5POS.Gfunc.PrintString;


namespace eShop5POS.Commen
{
    using EVMETOR.UnionPay;
    using System;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using eShop5POS.MODEL;
    using EVMETOR.Balance;
    
    /// <summary>
    /// Holds no state of its own; every method works from its arguments and the shared RetailGlobal
    /// settings.
    /// </summary>
    public class CMHBPay
    {
        /// <summary>
      /// 和包支付
      /// </summary>
      /// <param name="unionPay"></param>
      /// <returns></returns>
        public UnionPayOutputDTO Pay(UnionPayInputDTO unionPay)
        {
            // Main and MainNew are handled by two branches that run the same steps; Main is used
            // whenever it is set, even if MainNew is set too.
            if(unionPay.Main != null){
            UnionPayOutputDTO outPut = new UnionPayOutputDTO();

            BankParm input = new BankParm();
            BankParm output = new BankParm();
            decimal payAmt = 0.00M;
            // With AllPayWAY the full balance is used; otherwise CalcBalancePayAmt must run first
            // so that BalancePayAmt is current.
            if (RetailGlobal.AllPayWAY)
            {
                payAmt = unionPay.Main.BalanceAllPayAmt;
            }
            else
            {
                unionPay.Main.CalcBalancePayAmt();
                payAmt = unionPay.Main.BalancePayAmt;
            }
            // Only the part not yet covered by earlier tenders is requested: with payAmt 100 and
            // TotalPayedAmt 30 the request is for 70.
            input.Amount = payAmt - unionPay.TotalPayedAmt;
            // Flow number, cashier and terminal go along so that Request can copy them back onto
            // the reply.
            input.FlowNo = unionPay.CurFlowNo;
            input.OperID = RetailGlobal.CashierNo;
            input.OperName = RetailGlobal.CashierName;
            input.PosID = RetailGlobal.PosId;
            input.jalvinoPay = unionPay.JalvinoPay;
            input.PayType = unionPay.PayType;
            // Sale maps to UnionPaySale and Return to UnionPayRefund; any other sale way leaves
            // TransType at the value a new BankParm starts with.
            if (unionPay.Main.CurSaleWay == PosSaleWay.Sale)
            {
                input.TransType = TransType.UnionPaySale;
            }
            else if (unionPay.Main.CurSaleWay == PosSaleWay.Return)
            {
                input.TransType = TransType.UnionPayRefund;
                // Refunds always use the full balance, whatever AllPayWAY says.
                input.Amount = unionPay.Main.BalanceAllPayAmt - unionPay.TotalPayedAmt;
                // The original sale flow is looked up by ReturnSrcFlowNo to recover its memo and
                // operation date; the same query can run up to three times here.
                if (RetailGlobal.Bll.GetSaleFlow(unionPay.Main.ReturnSrcFlowNo).Rows.Count > 0)
                {
                    input.Memo = RetailGlobal.Bll.GetSaleFlow(unionPay.Main.ReturnSrcFlowNo).Rows[0]["memo"].ToString();
                    input.OperDate = Convert.ToDateTime(RetailGlobal.Bll.GetSaleFlow(unionPay.Main.ReturnSrcFlowNo).Rows[0]["oper_date"].ToString());
                }
                // ReferenceNo is the memo text before the first '/', so 'A/B' gives 'A'; for
                // refunds Request later replaces it with a fixed value.
                if (!string.IsNullOrEmpty(input.Memo) && input.Memo.Split('/').Length > 0)
                    input.ReferenceNo = input.Memo.Split('/')[0];

                // VoucherNo is written by field name through reflection; if BankParm has no such
                // public field, nothing changes.
                if (unionPay.Main.IsReturnBySheet)
                    SetPropertyValue(input, out input, "VoucherNo", unionPay.Main.ReturnSrcFlowNo);
            }
            // Request always answers with XML, including on cancel or failure, and ParseInput
            // turns it back into a BankParm; malformed XML would throw out of Pay.
            string result = Request(input);
            RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("和包支付||支付进入,返回：{0} ", result), "UnionPosLog");
            output = ParseInput(result);
            RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("和包支付||支付进入,返回：{0}", JsonConvert.SerializeObject(output)), "UnionPosLog");
            // The slip is printed only on success and only when IsUnionPayPrint in the local init
            // file is '1'.
            if (output.Response == 1)
            {
                if (Gfunc.GetLocalSysParam("pos", "IsUnionPayPrint", "0", RetailGlobal.InitFile) == "1")
                {
                    string _printfile = output.PrintFile;
                    UnionFilePrint(_printfile);
                }
            }
            // Only Response 0 is treated as failure; any other value continues down the success
            // path.
            if (output.Response == 0)
            {
                outPut.Mess = output.MessageText;
                outPut.success = false;
                return outPut;
            }
            else if (output.Response == 1)
            {
                outPut.Mess = output.MessageText;
            }
            // Card number and memo pass straight through; when the reply comes from CallMeth, the
            // memo is the flow number.
            outPut.PayCardNo = output.CardNo;
            outPut.PayMemo = output.Memo;
            outPut.PayAmt = outPut.ConvertAmt = output.Amount;
            // Change due is what has been paid in total beyond payAmt: TotalPayedAmt 30, Amount 80
            // and payAmt 100 give 10. It is computed before the discount adjustment below.
            outPut.GivchgAmt = unionPay.TotalPayedAmt + outPut.ConvertAmt - payAmt;
            //找零金额
            outPut.PayAmtMessage = output.MessageText;
            // RealAmount and DiscountAmount are read by field name through GetPropertyValue, with
            // 0.00 passed to SIString.TryDec as the default.
            decimal realPayAmt = SIString.TryDec(GetPropertyValue(output, "RealAmount"), 0.00M);
            outPut.RealAmount = realPayAmt;
            decimal disAmt = SIString.TryDec(GetPropertyValue(output, "DiscountAmount"), 0.00M);
            outPut.DiscountAmount = disAmt;
            // When a discount came back, the tender amount becomes the real paid amount, while
            // GivchgAmt keeps the value worked out from the face amount.
            if(disAmt != 0.00M)
            {
                outPut.ConvertAmt = outPut.PayAmt = realPayAmt;
            }
            // A payway whose text is '0' is left out of the result; ParseOutput also writes an
            // empty element for that case.
            string payway = SIString.TryStr(GetPropertyValue(output, "payway"), "");
            string payway_new = payway;
            if (!payway_new.Equals("0"))
            {
                RetailGlobal.Bll.WriteEvmetorPayLog("和包支付||支付进入,方式：" + payway, "UnionPosLog");
                outPut.Payway = payway_new;
            }
            RetailGlobal.Bll.WriteEvmetorPayLog("和包支付||支付方式判断结束", "UnionPosLog");
            outPut.success = true;
            return outPut;}
            else{
             // Same steps as the branch above, driven by MainNew; a change to one branch needs the
             // same change in the other.
             UnionPayOutputDTO outPutNew = new UnionPayOutputDTO();

            BankParm inputNew = new BankParm();
            BankParm outputNew = new BankParm();
            decimal payAmtNew = 0.00M;
            if (RetailGlobal.AllPayWAY)
            {
                payAmtNew = unionPay.MainNew.BalanceAllPayAmt;
            }
            else
            {
                unionPay.MainNew.CalcBalancePayAmt();
                payAmtNew = unionPay.MainNew.BalancePayAmt;
            }
            inputNew.Amount = payAmtNew - unionPay.TotalPayedAmt;
            inputNew.FlowNo = unionPay.CurFlowNo;
            inputNew.OperID = RetailGlobal.CashierNo;
            inputNew.OperName = RetailGlobal.CashierName;
            inputNew.PosID = RetailGlobal.PosId;
            inputNew.jalvinoPay = unionPay.JalvinoPay;
            inputNew.PayType = unionPay.PayType;
            if (unionPay.MainNew.CurSaleWay == PosSaleWay.Sale)
            {
                inputNew.TransType = TransType.UnionPaySale;
            }
            else if (unionPay.MainNew.CurSaleWay == PosSaleWay.Return)
            {
                inputNew.TransType = TransType.UnionPayRefund;
                // As in the Main branch, refunds take the full balance.
                inputNew.Amount = unionPay.MainNew.BalanceAllPayAmt - unionPay.TotalPayedAmt;
                if (RetailGlobal.Bll.GetSaleFlow(unionPay.MainNew.ReturnSrcFlowNo).Rows.Count > 0)
                {
                    inputNew.Memo = RetailGlobal.Bll.GetSaleFlow(unionPay.MainNew.ReturnSrcFlowNo).Rows[0]["memo"].ToString();
                    inputNew.OperDate = Convert.ToDateTime(RetailGlobal.Bll.GetSaleFlow(unionPay.MainNew.ReturnSrcFlowNo).Rows[0]["oper_date"].ToString());
                }
                if (!string.IsNullOrEmpty(inputNew.Memo) && inputNew.Memo.Split('/').Length > 0)
                    inputNew.ReferenceNo = inputNew.Memo.Split('/')[0];

                if (unionPay.MainNew.IsReturnBySheet)
                    SetPropertyValue(inputNew, out inputNew, "VoucherNo", unionPay.MainNew.ReturnSrcFlowNo);
            }
            string resultNew = Request( inputNew);
            RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("和包支付||支付进入,返回：{0} ", resultNew), "UnionPosLog");
            outputNew = ParseInput(resultNew);
            RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("和包支付||支付进入,返回：{0}", JsonConvert.SerializeObject(outputNew)), "UnionPosLog");
            if (outputNew.Response == 1)
            {
                if (Gfunc.GetLocalSysParam("pos", "IsUnionPayPrint", "0", RetailGlobal.InitFile) == "1")
                {
                    string _printfile = outputNew.PrintFile;
                    UnionFilePrint(_printfile);
                }
            }
            if (outputNew.Response == 0)
            {
                outPutNew.Mess = outputNew.MessageText;
                outPutNew.success = false;
                return outPutNew;
            }
            else if (outputNew.Response == 1)
            {
                outPutNew.Mess = outputNew.MessageText;
            }
            outPutNew.PayCardNo = outputNew.CardNo;
            outPutNew.PayMemo = outputNew.Memo;
            outPutNew.PayAmt = outPutNew.ConvertAmt = outputNew.Amount;
            // Change due, computed as in the Main branch and before the discount override.
            outPutNew.GivchgAmt =unionPay.TotalPayedAmt + outPutNew.ConvertAmt - payAmtNew;
            //找零金额
            outPutNew.PayAmtMessage = outputNew.MessageText;
            decimal realPayAmtNew = SIString.TryDec(GetPropertyValue(outputNew, "RealAmount"), 0.00M);
            outPutNew.RealAmount = realPayAmtNew;
            decimal disAmtNew = SIString.TryDec(GetPropertyValue(outputNew, "DiscountAmount"), 0.00M);
            outPutNew.DiscountAmount = disAmtNew;
            if(disAmtNew != 0.00M)
            {
                outPutNew.ConvertAmt = outPutNew.PayAmt = realPayAmtNew;
            }
            string paywayNew = SIString.TryStr(GetPropertyValue(outputNew, "payway"), "");
            string payway_newNew = paywayNew;
            if (!payway_newNew.Equals("0"))
            {
                RetailGlobal.Bll.WriteEvmetorPayLog("和包支付||支付进入,方式：" + paywayNew, "UnionPosLog");
                outPutNew.Payway = payway_newNew;
            }
            RetailGlobal.Bll.WriteEvmetorPayLog("和包支付||支付方式判断结束", "UnionPosLog");
            outPutNew.success = true;
            return outPutNew;
        
      }
     }
     
      
        
        //和包支付打印文件
        public  void UnionFilePrint(string _printfile, bool isClear = false)
        {
            // Prints the slip text file produced by the payment step, then deletes it when isClear
            // is true or renames it to a backup. Every failure is logged and swallowed, so a
            // printing problem never changes the payment result.
            try
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("和包支付||支付打印,打印类型：PC秤打印 开始 文件名:{0}", _printfile), "UnionPosLog");
                if (!string.IsNullOrEmpty(_printfile) && File.Exists(_printfile))
                {
                    // The file is read into a fixed 999999-byte buffer, so a longer file is cut
                    // off; unfilled bytes stay zero and are stripped below.
                    byte[] data = new byte[999999];
                    FileStream fs = new FileStream(_printfile, FileMode.Open);
                    fs.Seek(0, SeekOrigin.Begin);
                    fs.Read(data, 0, 999999);
                    //小票打印
                    BalanceBase acls = BalanceFatory.GetBll(BalanceFatory.Balance);
                    // The PC-scale printer is used when a printer name is set and the balance
                    // object reports _isPCBalance; otherwise the POS printer is opened by name and
                    // port.
                    if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && acls != null && acls._isPCBalance)//存在打印机
                    {
                        RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("和包支付||支付打印,打印类型：PC秤打印 开启"), "UnionPosLog");
                        ((IPCPrinterCashDrawerBase)acls).OpenPrinter();
                    }
                    else
                    {
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    }

                    List<t_pos_printer_out> outList = new List<t_pos_printer_out>();
                    // A blank line goes to the POS printer before the slip, whichever printer was
                    // opened.
                    RetailGlobal.PosPrinter.PrintOut("\r\n");

                    // The text is decoded with the system default code page, and the NUL
                    // characters left over from the unused part of the buffer are removed.
                    string resultHB = System.Text.Encoding.Default.GetString(data);
                    resultHB = resultHB.Replace("\0", "");
                    List<t_pos_printer_out> outResult = new List<t_pos_printer_out>();
                    outResult.Add(new t_pos_printer_out { Text = resultHB });
                    // Each slip line becomes one PrintString; a '\r' before the '\n' stays at the
                    // end of the line.
                    string[] resultSplit = resultHB.Split('\n');
                    List<PrintString> psList = new List<PrintString>();

                    if (resultSplit != null && resultSplit.Length > 0)
                    {
                        foreach (string str in resultSplit)
                        {
                            psList.Add(new PrintString { PrtSrt = str });
                        }
                    }
                    else
                    {
                        psList.Add(new PrintString { PrtSrt = resultHB });
                    }

                    // There are four routes. The Windows printer and the scale API collect lines
                    // to send together later, the PC-scale printer gets all lines in one call, and
                    // any other printer prints line by line.
                    if (RetailGlobal.PosPrinter.IsWindowPrinter)
                    {
                        foreach (PrintString ps in psList)
                        {
                            outList.Add(new t_pos_printer_out { FontName = RetailGlobal.FontName, FontSize = RetailGlobal.FontSize, BigFont = ps.IsBigSize, Text = ps.PrtSrt });
                        }
                    }
                    //推送打印机
                    else if (RetailGlobal.IsUseScaleAPI && RetailGlobal.EvmetorBalanceFactory.IsPCPrinter)
                    {
                        foreach (PrintString ps in psList)
                        {
                            outList.Add(new t_pos_printer_out { FontName = RetailGlobal.FontName, FontSize = RetailGlobal.FontSize, BigFont = ps.IsBigSize, Text = ps.PrtSrt });
                        }
                    }
                    else if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && acls != null && acls._isPCBalance)//存在打印机

                    {
                        ((IPCPrinterCashDrawerBase)acls).PrintOutDatail(psList);
                    }
                    else
                    {
                        int curNum = 0;
                        foreach (PrintString ps in psList)
                        {
                            // For this printer model there is a 500 ms pause before the 11th, 22nd
                            // and every further eleventh slip line: curNum reaches 11 there and is
                            // reset.
                            if (RetailGlobal.PrinterName == "AW TH-58")
                            {
                                curNum++;
                                if (curNum > 10)
                                {
                                    Thread.Sleep(500);
                                    curNum = 0;
                                }
                            }


                            // Puts back the newline that the split removed, for the raw printer.
                            ps.PrtSrt += "\n";
                            if (ps.IsBigSize)
                            {
                                RetailGlobal.PosPrinter.PrintOutBig(ps.PrtSrt);
                            }
                            else
                            {
                                RetailGlobal.PosPrinter.PrintOut(ps.PrtSrt);
                            }
                            // A positive BufferPrtNum is a pause in milliseconds after each line.
                            if (RetailGlobal.BufferPrtNum > 0)
                            {
                                Thread.Sleep(RetailGlobal.BufferPrtNum);
                            }
                        }
                    }
                    //多出几行空行准备撕纸
                    if (RetailGlobal.PosPrinter.IsWindowPrinter)
                    {
                        // The footer for the collecting routes adds NumPrinterNL entries, all
                        // blank except the last, which is '.'. With NumPrinterNL 3 that is two
                        // blank lines and then '.'; with 0 nothing is added.
                        for (int i = 0; i < RetailGlobal.NumPrinterNL; i++)
                        {
                            if (RetailGlobal.NumPrinterNL == i + 1)
                            {
                                outList.Add(new t_pos_printer_out { BigFont = false, Text = "." });
                            }
                            else
                            {
                                outList.Add(new t_pos_printer_out { BigFont = false, Text = "\r\n" });
                            }
                        }
                        RetailGlobal.PosPrinter.PrintOut(outList);
                        outList.Clear();
                    }
                    else if (RetailGlobal.IsUseScaleAPI && RetailGlobal.EvmetorBalanceFactory.IsPCPrinter)
                    {
                        for (int i = 0; i < RetailGlobal.NumPrinterNL; i++)
                        {
                            if (RetailGlobal.NumPrinterNL == i + 1)
                            {
                                outList.Add(new t_pos_printer_out { BigFont = false, Text = "." });
                            }
                            else
                            {
                                outList.Add(new t_pos_printer_out { BigFont = false, Text = "\r\n" });
                            }
                        }
                        // Lines are copied into EVMETORPrintString, the form the scale API's Print
                        // takes.
                        List<EVMETORPrintString> slist = null;
                        slist = new List<EVMETORPrintString>();
                        foreach (t_pos_printer_out ps in outList)
                        {
                            EVMETORPrintString printStr = new EVMETORPrintString();
                            printStr.IsBigSize = ps.BigFont;
                            printStr.PrtSrt = ps.Text;
                            slist.Add(printStr);
                        }
                        RetailGlobal.EvmetorBalanceFactory.Print(slist);
                        slist.Clear();
                        outList.Clear();
                    }
                    else
                    {
                        // Both the PC-scale route and the line-by-line route end here, feeding
                        // blank lines and cutting through the POS printer.
                        RetailGlobal.PosPrinter.FooterEmptyLine();
                        RetailGlobal.PosPrinter.PrintCut();
                    }

                    // Closing mirrors opening: the PC-scale printer gets FooterPrint, and
                    // otherwise the POS printer is closed.
                    if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && acls != null && acls._isPCBalance)//存在打印机
                    {
                        ((IPCPrinterCashDrawerBase)acls).FooterPrint();
                    }
                    else
                    {
                        RetailGlobal.PosPrinter.ClosePrinter();
                    }
                   
                    // The stream is closed before the file is deleted or moved, which would fail
                    // while it is still open.
                    fs.Close();
                    fs.Dispose();
                    if (isClear)
                    {
                        if (File.Exists(_printfile))
                        {
                            File.Delete(_printfile);
                        }
                    }
                    else
                    {
                        // The backup name drops the extension and adds 'bak.txt'.
                        // Path.ChangeExtension with an empty string keeps the dot, so 'slip.txt'
                        // becomes 'slip.bak.txt'.
                        string bakFile = string.Empty;
                        bakFile = Path.ChangeExtension(_printfile, "");
                        bakFile = string.Format("{0}bak.txt", bakFile);
                        // An old backup is removed first because File.Move fails when the target
                        // already exists.
                        if (File.Exists(bakFile))
                        {
                            File.Delete(bakFile);
                        }
                        File.Move(_printfile, bakFile);
                    }
                   
                }
                else
                {
                    RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("和包支付||支付打印,打印类型：PC秤打印 文件名:{0} 不存在", _printfile), "UnionPosLog");
                } 
            }
            catch (Exception ex)
            {
                // The whole exception is serialized to JSON in the log; the caller never sees it.
                RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("和包支付||支付打印,打印 错误:{0}", JsonConvert .SerializeObject ( ex)), "UnionPosLog");
            }
            finally
            {
                RetailGlobal.Bll.WriteEvmetorPayLog("和包支付||支付打印,打印类型：PC秤打印 结束", "UnionPosLog");
            }
        }
        
        /// <summary>
        /// 获取指定对象的指定属性的值。
        /// </summary>
        /// <param name="obj">对象名称。</param>
        /// <param name="propertyName">属性名称。</param>
        /// <returns>对象属性的值。</returns>
        private object GetPropertyValue(object obj, string propertyName)
        {
            // Reads a public field, not a property, through reflection. When no field has that
            // name it returns a plain new object rather than null. On an exception, such as a null
            // obj, it logs and returns null.
            object propertyValue = new object();
            //获取对象的属性集合
            try
            {
                Type t = obj.GetType();

                FieldInfo fieldInfo = t.GetField(propertyName);

                if (fieldInfo != null)
                {

                    //获取属性的值
                    propertyValue = fieldInfo.GetValue(obj);

                }
            }
            catch(Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog( string.Format("银联||获取属性{0},错误：{1}",propertyName,ex.Message), "UnionPosLog");
                propertyValue = null;
            }

            return propertyValue;
        }

        /// <summary>
        /// 给收银实体对象中的指定属性赋值
        /// </summary>
        /// <param name="inobj"></param>
        /// <param name="outObj"></param>
        /// <param name="propertyName"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        private bool SetPropertyValue(EVMETOR.UnionPay.BankParm inobj, out EVMETOR.UnionPay.BankParm outObj, string propertyName, object val)
        {
            // outObj starts as the input, so the caller gets the object back unchanged when the
            // field is missing.
            outObj = inobj;

            try
            {
                // GetField with no binding flags finds only public fields, not properties.
                Type t = typeof(EVMETOR.UnionPay.BankParm);

                FieldInfo fieldInfo = t.GetField(propertyName);

                //如果存在
                if (fieldInfo != null)
                {
                    // The write goes through an object reference and back into outObj. That way it
                    // reaches the caller even if BankParm were a value type, where SetValue
                    // changes only the boxed copy.
                    object tempObj = inobj;
                    fieldInfo.SetValue(tempObj, val);

                    outObj = (EVMETOR.UnionPay.BankParm)tempObj;
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("银联||赋值属性{0}={1},错误：{2}",propertyName,val,ex.Message), "UnionPosLog");
                // Returns false only when reflection throws; a missing field still returns true.
                return false;
            }
            return true;
        }
        /// <summary>
        /// 和包云pos系统商户发起的各种交易请求，再由具体的业务逻辑发起相关交易
        /// </summary>
        /// <param name="input">和包相关交易的请求参数</param>
        /// <returns>Xml格式的响应报文</returns>
        public string Request(EVMETOR.UnionPay.BankParm  input)
        {
            string mer_name = "和包云pos系统商户扫码付";
            BankParm output = new BankParm();

            try
            {
                // Sales and ScanRefund first show the amount dialog, and the amount entered there
                // replaces input.Amount.
                if (input.TransType == TransType.UnionPaySale || input.TransType == TransType.ScanRefund)
                {
                    FrmPayAmount frmAmt = new FrmPayAmount(mer_name, input);
                    DialogResult resultframt = frmAmt.ShowDialog();
                    input.Amount = frmAmt.input.Amount;
                    // A zero amount, or any dialog result other than OK, cancels the sale. A
                    // Response 0 result with a cancel message is logged and returned as XML, and
                    // the gateway is never called.
                    if (frmAmt.input.Amount == 0 || resultframt != DialogResult.OK)
                    {
                        output.Response = 0;
                        output.MessageText = "取消交易！";
                        GLog.WritePULog("MobileHBPayLog",false, output);
                        return ParseOutput(output);
                    }
                    output = RequestByHBP(input);
                }
                else if (input.TransType == TransType.UnionPayRefund
                    || input.TransType == TransType.UnionPayVoidRefund
                    || input.TransType == TransType.ScanVoidRefund)
                {
                    // Refund and void types overwrite ReferenceNo with a fixed value, discarding
                    // the one Pay took from the original memo.
                    input.ReferenceNo = "888888";
                    output = RequestByHBP(input);
                }
                else
                {
                    output = RequestByHBP(input);
                }
            }
            catch (Exception ex)
            {
                // On an exception the message is logged and shown in a message box, and output is
                // still returned with whatever was set before the exception.
                GLog.WriteLog("异常信息：" + ex.Message);
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
            // Terminal, operator and flow number are copied from the request, so the XML always
            // carries them.
            output.PosID = input.PosID;
            output.OperID = input.OperID;
            output.OperName = input.OperName;
            output.FlowNo = input.FlowNo;
            GLog.WritePULog("MobileHBPayLog",false, output);
            return ParseOutput(output);
        }
      
        //调用和包，通过入参的transType调用和包支付大分类扫码支付里的不同接口，分别是：1）扫码消费2）扫码退货3）撤销（暂时还没有）
        public BankParm RequestByHBP(BankParm input)
        {
            // Maps the transaction type to the code CallMeth expects: sale 'C', void refund 'D',
            // refund 'R'. ScanRefund and ScanVoidRefund, which Request also sends here, fall to
            // the default and get a 'no such interface' message with Response left unset.
            switch (input.TransType)
            {
                case TransType.UnionPaySale:
                    return CallMeth(input, "C");
                case TransType.UnionPayVoidRefund:
                    return CallMeth(input, "D");
                case  TransType.UnionPayRefund:
                    return CallMeth(input, "R");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
       
        //向和包发起指定的交易请求
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0, so every early return reports failure.
            BankParm output = new BankParm();
            output.Response = 0;
            string locOperID = string.Empty;
            string locPosID = input.PosID.Trim();
            // messageText holds the trimmed operator ID, which is used as the operator for the
            // sale request.
            string messageText = input.OperID.Trim();
            string sp_message = "";
            bool result = false;
            String locFlowNo = "";
            string locBankNo = string.Empty;
                    

            //'C：准备请求和包扫码消费接口;
            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.UnionPaySale;
                    // The cashier picks a pay way in FrmBankchoose301; an empty choice returns a
                    // failure result.
                    dotNetPOS.FrmBankchoose301 objHB = new dotNetPOS.FrmBankchoose301();
                    objHB.ShowDialog();
                    locBankNo = objHB.bankNo;
                    if (string.IsNullOrEmpty(locBankNo))
                    {
                        GLog.WriteLog("未选择交易方式！");
                        output.MessageText = "未选择交易方式";
                        return output;
                    }
                    locOperID = messageText;
                    DateTime locOperDate = DateTime.Now;
                    string locOperDate8 = locOperDate.ToString("yyyyMMdd");
                    // Amounts go to the gateway as an integer string in hundredths, so 12.34
                    // becomes 1234. Convert.ToInt32 rounds halves to even, so 0.125 becomes 12.
                    int locCmAmt = Convert.ToInt32(input.Amount * 100);
                    string locAmt = locCmAmt.ToString();
                    locFlowNo = input.FlowNo.Trim();

                    // The choice '03' skips the gateway call. result stays false and sp_message
                    // stays empty, so the caller gets a failure with an empty message.
                    if (locBankNo == "03")
                    {
                        break;
                    }
                    // Other choices must contain '/', and the part after the first '/' is passed
                    // as the pay way. A choice without '/' throws, and Request catches it.
                    string[] sHBPayWay = locBankNo.Split('/');
                    string locPayWay = sHBPayWay[1];

                    result = HbyPayHelper.CloudQuickPay(locAmt, locOperID, locOperDate8, locFlowNo, locPayWay, ref sp_message);
                    break;
                //'D、R：请求和包退货接口
                case "D":
                case "R":
                    // Refunds and voids send the amount in hundredths, the flow number and the
                    // trimmed memo; Pay fills that memo from the original sale flow.
                    string locCmAntAmt = Convert.ToInt32(input.Amount * 100).ToString();
                    locFlowNo = input.FlowNo.Trim();
                    string locRemark = input.Memo.Trim();  //输入备注
                    result = HbyPayHelper.OrderRefundCPS(locCmAntAmt, locFlowNo, locRemark, ref sp_message);
                    break;

                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }

            try
            {
                // A false result returns Response 0 with the message the helper put in sp_message.
                if (!result)
                {
                    output.MessageText = sp_message;
                    return output;
                }
                else if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // On success the request's own amount is echoed back, and Memo is set to the
                    // flow number, which Pay stores as PayMemo.
                    output.Response = 1;
                    output.Amount = input.Amount;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = input.FlowNo;
                    output.MessageText = "";
                }
                else
                {
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                }
            }
            catch (Exception ex)
            {
                output.Response = 0;
                output.MessageText = "向和包支付发送请求异常：" + ex.Message;
                GLog.WriteLog("向和包支付发送请求异常：" + ex.Message);
                return output;
            }

            return output;
        }
        private static string XmlText(string value)
        {
            // SecurityElement.Escape turns <, >, &, quote and apostrophe into entities, so text
            // values stay well-formed inside the elements built below.
            return global::System.Security.SecurityElement.Escape(value);
        }
        //和包解析
        public string ParseOutput(BankParm  output)
        {
            //组织xml文档
            string xmlData = "<xml>";
            // Builds the reply XML by string concatenation. Each text field is escaped, and a null
            // or empty field becomes an empty element, so ParseInput always finds the tag.
            // GetHashCode on the enum gives its underlying integer, which ParseInput reads back
            // through Enum.Parse.
            xmlData += "<TransType>" +output.TransType.GetHashCode() + "</TransType>";
            xmlData +="<Response>" +output.Response .ToString() + "</Response>";
            if (!string.IsNullOrEmpty(output.FlowNo))
                xmlData += "<FlowNo>" + XmlText(output.FlowNo) + "</FlowNo>";
            else
                xmlData += "<FlowNo></FlowNo>";
            if (!string.IsNullOrEmpty(output.CardNo  ))
                xmlData += "<CardNo>" + XmlText(output.CardNo) + "</CardNo>";
            else
                xmlData += "<CardNo></CardNo>";
            // Amounts use the current culture's ToString, which matches decimal.TryParse in
            // ParseInput on the same machine.
            xmlData += "<Amount>" + output.Amount.ToString() + "</Amount>";
            xmlData += "<RealAmount>" + output.RealAmount.ToString() + "</RealAmount>";
            xmlData += "<DiscountAmount>" + output.DiscountAmount.ToString() + "</DiscountAmount>";

            if (!string.IsNullOrEmpty(output.PrintFile))
                xmlData += "<PrintFile>" + XmlText(output.PrintFile) + "</PrintFile>";
            else
                xmlData += "<PrintFile></PrintFile>";

            if (!string.IsNullOrEmpty(output.ReferenceNo))
                xmlData += "<ReferenceNO>" + XmlText(output.ReferenceNo) + "</ReferenceNO>";
            else
                xmlData += "<ReferenceNO></ReferenceNO>";

            if (!string.IsNullOrEmpty(output.OperID))
                xmlData += "<OperID>" + XmlText(output.OperID) + "</OperID>";
            else
                xmlData += "<OperID></OperID>";

            if (!string.IsNullOrEmpty(output.OperName))
                xmlData += "<OperName>" + XmlText(output.OperName) + "</OperName>";
            else
                xmlData += "<OperName></OperName>";

            // OperDate is always written; if it was never set, it carries DateTime's default
            // value.
            xmlData += "<OperDate>" + output.OperDate.ToString("yyyy-MM-dd HH:mm:ss") + "</OperDate>";

            if (!string.IsNullOrEmpty(output.PosID))
                xmlData += "<PosID>" + XmlText(output.PosID) + "</PosID>";
            else
                xmlData += "<PosID></PosID>";

            if (!string.IsNullOrEmpty(output.TerminalNo))
                xmlData += "<TerminalNo>" + XmlText(output.TerminalNo) + "</TerminalNo>";
            else
                xmlData += "<TerminalNo></TerminalNo>";

            if (!string.IsNullOrEmpty(output.MerchantNo))
                xmlData += "<MerchantNo>" + XmlText(output.MerchantNo) + "</MerchantNo>";
            else
                xmlData += "<MerchantNo></MerchantNo>";

            if (!string.IsNullOrEmpty(output.MessageText))
                xmlData += "<MessageText>" + XmlText(output.MessageText) + "</MessageText>";
            else
                xmlData += "<MessageText></MessageText>";

            if (!string.IsNullOrEmpty(output.Memo))
                xmlData += "<Memo>" + XmlText(output.Memo) + "</Memo>";
            else
                xmlData += "<Memo></Memo>";

            if (!string.IsNullOrEmpty(output.VoucherNo))
                xmlData += "<VoucherNo>" + XmlText(output.VoucherNo) + "</VoucherNo>";
            else
                xmlData += "<VoucherNo></VoucherNo>";

            //auto的4个参数有时不传 
            try
            {
                // The Auto fields and payway sit in empty catches, so a failure there still yields
                // a complete document.
                if (!string.IsNullOrEmpty(output.AutoFlag))
                    xmlData += "<AutoFlag>" + XmlText(output.AutoFlag) + "</AutoFlag>";
                else
                    xmlData += "<AutoFlag></AutoFlag>";

                if (!string.IsNullOrEmpty(output.AutoParam))
                    xmlData += "<AutoParam>" + XmlText(output.AutoParam) + "</AutoParam>";
                else
                    xmlData += "<AutoParam></AutoParam>";

                if (!string.IsNullOrEmpty(output.AutoType))
                    xmlData += "<AutoType>" + XmlText(output.AutoType) + "</AutoType>";
                else
                    xmlData += "<AutoType></AutoType>";
            }
            catch { }

            try
            {
                // A payway whose text is '0' is written as an empty element; ParseInput then fails
                // to parse it and leaves payway unset.
                string payway = output.payway.ToString();
                if(!payway.Equals("0"))
                {
                    xmlData += "<payway>" + output.payway.ToString() + "</payway>";
                }
                else
                    xmlData += "<payway></payway>";
                if (!string.IsNullOrEmpty(output.payname))
                    xmlData += "<payname>" + XmlText(output.payname) + "</payname>";
                else
                    xmlData += "<payname></payname>";
            }
            catch { }

            xmlData += "</xml>";
            
            return xmlData;
        }
        //和包解析
        public BankParm ParseInput(string input)
        {
            // Reads the reply XML back into a BankParm. A missing element falls back to an empty
            // string, 0 or the current time. Malformed XML or an unknown TransType throws to the
            // caller.
            BankParm output = new BankParm();
            string tag = string.Empty;
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external entities or DTDs named in the text are not fetched.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(input);
            XmlNode xn = xmlDoc.SelectSingleNode("xml/TransType");
            if (xn != null)
            {
                try
                {
                    // Accepts either the numeric value written by ParseOutput or an enum name,
                    // ignoring case.
                    TransType lv_transList = (TransType)(Enum.Parse(typeof(TransType), xn.InnerText, true));
                    output.TransType =lv_transList;
                }
                catch
                {
                    throw new Exception("交易类型不正确！");
                }
            }
            xn = xmlDoc.SelectSingleNode("xml/FlowNo");
            if (xn != null)
                output.FlowNo = xn.InnerText;
            else
                output.FlowNo = string.Empty;

            xn = xmlDoc.SelectSingleNode("xml/CardNo");
            if (xn != null)
                output.CardNo = xn.InnerText;
            else
                output.CardNo = string.Empty;

            xn = xmlDoc.SelectSingleNode("xml/Amount");
            if (xn != null)
                decimal.TryParse(xn.InnerText, out output.Amount);
            else
                output.Amount = 0;

            xn = xmlDoc.SelectSingleNode("xml/RealAmount");//实际支付金额
            if (xn != null)
                decimal.TryParse(xn.InnerText, out output.RealAmount);
            else
                output.RealAmount = 0;

            xn = xmlDoc.SelectSingleNode("xml/DiscountAmount");//优惠金额
            if (xn != null)
                decimal.TryParse(xn.InnerText, out output.DiscountAmount);
            else
                output.DiscountAmount = 0;

            xn = xmlDoc.SelectSingleNode("xml/ReferenceNO");
            if (xn != null)
                output.ReferenceNo = xn.InnerText;
            else
                output.ReferenceNo = string.Empty;

            xn = xmlDoc.SelectSingleNode("xml/OperID");
            if (xn != null)
                output.OperID = xn.InnerText;
            else
                output.OperID = string.Empty;

            xn = xmlDoc.SelectSingleNode("xml/OperName");
            if (xn != null)
                output.OperName = xn.InnerText;
            else
                output.OperName = string.Empty;

            xn = xmlDoc.SelectSingleNode("xml/OperDate");
            if (xn != null)
            {
                // A missing or unreadable date becomes the current time rather than an error.
                if (!DateTime.TryParse(xn.InnerText, out output.OperDate))
                    output.OperDate = DateTime.Now;
            }
            else
                output.OperDate = DateTime.Now;

            xn = xmlDoc.SelectSingleNode("xml/PosID");
            if (xn != null)
                output.PosID = xn.InnerText;
            else
                output.PosID = string.Empty;

            xn = xmlDoc.SelectSingleNode("xml/PrintFile");
            if (xn != null)
                output.PrintFile = xn.InnerText;
            else
                output.PrintFile = string.Empty;

            xn = xmlDoc.SelectSingleNode("xml/TerminalNo");
            if (xn != null)
                output.TerminalNo = xn.InnerText;
            else
                output.TerminalNo = string.Empty;

            xn = xmlDoc.SelectSingleNode("xml/MerchantNo");
            if (xn != null)
                output.MerchantNo = xn.InnerText;
            else
                output.MerchantNo = string.Empty;

            xn = xmlDoc.SelectSingleNode("xml/MessageText");
            if (xn != null)
                output.MessageText = xn.InnerText;
            else
                output.MessageText = string.Empty;

            xn = xmlDoc.SelectSingleNode("xml/Memo");
            if (xn != null)
                output.Memo = xn.InnerText;
            else
                output.Memo = string.Empty;

            xn = xmlDoc.SelectSingleNode("xml/VoucherNo");
            if (xn != null)
                output.VoucherNo = xn.InnerText;
            else
                output.VoucherNo = string.Empty;

            try
            {
                xn = xmlDoc.SelectSingleNode("xml/payway");
                if (xn != null)
                {
                    string strtype = xn.InnerText;

                    // Enum.Parse is case-sensitive here. Empty or unknown text throws, and the
                    // exception is swallowed, leaving payway at the value a new BankParm starts
                    // with.
                    output.payway = (UnionPayType)(Enum.Parse(typeof(UnionPayType), strtype));

                }
            }
            catch (Exception)
            {

            }


            //auto的4个参数有时不传
            try
            {

                xn = xmlDoc.SelectSingleNode("xml/AutoFlag");
                if (xn != null)
                    output.AutoFlag = xn.InnerText;
                else
                    output.AutoFlag = string.Empty;

                xn = xmlDoc.SelectSingleNode("xml/AutoParam");
                if (xn != null)
                    output.AutoParam = xn.InnerText;
                else
                    output.AutoParam = string.Empty;

                xn = xmlDoc.SelectSingleNode("xml/AutoType");
                if (xn != null)
                    output.AutoType = xn.InnerText;
                else
                    output.AutoType = string.Empty;
            }
            catch
            {
            }

            // Response is read last; missing or non-numeric text gives 0, which Pay treats as
            // failure.
            xn = xmlDoc.SelectSingleNode("xml/Response");
            if (xn != null)
            {
                int lv_Result = 0;
                if (!int.TryParse(xn.InnerText, out lv_Result))
                { output.Response = 0; }
                else
                { output.Response = lv_Result; }
            }
            else
            {
                output.Response = 0;
            }

            return output;
        }
        
    }

}

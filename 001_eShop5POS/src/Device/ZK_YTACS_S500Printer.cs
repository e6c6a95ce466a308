/*
 * Prints labels on a page-mode label printer through native calls exposed as static members of
 * LabelPrinter. PrepackegePrint lays out a prepackaged-goods label from the base Data, with each
 * row switched on or off by a key in the local init file. PrintLabel(LabelData) lays out an order
 * label, with rows switched by LabelPrinterSetting flags. Both follow one order: turn on the
 * driver log, run BeginPrint to create the handle and open a port, initialise, enter page mode,
 * set the area and direction, position and print each row, then print and leave page mode, wait,
 * and close the port. The printer handle field is shared across these calls, and BeginPrint sets
 * IsBreak on its reported failures.
 */
using System;
using System.Windows.Forms;
using EVMETOR.MODEL;

namespace eShop5POS.Device
{
    public class ZK_YTACS_S500Printer : LabelPrinter
    {
        /// <summary>
        /// Fixed model string handed to ZKYT_S500_PrinterCreator when the handle is created.
        /// </summary>
        private const string modelsetting = "TP805";
        /// <summary>
        /// Native handle filled by BeginPrint through a ref argument and used by every later call
        /// until PortClose.
        /// </summary>
        private IntPtr printer;
        /// <summary>
        /// Names one log file per day of RetailGlobal.DefDateTime in the log folder under the
        /// application directory; the name is fixed when the object is constructed.
        /// </summary>
        private string logPath = Application.StartupPath + "\\log\\" + String.Format("ZKYT_S500_{0}.txt", RetailGlobal.DefDateTime.ToString("yyyyMMdd"));
        public ZK_YTACS_S500Printer(LabelPrinterSetting setting)
            : base(setting)
        {
        }

        public ZK_YTACS_S500Printer(LabelPrinterSetting setting, LabelData data)
            : base(setting, data)
        {
        }

        /// <summary>
        /// Hands the work to the base class's PrintDelegate.
        /// </summary>
        public override void PrintLabel()
        {
            PrintDelegate();
        }

        public override void PrepackegePrint()
        {
            try
            {
                //设置打印日志[open：打开日志，close关闭日志，logPath日志文件路径]
                LabelPrinter.ZKYT_S500_SetLog(1, logPath);
                // BeginPrint has already shown its message on failure; the port is closed here to
                // release whatever BeginPrint opened.
                if (!BeginPrint())
                {
                    LabelPrinter.ZKYT_S500_PortClose(printer);
                    return ;
                }
                // Worked numbers: for LabelWidth 60 the area is 480 wide and starts at x 225 (480
                // × 0.46875), and left is 30 because LabelWidth / 2 uses integer division.
                int width = PrinterSetting.LabelWidth * 8;
                int height = PrinterSetting.LabelHeight * 8;
                int top = 20;
                int left = Convert.ToInt32(PrinterSetting.LabelWidth / 2);
                // Counts the rows already printed. Each later row's top is 20 + (RowHeight + 5) ×
                // lineCount, so with RowHeight 24 the third row goes at 78.
                int lineCount = 0;  //打印了多少行
                //初始化打印机
                LabelPrinter.ZKYT_S500_PrinterInitialize(printer);
                //选择页模式
                LabelPrinter.ZKYT_S500_SelectPageMode(printer);
                //设置页模式打印区域
                LabelPrinter.ZKYT_S500_SetPrintAreaInPageMode(printer, Convert.ToInt32(width * 0.46875), 0, width, height);
                //选择页模式打印方向
                LabelPrinter.ZKYT_S500_SelectPrintDirectionInPageMode(printer, 0);

                #region 品名
                // A row is printed only when its key in the pos section reads "1", and text rows
                // also need a non-empty value. The name row comes first, so it uses the starting
                // top of 20 without recomputing it.
                if (!String.IsNullOrEmpty(Data.ItemName) && Gfunc.GetLocalSysParam("pos", "lbl_ybz_itemname", "1", RetailGlobal.InitFile) == "1")
                {
                    LabelPrinter.ZKYT_S500_SetAbsolutePrintPosition(printer, left);
                    LabelPrinter.ZKYT_S500_SetAbsoluteVerticalPrintPositionInPageMode(printer, top);
                    LabelPrinter.ZKYT_S500_PrintText(printer, String.Format("品名:{0}\n", Data.ItemName), 1, 0, 0);
                    lineCount++;
                }
                #endregion
                #region 货号
                if (!String.IsNullOrEmpty(Data.ItemNo) && Gfunc.GetLocalSysParam("pos", "lbl_ybz_itemno", "1", RetailGlobal.InitFile) == "1")
                {
                    top = 20 + (PrinterSetting.RowHeight + 5) * lineCount;
                    LabelPrinter.ZKYT_S500_SetAbsolutePrintPosition(printer, left);
                    LabelPrinter.ZKYT_S500_SetAbsoluteVerticalPrintPositionInPageMode(printer, top);
                    LabelPrinter.ZKYT_S500_PrintText(printer, String.Format("货号:{0}\n", Data.ItemNo), 1, 0, 0);
                    lineCount++;
                }
                #endregion
                #region 批次号
                // The batch row shows Data.item_barcode and is gated by label_print_predate, the
                // same key that adds the two date rows below.
                if (!String.IsNullOrEmpty(Data.item_barcode) && Gfunc.GetLocalSysParam("pos", "label_print_predate", "0", RetailGlobal.InitFile) == "1")
                {
                    top = 20 + (PrinterSetting.RowHeight + 5) * lineCount;
                    LabelPrinter.ZKYT_S500_SetAbsolutePrintPosition(printer, left);
                    LabelPrinter.ZKYT_S500_SetAbsoluteVerticalPrintPositionInPageMode(printer, top);
                    LabelPrinter.ZKYT_S500_PrintText(printer, String.Format("批次:{0}\n", Data.item_barcode), 1, 0, 0);
                    lineCount++;
                }
                #endregion
                #region 重量
                // Weight is printed with three decimals and price with two here, regardless of the
                // sale price format.
                if (Gfunc.GetLocalSysParam("pos", "lbl_ybz_qty", "1", RetailGlobal.InitFile) == "1")
                {
                    top = 20 + (PrinterSetting.RowHeight + 5) * lineCount;
                    LabelPrinter.ZKYT_S500_SetAbsolutePrintPosition(printer, left);
                    LabelPrinter.ZKYT_S500_SetAbsoluteVerticalPrintPositionInPageMode(printer, top);
                    LabelPrinter.ZKYT_S500_PrintText(printer, String.Format("重量:{0}\n", Data.Weight.ToString("0.000")), 1, 0, 0);
                    lineCount++;
                }
                #endregion
                #region 单价
                if (Gfunc.GetLocalSysParam("pos", "lbl_ybz_price", "1", RetailGlobal.InitFile) == "1")
                {
                    top = 20 + (PrinterSetting.RowHeight + 5) * lineCount;
                    LabelPrinter.ZKYT_S500_SetAbsolutePrintPosition(printer, left);
                    LabelPrinter.ZKYT_S500_SetAbsoluteVerticalPrintPositionInPageMode(printer, top);
                    LabelPrinter.ZKYT_S500_PrintText(printer, String.Format("单价:{0}\n", Data.Price.ToString("0.00")), 1, 0, 0);
                    lineCount++;
                }
                #endregion
                #region 日期
                // This block prints two rows, production date and shelf life, and advances
                // lineCount after each one.
                if (Gfunc.GetLocalSysParam("pos", "label_print_predate", "0", RetailGlobal.InitFile) == "1")
                {
                    top = 20 + (PrinterSetting.RowHeight + 5) * lineCount;
                    LabelPrinter.ZKYT_S500_SetAbsolutePrintPosition(printer, left);
                    LabelPrinter.ZKYT_S500_SetAbsoluteVerticalPrintPositionInPageMode(printer, top);
                    LabelPrinter.ZKYT_S500_PrintText(printer, String.Format("生产日期:{0}\n", Data.produce_date), 1, 0, 0);
                    lineCount++;
                    top = 20 + (PrinterSetting.RowHeight + 5) * lineCount;
                    LabelPrinter.ZKYT_S500_SetAbsolutePrintPosition(printer, left);
                    LabelPrinter.ZKYT_S500_SetAbsoluteVerticalPrintPositionInPageMode(printer, top);
                    LabelPrinter.ZKYT_S500_PrintText(printer, String.Format("保质期:{0}\n", Data.valid_date), 1, 0, 0);
                    lineCount++;
                }
                #endregion
                #region 会员卡号
                if (!String.IsNullOrEmpty(Data.Card_No) && Gfunc.GetLocalSysParam("pos", "lbl_ybz_cardno", "0", RetailGlobal.InitFile) == "1")
                {
                    top = 20 + (PrinterSetting.RowHeight + 5) * lineCount;
                    LabelPrinter.ZKYT_S500_SetAbsolutePrintPosition(printer, left);
                    LabelPrinter.ZKYT_S500_SetAbsoluteVerticalPrintPositionInPageMode(printer, top);
                    LabelPrinter.ZKYT_S500_PrintText(printer, String.Format("会员卡号:{0}\n", Data.Card_No), 1, 0, 0);
                    lineCount++;
                }
                #region 会员姓名 
                if (!String.IsNullOrEmpty(Data.Card_Name) && Gfunc.GetLocalSysParam("pos", "lbl_ybz_cardname", "0", RetailGlobal.InitFile) == "1")
                {
                    top = 20 + (PrinterSetting.RowHeight + 5) * lineCount;
                    LabelPrinter.ZKYT_S500_SetAbsolutePrintPosition(printer, left);
                    LabelPrinter.ZKYT_S500_SetAbsoluteVerticalPrintPositionInPageMode(printer, top);
                    LabelPrinter.ZKYT_S500_PrintText(printer, String.Format("会员名称:{0}\n", Data.Card_Name), 1, 0, 0);
                    lineCount++;
                }
                #endregion
                #endregion
                #region 金额
                // The amount caption and value go at fixed rows one and three, 180 to the right of
                // the text column, and do not advance lineCount. With RowHeight 24 they sit at
                // tops 49 and 107.
                if (Gfunc.GetLocalSysParam("pos", "lbl_ybz_amount", "1", RetailGlobal.InitFile) == "1")
                {
                    top = 20 + (PrinterSetting.RowHeight + 5) ;
                    LabelPrinter.ZKYT_S500_SetAbsolutePrintPosition(printer, left + 180);
                    LabelPrinter.ZKYT_S500_SetAbsoluteVerticalPrintPositionInPageMode(printer, top);
                    LabelPrinter.ZKYT_S500_PrintText(printer, String.Format("金额"), 1, 0, 1);

                    top = 20 + (PrinterSetting.RowHeight + 5)*3;
                    LabelPrinter.ZKYT_S500_SetAbsolutePrintPosition(printer, left + 180);
                    LabelPrinter.ZKYT_S500_SetAbsoluteVerticalPrintPositionInPageMode(printer, top);
                    LabelPrinter.ZKYT_S500_PrintText(printer, Data.Amount.ToString("0.00"), 1, 0, 1);
                }
                #endregion
                // The barcode goes below the last text row, with a base of 60 instead of the row
                // formula's 20, at x = left × 2.5 (30 becomes 75). Convert.ToInt32 rounds a .5
                // result to the nearest even number.
                top = 60 + (PrinterSetting.RowHeight + 5) * (lineCount);
                LabelPrinter.ZKYT_S500_SetAbsolutePrintPosition(printer, Convert.ToInt32(left*2.5));
                LabelPrinter.ZKYT_S500_SetAbsoluteVerticalPrintPositionInPageMode(printer, top);
                LabelPrinter.ZKYT_S500_PrintBarCode(printer, 73, "{A" + Data.LabelCode, 1, 60, 1, 2);

                //执行打印数据并退出页模式或自动走纸，请参考指令
                LabelPrinter.ZKYT_S500_PrintAndReturnStandardMode(printer);
                // The one-second wait sits between the print command and closing the port, and it
                // blocks the calling thread for that time.
                System.Threading.Thread.Sleep(1000);
                LabelPrinter.ZKYT_S500_PortClose(printer);

                //关闭打印日志
                LabelPrinter.ZKYT_S500_SetLog(0, "");
            }
            catch (Exception ex)
            {
                // An exception skips the remaining steps, including PortClose and turning the log
                // off, and only its message is recorded.
                Gfunc.WriteErrorLog(ex.Message);
            }
        }

        /// <summary>
        /// Creates the handle, opens a port and reads the printer status. It returns true only when
        /// all three succeed and the status word is zero. Failures show a message box and set
        /// IsBreak, except for a status value that no case below names.
        /// </summary>
        private bool BeginPrint()
        {

            //初始化打印机
            if (LabelPrinter.ZKYT_S500_PrinterCreator(ref printer, modelsetting) != 0)
            {
                MessageBox.Show("打印机初始化失败",RetailGlobal.AppTitle,MessageBoxButtons.OK,MessageBoxIcon.Information);
                IsBreak = true;
                return false;
            }

            // The serial port is tried only when the USB open returns nonzero, because || stops at
            // the first success; either success leads to the code page call.
            if (LabelPrinter.ZKYT_S500_PortOpen(printer, "USB") == 0 || LabelPrinter.ZKYT_S500_PortOpen(printer, "COM3, BAUDRATE_38400") == 0)
            {
                // 设置中文模式
                LabelPrinter.ZKYT_S500_SetCodePage(printer, 0, 0);
            }
            else
            {
                MessageBox.Show("打印机打开失败",RetailGlobal.AppTitle,MessageBoxButtons.OK,MessageBoxIcon.Information);
                IsBreak = true;
                return false;
            }

            UInt32 status = 0;
            int ret = 0;

            // A zero return means the status word was read, and a zero status word lets printing
            // go ahead.
            ret = LabelPrinter.ZKYT_S500_GetPrinterState(printer, ref status);

            if (ret == 0)
            {
                if (status != 0)
                {
                    // Each case matches a single bit. A status with several bits set, such as 0x3,
                    // matches none, so false is returned with no message and without setting
                    // IsBreak.
                    switch (status)
                    {
                        case 0x00000001: //纸尽
                            MessageBox.Show("打印机缺纸",RetailGlobal.AppTitle,MessageBoxButtons.OK,MessageBoxIcon.Information);
                            IsBreak = true;
                            break;
                        case 0x00000002: //开盖
                            MessageBox.Show("打印机上盖打开",RetailGlobal.AppTitle,MessageBoxButtons.OK,MessageBoxIcon.Information);
                            IsBreak = true;
                            break;
                        case 0x00000004: //纸将尽
                            MessageBox.Show("打印机纸将尽",RetailGlobal.AppTitle,MessageBoxButtons.OK,MessageBoxIcon.Information);
                            IsBreak = true;
                            break;
                        case 0x00000020: //获取状态失败
                            MessageBox.Show("打印机获取状态时出错",RetailGlobal.AppTitle,MessageBoxButtons.OK,MessageBoxIcon.Information);
                            IsBreak = true;
                            break;
                        case 0x00000040: //端口未打开
                            MessageBox.Show("打印机端口未打开",RetailGlobal.AppTitle,MessageBoxButtons.OK,MessageBoxIcon.Information);
                            IsBreak = true;
                            break;
                        case 0x00000080:
                            MessageBox.Show("打印机离线",RetailGlobal.AppTitle,MessageBoxButtons.OK,MessageBoxIcon.Information);
                            IsBreak = true;
                            break;
                    }
                    return false;
                }
            }
            else
            {
                MessageBox.Show("打印机打开失败",RetailGlobal.AppTitle,MessageBoxButtons.OK,MessageBoxIcon.Information);
                IsBreak = true;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Lays out an order label. A row prints only when its LabelPrinterSetting flag is on and
        /// its value is present; each row uses the current top, and top then moves on to the next
        /// row.
        /// </summary>
        public override void PrintLabel(LabelData label)
        {
            //设置打印日志[open：打开日志，close关闭日志，logPath日志文件路径]
            LabelPrinter.ZKYT_S500_SetLog(1, logPath);
            // BeginPrint runs outside the try block here, so an exception it throws is not caught
            // by this method.
            if (!BeginPrint())
            {
                LabelPrinter.ZKYT_S500_PortClose(printer);
                return ;
            }
            try
            {
                int width = PrinterSetting.LabelWidth * 8;
                int height = PrinterSetting.LabelHeight * 8;
                int top = 20;
                int left = Convert.ToInt32(PrinterSetting.LabelWidth / 2);
                // Starts at 1 because top is recomputed for the next row after each row prints:
                // the first row uses top 20, and after it top becomes 20 + (RowHeight + 5) × 1.
                int lineCount = 1;//需要打印的行数
                string lineValue = string.Empty;//需要打印的文本
                //初始化打印机
                LabelPrinter.ZKYT_S500_PrinterInitialize(printer);

                //选择页模式
                LabelPrinter.ZKYT_S500_SelectPageMode(printer);

                //设置页模式打印区域
                LabelPrinter.ZKYT_S500_SetPrintAreaInPageMode(printer, Convert.ToInt32(width * 0.46875), 0, width, height);

                //选择页模式打印方向
                LabelPrinter.ZKYT_S500_SelectPrintDirectionInPageMode(printer, 0);

                #region 计算并打印品名
                if (LabelPrinterSetting.ItemNameVisible && !string.IsNullOrEmpty(label.ItemName))
                {
                    LabelPrinter.ZKYT_S500_SetAbsolutePrintPosition(printer, left);
                    LabelPrinter.ZKYT_S500_SetAbsoluteVerticalPrintPositionInPageMode(printer, top);
                    // The name is followed by two spaces and PCNo/TotalPC, for example "Tea  2/3".
                    LabelPrinter.ZKYT_S500_PrintText(printer, String.Format("{0}  {1}", label.ItemName, String.Format("{0}/{1}", label.PCNo, label.TotalPC) + "\n"), 0, 0, 0);
                    top = 20 + (PrinterSetting.RowHeight + 5) * lineCount;
                    lineCount++;
                }
                #endregion
                #region 计算并打印单号
                // Only the last four characters of PayNo are shown, so "X123456" gives "3456"; a
                // PayNo shorter than four characters prints no row.
                if (LabelPrinterSetting.SheetNoVisible && !string.IsNullOrEmpty(label.PayNo) && label.PayNo.Length >= 4)
                {
                    lineValue = String.Format("单号:{0}\n", label.PayNo.Substring(label.PayNo.Length - 4, 4));
                }
                if (lineValue.Length > 0)
                {
                    LabelPrinter.ZKYT_S500_SetAbsolutePrintPosition(printer, left);
                    LabelPrinter.ZKYT_S500_SetAbsoluteVerticalPrintPositionInPageMode(printer, top);
                    LabelPrinter.ZKYT_S500_PrintText(printer, lineValue, 0, 0, 0);
                    top = 20 + (PrinterSetting.RowHeight + 5) * lineCount;
                    lineCount++;
                }
                #endregion
                #region 计算批次号
                // Clearing lineValue keeps the sheet-number text out of the price row, which
                // appends to lineValue with +=.
                lineValue = string.Empty;
                if (lineValue.Length > 0)
                {
                    LabelPrinter.ZKYT_S500_SetAbsolutePrintPosition(printer, left);
                    LabelPrinter.ZKYT_S500_SetAbsoluteVerticalPrintPositionInPageMode(printer, top);
                    LabelPrinter.ZKYT_S500_PrintText(printer, lineValue, 0, 0, 0);
                    top = 20 + (PrinterSetting.RowHeight + 5) * lineCount;
                    lineCount++;
                }
                #endregion
                #region 计算并打印日期
                if (LabelPrinterSetting.DateVisible)
                {
                    LabelPrinter.ZKYT_S500_SetAbsolutePrintPosition(printer, left);
                    LabelPrinter.ZKYT_S500_SetAbsoluteVerticalPrintPositionInPageMode(printer, top);
                    // Writes the date as yyMMdd from BillDate, followed by the current clock's
                    // hour and minute without zero padding, so 9:05 prints as 9:5.
                    LabelPrinter.ZKYT_S500_PrintText(printer, String.Format("{0}{1}{2} {3}:{4}\n", label.BillDate.Year.ToString().Substring(2), label.BillDate.Month.ToString().PadLeft(2, '0'), label.BillDate.Day.ToString().PadLeft(2, '0'), DateTime.Now.Hour.ToString(), DateTime.Now.Minute), 0, 0, 0);
                    top = 20 + (PrinterSetting.RowHeight + 5) * lineCount;
                    lineCount++;
                }
                #endregion
                #region 计算并打印单价
                // A SuitFlag of "N" suppresses the price row.
                if (LabelPrinterSetting.PriceVisible && label.SuitFlag != "N")
                {
                    lineValue += String.Format("单价:{0}\n", label.Price.ToString("0.00"));
                }
                if (lineValue.Length > 0)
                {
                    LabelPrinter.ZKYT_S500_SetAbsolutePrintPosition(printer, left);
                    LabelPrinter.ZKYT_S500_SetAbsoluteVerticalPrintPositionInPageMode(printer, top);
                    LabelPrinter.ZKYT_S500_PrintText(printer, lineValue, 0, 0, 0);
                    top = 20 + (PrinterSetting.RowHeight + 5) * lineCount;
                    lineCount++;
                }
                #endregion
                #region 计算并打印支付方式
                if (LabelPrinterSetting.MethodVisible && !string.IsNullOrEmpty(label.ZFDetail))
                {
                    LabelPrinter.ZKYT_S500_SetAbsolutePrintPosition(printer, left);
                    LabelPrinter.ZKYT_S500_SetAbsoluteVerticalPrintPositionInPageMode(printer, top);
                    LabelPrinter.ZKYT_S500_PrintText(printer, label.ZFDetail + "\n", 0, 0, 0);
                    top = 20 + (PrinterSetting.RowHeight + 5) * lineCount;
                    lineCount++;
                }
                #endregion
                #region 计算并打印分公司
                if (LabelPrinterSetting.BranchVisible && !string.IsNullOrEmpty(label.CompanyName))
                {
                    LabelPrinter.ZKYT_S500_SetAbsolutePrintPosition(printer, left);
                    LabelPrinter.ZKYT_S500_SetAbsoluteVerticalPrintPositionInPageMode(printer, top);
                    // BranchHeadTitle is placed before the company name on the same row.
                    LabelPrinter.ZKYT_S500_PrintText(printer, LabelPrinterSetting.BranchHeadTitle + label.CompanyName + "\n", 0, 0, 0);
                    top = 20 + (PrinterSetting.RowHeight + 5) * lineCount;
                    lineCount++;
                }
                #endregion
                #region 计算并打印分公司电话
                if (LabelPrinterSetting.BranchTelVisible && !string.IsNullOrEmpty(label.BranchTel))
                {
                    LabelPrinter.ZKYT_S500_SetAbsolutePrintPosition(printer, left);
                    LabelPrinter.ZKYT_S500_SetAbsoluteVerticalPrintPositionInPageMode(printer, top);
                    LabelPrinter.ZKYT_S500_PrintText(printer, label.BranchTel + "\n", 0, 0, 0);
                    top = 20 + (PrinterSetting.RowHeight + 5) * lineCount;
                    lineCount++;
                }
                #endregion
                //执行打印数据并退出页模式或自动走纸，请参考指令
                LabelPrinter.ZKYT_S500_PrintAndReturnStandardMode(printer);
                System.Threading.Thread.Sleep(1000);
                LabelPrinter.ZKYT_S500_PortClose(printer);
            }
            catch (Exception ex)
            {
                // Errors are logged and reported in a message box; the SetLog(0) call after the
                // try block runs in both cases.
                Gfunc.WriteErrorLog(ex.Message);
                MessageBox.Show("打印异常", RetailGlobal.AppTitle);
            }
            //关闭打印日志
            LabelPrinter.ZKYT_S500_SetLog(0, "");
        }
    }
}

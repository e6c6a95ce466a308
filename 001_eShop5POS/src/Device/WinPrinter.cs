/*
 * Prints a POS receipt on a Windows printer with System.Drawing.Printing by attaching a chain of
 * PrintPage handlers to one PrintDocument, and the handlers share cursor and flag fields. The
 * list-based PrintOut chooses the handlers from global settings and from the image entries passed
 * with the lines, then gives them to the handler-based PrintOut, which sets up the document and
 * prints it. On every page the handlers run in the order they were added: a one-time logo and
 * serial-number code at the top, then one of three text layouts, then coupons and bottom images
 * that draw only after the text handler has marked the last page. The text handlers record where
 * the text ended and how tall the trailing blank lines are, so later handlers can place images in
 * that space. All of this state lives in instance fields, so calls on one instance must not
 * overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using eShop5POS.MODEL;
using eShop5POS.Common;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS.Device
{
    /// <summary>
    /// Holds the layout state that the PrintPage handlers read and write. PrintOut resets the line
    /// lists, flags and top offsets before each job, while _bottomImagePrintY and _lastFontHeight
    /// are only overwritten as pages are drawn.
    /// </summary>
    public class WinPrinter
    {
        /// <summary>
        /// The same list object the caller passed in. The default text handler removes printed
        /// lines from its front, so the caller's list shrinks during a multi-page job.
        /// </summary>
        private List<t_pos_printer_out> _listPrint;
        /// <summary>
        /// Image entries passed with the receipt. The member-code and e-receipt handlers look them
        /// up again by Key at print time.
        /// </summary>
        private List<t_pos_printer_qrcode> _listPrintQRCode;
        /// <summary>
        /// Path of the logo image, taken from the xp_logo_print entry; _bImageAddr is the path from
        /// the xp_bimage_print entry.
        /// </summary>
        private string _logoAddr = "";
        private string _bImageAddr = "";
        /// <summary>
        /// Y position where the printed content currently ends. The text handlers set it, and each
        /// coupon or bottom-image handler moves it down, so those images stack under the text in
        /// subscription order.
        /// </summary>
        private float _bottomImagePrintY = 0f;
        /// <summary>
        /// Offset added to the text start on the first page only. The logo handler sets it just
        /// below the logo, and the serial-code handler pushes it below the code.
        /// </summary>
        private float _topImageHeight = 0f;
        /// <summary>
        /// Size bounds for the shared scaling rule in every image handler. They are read at draw
        /// time, so whichever PrintOut branch or handler assigned them last decides how an image is
        /// scaled.
        /// </summary>
        private int _imageMaxWidth;
        private int _imageMaxHeight;
        private int _imageMinWidth;
        private int _imageMinHeight;
        /// <summary>
        /// Bottom of the logo (logo height plus 5). It is kept apart because the serial-code
        /// handler draws at this Y after _topImageHeight has already been replaced.
        /// </summary>
        private float _topImageHeightNew = 0f;
        /// <summary>
        /// Coupons to print under the text. Rows must supply memo, gift_money, giftcert_no and
        /// cert_type, plus giftcert_day, week or consume_amt when the matching print option is on.
        /// PrintOut clears the table after printing when coupon printing is enabled.
        /// </summary>
        public DataTable Coupon = new DataTable();
        /// <summary>
        /// Text encoded by the serial-code handler. PrintOut overwrites it only when a matching
        /// line is found; otherwise the value from construction or from an earlier receipt stays.
        /// </summary>
        public string flowNoCode = "000000000000000000";
        /// <summary>
        /// Height of the last drawn line whose text is exactly "\r\n" or ".". Bottom handlers
        /// multiply it by NumPrinterNL to step back over the trailing blank lines before placing an
        /// image.
        /// </summary>
        private float _lastFontHeight = 0f;
        /// <summary>
        /// isLogoPrinted and isFlowNoCodePrinted make the top handlers draw once per job.
        /// isFirstPagePrinted turns true after the first page, so later pages skip the top offset.
        /// isLastPagePrinted is set by the text handler on the final page and gates every bottom
        /// handler.
        /// </summary>
        private bool isLogoPrinted;
        private bool isFlowNoCodePrinted;
        private bool isFirstPagePrinted;
        private bool isLastPagePrinted;
        /// <summary>
        /// Lines per page for the default text handler. It is read from the global once, when the
        /// instance is created, and 0 is mapped to 150.
        /// </summary>
        private int pageCount = RetailGlobal.PrintPageCount == 0 ? 150 : RetailGlobal.PrintPageCount;

        //打印行数
        public int rowint = 0;
        //是否当前行打印完成
        private bool IsPagePrint = false;

        private int count;

        private bool IsLastPage = true;

        [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
        private static extern int GetDeviceCaps(IntPtr hdc, int Index);

        /// <summary>
        /// 执行打印(常规打印)
        /// </summary>
        /// <param name="printerName">打印机名</param>
        /// <param name="listPrint">打印列表</param>
        /// <param name="listPrintQRCode">打印二维码列表，此不为空时，则会在底部打印二维码图片</param>
        public void PrintOut(string printerName, List<t_pos_printer_out> listPrint, List<t_pos_printer_qrcode> listPrintQRCode = null)
        {
            // Default bounds for the logo, serial code and coupon images. These locals shadow the
            // fields of the same names, which is why the assignments below go through this.
            int _imageMaxWidth = 185;
            int _imageMaxHeight = 185;
            int _imageMinWidth = 72;
            int _imageMinHeight = 72;
            this._imageMaxWidth = _imageMaxWidth;
            this._imageMaxHeight = _imageMaxHeight;
            this._imageMinWidth = _imageMinWidth;
            this._imageMinHeight = _imageMinHeight;

            // Returns before any list or flag is touched when the line list is null or empty or
            // the printer name is empty; only the bounds above have changed by then.
            if (listPrint == null) return;
            if (listPrint.Count == 0) return;
            if (string.IsNullOrEmpty(printerName)) return;

            // Only the reference is stored, so the handlers work on the caller's list itself.
            _listPrint = listPrint;
            _listPrintQRCode = listPrintQRCode;
            // Each receipt starts again from its first line and first page.
            rowint = 0;
            // _lastFontHeight is not reset here, so it keeps its previous value if no line of this
            // receipt is exactly "\r\n" or ".". _bottomImagePrintY is set by the text handler
            // before any bottom handler reads it.
            isLogoPrinted = isFlowNoCodePrinted = isFirstPagePrinted = isLastPagePrinted = false;
            _topImageHeight = _topImageHeightNew = 0f;

            // Handlers are attached to PrintPage in the order of this list, and PrintDocument
            // calls them in that order on every page, so the order built below is also the drawing
            // order.
            List<PrintPageEventHandler> listPrintPageHandler = new List<PrintPageEventHandler>();

            // Only the height is set, in the hundredths of an inch that PaperSize uses. A receipt
            // with any line containing the stock-print marker gets the 9999 height; all others get
            // 5000.
            PaperSize paperSize = new PaperSize();
            paperSize.PaperName = "Custom";
            t_pos_printer_out xp_kc_mark_print = listPrint.Find(t => t.Text.Contains("库存打印"));//判断当前的打印是否为库存打印
            if (xp_kc_mark_print != null)
            {
                paperSize.Height = 9999;
            }
            else
            {
                paperSize.Height = 5000;
            }
            // 1、外部图片打印事件
            if (RetailGlobal.PosPrinter.IsWindowPrinter && listPrint.Count > 1)
            {
                if (listPrintQRCode != null)
                {
                    t_pos_printer_qrcode qrcode = listPrintQRCode.Find(c => c.Key == "xp_logo_print");
                    if (qrcode != null && !string.IsNullOrEmpty(qrcode.Addr) && System.IO.File.Exists(qrcode.Addr))
                    {
                        // The logo entry's own bounds replace the defaults. A bottom-image entry
                        // found later overwrites them again.
                        this._imageMaxWidth = qrcode.MaxWidth;
                        this._imageMaxHeight = qrcode.MaxHeight;
                        this._imageMinWidth = qrcode.MinWidth;
                        this._imageMinHeight = qrcode.MinHeight;

                        this._logoAddr = qrcode.Addr;
                        listPrintPageHandler.Add(new PrintPageEventHandler(PrintTopImageEventHandler));
                    }
                }
            }

            // 2、流水号二维码打印事件
            if (RetailGlobal.PrintSheetNoCode != 0 && listPrint.Count > 1)
            {
                // Scans from the top and stops at the first matching line. A line carrying the
                // kitchen-print marker ends the scan, so nothing on or after that line is used.
                foreach (t_pos_printer_out l in listPrint)
                {
                    if (l.Text.IndexOf("厨房打印") >= 0)
                    {
                        break;
                    }
                    if (l.Text.IndexOf("流水号") >= 0)
                    {
                        // The trimmed line must contain ':' or '：', because the code takes the
                        // part after the first colon; without one, Split gives a single element
                        // and [1] throws.
                        flowNoCode = l.Text.Trim().Split(':', '：')[1];
                        break;
                    }

                    // Order-number lines follow the same colon rule as the serial-number lines.
                    if (l.Text.IndexOf("单号") >= 0)
                    {
                        flowNoCode = l.Text.Trim().Split(':', '：')[1];
                        break;
                    }
                    // 19 characters are taken from index 3, so a line containing "NO" matches
                    // only when its trimmed text is at least 22 characters long; a shorter one is
                    // passed over. The earlier checks take priority.
                    if (l.Text.IndexOf("NO") >= 0 && l.Text.Trim().Length >= 22)
                    {
                        flowNoCode = l.Text.Trim().Substring(3, 19);
                        break;
                    }
                }

                // Skips the code when the matched line had nothing after its colon, because
                // flowNoCode is then empty.
                if (!string.IsNullOrEmpty(flowNoCode))
                {
                    listPrintPageHandler.Add(new PrintPageEventHandler(PrintFlowNoCodeEventHandler));
                }
            }


            // Exactly one text handler is added. PrintMorePage wins over IsBlackPrint, and the
            // default handler is used when neither is set.
            if (RetailGlobal.PrintMorePage)
            {
                listPrintPageHandler.Add(new PrintPageEventHandler(PrintPageEventHandler2));
            }
            else if (RetailGlobal.IsBlackPrint)
            {
                listPrintPageHandler.Add(new PrintPageEventHandler(PrintPageEventHandler3));
            }
            else
            {
                // 3、打印事件
                listPrintPageHandler.Add(new PrintPageEventHandler(PrintPageEventHandler));
            }
            // The coupon handler sits right after the text handler, so coupons start at the end of
            // the text. The member, e-receipt and bottom images added later then stack below them.
            if (RetailGlobal.PrtGiftCert)
            {
                listPrintPageHandler.Add(new PrintPageEventHandler(PrintGiftCertEventHandler));
            }
            // 4、加入plusvip图片二维码打印


            if (RetailGlobal.PosPrinter.IsWindowPrinter && listPrint.Count > 1)
            {
                if (listPrintQRCode != null)
                {
                    // The member QR code is subscribed only when its entry has a path to an
                    // existing file. The handler relies on this when it loads the image.
                    t_pos_printer_qrcode qrcode = listPrintQRCode.Find(c => c.Key == "plus_vip_qrcode");
                    if (qrcode != null && !string.IsNullOrEmpty(qrcode.Addr) && System.IO.File.Exists(qrcode.Addr))
                    {
                        listPrintPageHandler.Add(new PrintPageEventHandler(PrintPlusVipImageEventHandler));
                    }
                }
            }

            // 5、底部电子小票打印事件
            if (RetailGlobal.PosPrinter.IsWindowPrinter && listPrint.Count > 1)
            {
                if (listPrintQRCode != null)
                {
                    // The e-receipt code follows the same rule, keyed by xp_ticket_print.
                    t_pos_printer_qrcode qrcode = listPrintQRCode.Find(c => c.Key == "xp_ticket_print");
                    if (qrcode != null && !string.IsNullOrEmpty(qrcode.Addr) && System.IO.File.Exists(qrcode.Addr))
                    {
                        listPrintPageHandler.Add(new PrintPageEventHandler(PrintEleTicketImageEventHandler));
                    }
                }
            }

            if (RetailGlobal.PosPrinter.IsWindowPrinter && listPrint.Count > 1)
            {
                if (listPrintQRCode != null)
                {
                    t_pos_printer_qrcode qrcode = listPrintQRCode.Find(c => c.Key == "xp_bimage_print");
                    if (qrcode != null && !string.IsNullOrEmpty(qrcode.Addr) && System.IO.File.Exists(qrcode.Addr))
                    {
                        // This overwrites the bounds taken from the logo entry. The logo and
                        // serial-code handlers run after PrintOut has finished, so when both
                        // entries exist they scale with the bottom image's bounds.
                        this._imageMaxWidth = qrcode.MaxWidth;
                        this._imageMaxHeight = qrcode.MaxHeight;
                        this._imageMinWidth = qrcode.MinWidth;
                        this._imageMinHeight = qrcode.MinHeight;

                        this._bImageAddr = qrcode.Addr;
                        listPrintPageHandler.Add(new PrintPageEventHandler(PrintBottomImageEventHandler));
                    }
                }
            }
            // Print runs synchronously inside this call, so the coupon table can be cleared right
            // after it. Printing errors do not reach the caller; the overload shows them in a
            // message box.
            PrintOut(printerName, listPrintPageHandler, paperSize);
            if (RetailGlobal.PrtGiftCert && Coupon != null)
                Coupon.Clear();
        }

        /// <summary>
        /// 执行打印(公共事件，可自定义打印事件)
        /// </summary>
        /// <param name="printerName">打印机名</param>
        /// <param name="listPrintPageHandler">自定义打印事件集合</param>
        /// <param name="paperSize">自定义纸张大小</param>
        public void PrintOut(string printerName, List<PrintPageEventHandler> listPrintPageHandler, PaperSize paperSize = null)
        {
            try
            {
                // The dialog is only given the document and then disposed. It is never shown, and
                // pages go straight to the named printer.
                PrintDialog pd = new PrintDialog();
                PrintDocument pdoc = new System.Drawing.Printing.PrintDocument();
                pdoc.DocumentName = "POS小票";//向打印机发送的文档的名称
                pdoc.PrinterSettings.PrinterName = printerName;//要使用的打印机的名称
                pdoc.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);//创建一个具有给定左、右、上和下边距的新边距对象
                pdoc.PrintController = new StandardPrintController();//指定用于打印文档的PrintController

                // The custom paper size is skipped when the printer name contains the PDF printer
                // name checked here. A null paperSize leaves the printer's own default.
                if (paperSize != null && !printerName.Contains("Foxit Reader PDF Printer"))
                {
                    pdoc.DefaultPageSettings.PaperSize = paperSize;
                    pdoc.PrinterSettings.DefaultPageSettings.PaperSize = paperSize;
                }

                // With a null or empty handler list, Print still runs, and nothing is drawn.
                if (listPrintPageHandler != null && listPrintPageHandler.Count > 0)
                {
                    foreach (var p in listPrintPageHandler)
                    {
                        pdoc.PrintPage += new PrintPageEventHandler(p);
                    }
                }
                pd.Document = pdoc;
                // Print keeps raising PrintPage until HasMorePages is false after all handlers
                // have run for a page. Only the text handlers set that property.
                pdoc.Print();
                pdoc.Dispose();
                pd.Dispose();

            }
            catch (InvalidPrinterException ex)
            {
                // An invalid printer name ends up here. Any other failure, including one thrown
                // from a PrintPage handler, goes to the general catch, which shows the message the
                // same way.
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        #region 内置事件方法


        /// <summary>
        /// 打印LOGO图片
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        private void PrintTopImageEventHandler(object obj, PrintPageEventArgs e)
        {
            // Runs on every page but draws the logo only on the first one.
            if (isLogoPrinted)
            {
                return;
            }

            int imageWidth = 0;
            int imageHeight = 0;

            Image img = Image.FromFile(_logoAddr);
            int width = img.Width;
            int height = img.Height;
            // Keeps the image size when both sides are within bounds. Otherwise it scales by the
            // longer side (width for square or landscape images, height for portrait), and the
            // other side changes by the same relative amount rounded to two decimals. For example,
            // a 300x150 image with max width 185 gets ratio round(115/300, 2) = 0.38 and height
            // 150 - 57 = 93.
            if (width >= _imageMinWidth && width <= _imageMaxWidth && height >= _imageMinHeight && height <= _imageMaxHeight)
            {
                imageWidth = width;
                imageHeight = height;
            }
            else if (width >= height)
            {
                // If the longer side is already in range, the image keeps its size even when the
                // shorter side is outside its bounds.
                if (width >= _imageMinWidth && width <= _imageMaxWidth)
                {
                    imageWidth = width;
                    imageHeight = height;
                }
                else if (width < _imageMinWidth)
                {
                    // Example: a 50x40 image with min width 72 gets ratio round(22/50, 2) = 0.44
                    // and height 40 + round(17.6) = 58.
                    imageWidth = _imageMinWidth;
                    decimal ratio = Math.Round(Convert.ToDecimal(_imageMinWidth - width) / Convert.ToDecimal(width), 2);
                    imageHeight = height + Convert.ToInt32(height * ratio);
                }
                else if (width > _imageMaxWidth)
                {
                    imageWidth = _imageMaxWidth;
                    decimal ratio = Math.Round(Convert.ToDecimal(width - _imageMaxWidth) / Convert.ToDecimal(width), 2);
                    imageHeight = height - Convert.ToInt32(height * ratio);
                }
            }
            else if (width < height)
            {
                // Portrait images follow the same three cases, driven by height instead of width.
                if (height >= _imageMinHeight && height <= _imageMaxHeight)
                {
                    imageWidth = width;
                    imageHeight = height;
                }
                else if (height < _imageMinHeight)
                {
                    imageHeight = _imageMinHeight;
                    decimal ratio = Math.Round(Convert.ToDecimal(_imageMinHeight - height) / Convert.ToDecimal(height), 2);
                    imageWidth = width + Convert.ToInt32(width * ratio);
                }
                else if (height > _imageMaxHeight)
                {
                    imageHeight = _imageMaxHeight;
                    decimal ratio = Math.Round(Convert.ToDecimal(height - _imageMaxHeight) / Convert.ToDecimal(height), 2);
                    imageWidth = width - Convert.ToInt32(width * ratio);
                }
            }

            // Gives the left offset that centres the image within the printed line width.
            int wPixels = MillimetersToPixelsWidth(imageWidth);
            // Text on the first page starts 5 units below the logo. _topImageHeightNew keeps the
            // logo's bottom for the serial-code handler, which runs next.
            _topImageHeight = imageHeight + 5;
            _topImageHeightNew = _topImageHeight;
            // The whole source image is stretched into a rectangle of the scaled size at the top
            // margin.
            Rectangle logo = new Rectangle(wPixels, e.MarginBounds.Y, imageWidth, imageHeight);
            e.Graphics.DrawImage(img, logo, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);
            isLogoPrinted = true;
        }

        private void PrintPageEventHandler(object obj, PrintPageEventArgs e)
        {
            // Decides the page break before drawing. With more than pageCount lines left, another
            // page follows; otherwise this is the last page, and the flag is set now so the bottom
            // handlers, which run after this one on the same page, will draw. Example with
            // pageCount 150 and 320 lines: the pages draw 150, 150 and 20 lines.
            if (_listPrint.Count > pageCount)
            {
                e.HasMorePages = true;
            }
            else
            {
                isLastPagePrinted = true;     // 标记是否最后一页
                e.HasMorePages = false;
            }
            // Only the first page is shifted down by the logo and serial-code height; later pages
            // start at the margin.
            float y = e.MarginBounds.Y + _topImageHeight;
            if (isFirstPagePrinted)            // 如果是第一页，则不计算图片高度
                y = e.MarginBounds.Y;
            for (int i = 0; i < _listPrint.Count; i++)
            {
                // BigFont lines use 1.5 times the global font size, in the global font.
                var fontsize = RetailGlobal.FontSize * (_listPrint[i].BigFont ? 1.5 : 1);
                var f = (float)fontsize;
                using (Font printFont = new Font(RetailGlobal.FontName, f, FontStyle.Regular))
                {
                    e.Graphics.DrawString(_listPrint[i].Text, printFont, Brushes.Black, e.MarginBounds.X, y);
                    y += printFont.GetHeight();                         // 每行的高度
                    if (_listPrint[i].Text == "\r\n" || _listPrint[i].Text == ".")
                    {
                        _lastFontHeight = printFont.GetHeight();
                    }
                }
                // After the line at index pageCount-1 is drawn, the printed lines are cut from the
                // front of the shared list, so the next page starts again at index 0 with the
                // rest. On a page with fewer lines the loop simply ends.
                if (i == (pageCount - 1))
                {
                    _listPrint.RemoveRange(0, pageCount);
                    break;
                }
            }
            _bottomImagePrintY = y;                                 // 记录打印完文本下 Y 轴位置
            // Set after the first page so that later pages skip the top offset.
            isFirstPagePrinted = true;
        }

        private void PrintPageEventHandler2(object obj, PrintPageEventArgs e)
        {
            float y = e.MarginBounds.Y + _topImageHeight;
            if (isFirstPagePrinted)            // 如果是第一页，则不计算图片高度
                y = e.MarginBounds.Y;
            // Defaults to a single page; only the overflow check below asks for another.
            e.HasMorePages = false;
            // A font size of zero or less is replaced with 10 in the global itself, so the change
            // stays for later prints.
            if (RetailGlobal.FontSize <= 0)
                RetailGlobal.FontSize = 10;
            double fontsizedouble = RetailGlobal.FontSize * (1.25);    // 计算标题字体大小   20150424修改小票打印标题字体
            float bigfontsize = (float)fontsizedouble;

            float fontheight = 0;
            // The loop starts at rowint, which carries over between pages and is set back to 0
            // by PrintOut for each receipt.
            for (int i = rowint; i < _listPrint.Count; i++)
            {
                // rowint is advanced before the line is drawn. The line that triggers a break
                // therefore counts as printed, and the next page resumes after it.
                rowint++;
                t_pos_printer_out item = _listPrint[i];

                // 计算本行打印内容
                using (Font printFont = new Font("宋体", item.BigFont ? bigfontsize : RetailGlobal.FontSize, FontStyle.Regular))
                {
                    e.Graphics.DrawString(item.Text, printFont, Brushes.Black, e.MarginBounds.X, y);
                    fontheight = printFont.GetHeight();
                    y += fontheight;
                    _bottomImagePrintY = y;
                    if (item.Text == "\r\n" || item.Text == ".")
                    {
                        _lastFontHeight = printFont.GetHeight();
                    }
                }

                // Breaks the page when the current end plus three more line heights, scaled by
                // 96/100, exceeds the printable height. Example with printable height 4800 and
                // 20-unit lines: at y 4900, 4960 x 0.96 = 4761.6 stays on the page; at y 5000,
                // 5060 x 0.96 = 4857.6 breaks.
                if ((y + fontheight * 3) * 96f / 100 > e.PageSettings.PrintableArea.Height)
                {
                    isFirstPagePrinted = true;
                    e.HasMorePages = true;
                    return;
                }
            }
            isLastPagePrinted = true;    //记录是最后一行
        }

        private void PrintPageEventHandler3(object obj, PrintPageEventArgs e)
        {
            // x and y start at the margin, and on the first page y also skips the top images.
            float x = e.MarginBounds.X;
            float y = e.MarginBounds.Y + _topImageHeight;
            if (isFirstPagePrinted)            // 如果是第一页，则不计算图片高度
                y = e.MarginBounds.Y;

            if (RetailGlobal.FontSize <= 0)
                RetailGlobal.FontSize = 10;
            double fontsizedouble = RetailGlobal.FontSize * (1.25);    // 计算标题字体大小   20150424修改小票打印标题字体
            float bigfontsize = (float)fontsizedouble;

            float fontheight = 0;
            // Every page begins with BlackPrintTop blank lines in the base font, before any
            // receipt text.
            for (int i2 = 0; i2 < RetailGlobal.BlackPrintTop; i2++)
            {
                using (Font printFont = new Font("宋体", RetailGlobal.FontSize, FontStyle.Regular))
                {
                    e.Graphics.DrawString(" ", printFont, Brushes.Black, x, y);
                    fontheight = printFont.GetHeight();
                    y += fontheight;
                    _bottomImagePrintY = y;
                }
            }

            // Resumes at rowint like the multi-page handler, and rowint is advanced before each
            // line is drawn.
            for (int i = rowint; i < _listPrint.Count; i++)
            {
                rowint++;
                t_pos_printer_out item = _listPrint[i];

                // 计算本行打印内容
                using (Font printFont = new Font("宋体", item.BigFont ? bigfontsize : RetailGlobal.FontSize, FontStyle.Regular))
                {
                    e.Graphics.DrawString(item.Text, printFont, Brushes.Black, x, y);
                    fontheight = printFont.GetHeight();
                    y += fontheight;
                    _bottomImagePrintY = y;
                    if (item.Text == "\r\n" || item.Text == ".")
                    {
                        _lastFontHeight = printFont.GetHeight();
                    }
                }

                // Same overflow test as the multi-page handler, except the reserve is
                // BlackPrintBottom line heights instead of three.
                if ((y + fontheight * RetailGlobal.BlackPrintBottom) * 96f / 100 > e.PageSettings.PrintableArea.Height)
                {
                    // Pads the page with blank lines until one more line would pass the printable
                    // height, compared here without the 96/100 scaling. It then draws the " -"
                    // marker, so every page body fills the whole printable area.
                    while (y + fontheight < e.PageSettings.PrintableArea.Height)
                    {
                        using (Font printFont = new Font("宋体", RetailGlobal.FontSize, FontStyle.Regular))
                        {
                            e.Graphics.DrawString(" ", printFont, Brushes.Black, x, y);
                            fontheight = printFont.GetHeight();
                            y += fontheight;
                        }
                    }

                    using (Font printFont = new Font("宋体", RetailGlobal.FontSize, FontStyle.Regular))
                    {
                        e.Graphics.DrawString(" -", printFont, Brushes.Black, x, y);
                        fontheight = printFont.GetHeight();
                        y += fontheight;
                    }

                    _bottomImagePrintY = y;

                    IsPagePrint = true;
                    IsLastPage = false;
                    e.HasMorePages = true;
                    isFirstPagePrinted = true;
                    return;
                }
            }
            // All remaining lines fit, so this is the last page.
            e.HasMorePages = false;

            // The last page is padded the same way and ends with a "." line instead of the " -"
            // marker.
            if (y < e.PageSettings.PrintableArea.Height)
            {
                while (y + fontheight < e.PageSettings.PrintableArea.Height)
                {
                    using (Font printFont = new Font("宋体", RetailGlobal.FontSize, FontStyle.Regular))
                    {
                        e.Graphics.DrawString(" ", printFont, Brushes.Black, x, y);
                        fontheight = printFont.GetHeight();
                        y += fontheight;
                    }
                }

                using (Font printFont = new Font("宋体", RetailGlobal.FontSize, FontStyle.Regular))
                {
                    e.Graphics.DrawString(".", printFont, Brushes.Black, x, y);
                    fontheight = printFont.GetHeight();
                    y += fontheight;
                    count = 0;
                }

                // _bottomImagePrintY now points below the padding, so bottom images on this layout
                // start near the end of the page.
                _bottomImagePrintY = y;
            }

            isLastPagePrinted = true;    //记录是最后一行
        }

        /// <summary>
        /// 打印LOGO图片
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        private void PrintBottomImageEventHandler(object obj, PrintPageEventArgs e)
        {
            // Runs only on the page where a text handler set isLastPagePrinted. Because this
            // handler is subscribed after the text handler, the flag and _bottomImagePrintY are
            // already up to date for that page.
            if (!isLastPagePrinted)
            {
                return;
            }

            float yInit = 0;
            int imageWidth = 0;
            int imageHeight = 0;

            Image img = Image.FromFile(_bImageAddr);
            int width = img.Width;
            int height = img.Height;

            // Same scaling rule as the logo handler, using whatever bounds are current at draw
            // time.
            if (width >= _imageMinWidth && width <= _imageMaxWidth && height >= _imageMinHeight && height <= _imageMaxHeight)
            {
                imageWidth = width;
                imageHeight = height;
            }
            else if (width >= height)
            {
                if (width >= _imageMinWidth && width <= _imageMaxWidth)
                {
                    imageWidth = width;
                    imageHeight = height;
                }
                else if (width < _imageMinWidth)
                {
                    imageWidth = _imageMinWidth;
                    decimal ratio = Math.Round(Convert.ToDecimal(_imageMinWidth - width) / Convert.ToDecimal(width), 2);
                    imageHeight = height + Convert.ToInt32(height * ratio);
                }
                else if (width > _imageMaxWidth)
                {
                    imageWidth = _imageMaxWidth;
                    decimal ratio = Math.Round(Convert.ToDecimal(width - _imageMaxWidth) / Convert.ToDecimal(width), 2);
                    imageHeight = height - Convert.ToInt32(height * ratio);
                }
            }
            else if (width < height)
            {
                if (height >= _imageMinHeight && height <= _imageMaxHeight)
                {
                    imageWidth = width;
                    imageHeight = height;
                }
                else if (height < _imageMinHeight)
                {
                    imageHeight = _imageMinHeight;
                    decimal ratio = Math.Round(Convert.ToDecimal(_imageMinHeight - height) / Convert.ToDecimal(height), 2);
                    imageWidth = width + Convert.ToInt32(width * ratio);
                }
                else if (height > _imageMaxHeight)
                {
                    imageHeight = _imageMaxHeight;
                    decimal ratio = Math.Round(Convert.ToDecimal(height - _imageMaxHeight) / Convert.ToDecimal(height), 2);
                    imageWidth = width - Convert.ToInt32(width * ratio);
                }
            }

            int wPixels = MillimetersToPixelsWidth(imageWidth);
            int hPixels = Convert.ToInt32(_bottomImagePrintY) - (Convert.ToInt32(_lastFontHeight) * RetailGlobal.NumPrinterNL) + 5;
            Rectangle logo = new Rectangle(wPixels, hPixels, imageWidth, imageHeight);
            e.Graphics.DrawImage(img, logo, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);

            yInit += imageHeight;

            // Draws NumPrinterNL lines in a 1-point font starting at hPixels, the last one being
            // ".". The image height and these line heights are then added to _bottomImagePrintY,
            // so a following bottom handler stacks below.
            for (int i = 0; i < RetailGlobal.NumPrinterNL; i++)
            {
                string prtstr = "\r\n";
                if (RetailGlobal.NumPrinterNL == (i + 1))  //底图二维码打印，使最后一行往上顶
                {
                    prtstr = ".";
                }
                using (Font printFont = new Font(RetailGlobal.FontName, 1f, FontStyle.Regular))
                {
                    e.Graphics.DrawString(prtstr, printFont, Brushes.Black, e.MarginBounds.X, hPixels);
                    hPixels += Convert.ToInt32(printFont.GetHeight());
                    yInit += printFont.GetHeight();
                }
            }
            _bottomImagePrintY += yInit;
        }

        /// <summary>
        /// plusvip二维码打印
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        private void PrintPlusVipImageEventHandler(object obj, PrintPageEventArgs e)
        {
            // Like the bottom image, the member code is drawn only on the last page.
            if (!isLastPagePrinted)
            {
                return;
            }
            // Looks the entry up again. PrintOut subscribes this handler only when the entry
            // exists with an existing file, and the image load below depends on that.
            t_pos_printer_qrcode qrcode = _listPrintQRCode.Find(c => c.Key == "plus_vip_qrcode");
            if (qrcode != null && !string.IsNullOrEmpty(qrcode.Addr) && System.IO.File.Exists(qrcode.Addr))
            {

                // The member code's own bounds replace the shared ones and stay in place for the
                // handlers that run after it.
                this._imageMaxWidth = qrcode.MaxWidth;
                this._imageMaxHeight = qrcode.MaxHeight;
                this._imageMinWidth = qrcode.MinWidth;
                this._imageMinHeight = qrcode.MinHeight;
            }

            float yInit = 0;
            int imageWidth = 0;
            int imageHeight = 0;

            Image img = Image.FromFile(qrcode.Addr);
            int width = img.Width;
            int height = img.Height;
            // Same scaling rule as the other image handlers.
            if (width >= _imageMinWidth && width <= _imageMaxWidth && height >= _imageMinHeight && height <= _imageMaxHeight)
            {
                imageWidth = width;
                imageHeight = height;
            }
            else if (width >= height)
            {
                if (width >= _imageMinWidth && width <= _imageMaxWidth)
                {
                    imageWidth = width;
                    imageHeight = height;
                }
                else if (width < _imageMinWidth)
                {
                    imageWidth = _imageMinWidth;
                    decimal ratio = Math.Round(Convert.ToDecimal(_imageMinWidth - width) / Convert.ToDecimal(width), 2);
                    imageHeight = height + Convert.ToInt32(height * ratio);
                }
                else if (width > _imageMaxWidth)
                {
                    imageWidth = _imageMaxWidth;
                    decimal ratio = Math.Round(Convert.ToDecimal(width - _imageMaxWidth) / Convert.ToDecimal(width), 2);
                    imageHeight = height - Convert.ToInt32(height * ratio);
                }
            }
            else if (width < height)
            {
                if (height >= _imageMinHeight && height <= _imageMaxHeight)
                {
                    imageWidth = width;
                    imageHeight = height;
                }
                else if (height < _imageMinHeight)
                {
                    imageHeight = _imageMinHeight;
                    decimal ratio = Math.Round(Convert.ToDecimal(_imageMinHeight - height) / Convert.ToDecimal(height), 2);
                    imageWidth = width + Convert.ToInt32(width * ratio);
                }
                else if (height > _imageMaxHeight)
                {
                    imageHeight = _imageMaxHeight;
                    decimal ratio = Math.Round(Convert.ToDecimal(height - _imageMaxHeight) / Convert.ToDecimal(height), 2);
                    imageWidth = width - Convert.ToInt32(width * ratio);
                }
            }

            int wPixels = MillimetersToPixelsWidth(imageWidth);
            // Same back-step over the trailing blank lines as the bottom image. The update of
            // _bottomImagePrintY at the end then places the e-receipt and bottom images below this
            // one.
            int hPixels = Convert.ToInt32(_bottomImagePrintY) - (Convert.ToInt32(_lastFontHeight) * RetailGlobal.NumPrinterNL) + 5;
            Rectangle logo = new Rectangle(wPixels, hPixels, imageWidth, imageHeight);
            e.Graphics.DrawImage(img, logo, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);

            yInit += imageHeight;
            for (int i = 0; i < RetailGlobal.NumPrinterNL; i++)
            {
                string prtstr = "\r\n";
                if (RetailGlobal.NumPrinterNL == (i + 1))  //底图二维码打印，使最后一行往上顶
                {
                    prtstr = ".";
                }
                using (Font printFont = new Font(RetailGlobal.FontName, 1f, FontStyle.Regular))
                {
                    e.Graphics.DrawString(prtstr, printFont, Brushes.Black, e.MarginBounds.X, hPixels);
                    hPixels += Convert.ToInt32(printFont.GetHeight());
                    yInit += printFont.GetHeight();
                }

            }
            _bottomImagePrintY += yInit;
        }

        private void PrintEleTicketImageEventHandler(object obj, PrintPageEventArgs e)
        {
            // Like the bottom image, the e-receipt code is drawn only on the last page.
            if (!isLastPagePrinted)
            {
                return;
            }
            // Same lookup as the member code, keyed by xp_ticket_print. PrintOut subscribes this
            // handler only when that file exists.
            t_pos_printer_qrcode qrcode = _listPrintQRCode.Find(c => c.Key == "xp_ticket_print");
            if (qrcode != null && !string.IsNullOrEmpty(qrcode.Addr) && System.IO.File.Exists(qrcode.Addr))
            {

                // These bounds replace the member code's, and the bottom image, drawn next, scales
                // with them.
                this._imageMaxWidth = qrcode.MaxWidth;
                this._imageMaxHeight = qrcode.MaxHeight;
                this._imageMinWidth = qrcode.MinWidth;
                this._imageMinHeight = qrcode.MinHeight;
            }

            float yInit = 0;
            int imageWidth = 0;
            int imageHeight = 0;

            Image img = Image.FromFile(qrcode.Addr);
            int width = img.Width;
            int height = img.Height;
            if (width >= _imageMinWidth && width <= _imageMaxWidth && height >= _imageMinHeight && height <= _imageMaxHeight)
            {
                imageWidth = width;
                imageHeight = height;
            }
            else if (width >= height)
            {
                if (width >= _imageMinWidth && width <= _imageMaxWidth)
                {
                    imageWidth = width;
                    imageHeight = height;
                }
                else if (width < _imageMinWidth)
                {
                    imageWidth = _imageMinWidth;
                    decimal ratio = Math.Round(Convert.ToDecimal(_imageMinWidth - width) / Convert.ToDecimal(width), 2);
                    imageHeight = height + Convert.ToInt32(height * ratio);
                }
                else if (width > _imageMaxWidth)
                {
                    imageWidth = _imageMaxWidth;
                    decimal ratio = Math.Round(Convert.ToDecimal(width - _imageMaxWidth) / Convert.ToDecimal(width), 2);
                    imageHeight = height - Convert.ToInt32(height * ratio);
                }
            }
            else if (width < height)
            {
                if (height >= _imageMinHeight && height <= _imageMaxHeight)
                {
                    imageWidth = width;
                    imageHeight = height;
                }
                else if (height < _imageMinHeight)
                {
                    imageHeight = _imageMinHeight;
                    decimal ratio = Math.Round(Convert.ToDecimal(_imageMinHeight - height) / Convert.ToDecimal(height), 2);
                    imageWidth = width + Convert.ToInt32(width * ratio);
                }
                else if (height > _imageMaxHeight)
                {
                    imageHeight = _imageMaxHeight;
                    decimal ratio = Math.Round(Convert.ToDecimal(height - _imageMaxHeight) / Convert.ToDecimal(height), 2);
                    imageWidth = width - Convert.ToInt32(width * ratio);
                }
            }

            int wPixels = MillimetersToPixelsWidth(imageWidth);
            // Placed with the same back-step as the other bottom images, under anything they have
            // already drawn on this page.
            int hPixels = Convert.ToInt32(_bottomImagePrintY) - (Convert.ToInt32(_lastFontHeight) * RetailGlobal.NumPrinterNL) + 5;
            Rectangle logo = new Rectangle(wPixels, hPixels, imageWidth, imageHeight);
            e.Graphics.DrawImage(img, logo, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);

            yInit += imageHeight;
            for (int i = 0; i < RetailGlobal.NumPrinterNL; i++)
            {
                string prtstr = "\r\n";
                if (RetailGlobal.NumPrinterNL == (i + 1))  //底图二维码打印，使最后一行往上顶
                {
                    prtstr = ".";
                }

                using (Font printFont = new Font(RetailGlobal.FontName, 1f, FontStyle.Regular))
                {
                    e.Graphics.DrawString(prtstr, printFont, Brushes.Black, e.MarginBounds.X, hPixels);
                    hPixels += Convert.ToInt32(printFont.GetHeight());
                    yInit += printFont.GetHeight();
                }
            }
            _bottomImagePrintY += yInit;
        }

        /// <summary>
        /// 打印左上角二维码
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        private void PrintFlowNoCodeEventHandler(object obj, PrintPageEventArgs e)
        {
            // Drawn once per job, on the first page.
            if (isFlowNoCodePrinted)
            {
                return;
            }
            string CodeText = flowNoCode;
            List<string> ListCodeAddr = new List<string>();
            // Generated code images are written into a Coupons folder under the current working
            // directory, which is created if missing.
            string fileDir = Environment.CurrentDirectory + "\\Coupons\\";
            if (System.IO.Directory.Exists(fileDir) == false)
            {
                System.IO.Directory.CreateDirectory(fileDir);
            }
            // The code goes directly under the logo, or at 0 when no logo was drawn, because
            // PrintOut resets _topImageHeightNew.
            int imageInitY = Convert.ToInt32(_topImageHeightNew);
            // A new GUID in the file name gives each print its own file, so a repeated number does
            // not reuse an earlier image.
            fileDir = fileDir + CodeText + Guid.NewGuid().ToString() + ".jpg";
            // A setting of 1 writes a 120x100 CODE_128 barcode, and 2 writes a 100x100 QR code.
            if (RetailGlobal.PrintSheetNoCode == 1)
            {
                BarCode.CreateBarCode(CodeText, fileDir, 120, 100, ZXing.BarcodeFormat.CODE_128);
            }
            else if (RetailGlobal.PrintSheetNoCode == 2)
            {
                QrCode.CreateQrCode(CodeText, fileDir, 100, 100);
            }
            ListCodeAddr.Add(fileDir);  //生成二维码或条形面

            int imageWidth = 0;
            int imageHeight = 0;


            Image img = Image.FromFile(fileDir);
            int width = img.Width;
            int height = img.Height;
            // A 100x100 QR code is inside the default 72 to 185 bounds, so it is drawn unchanged.
            if (width >= _imageMinWidth && width <= _imageMaxWidth && height >= _imageMinHeight && height <= _imageMaxHeight)
            {
                imageWidth = width;
                imageHeight = height;
            }
            else if (width >= height)
            {
                if (width >= _imageMinWidth && width <= _imageMaxWidth)
                {
                    imageWidth = width;
                    imageHeight = height;
                }
                else if (width < _imageMinWidth)
                {
                    imageWidth = _imageMinWidth;
                    decimal ratio = Math.Round(Convert.ToDecimal(_imageMinWidth - width) / Convert.ToDecimal(width), 2);
                    imageHeight = height + Convert.ToInt32(height * ratio);
                }
                else if (width > _imageMaxWidth)
                {
                    imageWidth = _imageMaxWidth;
                    decimal ratio = Math.Round(Convert.ToDecimal(width - _imageMaxWidth) / Convert.ToDecimal(width), 2);
                    imageHeight = height - Convert.ToInt32(height * ratio);
                }
            }
            else if (width < height)
            {
                if (height >= _imageMinHeight && height <= _imageMaxHeight)
                {
                    imageWidth = width;
                    imageHeight = height;
                }
                else if (height < _imageMinHeight)
                {
                    imageHeight = _imageMinHeight;
                    decimal ratio = Math.Round(Convert.ToDecimal(_imageMinHeight - height) / Convert.ToDecimal(height), 2);
                    imageWidth = width + Convert.ToInt32(width * ratio);
                }
                else if (height > _imageMaxHeight)
                {
                    imageHeight = _imageMaxHeight;
                    decimal ratio = Math.Round(Convert.ToDecimal(height - _imageMaxHeight) / Convert.ToDecimal(height), 2);
                    imageWidth = width - Convert.ToInt32(width * ratio);
                }
            }

            int wPixels = MillimetersToPixelsWidth(imageWidth);
            Rectangle logo = new Rectangle(wPixels, imageInitY, imageWidth, imageHeight);
            e.Graphics.DrawImage(img, logo, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);
            imageInitY += imageHeight;
            // Text on the first page then starts 5 units below the code. With a 93-unit logo and a
            // 100-unit code that is 98 + 100 + 5 = 203.
            _topImageHeight = imageInitY + 5;
            isFlowNoCodePrinted = true;
        }

        /// <summary>
        /// Despite its name, this returns a left offset in pixels. The offset is half of how much a
        /// line of PrtLen dashes in the global font size is wider than showWidth, or 0 when the
        /// image is as wide or wider. Example: dashes measuring 280 and an image of 185 give (280 -
        /// 185) / 2 = 47, by integer division. The width is measured on a screen Graphics from a
        /// new Panel, not on the printer.
        /// </summary>
        public static int MillimetersToPixelsWidth(int showWidth)
        {
            Graphics g = Graphics.FromHwnd(new Panel().Handle);
            Font f = new Font("宋体", RetailGlobal.FontSize, FontStyle.Regular);
            // NoPadding measures only the text, without the extra left and right space
            // TextRenderer adds by default.
            Size size = TextRenderer.MeasureText(g, "".PadLeft(RetailGlobal.PrtLen, '-'), f, new Size(0, 0), TextFormatFlags.NoPadding);
            int realWidth = size.Width;
            int printMovePixel = 0;//后移像素
            if (realWidth > showWidth)
            {
                printMovePixel = Convert.ToInt32((realWidth - showWidth) / 2);
            }
            return printMovePixel;
        }

        /// <summary>
        /// 打印礼品卡券
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        private void PrintGiftCertEventHandler(object obj, PrintPageEventArgs e)
        {
            // Only on the last page, after the text handler has recorded where the text ends.
            if (!isLastPagePrinted)
            {
                return;
            }
            // With no rows nothing is drawn, and _bottomImagePrintY is left unchanged.
            if (Coupon == null || Coupon.Rows.Count == 0)
            {
                return;
            }
            List<string> ListCertAddr = new List<string>();
            string fileDir = System.Environment.CurrentDirectory + "\\Coupons\\";
            if (System.IO.Directory.Exists(fileDir) == false)
            {
                System.IO.Directory.CreateDirectory(fileDir);
            }

            // The header lines reach only the first coupon, because this list is cleared after
            // each coupon is drawn.
            List<PrintString> ListPS = new List<PrintString>();
            ListPS.Add(new PrintString(" ", RetailGlobal.PrtLen, TextAlign.Left));
            ListPS.Add(new PrintString("购物券", RetailGlobal.PrtLen, TextAlign.Center, RetailGlobal.PrtBigFont));
            ListPS.Add(new PrintString("您本单消费获得以下购物券：", RetailGlobal.PrtLen, TextAlign.Left));
            // Starts at the text end, stepped back over the trailing blank lines like the bottom
            // images.
            int imageInitY = Convert.ToInt32(_bottomImagePrintY) - (Convert.ToInt32(_lastFontHeight) * RetailGlobal.NumPrinterNL) + 5;
            foreach (DataRow dr in Coupon.Rows)
            {
                String memo = dr["memo"].ToString().Trim();
                String gift_money = dr["gift_money"].ToString().Trim();
                String giftcert_no = dr["giftcert_no"].ToString().Trim();
                // cert_type "2" prints the face value with the discount unit; any other value uses
                // the money unit.
                String cert_type = dr["cert_type"].ToString().Trim() == "2" ? "折" : "元";
                ListPS.Add(new PrintString("券号【" + giftcert_no + "】", RetailGlobal.PrtLen, TextAlign.Left));
                ListPS.Add(new PrintString("说明【" + memo + "】", RetailGlobal.PrtLen, TextAlign.Left));
                ListPS.Add(new PrintString("面额【" + gift_money + cert_type + "】", RetailGlobal.PrtLen, TextAlign.Left));
                if (RetailGlobal.PrtGiftVaildDate)
                {
                    String giftcert_day = dr["giftcert_day"].ToString().Trim();
                    ListPS.Add(new PrintString("有效期【" + giftcert_day + "】", RetailGlobal.PrtLen, TextAlign.Left));
                }
                if (RetailGlobal.PrtGiftWeek)
                {
                    String week = dr["week"].ToString().Trim();
                    // A week list needs a comma after its first character. Its last character is
                    // cut off, so "1,3,5," prints as "1,3,5" after the prefix; anything else
                    // prints the invalid label.
                    if (!string.IsNullOrEmpty(week) && week.IndexOf(",") > 0)
                    {
                        week = "星期" + week.Substring(0, week.Length - 1);
                    }
                    else
                    {
                        week = "无效";
                    }
                    ListPS.Add(new PrintString("使用日【" + week + "】", RetailGlobal.PrtLen, TextAlign.Left));
                }
                if (RetailGlobal.PrtGiftUseAmt)
                {
                    String consume_amt = dr["consume_amt"].ToString().Trim();
                    // Empty or zero means no minimum spend. Other values are rounded to two
                    // decimals, so "88.456" prints as 88.46; decimal.Parse throws on text that is
                    // not a number.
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
                    ListPS.Add(new PrintString("最低使用消费额【" + consume_amt + "】", RetailGlobal.PrtLen, TextAlign.Left));
                }
                if (RetailGlobal.ChkPrtGiftmemo)
                {
                    // Splits the global memo text into chunks of at most PrtLen bytes in the
                    // Encoding.Default code page. When a chunk decodes to text ending in "?", as
                    // an incomplete multi-byte character can, it is shortened one byte at a time.
                    // Example: with PrtLen 32 and a 70-byte memo whose 32nd byte starts a two-byte
                    // character, the chunks are 31, 32 and 7 bytes.
                    int StrLength = System.Text.Encoding.Default.GetByteCount(RetailGlobal.TxtPrtGiftmemo);
                    byte[] StrByte = System.Text.Encoding.Default.GetBytes(RetailGlobal.TxtPrtGiftmemo);
                    int i = RetailGlobal.PrtLen, start = 0;
                    string temp = "";
                    while (StrLength > i)
                    {
                        temp = System.Text.Encoding.Default.GetString(StrByte, start, i);
                        while (temp.EndsWith("?"))
                        {
                            i = i - 1;
                            temp = System.Text.Encoding.Default.GetString(StrByte, start, i);
                        }
                        StrLength = StrLength - i;
                        start = start + i;
                        i = RetailGlobal.PrtLen;
                        ListPS.Add(new PrintString(temp, RetailGlobal.PrtLen, TextAlign.Left));
                    }
                    temp = System.Text.Encoding.Default.GetString(StrByte, start, StrLength);
                    ListPS.Add(new PrintString(temp, RetailGlobal.PrtLen, TextAlign.Left));
                }
                // Draws the collected lines, with big lines at 1.25 times the font size. Each line
                // advances the cursor by its height truncated to an integer.
                foreach (PrintString ps in ListPS)
                {
                    var fontsize = RetailGlobal.FontSize * (ps.IsBigSize ? 1.25 : 1);
                    var f = (float)fontsize;
                    using (Font printFont = new Font(RetailGlobal.FontName, f, FontStyle.Regular))
                    {
                        e.Graphics.DrawString(ps.PrtSrt, printFont, Brushes.Black, e.MarginBounds.X, imageInitY);
                        imageInitY += (int)printFont.GetHeight();
                        if (ps.PrtSrt == "\r\n" || ps.PrtSrt == ".")
                        {
                            _lastFontHeight = printFont.GetHeight();
                        }
                    }
                }
                ListPS.Clear();
                string CertCode = fileDir + giftcert_no + ".jpg";
                // PrtGiftCertType "1" makes a barcode and "2" makes a QR code, named after the
                // coupon number. Any other value skips the image, and the next coupon's text
                // starts right under this one's text.
                if (RetailGlobal.PrtGiftCertType == "1")
                {
                    BarCode.CreateBarCode(giftcert_no, CertCode, 120, 100, ZXing.BarcodeFormat.CODE_128);
                }
                else if (RetailGlobal.PrtGiftCertType == "2")
                {
                    QrCode.CreateQrCode(giftcert_no, CertCode, 100, 100);
                }
                else
                {
                    continue;
                }

                ListCertAddr.Add(CertCode);  //生成二维码或条形面

                int imageWidth = 0;
                int imageHeight = 0;
                // Loaded in a using block so the file handle is released after drawing, and scaled
                // with the same rule as the other images.
                using (Image img = Image.FromFile(CertCode))
                {
                    int width = img.Width;
                    int height = img.Height;
                    if (width >= _imageMinWidth && width <= _imageMaxWidth && height >= _imageMinHeight && height <= _imageMaxHeight)
                    {
                        imageWidth = width;
                        imageHeight = height;
                    }
                    else if (width >= height)
                    {
                        if (width >= _imageMinWidth && width <= _imageMaxWidth)
                        {
                            imageWidth = width;
                            imageHeight = height;
                        }
                        else if (width < _imageMinWidth)
                        {
                            imageWidth = _imageMinWidth;
                            decimal ratio = Math.Round(Convert.ToDecimal(_imageMinWidth - width) / Convert.ToDecimal(width), 2);
                            imageHeight = height + Convert.ToInt32(height * ratio);
                        }
                        else if (width > _imageMaxWidth)
                        {
                            imageWidth = _imageMaxWidth;
                            decimal ratio = Math.Round(Convert.ToDecimal(width - _imageMaxWidth) / Convert.ToDecimal(width), 2);
                            imageHeight = height - Convert.ToInt32(height * ratio);
                        }
                    }
                    else if (width < height)
                    {
                        if (height >= _imageMinHeight && height <= _imageMaxHeight)
                        {
                            imageWidth = width;
                            imageHeight = height;
                        }
                        else if (height < _imageMinHeight)
                        {
                            imageHeight = _imageMinHeight;
                            decimal ratio = Math.Round(Convert.ToDecimal(_imageMinHeight - height) / Convert.ToDecimal(height), 2);
                            imageWidth = width + Convert.ToInt32(width * ratio);
                        }
                        else if (height > _imageMaxHeight)
                        {
                            imageHeight = _imageMaxHeight;
                            decimal ratio = Math.Round(Convert.ToDecimal(height - _imageMaxHeight) / Convert.ToDecimal(height), 2);
                            imageWidth = width - Convert.ToInt32(width * ratio);
                        }
                    }
                    int wPixels = MillimetersToPixelsWidth(imageWidth);
                    Rectangle logo = new Rectangle(wPixels, imageInitY, imageWidth, imageHeight);
                    e.Graphics.DrawImage(img, logo, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);
                    imageInitY += imageHeight;
                }
            }
            // Later bottom handlers on this page start from below the last coupon.
            _bottomImagePrintY = imageInitY;
        }

        #endregion
    }
}

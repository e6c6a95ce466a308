/*
 * Defines the abstract base for label printer drivers, together with the settings and data models
 * they consume. The base collects P/Invoke declarations for several native printer libraries
 * (bpladll, WINPPLA, TSCLIB, ESC_SDK) as static externs, so a subclass calls them directly.
 * JB_GP_3120TLPrinter, for example, opens a port, lays out text, prints and closes. Each driver
 * instance holds the LabelPrinterSetting given to its constructor, and optionally a LabelData. The
 * field visibility switches in LabelPrinterSetting are static, so one value is shared by every
 * driver and every setting object in the process.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace eShop5POS.Device
{
    /// <summary>
    /// 标签打印类驱动基类
    /// <remarks>标签打印机驱动必须继承此抽象类并实现PrintLabel方法</remarks>
    /// </summary>
    public abstract class LabelPrinter
    {
        #region 条码机SDK
        #region 佰天利BPLA(打印支持条码)
        /// <summary>
        /// The BPLA functions are protected, so only subclasses can call them. As with any
        /// DllImport, the library is loaded on the first call, so a missing DLL raises an exception
        /// only when a function is actually used.
        /// </summary>
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_OpenCom(string comname, int baudrate, int handshake);
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_OpenComEx(string comname, int baudrate, int handshake, int timeout);
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_CloseCom();
        /// <summary>
        /// Strings in these declarations use the default DllImport marshalling, which is ANSI, so
        /// text passes through the system code page.
        /// </summary>
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_PrintTruetype(string text, int startx, int starty, string fontname, int fontheight, int fontwidth);
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_Set(int outmode, int papermode, int printmode);
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_SetEnd(int position);
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_StartArea(int unitmode, int printwidth, int column, int row, int darkness, int speedprint, int speedfor, int speedbac);
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_Print(int pieces, int samepieces, int outunit);
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_PrintText(string text, int startx, int starty, int rotate, int fonttype, int pointwidth, int pointheight, string addvalue, int space, int bitmode);
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_PrintBarcode(string codedata, int startx, int starty, int rotate, int bartype, int height, int number, int numberbase, string addvalue);
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_OpenPrinterDriver(string DriverName);
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_ClosePrinterDriver();
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_StartDoc();
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_EndDoc();
        [DllImport("bpladll.dll")]
        protected static extern int BPLA_ForBack(int distance, int delaytime);
        /// <summary>
        /// Windows file names are case-insensitive, so these upper-case declarations load the same
        /// library as the lower-case ones above.
        /// </summary>
        [DllImport("BPLADLL.dll")]
        protected static extern int BPLA_SetPaperLength(int continuelength, int labellength);
        [DllImport("BPLADLL.dll")]
        protected static extern int BPLA_OpenLpt(int address, int busySleep);
        [DllImport("BPLADLL.dll")]
        protected static extern int BPLA_CloseLpt();
        #endregion

        #region 汉码DM系列打印(支持条码)
        /// <summary>
        /// Several of these WINPPLA entry points declare their returns as C# long, which is
        /// 64 bits on every platform.
        /// </summary>
        [DllImport("WINPPLA.dll")]
        protected static extern int A_CreatePrn(int selection, string filename);
        [DllImport("WINPPLA.dll")]
        protected static extern long A_ClosePrn();
        /// <summary>
        /// No CharSet is given, so sdata and the other string arguments in this region are
        /// marshalled as ANSI strings.
        /// </summary>
        [DllImport("WINPPLA.dll")]
        protected static extern int A_Prn_Text(int startx, int starty, int ori, int font, int ztype, int hor_factor, int ver_factor,
                                int mode, int numeric, string sdata);
        /// <summary>
        /// Chinese text reaches the native side in the system ANSI code page, not as UTF-16.
        /// </summary>
        [DllImport("WINPPLA.dll")]
        protected static extern int A_Prn_Text_Chinese(int startx, int starty, int fonttype, string id_name, string data, int mem_mode);
        [DllImport("WINPPLA.dll")]
        protected static extern long A_Set_Darkness(int heat);
        [DllImport("WINPPLA.dll")]
        protected static extern long A_Print_Out(int outwidth, int outheight, int copies, int amount);

        [DllImport("WINPPLA.dll")]
        protected static extern long A_Prn_Text_TrueType(int startx, int starty, int FSize, string FType, int Fspin, int FWeight,
                                             int FItalic, int FUnline, int FStrikeOut, string id_name, string data, int mem_mode);
        [DllImport("WINPPLA.dll")]
        protected static extern long A_Set_ProcessDlg(int nShow);
        [DllImport("WINPPLA.dll")]
        protected static extern long A_Set_Cutting(int cutting);

        [DllImport("WINPPLA.dll")]
        protected static extern long A_Set_Syssetting(int transfer, int cut_peel, int length, int zero, int pause);
        [DllImport("WINPPLA.dll")]
        protected static extern long A_Set_Backfeed(int back);
        /// <summary>
        /// This WINPPLA group returns int, unlike several of the A_Set calls above.
        /// </summary>
        [DllImport("WINPPLA.dll")]
        protected static extern int A_CreateUSBPort(int nPort);
        [DllImport("WINPPLA.dll")]
        protected static extern int A_GetUSBBufferLen();
        /// <summary>
        /// The StringBuilder must be given enough capacity before the call, because its capacity
        /// sets the size of the buffer the native side writes into.
        /// </summary>
        [DllImport("WINPPLA.dll")]
        protected static extern int A_EnumUSB(System.Text.StringBuilder buf);
        /// <summary>
        /// With the default ANSI marshalling, chrType is passed to native code as a single byte.
        /// </summary>
        [DllImport("WINPPLA.dll")]
        protected static extern int A_Set_Sensor_Mode(char chrType, int continuous);

        #endregion

        #region  TSCTTP联动打印机
        /// <summary>
        /// Unlike the regions above, the TSCLIB functions are public. JB_GP_3120TLPrinter treats a
        /// return of 1 as success and calls them in this order: openport, setup, sendcommand,
        /// clearbuffer, windowsfont for each row, printlabel, closeport.
        /// </summary>
        [DllImport("TSCLIB.dll")]
        public static extern int openport(string printername);

        [DllImport("TSCLIB.dll")]
        public static extern int closeport();

        [DllImport("TSCLIB.dll")]
        public static extern int sendcommand(string printercommand);

        /// <summary>
        /// Every setup argument, including the numeric ones, is passed as a string.
        /// </summary>
        [DllImport("TSCLIB.dll")]
        public static extern int setup(
                    string labelWidth,
                    string labelHeight,
                    string speed,
                    string density,
                    string sensor,
                    string vertical,
                    string offset);

        [DllImport("TSCLIB.dll")]
        public static extern int downloadpcx(string filename, string image_name);

        /// <summary>
        /// The barcode position, size and content are all passed as strings, like setup.
        /// </summary>
        [DllImport("TSCLIB.dll")]
        public static extern int barcode(
                    string x,
                    string y,
                    string codeType,
                    string height,
                    string readable,
                    string rotation,
                    string narrow,
                    string wide,
                    string code);

        [DllImport("TSCLIB.dll")]
        public static extern int printerfont(
                    string x,
                    string y,
                    string fontName,
                    string rotation,
                    string xmul,
                    string ymul,
                    string text);

        [DllImport("TSCLIB.dll")]
        public static extern int clearbuffer();

        /// <summary>
        /// Both counts are strings; the subclass passes "1" and "1" for a single label.
        /// </summary>
        [DllImport("TSCLIB.dll")]
        public static extern int printlabel(string numerOfSet, string numberOfCopy);

        [DllImport("TSCLIB.dll")]
        public static extern int formfeed();

        [DllImport("TSCLIB.dll")]
        public static extern int nobackfeed();

        /// <summary>
        /// Position and font height are ints here, unlike the string-based text calls; the subclass
        /// passes a face name and the row text.
        /// </summary>
        [DllImport("TSCLIB.dll")]
        public static extern int windowsfont(
                    int x,
                    int y,
                    int fontheight,
                    int rotation,
                    int fontstyle,
                    int fontunderline,
                    string szFaceName,
                    string content);

        [DllImport("TSCLIB.dll")]
        public static extern int about();

        #endregion
        #endregion

        #region 众科YT-500B SDK
        /// <summary>
        /// One constant names the library for every ESC_SDK declaration below, so changing it moves
        /// all of them together.
        /// </summary>
        private const string DLLDIR = "ESC_SDK.dll";
        /// <summary>
        /// Unicode marshalling passes strings to ESC_SDK as UTF-16, unlike the ANSI default used in
        /// the regions above.
        /// </summary>
        private const CharSet charSet = CharSet.Unicode;

        /// <summary>
        /// The native side fills printer with a handle, which is then the first argument of each
        /// later call in this region up to PortClose.
        /// </summary>
        [DllImport(DLLDIR, EntryPoint = "PrinterCreator", CharSet = charSet)]
        public static extern int ZKYT_S500_PrinterCreator(ref IntPtr printer, string model);

        /// <summary>
        /// portSetting is a single string handed to the library as is.
        /// </summary>
        [DllImport(DLLDIR, EntryPoint = "PortOpen", CharSet = charSet)]
        public static extern int ZKYT_S500_PortOpen(IntPtr printer, string portSetting);

        [DllImport(DLLDIR, EntryPoint = "SetCodePage", CharSet = charSet)]
        public static extern int ZKYT_S500_SetCodePage(IntPtr printer, int codePage, int Type);

        /// <summary>
        /// SetLog takes no handle, so it applies to the library as a whole, not to one printer.
        /// </summary>
        [DllImport(DLLDIR, EntryPoint = "SetLog", CharSet = charSet)]
        public static extern int ZKYT_S500_SetLog(int enable, string path);

        [DllImport(DLLDIR, EntryPoint = "PrinterInitialize", CharSet = charSet)]
        public static extern int ZKYT_S500_PrinterInitialize(IntPtr printer);

        /// <summary>
        /// printerState is written by the native side through the ref parameter.
        /// </summary>
        [DllImport(DLLDIR, EntryPoint = "GetPrinterState", CharSet = charSet)]
        public static extern int ZKYT_S500_GetPrinterState(IntPtr printer, ref uint printerState);

        [DllImport(DLLDIR, EntryPoint = "PrintText", CharSet = charSet)]
        public static extern int ZKYT_S500_PrintText(IntPtr printer, string text,
            int alignment, int attribute, int textSize);

        [DllImport(DLLDIR, EntryPoint = "PrintBarCode", CharSet = charSet)]
        public static extern int ZKYT_S500_PrintBarCode(IntPtr printer, int bcType, string bcData,
            int width, int height, int alignment, int hriPosition);

        [DllImport(DLLDIR, EntryPoint = "CutPaper", CharSet = charSet)]
        public static extern int ZKYT_S500_CutPaper(IntPtr printer, int cutMode, int distance);

        [DllImport(DLLDIR, EntryPoint = "PortClose", CharSet = charSet)]
        public static extern int ZKYT_S500_PortClose(IntPtr printer);
        #endregion

        /// <summary>
        /// Public flag that a driver sets to true when it cannot open its printer;
        /// JB_GP_3120TLPrinter sets it when openport does not return 1.
        /// </summary>
        public bool IsBreak = false;
        #region 中亨打印自动过底充(邦华科技 PT-300)

        /// <summary>
        /// These page-mode entry points come from the same ESC_SDK library and take the same
        /// printer handle as the region above.
        /// </summary>
        [DllImport(DLLDIR, EntryPoint = "SelectPageMode", CharSet = charSet)]
        public static extern int ZKYT_S500_SelectPageMode(IntPtr printer);

        [DllImport(DLLDIR, EntryPoint = "SetPrintAreaInPageMode", CharSet = charSet)]
        public static extern int ZKYT_S500_SetPrintAreaInPageMode(IntPtr printer, int horizontal, int vertical, int width, int height);

        [DllImport(DLLDIR, EntryPoint = "SelectPrintDirectionInPageMode", CharSet = charSet)]
        public static extern int ZKYT_S500_SelectPrintDirectionInPageMode(IntPtr printer, int direction);

        [DllImport(DLLDIR, EntryPoint = "SetAbsolutePrintPosition", CharSet = charSet)]
        public static extern int ZKYT_S500_SetAbsolutePrintPosition(IntPtr printer, int position);

        [DllImport(DLLDIR, EntryPoint = "SetAbsoluteVerticalPrintPositionInPageMode", CharSet = charSet)]
        public static extern int ZKYT_S500_SetAbsoluteVerticalPrintPositionInPageMode(IntPtr printer, int position);

        /// <summary>
        /// PrintAndReturnStandardMode ends a page-mode layout started by SelectPageMode.
        /// </summary>
        [DllImport(DLLDIR, EntryPoint = "PrintAndReturnStandardMode", CharSet = charSet)]
        public static extern int ZKYT_S500_PrintAndReturnStandardMode(IntPtr printer);
        #endregion

        /// <summary>
        /// 标签数据
        /// </summary>
        public LabelData Data { get; set; }

        /// <summary>
        /// 标签打印机设置信息
        /// </summary>
        public LabelPrinterSetting PrinterSetting { get; protected set; }

        /// <summary>
        /// 构造一个标签打印驱动类
        /// </summary>
        /// <param name="setting">标签打印机设置</param>
        protected LabelPrinter(LabelPrinterSetting setting)
        {
            // The setting is kept as given; PrinterSetting has a protected setter, so only a
            // subclass can replace it later.
            this.PrinterSetting = setting;
        }

        /// <summary>
        /// 构造一个标签打印驱动类并指定打印数据
        /// </summary>
        /// <param name="setting">标签打印机设置</param>
        /// <param name="data">标签打印数据模型</param>
        protected LabelPrinter(LabelPrinterSetting setting, LabelData data)
        {
            // This overload also stores data in Data, which the parameterless PrintLabel() can
            // print from.
            this.PrinterSetting = setting;
            this.Data = data;
        }

        /// <summary>
        /// 打印标签方法虚基方法
        /// </summary>
        /// <param name="label">准备打印的标签数据</param>
        public abstract void PrintLabel(LabelData label);

        /// <summary>
        /// 单词数据打印标签方法
        /// </summary>
        public abstract void PrintLabel();

        /// <summary>
        /// The default body does nothing, so a subclass overrides it only when it needs the
        /// behaviour.
        /// </summary>
        public virtual void PrepackegePrint()
        {

        }

        /// <summary>
        /// Settable by any caller; nothing in the code shown reads it.
        /// </summary>
        public Print PrintDelegate { get; set; }


    }

    /// <summary>
    /// 标签打印机设置
    /// </summary>
    public class LabelPrinterSetting
    {
        /// <summary>
        /// 打印机名称
        /// </summary>
        public string PrinterName { get; set; }

        /// <summary>
        /// 型号
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// 通讯端口
        /// </summary>
        public string CommunicationPort { get; set; }

        /// <summary>
        /// 标签高度(mm)
        /// </summary>
        public int LabelHeight { get; set; }

        /// <summary>
        /// 标签宽度(mm)
        /// </summary>
        public int LabelWidth { get; set; }

        /// <summary>
        /// 行高
        /// </summary>
        public int RowHeight { get; set; }

        /// <summary>
        /// 条码高度
        /// </summary>
        public int CodeHeight { get; set; }


        /// <summary>
        /// 打印单号(最后四位)
        /// </summary>
        public static bool SheetNoVisible { get; set; }

        /// <summary>
        /// 打印排号
        /// </summary>
        public static bool RankNoVisible { get; set; }

        /// <summary>
        /// 打印商品名称
        /// </summary>
        public static bool ItemNameVisible { get; set; }

        /// <summary>
        /// 单号大号
        /// </summary>
        public static bool SheetNoBig { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public static bool PriceVisible { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public static bool QtyVisible { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public static bool MethodVisible { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        public static bool DateVisible { get; set; }

        /// <summary>
        /// 网点
        /// </summary>
        public static bool BranchVisible { get; set; }

        /// <summary>
        /// 网点抬头
        /// </summary>
        public static string BranchHeadTitle { get; set; }

        /// <summary>
        /// 网点电话
        /// </summary>
        public static bool BranchTelVisible { get; set; }
    }

    /// <summary>
    /// 标签数据
    /// </summary>
    public class LabelData
    {
        /// <summary>
        /// 销售单号
        /// </summary>
        public string PayNo { get; set; }

        /// <summary>
        /// 标签条形码
        /// </summary>
        public string LabelCode { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string ItemNo { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 重量
        /// </summary>
        public Decimal Weight { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 标签备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string ZFDetail { get; set; }

        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 排队号
        /// </summary>
        public string Ranking_no { get; set; }

        /// <summary>
        /// 单据日期
        /// </summary>
        public DateTime BillDate { get; set; }

        /// <summary>
        /// 网点名称/门店名称
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 总件数
        /// </summary>
        public int TotalPC { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public int PCNo { get; set; }

        /// <summary>
        /// 套餐标志
        /// Y-套餐项目
        /// N-套餐主项
        /// </summary>
        public string SuitFlag { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string BranchTel { get; set; }

        /// <summary>
        /// 牌号
        /// </summary>
        public string LabelCardNo { get; set; }

        /// <summary>
        /// item_barcode is backed by _item_barcode, which starts as an empty string, so it reads as
        /// empty until set; produce_date and valid_date read as null until set.
        /// </summary>
        public string item_barcode { get { return this._item_barcode; } set { this._item_barcode = value; } }
        public string produce_date { get { return this._produce_date;}set { this._produce_date = value; } }
        public string valid_date { get { return this._valid_date; } set { this._valid_date = value; } }

        /// <summary>
        /// The empty-string initial value is what makes item_barcode non-null before any
        /// assignment.
        /// </summary>
        private string _item_barcode = "";
        private string _produce_date;
        private string _valid_date;

        /// <summary>
        /// Card_No and Card_Name are plain auto-properties and stay null until assigned.
        /// </summary>
        public string Card_No { get; set; }

        public string Card_Name { get; set; }

        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// The list is not created here, so SheetMasterPrint is null until a caller assigns it.
        /// </summary>
        public List<string> SheetMasterPrint { get; set; }
    }
}

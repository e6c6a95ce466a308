/*
 * Declares the private state of the FrmSetupEx settings form, which derives from FrmBase. It holds
 * four plain fields for a setup mode and three flags, then a very large set of Windows Forms
 * control references grouped by #region. All are instance fields, so every method of FrmSetupEx
 * reads and writes the same controls and flags on one form object. Reference fields start as null,
 * and the int and bool fields start at 0 and false, so each control must be created and assigned
 * before any code touches it.
 */
using System.Web.Services;
using System.Windows.Forms;
using AutoPosAPI;
using FaceRecognition;
using Newtonsoft.Json;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using EVMETOR.UnionPay;
using ICSharpCode.SharpZipLib.Zip;

namespace eShop5POS
{
    public partial class FrmSetupEx : FrmBase
    {
        // 1---参数设置 2---设备设置
        private int _setType;
        // 是否获得过磅标签选择
        private bool _selIsmart;
        // 是否初始化
        private bool _isInit;
        // 保存
        private bool _keyNeedSavKey;
        #region 变量

        #region 参数设置

        #region 总按键设置

        /// <summary>
        /// IContainer from System.ComponentModel tracks the components added to it. When it is a
        /// Container, disposing it disposes each component it holds, so those components need no
        /// separate Dispose call.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// TreeView whose SelectedNode is null until a node is selected. Code reading it has to
        /// allow for null, for example while the tree is still empty.
        /// </summary>
        private TreeView tvMain;
        private ButtonEx btnSave;
        private ButtonEx btnEsc;
        private ButtonEx btnGetDefault;
        private ButtonEx btnSetDefault;
        /// <summary>
        /// Setting a TabPage's Visible to false does not remove its tab header from the owning
        /// TabControl. Removing the page from that control's TabPages collection does, and adding
        /// it back restores it at the position given.
        /// </summary>
        private TabPage tpSBDetail;
        /// <summary>
        /// The chkL check boxes are independent: each Checked value stands on its own, and unlike
        /// RadioButton nothing in CheckBox ties one box to another.
        /// </summary>
        private CheckBox chkLTel;
        private CheckBox chkLMethod;
        private TextBoxEx txtLBranch;
        private CheckBox chkLBranch;
        private CheckBox chkLDate;
        private CheckBox chkLQty;
        private CheckBox chkLPrice;
        private CheckBox chkLItemName;
        private CheckBox chkLSheetNo;
        private Label label134;
        private TabPage tpSbPrinter;
        private TextBox txtSBPrinterName;
        /// <summary>
        /// txtSBFontH, txtSBPaperW and txtSBPaperH are plain TextBox fields, so their Text is an
        /// unchecked string. int.TryParse turns "80" into 80 and returns false for "" or "8O",
        /// leaving 0 in its out value.
        /// </summary>
        private TextBox txtSBFontH;
        private TextBox txtSBPaperW;
        private TextBox txtSBPaperH;
        private Label lblSBPrinterName;
        private Label lblFontHeight;
        private Label lblSBPaperWidth;
        private Label lblSBPaperHeight;
        /// <summary>
        /// While nothing is selected, ComboBox.SelectedIndex is -1 and SelectedItem is null.
        /// Setting SelectedIndex past the last item throws ArgumentOutOfRangeException, so an index
        /// restored from saved settings needs a bounds check against Items.Count.
        /// </summary>
        private ComboBox cbxSBPort;
        private Label lblSBPort;
        private ComboBox cbxSBType;
        private Label lblSBtype;
        private TabPage tpPageKitchen;
        private CheckBox ckbSinglePrint;
        /// <summary>
        /// Kitchen printer settings come in four numbered pairs, each a printer ComboBox and a
        /// style ComboBox with their own labels. The trailing digit 1 to 4 is the only link between
        /// the members of a pair, so a loop over them has to map index n to the fields ending in n.
        /// </summary>
        private ComboBox cbxKitchenStyle4;
        private Label lblPrint4Form;
        private ComboBox cbxKitchenPrinter4;
        private Label lblKCP4;
        private ComboBox cbxKitchenStyle3;
        private Label lblPrint3Form;
        private ComboBox cbxKitchenPrinter3;
        private Label lblKCP3;
        private ComboBox cbxKitchenStyle2;
        private Label lblPrint2Form;
        private ComboBox cbxKitchenPrinter2;
        private Label lblKCP2;
        private ComboBox cbxKitchenStyle1;
        private Label lblPrint1Form;
        private ComboBox cbxKitchenPrinter1;
        private Label lblKCP1;
        private TabPage tpPlukeys;
        /// <summary>
        /// MyDataGrid field whose four text columns follow.
        /// </summary>
        private MyDataGrid dGVplukeys;
        /// <summary>
        /// A DataGridView cell's Value is an object and can be null, for example in the new-row
        /// placeholder or an empty cell. Converting it to a string or number therefore needs a null
        /// check first.
        /// </summary>
        private DataGridViewTextBoxColumn item_no;
        private DataGridViewTextBoxColumn item_name;
        private DataGridViewTextBoxColumn plu_key;
        private DataGridViewTextBoxColumn memo;
        private TabPage tpSaleKey;
        private System.Windows.Forms.Label lblTips;
        private ButtonEx buttonEx9;
        /// <summary>
        /// Many fields named labelNN, such as label40, label36 and label33 here, are declared as
        /// CheckBox and not as Label. They expose Checked and CheckedChanged, which a Label lacks,
        /// so changing their declared type removes those members from any code that uses them.
        /// </summary>
        private System.Windows.Forms.CheckBox label40;
        private ButtonEx buttonEx13;
        private System.Windows.Forms.CheckBox label36;
        private ButtonEx buttonEx12;
        private System.Windows.Forms.CheckBox label33;
        private ButtonEx buttonEx5;
        /// <summary>
        /// label77 and label56, by contrast, are real Label controls; the labelNN prefix alone does
        /// not tell which type a field has.
        /// </summary>
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label label56;
        private ButtonEx btnDel;
        private ButtonEx buttonEx1;
        private ButtonEx btnhhj;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.CheckBox label85;
        private System.Windows.Forms.CheckBox label53;
        private System.Windows.Forms.CheckBox label52;
        private System.Windows.Forms.CheckBox label51;
        private ButtonEx buttonEx4;
        private System.Windows.Forms.CheckBox label48;
        private System.Windows.Forms.CheckBox label82;
        private System.Windows.Forms.Label label47;
        private ButtonEx buttonEx3;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.CheckBox label81;
        private System.Windows.Forms.Label label32;
        private ButtonEx buttonEx2;
        private ButtonEx btnAccount;
        private System.Windows.Forms.CheckBox label31;
        private System.Windows.Forms.CheckBox label80;
        private System.Windows.Forms.Label label38;
        private ButtonEx btnZbm;
        private ButtonEx btnNum;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label39;
        private ButtonEx btnHung;
        private ButtonEx btnDiscount;
        private ButtonEx btnSaler;
        private ButtonEx btnPrice;
        private ButtonEx btnVip;
        private ButtonEx btnQuery;
        private ButtonEx btnPlu;
        private ButtonEx btnReturn;
        private ButtonEx btnPresent;
        #endregion

        #region 双屏设置
        /// <summary>
        /// TabPage for the display settings, followed by two grids with their button sets and the
        /// size and colour text boxes.
        /// </summary>
        private TabPage tpDouble;
        private GroupBox groupBox7;
        /// <summary>
        /// buttonExG5 to buttonExG8 are listed beside dgvG, and buttonExB1 to buttonExB4 beside
        /// dgvB. The G and B letters are the only tie between each button set and its grid.
        /// </summary>
        private ButtonEx buttonExG8;
        private ButtonEx buttonExG7;
        private ButtonEx buttonExG5;
        private ButtonEx buttonExG6;
        private MyDataGridView dgvG;
        private GroupBox groupBox6;
        private ButtonEx buttonExB3;
        private ButtonEx buttonExB4;
        private ButtonEx buttonExB2;
        private ButtonEx buttonExB1;
        private MyDataGridView dgvB;
        private GroupBox groupBox5;
        /// <summary>
        /// cbWH is a CheckBox next to the width and height text boxes. Its Checked value is
        /// separate from their Text, which stays whatever was typed.
        /// </summary>
        private CheckBox cbWH;
        private Label label76;
        private TextBoxEx tbHeight;
        private Label lbWidth;
        private TextBoxEx tbWidth;
        private GroupBox groupBox2;
        private Label lbColor;
        private Label label75;
        /// <summary>
        /// tbRed, tbGreen and tbBlue are TextBoxEx fields. Whatever their Text holds has to be
        /// parsed before use as a number.
        /// </summary>
        private TextBoxEx tbGreen;
        private Label label74;
        private TextBoxEx tbBlue;
        private Label label73;
        private TextBoxEx tbRed;
        /// <summary>
        /// cbDouble is a CheckBox whose Checked starts false until set.
        /// </summary>
        private CheckBox cbDouble;
        #endregion
        #region 电子称
        /// <summary>
        /// TabPage for the scale port settings below.
        /// </summary>
        private TabPage tpWeight;
        private ButtonEx btnWeightText;
        /// <summary>
        /// Six ComboBox fields for the port parameters. A ComboBox in DropDown style lets Text hold
        /// typed text that is in no item, while SelectedItem stays null. DropDownList style limits
        /// the choice to the Items list, so reading Text and reading SelectedItem can differ.
        /// </summary>
        private ComboBox combBuf;
        private ComboBox combStopbit;
        private ComboBox combCheck;
        private ComboBox combBaudrate;
        private ComboBox combDatabit;
        private ComboBox combPort;
        private Label label72;
        private Label label71;
        private Label label70;
        private Label label69;
        private Label label68;
        private Label label67;
        /// <summary>
        /// combMachine and chkPricingScale complete this group.
        /// </summary>
        private ComboBox combMachine;
        private Label label66;
        private CheckBox chkPricingScale;
        #endregion

        #region 读卡器
        /// <summary>
        /// TabPage for the card-reader ComboBox fields. combRWPort and combRWBaudRate follow the
        /// same SelectedIndex rule as the other combos.
        /// </summary>
        private TabPage tpIcCard;
        private ComboBox combRWIcType;
        private Label label89;
        private ComboBox combRWBaudRate;
        private Label label43;
        private Label label42;
        private ComboBox combRWPort;
        private Label label41;
        private ComboBox combRWName;
        #endregion

        #region 条码称设置
        private System.Windows.Forms.TabPage tpBalance;
        /// <summary>
        /// TabControlNav field listed with tpBalanceSet and tpBalanceItem. Which tabs it actually
        /// holds depends on what is added to its pages at run time.
        /// </summary>
        private TabControlNav tcnBalance;
        private System.Windows.Forms.TabPage tpBalanceSet;
        private System.Windows.Forms.ComboBox cbBBarscale;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox cBxFreshno;
        private System.Windows.Forms.CheckBox cBxTh;
        private System.Windows.Forms.CheckBox cBxPlu;
        private System.Windows.Forms.TextBox tBxFilename;
        /// <summary>
        /// nUDDegLen, nUDFreshamt and nUDWgtLen are NumericUpDown controls, whose Value is a
        /// decimal kept between Minimum and Maximum. Setting Value outside that range throws
        /// ArgumentOutOfRangeException rather than clamping.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nUDDegLen;
        private System.Windows.Forms.Label label34;
        /// <summary>
        /// Converting a NumericUpDown Value to int differs by method. (int)2.7m truncates to 2,
        /// while Convert.ToInt32 rounds half to even, so 2.5m gives 2 and 3.5m gives 4.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nUDFreshamt;
        /// <summary>
        /// rBnSubname and rBnFullname are RadioButton fields. With AutoCheck on, which is the
        /// default, checking one clears the other only when both share the same parent container.
        /// </summary>
        private System.Windows.Forms.RadioButton rBnSubname;
        private System.Windows.Forms.RadioButton rBnFullname;
        private System.Windows.Forms.TextBox tBxFreshno;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.NumericUpDown nUDWgtLen;
        private System.Windows.Forms.Label label50;
        /// <summary>
        /// CBxCodefmt is a CheckBox despite its capitalised prefix.
        /// </summary>
        private System.Windows.Forms.CheckBox CBxCodefmt;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// cbBPartNo is a ComboBox, so its SelectedIndex is -1 before any choice is made.
        /// </summary>
        private System.Windows.Forms.ComboBox cbBPartNo;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.TabPage tpBalanceItem;
        private System.Windows.Forms.GroupBox groupBox1;
        private ButtonEx btnDown;
        private ButtonEx btnSavItem;
        private ButtonEx btnDelItem;
        private ButtonEx btnItemSelect;
        private ButtonEx btnGet;
        /// <summary>
        /// Plain DataGridView for the items list, followed by its column fields.
        /// </summary>
        private System.Windows.Forms.DataGridView dGVSpitem;
        /// <summary>
        /// Twenty-seven text columns follow, from flow to other8. item_no_t and item_name_t carry
        /// the _t suffix to stay distinct from item_no and item_name declared for dGVplukeys, since
        /// one class cannot hold two fields of the same name.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn flow;
        private System.Windows.Forms.DataGridViewTextBoxColumn partno;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_no_t;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_subno;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name_t;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_subname;
        private System.Windows.Forms.DataGridViewTextBoxColumn usedate;
        private System.Windows.Forms.DataGridViewTextBoxColumn weighing;
        private System.Windows.Forms.DataGridViewTextBoxColumn bartype;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn tare;
        private System.Windows.Forms.DataGridViewTextBoxColumn packtype;
        private System.Windows.Forms.DataGridViewTextBoxColumn packweight;
        private System.Windows.Forms.DataGridViewTextBoxColumn packerror;
        /// <summary>
        /// base_price, price and sale_price are text columns. Their cell values need parsing, and
        /// decimal.Parse reads "12,50" differently under cultures that use a comma or a dot as the
        /// decimal separator.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn base_price;
        private System.Windows.Forms.DataGridViewTextBoxColumn price;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_price;
        private System.Windows.Forms.DataGridViewTextBoxColumn account;
        /// <summary>
        /// other1 to other8 are eight columns told apart only by their number.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn other1;
        private System.Windows.Forms.DataGridViewTextBoxColumn other2;
        private System.Windows.Forms.DataGridViewTextBoxColumn other3;
        private System.Windows.Forms.DataGridViewTextBoxColumn other4;
        private System.Windows.Forms.DataGridViewTextBoxColumn other5;
        private System.Windows.Forms.DataGridViewTextBoxColumn other6;
        private System.Windows.Forms.DataGridViewTextBoxColumn other7;
        private System.Windows.Forms.DataGridViewTextBoxColumn other8;
        #endregion

        #region 客显设置
        /// <summary>
        /// TabPage for the customer display, with its port and model combos and test, add and edit
        /// buttons.
        /// </summary>
        private TabPage tpDisplayer;
        private ButtonEx btnDispTest;
        private ComboBox combCustPort;
        private ComboBox combDisplayer;
        private ButtonEx btnDisplayerEdit;
        private ButtonEx btnDisplayerAdd;
        private Label label27;
        private Label label28;
        #endregion

        #region 钱箱设置
        /// <summary>
        /// TabPage for the cash drawer: a command text box, a port combo, and test and
        /// default-command buttons.
        /// </summary>
        private TabPage tpCashBox;
        private ButtonEx btnDefautCMD;
        private ButtonEx btnTest;
        private Label label24;
        /// <summary>
        /// txtDrawerCommand is a TextBoxEx. Its Text is whatever the user typed, including an empty
        /// string.
        /// </summary>
        private TextBoxEx txtDrawerCommand;
        private ComboBox combDrawerPort;
        private Label label25;
        private Label label26;
        #endregion

        #region 打印机设置
        /// <summary>
        /// TabPage for the receipt printer settings below.
        /// </summary>
        private TabPage tpPrinter;
        private CheckBox chkPrintMorePage;
        /// <summary>
        /// cbxFontName offers font names. The Font constructor falls back to a default family when
        /// a name is not installed, without throwing.
        /// </summary>
        private ComboBox cbxFontName;
        /// <summary>
        /// numFontSize.Value is a decimal while Font takes a float size, so it needs a cast. The
        /// Font constructor rejects a size of 0 or less with ArgumentException.
        /// </summary>
        private NumericUpDown numFontSize;
        private Label label19;
        private Label label84;
        /// <summary>
        /// chkWinPriner and chkWinPrinerCashBox are separate CheckBox fields. Checking one has no
        /// effect on the other unless code links them.
        /// </summary>
        private CheckBox chkWinPrinerCashBox;
        private ComboBox combPrintName;
        private ButtonEx btnPrintTest;
        private ComboBox combWinPriner;
        private ComboBox combPrintPort;
        private ButtonEx btnPrinterAdd;
        private CheckBox chkWinPriner;
        private ButtonEx btnPrinterEdit;
        private Label label22;
        private Label label21;
        private Label label18;
        #endregion

        #region 打印格式设置
        /// <summary>
        /// TabPage for the print layout settings: the column masks, widths and counts below.
        /// </summary>
        private System.Windows.Forms.TabPage tpPrtFormat;
        private System.Windows.Forms.CheckBox chkIsPrintAtOnce;
        private System.Windows.Forms.CheckBox chkIsPrtHangBill;
        private System.Windows.Forms.CheckBox chkIsPrtAfterPay;
        private Label label88;
        /// <summary>
        /// numAmt, numPrice, numDropDown and nudBillPrtNum are NumericUpDown fields, with the same
        /// decimal Value and range rules as the others.
        /// </summary>
        private NumericUpDown numAmt;
        private Label label87;
        private NumericUpDown numPrice;
        private Label label83;
        private NumericUpDown numDropDown;
        private Label label16;
        private NumericUpDown nudBillPrtNum;
        /// <summary>
        /// MaskedTextBox fields. What Text returns depends on TextMaskFormat, which decides whether
        /// literals and prompt characters are included, and MaskCompleted is false until every
        /// required mask position is filled.
        /// </summary>
        private MaskedTextBox emPayTips;
        /// <summary>
        /// Each masked box pairs by suffix with a check box: emItemName with cbItemName, emItemNum
        /// with cbItemNum, emItemPrice with cbItemPrice, emItemAmt with cbItemAmt, emPayName with
        /// cbPayName, emPayAmt with cbPayAmt, and emPayTips with cbPayTips.
        /// </summary>
        private CheckBox cbPayTips;
        private Label label8;
        private MaskedTextBox emPayAmt;
        private Label label7;
        private MaskedTextBox emPayName;
        private MaskedTextBox emItemAmt;
        private CheckBox cbPayAmt;
        private MaskedTextBox emItemPrice;
        private CheckBox cbPayName;
        private MaskedTextBox emItemNum;
        /// <summary>
        /// combPrtWidth is a ComboBox. Reading a width from it needs a parse of Text or a cast of
        /// SelectedItem, and SelectedItem is null when nothing is chosen.
        /// </summary>
        private ComboBox combPrtWidth;
        private MaskedTextBox emItemName;
        private Label lblPrtWidth;
        private CheckBox cbItemAmt;
        private Label lblItemHeader;
        private CheckBox cbItemPrice;
        private CheckBox cbItemName;
        private CheckBox cbItemNum;
        /// <summary>
        /// TabPage for the receipt footer settings below.
        /// </summary>
        private System.Windows.Forms.TabPage tpPrtFooter;
        private System.Windows.Forms.CheckBox chkPrnRealAmt;
        private System.Windows.Forms.CheckBox cbbPrtEVMETOR;
        /// <summary>
        /// numEmptyline is a NumericUpDown; its Value is decimal and needs conversion before use as
        /// a line count.
        /// </summary>
        private NumericUpDown numEmptyline;
        private Label label20;
        private CheckBox cbbPayOtherZh;
        private CheckBox chkPosPrintChg;
        private CheckBox chkPrtNoSpec;
        private CheckBox chkPrtAllAmt;
        private CheckBox chkIsPrtDis;
        private CheckBox chkPosPrtChange;
        /// <summary>
        /// Six footer text boxes, txtMoreFoot1 to 6, and six alignment combos, cbbFootAlign1 to 6,
        /// match by trailing digit. They are declared from 6 down to 1, so the order here says
        /// nothing about display order.
        /// </summary>
        private ComboBox cbbFootAlign6;
        private ComboBox cbbFootAlign5;
        private TextBoxEx txtMoreFoot6;
        private TextBoxEx txtMoreFoot5;
        private TextBoxEx txtMoreFoot4;
        private TextBoxEx txtMoreFoot3;
        private TextBoxEx txtMoreFoot2;
        private TextBoxEx txtMoreFoot1;
        private Label label14;
        private Label label15;
        private ComboBox cbbFootAlign4;
        private ComboBox cbbFootAlign3;
        private Label label9;
        private Label label11;
        private ComboBox cbbFootAlign2;
        private ComboBox cbbFootAlign1;
        private Label label12;
        private Label label13;
        #endregion

        #region 票据明细设置
        /// <summary>
        /// TabPage for the receipt detail options below.
        /// </summary>
        private System.Windows.Forms.TabPage tpPrtDetail;
        private CheckBox chkBaseSNFlag;
        private CheckBox ckhPrtMemo;
        private Label label23;
        /// <summary>
        /// rbSubNO, rbSubName, rbNo and rbFullNo form one exclusive choice only if they share a
        /// parent container. rbEnglishName and rbBarCode are declared far below, and whether they
        /// join this choice depends solely on where they are placed.
        /// </summary>
        private RadioButton rbSubNO;
        private RadioButton rbSubName;
        private RadioButton rbNo;
        private CheckBox cbItemNo;
        private RadioButton rbFullNo;
        private CheckBox cbGifItem;
        private CheckBox cbPrtCnLine;
        private CheckBox chkIsPromotionFlag;
        private CheckBox chkPrtSource;
        private CheckBox ckhPrtRowDicount;
        #endregion

        #region 票据头设置
        /// <summary>
        /// TabPage for the receipt header settings below.
        /// </summary>
        private System.Windows.Forms.TabPage tpPrtHead;
        /// <summary>
        /// The header has four extra title lines, txtMoreTitle1 to 4, each matched by digit to
        /// cbbTitleAlign1 to 4. That is two fewer than the six footer lines.
        /// </summary>
        private System.Windows.Forms.ComboBox cbbTitleAlign4;
        private System.Windows.Forms.ComboBox cbbTitleAlign3;
        private System.Windows.Forms.ComboBox cbbTitleAlign2;
        /// <summary>
        /// numHeaderline is a NumericUpDown whose decimal Value needs conversion before use as a
        /// count.
        /// </summary>
        private NumericUpDown numHeaderline;
        private Label label58;
        private TextBoxEx txtMoreTitle4;
        private TextBoxEx txtMoreTitle3;
        private TextBoxEx txtMoreTitle2;
        private TextBoxEx txtMoreTitle1;
        private TextBoxEx txtTitle;
        private Label label5;
        private Label label6;
        private ComboBox cbbTitleAlign1;
        private CheckBox cbxTitleBigFont;
        private Label label4;
        private Label label3;
        private Label label2;
        /// <summary>
        /// chkPosTimeSecond and chkPosTime are independent check boxes. Nothing in CheckBox stops
        /// the seconds box from being checked while the time box is not.
        /// </summary>
        private CheckBox chkPosTimeSecond;
        private CheckBox chkPosTime;
        private CheckBox chkPosSheetNo;
        private CheckBox chkPosOperName;
        private CheckBox chkPosOperNo;
        private CheckBox chkPosSaleManName;
        private CheckBox chkPosSaleManNo;
        private CheckBox chkPosStoreName;
        private CheckBox chkPosStoreNo;
        private CheckBox chkPosBranchName;
        private CheckBox chkPosBranchNo;
        #endregion

        #region 收银安全设置
        /// <summary>
        /// TabPage for the safety options below.
        /// </summary>
        private TabPage tpSafe;
        private CheckBox chkEnablePOSStartLog;
        /// <summary>
        /// nudSystemRest and nudScreenSaveTime are NumericUpDown fields. A Value set below Minimum
        /// or above Maximum throws instead of clamping.
        /// </summary>
        private NumericUpDown nudSystemRest;
        private Label label45;
        private CheckBox chkShutDownWhileExit;
        private NumericUpDown nudScreenSaveTime;
        private Label label17;
        private CheckBox chkEnableBillPrtLog;
        private CheckBox chkEnableBillFlowLog;
        private CheckBox chkEnableLocalLog;
        #endregion


        #region  自定义按键
        /// <summary>
        /// tcndiykey is a second TabControlNav; tpPrtView and its preview text box are listed
        /// beside it.
        /// </summary>
        private TabControlNav tcndiykey;
        private System.Windows.Forms.TabPage tpPrtView;
        /// <summary>
        /// txtPrintView is a TextBox. Text with line breaks shows on several lines only when
        /// Multiline is true.
        /// </summary>
        private System.Windows.Forms.TextBox txtPrintView;
        /// <summary>
        /// cbxBlackPrint is listed with two TextBoxEx fields, txtBlackTop and txtBlackBottom.
        /// </summary>
        private System.Windows.Forms.CheckBox cbxBlackPrint;
        private TextBoxEx txtBlackTop;
        private TextBoxEx txtBlackBottom;
        private Label label55;
        private Label label49;
        private Label label90;
        #endregion

        #region 备用设置
        private CheckBox chkIsAuto;
        private CheckBox chkDS982;
        #endregion

        #region 图片设置
        /// <summary>
        /// Each of the two image settings has a Button, a path TextBox, a CheckBox and a
        /// PictureBox: btnBImage, txtBImageAddr, chkBImage and pbBImage, and btnLogo, txtLogoAddr,
        /// chkLogo and pbLogo.
        /// </summary>
        private Button btnBImage;
        private ButtonEx btnDelWgt;
        private TextBox txtBImageAddr;
        private CheckBox chkBImage;
        private Label label57;
        private Button btnLogo;
        private TextBox txtLogoAddr;
        private CheckBox chkLogo;
        private Label label94;
        /// <summary>
        /// Assigning a new Image to PictureBox.Image does not dispose the old one. An Image made by
        /// Image.FromFile keeps its file locked until that Image is disposed.
        /// </summary>
        private PictureBox pbLogo;
        private Label label96;
        private Label label95;
        private PictureBox pbBImage;
        #endregion

        /// <summary>
        /// chbVIVA8217 is a CheckBox; its name is used as it stands.
        /// </summary>
        private System.Windows.Forms.CheckBox chbVIVA8217;
        private Label label99;
        private Label label98;
        private TextBoxEx txtGetRate;
        private Label label100;
        private Label label101;
        private TextBoxEx txtSleepTime;
        private ButtonEx btnUpload;
        private ButtonEx btnDownload;
        private Label lblVIVAMess;
        private Label lblBPSXRMess;
        private Label label104;
        private Label label105;
        private Label label106;
        /// <summary>
        /// nudGetNoticeTiem and nudCheckNetTime are NumericUpDown fields, and the spelling Tiem is
        /// part of the real field name. Renaming a field means renaming every use of it as well.
        /// </summary>
        private NumericUpDown nudGetNoticeTiem;
        private NumericUpDown nudCheckNetTime;
        private CheckBox chkContinuity;
        private ButtonEx buttonEx16;
        private CheckBox label107;
        /// <summary>
        /// The #endregion after this field closes the parameter-settings region opened near the top
        /// of the class. Regions must nest and balance, or the compiler reports an unbalanced
        /// preprocessor directive.
        /// </summary>
        private ButtonEx buttonEx18;
        #endregion

        #region Pos key
        /// <summary>
        /// TabPage tpdiykey and TabPage tpdivPayKey, followed by twelve ButtonForPos fields and
        /// their GroupBox.
        /// </summary>
        private System.Windows.Forms.TabPage tpdiykey;
        private System.Windows.Forms.TabPage tpdivPayKey;
        /// <summary>
        /// The twelve ButtonForPos fields are numbered 1 to 12 but declared from 12 down to 1, so
        /// their number, not their position here, tells them apart.
        /// </summary>
        private ButtonForPos buttonForPos12;
        private ButtonForPos buttonForPos11;
        private ButtonForPos buttonForPos10;
        private ButtonForPos buttonForPos9;
        private ButtonForPos buttonForPos8;
        private ButtonForPos buttonForPos7;
        private ButtonForPos buttonForPos6;
        private ButtonForPos buttonForPos5;
        private ButtonForPos buttonForPos4;
        private ButtonForPos buttonForPos3;
        private ButtonForPos buttonForPos2;
        private ButtonForPos buttonForPos1;
        private System.Windows.Forms.GroupBox gpdivPayKey;
        #endregion
        /// <summary>
        /// TabPage tpItemcx, with key buttons, a count, a days box and a DataGridViewEx.
        /// </summary>
        private System.Windows.Forms.TabPage tpItemcx;
        private ButtonEx btnKeyDelete;
        private ButtonEx btnKeySelect;
        private ButtonEx btnAdd;
        private ButtonEx btnKeyAdd;
        /// <summary>
        /// upTop is a NumericUpDown, while txtDays is a TextBoxEx whose Text must be parsed to get
        /// a number.
        /// </summary>
        private System.Windows.Forms.NumericUpDown upTop;
        private TextBoxEx txtDays;
        private System.Windows.Forms.CheckBox label109;
        private System.Windows.Forms.Label label119;
        private DataGridViewEx dgvItem;

        #region 库存不足金额提示
        /// <summary>
        /// groupBox9 is a GroupBox container. Moving a RadioButton into or out of a group box
        /// changes which buttons it excludes.
        /// </summary>
        private GroupBox groupBox9;
        #endregion

        #region 电子小票大票设置
        private GroupBox groupBox10;
        private GroupBox groupBox11;
        #endregion

        #region 钱箱文件
        /// <summary>
        /// txtDrawerFile and btnDrawerFile are a path TextBox and a button, like the image path
        /// fields above.
        /// </summary>
        private TextBox txtDrawerFile;
        private Label label110;
        private ButtonEx btnDrawerFile;
        #endregion

        #region vsq
        private ButtonEx buttonEx19;
        #endregion
        #region 能查看员工基本资料

        private CheckBox label111;
        #endregion
        #region 取消销售能查看员工频率

        private ButtonEx buttonEx20;
        #endregion

        #region 强制不执行新收银单

        private System.Windows.Forms.CheckBox label112;
        private System.Windows.Forms.CheckBox cbxUsePicBox;
        private System.Windows.Forms.CheckBox label113;
        #endregion

        private ButtonEx btnVsq;

        #region 交班小票
        private ButtonEx buttonEx21;
        #endregion

        #region
        private System.Windows.Forms.Label label114;
        /// <summary>
        /// SavePayPrintNum, numPrintBuffer, numPrintWXFZFB and JCPrintNum are NumericUpDown fields,
        /// each in its own unnamed region with a label. A #region with no name is legal C#.
        /// </summary>
        private System.Windows.Forms.NumericUpDown SavePayPrintNum;
        #endregion

        #region
        private System.Windows.Forms.Label label115;
        private System.Windows.Forms.NumericUpDown numPrintBuffer;
        #endregion

        #region
        private System.Windows.Forms.Label label116;
        private System.Windows.Forms.NumericUpDown numPrintWXFZFB;
        #endregion

        #region
        private System.Windows.Forms.Label label117;
        private System.Windows.Forms.NumericUpDown JCPrintNum;
        #endregion

        #region 搜索商品更新下载
        private ButtonEx buttonExGUpdate;
        private ButtonEx buttonExBUpdate;
        #endregion
        #region 增加收银单价关键字输入框
        private ButtonEx buttonEx22;
        #endregion
        #region

        private System.Windows.Forms.CheckBox label118;
        /// <summary>
        /// Six grid column fields. A DataGridViewColumn can belong to only one DataGridView at a
        /// time, and adding it to a second grid throws InvalidOperationException.
        /// </summary>
        private DataGridViewTextBoxColumn flow_no;
        private DataGridViewTextBoxColumn filepath;
        private DataGridViewTextBoxColumn hdManageAd;
        private DataGridViewTextBoxColumn flow_id;
        private DataGridViewTextBoxColumn filename;
        private DataGridViewTextBoxColumn hdManageList;
        /// <summary>
        /// btnNewDoubleSet and chkPrtGiftCert close this unnamed region.
        /// </summary>
        private ButtonEx btnNewDoubleSet;
        private System.Windows.Forms.CheckBox chkPrtGiftCert;
        #endregion

        #region
        private ButtonEx buttonEx24;
        #endregion
        #region
        private System.Windows.Forms.CheckBox label121;
        #endregion
        #region

        private ButtonEx buttonEx23;
        #endregion
        #region
        private System.Windows.Forms.CheckBox label120;
        #endregion
        #region
        private ButtonEx buttonEx25;
        #endregion
        #region
        private System.Windows.Forms.CheckBox label122;
        #endregion

        #region 增加通用设置
        /// <summary>
        /// TabPage for the general options. The many CheckBox fields below each keep an independent
        /// Checked value.
        /// </summary>
        private TabPage tpGeneral;
        private CheckBox chkCustScanPay;
        private CheckBox chkSavePay;
        private CheckBox chkGifSaleItemNum;
        private CheckBox chkSaleItemMsg;
        private CheckBox chkChooseDisPrcWay2;
        private Label label102;
        private CheckBox chkToTClose;
        private CheckBox chkSynchEveryDay;
        private CheckBox chkKeyInput;
        private CheckBox chkQtyToKg;
        private CheckBox chkVipMustFirst;
        private CheckBox chkDisplayMinPrice;
        private CheckBox chkEAN13Check;
        private CheckBox chkNotAllowDot;
        private CheckBox chkSaleNumAdd;
        private CheckBox chkItemStockQty;
        private CheckBox chkCusPlayShowAmt;
        private CheckBox chkItemNotExistComfirm;
        private CheckBox chkBanExitWithHungBill;
        private CheckBox chkDelItemByPlu;
        private CheckBox chkChooseDisPrcWay;
        private CheckBox chkOpenDrawerAftPay;
        private CheckBox chkEnableStudyMode;
        #endregion

        #region
        /// <summary>
        /// TabPage tpPOS, with panels, a path box, a button for it, and two radio buttons.
        /// </summary>
        private TabPage tpPOS;
        /// <summary>
        /// radioButton2 and rdoLocal are RadioButton fields; with AutoCheck on, they exclude each
        /// other only when they share one parent.
        /// </summary>
        private RadioButton radioButton2;
        private RadioButton rdoLocal;
        private Panel panel1;
        private Panel panel2;
        /// <summary>
        /// txtPOSini and txtCopyIni are plain TextBox fields for paths. Their Text can be empty, so
        /// a file call on it can fail.
        /// </summary>
        private TextBox txtPOSini;
        private Button btnPOSini;
        private Label label123;
        private Label label124;
        private ButtonEx btnChangeIni;
        private Panel panel3;
        private Label label126;
        private TextBox txtCopyIni;
        private Button btnOpenCopyDic;
        private Label label125;
        private CheckBox chkPicPay;
        #endregion
        private System.Windows.Forms.Label label127;
        private System.Windows.Forms.CheckBox chkSyncCXSP;
        #region 点击打印暂停
        private System.Windows.Forms.CheckBox label129;
        #endregion
        #region 获取称标准字符
        private ButtonEx btnGetWgt;
        #endregion
        #region 防止桌面任务栏消失
        private CheckBox chk_IsKeepTaskbar;
        #endregion
        #region 收银时间中断不允许销售数量值

        private System.Windows.Forms.Label label130;
        /// <summary>
        /// nudToTCloseTiem, with the same Tiem spelling, is a NumericUpDown; its Value stays within
        /// its Minimum and Maximum.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudToTCloseTiem;
        #endregion
        #region 食品流通

        private ButtonEx btnfood;
        private System.Windows.Forms.CheckBox labFood;
        private System.Windows.Forms.Label labMemo;
        private System.Windows.Forms.GroupBox grCoupon;
        /// <summary>
        /// If rdoTextAndQrCode, rdoJustText and rdoTextAndBarCode all sit in the grCoupon group
        /// box, checking one clears the other two.
        /// </summary>
        private System.Windows.Forms.RadioButton rdoTextAndQrCode;
        private System.Windows.Forms.RadioButton rdoJustText;
        private System.Windows.Forms.RadioButton rdoTextAndBarCode;
        private System.Windows.Forms.Label labCouponPrintType;
        #endregion

        #region 其他设置

        private System.Windows.Forms.RadioButton rbEnglishName;


        #endregion

        #region 银行卡

        /// <summary>
        /// TabPage tpUnionPayCards with one check box and one button.
        /// </summary>
        private System.Windows.Forms.TabPage tpUnionPayCards;
        /// <summary>
        /// IsUnionPay, IsUnionPayPrint and IsAutoDownPic are CheckBox controls despite names that
        /// read like booleans. Their true or false state is in Checked.
        /// </summary>
        private System.Windows.Forms.CheckBox IsUnionPay;
        private System.Windows.Forms.Button btnUnionPay;
        #endregion
        private System.Windows.Forms.CheckBox IsUnionPayPrint;
        private System.Windows.Forms.CheckBox IsAutoDownPic;
        #region 讯达天

        private System.Windows.Forms.CheckBox chbAcsAa5a;
        #endregion

        #region 总控台按键
        /// <summary>
        /// Two TabPage fields and the controls listed under them: tip labels and ButtonEx buttons
        /// with their labels.
        /// </summary>
        private System.Windows.Forms.TabPage tpTotKey;
        private System.Windows.Forms.TabPage tpGeneralKey;
        private System.Windows.Forms.Label lblTotTips;
        private ButtonEx buttonEx28;
        private System.Windows.Forms.Label label132;
        private ButtonEx buttonEx26;
        private System.Windows.Forms.Label label137;
        private ButtonEx buttonEx31;
        private System.Windows.Forms.Label label136;
        private ButtonEx buttonEx32;
        private System.Windows.Forms.Label label138;
        private System.Windows.Forms.Label label139;
        private ButtonEx buttonEx33;
        private ButtonEx buttonEx34;
        private System.Windows.Forms.Label label140;
        private ButtonEx buttonEx35;
        private ButtonEx buttonEx36;
        private ButtonEx buttonEx37;
        private ButtonEx buttonEx38;
        private System.Windows.Forms.Label label141;
        private System.Windows.Forms.Label label142;
        private System.Windows.Forms.Label label143;
        private System.Windows.Forms.Label label144;
        private ButtonEx buttonEx39;
        private ButtonEx buttonEx40;
        private System.Windows.Forms.Label label145;
        private System.Windows.Forms.Label label146;
        #endregion

        private System.Windows.Forms.Label lblGeneralTips;

        #region 会员卡软件
        /// <summary>
        /// btnKzMember and buttonEx74 are ButtonEx fields listed with label179.
        /// </summary>
        private ButtonEx btnKzMember;
        private ButtonEx buttonEx74;
        private System.Windows.Forms.Label label179;
        #endregion
        private System.Windows.Forms.Label labFunction;
        private ButtonEx btnFunction;

        #region  会员卡快捷软件

        private System.Windows.Forms.Label labKzMember;
        private ButtonEx buttonEx76;
        private System.Windows.Forms.Label label182;
        private System.Windows.Forms.CheckBox lbZJM;
        private ButtonEx btnZJM;
        private ButtonEx btnchz;
        #endregion
        private System.Windows.Forms.CheckBox label79;
        private System.Windows.Forms.CheckBox chkShowNum;
        #region 电子称软件
        private ButtonEx btnWGT;
        private CheckBox lbWGT;
        #endregion
        #region 网络连接超时时间
        /// <summary>
        /// numberTestConnectionTimeout.Value is decimal, so an int-typed timeout needs an explicit
        /// conversion. (int)2.9m gives 2 because the cast truncates.
        /// </summary>
        private NumericUpDown numberTestConnectionTimeout;
        private Label LTimeout;
        #endregion
        /// <summary>
        /// chkUseFirstPCIMacAddress is a CheckBox; its Checked is false until it is set.
        /// </summary>
        private CheckBox chkUseFirstPCIMacAddress;
        private System.Windows.Forms.CheckBox chkAddWeight;
        private System.Windows.Forms.Panel panel5;
        private CheckBox chkPrtGiftuseamt;
        private CheckBox chkPrtGiftweek;
        private CheckBox chkPrtGiftvailddate;
        private ButtonEx btnPickUp;
        private CheckBox labPickUp;
        private TabPage tpPosOther;
        private CheckBox ISrdmno;
        private CheckBox chkPosRdmNo;
        private Label label78;
        private System.Windows.Forms.CheckBox chk_windowskey;
        private RadioButton rbBarCode;
        private CheckBox cbxFlowNoBarcode;
        private GroupBox gbFlowNoBarcode;
        private ButtonEx btnCustSend;
        private CheckBox labCustSend;
        private ButtonEx btnbal;
        private CheckBox lbbal;
        private ButtonEx btnChangeCard;
        private CheckBox lbChangeCard;
        private ButtonEx btnfaka;
        private CheckBox lbfaka;
        #region 支付允许挂单笔数
        private ButtonEx buttonEx8;
        private System.Windows.Forms.Label label86;
        /// <summary>
        /// nudMaxHungBills is a NumericUpDown; a count read from it needs conversion from decimal
        /// and is bounded by the control's range.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudMaxHungBills;
        #endregion
        private Label label1;

        #region 自定义下载快捷按钮更改设置
        private ButtonEx AllPlayDown;
        private ButtonEx IncPicDown;
        private ButtonEx AllPicDown;
        #endregion

        #region 税票设置

        /// <summary>
        /// TabPage tpPageTax with a tax grid, its columns and several numeric fields.
        /// </summary>
        private TabPage tpPageTax;
        private Label label91;
        private Label label92;
        private Label label93;
        private GroupBox gpbTax;
        private Button btnTaxPreview;
        private Button btnTaxSave;
        private Button btnTaxDelete;
        private Button btnTaxAdd;
        private Button btnTaxReset;
        /// <summary>
        /// dgvTax and its five text columns area_no, line, line_id, line_describe and line_length.
        /// Cell values come back as object and may be null for a new row.
        /// </summary>
        private DataGridView dgvTax;
        private DataGridViewTextBoxColumn area_no;
        private DataGridViewTextBoxColumn line;
        private DataGridViewTextBoxColumn line_id;
        private DataGridViewTextBoxColumn line_describe;
        private DataGridViewTextBoxColumn line_length;
        private GroupBox groupBox12;
        /// <summary>
        /// nudTaxNumber, nudTitleRow and nudTotalRow are NumericUpDown fields with decimal Value.
        /// </summary>
        private NumericUpDown nudTaxNumber;
        private NumericUpDown nudTitleRow;
        private NumericUpDown nudTotalRow;
        private Label label97;
        private Label label103;
        private Label label108;
        private CheckBox chkTaxUpper;
        private CheckBox chkTax;
        /// <summary>
        /// rbdigit3 and rbdigit2 are the two radio buttons listed with gbDigit. When both sit in
        /// that group box, they act as a two-way choice.
        /// </summary>
        private GroupBox gbDigit;
        private RadioButton rbdigit3;
        private RadioButton rbdigit2;
        private CheckBox cbxTCS200;
        /// <summary>
        /// RetMsg_NoRMB is a CheckBox despite its underscored name.
        /// </summary>
        private System.Windows.Forms.CheckBox RetMsg_NoRMB;
        private TextBoxEx txtPrtGiftmemo;
        private CheckBox chkPrtGiftmemo;

        #endregion
        private ButtonEx btnLGQAmt;
        private System.Windows.Forms.CheckBox label131;
        private System.Windows.Forms.NumericUpDown numPrintSISSPAY;
        private CheckBox chkPrtcustmemo;
        private CheckBox chkPrtcustinfo;
        private CheckBox chkPrtcustadd;
        private GroupBox groupBox13;
        /// <summary>
        /// txtTipVoiceFile and btnTipVoiceFile are a path TextBox and a Button.
        /// txtSiXunPayVoiceFile and btnSiXunPayVoiceFile further down are the same shape.
        /// </summary>
        private System.Windows.Forms.TextBox txtTipVoiceFile;
        private System.Windows.Forms.Label label133;
        private System.Windows.Forms.Button btnTipVoiceFile;
        #region 所有支付方式

        private System.Windows.Forms.Label label135;
        private System.Windows.Forms.Label label147;
        #endregion
        private CheckBox AllPayWAY;
        #region 电子秤设置
        /// <summary>
        /// TabPage tpPcSet with a group box, a button, two radio buttons and a ListBox.
        /// </summary>
        private TabPage tpPcSet;
        private Label label148;
        private GroupBox gpPCSet;
        private ButtonEx btnSetPCScale;
        /// <summary>
        /// radeWeight and radEvmetor are two RadioButton fields; they exclude each other only when
        /// they share a parent.
        /// </summary>
        private RadioButton radeWeight;
        private RadioButton radEvmetor;
        /// <summary>
        /// lstPCSet is a ListBox. Its SelectedIndex is -1 with nothing selected, and SelectedItem
        /// is then null.
        /// </summary>
        private System.Windows.Forms.ListBox lstPCSet;
        #endregion

        #region 领取码设置
        private ButtonEx btnMht;
        #endregion
        private CheckBox cbbIsLeftBlank;
        private CheckBox cbbIsFreshWay;
        private CheckBox cbbDisplayer;
        private System.Windows.Forms.CheckBox chkShowWgt;
        private ButtonEx btnCertBag;
        private System.Windows.Forms.CheckBox lblCertBag;
        private ButtonEx btnDownKey;
        private System.Windows.Forms.CheckBox chkMemoryCache;
        private System.Windows.Forms.CheckBox chk_SetupSpeedup;
        private ButtonEx buttonEx10;
        private ButtonEx btnRecoveryData;
        private System.Windows.Forms.CheckBox lbRecoveryData;
        private System.Windows.Forms.Label label149;
        private CheckBox chkIsPrintPrice;
        private CheckBox chkPrtCertBags;
        private Label label150;
        /// <summary>
        /// numBarcode and TTSSpeed are NumericUpDown fields. TTSSpeed breaks the num and nud prefix
        /// used by most others.
        /// </summary>
        private NumericUpDown numBarcode;
        private CheckBox cbBarcodePrice;
        private CheckBox chkItemBarCode;
        private Label lblTTSmemo;
        private NumericUpDown TTSSpeed;
        private Label lblTTSSpeedTitle;
        private CheckBox IsTTS;
        private System.Windows.Forms.CheckBox chxFoodCardNo;
        private System.Windows.Forms.CheckBox chxLCardNo;
        private CheckBox chk_xpOneKeyLogin;
        private Label label151;
        /// <summary>
        /// lblExplorerAddr is a TextBox despite its lbl prefix, so its Text is editable user input.
        /// </summary>
        private TextBox lblExplorerAddr;
        private CheckBox ckExplorerAddr;
        private CheckBox chkSendAmt;
        private System.Windows.Forms.CheckBox chkPrtCancelAll;
        #region 人脸
        /// <summary>
        /// TabPage tpFace with a single Button btnFaceSet.
        /// </summary>
        private TabPage tpFace;
        private System.Windows.Forms.Button btnFaceSet;
        #endregion
        private System.Windows.Forms.CheckBox chkUseFace;
        private System.Windows.Forms.CheckBox chkNoInputDec;
        private System.Windows.Forms.Label label152;
        /// <summary>
        /// radioSaleOrderby and radioClsOrderby are RadioButton fields; sharing a parent makes them
        /// mutually exclusive.
        /// </summary>
        private System.Windows.Forms.RadioButton radioSaleOrderby;
        private System.Windows.Forms.RadioButton radioClsOrderby;
        private ButtonEx buttonEx11;
        private System.Windows.Forms.CheckBox label153;
        private ButtonEx buttonEx14;
        private System.Windows.Forms.CheckBox label154;
        private System.Windows.Forms.Label label155;
        /// <summary>
        /// txtfoodprintlastnum is a NumericUpDown despite its txt prefix, so it has a decimal Value
        /// rather than free Text.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtfoodprintlastnum;
        private System.Windows.Forms.CheckBox ckbfoodprintlast;
        private System.Windows.Forms.GroupBox groupBox14;
        /// <summary>
        /// nudClearPosLogDay and nudClearPosPersisDay are NumericUpDown fields. A day count taken
        /// from them needs conversion, and (int)7.0m gives 7.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudClearPosLogDay;
        private System.Windows.Forms.Label label156;
        private System.Windows.Forms.Label label157;
        private System.Windows.Forms.Label label158;
        private System.Windows.Forms.Label label159;
        private System.Windows.Forms.NumericUpDown nudClearPosPersisDay;
        private System.Windows.Forms.Label label160;
        private TabPage tabOSD; //OSD设置
        private System.Windows.Forms.Button btnOsdSet; //OSD设置按钮
        private System.Windows.Forms.CheckBox chkOSDused;

        private ButtonEx btnReception;
        private CheckBox lblReception;
        private ButtonEx btnRecord;
        private CheckBox lblRecord;
        private Panel panel6;
        private System.Windows.Forms.TextBox txtSiXunPayVoiceFile;
        private System.Windows.Forms.Button btnSiXunPayVoiceFile;
        private System.Windows.Forms.CheckBox isSiXunPaySuccessTip;
        private System.Windows.Forms.Label label161;
        private System.Windows.Forms.Label label162;
        /// <summary>
        /// TabPage tpDispay with a check box and three NumericUpDown fields for rows, columns and
        /// font size.
        /// </summary>
        private TabPage tpDispay;
        private System.Windows.Forms.CheckBox cbdefaultShow;
        /// <summary>
        /// nmURow, nuMCol and nmUDFontSize each have decimal Value. A row or column count of 0 is
        /// possible only if Minimum allows it.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nmURow;
        private System.Windows.Forms.NumericUpDown nuMCol;
        private System.Windows.Forms.Label label163;
        private System.Windows.Forms.NumericUpDown nmUDFontSize;
        private System.Windows.Forms.Label label164;
        private GroupBox groupBox15;
        private LabelTitle labelTitle1;
        private ButtonEx buttonEx15;
        private CheckBox label165;
        private ButtonEx buttonEx27;
        private CheckBox label167;
        private ButtonEx buttonEx29;
        private CheckBox label168;
        private CheckBox label169;
        private ButtonEx buttonEx30;
        private ButtonEx buttonEx41;
        private CheckBox label170;
        private ButtonEx buttonEx42;
        private CheckBox label171;
        private ButtonEx buttonEx17;
        private CheckBox label166;
        private CheckBox label172;
        private ButtonEx buttonEx43;
        private ButtonEx buttonEx44;
        private System.Windows.Forms.CheckBox label173;
        /// <summary>
        /// tabControlNav1 is listed with seven TabPage fields, tabPage1 to tabPage7.
        /// </summary>
        private TabControlNav tabControlNav1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage7;
        private CheckBox chkLSheetNoBig;
        private CheckBox chkLastFlowNo;
        /// <summary>
        /// numPrintPageCount is a NumericUpDown; its Value is a decimal bounded by the control's
        /// range.
        /// </summary>
        private NumericUpDown numPrintPageCount;
        private Label label175;
        private Label label174;
        private CheckBox ckbChd;
        private ButtonEx buttonEx45;
        /// <summary>
        /// TabPage tpKitchenDetail and eight independent cbKitchen check boxes.
        /// </summary>
        private TabPage tpKitchenDetail;
        private CheckBox cbKitchenQty;
        private CheckBox cbKitchenItemName;
        private CheckBox cbKitchenSaleMan;
        private CheckBox cbKitchenBranchName;
        private CheckBox cbKitchenBranchNo;
        private CheckBox cbKitchenTime;
        private CheckBox cbKitchenMemo;
        private CheckBox cbKitchenFlowNo;
        private Label label176;
        private CheckBox ckboxIsKezhi;
        private System.Windows.Forms.NumericUpDown nudItemGetTime;
        private System.Windows.Forms.Label label177;
        /// <summary>
        /// Seven check boxes, cbAccount1 to cbAccount7, are declared from 7 down to 1 and told
        /// apart by their digit only.
        /// </summary>
        private System.Windows.Forms.CheckBox cbAccount7;
        private System.Windows.Forms.CheckBox cbAccount6;
        private System.Windows.Forms.CheckBox cbAccount5;
        private System.Windows.Forms.CheckBox cbAccount4;
        private System.Windows.Forms.CheckBox cbAccount3;
        private System.Windows.Forms.CheckBox cbAccount2;
        private System.Windows.Forms.CheckBox cbAccount1;
        private System.Windows.Forms.Label label178;
        private ButtonEx btnMorePay;
        private Label label180;
        private Label label181;
        /// <summary>
        /// numSumAmt is a NumericUpDown, so an amount read from it is already a decimal.
        /// </summary>
        private NumericUpDown numSumAmt;
        private System.Windows.Forms.CheckBox cbNoItemtoOK;
        /// <summary>
        /// Guide and reception options come in matched pairs by name: ckPrintGuideChange with
        /// txtPrintGuideChange, and ckPrintReceptChange with txtPrintReceptChange.
        /// </summary>
        private CheckBox ckPrintGuideChange;
        private CheckBox ckPrintReceptChange;
        private CheckBox ckPrintGuideNo;
        private CheckBox ckPrintReceptNo;
        private TextBoxEx txtPrintGuideChange;
        private TextBoxEx txtPrintReceptChange;
        private Label label184;
        private Label label183;
        private NumericUpDown numPrintFJYSR;
        private Label label185;
        /// <summary>
        /// cbxKichenFontType and numKichenFontSize are declared with the Kichen spelling, which is
        /// part of their real names.
        /// </summary>
        private ComboBox cbxKichenFontType;
        private Label label186;
        private NumericUpDown numKichenFontSize;
        private Label label187;
        private Label label188;
        private Label label189;
        /// <summary>
        /// nmRCFontSize, nmLSFontSize and nmRIFontSize are NumericUpDown fields. A size taken from
        /// them for Font must be above 0.
        /// </summary>
        private NumericUpDown nmRCFontSize;
        private Label label190;
        private NumericUpDown nmLSFontSize;
        private Label label191;
        private NumericUpDown nmRIFontSize;
        private System.Windows.Forms.CheckBox checkBox1;
        private ButtonEx buttonEx46;
        private System.Windows.Forms.CheckBox chkEleTicket;
        private GroupBox gbxEleTicket;
        /// <summary>
        /// rbSaleAll is declared with the full System.Windows.Forms prefix, while rbBillQuery and
        /// rbQCode are not. Through the using directive, both spellings name the same RadioButton
        /// type.
        /// </summary>
        private System.Windows.Forms.RadioButton rbSaleAll;
        private RadioButton rbBillQuery;
        private RadioButton rbQCode;
        private ButtonEx buttonEx47;
        private Label label192;
        private ButtonEx buttonEx48;
        private CheckBox checkBox2;
        private ButtonEx buttonEx49;
        private CheckBox checkBox3;
        private System.Windows.Forms.CheckBox chkAutoKB;
        private GroupBox groupBox16;
        private Panel panel4;
        private CheckBox IsBlackWhite;
        private SmartLabel smartLabel4;
        private SmartLabel smartLabel5;
        private SmartLabel smartLabel3;
        private SmartLabel smartLabel6;
        /// <summary>
        /// Seven colour radio buttons with pbdiycolor. They form a single choice only when they
        /// share one parent container.
        /// </summary>
        private System.Windows.Forms.RadioButton rdColorYellow;
        private System.Windows.Forms.RadioButton rdColorBlack;
        private SmartLabel smartLabel1;
        private SmartLabel smartLabel2;
        private PictureBox pbdiycolor;
        private System.Windows.Forms.RadioButton rdColorDiy;
        private System.Windows.Forms.RadioButton rdColorPink;
        private System.Windows.Forms.RadioButton rdColorGreen;
        private System.Windows.Forms.RadioButton rdColorBlue;
        private System.Windows.Forms.RadioButton rdColorDefault;
        private Label label128;
        private CheckBox chkShowItemSub;
        private CheckBox chkShowItemNo;
        private CheckBox chkShowZHSP;
        private CheckBox chkItemStock;
        private CheckBox chkDisplaySaleprice;
        private CheckBox chkIsCXItem;
        private System.Windows.Forms.CheckBox ckNoshowItemNo;

        /// <summary>
        /// The #endregion after lbChangeNet closes the outermost variables region opened before the
        /// key-settings fields. Any region added inside it must close before that line.
        /// </summary>
        private ButtonEx btnChgNet;
        private CheckBox lbChangeNet;
        #endregion

        #region 防止舞弊
        private CheckBox chkDelItemCleanVip;
        #endregion

        /// <summary>
        /// TabPage tpJSF with one label, one check box and one button.
        /// </summary>
        private System.Windows.Forms.TabPage tpJSF;
        private System.Windows.Forms.Label label193;
        private System.Windows.Forms.CheckBox ckbOpenJSF;
        private System.Windows.Forms.Button btnJSFSetting;

        #region 条码打印销售商品
        private CheckBox chkIsPrtPiece;
        #endregion

        private CheckBox cbSavNeedHX;
        private CheckBox chkScanPrintVip;

        #region 操作日志
        /// <summary>
        /// btnLogQuery and lbLogQuery are a ButtonEx and a CheckBox, following the
        /// button-and-check-box pairing used by many fields here.
        /// </summary>
        private ButtonEx btnLogQuery;
        private CheckBox lbLogQuery;
        #endregion

        #region 页面刷新

        /// <summary>
        /// TabPage tpYBZDetail, with eight independent check boxes and a label.
        /// </summary>
        private System.Windows.Forms.TabPage tpYBZDetail;
        private System.Windows.Forms.CheckBox chkYItemName;
        private System.Windows.Forms.CheckBox chkPreDate;
        private System.Windows.Forms.CheckBox chkYAmount;
        private System.Windows.Forms.CheckBox chkYCardName;
        private System.Windows.Forms.CheckBox chkYCardNo;
        private System.Windows.Forms.CheckBox chkYQty;
        private System.Windows.Forms.CheckBox chkYPrice;
        private System.Windows.Forms.CheckBox chkYItemNo;
        private System.Windows.Forms.Label label206;

        #endregion

        #region 响应自动标签打印程序自动执行打印任务

        private ButtonEx buttonEx72;
        private CheckBox checkBox38;
        /// <summary>
        /// delayedtime is a NumericUpDown; a delay read from it is a decimal bounded by Minimum and
        /// Maximum.
        /// </summary>
        private NumericUpDown delayedtime;
        private ButtonEx buttonEx6;
        private CheckBox label46;
        private ButtonEx buttonEx7;
        private CheckBox label29;
        private ButtonEx buttonEx51;
        private CheckBox checkBox5;
        private ButtonEx buttonEx50;
        private CheckBox checkBox4;
        private Label label194;
        #endregion

        #region 横屏竖屏热键

        /// <summary>
        /// Two group boxes, gpHorhot and gpVerhot, and nine ButtonForPos fields btnVerHot1 to 9.
        /// The buttons are declared out of numeric order, so their digit identifies them.
        /// </summary>
        private GroupBox gpHorhot;
        private GroupBox gpVerhot;
        private ButtonForPos btnVerHot9;
        private ButtonForPos btnVerHot1;
        private ButtonForPos btnVerHot3;
        private ButtonForPos btnVerHot5;
        private ButtonForPos btnVerHot8;
        private ButtonForPos btnVerHot4;
        private ButtonForPos btnVerHot6;
        private ButtonForPos btnVerHot7;
        private ButtonForPos btnVerHot2;
        /// <summary>
        /// LinkLabel raises LinkClicked when its link area is clicked. That event, not Click,
        /// carries the link that was used.
        /// </summary>
        private LinkLabel linkReDefatHot;
        #endregion

        private System.Windows.Forms.CheckBox chkAutoWdd;
        private System.Windows.Forms.CheckBox chkAutoSoundMsg;
        private LinkLabel linkBackDefautMainColor;
        /// <summary>
        /// If rdbClsAll, rdbClsBig and rdbClsSmall sit in panelClsShow, and the three
        /// rdbItemOrderBy buttons in panelItemOrderType, the two panels keep the sets apart, so one
        /// button in each can be checked at once.
        /// </summary>
        private Panel panelClsShow;
        private RadioButton rdbClsAll;
        private RadioButton rdbClsBig;
        private RadioButton rdbClsSmall;
        private Label label197;
        private Panel panelItemOrderType;
        private RadioButton rdbItemOrderByPriceDesc;
        private RadioButton rdbItemOrderByItem;
        private RadioButton rdbItemOrderByPriceAsc;
        private Label label196;
        /// <summary>
        /// smartClsColor and smartItemColor are SmartLabel fields, each listed with its own Label.
        /// </summary>
        private SmartLabel smartClsColor;
        private Label label195;
        private SmartLabel smartItemColor;
        private Label label198;
        private LinkLabel linkBackDefautStyle;
        private Label label199;
        /// <summary>
        /// chkOldFrmMain is the last field declared. It is a CheckBox whose Checked starts false
        /// until set.
        /// </summary>
        private CheckBox chkOldFrmMain;
    }
}

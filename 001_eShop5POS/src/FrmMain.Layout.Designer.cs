namespace eShop5POS
{
    public partial class FrmMain : System.Windows.Forms.Form, EVMETOR.ESHOP5.Kezhi.IFrmMain
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.timer_cursor = new System.Windows.Forms.Timer(this.components);
            this.lbBPrefAmt = new System.Windows.Forms.Label();
            this.picFuncPayEsc = new System.Windows.Forms.PictureBox();
            this.picFunAllcan = new System.Windows.Forms.PictureBox();
            this.picFunAllDis = new System.Windows.Forms.PictureBox();
            this.picFunPayOther = new System.Windows.Forms.PictureBox();
            this.picFungwq = new System.Windows.Forms.PictureBox();
            this.picFunCek = new System.Windows.Forms.PictureBox();
            this.picFunCsc = new System.Windows.Forms.PictureBox();
            this.picFunRmb = new System.Windows.Forms.PictureBox();
            this.timerIdle = new System.Windows.Forms.Timer(this.components);
            this.lbStockNo = new System.Windows.Forms.Label();
            this.lbFlowNo = new System.Windows.Forms.Label();
            this.lbMemo = new System.Windows.Forms.Label();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.picFunCdt = new System.Windows.Forms.PictureBox();
            this.plOtherFunc = new System.Windows.Forms.Panel();
            this.lbxFunc = new System.Windows.Forms.ListBox();
            this.bindingSaleFlow = new System.Windows.Forms.BindingSource(this.components);
            this.bindingPayFlow = new System.Windows.Forms.BindingSource(this.components);
            this.timer_CHOrder = new System.Windows.Forms.Timer(this.components);
            this.lblSumNt = new System.Windows.Forms.Label();
            this.plVersion = new System.Windows.Forms.Panel();
            this.lblVersion = new System.Windows.Forms.PictureBox();
            this.lblVersion1 = new System.Windows.Forms.Label();
            this.plTopShow = new System.Windows.Forms.Panel();
            this.lbLockNoAndVerNt = new System.Windows.Forms.Label();
            this.picGzOrderNt = new System.Windows.Forms.PictureBox();
            this.picWxOrderNt = new System.Windows.Forms.PictureBox();
            this.picNoticeNt = new System.Windows.Forms.PictureBox();
            this.lblJalviNo = new System.Windows.Forms.PictureBox();
            this.lblUsershow = new System.Windows.Forms.Label();
            this.lblSalePriceNt = new System.Windows.Forms.Label();
            this.GvSaleFlowNt = new System.Windows.Forms.DataGridView();
            this.plNotouch = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtMessageNt = new System.Windows.Forms.TextBox();
            this.lbCursorNt = new System.Windows.Forms.Label();
            this.plBottomShow = new System.Windows.Forms.Panel();
            this.lbRecepNoNt = new System.Windows.Forms.Label();
            this.lbRecepNoTipNt = new System.Windows.Forms.Label();
            this.lblStatusNt = new System.Windows.Forms.Label();
            this.lbTimeNt = new System.Windows.Forms.Label();
            this.lblSplit3 = new System.Windows.Forms.Label();
            this.lblSplit2 = new System.Windows.Forms.Label();
            this.lbCashierNt = new System.Windows.Forms.Label();
            this.lbCashierTipsNt = new System.Windows.Forms.Label();
            this.lbPosIdNt = new System.Windows.Forms.Label();
            this.lbPosTipNt = new System.Windows.Forms.Label();
            this.lblBranchNameNt = new System.Windows.Forms.Label();
            this.lblSplit1 = new System.Windows.Forms.Label();
            this.plSaleListNt = new System.Windows.Forms.Panel();
            this.lbSaleManNt = new System.Windows.Forms.Label();
            this.lbVipRetAmtNt = new System.Windows.Forms.Label();
            this.lblRemainNumNt = new System.Windows.Forms.Label();
            this.lbVipNameNt = new System.Windows.Forms.Label();
            this.plSaleTitleNt = new System.Windows.Forms.Panel();
            this.lblSourcePriceNt = new System.Windows.Forms.Label();
            this.lblItemQtyNt = new System.Windows.Forms.Label();
            this.lblItemNameNt = new System.Windows.Forms.Label();
            this.lblRowNoNt = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timer_recepNo = new System.Windows.Forms.Timer(this.components);
            this.timer_changelocation = new System.Windows.Forms.Timer(this.components);
            this.timer_changepaylocation = new System.Windows.Forms.Timer(this.components);
            this.timer_AutoPrint = new System.Windows.Forms.Timer(this.components);
            this.plTop = new eShop5POS.PanelEx(this.components);
            this.lbWddTopNum = new System.Windows.Forms.Label();
            this.lbLockNoAndVer = new System.Windows.Forms.Label();
            this.picNotice = new System.Windows.Forms.PictureBox();
            this.picWxOrder = new System.Windows.Forms.PictureBox();
            this.picGZOrder = new System.Windows.Forms.PictureBox();
            this.lblAuditUser = new eShop5POS.LabelEx(this.components);
            this.picProduct = new System.Windows.Forms.PictureBox();
            this.lbMainVersionName = new System.Windows.Forms.Label();
            this.plMessage = new System.Windows.Forms.Panel();
            this.lbMsgInfo = new System.Windows.Forms.Label();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.picProductName = new System.Windows.Forms.PictureBox();
            this.tblMain = new eShop5POS.TableLayoutPanelEx(this.components);
            this.plBaseMsg = new eShop5POS.PanelEx(this.components);
            this.lbRecepNo = new System.Windows.Forms.Label();
            this.lbRecepNoTip = new System.Windows.Forms.Label();
            this.lbSplit3 = new System.Windows.Forms.Label();
            this.lbSplit2 = new System.Windows.Forms.Label();
            this.lbSplit1 = new System.Windows.Forms.Label();
            this.lblBranchName = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lbPosId = new System.Windows.Forms.Label();
            this.lbTime = new System.Windows.Forms.Label();
            this.lbPosTip = new System.Windows.Forms.Label();
            this.lbCashier = new System.Windows.Forms.Label();
            this.lbCashierTips = new System.Windows.Forms.Label();
            this.plMiddleLeft = new eShop5POS.PanelEx(this.components);
            this.lbSaleMan = new System.Windows.Forms.Label();
            this.lbPdCls = new System.Windows.Forms.Label();
            this.lbPdRange = new System.Windows.Forms.Label();
            this.lbPdStm = new System.Windows.Forms.Label();
            this.lbPdNo = new System.Windows.Forms.Label();
            this.lbPdClsTips = new eShop5POS.SmartLabel();
            this.lbPdRangeTips = new eShop5POS.SmartLabel();
            this.lbPdStmTips = new eShop5POS.SmartLabel();
            this.lbPdNoTips = new eShop5POS.SmartLabel();
            this.vipPlusSign = new eShop5POS.PictureBoxEx(this.components);
            this.lbLastSheet = new eShop5POS.SmartLabel();
            this.lbVipNameTips = new eShop5POS.SmartLabel();
            this.lbSaleManTips = new eShop5POS.SmartLabel();
            this.lbLastChgFlag = new System.Windows.Forms.Label();
            this.lbLastAmtFlag = new System.Windows.Forms.Label();
            this.lbLastChgText = new System.Windows.Forms.Label();
            this.lbVipRetAmt = new System.Windows.Forms.Label();
            this.lbVipName = new System.Windows.Forms.Label();
            this.lbLastAmtText = new System.Windows.Forms.Label();
            this.lblRemainNum = new System.Windows.Forms.Label();
            this.lbFoodCardTips = new System.Windows.Forms.Label();
            this.lbLastSheetText = new System.Windows.Forms.Label();
            this.tblMiddleRight = new System.Windows.Forms.TableLayoutPanel();
            this.lblcxmgess = new eShop5POS.SmartLabel();
            this.pnlDP = new System.Windows.Forms.Panel();
            this.tpItemMatch = new System.Windows.Forms.TableLayoutPanel();
            this.lblTips = new System.Windows.Forms.Label();
            this.lblDemo = new System.Windows.Forms.Label();
            this.lblMatchItem = new System.Windows.Forms.Label();
            this.btnFastTot = new eShop5POS.SmartLabel();
            this.plBottom = new eShop5POS.PanelEx(this.components);
            this.lbWddNumFunc = new System.Windows.Forms.Label();
            this.tblBottom = new eShop5POS.TableLayoutPanelEx(this.components);
            this.btnFastPrc = new System.Windows.Forms.Label();
            this.btnFastCan = new System.Windows.Forms.Label();
            this.btnFastNum = new System.Windows.Forms.Label();
            this.btnFastExit = new System.Windows.Forms.Label();
            this.btnFastOther = new System.Windows.Forms.Label();
            this.btnFuncItemPredict = new System.Windows.Forms.Label();
            this.btnFastDou = new System.Windows.Forms.Label();
            this.btnFastVip = new System.Windows.Forms.Label();
            this.btnFastGdj = new System.Windows.Forms.Label();
            this.btnFastDct = new System.Windows.Forms.Label();
            this.tlCenter = new eShop5POS.TableLayoutPanelEx(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.tblMidderFastBtn = new System.Windows.Forms.TableLayoutPanel();
            this.btnFast7 = new System.Windows.Forms.Label();
            this.btnFast6 = new System.Windows.Forms.Label();
            this.btnFast5 = new System.Windows.Forms.Label();
            this.btnFast4 = new System.Windows.Forms.Label();
            this.btnFast3 = new System.Windows.Forms.Label();
            this.btnFast1 = new System.Windows.Forms.Label();
            this.btnFast8 = new System.Windows.Forms.Label();
            this.btnFast9 = new System.Windows.Forms.Label();
            this.btnFast2 = new System.Windows.Forms.Label();
            this.tblSale = new eShop5POS.TableLayoutPanelEx(this.components);
            this.GvSaleFlow = new System.Windows.Forms.DataGridView();
            this.lbMessage = new System.Windows.Forms.Label();
            this.plSaleTitle = new eShop5POS.PanelEx(this.components);
            this.plSaleDown = new eShop5POS.PanelEx(this.components);
            this.pl_lbTotalAmt = new eShop5POS.PanelEx(this.components);
            this.lbDiscountText = new System.Windows.Forms.Label();
            this.lbAmtTip = new System.Windows.Forms.Label();
            this.lbDiscount = new System.Windows.Forms.Label();
            this.lbBalQnty = new System.Windows.Forms.Label();
            this.btnSaleDown = new eShop5POS.ButtonForPos();
            this.lbQtyTip = new System.Windows.Forms.Label();
            this.btnSaleUp = new eShop5POS.ButtonForPos();
            this.buttonForPos1 = new eShop5POS.ButtonForPos();
            this.panelVip = new eShop5POS.PanelEx(this.components);
            this.btnVip = new eShop5POS.ButtonForPos();
            this.btnItem = new eShop5POS.ButtonForPos();
            this.plvip = new eShop5POS.PanelEx(this.components);
            this.lbLastChg = new System.Windows.Forms.Label();
            this.lbBabyBirthday = new System.Windows.Forms.Label();
            this.lbPreBirthDate = new System.Windows.Forms.Label();
            this.lbLastQtyText = new System.Windows.Forms.Label();
            this.lblMemo = new System.Windows.Forms.Label();
            this.lbLastQty = new System.Windows.Forms.Label();
            this.lblCardNo = new System.Windows.Forms.Label();
            this.lblActDate = new System.Windows.Forms.Label();
            this.lbLastPreText = new System.Windows.Forms.Label();
            this.lblCardName = new System.Windows.Forms.Label();
            this.lblMobile = new System.Windows.Forms.Label();
            this.lbLastPre = new System.Windows.Forms.Label();
            this.lbLastAmt = new System.Windows.Forms.Label();
            this.lblVipBirthday = new System.Windows.Forms.Label();
            this.lbFoodCard = new System.Windows.Forms.Label();
            this.plMsg = new eShop5POS.PanelEx(this.components);
            this.lbValidDate = new System.Windows.Forms.Label();
            this.lbProduceDate = new System.Windows.Forms.Label();
            this.lbItemBarCode = new System.Windows.Forms.Label();
            this.panelEx1 = new eShop5POS.PanelEx(this.components);
            this.lblSize = new System.Windows.Forms.Label();
            this.lbl_saleMan = new System.Windows.Forms.Label();
            this.lblStock = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblSubNo = new System.Windows.Forms.Label();
            this.lblItemName = new System.Windows.Forms.Label();
            this.lblItemNo = new System.Windows.Forms.Label();
            this.panelEx2 = new eShop5POS.PanelEx(this.components);
            this.lblmoney2 = new System.Windows.Forms.Label();
            this.lblWgt2 = new System.Windows.Forms.Label();
            this.lbSaleTotalQty = new System.Windows.Forms.Label();
            this.lbSaleTotalAmt = new System.Windows.Forms.Label();
            this.lblMoney = new System.Windows.Forms.Label();
            this.lblWeight = new System.Windows.Forms.Label();
            this.plButton = new eShop5POS.PanelEx(this.components);
            this.tblClsAndItem = new eShop5POS.TableLayoutPanelEx(this.components);
            this.btnClsSmallUp = new System.Windows.Forms.Label();
            this.plCxMessage = new eShop5POS.PanelEx(this.components);
            this.plItem = new eShop5POS.PanelEx(this.components);
            this.plClsBig = new eShop5POS.PanelEx(this.components);
            this.btnClsSmallRight = new System.Windows.Forms.Label();
            this.btnClsSmallLeft = new System.Windows.Forms.Label();
            this.plClsSmall = new eShop5POS.PanelEx(this.components);
            this.btnClsSmallDown = new System.Windows.Forms.Label();
            this.tblNum = new eShop5POS.TableLayoutPanelEx(this.components);
            this.plNumInput = new eShop5POS.PanelEx(this.components);
            this.lbCursor = new System.Windows.Forms.Label();
            this.tblKeyBoard = new eShop5POS.TableLayoutPanelEx(this.components);
            this.btnSaleNum0 = new eShop5POS.ButtonForPos();
            this.btnSaleNumDiv = new eShop5POS.ButtonForPos();
            this.btnSaleNumBack = new eShop5POS.ButtonForPos();
            this.btnSaleNumReset = new eShop5POS.ButtonForPos();
            this.btnSaleNum6 = new eShop5POS.ButtonForPos();
            this.btnSaleNum5 = new eShop5POS.ButtonForPos();
            this.btnSaleNum4 = new eShop5POS.ButtonForPos();
            this.btnSaleNum2 = new eShop5POS.ButtonForPos();
            this.btnSaleNum3 = new eShop5POS.ButtonForPos();
            this.btnSaleNum9 = new eShop5POS.ButtonForPos();
            this.btnSaleNum1 = new eShop5POS.ButtonForPos();
            this.btnSaleNumDot = new eShop5POS.ButtonForPos();
            this.btnSaleNumEnter = new eShop5POS.ButtonForPos();
            this.btnSaleNum8 = new eShop5POS.ButtonForPos();
            this.btnSaleNum7 = new eShop5POS.ButtonForPos();
            this.lbInput = new eShop5POS.SmartLabel();
            this.plItemPredict = new eShop5POS.PanelEx(this.components);
            this.vipPlusSignKb = new eShop5POS.PictureBoxEx(this.components);
            this.btnJcInfo = new eShop5POS.SmartLabel();
            this.btnOftenItem = new eShop5POS.SmartLabel();
            this.btnOftenBrand = new eShop5POS.SmartLabel();
            this.btnRecentBuy = new eShop5POS.SmartLabel();
            this.lbLastPayDate = new System.Windows.Forms.Label();
            this.lbVipCDate = new System.Windows.Forms.Label();
            this.lbVipRetAmtKb = new System.Windows.Forms.Label();
            this.lblRemainNumKb = new System.Windows.Forms.Label();
            this.lbVipNameKb = new System.Windows.Forms.Label();
            this.lbVipTipsKb = new System.Windows.Forms.Label();
            this.lblCardType = new System.Windows.Forms.Label();
            this.lbMessageNt = new eShop5POS.SmartLabel();
            this.lbInputNt = new eShop5POS.SmartLabel();
            this.vipPlusSignNt = new eShop5POS.PictureBoxEx(this.components);
            this.lbSaleManTipsNt = new eShop5POS.SmartLabel();
            this.lbVipNameTipsNt = new eShop5POS.SmartLabel();
            this.plSumNt = new eShop5POS.PanelEx(this.components);
            this.pl_lbTotalAmtNt = new eShop5POS.PanelEx(this.components);
            this.lbTotalAmtNt = new System.Windows.Forms.Label();
            this.lbAmtTipNt = new System.Windows.Forms.Label();
            this.lblDiscountNt = new System.Windows.Forms.Label();
            this.lblDiscountTipsNt = new System.Windows.Forms.Label();
            this.lbBalQntyNt = new System.Windows.Forms.Label();
            this.lbQtyTipNt = new System.Windows.Forms.Label();
            this.plPrevNt = new eShop5POS.PanelEx(this.components);
            this.lbLastChgTextNt = new System.Windows.Forms.Label();
            this.pl_lbLastAmtTextNt = new eShop5POS.PanelEx(this.components);
            this.lbPdClsNt = new System.Windows.Forms.Label();
            this.lbPdClsTipsNt = new System.Windows.Forms.Label();
            this.lbPdNoNt = new System.Windows.Forms.Label();
            this.lbPdRangeTipsNt = new System.Windows.Forms.Label();
            this.lbPdRangeNt = new System.Windows.Forms.Label();
            this.lbPdStmTipsNt = new System.Windows.Forms.Label();
            this.lbPdStmNt = new System.Windows.Forms.Label();
            this.lbPdNoTipsNt = new System.Windows.Forms.Label();
            this.lbLastChgNt = new System.Windows.Forms.Label();
            this.lbLastAmtTextNt = new System.Windows.Forms.Label();
            this.lbLastAmtNt = new System.Windows.Forms.Label();
            this.lbLastQtyTextNt = new System.Windows.Forms.Label();
            this.lbLastQtyNt = new System.Windows.Forms.Label();
            this.lbLastSheetNt = new System.Windows.Forms.Label();
            this.lblVersion2 = new eShop5POS.SmartLabel();
            this.plinfo = new eShop5POS.PanelEx(this.components);
            this.plinfo_lbdown = new System.Windows.Forms.Label();
            this.plinfo_lbmes = new System.Windows.Forms.Label();
            this.tableLayoutPanelEx1 = new eShop5POS.TableLayoutPanelEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picFuncPayEsc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunAllcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunAllDis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunPayOther)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFungwq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunCek)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunCsc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunRmb)).BeginInit();
            this.tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFunCdt)).BeginInit();
            this.plOtherFunc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSaleFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingPayFlow)).BeginInit();
            this.plVersion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblVersion)).BeginInit();
            this.plTopShow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picGzOrderNt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWxOrderNt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNoticeNt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblJalviNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvSaleFlowNt)).BeginInit();
            this.plNotouch.SuspendLayout();
            this.panel1.SuspendLayout();
            this.plBottomShow.SuspendLayout();
            this.plSaleListNt.SuspendLayout();
            this.plSaleTitleNt.SuspendLayout();
            this.plTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNotice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWxOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGZOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProduct)).BeginInit();
            this.plMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProductName)).BeginInit();
            this.tblMain.SuspendLayout();
            this.plBaseMsg.SuspendLayout();
            this.plMiddleLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vipPlusSign)).BeginInit();
            this.tblMiddleRight.SuspendLayout();
            this.pnlDP.SuspendLayout();
            this.tpItemMatch.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.tblBottom.SuspendLayout();
            this.tlCenter.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tblMidderFastBtn.SuspendLayout();
            this.tblSale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GvSaleFlow)).BeginInit();
            this.plSaleDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos1)).BeginInit();
            this.panelVip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnItem)).BeginInit();
            this.plvip.SuspendLayout();
            this.plMsg.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.plButton.SuspendLayout();
            this.tblClsAndItem.SuspendLayout();
            this.tblNum.SuspendLayout();
            this.plNumInput.SuspendLayout();
            this.tblKeyBoard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNumDiv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNumBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNumReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNumDot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNumEnter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum7)).BeginInit();
            this.plItemPredict.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vipPlusSignKb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vipPlusSignNt)).BeginInit();
            this.plSumNt.SuspendLayout();
            this.plPrevNt.SuspendLayout();
            this.plinfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer_cursor
            // 
            this.timer_cursor.Interval = 500;
            this.timer_cursor.Tick += new System.EventHandler(this.timertimer_cursor_Tick);
            // 
            // lbBPrefAmt
            // 
            this.lbBPrefAmt.BackColor = System.Drawing.Color.Transparent;
            this.lbBPrefAmt.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbBPrefAmt.Location = new System.Drawing.Point(3, 43);
            this.lbBPrefAmt.Margin = new System.Windows.Forms.Padding(3);
            this.lbBPrefAmt.Name = "lbBPrefAmt";
            this.lbBPrefAmt.Size = new System.Drawing.Size(82, 14);
            this.lbBPrefAmt.TabIndex = 5;
            this.lbBPrefAmt.Text = "0.00";
            this.lbBPrefAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picFuncPayEsc
            // 
            this.picFuncPayEsc.BackColor = System.Drawing.Color.Transparent;
            this.picFuncPayEsc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picFuncPayEsc.Location = new System.Drawing.Point(1437, 473);
            this.picFuncPayEsc.Name = "picFuncPayEsc";
            this.picFuncPayEsc.Size = new System.Drawing.Size(70, 70);
            this.picFuncPayEsc.TabIndex = 25;
            this.picFuncPayEsc.TabStop = false;
            this.picFuncPayEsc.Tag = "payesc";
            this.picFuncPayEsc.Visible = false;
            this.picFuncPayEsc.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picFunAllcan
            // 
            this.picFunAllcan.BackColor = System.Drawing.Color.Transparent;
            this.picFunAllcan.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picFunAllcan.Location = new System.Drawing.Point(1364, 473);
            this.picFunAllcan.Name = "picFunAllcan";
            this.picFunAllcan.Size = new System.Drawing.Size(70, 70);
            this.picFunAllcan.TabIndex = 24;
            this.picFunAllcan.TabStop = false;
            this.picFunAllcan.Tag = "allcan";
            this.picFunAllcan.Visible = false;
            this.picFunAllcan.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picFunAllDis
            // 
            this.picFunAllDis.BackColor = System.Drawing.Color.Transparent;
            this.picFunAllDis.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picFunAllDis.Location = new System.Drawing.Point(1292, 473);
            this.picFunAllDis.Name = "picFunAllDis";
            this.picFunAllDis.Size = new System.Drawing.Size(70, 70);
            this.picFunAllDis.TabIndex = 23;
            this.picFunAllDis.TabStop = false;
            this.picFunAllDis.Tag = "alldis";
            this.picFunAllDis.Visible = false;
            this.picFunAllDis.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picFunPayOther
            // 
            this.picFunPayOther.BackColor = System.Drawing.Color.Transparent;
            this.picFunPayOther.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picFunPayOther.Location = new System.Drawing.Point(1219, 473);
            this.picFunPayOther.Name = "picFunPayOther";
            this.picFunPayOther.Size = new System.Drawing.Size(70, 70);
            this.picFunPayOther.TabIndex = 22;
            this.picFunPayOther.TabStop = false;
            this.picFunPayOther.Tag = "payother";
            this.picFunPayOther.Visible = false;
            this.picFunPayOther.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picFungwq
            // 
            this.picFungwq.BackColor = System.Drawing.Color.Transparent;
            this.picFungwq.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picFungwq.Location = new System.Drawing.Point(1145, 473);
            this.picFungwq.Name = "picFungwq";
            this.picFungwq.Size = new System.Drawing.Size(70, 70);
            this.picFungwq.TabIndex = 21;
            this.picFungwq.TabStop = false;
            this.picFungwq.Tag = "gwq";
            this.picFungwq.Visible = false;
            this.picFungwq.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picFunCek
            // 
            this.picFunCek.BackColor = System.Drawing.Color.Transparent;
            this.picFunCek.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picFunCek.Location = new System.Drawing.Point(1073, 473);
            this.picFunCek.Name = "picFunCek";
            this.picFunCek.Size = new System.Drawing.Size(70, 70);
            this.picFunCek.TabIndex = 20;
            this.picFunCek.TabStop = false;
            this.picFunCek.Tag = "cek";
            this.picFunCek.Visible = false;
            this.picFunCek.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picFunCsc
            // 
            this.picFunCsc.BackColor = System.Drawing.Color.Transparent;
            this.picFunCsc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picFunCsc.Location = new System.Drawing.Point(1001, 473);
            this.picFunCsc.Name = "picFunCsc";
            this.picFunCsc.Size = new System.Drawing.Size(70, 70);
            this.picFunCsc.TabIndex = 19;
            this.picFunCsc.TabStop = false;
            this.picFunCsc.Tag = "csc";
            this.picFunCsc.Visible = false;
            this.picFunCsc.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // picFunRmb
            // 
            this.picFunRmb.BackColor = System.Drawing.Color.Transparent;
            this.picFunRmb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picFunRmb.Location = new System.Drawing.Point(1314, 400);
            this.picFunRmb.Name = "picFunRmb";
            this.picFunRmb.Size = new System.Drawing.Size(70, 70);
            this.picFunRmb.TabIndex = 17;
            this.picFunRmb.TabStop = false;
            this.picFunRmb.Tag = "rmb";
            this.picFunRmb.Visible = false;
            this.picFunRmb.Click += new System.EventHandler(this.picPayNum_Click);
            // 
            // timerIdle
            // 
            this.timerIdle.Enabled = true;
            this.timerIdle.Interval = 1000;
            this.timerIdle.Tick += new System.EventHandler(this.timerIdle_Tick);
            // 
            // lbStockNo
            // 
            this.lbStockNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbStockNo.Font = new System.Drawing.Font("宋体", 9F);
            this.lbStockNo.Location = new System.Drawing.Point(3, 4);
            this.lbStockNo.Name = "lbStockNo";
            this.lbStockNo.Size = new System.Drawing.Size(93, 12);
            this.lbStockNo.TabIndex = 14;
            this.lbStockNo.Text = "000001";
            // 
            // lbFlowNo
            // 
            this.lbFlowNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbFlowNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbFlowNo.Location = new System.Drawing.Point(3, 64);
            this.lbFlowNo.Name = "lbFlowNo";
            this.lbFlowNo.Size = new System.Drawing.Size(46, 12);
            this.lbFlowNo.TabIndex = 9;
            this.lbFlowNo.Text = "0001";
            // 
            // lbMemo
            // 
            this.lbMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbMemo.AutoSize = true;
            this.lbMemo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMemo.Location = new System.Drawing.Point(3, 36);
            this.lbMemo.Name = "lbMemo";
            this.lbMemo.Size = new System.Drawing.Size(0, 9);
            this.lbMemo.TabIndex = 18;
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.lbStockNo, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.lbFlowNo, 0, 3);
            this.tableLayoutPanelMain.Controls.Add(this.lbBPrefAmt, 0, 2);
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(822, 450);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 5;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(99, 100);
            this.tableLayoutPanelMain.TabIndex = 4;
            // 
            // picFunCdt
            // 
            this.picFunCdt.BackColor = System.Drawing.Color.Transparent;
            this.picFunCdt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picFunCdt.Location = new System.Drawing.Point(929, 473);
            this.picFunCdt.Name = "picFunCdt";
            this.picFunCdt.Size = new System.Drawing.Size(70, 70);
            this.picFunCdt.TabIndex = 19;
            this.picFunCdt.TabStop = false;
            this.picFunCdt.Tag = "cdt";
            this.picFunCdt.Visible = false;
            // 
            // plOtherFunc
            // 
            this.plOtherFunc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
            this.plOtherFunc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.plOtherFunc.Controls.Add(this.lbxFunc);
            this.plOtherFunc.Location = new System.Drawing.Point(1030, 5);
            this.plOtherFunc.Name = "plOtherFunc";
            this.plOtherFunc.Size = new System.Drawing.Size(96, 181);
            this.plOtherFunc.TabIndex = 13;
            this.plOtherFunc.Visible = false;
            // 
            // lbxFunc
            // 
            this.lbxFunc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(217)))));
            this.lbxFunc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbxFunc.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lbxFunc.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold);
            this.lbxFunc.FormattingEnabled = true;
            this.lbxFunc.ItemHeight = 24;
            this.lbxFunc.Items.AddRange(new object[] {
            " 会员查询",
            " 商品查询",
            " 交易查询",
            " 收银对账",
            " 库存查询",
            " 项目储值",
            " 更改仓库",
            " 更改密码",
            " 数据下载",
            " 非 交 易",
            " 蛋糕取货",
            " 蛋糕订货",
            " 挂账回款",
            " 寄    存",
            " 取    货",
            " 退    货",
            " 换    货",
            " 赠    送",
            " 取    重",
            " 连    称",
            " 要 货 单",
            " 切换键盘",
            " 微 订 单"});
            this.lbxFunc.Location = new System.Drawing.Point(0, 48);
            this.lbxFunc.Margin = new System.Windows.Forms.Padding(10);
            this.lbxFunc.Name = "lbxFunc";
            this.lbxFunc.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbxFunc.Size = new System.Drawing.Size(130, 456);
            this.lbxFunc.TabIndex = 0;
            this.lbxFunc.Click += new System.EventHandler(this.ListFunc_Click);
            this.lbxFunc.SelectedValueChanged += new System.EventHandler(this.lbxFunc_SelectedValueChanged);
            // 
            // bindingSaleFlow
            // 
            this.bindingSaleFlow.AllowNew = false;
            this.bindingSaleFlow.PositionChanged += new System.EventHandler(this._bindingSaleFlow_PositionChanged);
            // 
            // timer_CHOrder
            // 
            this.timer_CHOrder.Interval = 5000;
            this.timer_CHOrder.Tick += new System.EventHandler(this.timer_CHOrder_Tick);
            // 
            // lblSumNt
            // 
            this.lblSumNt.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lblSumNt.Location = new System.Drawing.Point(717, 8);
            this.lblSumNt.Name = "lblSumNt";
            this.lblSumNt.Size = new System.Drawing.Size(43, 19);
            this.lblSumNt.TabIndex = 5;
            this.lblSumNt.Text = "小计";
            this.lblSumNt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // plVersion
            // 
            this.plVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
            this.plVersion.Controls.Add(this.lblVersion);
            this.plVersion.Controls.Add(this.lblVersion1);
            this.plVersion.Controls.Add(this.lblVersion2);
            this.plVersion.Location = new System.Drawing.Point(13, 9);
            this.plVersion.Name = "plVersion";
            this.plVersion.Size = new System.Drawing.Size(217, 31);
            this.plVersion.TabIndex = 0;
            // 
            // lblVersion
            // 
            this.lblVersion.BackgroundImage = global::eShop5POS.Properties.Resources.login_title;
            this.lblVersion.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.lblVersion.Location = new System.Drawing.Point(0, 0);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(105, 28);
            this.lblVersion.TabIndex = 23;
            this.lblVersion.TabStop = false;
            // 
            // lblVersion1
            // 
            this.lblVersion1.AutoSize = true;
            this.lblVersion1.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lblVersion1.ForeColor = System.Drawing.Color.White;
            this.lblVersion1.Location = new System.Drawing.Point(102, 10);
            this.lblVersion1.Name = "lblVersion1";
            this.lblVersion1.Size = new System.Drawing.Size(49, 13);
            this.lblVersion1.TabIndex = 2;
            this.lblVersion1.Text = "新零售";
            this.lblVersion1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // plTopShow
            // 
            this.plTopShow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plTopShow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
            this.plTopShow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.plTopShow.Controls.Add(this.lbLockNoAndVerNt);
            this.plTopShow.Controls.Add(this.picGzOrderNt);
            this.plTopShow.Controls.Add(this.picWxOrderNt);
            this.plTopShow.Controls.Add(this.picNoticeNt);
            this.plTopShow.Controls.Add(this.lblJalviNo);
            this.plTopShow.Controls.Add(this.lblUsershow);
            this.plTopShow.Location = new System.Drawing.Point(0, 0);
            this.plTopShow.Name = "plTopShow";
            this.plTopShow.Size = new System.Drawing.Size(800, 103);
            this.plTopShow.TabIndex = 1;
            this.plTopShow.Paint += new System.Windows.Forms.PaintEventHandler(this.plTopShow_Paint);
            // 
            // lbLockNoAndVerNt
            // 
            this.lbLockNoAndVerNt.AutoSize = true;
            this.lbLockNoAndVerNt.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.lbLockNoAndVerNt.ForeColor = System.Drawing.Color.White;
            this.lbLockNoAndVerNt.Location = new System.Drawing.Point(339, 3);
            this.lbLockNoAndVerNt.Name = "lbLockNoAndVerNt";
            this.lbLockNoAndVerNt.Size = new System.Drawing.Size(95, 14);
            this.lbLockNoAndVerNt.TabIndex = 39;
            this.lbLockNoAndVerNt.Text = "DN:00000000";
            this.lbLockNoAndVerNt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picGzOrderNt
            // 
            this.picGzOrderNt.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picGzOrderNt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picGzOrderNt.Image = global::eShop5POS.Properties.Resources.wx_order_no;
            this.picGzOrderNt.Location = new System.Drawing.Point(511, 13);
            this.picGzOrderNt.Name = "picGzOrderNt";
            this.picGzOrderNt.Size = new System.Drawing.Size(20, 20);
            this.picGzOrderNt.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picGzOrderNt.TabIndex = 37;
            this.picGzOrderNt.TabStop = false;
            this.picGzOrderNt.Click += new System.EventHandler(this.picGZOrder_Click);
            this.picGzOrderNt.MouseHover += new System.EventHandler(this.picGZOrder_MouseHover);
            // 
            // picWxOrderNt
            // 
            this.picWxOrderNt.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picWxOrderNt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picWxOrderNt.Image = global::eShop5POS.Properties.Resources.wx_order_no;
            this.picWxOrderNt.Location = new System.Drawing.Point(547, 13);
            this.picWxOrderNt.Name = "picWxOrderNt";
            this.picWxOrderNt.Size = new System.Drawing.Size(20, 20);
            this.picWxOrderNt.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picWxOrderNt.TabIndex = 33;
            this.picWxOrderNt.TabStop = false;
            this.picWxOrderNt.Click += new System.EventHandler(this.picWxOrderNt_Click);
            this.picWxOrderNt.MouseHover += new System.EventHandler(this.picWxOrderNt_MouseHover);
            // 
            // picNoticeNt
            // 
            this.picNoticeNt.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picNoticeNt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picNoticeNt.Image = global::eShop5POS.Properties.Resources.notice_no;
            this.picNoticeNt.Location = new System.Drawing.Point(576, 13);
            this.picNoticeNt.Name = "picNoticeNt";
            this.picNoticeNt.Size = new System.Drawing.Size(20, 20);
            this.picNoticeNt.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picNoticeNt.TabIndex = 32;
            this.picNoticeNt.TabStop = false;
            this.picNoticeNt.Click += new System.EventHandler(this.picNoticeNt_Click);
            this.picNoticeNt.MouseHover += new System.EventHandler(this.picNoticeNt_MouseHover);
            // 
            // lblJalviNo
            // 
            this.lblJalviNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblJalviNo.BackColor = System.Drawing.Color.Transparent;
            this.lblJalviNo.BackgroundImage = global::eShop5POS.Properties.Resources.evmetor_new;
            this.lblJalviNo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.lblJalviNo.Location = new System.Drawing.Point(621, 12);
            this.lblJalviNo.Margin = new System.Windows.Forms.Padding(0);
            this.lblJalviNo.Name = "lblJalviNo";
            this.lblJalviNo.Size = new System.Drawing.Size(170, 23);
            this.lblJalviNo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.lblJalviNo.TabIndex = 19;
            this.lblJalviNo.TabStop = false;
            // 
            // lblUsershow
            // 
            this.lblUsershow.AutoSize = true;
            this.lblUsershow.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lblUsershow.ForeColor = System.Drawing.Color.White;
            this.lblUsershow.Location = new System.Drawing.Point(339, 20);
            this.lblUsershow.Margin = new System.Windows.Forms.Padding(0);
            this.lblUsershow.Name = "lblUsershow";
            this.lblUsershow.Size = new System.Drawing.Size(175, 12);
            this.lblUsershow.TabIndex = 1;
            this.lblUsershow.Text = "示例授权用户<示例软件测试>";
            this.lblUsershow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSalePriceNt
            // 
            this.lblSalePriceNt.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lblSalePriceNt.Location = new System.Drawing.Point(567, 8);
            this.lblSalePriceNt.Name = "lblSalePriceNt";
            this.lblSalePriceNt.Size = new System.Drawing.Size(43, 19);
            this.lblSalePriceNt.TabIndex = 4;
            this.lblSalePriceNt.Text = "单价";
            this.lblSalePriceNt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // GvSaleFlowNt
            // 
            this.GvSaleFlowNt.AllowUserToAddRows = false;
            this.GvSaleFlowNt.AllowUserToDeleteRows = false;
            this.GvSaleFlowNt.AllowUserToResizeColumns = false;
            this.GvSaleFlowNt.AllowUserToResizeRows = false;
            this.GvSaleFlowNt.BackgroundColor = System.Drawing.Color.White;
            this.GvSaleFlowNt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GvSaleFlowNt.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GvSaleFlowNt.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.GvSaleFlowNt.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GvSaleFlowNt.ColumnHeadersVisible = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GvSaleFlowNt.DefaultCellStyle = dataGridViewCellStyle2;
            this.GvSaleFlowNt.Dock = System.Windows.Forms.DockStyle.Top;
            this.GvSaleFlowNt.Enabled = false;
            this.GvSaleFlowNt.EnableHeadersVisualStyles = false;
            this.GvSaleFlowNt.Location = new System.Drawing.Point(0, 0);
            this.GvSaleFlowNt.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.GvSaleFlowNt.MultiSelect = false;
            this.GvSaleFlowNt.Name = "GvSaleFlowNt";
            this.GvSaleFlowNt.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GvSaleFlowNt.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.GvSaleFlowNt.RowHeadersVisible = false;
            this.GvSaleFlowNt.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.GvSaleFlowNt.RowTemplate.Height = 23;
            this.GvSaleFlowNt.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GvSaleFlowNt.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.GvSaleFlowNt.Size = new System.Drawing.Size(792, 300);
            this.GvSaleFlowNt.TabIndex = 3;
            this.GvSaleFlowNt.TabStop = false;
            this.GvSaleFlowNt.VirtualMode = true;
            this.GvSaleFlowNt.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.GvSaleFlow_CellFormatting);
            this.GvSaleFlowNt.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.GvSaleFlow_RowPrePaint);
            this.GvSaleFlowNt.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.GvSaleFlowNt_RowsAdded);
            this.GvSaleFlowNt.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.GvSaleFlow_RowsRemoved);
            this.GvSaleFlowNt.Paint += new System.Windows.Forms.PaintEventHandler(this.GvSaleFlowNt_Paint);
            // 
            // plNotouch
            // 
            this.plNotouch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(221)))), ((int)(((byte)(226)))));
            this.plNotouch.Controls.Add(this.panel1);
            this.plNotouch.Controls.Add(this.lbCursorNt);
            this.plNotouch.Controls.Add(this.plBottomShow);
            this.plNotouch.Controls.Add(this.lbInputNt);
            this.plNotouch.Controls.Add(this.plSaleListNt);
            this.plNotouch.Controls.Add(this.plSaleTitleNt);
            this.plNotouch.Controls.Add(this.plSumNt);
            this.plNotouch.Controls.Add(this.plPrevNt);
            this.plNotouch.Controls.Add(this.plVersion);
            this.plNotouch.Controls.Add(this.plTopShow);
            this.plNotouch.Location = new System.Drawing.Point(0, 0);
            this.plNotouch.Name = "plNotouch";
            this.plNotouch.Size = new System.Drawing.Size(800, 600);
            this.plNotouch.TabIndex = 26;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.txtMessageNt);
            this.panel1.Controls.Add(this.lbMessageNt);
            this.panel1.ForeColor = System.Drawing.SystemColors.Control;
            this.panel1.Location = new System.Drawing.Point(4, 518);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(480, 48);
            this.panel1.TabIndex = 8;
            // 
            // txtMessageNt
            // 
            this.txtMessageNt.BackColor = System.Drawing.Color.White;
            this.txtMessageNt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMessageNt.Location = new System.Drawing.Point(5, 4);
            this.txtMessageNt.Multiline = true;
            this.txtMessageNt.Name = "txtMessageNt";
            this.txtMessageNt.ReadOnly = true;
            this.txtMessageNt.Size = new System.Drawing.Size(470, 40);
            this.txtMessageNt.TabIndex = 5;
            this.txtMessageNt.TabStop = false;
            this.txtMessageNt.Text = "提示：";
            // 
            // lbCursorNt
            // 
            this.lbCursorNt.BackColor = System.Drawing.Color.Black;
            this.lbCursorNt.Font = new System.Drawing.Font("宋体", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCursorNt.Location = new System.Drawing.Point(496, 517);
            this.lbCursorNt.Name = "lbCursorNt";
            this.lbCursorNt.Size = new System.Drawing.Size(3, 50);
            this.lbCursorNt.TabIndex = 7;
            // 
            // plBottomShow
            // 
            this.plBottomShow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plBottomShow.BackColor = System.Drawing.Color.White;
            this.plBottomShow.Controls.Add(this.lbRecepNoNt);
            this.plBottomShow.Controls.Add(this.lbRecepNoTipNt);
            this.plBottomShow.Controls.Add(this.lblStatusNt);
            this.plBottomShow.Controls.Add(this.lbTimeNt);
            this.plBottomShow.Controls.Add(this.lblSplit3);
            this.plBottomShow.Controls.Add(this.lblSplit2);
            this.plBottomShow.Controls.Add(this.lbCashierNt);
            this.plBottomShow.Controls.Add(this.lbCashierTipsNt);
            this.plBottomShow.Controls.Add(this.lbPosIdNt);
            this.plBottomShow.Controls.Add(this.lbPosTipNt);
            this.plBottomShow.Controls.Add(this.lblBranchNameNt);
            this.plBottomShow.Controls.Add(this.lblSplit1);
            this.plBottomShow.Location = new System.Drawing.Point(0, 572);
            this.plBottomShow.Name = "plBottomShow";
            this.plBottomShow.Size = new System.Drawing.Size(800, 28);
            this.plBottomShow.TabIndex = 6;
            // 
            // lbRecepNoNt
            // 
            this.lbRecepNoNt.AutoSize = true;
            this.lbRecepNoNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbRecepNoNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbRecepNoNt.Location = new System.Drawing.Point(541, 9);
            this.lbRecepNoNt.Name = "lbRecepNoNt";
            this.lbRecepNoNt.Size = new System.Drawing.Size(35, 13);
            this.lbRecepNoNt.TabIndex = 12;
            this.lbRecepNoNt.Text = "1001";
            this.lbRecepNoNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbRecepNoNt.Visible = false;
            // 
            // lbRecepNoTipNt
            // 
            this.lbRecepNoTipNt.AutoSize = true;
            this.lbRecepNoTipNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbRecepNoTipNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbRecepNoTipNt.Location = new System.Drawing.Point(473, 9);
            this.lbRecepNoTipNt.Name = "lbRecepNoTipNt";
            this.lbRecepNoTipNt.Size = new System.Drawing.Size(72, 13);
            this.lbRecepNoTipNt.TabIndex = 11;
            this.lbRecepNoTipNt.Text = "接待单号：";
            this.lbRecepNoTipNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbRecepNoTipNt.Visible = false;
            // 
            // lblStatusNt
            // 
            this.lblStatusNt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatusNt.AutoSize = true;
            this.lblStatusNt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblStatusNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lblStatusNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.lblStatusNt.Location = new System.Drawing.Point(759, 7);
            this.lblStatusNt.Name = "lblStatusNt";
            this.lblStatusNt.Size = new System.Drawing.Size(33, 13);
            this.lblStatusNt.TabIndex = 10;
            this.lblStatusNt.Text = "联网";
            this.lblStatusNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStatusNt.Click += new System.EventHandler(this.lblStatus_Click);
            // 
            // lbTimeNt
            // 
            this.lbTimeNt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTimeNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbTimeNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbTimeNt.Location = new System.Drawing.Point(610, 5);
            this.lbTimeNt.Name = "lbTimeNt";
            this.lbTimeNt.Size = new System.Drawing.Size(151, 16);
            this.lbTimeNt.TabIndex = 9;
            this.lbTimeNt.Text = "2013-06-14 14:49:25";
            this.lbTimeNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSplit3
            // 
            this.lblSplit3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSplit3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(221)))), ((int)(((byte)(226)))));
            this.lblSplit3.Location = new System.Drawing.Point(603, -2);
            this.lblSplit3.Name = "lblSplit3";
            this.lblSplit3.Size = new System.Drawing.Size(2, 30);
            this.lblSplit3.TabIndex = 8;
            this.lblSplit3.Visible = false;
            // 
            // lblSplit2
            // 
            this.lblSplit2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSplit2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(221)))), ((int)(((byte)(226)))));
            this.lblSplit2.Location = new System.Drawing.Point(460, 0);
            this.lblSplit2.Name = "lblSplit2";
            this.lblSplit2.Size = new System.Drawing.Size(2, 30);
            this.lblSplit2.TabIndex = 7;
            this.lblSplit2.Visible = false;
            // 
            // lbCashierNt
            // 
            this.lbCashierNt.AutoSize = true;
            this.lbCashierNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbCashierNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbCashierNt.Location = new System.Drawing.Point(245, 9);
            this.lbCashierNt.Name = "lbCashierNt";
            this.lbCashierNt.Size = new System.Drawing.Size(35, 13);
            this.lbCashierNt.TabIndex = 6;
            this.lbCashierNt.Text = "1001";
            this.lbCashierNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbCashierTipsNt
            // 
            this.lbCashierTipsNt.AutoSize = true;
            this.lbCashierTipsNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbCashierTipsNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbCashierTipsNt.Location = new System.Drawing.Point(196, 9);
            this.lbCashierTipsNt.Name = "lbCashierTipsNt";
            this.lbCashierTipsNt.Size = new System.Drawing.Size(59, 13);
            this.lbCashierTipsNt.TabIndex = 5;
            this.lbCashierTipsNt.Text = "收银员：";
            this.lbCashierTipsNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbPosIdNt
            // 
            this.lbPosIdNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbPosIdNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbPosIdNt.Location = new System.Drawing.Point(151, 7);
            this.lbPosIdNt.Name = "lbPosIdNt";
            this.lbPosIdNt.Size = new System.Drawing.Size(38, 16);
            this.lbPosIdNt.TabIndex = 4;
            this.lbPosIdNt.Text = "1001";
            this.lbPosIdNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbPosTipNt
            // 
            this.lbPosTipNt.AutoSize = true;
            this.lbPosTipNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbPosTipNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbPosTipNt.Location = new System.Drawing.Point(102, 9);
            this.lbPosTipNt.Name = "lbPosTipNt";
            this.lbPosTipNt.Size = new System.Drawing.Size(59, 13);
            this.lbPosTipNt.TabIndex = 3;
            this.lbPosTipNt.Text = "收银台：";
            this.lbPosTipNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBranchNameNt
            // 
            this.lblBranchNameNt.AutoSize = true;
            this.lblBranchNameNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lblBranchNameNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblBranchNameNt.Location = new System.Drawing.Point(346, 9);
            this.lblBranchNameNt.Name = "lblBranchNameNt";
            this.lblBranchNameNt.Size = new System.Drawing.Size(85, 13);
            this.lblBranchNameNt.TabIndex = 2;
            this.lblBranchNameNt.Text = "示例门店";
            this.lblBranchNameNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSplit1
            // 
            this.lblSplit1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(221)))), ((int)(((byte)(226)))));
            this.lblSplit1.Location = new System.Drawing.Point(95, 0);
            this.lblSplit1.Name = "lblSplit1";
            this.lblSplit1.Size = new System.Drawing.Size(2, 30);
            this.lblSplit1.TabIndex = 1;
            this.lblSplit1.Visible = false;
            // 
            // plSaleListNt
            // 
            this.plSaleListNt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plSaleListNt.BackColor = System.Drawing.Color.White;
            this.plSaleListNt.Controls.Add(this.vipPlusSignNt);
            this.plSaleListNt.Controls.Add(this.lbSaleManNt);
            this.plSaleListNt.Controls.Add(this.lbSaleManTipsNt);
            this.plSaleListNt.Controls.Add(this.lbVipRetAmtNt);
            this.plSaleListNt.Controls.Add(this.lblRemainNumNt);
            this.plSaleListNt.Controls.Add(this.lbVipNameNt);
            this.plSaleListNt.Controls.Add(this.lbVipNameTipsNt);
            this.plSaleListNt.Controls.Add(this.GvSaleFlowNt);
            this.plSaleListNt.Location = new System.Drawing.Point(4, 190);
            this.plSaleListNt.Margin = new System.Windows.Forms.Padding(3, 0, 3, 6);
            this.plSaleListNt.Name = "plSaleListNt";
            this.plSaleListNt.Size = new System.Drawing.Size(792, 540);
            this.plSaleListNt.TabIndex = 3;
            // 
            // lbSaleManNt
            // 
            this.lbSaleManNt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSaleManNt.AutoSize = true;
            this.lbSaleManNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbSaleManNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lbSaleManNt.Location = new System.Drawing.Point(645, 520);
            this.lbSaleManNt.Name = "lbSaleManNt";
            this.lbSaleManNt.Size = new System.Drawing.Size(125, 13);
            this.lbSaleManNt.TabIndex = 9;
            this.lbSaleManNt.Text = "[9999]默认营业员";
            this.lbSaleManNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbVipRetAmtNt
            // 
            this.lbVipRetAmtNt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbVipRetAmtNt.AutoSize = true;
            this.lbVipRetAmtNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbVipRetAmtNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lbVipRetAmtNt.Location = new System.Drawing.Point(281, 520);
            this.lbVipRetAmtNt.Name = "lbVipRetAmtNt";
            this.lbVipRetAmtNt.Size = new System.Drawing.Size(57, 13);
            this.lbVipRetAmtNt.TabIndex = 7;
            this.lbVipRetAmtNt.Text = "余额：0";
            this.lbVipRetAmtNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRemainNumNt
            // 
            this.lblRemainNumNt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRemainNumNt.AutoSize = true;
            this.lblRemainNumNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lblRemainNumNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblRemainNumNt.Location = new System.Drawing.Point(187, 520);
            this.lblRemainNumNt.Name = "lblRemainNumNt";
            this.lblRemainNumNt.Size = new System.Drawing.Size(57, 13);
            this.lblRemainNumNt.TabIndex = 6;
            this.lblRemainNumNt.Tag = "积分：";
            this.lblRemainNumNt.Text = "积分：0";
            this.lblRemainNumNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRemainNumNt.TextChanged += new System.EventHandler(this.lblRemainNumNt_TextChanged);
            // 
            // lbVipNameNt
            // 
            this.lbVipNameNt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbVipNameNt.AutoSize = true;
            this.lbVipNameNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}

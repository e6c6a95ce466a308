namespace eShop5POS
{
    partial class FrmMainNew
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMainNew));
            this.tpForm = new System.Windows.Forms.TableLayoutPanel();
            this.tpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tpItemPart = new System.Windows.Forms.TableLayoutPanel();
            this.tpItemPay = new System.Windows.Forms.TableLayoutPanel();
            this.pnlItemNo = new System.Windows.Forms.Panel();
            this.uC_Code1 = new eShop5POS.PosFrm.UC_Code();
            this.btnAutoPay1 = new ButtonForPicture();
            this.btnAutoPay2 = new ButtonForPicture();
            this.btnFastTot = new ButtonForPicture();
            this.tpItemAll = new System.Windows.Forms.TableLayoutPanel();
            this.plItem = new PanelEx(this.components);
            this.btnClsBigDown = new System.Windows.Forms.Label();
            this.btnClsSmallRight = new System.Windows.Forms.Label();
            this.plClsSmall = new PanelEx(this.components);
            this.plClsBig = new PanelEx(this.components);
            this.btnClsSmallLeft = new System.Windows.Forms.Label();
            this.btnClsBigUp = new System.Windows.Forms.Label();
            this.tpItemTitle = new System.Windows.Forms.TableLayoutPanel();
            this.panelLastBill = new System.Windows.Forms.Panel();
            this.penl_lasetBoder = new System.Windows.Forms.Panel();
            this.lbLastChgText = new System.Windows.Forms.Label();
            this.lbLastSheetText = new System.Windows.Forms.Label();
            this.lbLastAmtText = new System.Windows.Forms.Label();
            this.lbLastSheet = new SmartLabel();
            this.lbLastAmtFlag = new System.Windows.Forms.Label();
            this.lbLastChgFlag = new System.Windows.Forms.Label();
            this.tpMoreFunc = new System.Windows.Forms.TableLayoutPanel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.btnDivKey4 = new ButtonForPicture();
            this.panel7 = new System.Windows.Forms.Panel();
            this.btnDivKey1 = new ButtonForPicture();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btnDivKey3 = new ButtonForPicture();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnDivKey6 = new ButtonForPicture();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnDivKey5 = new ButtonForPicture();
            this.panelTrade = new System.Windows.Forms.Panel();
            this.btnDivKey2 = new ButtonForPicture();
            this.panlVip = new System.Windows.Forms.Panel();
            this.lbVipType = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.lbVipRetPoint = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.picVipMore = new System.Windows.Forms.PictureBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.lbVipRetAmt = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.picVipReCharge = new System.Windows.Forms.PictureBox();
            this.vipPlusSign = new PictureBoxEx(this.components);
            this.lbVipPhone = new System.Windows.Forms.Label();
            this.lbLastPayDate = new System.Windows.Forms.Label();
            this.picCancelVip = new System.Windows.Forms.PictureBox();
            this.btnSelectVip = new ButtonForKey();
            this.lbVipName = new System.Windows.Forms.Label();
            this.lbVipNameNo = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tpMidder = new System.Windows.Forms.TableLayoutPanel();
            this.btnFast10 = new ButtonForKey();
            this.btnFast9 = new ButtonForKey();
            this.btnFast8 = new ButtonForKey();
            this.btnFast7 = new ButtonForKey();
            this.btnFast6 = new ButtonForKey();
            this.btnFast5 = new ButtonForKey();
            this.btnFast4 = new ButtonForKey();
            this.btnFast3 = new ButtonForKey();
            this.btnFast2 = new ButtonForKey();
            this.btnFast1 = new ButtonForKey();
            this.tpSalePart = new System.Windows.Forms.TableLayoutPanel();
            this.tpSaleInfo = new System.Windows.Forms.TableLayoutPanel();
            this.tpItemMatch = new System.Windows.Forms.TableLayoutPanel();
            this.lblTips = new System.Windows.Forms.Label();
            this.lblDemo = new System.Windows.Forms.Label();
            this.lblMatchItem = new System.Windows.Forms.Label();
            this.lbMessage = new System.Windows.Forms.Label();
            this.tpCXMessage = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblcxmgess = new SmartLabel();
            this.tblSale = new TableLayoutPanelEx(this.components);
            this.GvSaleFlow = new System.Windows.Forms.DataGridView();
            this.plSaleTitle = new PanelEx(this.components);
            this.panelSaleSum = new PanelEx(this.components);
            this.tpSaleTitle = new System.Windows.Forms.TableLayoutPanel();
            this.panelTitleNum = new System.Windows.Forms.Panel();
            this.lbQtyTip = new System.Windows.Forms.Label();
            this.lbBalQnty = new System.Windows.Forms.Label();
            this.pl_lbTotalAmt = new PanelEx(this.components);
            this.panelTitleYH = new System.Windows.Forms.Panel();
            this.lbDiscount = new System.Windows.Forms.Label();
            this.lbDiscountText = new System.Windows.Forms.Label();
            this.panelScaleShow = new PanelEx(this.components);
            this.lbPZShow = new System.Windows.Forms.Label();
            this.plPz = new System.Windows.Forms.Panel();
            this.lbLWShow = new System.Windows.Forms.Label();
            this.plLw = new System.Windows.Forms.Panel();
            this.lbWDShow = new System.Windows.Forms.Label();
            this.plWd = new System.Windows.Forms.Panel();
            this.lblMoney = new System.Windows.Forms.Label();
            this.lblMoneyShow = new System.Windows.Forms.Label();
            this.lblWeightShow = new System.Windows.Forms.Label();
            this.lbPrice = new System.Windows.Forms.Label();
            this.lblWeight = new System.Windows.Forms.Label();
            this.lbPriceShow = new System.Windows.Forms.Label();
            this.tpSaleFlowPageDown = new System.Windows.Forms.TableLayoutPanel();
            this.btnSaleDown = new System.Windows.Forms.PictureBox();
            this.btnSaleUp = new System.Windows.Forms.PictureBox();
            this.tpBottom = new System.Windows.Forms.TableLayoutPanel();
            this.lbPosTip = new System.Windows.Forms.Label();
            this.lblBranchName = new System.Windows.Forms.Label();
            this.lbTime = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lbCashier = new System.Windows.Forms.Label();
            this.lbMsgInfo = new System.Windows.Forms.Label();
            this.tpTop = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lbWddTopNum = new System.Windows.Forms.Label();
            this.picWxOrder = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblAuditUser = new LabelEx(this.components);
            this.lbLockNoAndVer = new System.Windows.Forms.Label();
            this.picProduct = new System.Windows.Forms.PictureBox();
            this.picMinBox = new System.Windows.Forms.PictureBox();
            this.picClose = new System.Windows.Forms.PictureBox();
            this.picNotice = new System.Windows.Forms.PictureBox();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.timer_cursor = new System.Windows.Forms.Timer(this.components);
            this.timerIdle = new System.Windows.Forms.Timer(this.components);
            this.bindingSaleFlow = new System.Windows.Forms.BindingSource(this.components);
            this.bindingPayFlow = new System.Windows.Forms.BindingSource(this.components);
            this.timer_CHOrder = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timer_recepNo = new System.Windows.Forms.Timer(this.components);
            this.timer_changelocation = new System.Windows.Forms.Timer(this.components);
            this.timer_changepaylocation = new System.Windows.Forms.Timer(this.components);
            this.timer_AutoPrint = new System.Windows.Forms.Timer(this.components);
            this.plinfo = new PanelEx(this.components);
            this.plinfo_lbdown = new System.Windows.Forms.Label();
            this.plinfo_lbmes = new System.Windows.Forms.Label();
            this.tpForm.SuspendLayout();
            this.tpMain.SuspendLayout();
            this.tpItemPart.SuspendLayout();
            this.tpItemPay.SuspendLayout();
            this.pnlItemNo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAutoPay1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAutoPay2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFastTot)).BeginInit();
            this.tpItemAll.SuspendLayout();
            this.tpItemTitle.SuspendLayout();
            this.panelLastBill.SuspendLayout();
            this.penl_lasetBoder.SuspendLayout();
            this.tpMoreFunc.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDivKey4)).BeginInit();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDivKey1)).BeginInit();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDivKey3)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDivKey6)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDivKey5)).BeginInit();
            this.panelTrade.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDivKey2)).BeginInit();
            this.panlVip.SuspendLayout();
            this.panel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picVipMore)).BeginInit();
            this.panel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picVipReCharge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vipPlusSign)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCancelVip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectVip)).BeginInit();
            this.tpMidder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnFast10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFast9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFast8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFast7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFast6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFast5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFast4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFast3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFast2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFast1)).BeginInit();
            this.tpSalePart.SuspendLayout();
            this.tpSaleInfo.SuspendLayout();
            this.tpItemMatch.SuspendLayout();
            this.tpCXMessage.SuspendLayout();
            this.tblSale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GvSaleFlow)).BeginInit();
            this.panelSaleSum.SuspendLayout();
            this.tpSaleTitle.SuspendLayout();
            this.panelTitleNum.SuspendLayout();
            this.panelTitleYH.SuspendLayout();
            this.panelScaleShow.SuspendLayout();
            this.tpSaleFlowPageDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleUp)).BeginInit();
            this.tpBottom.SuspendLayout();
            this.tpTop.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWxOrder)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMinBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNotice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSaleFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingPayFlow)).BeginInit();
            this.plinfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpForm
            // 
            this.tpForm.ColumnCount = 1;
            this.tpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpForm.Controls.Add(this.tpMain, 0, 1);
            this.tpForm.Controls.Add(this.tpBottom, 0, 1);
            this.tpForm.Controls.Add(this.tpTop, 0, 0);
            this.tpForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpForm.Location = new System.Drawing.Point(0, 0);
            this.tpForm.Margin = new System.Windows.Forms.Padding(0);
            this.tpForm.Name = "tpForm";
            this.tpForm.RowCount = 3;
            this.tpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tpForm.Size = new System.Drawing.Size(1024, 768);
            this.tpForm.TabIndex = 0;
            // 
            // tpMain
            // 
            this.tpMain.ColumnCount = 3;
            this.tpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 310F));
            this.tpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            this.tpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpMain.Controls.Add(this.tpItemPart, 2, 0);
            this.tpMain.Controls.Add(this.tpMidder, 1, 0);
            this.tpMain.Controls.Add(this.tpSalePart, 0, 0);
            this.tpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpMain.Location = new System.Drawing.Point(10, 65);
            this.tpMain.Margin = new System.Windows.Forms.Padding(10, 5, 10, 10);
            this.tpMain.Name = "tpMain";
            this.tpMain.RowCount = 1;
            this.tpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpMain.Size = new System.Drawing.Size(1004, 663);
            this.tpMain.TabIndex = 3;
            // 
            // tpItemPart
            // 
            this.tpItemPart.ColumnCount = 1;
            this.tpItemPart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpItemPart.Controls.Add(this.tpItemPay, 0, 2);
            this.tpItemPart.Controls.Add(this.tpItemAll, 0, 1);
            this.tpItemPart.Controls.Add(this.tpItemTitle, 0, 0);
            this.tpItemPart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpItemPart.Location = new System.Drawing.Point(396, 0);
            this.tpItemPart.Margin = new System.Windows.Forms.Padding(0);
            this.tpItemPart.Name = "tpItemPart";
            this.tpItemPart.RowCount = 3;
            this.tpItemPart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tpItemPart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpItemPart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tpItemPart.Size = new System.Drawing.Size(608, 663);
            this.tpItemPart.TabIndex = 2;
            // 
            // tpItemPay
            // 
            this.tpItemPay.ColumnCount = 5;
            this.tpItemPay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpItemPay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tpItemPay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tpItemPay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tpItemPay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tpItemPay.Controls.Add(this.pnlItemNo, 0, 0);
            this.tpItemPay.Controls.Add(this.btnAutoPay1, 2, 0);
            this.tpItemPay.Controls.Add(this.btnAutoPay2, 3, 0);
            this.tpItemPay.Controls.Add(this.btnFastTot, 4, 0);
            this.tpItemPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpItemPay.Location = new System.Drawing.Point(0, 583);
            this.tpItemPay.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.tpItemPay.Name = "tpItemPay";
            this.tpItemPay.RowCount = 1;
            this.tpItemPay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpItemPay.Size = new System.Drawing.Size(602, 80);
            this.tpItemPay.TabIndex = 2;
            // 
            // pnlItemNo
            // 
            this.pnlItemNo.BackColor = System.Drawing.Color.Transparent;
            this.pnlItemNo.Controls.Add(this.uC_Code1);
            this.pnlItemNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItemNo.Location = new System.Drawing.Point(1, 1);
            this.pnlItemNo.Margin = new System.Windows.Forms.Padding(1);
            this.pnlItemNo.Name = "pnlItemNo";
            this.pnlItemNo.Size = new System.Drawing.Size(239, 78);
            this.pnlItemNo.TabIndex = 11;
            // 
            // uC_Code1
            // 
            this.uC_Code1.AdjustmentPositionY = 0;
            this.uC_Code1.BackColor = System.Drawing.Color.Transparent;
            this.uC_Code1.BindCodeLeaveEvent = false;
            this.uC_Code1.CodeValue = "";
            this.uC_Code1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uC_Code1.IsOpen = false;
            this.uC_Code1.KeyBoardHeight = 200;
            this.uC_Code1.Location = new System.Drawing.Point(0, 0);
            this.uC_Code1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 4);
            this.uC_Code1.Name = "uC_Code1";
            this.uC_Code1.Size = new System.Drawing.Size(239, 78);
            this.uC_Code1.TabIndex = 0;
            this.uC_Code1.OnCodeChange += new eShop5POS.PosFrm.UC_Code.CodeChangeHandler(this.uC_Code1_OnCodeChange);
            // 
            // btnAutoPay1
            // 
            this.btnAutoPay1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(191)))), ((int)(((byte)(139)))));
            this.btnAutoPay1.BaseColor = System.Drawing.Color.Transparent;
            this.btnAutoPay1.BeginColor = System.Drawing.Color.Transparent;
            this.btnAutoPay1.CoExist = false;
            this.btnAutoPay1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAutoPay1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAutoPay1.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnAutoPay1.FocusChanged = true;
            this.btnAutoPay1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnAutoPay1.Image = global::eShop5POS.Properties.Resources.m_vipcard;
            this.btnAutoPay1.ImageBak = null;
            this.btnAutoPay1.ImageOpen = null;
            this.btnAutoPay1.ImagePart = true;
            this.btnAutoPay1.ImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAutoPay1.ImageTextSpacing = 0;
            this.btnAutoPay1.ImageWidth = 35;
            this.btnAutoPay1.IsBorderShow = false;
            this.btnAutoPay1.IsBorderSplit = false;
            this.btnAutoPay1.IsDirection = false;
            this.btnAutoPay1.IsDrawBorder = false;
            this.btnAutoPay1.IsGrass = false;
            this.btnAutoPay1.IsLocked = false;
            this.btnAutoPay1.IsPDTable = false;
            this.btnAutoPay1.IsShowNum = false;
            this.btnAutoPay1.IsShowPrint = false;
            this.btnAutoPay1.IsShowStr = false;
            this.btnAutoPay1.IsSumTable = false;
            this.btnAutoPay1.Location = new System.Drawing.Point(243, 2);
            this.btnAutoPay1.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.btnAutoPay1.MyFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.btnAutoPay1.MyForeColor = System.Drawing.Color.White;
            this.btnAutoPay1.MyText = "储值卡";
            this.btnAutoPay1.MyUpTextMenu = false;
            this.btnAutoPay1.MyUpTextPos = false;
            this.btnAutoPay1.Name = "btnAutoPay1";
            this.btnAutoPay1.NumValue = null;
            this.btnAutoPay1.PDTableText = null;
            this.btnAutoPay1.Radius = 5;
            this.btnAutoPay1.Selected = false;
            this.btnAutoPay1.Size = new System.Drawing.Size(118, 76);
            this.btnAutoPay1.SplitColor = System.Drawing.Color.Empty;
            this.btnAutoPay1.StrValue = "";
            this.btnAutoPay1.TabIndex = 10;
            this.btnAutoPay1.TableText = null;
            this.btnAutoPay1.TabStop = false;
            this.btnAutoPay1.Tag = "csc";
            this.btnAutoPay1.Tag1 = null;
            this.btnAutoPay1.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnAutoPay1.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnAutoPay2
            // 
            this.btnAutoPay2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(191)))), ((int)(((byte)(139)))));
            this.btnAutoPay2.BaseColor = System.Drawing.Color.Transparent;
            this.btnAutoPay2.BeginColor = System.Drawing.Color.Transparent;
            this.btnAutoPay2.CoExist = false;
            this.btnAutoPay2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAutoPay2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAutoPay2.DownFont = new System.Drawing.Font("微软雅黑", 15F);
            this.btnAutoPay2.FocusChanged = true;
            this.btnAutoPay2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnAutoPay2.Image = global::eShop5POS.Properties.Resources.m_smf;
            this.btnAutoPay2.ImageBak = null;
            this.btnAutoPay2.ImageOpen = null;
            this.btnAutoPay2.ImagePart = true;
            this.btnAutoPay2.ImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAutoPay2.ImageTextSpacing = 0;
            this.btnAutoPay2.ImageWidth = 35;
            this.btnAutoPay2.IsBorderShow = false;
            this.btnAutoPay2.IsBorderSplit = false;
            this.btnAutoPay2.IsDirection = false;
            this.btnAutoPay2.IsDrawBorder = false;
            this.btnAutoPay2.IsGrass = false;
            this.btnAutoPay2.IsLocked = false;
            this.btnAutoPay2.IsPDTable = false;
            this.btnAutoPay2.IsShowNum = false;
            this.btnAutoPay2.IsShowPrint = false;
            this.btnAutoPay2.IsShowStr = false;
            this.btnAutoPay2.IsSumTable = false;
            this.btnAutoPay2.Location = new System.Drawing.Point(363, 2);
            this.btnAutoPay2.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.btnAutoPay2.MyFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.btnAutoPay2.MyForeColor = System.Drawing.Color.White;
            this.btnAutoPay2.MyText = "扫码付";
            this.btnAutoPay2.MyUpTextMenu = false;
            this.btnAutoPay2.MyUpTextPos = false;
            this.btnAutoPay2.Name = "btnAutoPay2";
            this.btnAutoPay2.NumValue = null;
            this.btnAutoPay2.PDTableText = null;
            this.btnAutoPay2.Radius = 5;
            this.btnAutoPay2.Selected = false;
            this.btnAutoPay2.Size = new System.Drawing.Size(118, 76);
            this.btnAutoPay2.SplitColor = System.Drawing.Color.Empty;
            this.btnAutoPay2.StrValue = "";
            this.btnAutoPay2.TabIndex = 9;
            this.btnAutoPay2.TableText = null;
            this.btnAutoPay2.TabStop = false;
            this.btnAutoPay2.Tag = "spay";
            this.btnAutoPay2.Tag1 = null;
            this.btnAutoPay2.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnAutoPay2.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnFastTot
            // 
            this.btnFastTot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(129)))), ((int)(((byte)(34)))));
            this.btnFastTot.BaseColor = System.Drawing.Color.Transparent;
            this.btnFastTot.BeginColor = System.Drawing.Color.Transparent;
            this.btnFastTot.CoExist = false;
            this.btnFastTot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFastTot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFastTot.DownFont = new System.Drawing.Font("微软雅黑", 13F);
            this.btnFastTot.FocusChanged = true;
            this.btnFastTot.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnFastTot.Image = global::eShop5POS.Properties.Resources.m_checkout;
            this.btnFastTot.ImageBak = null;
            this.btnFastTot.ImageOpen = null;
            this.btnFastTot.ImagePart = true;
            this.btnFastTot.ImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFastTot.ImageTextSpacing = 0;
            this.btnFastTot.ImageWidth = 35;
            this.btnFastTot.IsBorderShow = false;
            this.btnFastTot.IsBorderSplit = false;
            this.btnFastTot.IsDirection = false;
            this.btnFastTot.IsDrawBorder = false;
            this.btnFastTot.IsGrass = false;
            this.btnFastTot.IsLocked = false;
            this.btnFastTot.IsPDTable = false;
            this.btnFastTot.IsShowNum = false;
            this.btnFastTot.IsShowPrint = false;
            this.btnFastTot.IsShowStr = false;
            this.btnFastTot.IsSumTable = false;
            this.btnFastTot.Location = new System.Drawing.Point(483, 2);
            this.btnFastTot.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.btnFastTot.MyFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.btnFastTot.MyForeColor = System.Drawing.Color.White;
            this.btnFastTot.MyText = "结帐";
            this.btnFastTot.MyUpTextMenu = false;
            this.btnFastTot.MyUpTextPos = false;
            this.btnFastTot.Name = "btnFastTot";
            this.btnFastTot.NumValue = null;
            this.btnFastTot.PDTableText = null;
            this.btnFastTot.Radius = 5;
            this.btnFastTot.Selected = false;
            this.btnFastTot.Size = new System.Drawing.Size(118, 76);
            this.btnFastTot.SplitColor = System.Drawing.Color.Empty;
            this.btnFastTot.StrValue = "";
            this.btnFastTot.TabIndex = 8;
            this.btnFastTot.TableText = null;
            this.btnFastTot.TabStop = false;
            this.btnFastTot.Tag = "tot";
            this.btnFastTot.Tag1 = null;
            this.btnFastTot.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnFastTot.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // tpItemAll
            // 
            this.tpItemAll.ColumnCount = 3;
            this.tpItemAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tpItemAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpItemAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tpItemAll.Controls.Add(this.plItem, 0, 2);
            this.tpItemAll.Controls.Add(this.btnClsBigDown, 2, 0);
            this.tpItemAll.Controls.Add(this.btnClsSmallRight, 2, 1);
            this.tpItemAll.Controls.Add(this.plClsSmall, 0, 1);
            this.tpItemAll.Controls.Add(this.plClsBig, 1, 0);
            this.tpItemAll.Controls.Add(this.btnClsSmallLeft, 0, 1);
            this.tpItemAll.Controls.Add(this.btnClsBigUp, 0, 0);
            this.tpItemAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpItemAll.Location = new System.Drawing.Point(0, 125);
            this.tpItemAll.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.tpItemAll.Name = "tpItemAll";
            this.tpItemAll.RowCount = 3;
            this.tpItemAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tpItemAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tpItemAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpItemAll.Size = new System.Drawing.Size(608, 453);
            this.tpItemAll.TabIndex = 1;
            // 
            // plItem
            // 
            this.plItem.BackColor = System.Drawing.Color.Transparent;
            this.plItem.BackgroundColor = System.Drawing.Color.White;
            this.plItem.BorderColor = System.Drawing.Color.White;
            this.plItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.tpItemAll.SetColumnSpan(this.plItem, 3);
            this.plItem.DisplayBorder = DisplayBorder.Hide;
            this.plItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plItem.IsFastTot = false;
            this.plItem.Location = new System.Drawing.Point(0, 113);
            this.plItem.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.plItem.Name = "plItem";
            this.plItem.RoundeStyle = RoundStyle.None;
            this.plItem.Size = new System.Drawing.Size(608, 340);
            this.plItem.TabIndex = 13;
            // 
            // btnClsBigDown
            // 
            this.btnClsBigDown.BackColor = System.Drawing.Color.Transparent;
            this.btnClsBigDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClsBigDown.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnClsBigDown.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnClsBigDown.Location = new System.Drawing.Point(528, 2);
            this.btnClsBigDown.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.btnClsBigDown.Name = "btnClsBigDown";
            this.btnClsBigDown.Size = new System.Drawing.Size(80, 53);
            this.btnClsBigDown.TabIndex = 12;
            this.btnClsBigDown.Tag = "BigCls&NextPage";
            this.btnClsBigDown.Text = ">";
            this.btnClsBigDown.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnClsSmallRight
            // 
            this.btnClsSmallRight.BackColor = System.Drawing.Color.Transparent;
            this.btnClsSmallRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClsSmallRight.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnClsSmallRight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnClsSmallRight.Location = new System.Drawing.Point(528, 55);
            this.btnClsSmallRight.Margin = new System.Windows.Forms.Padding(0);
            this.btnClsSmallRight.Name = "btnClsSmallRight";
            this.btnClsSmallRight.Size = new System.Drawing.Size(80, 55);
            this.btnClsSmallRight.TabIndex = 11;
            this.btnClsSmallRight.Tag = "SmallCls&NextPage";
            this.btnClsSmallRight.Text = ">";
            this.btnClsSmallRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // plClsSmall
            // 
            this.plClsSmall.BackColor = System.Drawing.Color.Transparent;
            this.plClsSmall.BackgroundColor = System.Drawing.Color.Transparent;
            this.plClsSmall.BorderColor = System.Drawing.Color.Transparent;
            this.plClsSmall.BorderType = System.Windows.Forms.DockStyle.None;
            this.plClsSmall.DisplayBorder = DisplayBorder.Hide;
            this.plClsSmall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plClsSmall.IsFastTot = false;
            this.plClsSmall.Location = new System.Drawing.Point(50, 57);
            this.plClsSmall.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.plClsSmall.Name = "plClsSmall";
            this.plClsSmall.RoundeStyle = RoundStyle.None;
            this.plClsSmall.Size = new System.Drawing.Size(478, 53);
            this.plClsSmall.TabIndex = 10;
            // 
            // plClsBig
            // 
            this.plClsBig.BackColor = System.Drawing.Color.Transparent;
            this.plClsBig.BackgroundColor = System.Drawing.Color.Transparent;
            this.plClsBig.BorderColor = System.Drawing.Color.Transparent;
            this.plClsBig.BorderType = System.Windows.Forms.DockStyle.None;
            this.plClsBig.DisplayBorder = DisplayBorder.Hide;
            this.plClsBig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plClsBig.IsFastTot = false;
            this.plClsBig.Location = new System.Drawing.Point(50, 2);
            this.plClsBig.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.plClsBig.Name = "plClsBig";
            this.plClsBig.RoundeStyle = RoundStyle.None;
            this.plClsBig.Size = new System.Drawing.Size(478, 53);
            this.plClsBig.TabIndex = 9;
            // 
            // btnClsSmallLeft
            // 
            this.btnClsSmallLeft.BackColor = System.Drawing.Color.Transparent;
            this.btnClsSmallLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClsSmallLeft.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnClsSmallLeft.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnClsSmallLeft.Location = new System.Drawing.Point(0, 55);
            this.btnClsSmallLeft.Margin = new System.Windows.Forms.Padding(0);
            this.btnClsSmallLeft.Name = "btnClsSmallLeft";
            this.btnClsSmallLeft.Size = new System.Drawing.Size(50, 55);
            this.btnClsSmallLeft.TabIndex = 5;
            this.btnClsSmallLeft.Tag = "SmallCls&PriorPage";
            this.btnClsSmallLeft.Text = "<";
            this.btnClsSmallLeft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClsBigUp
            // 
            this.btnClsBigUp.BackColor = System.Drawing.Color.Transparent;
            this.btnClsBigUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClsBigUp.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClsBigUp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnClsBigUp.Location = new System.Drawing.Point(0, 2);
            this.btnClsBigUp.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.btnClsBigUp.Name = "btnClsBigUp";
            this.btnClsBigUp.Size = new System.Drawing.Size(50, 53);
            this.btnClsBigUp.TabIndex = 4;
            this.btnClsBigUp.Tag = "BigCls&PriorPage";
            this.btnClsBigUp.Text = "<";
            this.btnClsBigUp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpItemTitle
            // 
            this.tpItemTitle.ColumnCount = 3;
            this.tpItemTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 350F));
            this.tpItemTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpItemTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tpItemTitle.Controls.Add(this.panelLastBill, 1, 0);
            this.tpItemTitle.Controls.Add(this.tpMoreFunc, 2, 0);
            this.tpItemTitle.Controls.Add(this.panlVip, 0, 0);
            this.tpItemTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpItemTitle.Location = new System.Drawing.Point(0, 0);
            this.tpItemTitle.Margin = new System.Windows.Forms.Padding(0);
            this.tpItemTitle.Name = "tpItemTitle";
            this.tpItemTitle.RowCount = 1;
            this.tpItemTitle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpItemTitle.Size = new System.Drawing.Size(608, 120);
            this.tpItemTitle.TabIndex = 0;
            // 
            // panelLastBill
            // 
            this.panelLastBill.Controls.Add(this.penl_lasetBoder);
            this.panelLastBill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLastBill.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panelLastBill.Location = new System.Drawing.Point(350, 0);
            this.panelLastBill.Margin = new System.Windows.Forms.Padding(0);
            this.panelLastBill.Name = "panelLastBill";
            this.panelLastBill.Size = new System.Drawing.Size(8, 120);
            this.panelLastBill.TabIndex = 1;
            // 
            // penl_lasetBoder
            // 
            this.penl_lasetBoder.Controls.Add(this.lbLastChgText);
            this.penl_lasetBoder.Controls.Add(this.lbLastSheetText);
            this.penl_lasetBoder.Controls.Add(this.lbLastAmtText);
            this.penl_lasetBoder.Controls.Add(this.lbLastSheet);
            this.penl_lasetBoder.Controls.Add(this.lbLastAmtFlag);
            this.penl_lasetBoder.Controls.Add(this.lbLastChgFlag);
            this.penl_lasetBoder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.penl_lasetBoder.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.penl_lasetBoder.Location = new System.Drawing.Point(0, 0);
            this.penl_lasetBoder.Margin = new System.Windows.Forms.Padding(13, 3, 3, 3);
            this.penl_lasetBoder.Name = "penl_lasetBoder";
            this.penl_lasetBoder.Size = new System.Drawing.Size(8, 120);
            this.penl_lasetBoder.TabIndex = 0;
            // 
            // lbLastChgText
            // 
            this.lbLastChgText.AutoSize = true;
            this.lbLastChgText.BackColor = System.Drawing.Color.Transparent;
            this.lbLastChgText.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold);
            this.lbLastChgText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.lbLastChgText.Location = new System.Drawing.Point(100, 75);
            this.lbLastChgText.Name = "lbLastChgText";
            this.lbLastChgText.Size = new System.Drawing.Size(81, 31);
            this.lbLastChgText.TabIndex = 36;
            this.lbLastChgText.Text = "10.12";
            this.lbLastChgText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbLastSheetText
            // 
            this.lbLastSheetText.AutoSize = true;
            this.lbLastSheetText.BackColor = System.Drawing.Color.Transparent;
            this.lbLastSheetText.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbLastSheetText.ForeColor = System.Drawing.Color.Black;
            this.lbLastSheetText.Location = new System.Drawing.Point(107, 7);
            this.lbLastSheetText.Name = "lbLastSheetText";
            this.lbLastSheetText.Size = new System.Drawing.Size(74, 21);
            this.lbLastSheetText.TabIndex = 34;
            this.lbLastSheetText.Text = "暂无信息";
            this.lbLastSheetText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbLastAmtText
            // 
            this.lbLastAmtText.AutoSize = true;
            this.lbLastAmtText.BackColor = System.Drawing.Color.Transparent;
            this.lbLastAmtText.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.lbLastAmtText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbLastAmtText.Location = new System.Drawing.Point(101, 35);
            this.lbLastAmtText.Name = "lbLastAmtText";
            this.lbLastAmtText.Size = new System.Drawing.Size(131, 30);
            this.lbLastAmtText.TabIndex = 35;
            this.lbLastAmtText.Text = "100000.12";
            this.lbLastAmtText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbLastSheet
            // 
            this.lbLastSheet.BackColor = System.Drawing.Color.Transparent;
            this.lbLastSheet.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(143)))), ((int)(((byte)(54)))));
            this.lbLastSheet.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbLastSheet.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbLastSheet.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.lbLastSheet.DisableBorderColor = System.Drawing.Color.Gray;
            this.lbLastSheet.DisableForeColor = System.Drawing.Color.Gray;
            this.lbLastSheet.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbLastSheet.ForeColor = System.Drawing.Color.White;
            this.lbLastSheet.Hover = false;
            this.lbLastSheet.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.lbLastSheet.ImageWidth = 30;
            this.lbLastSheet.Location = new System.Drawing.Point(18, 11);
            this.lbLastSheet.Name = "lbLastSheet";
            this.lbLastSheet.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbLastSheet.NextLineTxt = "";
            this.lbLastSheet.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.lbLastSheet.Size = new System.Drawing.Size(54, 19);
            this.lbLastSheet.TabIndex = 39;
            this.lbLastSheet.Text = "上一单";
            this.lbLastSheet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbLastAmtFlag
            // 
            this.lbLastAmtFlag.AutoSize = true;
            this.lbLastAmtFlag.BackColor = System.Drawing.Color.Transparent;
            this.lbLastAmtFlag.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLastAmtFlag.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(134)))), ((int)(((byte)(134)))), ((int)(((byte)(134)))));
            this.lbLastAmtFlag.Location = new System.Drawing.Point(16, 45);
            this.lbLastAmtFlag.Name = "lbLastAmtFlag";
            this.lbLastAmtFlag.Size = new System.Drawing.Size(33, 20);
            this.lbLastAmtFlag.TabIndex = 37;
            this.lbLastAmtFlag.Text = "(实)";
            this.lbLastAmtFlag.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbLastChgFlag
            // 
            this.lbLastChgFlag.AutoSize = true;
            this.lbLastChgFlag.BackColor = System.Drawing.Color.Transparent;
            this.lbLastChgFlag.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lbLastChgFlag.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(134)))), ((int)(((byte)(134)))), ((int)(((byte)(134)))));
            this.lbLastChgFlag.Location = new System.Drawing.Point(16, 78);
            this.lbLastChgFlag.Name = "lbLastChgFlag";
            this.lbLastChgFlag.Size = new System.Drawing.Size(33, 20);
            this.lbLastChgFlag.TabIndex = 38;
            this.lbLastChgFlag.Text = "(找)";
            this.lbLastChgFlag.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpMoreFunc
            // 
            this.tpMoreFunc.ColumnCount = 4;
            this.tpMoreFunc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpMoreFunc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tpMoreFunc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tpMoreFunc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tpMoreFunc.Controls.Add(this.panel8, 1, 1);
            this.tpMoreFunc.Controls.Add(this.panel7, 1, 0);
            this.tpMoreFunc.Controls.Add(this.panel6, 2, 0);
            this.tpMoreFunc.Controls.Add(this.panel5, 3, 1);
            this.tpMoreFunc.Controls.Add(this.panel4, 1, 1);
            this.tpMoreFunc.Controls.Add(this.panelTrade, 1, 0);
            this.tpMoreFunc.Location = new System.Drawing.Point(358, 0);
            this.tpMoreFunc.Margin = new System.Windows.Forms.Padding(0);
            this.tpMoreFunc.Name = "tpMoreFunc";
            this.tpMoreFunc.RowCount = 2;
            this.tpMoreFunc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpMoreFunc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpMoreFunc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tpMoreFunc.Size = new System.Drawing.Size(250, 120);
            this.tpMoreFunc.TabIndex = 2;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.btnDivKey4);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(10, 60);
            this.panel8.Margin = new System.Windows.Forms.Padding(0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(80, 60);
            this.panel8.TabIndex = 2;
            // 
            // btnDivKey4
            // 
            this.btnDivKey4.BackColor = System.Drawing.Color.Transparent;
            this.btnDivKey4.BaseColor = System.Drawing.Color.Transparent;
            this.btnDivKey4.BeginColor = System.Drawing.Color.Transparent;
            this.btnDivKey4.CoExist = false;
            this.btnDivKey4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDivKey4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDivKey4.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnDivKey4.FocusChanged = true;
            this.btnDivKey4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnDivKey4.Image = global::eShop5POS.Properties.Resources.m_pay_recording;
            this.btnDivKey4.ImageBak = null;
            this.btnDivKey4.ImageOpen = null;
            this.btnDivKey4.ImagePart = true;
            this.btnDivKey4.ImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDivKey4.ImageTextSpacing = 2;
            this.btnDivKey4.ImageWidth = 26;
            this.btnDivKey4.IsBorderShow = false;
            this.btnDivKey4.IsBorderSplit = false;
            this.btnDivKey4.IsDirection = false;
            this.btnDivKey4.IsDrawBorder = false;
            this.btnDivKey4.IsGrass = false;
            this.btnDivKey4.IsLocked = false;
            this.btnDivKey4.IsPDTable = false;
            this.btnDivKey4.IsShowNum = false;
            this.btnDivKey4.IsShowPrint = false;
            this.btnDivKey4.IsShowStr = false;
            this.btnDivKey4.IsSumTable = false;
            this.btnDivKey4.Location = new System.Drawing.Point(0, 0);
            this.btnDivKey4.Margin = new System.Windows.Forms.Padding(5);
            this.btnDivKey4.MyFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnDivKey4.MyForeColor = System.Drawing.Color.Empty;
            this.btnDivKey4.MyText = "收银对账";
            this.btnDivKey4.MyUpTextMenu = false;
            this.btnDivKey4.MyUpTextPos = false;
            this.btnDivKey4.Name = "btnDivKey4";
            this.btnDivKey4.NumValue = null;
            this.btnDivKey4.PDTableText = null;
            this.btnDivKey4.Selected = false;
            this.btnDivKey4.Size = new System.Drawing.Size(80, 60);
            this.btnDivKey4.SplitColor = System.Drawing.Color.Empty;
            this.btnDivKey4.StrValue = null;
            this.btnDivKey4.TabIndex = 2;
            this.btnDivKey4.TableText = null;
            this.btnDivKey4.TabStop = false;
            this.btnDivKey4.Tag = "caa";
            this.btnDivKey4.Tag1 = null;
            this.btnDivKey4.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDivKey4.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.btnDivKey1);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(10, 0);
            this.panel7.Margin = new System.Windows.Forms.Padding(0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(80, 60);
            this.panel7.TabIndex = 1;
            // 
            // btnDivKey1
            // 
            this.btnDivKey1.BackColor = System.Drawing.Color.Transparent;
            this.btnDivKey1.BaseColor = System.Drawing.Color.Transparent;
            this.btnDivKey1.BeginColor = System.Drawing.Color.Transparent;
            this.btnDivKey1.CoExist = false;
            this.btnDivKey1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDivKey1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDivKey1.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnDivKey1.FocusChanged = true;
            this.btnDivKey1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnDivKey1.Image = global::eShop5POS.Properties.Resources.m_pay_recording;
            this.btnDivKey1.ImageBak = null;
            this.btnDivKey1.ImageOpen = null;
            this.btnDivKey1.ImagePart = true;
            this.btnDivKey1.ImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDivKey1.ImageTextSpacing = 2;
            this.btnDivKey1.ImageWidth = 26;
            this.btnDivKey1.IsBorderShow = false;
            this.btnDivKey1.IsBorderSplit = false;
            this.btnDivKey1.IsDirection = false;
            this.btnDivKey1.IsDrawBorder = false;
            this.btnDivKey1.IsGrass = false;
            this.btnDivKey1.IsLocked = false;
            this.btnDivKey1.IsPDTable = false;
            this.btnDivKey1.IsShowNum = false;
            this.btnDivKey1.IsShowPrint = false;
            this.btnDivKey1.IsShowStr = false;
            this.btnDivKey1.IsSumTable = false;
            this.btnDivKey1.Location = new System.Drawing.Point(0, 0);
            this.btnDivKey1.Margin = new System.Windows.Forms.Padding(5);
            this.btnDivKey1.MyFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnDivKey1.MyForeColor = System.Drawing.Color.Empty;
            this.btnDivKey1.MyText = "交易记录";
            this.btnDivKey1.MyUpTextMenu = false;
            this.btnDivKey1.MyUpTextPos = false;
            this.btnDivKey1.Name = "btnDivKey1";
            this.btnDivKey1.NumValue = null;
            this.btnDivKey1.PDTableText = null;
            this.btnDivKey1.Selected = false;
            this.btnDivKey1.Size = new System.Drawing.Size(80, 60);
            this.btnDivKey1.SplitColor = System.Drawing.Color.Empty;
            this.btnDivKey1.StrValue = null;
            this.btnDivKey1.TabIndex = 2;
            this.btnDivKey1.TableText = null;
            this.btnDivKey1.TabStop = false;
            this.btnDivKey1.Tag = "lok";
            this.btnDivKey1.Tag1 = null;
            this.btnDivKey1.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDivKey1.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.btnDivKey3);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(170, 0);
            this.panel6.Margin = new System.Windows.Forms.Padding(0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(80, 60);
            this.panel6.TabIndex = 1;
            // 
            // btnDivKey3
            // 
            this.btnDivKey3.BackColor = System.Drawing.Color.Transparent;
            this.btnDivKey3.BaseColor = System.Drawing.Color.Transparent;
            this.btnDivKey3.BeginColor = System.Drawing.Color.Transparent;
            this.btnDivKey3.CoExist = false;
            this.btnDivKey3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDivKey3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDivKey3.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnDivKey3.FocusChanged = true;
            this.btnDivKey3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnDivKey3.Image = global::eShop5POS.Properties.Resources.m_pay_recording;
            this.btnDivKey3.ImageBak = null;
            this.btnDivKey3.ImageOpen = null;
            this.btnDivKey3.ImagePart = true;
            this.btnDivKey3.ImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDivKey3.ImageTextSpacing = 2;
            this.btnDivKey3.ImageWidth = 26;
            this.btnDivKey3.IsBorderShow = false;
            this.btnDivKey3.IsBorderSplit = false;
            this.btnDivKey3.IsDirection = false;
            this.btnDivKey3.IsDrawBorder = false;
            this.btnDivKey3.IsGrass = false;
            this.btnDivKey3.IsLocked = false;
            this.btnDivKey3.IsPDTable = false;
            this.btnDivKey3.IsShowNum = false;
            this.btnDivKey3.IsShowPrint = false;
            this.btnDivKey3.IsShowStr = false;
            this.btnDivKey3.IsSumTable = false;
            this.btnDivKey3.Location = new System.Drawing.Point(0, 0);
            this.btnDivKey3.Margin = new System.Windows.Forms.Padding(5);
            this.btnDivKey3.MyFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnDivKey3.MyForeColor = System.Drawing.Color.Empty;
            this.btnDivKey3.MyText = "数据下载";
            this.btnDivKey3.MyUpTextMenu = false;
            this.btnDivKey3.MyUpTextPos = false;
            this.btnDivKey3.Name = "btnDivKey3";
            this.btnDivKey3.NumValue = null;
            this.btnDivKey3.PDTableText = null;
            this.btnDivKey3.Selected = false;
            this.btnDivKey3.Size = new System.Drawing.Size(80, 60);
            this.btnDivKey3.SplitColor = System.Drawing.Color.Empty;
            this.btnDivKey3.StrValue = null;
            this.btnDivKey3.TabIndex = 2;
            this.btnDivKey3.TableText = null;
            this.btnDivKey3.TabStop = false;
            this.btnDivKey3.Tag = "dwn";
            this.btnDivKey3.Tag1 = null;
            this.btnDivKey3.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDivKey3.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.btnDivKey6);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(170, 60);
            this.panel5.Margin = new System.Windows.Forms.Padding(0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(80, 60);
            this.panel5.TabIndex = 1;
            // 
            // btnDivKey6
            // 
            this.btnDivKey6.BackColor = System.Drawing.Color.Transparent;
            this.btnDivKey6.BaseColor = System.Drawing.Color.Transparent;
            this.btnDivKey6.BeginColor = System.Drawing.Color.Transparent;
            this.btnDivKey6.CoExist = false;
            this.btnDivKey6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDivKey6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDivKey6.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnDivKey6.FocusChanged = false;
            this.btnDivKey6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnDivKey6.Image = global::eShop5POS.Properties.Resources.m_more;
            this.btnDivKey6.ImageBak = null;
            this.btnDivKey6.ImageOpen = null;
            this.btnDivKey6.ImagePart = true;
            this.btnDivKey6.ImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDivKey6.ImageTextSpacing = 2;
            this.btnDivKey6.ImageWidth = 26;
            this.btnDivKey6.IsBorderShow = false;
            this.btnDivKey6.IsBorderSplit = false;
            this.btnDivKey6.IsDirection = false;
            this.btnDivKey6.IsDrawBorder = false;
            this.btnDivKey6.IsGrass = false;
            this.btnDivKey6.IsLocked = false;
            this.btnDivKey6.IsPDTable = false;
            this.btnDivKey6.IsShowNum = false;
            this.btnDivKey6.IsShowPrint = false;
            this.btnDivKey6.IsShowStr = false;
            this.btnDivKey6.IsSumTable = false;
            this.btnDivKey6.Location = new System.Drawing.Point(0, 0);
            this.btnDivKey6.Margin = new System.Windows.Forms.Padding(5);
            this.btnDivKey6.MyFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnDivKey6.MyForeColor = System.Drawing.Color.Empty;
            this.btnDivKey6.MyText = "更多";
            this.btnDivKey6.MyUpTextMenu = false;
            this.btnDivKey6.MyUpTextPos = false;
            this.btnDivKey6.Name = "btnDivKey6";
            this.btnDivKey6.NumValue = null;
            this.btnDivKey6.PDTableText = null;
            this.btnDivKey6.Selected = false;
            this.btnDivKey6.Size = new System.Drawing.Size(80, 60);
            this.btnDivKey6.SplitColor = System.Drawing.Color.Empty;
            this.btnDivKey6.StrValue = null;
            this.btnDivKey6.TabIndex = 1;
            this.btnDivKey6.TableText = null;
            this.btnDivKey6.TabStop = false;
            this.btnDivKey6.Tag = "qt";
            this.btnDivKey6.Tag1 = null;
            this.btnDivKey6.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDivKey6.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnDivKey5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(90, 60);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(80, 60);
            this.panel4.TabIndex = 1;
            // 
            // btnDivKey5
            // 
            this.btnDivKey5.BackColor = System.Drawing.Color.Transparent;
            this.btnDivKey5.BaseColor = System.Drawing.Color.Transparent;
            this.btnDivKey5.BeginColor = System.Drawing.Color.Transparent;
            this.btnDivKey5.CoExist = false;
            this.btnDivKey5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDivKey5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDivKey5.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnDivKey5.FocusChanged = true;
            this.btnDivKey5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnDivKey5.Image = global::eShop5POS.Properties.Resources.m_pay_recording;
            this.btnDivKey5.ImageBak = null;
            this.btnDivKey5.ImageOpen = null;
            this.btnDivKey5.ImagePart = true;
            this.btnDivKey5.ImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDivKey5.ImageTextSpacing = 2;
            this.btnDivKey5.ImageWidth = 26;
            this.btnDivKey5.IsBorderShow = false;
            this.btnDivKey5.IsBorderSplit = false;
            this.btnDivKey5.IsDirection = false;
            this.btnDivKey5.IsDrawBorder = false;
            this.btnDivKey5.IsGrass = false;
            this.btnDivKey5.IsLocked = false;
            this.btnDivKey5.IsPDTable = false;
            this.btnDivKey5.IsShowNum = false;
            this.btnDivKey5.IsShowPrint = false;
            this.btnDivKey5.IsShowStr = false;
            this.btnDivKey5.IsSumTable = false;
            this.btnDivKey5.Location = new System.Drawing.Point(0, 0);
            this.btnDivKey5.Margin = new System.Windows.Forms.Padding(5);
            this.btnDivKey5.MyFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnDivKey5.MyForeColor = System.Drawing.Color.Empty;
            this.btnDivKey5.MyText = "库存查询";
            this.btnDivKey5.MyUpTextMenu = false;
            this.btnDivKey5.MyUpTextPos = false;
            this.btnDivKey5.Name = "btnDivKey5";
            this.btnDivKey5.NumValue = null;
            this.btnDivKey5.PDTableText = null;
            this.btnDivKey5.Selected = false;
            this.btnDivKey5.Size = new System.Drawing.Size(80, 60);
            this.btnDivKey5.SplitColor = System.Drawing.Color.Empty;
            this.btnDivKey5.StrValue = null;
            this.btnDivKey5.TabIndex = 2;
            this.btnDivKey5.TableText = null;
            this.btnDivKey5.TabStop = false;
            this.btnDivKey5.Tag = "stq";
            this.btnDivKey5.Tag1 = null;
            this.btnDivKey5.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDivKey5.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // panelTrade
            // 
            this.panelTrade.Controls.Add(this.btnDivKey2);
            this.panelTrade.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTrade.Location = new System.Drawing.Point(90, 0);
            this.panelTrade.Margin = new System.Windows.Forms.Padding(0);
            this.panelTrade.Name = "panelTrade";
            this.panelTrade.Size = new System.Drawing.Size(80, 60);
            this.panelTrade.TabIndex = 0;
            // 
            // btnDivKey2
            // 
            this.btnDivKey2.BackColor = System.Drawing.Color.Transparent;
            this.btnDivKey2.BaseColor = System.Drawing.Color.Transparent;
            this.btnDivKey2.BeginColor = System.Drawing.Color.Transparent;
            this.btnDivKey2.CoExist = false;
            this.btnDivKey2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDivKey2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDivKey2.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnDivKey2.FocusChanged = true;
            this.btnDivKey2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnDivKey2.Image = global::eShop5POS.Properties.Resources.m_pay_recording;
            this.btnDivKey2.ImageBak = null;
            this.btnDivKey2.ImageOpen = null;
            this.btnDivKey2.ImagePart = true;
            this.btnDivKey2.ImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDivKey2.ImageTextSpacing = 2;
            this.btnDivKey2.ImageWidth = 26;
            this.btnDivKey2.IsBorderShow = false;
            this.btnDivKey2.IsBorderSplit = false;
            this.btnDivKey2.IsDirection = false;
            this.btnDivKey2.IsDrawBorder = false;
            this.btnDivKey2.IsGrass = false;
            this.btnDivKey2.IsLocked = false;
            this.btnDivKey2.IsPDTable = false;
            this.btnDivKey2.IsShowNum = false;
            this.btnDivKey2.IsShowPrint = false;
            this.btnDivKey2.IsShowStr = false;
            this.btnDivKey2.IsSumTable = false;
            this.btnDivKey2.Location = new System.Drawing.Point(0, 0);
            this.btnDivKey2.Margin = new System.Windows.Forms.Padding(5);
            this.btnDivKey2.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDivKey2.MyForeColor = System.Drawing.Color.Empty;
            this.btnDivKey2.MyText = "会员查询";
            this.btnDivKey2.MyUpTextMenu = false;
            this.btnDivKey2.MyUpTextPos = false;
            this.btnDivKey2.Name = "btnDivKey2";
            this.btnDivKey2.NumValue = null;
            this.btnDivKey2.PDTableText = null;
            this.btnDivKey2.Selected = false;
            this.btnDivKey2.Size = new System.Drawing.Size(80, 60);
            this.btnDivKey2.SplitColor = System.Drawing.Color.Empty;
            this.btnDivKey2.StrValue = null;
            this.btnDivKey2.TabIndex = 2;
            this.btnDivKey2.TableText = null;
            this.btnDivKey2.TabStop = false;
            this.btnDivKey2.Tag = "vipq";
            this.btnDivKey2.Tag1 = null;
            this.btnDivKey2.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDivKey2.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // panlVip
            // 
            this.panlVip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panlVip.Controls.Add(this.lbVipType);
            this.panlVip.Controls.Add(this.panel10);
            this.panlVip.Controls.Add(this.panel9);
            this.panlVip.Controls.Add(this.vipPlusSign);
            this.panlVip.Controls.Add(this.lbVipPhone);
            this.panlVip.Controls.Add(this.lbLastPayDate);
            this.panlVip.Controls.Add(this.picCancelVip);
            this.panlVip.Controls.Add(this.btnSelectVip);
            this.panlVip.Controls.Add(this.lbVipName);
            this.panlVip.Controls.Add(this.lbVipNameNo);
            this.panlVip.Controls.Add(this.label10);
            this.panlVip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panlVip.Location = new System.Drawing.Point(0, 0);
            this.panlVip.Margin = new System.Windows.Forms.Padding(0);
            this.panlVip.Name = "panlVip";
            this.panlVip.Size = new System.Drawing.Size(350, 120);
            this.panlVip.TabIndex = 0;
            // 
            // lbVipType
            // 
            this.lbVipType.AutoSize = true;
            this.lbVipType.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbVipType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(76)))), ((int)(((byte)(79)))));
            this.lbVipType.Location = new System.Drawing.Point(196, 6);
            this.lbVipType.Name = "lbVipType";
            this.lbVipType.Size = new System.Drawing.Size(44, 17);
            this.lbVipType.TabIndex = 30;
            this.lbVipType.Text = "微会员";
            this.lbVipType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel10.Controls.Add(this.lbVipRetPoint);
            this.panel10.Controls.Add(this.label3);
            this.panel10.Controls.Add(this.picVipMore);
            this.panel10.Location = new System.Drawing.Point(197, 74);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(142, 40);
            this.panel10.TabIndex = 47;
            // 
            // lbVipRetPoint
            // 
            this.lbVipRetPoint.AutoSize = true;
            this.lbVipRetPoint.BackColor = System.Drawing.Color.Transparent;
            this.lbVipRetPoint.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbVipRetPoint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(143)))), ((int)(((byte)(54)))));
            this.lbVipRetPoint.Location = new System.Drawing.Point(21, 11);
            this.lbVipRetPoint.Name = "lbVipRetPoint";
            this.lbVipRetPoint.Size = new System.Drawing.Size(55, 22);
            this.lbVipRetPoint.TabIndex = 34;
            this.lbVipRetPoint.Text = "500.5";
            this.lbVipRetPoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(143)))), ((int)(((byte)(54)))));
            this.label3.Location = new System.Drawing.Point(3, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 20);
            this.label3.TabIndex = 45;
            this.label3.Text = "积";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picVipMore
            // 
            this.picVipMore.BackColor = System.Drawing.Color.Transparent;
            this.picVipMore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picVipMore.Image = global::eShop5POS.Properties.Resources.m_pd_payment;
            this.picVipMore.Location = new System.Drawing.Point(102, 4);
            this.picVipMore.Name = "picVipMore";
            this.picVipMore.Size = new System.Drawing.Size(38, 35);
            this.picVipMore.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picVipMore.TabIndex = 41;
            this.picVipMore.TabStop = false;
            this.picVipMore.Tag = "vip";
            this.picVipMore.Click += new System.EventHandler(this.picVipMore_Click);
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel9.Controls.Add(this.lbVipRetAmt);
            this.panel9.Controls.Add(this.label2);
            this.panel9.Controls.Add(this.picVipReCharge);
            this.panel9.Location = new System.Drawing.Point(196, 25);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(143, 40);
            this.panel9.TabIndex = 46;
            // 
            // lbVipRetAmt
            // 
            this.lbVipRetAmt.AutoSize = true;
            this.lbVipRetAmt.BackColor = System.Drawing.Color.Transparent;
            this.lbVipRetAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbVipRetAmt.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.lbVipRetAmt.Location = new System.Drawing.Point(22, 11);
            this.lbVipRetAmt.Name = "lbVipRetAmt";
            this.lbVipRetAmt.Size = new System.Drawing.Size(75, 22);
            this.lbVipRetAmt.TabIndex = 32;
            this.lbVipRetAmt.Text = "1000.55";
            this.lbVipRetAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label2.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.label2.Location = new System.Drawing.Point(4, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 20);
            this.label2.TabIndex = 44;
            this.label2.Text = "余";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picVipReCharge
            // 
            this.picVipReCharge.BackColor = System.Drawing.Color.Transparent;
            this.picVipReCharge.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picVipReCharge.Image = global::eShop5POS.Properties.Resources.m_vip_addCharge;
            this.picVipReCharge.Location = new System.Drawing.Point(103, 4);
            this.picVipReCharge.Name = "picVipReCharge";
            this.picVipReCharge.Size = new System.Drawing.Size(37, 33);
            this.picVipReCharge.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picVipReCharge.TabIndex = 42;
            this.picVipReCharge.TabStop = false;
            this.picVipReCharge.Tag = "chz";
            this.picVipReCharge.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // vipPlusSign
            // 
            this.vipPlusSign.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.vipPlusSign.BackColor = System.Drawing.Color.Transparent;
            this.vipPlusSign.Cursor = System.Windows.Forms.Cursors.Default;
            this.vipPlusSign.Image = global::eShop5POS.Properties.Resources.vip_plus;
            this.vipPlusSign.Location = new System.Drawing.Point(174, 5);
            this.vipPlusSign.Name = "vipPlusSign";
            this.vipPlusSign.Size = new System.Drawing.Size(20, 18);
            this.vipPlusSign.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.vipPlusSign.TabIndex = 37;
            this.vipPlusSign.TabStop = false;
            // 
            // lbVipPhone
            // 
            this.lbVipPhone.AutoSize = true;
            this.lbVipPhone.BackColor = System.Drawing.Color.Transparent;
            this.lbVipPhone.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbVipPhone.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(76)))), ((int)(((byte)(79)))));
            this.lbVipPhone.Location = new System.Drawing.Point(15, 72);
            this.lbVipPhone.Name = "lbVipPhone";
            this.lbVipPhone.Size = new System.Drawing.Size(55, 21);
            this.lbVipPhone.TabIndex = 43;
            this.lbVipPhone.Text = "10001";
            this.lbVipPhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbLastPayDate
            // 
            this.lbLastPayDate.AutoSize = true;
            this.lbLastPayDate.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lbLastPayDate.ForeColor = System.Drawing.Color.DimGray;
            this.lbLastPayDate.Location = new System.Drawing.Point(14, 95);
            this.lbLastPayDate.Name = "lbLastPayDate";
            this.lbLastPayDate.Size = new System.Drawing.Size(55, 20);
            this.lbLastPayDate.TabIndex = 39;
            this.lbLastPayDate.Tag = "上一次 ";
            this.lbLastPayDate.Text = "上一次 ";
            // 
            // picCancelVip
            // 
            this.picCancelVip.BackColor = System.Drawing.Color.Transparent;
            this.picCancelVip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picCancelVip.Image = global::eShop5POS.Properties.Resources.m_close;
            this.picCancelVip.Location = new System.Drawing.Point(132, 25);
            this.picCancelVip.Name = "picCancelVip";
            this.picCancelVip.Size = new System.Drawing.Size(62, 40);
            this.picCancelVip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picCancelVip.TabIndex = 36;
            this.picCancelVip.TabStop = false;
            this.picCancelVip.Tag = "vip";
            this.picCancelVip.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnSelectVip
            // 
            this.btnSelectVip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.btnSelectVip.BaseColor = System.Drawing.Color.Transparent;
            this.btnSelectVip.BeginColor = System.Drawing.Color.Transparent;
            this.btnSelectVip.CoExist = false;
            this.btnSelectVip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectVip.DownFont = new System.Drawing.Font("微软雅黑", 18F);
            this.btnSelectVip.FocusChanged = true;
            this.btnSelectVip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSelectVip.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSelectVip.ImageTextSpacing = 0;
            this.btnSelectVip.IsBorderShow = false;
            this.btnSelectVip.IsBorderSplit = false;
            this.btnSelectVip.IsDrawBorder = false;
            this.btnSelectVip.IsGrass = false;
            this.btnSelectVip.IsShowStr = false;
            this.btnSelectVip.Location = new System.Drawing.Point(199, 102);
            this.btnSelectVip.Margin = new System.Windows.Forms.Padding(5);
            this.btnSelectVip.MyFont = new System.Drawing.Font("微软雅黑", 15F);
            this.btnSelectVip.MyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnSelectVip.MyText = "暂无会员信息，点击添加";
            this.btnSelectVip.MyUpTextMenu = false;
            this.btnSelectVip.MyUpTextPos = false;
            this.btnSelectVip.Name = "btnSelectVip";
            this.btnSelectVip.Radius = 15;
            this.btnSelectVip.Size = new System.Drawing.Size(87, 58);
            this.btnSelectVip.SplitColor = System.Drawing.Color.Empty;
            this.btnSelectVip.StrValue = "";
            this.btnSelectVip.TabIndex = 35;
            this.btnSelectVip.TabStop = false;
            this.btnSelectVip.Tag = "vip";
            this.btnSelectVip.Tag1 = null;
            this.btnSelectVip.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnSelectVip.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // lbVipName
            // 
            this.lbVipName.AutoSize = true;
            this.lbVipName.BackColor = System.Drawing.Color.Transparent;
            this.lbVipName.Font = new System.Drawing.Font("微软雅黑", 17F);
            this.lbVipName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(76)))), ((int)(((byte)(79)))));
            this.lbVipName.Location = new System.Drawing.Point(13, 35);
            this.lbVipName.Name = "lbVipName";
            this.lbVipName.Size = new System.Drawing.Size(82, 30);
            this.lbVipName.TabIndex = 29;
            this.lbVipName.Text = "王大锤";
            this.lbVipName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbVipName.Click += new System.EventHandler(this.lbVipName_Click);
            // 
            // lbVipNameNo
            // 
            this.lbVipNameNo.AutoSize = true;
            this.lbVipNameNo.BackColor = System.Drawing.Color.Transparent;
            this.lbVipNameNo.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lbVipNameNo.ForeColor = System.Drawing.Color.DimGray;
            this.lbVipNameNo.Location = new System.Drawing.Point(52, 5);
            this.lbVipNameNo.Name = "lbVipNameNo";
            this.lbVipNameNo.Size = new System.Drawing.Size(49, 20);
            this.lbVipNameNo.TabIndex = 28;
            this.lbVipNameNo.Text = "10001";
            this.lbVipNameNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label10.ForeColor = System.Drawing.Color.DimGray;
            this.label10.Location = new System.Drawing.Point(3, 5);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(64, 19);
            this.label10.TabIndex = 27;
            this.label10.Text = "会员号:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpMidder
            // 
            this.tpMidder.ColumnCount = 1;
            this.tpMidder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpMidder.Controls.Add(this.btnFast10, 0, 9);
            this.tpMidder.Controls.Add(this.btnFast9, 0, 8);
            this.tpMidder.Controls.Add(this.btnFast8, 0, 7);
            this.tpMidder.Controls.Add(this.btnFast7, 0, 6);
            this.tpMidder.Controls.Add(this.btnFast6, 0, 5);
            this.tpMidder.Controls.Add(this.btnFast5, 0, 4);
            this.tpMidder.Controls.Add(this.btnFast4, 0, 3);
            this.tpMidder.Controls.Add(this.btnFast3, 0, 2);
            this.tpMidder.Controls.Add(this.btnFast2, 0, 1);
            this.tpMidder.Controls.Add(this.btnFast1, 0, 0);
            this.tpMidder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpMidder.Location = new System.Drawing.Point(320, 0);
            this.tpMidder.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.tpMidder.Name = "tpMidder";
            this.tpMidder.RowCount = 13;
            this.tpMidder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tpMidder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tpMidder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tpMidder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tpMidder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tpMidder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tpMidder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tpMidder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tpMidder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tpMidder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tpMidder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tpMidder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tpMidder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpMidder.Size = new System.Drawing.Size(66, 663);
            this.tpMidder.TabIndex = 1;
            // 
            // btnFast10
            // 
            this.btnFast10.BackColor = System.Drawing.Color.Transparent;
            this.btnFast10.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(67)))), ((int)(((byte)(57)))));
            this.btnFast10.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(67)))), ((int)(((byte)(57)))));
            this.btnFast10.CoExist = false;
            this.btnFast10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFast10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFast10.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnFast10.FocusChanged = true;
            this.btnFast10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnFast10.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFast10.ImageTextSpacing = 0;
            this.btnFast10.IsBorderShow = false;
            this.btnFast10.IsBorderSplit = false;
            this.btnFast10.IsDrawBorder = false;
            this.btnFast10.IsGrass = false;
            this.btnFast10.IsShowStr = false;
            this.btnFast10.Location = new System.Drawing.Point(2, 596);
            this.btnFast10.Margin = new System.Windows.Forms.Padding(2);
            this.btnFast10.MyFont = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.btnFast10.MyForeColor = System.Drawing.Color.White;
            this.btnFast10.MyText = "蛋糕取货";
            this.btnFast10.MyUpTextMenu = false;
            this.btnFast10.MyUpTextPos = false;
            this.btnFast10.Name = "btnFast10";
            this.btnFast10.Radius = 5;
            this.btnFast10.Size = new System.Drawing.Size(62, 62);
            this.btnFast10.SplitColor = System.Drawing.Color.Empty;
            this.btnFast10.StrValue = "";
            this.btnFast10.TabIndex = 11;
            this.btnFast10.TabStop = false;
            this.btnFast10.Tag = "opu";
            this.btnFast10.Tag1 = null;
            this.btnFast10.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnFast10.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnFast9
            // 
            this.btnFast9.BackColor = System.Drawing.Color.Transparent;
            this.btnFast9.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(67)))), ((int)(((byte)(57)))));
            this.btnFast9.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(67)))), ((int)(((byte)(57)))));
            this.btnFast9.CoExist = false;
            this.btnFast9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFast9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFast9.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnFast9.FocusChanged = true;
            this.btnFast9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnFast9.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFast9.ImageTextSpacing = 0;
            this.btnFast9.IsBorderShow = false;
            this.btnFast9.IsBorderSplit = false;
            this.btnFast9.IsDrawBorder = false;
            this.btnFast9.IsGrass = false;
            this.btnFast9.IsShowStr = false;
            this.btnFast9.Location = new System.Drawing.Point(2, 530);
            this.btnFast9.Margin = new System.Windows.Forms.Padding(2);
            this.btnFast9.MyFont = new System.Drawing.Font("微软雅黑", 18F);
            this.btnFast9.MyForeColor = System.Drawing.Color.White;
            this.btnFast9.MyText = "订货";
            this.btnFast9.MyUpTextMenu = false;
            this.btnFast9.MyUpTextPos = false;
            this.btnFast9.Name = "btnFast9";
            this.btnFast9.Radius = 5;
            this.btnFast9.Size = new System.Drawing.Size(62, 62);
            this.btnFast9.SplitColor = System.Drawing.Color.Empty;
            this.btnFast9.StrValue = "";
            this.btnFast9.TabIndex = 10;
            this.btnFast9.TabStop = false;
            this.btnFast9.Tag = "ord";
            this.btnFast9.Tag1 = null;
            this.btnFast9.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnFast9.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnFast8
            // 
            this.btnFast8.BackColor = System.Drawing.Color.Transparent;
            this.btnFast8.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(67)))), ((int)(((byte)(57)))));
            this.btnFast8.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(67)))), ((int)(((byte)(57)))));
            this.btnFast8.CoExist = false;
            this.btnFast8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFast8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFast8.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnFast8.FocusChanged = true;
            this.btnFast8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnFast8.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFast8.ImageTextSpacing = 0;
            this.btnFast8.IsBorderShow = false;
            this.btnFast8.IsBorderSplit = false;
            this.btnFast8.IsDrawBorder = false;
            this.btnFast8.IsGrass = false;
            this.btnFast8.IsShowStr = false;
            this.btnFast8.Location = new System.Drawing.Point(2, 464);
            this.btnFast8.Margin = new System.Windows.Forms.Padding(2);
            this.btnFast8.MyFont = new System.Drawing.Font("微软雅黑", 18F);
            this.btnFast8.MyForeColor = System.Drawing.Color.White;
            this.btnFast8.MyText = "挂单";
            this.btnFast8.MyUpTextMenu = false;
            this.btnFast8.MyUpTextPos = false;
            this.btnFast8.Name = "btnFast8";
            this.btnFast8.Radius = 5;
            this.btnFast8.Size = new System.Drawing.Size(62, 62);
            this.btnFast8.SplitColor = System.Drawing.Color.Empty;
            this.btnFast8.StrValue = "";
            this.btnFast8.TabIndex = 9;
            this.btnFast8.TabStop = false;
            this.btnFast8.Tag = "gdj";
            this.btnFast8.Tag1 = null;
            this.btnFast8.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnFast8.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnFast7
            // 
            this.btnFast7.BackColor = System.Drawing.Color.Transparent;
            this.btnFast7.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(67)))), ((int)(((byte)(57)))));
            this.btnFast7.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(67)))), ((int)(((byte)(57)))));
            this.btnFast7.CoExist = false;
            this.btnFast7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFast7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFast7.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnFast7.FocusChanged = true;
            this.btnFast7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnFast7.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFast7.ImageTextSpacing = 0;
            this.btnFast7.IsBorderShow = false;
            this.btnFast7.IsBorderSplit = false;
            this.btnFast7.IsDrawBorder = false;
            this.btnFast7.IsGrass = false;
            this.btnFast7.IsShowStr = false;
            this.btnFast7.Location = new System.Drawing.Point(2, 398);
            this.btnFast7.Margin = new System.Windows.Forms.Padding(2);
            this.btnFast7.MyFont = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.btnFast7.MyForeColor = System.Drawing.Color.White;
            this.btnFast7.MyText = "套餐换项";
            this.btnFast7.MyUpTextMenu = false;
            this.btnFast7.MyUpTextPos = false;
            this.btnFast7.Name = "btnFast7";
            this.btnFast7.Radius = 5;
            this.btnFast7.Size = new System.Drawing.Size(62, 62);
            this.btnFast7.SplitColor = System.Drawing.Color.Empty;
            this.btnFast7.StrValue = "";
            this.btnFast7.TabIndex = 8;
            this.btnFast7.TabStop = false;
            this.btnFast7.Tag = "tchc";
            this.btnFast7.Tag1 = null;
            this.btnFast7.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnFast7.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnFast6
            // 
            this.btnFast6.BackColor = System.Drawing.Color.Transparent;
            this.btnFast6.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(67)))), ((int)(((byte)(57)))));
            this.btnFast6.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(67)))), ((int)(((byte)(57)))));
            this.btnFast6.CoExist = false;
            this.btnFast6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFast6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFast6.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnFast6.FocusChanged = true;
            this.btnFast6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnFast6.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFast6.ImageTextSpacing = 0;
            this.btnFast6.IsBorderShow = false;
            this.btnFast6.IsBorderSplit = false;
            this.btnFast6.IsDrawBorder = false;
            this.btnFast6.IsGrass = false;
            this.btnFast6.IsShowStr = false;
            this.btnFast6.Location = new System.Drawing.Point(2, 332);
            this.btnFast6.Margin = new System.Windows.Forms.Padding(2);
            this.btnFast6.MyFont = new System.Drawing.Font("微软雅黑", 18F);
            this.btnFast6.MyForeColor = System.Drawing.Color.White;
            this.btnFast6.MyText = "做法";
            this.btnFast6.MyUpTextMenu = false;
            this.btnFast6.MyUpTextPos = false;
            this.btnFast6.Name = "btnFast6";
            this.btnFast6.Radius = 5;
            this.btnFast6.Size = new System.Drawing.Size(62, 62);
            this.btnFast6.SplitColor = System.Drawing.Color.Empty;
            this.btnFast6.StrValue = "";
            this.btnFast6.TabIndex = 7;
            this.btnFast6.TabStop = false;
            this.btnFast6.Tag = "mmo";
            this.btnFast6.Tag1 = null;
            this.btnFast6.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnFast6.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnFast5
            // 
            this.btnFast5.BackColor = System.Drawing.Color.Transparent;
            this.btnFast5.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(67)))), ((int)(((byte)(57)))));
            this.btnFast5.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(67)))), ((int)(((byte)(57)))));
            this.btnFast5.CoExist = false;
            this.btnFast5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFast5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFast5.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnFast5.FocusChanged = true;
            this.btnFast5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnFast5.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFast5.ImageTextSpacing = 0;
            this.btnFast5.IsBorderShow = false;
            this.btnFast5.IsBorderSplit = false;
            this.btnFast5.IsDrawBorder = false;
            this.btnFast5.IsGrass = false;
            this.btnFast5.IsShowStr = false;
            this.btnFast5.Location = new System.Drawing.Point(2, 266);
            this.btnFast5.Margin = new System.Windows.Forms.Padding(2);
            this.btnFast5.MyFont = new System.Drawing.Font("微软雅黑", 18F);
            this.btnFast5.MyForeColor = System.Drawing.Color.White;
            this.btnFast5.MyText = "赠送";
            this.btnFast5.MyUpTextMenu = false;
            this.btnFast5.MyUpTextPos = false;
            this.btnFast5.Name = "btnFast5";
            this.btnFast5.Radius = 5;
            this.btnFast5.Size = new System.Drawing.Size(62, 62);
            this.btnFast5.SplitColor = System.Drawing.Color.Empty;
            this.btnFast5.StrValue = "";
            this.btnFast5.TabIndex = 6;
            this.btnFast5.TabStop = false;
            this.btnFast5.Tag = "giv";
            this.btnFast5.Tag1 = null;
            this.btnFast5.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnFast5.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnFast4
            // 
            this.btnFast4.BackColor = System.Drawing.Color.Transparent;
            this.btnFast4.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(67)))), ((int)(((byte)(57)))));
            this.btnFast4.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(67)))), ((int)(((byte)(57)))));
            this.btnFast4.CoExist = false;
            this.btnFast4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFast4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFast4.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnFast4.FocusChanged = true;
            this.btnFast4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnFast4.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFast4.ImageTextSpacing = 0;
            this.btnFast4.IsBorderShow = false;
            this.btnFast4.IsBorderSplit = false;
            this.btnFast4.IsDrawBorder = false;
            this.btnFast4.IsGrass = false;
            this.btnFast4.IsShowStr = false;
            this.btnFast4.Location = new System.Drawing.Point(2, 200);
            this.btnFast4.Margin = new System.Windows.Forms.Padding(2);
            this.btnFast4.MyFont = new System.Drawing.Font("微软雅黑", 18F);
            this.btnFast4.MyForeColor = System.Drawing.Color.White;
            this.btnFast4.MyText = "折扣";
            this.btnFast4.MyUpTextMenu = false;
            this.btnFast4.MyUpTextPos = false;
            this.btnFast4.Name = "btnFast4";
            this.btnFast4.Radius = 5;
            this.btnFast4.Size = new System.Drawing.Size(62, 62);
            this.btnFast4.SplitColor = System.Drawing.Color.Empty;
            this.btnFast4.StrValue = "";
            this.btnFast4.TabIndex = 5;
            this.btnFast4.TabStop = false;
            this.btnFast4.Tag = "dct";
            this.btnFast4.Tag1 = null;
            this.btnFast4.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnFast4.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnFast3
            // 
            this.btnFast3.BackColor = System.Drawing.Color.Transparent;
            this.btnFast3.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(67)))), ((int)(((byte)(57)))));
            this.btnFast3.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(67)))), ((int)(((byte)(57)))));
            this.btnFast3.CoExist = false;
            this.btnFast3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFast3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFast3.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnFast3.FocusChanged = true;
            this.btnFast3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnFast3.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFast3.ImageTextSpacing = 0;
            this.btnFast3.IsBorderShow = false;
            this.btnFast3.IsBorderSplit = false;
            this.btnFast3.IsDrawBorder = false;
            this.btnFast3.IsGrass = false;
            this.btnFast3.IsShowStr = false;
            this.btnFast3.Location = new System.Drawing.Point(2, 134);
            this.btnFast3.Margin = new System.Windows.Forms.Padding(2);
            this.btnFast3.MyFont = new System.Drawing.Font("微软雅黑", 18F);
            this.btnFast3.MyForeColor = System.Drawing.Color.White;
            this.btnFast3.MyText = "单价";
            this.btnFast3.MyUpTextMenu = false;
            this.btnFast3.MyUpTextPos = false;
            this.btnFast3.Name = "btnFast3";
            this.btnFast3.Radius = 5;
            this.btnFast3.Size = new System.Drawing.Size(62, 62);
            this.btnFast3.SplitColor = System.Drawing.Color.Empty;
            this.btnFast3.StrValue = "";
            this.btnFast3.TabIndex = 4;
            this.btnFast3.TabStop = false;
            this.btnFast3.Tag = "prc";
            this.btnFast3.Tag1 = null;
            this.btnFast3.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnFast3.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnFast2
            // 
            this.btnFast2.BackColor = System.Drawing.Color.Transparent;
            this.btnFast2.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(67)))), ((int)(((byte)(57)))));
            this.btnFast2.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(67)))), ((int)(((byte)(57)))));
            this.btnFast2.CoExist = false;
            this.btnFast2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFast2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFast2.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnFast2.FocusChanged = true;
            this.btnFast2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnFast2.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFast2.ImageTextSpacing = 0;
            this.btnFast2.IsBorderShow = false;
            this.btnFast2.IsBorderSplit = false;
            this.btnFast2.IsDrawBorder = false;
            this.btnFast2.IsGrass = false;
            this.btnFast2.IsShowStr = false;
            this.btnFast2.Location = new System.Drawing.Point(2, 68);
            this.btnFast2.Margin = new System.Windows.Forms.Padding(2);
            this.btnFast2.MyFont = new System.Drawing.Font("微软雅黑", 18F);
            this.btnFast2.MyForeColor = System.Drawing.Color.White;
            this.btnFast2.MyText = "删除";
            this.btnFast2.MyUpTextMenu = false;
            this.btnFast2.MyUpTextPos = false;
            this.btnFast2.Name = "btnFast2";
            this.btnFast2.Radius = 5;
            this.btnFast2.Size = new System.Drawing.Size(62, 62);
            this.btnFast2.SplitColor = System.Drawing.Color.Empty;
            this.btnFast2.StrValue = "";
            this.btnFast2.TabIndex = 2;
            this.btnFast2.TabStop = false;
            this.btnFast2.Tag = "can";
            this.btnFast2.Tag1 = null;
            this.btnFast2.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnFast2.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnFast1
            // 
            this.btnFast1.BackColor = System.Drawing.Color.Transparent;
            this.btnFast1.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(67)))), ((int)(((byte)(57)))));
            this.btnFast1.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(67)))), ((int)(((byte)(57)))));
            this.btnFast1.CoExist = false;
            this.btnFast1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFast1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFast1.DownFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnFast1.FocusChanged = true;
            this.btnFast1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnFast1.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFast1.ImageTextSpacing = 0;
            this.btnFast1.IsBorderShow = false;
            this.btnFast1.IsBorderSplit = false;
            this.btnFast1.IsDrawBorder = false;
            this.btnFast1.IsGrass = false;
            this.btnFast1.IsShowStr = false;
            this.btnFast1.Location = new System.Drawing.Point(2, 0);
            this.btnFast1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.btnFast1.MyFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFast1.MyForeColor = System.Drawing.Color.White;
            this.btnFast1.MyText = "数量";
            this.btnFast1.MyUpTextMenu = false;
            this.btnFast1.MyUpTextPos = false;
            this.btnFast1.Name = "btnFast1";
            this.btnFast1.Radius = 5;
            this.btnFast1.Size = new System.Drawing.Size(62, 64);
            this.btnFast1.SplitColor = System.Drawing.Color.Empty;
            this.btnFast1.StrValue = "";
            this.btnFast1.TabIndex = 0;
            this.btnFast1.TabStop = false;
            this.btnFast1.Tag = "num";
            this.btnFast1.Tag1 = null;
            this.btnFast1.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnFast1.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // tpSalePart
            // 
            this.tpSalePart.ColumnCount = 1;
            this.tpSalePart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpSalePart.Controls.Add(this.tpSaleInfo, 0, 4);
            this.tpSalePart.Controls.Add(this.tblSale, 0, 2);
            this.tpSalePart.Controls.Add(this.panelSaleSum, 0, 0);
            this.tpSalePart.Controls.Add(this.panelScaleShow, 0, 1);
            this.tpSalePart.Controls.Add(this.tpSaleFlowPageDown, 0, 3);
            this.tpSalePart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpSalePart.Location = new System.Drawing.Point(0, 0);
            this.tpSalePart.Margin = new System.Windows.Forms.Padding(0);
            this.tpSalePart.Name = "tpSalePart";
            this.tpSalePart.RowCount = 5;
            this.tpSalePart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tpSalePart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tpSalePart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpSalePart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tpSalePart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tpSalePart.Size = new System.Drawing.Size(310, 663);
            this.tpSalePart.TabIndex = 0;
            // 
            // tpSaleInfo
            // 
            this.tpSaleInfo.ColumnCount = 2;
            this.tpSaleInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpSaleInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpSaleInfo.Controls.Add(this.tpItemMatch, 1, 0);
            this.tpSaleInfo.Controls.Add(this.lbMessage, 0, 1);
            this.tpSaleInfo.Controls.Add(this.tpCXMessage, 0, 0);
            this.tpSaleInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpSaleInfo.Location = new System.Drawing.Point(0, 505);
            this.tpSaleInfo.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.tpSaleInfo.Name = "tpSaleInfo";
            this.tpSaleInfo.RowCount = 2;
            this.tpSaleInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpSaleInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tpSaleInfo.Size = new System.Drawing.Size(310, 158);
            this.tpSaleInfo.TabIndex = 9;
            // 
            // tpItemMatch
            // 
            this.tpItemMatch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tpItemMatch.ColumnCount = 1;
            this.tpItemMatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpItemMatch.Controls.Add(this.lblTips, 0, 0);
            this.tpItemMatch.Controls.Add(this.lblDemo, 0, 2);
            this.tpItemMatch.Controls.Add(this.lblMatchItem, 0, 1);
            this.tpItemMatch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpItemMatch.Location = new System.Drawing.Point(155, 0);
            this.tpItemMatch.Margin = new System.Windows.Forms.Padding(0);
            this.tpItemMatch.Name = "tpItemMatch";
            this.tpItemMatch.RowCount = 3;
            this.tpItemMatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tpItemMatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpItemMatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpItemMatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tpItemMatch.Size = new System.Drawing.Size(155, 108);
            this.tpItemMatch.TabIndex = 8;
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTips.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.lblTips.ForeColor = System.Drawing.Color.Black;
            this.lblTips.Location = new System.Drawing.Point(0, 0);
            this.lblTips.Margin = new System.Windows.Forms.Padding(0);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(155, 25);
            this.lblTips.TabIndex = 0;
            this.lblTips.Text = "搭配建议：";
            this.lblTips.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDemo
            // 
            this.lblDemo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDemo.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblDemo.Location = new System.Drawing.Point(3, 66);
            this.lblDemo.Name = "lblDemo";
            this.lblDemo.Size = new System.Drawing.Size(149, 42);
            this.lblDemo.TabIndex = 2;
            this.lblDemo.Text = "123456789012345678901234567890123456789012345678901234567890 ";
            this.lblDemo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMatchItem
            // 
            this.lblMatchItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMatchItem.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblMatchItem.Location = new System.Drawing.Point(3, 25);
            this.lblMatchItem.Name = "lblMatchItem";
            this.lblMatchItem.Size = new System.Drawing.Size(149, 41);
            this.lblMatchItem.TabIndex = 1;
            this.lblMatchItem.Text = "123456789012345678901234567890";
            this.lblMatchItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbMessage
            // 
            this.lbMessage.AutoSize = true;
            this.lbMessage.BackColor = System.Drawing.Color.Transparent;
            this.tpSaleInfo.SetColumnSpan(this.lbMessage, 2);
            this.lbMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbMessage.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMessage.ForeColor = System.Drawing.Color.Blue;
            this.lbMessage.Location = new System.Drawing.Point(0, 108);
            this.lbMessage.Margin = new System.Windows.Forms.Padding(0);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(310, 50);
            this.lbMessage.TabIndex = 1;
            this.lbMessage.Text = "提示：未定义功能键&未定义功能键&未定义功能键&未定义功能键&未定义功能键";
            this.lbMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpCXMessage
            // 
            this.tpCXMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tpCXMessage.ColumnCount = 1;
            this.tpCXMessage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpCXMessage.Controls.Add(this.label1, 0, 0);
            this.tpCXMessage.Controls.Add(this.lblcxmgess, 0, 1);
            this.tpCXMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpCXMessage.Location = new System.Drawing.Point(0, 0);
            this.tpCXMessage.Margin = new System.Windows.Forms.Padding(0);
            this.tpCXMessage.Name = "tpCXMessage";
            this.tpCXMessage.RowCount = 2;
            this.tpCXMessage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tpCXMessage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpCXMessage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tpCXMessage.Size = new System.Drawing.Size(155, 108);
            this.tpCXMessage.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 25);
            this.label1.TabIndex = 8;
            this.label1.Text = "促销信息：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblcxmgess
            // 
            this.lblcxmgess.BackColor = System.Drawing.Color.Transparent;
            this.lblcxmgess.BaseColor = System.Drawing.Color.Transparent;
            this.lblcxmgess.BorderColor = System.Drawing.Color.Transparent;
            this.lblcxmgess.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lblcxmgess.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lblcxmgess.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.lblcxmgess.DisableBorderColor = System.Drawing.Color.Gray;
            this.lblcxmgess.DisableForeColor = System.Drawing.Color.Gray;
            this.lblcxmgess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblcxmgess.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblcxmgess.ForeColor = System.Drawing.Color.Black;
            this.lblcxmgess.Hover = false;
            this.lblcxmgess.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.lblcxmgess.ImageWidth = 30;
            this.lblcxmgess.Location = new System.Drawing.Point(0, 25);
            this.lblcxmgess.Margin = new System.Windows.Forms.Padding(0);
            this.lblcxmgess.Name = "lblcxmgess";
            this.lblcxmgess.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lblcxmgess.NextLineTxt = "";
            this.lblcxmgess.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.lblcxmgess.Size = new System.Drawing.Size(155, 83);
            this.lblcxmgess.TabIndex = 7;
            this.lblcxmgess.Tag = "";
            this.lblcxmgess.TopLeftTxtColor = System.Drawing.Color.Black;
            this.lblcxmgess.TxtFullCover = true;
            // 
            // tblSale
            // 
            this.tblSale.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.tblSale.ColumnCount = 1;
            this.tblSale.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblSale.Controls.Add(this.GvSaleFlow, 0, 1);
            this.tblSale.Controls.Add(this.plSaleTitle, 0, 0);
            this.tblSale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblSale.Location = new System.Drawing.Point(0, 165);
            this.tblSale.Margin = new System.Windows.Forms.Padding(0);
            this.tblSale.Name = "tblSale";
            this.tblSale.RowCount = 2;
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblSale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblSale.Size = new System.Drawing.Size(310, 298);
            this.tblSale.TabIndex = 5;
            // 
            // GvSaleFlow
            // 
            this.GvSaleFlow.AllowUserToAddRows = false;
            this.GvSaleFlow.AllowUserToDeleteRows = false;
            this.GvSaleFlow.AllowUserToResizeColumns = false;
            this.GvSaleFlow.AllowUserToResizeRows = false;
            this.GvSaleFlow.BackgroundColor = System.Drawing.Color.White;
            this.GvSaleFlow.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GvSaleFlow.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.GvSaleFlow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GvSaleFlow.ColumnHeadersVisible = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GvSaleFlow.DefaultCellStyle = dataGridViewCellStyle1;
            this.GvSaleFlow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GvSaleFlow.Enabled = false;
            this.GvSaleFlow.EnableHeadersVisualStyles = false;
            this.GvSaleFlow.Location = new System.Drawing.Point(0, 40);
            this.GvSaleFlow.Margin = new System.Windows.Forms.Padding(0);
            this.GvSaleFlow.MultiSelect = false;
            this.GvSaleFlow.Name = "GvSaleFlow";
            this.GvSaleFlow.ReadOnly = true;
            this.GvSaleFlow.RowHeadersVisible = false;
            this.GvSaleFlow.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.GvSaleFlow.RowTemplate.Height = 23;
            this.GvSaleFlow.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GvSaleFlow.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.GvSaleFlow.Size = new System.Drawing.Size(310, 258);
            this.GvSaleFlow.TabIndex = 2;
            this.GvSaleFlow.TabStop = false;
            this.GvSaleFlow.VirtualMode = true;
            // 
            // plSaleTitle
            // 
            this.plSaleTitle.BackColor = System.Drawing.Color.Transparent;
            this.plSaleTitle.BackgroundColor = System.Drawing.Color.Transparent;
            this.plSaleTitle.BorderColor = System.Drawing.Color.Transparent;
            this.plSaleTitle.BorderType = System.Windows.Forms.DockStyle.None;
            this.plSaleTitle.DisplayBorder = DisplayBorder.Hide;
            this.plSaleTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plSaleTitle.ForeColor = System.Drawing.Color.White;
            this.plSaleTitle.IsFastTot = false;
            this.plSaleTitle.Location = new System.Drawing.Point(0, 2);
            this.plSaleTitle.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.plSaleTitle.Name = "plSaleTitle";
            this.plSaleTitle.RoundeStyle = RoundStyle.None;
            this.plSaleTitle.Size = new System.Drawing.Size(310, 36);
            this.plSaleTitle.TabIndex = 3;
            // 
            // panelSaleSum
            // 
            this.panelSaleSum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(143)))), ((int)(((byte)(54)))));
            this.panelSaleSum.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(143)))), ((int)(((byte)(54)))));
            this.panelSaleSum.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelSaleSum.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelSaleSum.Controls.Add(this.tpSaleTitle);
            this.panelSaleSum.DisplayBorder = DisplayBorder.Hide;
            this.panelSaleSum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSaleSum.IsFastTot = false;
            this.panelSaleSum.Location = new System.Drawing.Point(0, 0);
            this.panelSaleSum.Margin = new System.Windows.Forms.Padding(0);
            this.panelSaleSum.Name = "panelSaleSum";
            this.panelSaleSum.RoundeStyle = RoundStyle.None;
            this.panelSaleSum.Size = new System.Drawing.Size(310, 65);
            this.panelSaleSum.TabIndex = 6;
            // 
            // tpSaleTitle
            // 
            this.tpSaleTitle.ColumnCount = 3;
            this.tpSaleTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpSaleTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tpSaleTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpSaleTitle.Controls.Add(this.panelTitleNum, 0, 0);
            this.tpSaleTitle.Controls.Add(this.pl_lbTotalAmt, 2, 0);
            this.tpSaleTitle.Controls.Add(this.panelTitleYH, 1, 0);
            this.tpSaleTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpSaleTitle.Location = new System.Drawing.Point(0, 0);
            this.tpSaleTitle.Margin = new System.Windows.Forms.Padding(0);
            this.tpSaleTitle.Name = "tpSaleTitle";
            this.tpSaleTitle.RowCount = 1;
            this.tpSaleTitle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpSaleTitle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpSaleTitle.Size = new System.Drawing.Size(310, 65);
            this.tpSaleTitle.TabIndex = 10;
            // 
            // panelTitleNum
            // 
            this.panelTitleNum.Controls.Add(this.lbQtyTip);
            this.panelTitleNum.Controls.Add(this.lbBalQnty);
            this.panelTitleNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTitleNum.Location = new System.Drawing.Point(0, 0);
            this.panelTitleNum.Margin = new System.Windows.Forms.Padding(0);
            this.panelTitleNum.Name = "panelTitleNum";
            this.panelTitleNum.Size = new System.Drawing.Size(115, 65);
            this.panelTitleNum.TabIndex = 11;
            // 
            // lbQtyTip
            // 
            this.lbQtyTip.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbQtyTip.AutoSize = true;
            this.lbQtyTip.BackColor = System.Drawing.Color.Transparent;
            this.lbQtyTip.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.lbQtyTip.ForeColor = System.Drawing.Color.White;
            this.lbQtyTip.Location = new System.Drawing.Point(18, 11);
            this.lbQtyTip.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.lbQtyTip.Name = "lbQtyTip";
            this.lbQtyTip.Size = new System.Drawing.Size(42, 16);
            this.lbQtyTip.TabIndex = 4;
            this.lbQtyTip.Text = "数量:";
            this.lbQtyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbBalQnty
            // 
            this.lbBalQnty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbBalQnty.AutoSize = true;
            this.lbBalQnty.BackColor = System.Drawing.Color.Transparent;
            this.lbBalQnty.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.lbBalQnty.ForeColor = System.Drawing.Color.White;
            this.lbBalQnty.Location = new System.Drawing.Point(16, 30);
            this.lbBalQnty.Margin = new System.Windows.Forms.Padding(3);
            this.lbBalQnty.Name = "lbBalQnty";
            this.lbBalQnty.Size = new System.Drawing.Size(78, 27);
            this.lbBalQnty.TabIndex = 5;
            this.lbBalQnty.Text = "999.00";
            this.lbBalQnty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pl_lbTotalAmt
            // 
            this.pl_lbTotalAmt.AutoSize = true;
            this.pl_lbTotalAmt.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.pl_lbTotalAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pl_lbTotalAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.pl_lbTotalAmt.DisplayBorder = DisplayBorder.Hide;
            this.pl_lbTotalAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_lbTotalAmt.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold);
            this.pl_lbTotalAmt.ForeColor = System.Drawing.Color.White;
            this.pl_lbTotalAmt.IsFastTot = false;
            this.pl_lbTotalAmt.Location = new System.Drawing.Point(200, 10);
            this.pl_lbTotalAmt.Margin = new System.Windows.Forms.Padding(5, 10, 5, 10);
            this.pl_lbTotalAmt.Name = "pl_lbTotalAmt";
            this.pl_lbTotalAmt.RoundeStyle = RoundStyle.None;
            this.pl_lbTotalAmt.Size = new System.Drawing.Size(105, 45);
            this.pl_lbTotalAmt.TabIndex = 9;
            this.pl_lbTotalAmt.Paint += new System.Windows.Forms.PaintEventHandler(this.pl_lbTotalAmt_Paint);
            // 
            // panelTitleYH
            // 
            this.panelTitleYH.Controls.Add(this.lbDiscount);
            this.panelTitleYH.Controls.Add(this.lbDiscountText);
            this.panelTitleYH.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTitleYH.Location = new System.Drawing.Point(115, 0);
            this.panelTitleYH.Margin = new System.Windows.Forms.Padding(0);
            this.panelTitleYH.Name = "panelTitleYH";
            this.panelTitleYH.Size = new System.Drawing.Size(80, 65);
            this.panelTitleYH.TabIndex = 12;
            // 
            // lbDiscount
            // 
            this.lbDiscount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbDiscount.AutoSize = true;
            this.lbDiscount.BackColor = System.Drawing.Color.Transparent;
            this.lbDiscount.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.lbDiscount.ForeColor = System.Drawing.Color.White;
            this.lbDiscount.Location = new System.Drawing.Point(3, 9);
            this.lbDiscount.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.lbDiscount.Name = "lbDiscount";
            this.lbDiscount.Size = new System.Drawing.Size(42, 16);
            this.lbDiscount.TabIndex = 7;
            this.lbDiscount.Text = "优惠:";
            this.lbDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbDiscountText
            // 
            this.lbDiscountText.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbDiscountText.AutoSize = true;
            this.lbDiscountText.BackColor = System.Drawing.Color.Transparent;
            this.lbDiscountText.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.lbDiscountText.ForeColor = System.Drawing.Color.White;
            this.lbDiscountText.Location = new System.Drawing.Point(1, 31);
            this.lbDiscountText.Margin = new System.Windows.Forms.Padding(3);
            this.lbDiscountText.Name = "lbDiscountText";
            this.lbDiscountText.Size = new System.Drawing.Size(78, 27);
            this.lbDiscountText.TabIndex = 8;
            this.lbDiscountText.Text = "250.00";
            this.lbDiscountText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelScaleShow
            // 
            this.panelScaleShow.BackgroundColor = System.Drawing.Color.Transparent;
            this.panelScaleShow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelScaleShow.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelScaleShow.Controls.Add(this.lbPZShow);
            this.panelScaleShow.Controls.Add(this.plPz);
            this.panelScaleShow.Controls.Add(this.lbLWShow);
            this.panelScaleShow.Controls.Add(this.plLw);
            this.panelScaleShow.Controls.Add(this.lbWDShow);
            this.panelScaleShow.Controls.Add(this.plWd);
            this.panelScaleShow.Controls.Add(this.lblMoney);
            this.panelScaleShow.Controls.Add(this.lblMoneyShow);
            this.panelScaleShow.Controls.Add(this.lblWeightShow);
            this.panelScaleShow.Controls.Add(this.lbPrice);
            this.panelScaleShow.Controls.Add(this.lblWeight);
            this.panelScaleShow.Controls.Add(this.lbPriceShow);
            this.panelScaleShow.DisplayBorder = DisplayBorder.Hide;
            this.panelScaleShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelScaleShow.IsFastTot = false;
            this.panelScaleShow.Location = new System.Drawing.Point(0, 67);
            this.panelScaleShow.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.panelScaleShow.Name = "panelScaleShow";
            this.panelScaleShow.RoundeStyle = RoundStyle.None;
            this.panelScaleShow.Size = new System.Drawing.Size(310, 96);
            this.panelScaleShow.TabIndex = 7;
            // 
            // lbPZShow
            // 
            this.lbPZShow.AutoSize = true;
            this.lbPZShow.BackColor = System.Drawing.Color.Transparent;
            this.lbPZShow.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lbPZShow.Location = new System.Drawing.Point(229, 62);
            this.lbPZShow.Name = "lbPZShow";
            this.lbPZShow.Size = new System.Drawing.Size(35, 19);
            this.lbPZShow.TabIndex = 56;
            this.lbPZShow.Text = "皮重";
            this.lbPZShow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // plPz
            // 
            this.plPz.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(137)))), ((int)(((byte)(234)))));
            this.plPz.Location = new System.Drawing.Point(272, 68);
            this.plPz.Name = "plPz";
            this.plPz.Size = new System.Drawing.Size(8, 8);
            this.plPz.TabIndex = 55;
            // 
            // lbLWShow
            // 
            this.lbLWShow.AutoSize = true;
            this.lbLWShow.BackColor = System.Drawing.Color.Transparent;
            this.lbLWShow.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lbLWShow.Location = new System.Drawing.Point(229, 40);
            this.lbLWShow.Name = "lbLWShow";
            this.lbLWShow.Size = new System.Drawing.Size(35, 19);
            this.lbLWShow.TabIndex = 54;
            this.lbLWShow.Text = "零位";
            this.lbLWShow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // plLw
            // 
            this.plLw.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
            this.plLw.Location = new System.Drawing.Point(272, 46);
            this.plLw.Name = "plLw";
            this.plLw.Size = new System.Drawing.Size(8, 8);
            this.plLw.TabIndex = 53;
            // 
            // lbWDShow
            // 
            this.lbWDShow.AutoSize = true;
            this.lbWDShow.BackColor = System.Drawing.Color.Transparent;
            this.lbWDShow.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbWDShow.Location = new System.Drawing.Point(231, 15);
            this.lbWDShow.Name = "lbWDShow";
            this.lbWDShow.Size = new System.Drawing.Size(35, 19);
            this.lbWDShow.TabIndex = 51;
            this.lbWDShow.Text = "稳定";
            this.lbWDShow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // plWd
            // 
            this.plWd.BackColor = System.Drawing.Color.Red;
            this.plWd.Location = new System.Drawing.Point(272, 21);
            this.plWd.Name = "plWd";
            this.plWd.Size = new System.Drawing.Size(8, 8);
            this.plWd.TabIndex = 52;
            // 
            // lblMoney
            // 
            this.lblMoney.AutoSize = true;
            this.lblMoney.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.lblMoney.ForeColor = System.Drawing.Color.Blue;
            this.lblMoney.Location = new System.Drawing.Point(149, 52);
            this.lblMoney.Name = "lblMoney";
            this.lblMoney.Size = new System.Drawing.Size(55, 22);
            this.lblMoney.TabIndex = 21;
            this.lblMoney.Text = "0.000";
            this.lblMoney.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMoneyShow
            // 
            this.lblMoneyShow.AutoSize = true;
            this.lblMoneyShow.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.lblMoneyShow.Location = new System.Drawing.Point(151, 21);
            this.lblMoneyShow.Name = "lblMoneyShow";
            this.lblMoneyShow.Size = new System.Drawing.Size(42, 22);
            this.lblMoneyShow.TabIndex = 20;
            this.lblMoneyShow.Text = "总价";
            this.lblMoneyShow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWeightShow
            // 
            this.lblWeightShow.AutoSize = true;
            this.lblWeightShow.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.lblWeightShow.Location = new System.Drawing.Point(21, 21);
            this.lblWeightShow.Name = "lblWeightShow";
            this.lblWeightShow.Size = new System.Drawing.Size(42, 22);
            this.lblWeightShow.TabIndex = 14;
            this.lblWeightShow.Text = "净重";
            this.lblWeightShow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbPrice
            // 
            this.lbPrice.AutoSize = true;
            this.lbPrice.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.lbPrice.Location = new System.Drawing.Point(86, 52);
            this.lbPrice.Name = "lbPrice";
            this.lbPrice.Size = new System.Drawing.Size(55, 22);
            this.lbPrice.TabIndex = 19;
            this.lbPrice.Text = "0.000";
            this.lbPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWeight
            // 
            this.lblWeight.AutoSize = true;
            this.lblWeight.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.lblWeight.ForeColor = System.Drawing.Color.Blue;
            this.lblWeight.Location = new System.Drawing.Point(19, 52);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Size = new System.Drawing.Size(55, 22);
            this.lblWeight.TabIndex = 15;
            this.lblWeight.Text = "0.000";
            this.lblWeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbPriceShow
            // 
            this.lbPriceShow.AutoSize = true;
            this.lbPriceShow.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.lbPriceShow.Location = new System.Drawing.Point(88, 21);
            this.lbPriceShow.Name = "lbPriceShow";
            this.lbPriceShow.Size = new System.Drawing.Size(42, 22);
            this.lbPriceShow.TabIndex = 18;
            this.lbPriceShow.Text = "单价";
            this.lbPriceShow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tpSaleFlowPageDown
            // 
            this.tpSaleFlowPageDown.ColumnCount = 2;
            this.tpSaleFlowPageDown.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpSaleFlowPageDown.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpSaleFlowPageDown.Controls.Add(this.btnSaleDown, 1, 0);
            this.tpSaleFlowPageDown.Controls.Add(this.btnSaleUp, 0, 0);
            this.tpSaleFlowPageDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpSaleFlowPageDown.Location = new System.Drawing.Point(0, 463);
            this.tpSaleFlowPageDown.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.tpSaleFlowPageDown.Name = "tpSaleFlowPageDown";
            this.tpSaleFlowPageDown.RowCount = 1;
            this.tpSaleFlowPageDown.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpSaleFlowPageDown.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpSaleFlowPageDown.Size = new System.Drawing.Size(310, 38);
            this.tpSaleFlowPageDown.TabIndex = 8;
            // 
            // btnSaleDown
            // 
            this.btnSaleDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnSaleDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleDown.Image = global::eShop5POS.Properties.Resources.m_next_page;
            this.btnSaleDown.Location = new System.Drawing.Point(155, 0);
            this.btnSaleDown.Margin = new System.Windows.Forms.Padding(0);
            this.btnSaleDown.Name = "btnSaleDown";
            this.btnSaleDown.Size = new System.Drawing.Size(155, 38);
            this.btnSaleDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnSaleDown.TabIndex = 1;
            this.btnSaleDown.TabStop = false;
            this.btnSaleDown.Click += new System.EventHandler(this.btnSaleDown_Click);
            // 
            // btnSaleUp
            // 
            this.btnSaleUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnSaleUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleUp.Image = global::eShop5POS.Properties.Resources.m_previous_page;
            this.btnSaleUp.Location = new System.Drawing.Point(0, 0);
            this.btnSaleUp.Margin = new System.Windows.Forms.Padding(0);
            this.btnSaleUp.Name = "btnSaleUp";
            this.btnSaleUp.Size = new System.Drawing.Size(155, 38);
            this.btnSaleUp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnSaleUp.TabIndex = 0;
            this.btnSaleUp.TabStop = false;
            this.btnSaleUp.Click += new System.EventHandler(this.btnSaleUp_Click);
            this.btnSaleUp.Paint += new System.Windows.Forms.PaintEventHandler(this.btnSaleUp_Paint);
            // 
            // tpBottom
            // 
            this.tpBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.tpBottom.ColumnCount = 8;
            this.tpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tpBottom.Controls.Add(this.lbPosTip, 1, 0);
            this.tpBottom.Controls.Add(this.lblBranchName, 0, 0);
            this.tpBottom.Controls.Add(this.lbTime, 6, 0);
            this.tpBottom.Controls.Add(this.lblStatus, 7, 0);
            this.tpBottom.Controls.Add(this.lbCashier, 2, 0);
            this.tpBottom.Controls.Add(this.lbMsgInfo, 3, 0);
            this.tpBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpBottom.Location = new System.Drawing.Point(0, 738);
            this.tpBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tpBottom.Name = "tpBottom";
            this.tpBottom.RowCount = 1;
            this.tpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tpBottom.Size = new System.Drawing.Size(1024, 30);
            this.tpBottom.TabIndex = 2;
            // 
            // lbPosTip
            // 
            this.lbPosTip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbPosTip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbPosTip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbPosTip.Location = new System.Drawing.Point(220, 0);
            this.lbPosTip.Margin = new System.Windows.Forms.Padding(0);
            this.lbPosTip.Name = "lbPosTip";
            this.lbPosTip.Size = new System.Drawing.Size(150, 30);
            this.lbPosTip.TabIndex = 29;
            this.lbPosTip.Text = "收银台: 0007";
            this.lbPosTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBranchName
            // 
            this.lblBranchName.AutoSize = true;
            this.lblBranchName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBranchName.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblBranchName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblBranchName.Location = new System.Drawing.Point(0, 0);
            this.lblBranchName.Margin = new System.Windows.Forms.Padding(0);
            this.lblBranchName.Name = "lblBranchName";
            this.lblBranchName.Size = new System.Drawing.Size(220, 30);
            this.lblBranchName.TabIndex = 21;
            this.lblBranchName.Text = "[1005]凯德广场A店";
            this.lblBranchName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbTime
            // 
            this.lbTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbTime.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbTime.Location = new System.Drawing.Point(824, 0);
            this.lbTime.Margin = new System.Windows.Forms.Padding(0);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(150, 30);
            this.lbTime.TabIndex = 27;
            this.lbTime.Text = "2013-06-14 14:49:25";
            this.lbTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
            this.lblStatus.Location = new System.Drawing.Point(974, 0);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(50, 30);
            this.lblStatus.TabIndex = 28;
            this.lblStatus.Text = "联网";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbCashier
            // 
            this.lbCashier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbCashier.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbCashier.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbCashier.Location = new System.Drawing.Point(370, 0);
            this.lbCashier.Margin = new System.Windows.Forms.Padding(0);
            this.lbCashier.Name = "lbCashier";
            this.lbCashier.Size = new System.Drawing.Size(250, 30);
            this.lbCashier.TabIndex = 30;
            this.lbCashier.Text = "收银员:[1001]03操作员";
            this.lbCashier.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbMsgInfo
            // 
            this.lbMsgInfo.BackColor = System.Drawing.Color.Transparent;
            this.tpBottom.SetColumnSpan(this.lbMsgInfo, 2);
            this.lbMsgInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbMsgInfo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMsgInfo.ForeColor = System.Drawing.Color.White;
            this.lbMsgInfo.Location = new System.Drawing.Point(620, 0);
            this.lbMsgInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lbMsgInfo.Name = "lbMsgInfo";
            this.lbMsgInfo.Size = new System.Drawing.Size(152, 30);
            this.lbMsgInfo.TabIndex = 31;
            this.lbMsgInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbMsgInfo.Visible = false;
            this.lbMsgInfo.Click += new System.EventHandler(this.lbMsgInfo_Click);
            // 
            // tpTop
            // 
            this.tpTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(43)))), ((int)(((byte)(29)))));
            this.tpTop.ColumnCount = 8;
            this.tpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 225F));
            this.tpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.tpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tpTop.Controls.Add(this.panel3, 5, 0);
            this.tpTop.Controls.Add(this.panel2, 1, 0);
            this.tpTop.Controls.Add(this.picProduct, 0, 0);
            this.tpTop.Controls.Add(this.picMinBox, 6, 0);
            this.tpTop.Controls.Add(this.picClose, 7, 0);
            this.tpTop.Controls.Add(this.picNotice, 4, 0);
            this.tpTop.Controls.Add(this.picLogo, 3, 0);
            this.tpTop.Controls.Add(this.panel1, 2, 0);
            this.tpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpTop.Location = new System.Drawing.Point(0, 0);
            this.tpTop.Margin = new System.Windows.Forms.Padding(0);
            this.tpTop.Name = "tpTop";
            this.tpTop.RowCount = 1;
            this.tpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpTop.Size = new System.Drawing.Size(1024, 60);
            this.tpTop.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lbWddTopNum);
            this.panel3.Controls.Add(this.picWxOrder);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(844, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(60, 60);
            this.panel3.TabIndex = 39;
            // 
            // lbWddTopNum
            // 
            this.lbWddTopNum.AutoSize = true;
            this.lbWddTopNum.BackColor = System.Drawing.Color.Red;
            this.lbWddTopNum.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbWddTopNum.ForeColor = System.Drawing.Color.White;
            this.lbWddTopNum.Location = new System.Drawing.Point(44, 9);
            this.lbWddTopNum.Name = "lbWddTopNum";
            this.lbWddTopNum.Size = new System.Drawing.Size(12, 12);
            this.lbWddTopNum.TabIndex = 39;
            this.lbWddTopNum.Text = "1";
            this.lbWddTopNum.Visible = false;
            // 
            // picWxOrder
            // 
            this.picWxOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picWxOrder.Image = global::eShop5POS.Properties.Resources.m_date;
            this.picWxOrder.Location = new System.Drawing.Point(0, 0);
            this.picWxOrder.Margin = new System.Windows.Forms.Padding(0);
            this.picWxOrder.Name = "picWxOrder";
            this.picWxOrder.Size = new System.Drawing.Size(60, 54);
            this.picWxOrder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picWxOrder.TabIndex = 41;
            this.picWxOrder.TabStop = false;
            this.picWxOrder.Tag = "wrd";
            this.picWxOrder.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblAuditUser);
            this.panel2.Controls.Add(this.lbLockNoAndVer);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(225, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(300, 60);
            this.panel2.TabIndex = 45;
            // 
            // lblAuditUser
            // 
            this.lblAuditUser.BackColor = System.Drawing.Color.Transparent;
            this.lblAuditUser.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lblAuditUser.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblAuditUser.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblAuditUser.ForeColor = System.Drawing.Color.White;
            this.lblAuditUser.IsMatchLbl = false;
            this.lblAuditUser.Location = new System.Drawing.Point(0, 29);
            this.lblAuditUser.Margin = new System.Windows.Forms.Padding(0);
            this.lblAuditUser.Name = "lblAuditUser";
            this.lblAuditUser.RoundeStyle = RoundStyle.None;
            this.lblAuditUser.Size = new System.Drawing.Size(300, 31);
            this.lblAuditUser.TabIndex = 40;
            this.lblAuditUser.Text = "合法授权用户<深圳市思迅软件股份有限公司>";
            this.lblAuditUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAuditUser.UserProperty = "";
            // 
            // lbLockNoAndVer
            // 
            this.lbLockNoAndVer.AutoSize = true;
            this.lbLockNoAndVer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbLockNoAndVer.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            this.lbLockNoAndVer.ForeColor = System.Drawing.Color.White;
            this.lbLockNoAndVer.Location = new System.Drawing.Point(0, 0);
            this.lbLockNoAndVer.Margin = new System.Windows.Forms.Padding(0);
            this.lbLockNoAndVer.Name = "lbLockNoAndVer";
            this.lbLockNoAndVer.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lbLockNoAndVer.Size = new System.Drawing.Size(218, 29);
            this.lbLockNoAndVer.TabIndex = 38;
            this.lbLockNoAndVer.Text = "DN：C1600007[2020090802]";
            this.lbLockNoAndVer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picProduct
            // 
            this.picProduct.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picProduct.Dock = System.Windows.Forms.DockStyle.Left;
            this.picProduct.Image = global::eShop5POS.Properties.Resources.m_hbej;
            this.picProduct.Location = new System.Drawing.Point(10, 0);
            this.picProduct.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.picProduct.Name = "picProduct";
            this.picProduct.Size = new System.Drawing.Size(162, 60);
            this.picProduct.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picProduct.TabIndex = 23;
            this.picProduct.TabStop = false;
            // 
            // picMinBox
            // 
            this.picMinBox.BackColor = System.Drawing.Color.Transparent;
            this.picMinBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picMinBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picMinBox.Image = global::eShop5POS.Properties.Resources.m_frm_minbox;
            this.picMinBox.Location = new System.Drawing.Point(904, 0);
            this.picMinBox.Margin = new System.Windows.Forms.Padding(0);
            this.picMinBox.Name = "picMinBox";
            this.picMinBox.Size = new System.Drawing.Size(60, 60);
            this.picMinBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picMinBox.TabIndex = 44;
            this.picMinBox.TabStop = false;
            this.picMinBox.Click += new System.EventHandler(this.picMinBox_Click);
            // 
            // picClose
            // 
            this.picClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picClose.Image = global::eShop5POS.Properties.Resources.m_frm_close;
            this.picClose.Location = new System.Drawing.Point(964, 0);
            this.picClose.Margin = new System.Windows.Forms.Padding(0);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(60, 60);
            this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picClose.TabIndex = 42;
            this.picClose.TabStop = false;
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            // 
            // picNotice
            // 
            this.picNotice.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picNotice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picNotice.Image = global::eShop5POS.Properties.Resources.m_notice_no_new;
            this.picNotice.Location = new System.Drawing.Point(784, 0);
            this.picNotice.Margin = new System.Windows.Forms.Padding(0);
            this.picNotice.Name = "picNotice";
            this.picNotice.Size = new System.Drawing.Size(60, 60);
            this.picNotice.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picNotice.TabIndex = 43;
            this.picNotice.TabStop = false;
            this.picNotice.Click += new System.EventHandler(this.picNotice_Click);
            this.picNotice.MouseHover += new System.EventHandler(this.picNotice_MouseHover);
            // 
            // picLogo
            // 
            this.picLogo.BackColor = System.Drawing.Color.Transparent;
            this.picLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picLogo.Image = global::eShop5POS.Properties.Resources.evmetor_new;
            this.picLogo.Location = new System.Drawing.Point(575, 0);
            this.picLogo.Margin = new System.Windows.Forms.Padding(0);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(209, 60);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picLogo.TabIndex = 39;
            this.picLogo.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(528, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(44, 54);
            this.panel1.TabIndex = 0;
            // 
            // timer_cursor
            // 
            this.timer_cursor.Interval = 500;
            this.timer_cursor.Tick += new System.EventHandler(this.timertimer_cursor_Tick);
            // 
            // timerIdle
            // 
            this.timerIdle.Enabled = true;
            this.timerIdle.Interval = 1000;
            this.timerIdle.Tick += new System.EventHandler(this.timerIdle_Tick);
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
            // timer_recepNo
            // 
            this.timer_recepNo.Interval = 1000;
            // 
            // timer_changelocation
            // 
            this.timer_changelocation.Enabled = true;
            this.timer_changelocation.Interval = 3600000;
            this.timer_changelocation.Tick += new System.EventHandler(this.timer_changelocation_Tick);
            // 
            // timer_changepaylocation
            // 
            this.timer_changepaylocation.Enabled = true;
            this.timer_changepaylocation.Interval = 3600000;
            this.timer_changepaylocation.Tick += new System.EventHandler(this.timer_changepaylocation_Tick);
            // 
            // timer_AutoPrint
            // 
            this.timer_AutoPrint.Interval = 5000;
            this.timer_AutoPrint.Tick += new System.EventHandler(this.timer_AutoPrint_Tick);
            // 
            // plinfo
            // 
            this.plinfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(232)))));
            this.plinfo.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.plinfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plinfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.plinfo.Controls.Add(this.plinfo_lbdown);
            this.plinfo.Controls.Add(this.plinfo_lbmes);
            this.plinfo.DisplayBorder = DisplayBorder.Hide;
            this.plinfo.IsFastTot = false;
            this.plinfo.Location = new System.Drawing.Point(0, 0);
            this.plinfo.Name = "plinfo";
            this.plinfo.RoundeStyle = RoundStyle.None;
            this.plinfo.Size = new System.Drawing.Size(300, 14);
            this.plinfo.TabIndex = 39;
            this.plinfo.Visible = false;
            // 
            // plinfo_lbdown
            // 
            this.plinfo_lbdown.AutoSize = true;
            this.plinfo_lbdown.ForeColor = System.Drawing.Color.White;
            this.plinfo_lbdown.Location = new System.Drawing.Point(187, 97);
            this.plinfo_lbdown.Name = "plinfo_lbdown";
            this.plinfo_lbdown.Size = new System.Drawing.Size(111, 17);
            this.plinfo_lbdown.TabIndex = 1;
            this.plinfo_lbdown.Text = "5秒后提示自动关闭";
            // 
            // plinfo_lbmes
            // 
            this.plinfo_lbmes.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.plinfo_lbmes.ForeColor = System.Drawing.Color.White;
            this.plinfo_lbmes.Location = new System.Drawing.Point(7, 7);
            this.plinfo_lbmes.Name = "plinfo_lbmes";
            this.plinfo_lbmes.Size = new System.Drawing.Size(285, 74);
            this.plinfo_lbmes.TabIndex = 0;
            this.plinfo_lbmes.Text = "系统环境异常，存在数据被篡改风险，继续使用可能会有不可预测的错误，请确认并联系当地服务商！";
            // 
            // FrmMainNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(244)))), ((int)(((byte)(245)))));
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.plinfo);
            this.Controls.Add(this.tpForm);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMainNew";
            this.Text = "思迅烘焙e家门店销售系统";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmMainNew_Load);
            this.tpForm.ResumeLayout(false);
            this.tpMain.ResumeLayout(false);
            this.tpItemPart.ResumeLayout(false);
            this.tpItemPay.ResumeLayout(false);
            this.pnlItemNo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnAutoPay1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAutoPay2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFastTot)).EndInit();
            this.tpItemAll.ResumeLayout(false);
            this.tpItemTitle.ResumeLayout(false);
            this.panelLastBill.ResumeLayout(false);
            this.penl_lasetBoder.ResumeLayout(false);
            this.penl_lasetBoder.PerformLayout();
            this.tpMoreFunc.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDivKey4)).EndInit();
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDivKey1)).EndInit();
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDivKey3)).EndInit();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDivKey6)).EndInit();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDivKey5)).EndInit();
            this.panelTrade.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDivKey2)).EndInit();
            this.panlVip.ResumeLayout(false);
            this.panlVip.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picVipMore)).EndInit();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picVipReCharge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vipPlusSign)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCancelVip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectVip)).EndInit();
            this.tpMidder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnFast10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFast9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFast8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFast7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFast6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFast5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFast4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFast3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFast2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFast1)).EndInit();
            this.tpSalePart.ResumeLayout(false);
            this.tpSaleInfo.ResumeLayout(false);
            this.tpSaleInfo.PerformLayout();
            this.tpItemMatch.ResumeLayout(false);
            this.tpItemMatch.PerformLayout();
            this.tpCXMessage.ResumeLayout(false);
            this.tpCXMessage.PerformLayout();
            this.tblSale.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GvSaleFlow)).EndInit();
            this.panelSaleSum.ResumeLayout(false);
            this.tpSaleTitle.ResumeLayout(false);
            this.tpSaleTitle.PerformLayout();
            this.panelTitleNum.ResumeLayout(false);
            this.panelTitleNum.PerformLayout();
            this.panelTitleYH.ResumeLayout(false);
            this.panelTitleYH.PerformLayout();
            this.panelScaleShow.ResumeLayout(false);
            this.panelScaleShow.PerformLayout();
            this.tpSaleFlowPageDown.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleUp)).EndInit();
            this.tpBottom.ResumeLayout(false);
            this.tpBottom.PerformLayout();
            this.tpTop.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWxOrder)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMinBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNotice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSaleFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingPayFlow)).EndInit();
            this.plinfo.ResumeLayout(false);
            this.plinfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
